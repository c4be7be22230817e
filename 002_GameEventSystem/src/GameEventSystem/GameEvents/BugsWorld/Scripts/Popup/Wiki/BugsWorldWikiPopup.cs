/*
 * Fills the wiki popup when it initialises. Each creature slot gets its data from the event
 * controller's creature list, indexed by the slot's id. A slot is shown as opened only if that id
 * is in the player's collection. The header then shows the opened count over the slot total.
 */
using GameEventSystem.Core;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
using UnityEngine;
using UnityEngine.UI;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.Wiki
{
    public class BugsWorldWikiPopup : FallAnimationPopup
    {
        [SerializeField] private BugsWorldWikiCreature[] creatures;
        [SerializeField] private Text openedText;

        protected override void Init()
        {
            base.Init();

            var eventController = GameEventSystem.GetGameEventControllerAs<BugsWorldEventController>(TypeGameEvent.BugsWorld);
            var bugsWorldData = GameEventSystem.GetGameEventDataAs<BugsWorldDataWrapper>(TypeGameEvent.BugsWorld);

            var count = 0;
            foreach (var item in creatures)
            {
                // The slot id is used as an index, so each id must be a valid position in the
                // controller's creature list.
                item.SetCreatureData(eventController.Creatures[item.GetId]);
                if (bugsWorldData.IsBugInCollection(item.GetId))
                {
                    item.SetActive(true);
                    count++;
                    continue;
                }

                item.SetActive(false);
            }

            // For example, 3 collected creatures out of 10 slots shows "3/10".
            openedText.text = $"{count}/{creatures.Length}";
        }
    }
}
