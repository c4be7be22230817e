/*
 * Records which skin ids of one creature and race are unlocked. The public fields allow the record
 * to be serialized.
 */
using System;
using System.Collections.Generic;

namespace CoreScripts.PlayerData
{
    [Serializable]
    public class CreatureCollectionItem
    {
        public int IdCreature;
        public TypeRace Race;
        public List<int> UnlockedSkins = new List<int>();

        public bool IsSkinUnlocked(int idSkin)
        {
            return UnlockedSkins.Contains(idSkin);
        }

        public void UnlockSkin(int idSkin)
        {
            // Unlocking an id that is already in the list does nothing, so repeated unlocks add no
            // duplicates.
            if (!UnlockedSkins.Contains(idSkin))
            {
                UnlockedSkins.Add(idSkin);
            }
        }
    }
}
