// SKELETON: to be written
using System;
using CoreScripts.PlayerData.SaveModels;

namespace CoreScripts.PlayerData
{
    public class PlanetResourceData
    {
        public event Action OnNewCreature;
        public int GetCountCreaturesById(int id) { throw new System.NotImplementedException(); }
        public int GetNumberOfCreaturesByRegion(int idRegion) { throw new System.NotImplementedException(); }
        public void AddNewCreature(CreatureItem item) { throw new System.NotImplementedException(); }
        public void RemoveCreature(CreatureItem item) { throw new System.NotImplementedException(); }
    }
}
