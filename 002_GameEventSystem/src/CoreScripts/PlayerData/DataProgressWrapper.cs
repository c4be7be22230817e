/*
 * Holds the player's progress, which here is only the skin collection built from the saved items.
 */
using System.Collections.Generic;

namespace CoreScripts.PlayerData
{
    public class DataProgressWrapper
    {
        public CreatureCollection CreatureCollection { get; }

        public DataProgressWrapper(List<CreatureCollectionItem> items)
        {
            CreatureCollection = new CreatureCollection(items);
        }
    }
}
