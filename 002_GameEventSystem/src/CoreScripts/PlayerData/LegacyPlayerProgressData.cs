using System;
using System.Collections.Generic;

namespace CoreScripts.PlayerData
{
    /// <summary>
    /// The older "cats and universes" progress API (PlayerData.PlayerProgressData) that MergeController,
    /// UpgradeController and WikiCatButtonScript call: the merge count and the lab upgrades are saved here,
    /// the rest is answered from the current planet's data.
    /// </summary>
    [Serializable]
    public class LegacyPlayerProgressData
    {
        public int MergeCount;
        public List<ImprovementData> Improvements = new List<ImprovementData>();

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
            ImprovementData data = Improvements.Find(x => x.Type == type);
            if (data == null)
            {
                data = new ImprovementData { Type = type };
                Improvements.Add(data);
            }
            return data;
        }
    }
}
