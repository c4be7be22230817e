/*
 * Holds the name UIManager sets; Yes saves it with rewriteFile true, and No closes without saving.
 */
using System;
using UnityEngine;

namespace SaveLoaderPlugin.UI.Popups
{
	public class RewriteSavesPopup : MonoBehaviour
	{
		public Action<string, bool> ClickYes;

		private string fileName;

		public string FileName
		{
			set { fileName = value; }
		}

		public void OnClickYes()
		{
			ClickYes?.Invoke(fileName, true);
			Destroy(gameObject);
		}

		public void OnClickNo()
		{
			Destroy(gameObject);
		}
	}
}
