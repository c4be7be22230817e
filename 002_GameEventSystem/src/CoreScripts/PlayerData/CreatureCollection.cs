// SKELETON: to be written
using System;

namespace CoreScripts.PlayerData
{
    public class CreatureCollection
    {
        public CreatureCollectionItem GetCollectionItem(int idCreature, TypeRace race) { throw new System.NotImplementedException(); }
    }
}
