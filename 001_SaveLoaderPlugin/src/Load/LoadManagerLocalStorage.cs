/*
 * Reads a save file written by SaveManagerLocalStorage and turns its JSON back into SavesData.
 */
using System.IO;
using System.Text;
using SaveLoaderPlugin.SavesItems;
using UnityEngine;

namespace SaveLoaderPlugin.Load
{
	public class LoadManagerLocalStorage : ILoad
	{
		public SavesData Load(string fileName)
		{
			string json;
			// FileMode.Open throws if the file is missing, so callers check for it first.
			string directory = Directory.CreateDirectory(SaveLoader.GetAndroidExternalPublicDir() + "/SavesData").FullName;
			using (FileStream stream = new FileStream(string.Format("{0}/{1}.json", directory, fileName), FileMode.Open, FileAccess.Read))
			{
				byte[] bytes = new byte[stream.Length];
				stream.Read(bytes, 0, bytes.Length);
				// Must stay UTF-16 (Encoding.Unicode) to match the bytes the save side writes.
				json = Encoding.Unicode.GetString(bytes);
				stream.Close();
			}
			return JsonUtility.FromJson<SavesData>(json);
		}
	}
}
