// SKELETON: to be written
using System;

namespace CoreScripts.PlayerData
{
    public class DataPlanetsWrapper
    {
        public event Action OnPlanetChanged;
        public PlanetItem GetCurrentPlanet { get; set; }
        public PlanetItem GetPlanet(int id) { throw new System.NotImplementedException(); }
        public PlanetItem GetPlanetByIndex(int index) { throw new System.NotImplementedException(); }
        public bool IsPlanetCreated(int id) { throw new System.NotImplementedException(); }
    }
}
