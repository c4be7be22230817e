/*
 * Creates each popup from its prefab as a child of this object and hooks the SaveLoader callbacks
 * onto the popup's events. Each call makes a new popup; none are reused.
 */
using System;
using SaveLoaderPlugin.UI.Popups;
using UnityEngine;

namespace SaveLoaderPlugin.UI
{
	public class UIManager : MonoBehaviour
	{
		[Header("Popups prefabs links")]
		[SerializeField]
		private GameObject loadSavePopupPrefab;
		[SerializeField]
		private GameObject createSavePopupPrefab;
		[SerializeField]
		private GameObject rewriteSavePopupPrefab;
		[SerializeField]
		private GameObject saveNotExistsPopupPrefab;

		public void OpenLoadSaveWindowPopup(Action<string> clickYesEvent, Action clickNoEvent)
		{
			LoadSavesPopup popup = Instantiate(loadSavePopupPrefab, transform).GetComponent<LoadSavesPopup>();
			// Handlers are added with += on a fresh instance, so each holds only the ones given
			// here.
			popup.ClickYes += clickYesEvent;
			popup.ClickNo += clickNoEvent;
		}

		public void OpenCreateSavesPopup(Action<string, bool> clickYesEvent, Action clickNoEvent)
		{
			CreateSavesPopup popup = Instantiate(createSavePopupPrefab, transform).GetComponent<CreateSavesPopup>();
			popup.ClickYes += clickYesEvent;
			popup.ClickNo += clickNoEvent;
		}

		public void OpenRewritePopup(Action<string, bool> clickYesEvent, string fileName)
		{
			RewriteSavesPopup popup = Instantiate(rewriteSavePopupPrefab, transform).GetComponent<RewriteSavesPopup>();
			popup.ClickYes += clickYesEvent;
			// The rewrite popup gets no No handler; declining only closes it.
			popup.FileName = fileName;
		}

		public void OpenSaveNotExistsPopup()
		{
			Instantiate(saveNotExistsPopupPrefab, transform);
		}
	}
}
