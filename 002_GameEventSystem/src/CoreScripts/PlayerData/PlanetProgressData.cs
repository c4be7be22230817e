// SKELETON: to be written
using System;

namespace CoreScripts.PlayerData
{
    public class PlanetProgressData
    {
        public TypeRace ActualRace { get; set; }
        public int GetNumberOpenedRegions { get; set; }
        public int GetNumberOpenedCreatures() { throw new System.NotImplementedException(); }
        public bool IsCreatureOpened(int idCreature, int idRegion) { throw new System.NotImplementedException(); }
    }
}
