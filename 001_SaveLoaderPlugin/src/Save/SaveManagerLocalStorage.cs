/*
 * Serializes SavesData to JSON and writes it as UTF-16 bytes to
 * <Downloads>/SavesData/<fileName>.json, replacing any earlier content.
 */
using System.IO;
using System.Text;
using SaveLoaderPlugin.SavesItems;
using UnityEngine;

namespace SaveLoaderPlugin.Save
{
	public class SaveManagerLocalStorage : ISave
	{
		public void Save(string fileName, SavesData data)
		{
			string json = JsonUtility.ToJson(data);
			string directory = Directory.CreateDirectory(SaveLoader.GetAndroidExternalPublicDir() + "/SavesData").FullName;
			string filePath = string.Format("{0}/{1}.json", directory, fileName);
			// FileMode.Truncate throws on a missing file, so the file is created first; an
			// existing file is emptied.
			File.Create(filePath).Close();
			FileStream stream = new FileStream(filePath, FileMode.Truncate, FileAccess.ReadWrite);
			byte[] bytes = Encoding.Unicode.GetBytes(json);
			stream.Write(bytes, 0, bytes.Length);
			stream.Close();
		}
	}
}
