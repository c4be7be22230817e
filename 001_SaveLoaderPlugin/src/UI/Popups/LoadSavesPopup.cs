/*
 * Passes the typed name to the Load handler or fires the No handler; it does not destroy its
 * GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace SaveLoaderPlugin.UI.Popups
{
	public class LoadSavesPopup : MonoBehaviour
	{
		public Action<string> ClickYes;
		public Action ClickNo;

		[SerializeField]
		private InputField inputField;

		public void OnClickYes()
		{
			ClickYes?.Invoke(inputField.text);
		}

		public void OnClickNo()
		{
			ClickNo?.Invoke();
		}
	}
}
