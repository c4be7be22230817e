/*
 * Saves and loads one in-memory list of key/value items through popups. Game code calls
 * Initialize, sets callbacks with SetActions, fills the list with AddSaveData, then calls
 * TryToCreateSaves or TryToLoadSaves. Creating goes through the popup to Save(name, false); if the
 * file already exists, a rewrite popup calls Save(name, true), which writes. Loading goes through
 * the popup to Load(name), which shows a not-exists popup or passes the read data to
 * savesLoadedEvent.
 */
using System;
using System.IO;
using SaveLoaderPlugin.Load;
using SaveLoaderPlugin.Save;
using SaveLoaderPlugin.SavesItems;
using SaveLoaderPlugin.UI;
using UnityEngine;

namespace SaveLoaderPlugin
{
	[Serializable]
	public class SaveLoader : MonoBehaviour
	{
		public Action continueGameEvent;
		public Action<SavesData> savesLoadedEvent;

		[SerializeField]
		private UIManager uiManager;

		/// <summary>
		/// Set only by Initialize; Instance returns null until then.
		/// </summary>
		private static SaveLoader instance;

		private SaveManagerLocalStorage saveManagerLocalStorage;
		private LoadManagerLocalStorage loadManagerLocalStorage;

		[SerializeField]
		private SavesData saves;

		public static SaveLoader Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Must run before any other call: the managers and the saves list are null until it does,
		/// and calling it again discards items added so far.
		/// </summary>
		public void Initialize()
		{
			instance = this;
			saves = new SavesData();
			saveManagerLocalStorage = new SaveManagerLocalStorage();
			loadManagerLocalStorage = new LoadManagerLocalStorage();
		}

		/// <summary>
		/// Clearing first leaves the fields holding exactly the two given delegates, not ones from
		/// earlier calls.
		/// </summary>
		public void SetActions(Action continueGameEvent, Action<SavesData> savesLoadedEvent)
		{
			this.continueGameEvent = null;
			this.savesLoadedEvent = null;
			this.continueGameEvent += continueGameEvent;
			this.savesLoadedEvent += savesLoadedEvent;
		}

		public void CleanSavesItems()
		{
			if (saves != null)
			{
				saves.savesItems.Clear();
			}
		}

		private bool IsSaveExists(string fileName)
		{
			bool exists = false;
			string directory = Directory.CreateDirectory(GetAndroidExternalPublicDir() + "/SavesData").FullName;
			if (File.Exists(string.Format("{0}/{1}.json", directory, fileName)))
			{
				exists = true;
			}
			return exists;
		}

		/// <summary>
		/// rewriteFile is false when called from the create popup and true when the rewrite popup
		/// confirms an overwrite.
		/// </summary>
		private void Save(string fileName, bool rewriteFile)
		{
			if (!rewriteFile && IsSaveExists(fileName))
			{
				TryToRewriteSaves(fileName);
				return;
			}
			saveManagerLocalStorage.Save(fileName, saves);
		}

		private void Load(string fileName)
		{
			if (!IsSaveExists(fileName))
			{
				uiManager.OpenSaveNotExistsPopup();
				return;
			}
			savesLoadedEvent?.Invoke(loadManagerLocalStorage.Load(fileName));
		}

		/// <summary>
		/// Appends without checking for an existing key, so duplicates are kept in insertion order.
		/// </summary>
		public void AddSaveData(string key, string value)
		{
			SavesItem item = new SavesItem();
			item.Key = key;
			item.Value = value;
			saves.savesItems.Add(item);
		}

		public void TryToLoadSaves()
		{
			uiManager.OpenLoadSaveWindowPopup(Load, continueGameEvent);
		}

		public void TryToCreateSaves()
		{
			uiManager.OpenCreateSavesPopup(Save, continueGameEvent);
		}

		public void TryToRewriteSaves(string fileName)
		{
			uiManager.OpenRewritePopup(Save, fileName);
		}

		/// <summary>
		/// Asks Android through JNI for the public Downloads directory's absolute path;
		/// AndroidJavaClass calls only work on an Android device.
		/// </summary>
		public static string GetAndroidExternalPublicDir()
		{
			using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					using (AndroidJavaClass environment = new AndroidJavaClass("android.os.Environment"))
					{
						string downloads = environment.GetStatic<string>("DIRECTORY_DOWNLOADS");
						return environment.CallStatic<AndroidJavaObject>("getExternalStoragePublicDirectory", new object[] { downloads }).Call<string>("getAbsolutePath");
					}
				}
			}
		}
	}
}
