/*
 * Contract for writing a SavesData object under a given file name.
 */
using SaveLoaderPlugin.SavesItems;

namespace SaveLoaderPlugin.Save
{
	internal interface ISave
	{
		void Save(string fileName, SavesData data);
	}
}
