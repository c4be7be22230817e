/*
 * Wraps one planet's save record, exposes its ids, and builds two views over that same record. The
 * progress view is built first because the resource view takes it, so the two share it.
 */
using System;

namespace CoreScripts.PlayerData
{
    public class PlanetItem
    {
        private readonly PlanetSaveData data;

        public event Action OnStartRegionChanging;
        public event Action OnRegionChanged;

        public PlanetItem(PlanetSaveData data)
        {
            this.data = data;
            PlanetProgressData = new PlanetProgressData(data);
            PlanetResourceData = new PlanetResourceData(data, PlanetProgressData);
        }

        public int GetIdPlanet => data.IdPlanet;
        public int GetIdCurrentRegion => data.IdCurrentRegion;
        public PlanetProgressData PlanetProgressData { get; }
        public PlanetResourceData PlanetResourceData { get; }

        /// <summary>Moves the player to another region of the planet.</summary>
        public void ChangeRegion(int idRegion)
        {
            // Raised before the write, so its listeners still read the old region from
            // GetIdCurrentRegion; idRegion is stored unchecked.
            OnStartRegionChanging?.Invoke();
            data.IdCurrentRegion = idRegion;
            OnRegionChanged?.Invoke();
        }
    }
}
