/*
 * Builds the wiki detail for one creature. If it is opened, the name and description are
 * translated from prefix-plus-id keys and the skin and size are shown. If not, placeholders are
 * shown and no sprite is set.
 */
using GameEventSystem.GameEvents.WorldOfRaptors.Scripts.DB;
using GuiScripts.Popups.WikiPopup;
using Dordevel;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.Wiki
{
    public class BugsWorldWikiDetailData : WikiDetailData
    {
        private const string NamePrefix = "BugsEvent.Creature.Name.";
        private const string DescriptionPrefix = "BugsEvent.Creature.Description.";
        
        public BugsWorldWikiDetailData(int id, EventCreatureDBItem creatureDBItem, bool isOpened)
        {
            SetName($"{(isOpened ? $"{NamePrefix}{id}".Translate() : "???")}");
            SetDescription($"{(isOpened ? $"{DescriptionPrefix}{id}".Translate() : "???")}");
            SetSprite((isOpened ? creatureDBItem.Skin : null));
            // The size is the scale times 10 in metres; for example, a scale of 1.5 shows as
            // "15m".
            SetMeters($"{(isOpened ? $"{creatureDBItem.Scale * 10}m" : "?")}");
        }
    }
}
