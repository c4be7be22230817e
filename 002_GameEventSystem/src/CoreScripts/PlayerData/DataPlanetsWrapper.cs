/*
 * Wraps each saved planet once, at construction, and answers lookups by id or by list index. The
 * current planet is the one whose id equals the saved CurrentPlanet.
 */
using System;
using System.Collections.Generic;

namespace CoreScripts.PlayerData
{
    /// <summary>The player's planets (a fresh player has planet 0) and the one being played.</summary>
    public class DataPlanetsWrapper
    {
        private readonly PlayerSaveData data;
        private readonly List<PlanetItem> planets = new List<PlanetItem>();

        public event Action OnPlanetChanged;

        public DataPlanetsWrapper(PlayerSaveData data)
        {
            this.data = data;
            foreach (PlanetSaveData planet in data.Planets)
            {
                planets.Add(new PlanetItem(planet));
            }
        }

        /// <summary>
        /// This is null when no wrapped planet has the saved current id.
        /// </summary>
        public PlanetItem GetCurrentPlanet => GetPlanet(data.CurrentPlanet);

        public PlanetItem GetPlanet(int id)
        {
            // This also returns null for an unknown id, which is what IsPlanetCreated relies on.
            return planets.Find(x => x.GetIdPlanet == id);
        }

        public PlanetItem GetPlanetByIndex(int index)
        {
            // An index outside 0 to Count-1 returns null instead of throwing.
            return index >= 0 && index < planets.Count ? planets[index] : null;
        }

        public bool IsPlanetCreated(int id)
        {
            return GetPlanet(id) != null;
        }

        public PlanetItem[] GetPlanets()
        {
            // Callers get a copy, so changing the array does not change the wrapped list.
            return planets.ToArray();
        }
    }
}
