/*
 * One key/value pair; JsonUtility serializes both public fields.
 */
using System;

namespace SaveLoaderPlugin.SavesItems
{
	[Serializable]
	public class SavesItem
	{
		public string Key;
		public string Value;
	}
}
