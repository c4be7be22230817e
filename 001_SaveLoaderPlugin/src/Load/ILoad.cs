/*
 * Contract for reading a named save back into a SavesData object.
 */
using SaveLoaderPlugin.SavesItems;

namespace SaveLoaderPlugin.Load
{
	internal interface ILoad
	{
		SavesData Load(string fileName);
	}
}
