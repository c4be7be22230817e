/*
 * Supplies the no-room popup with a sprite: the constructor takes the Skin of the creature at the
 * given index in the BugsWorld event controller's Creatures, and GetNewSprite returns it.
 */
using GameEventSystem.Core;
using GuiScripts.Popups.NoRoomPopup;
using UnityEngine;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.DatasOfPopups
{
    public class BugsWorldNoRoomData : INoRoomData
    {
        private Sprite newSprite;
        private BugsWorldNoRoomData() { }

        public BugsWorldNoRoomData(int indexCreature)
        {
            newSprite = GameEventSystem.GetGameEventControllerAs<BugsWorldEventController>(TypeGameEvent.BugsWorld).Creatures[indexCreature].Skin;
        }
        public Sprite GetNewSprite()
        {
            return newSprite;
        }
    }
}
