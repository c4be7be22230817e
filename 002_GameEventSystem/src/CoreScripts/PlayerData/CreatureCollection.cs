/*
 * Looks up the owned-skin record for a creature and race, creating an empty record when there is
 * none yet.
 */
using System.Collections.Generic;

namespace CoreScripts.PlayerData
{
    /// <summary>The skins the player owns, per creature and race.</summary>
    public class CreatureCollection
    {
        private readonly List<CreatureCollectionItem> items;

        public CreatureCollection(List<CreatureCollectionItem> items)
        {
            this.items = items;
        }

        public CreatureCollectionItem GetCollectionItem(int idCreature, TypeRace race)
        {
            // If the list holds duplicates, Find returns the first match.
            CreatureCollectionItem item = items.Find(x => x.IdCreature == idCreature && x.Race == race);
            if (item == null)
            {
                // The new record goes into the list given to the constructor, so a lookup never
                // returns null.
                item = new CreatureCollectionItem { IdCreature = idCreature, Race = race };
                items.Add(item);
            }
            return item;
        }
    }
}
