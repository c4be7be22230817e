/*
 * Serializable root object; JsonUtility writes its one list as a "savesItems" JSON array.
 */
using System;
using System.Collections.Generic;

namespace SaveLoaderPlugin.SavesItems
{
	[Serializable]
	public class SavesData
	{
		public List<SavesItem> savesItems;

		public SavesData()
		{
			savesItems = new List<SavesItem>();
		}
	}
}
