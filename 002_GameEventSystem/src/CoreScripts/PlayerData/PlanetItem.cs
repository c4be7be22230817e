// SKELETON: to be written
using System;

namespace CoreScripts.PlayerData
{
    public class PlanetItem
    {
        public int GetIdPlanet { get; set; }
        public int GetIdCurrentRegion { get; set; }
        public event Action OnStartRegionChanging;
        public event Action OnRegionChanged;
        public PlanetProgressData PlanetProgressData { get; set; }
        public PlanetResourceData PlanetResourceData { get; set; }
    }
}
