using System;
using System.Collections.Generic;

namespace CoreScripts.PlayerData
{
    /// <summary>
    /// The older "cats and universes" progress API (PlayerData.PlayerProgressData) that MergeController,
    /// UpgradeController and WikiCatButtonScript call, answered from the current planet's data.
    /// </summary>
    public class LegacyPlayerProgressData
    {
        private readonly Dictionary<TypeImprovement, ImprovementData> improvements = new Dictionary<TypeImprovement, ImprovementData>();

        public int MergeCount { get; set; }

        /// <summary>A new creature on the current planet.</summary>
        public event Action OpenedNewCatEvent
        {
            add { PlayerData.DataPlanets.GetCurrentPlanet.PlanetResourceData.OnNewCreature += value; }
            remove { PlayerData.DataPlanets.GetCurrentPlanet.PlanetResourceData.OnNewCreature -= value; }
        }

        /// <summary>The universe of the older API is the current planet's race.</summary>
        public int GetActualUniverse => (int)PlayerData.DataPlanets.GetCurrentPlanet.PlanetProgressData.ActualRace;

        /// <summary>How many creatures the player has discovered on the current planet.</summary>
        public int GetCountOpenedCats()
        {
            return PlayerData.DataPlanets.GetCurrentPlanet.PlanetProgressData.GetNumberOpenedCreatures();
        }

        public ImprovementData GetImprovementData(TypeImprovement type)
        {
            if (!improvements.TryGetValue(type, out ImprovementData data))
            {
                data = new ImprovementData();
                improvements.Add(type, data);
            }
            return data;
        }
    }
}
