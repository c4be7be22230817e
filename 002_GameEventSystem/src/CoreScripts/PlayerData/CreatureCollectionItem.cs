// SKELETON: to be written
using System;

namespace CoreScripts.PlayerData
{
    public class CreatureCollectionItem
    {
        public bool IsSkinUnlocked(int idSkin) { throw new System.NotImplementedException(); }
        public void UnlockSkin(int idSkin) { throw new System.NotImplementedException(); }
    }
}
