/*
 * Passes the typed name with rewriteFile false to the Save handler, or fires the No handler, then
 * destroys itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace SaveLoaderPlugin.UI.Popups
{
	public class CreateSavesPopup : MonoBehaviour
	{
		public Action<string, bool> ClickYes;
		public Action ClickNo;

		[SerializeField]
		private InputField inputField;

		public void OnClickYes()
		{
			ClickYes?.Invoke(inputField.text, false);
			Destroy(gameObject);
		}

		public void OnClickNo()
		{
			ClickNo?.Invoke();
			Destroy(gameObject);
		}
	}
}
