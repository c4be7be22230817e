using System;
using CoreScripts.PlayerData.SaveModels;

namespace CoreScripts.PlayerData
{
    /// <summary>
    /// The coins that the creatures on all planets earn each second: a creature of id n earns 2^n, as two
    /// creatures of one id merge into one of the next.
    /// </summary>
    public class CoinsPerSecond
    {
        private double value;

        public void CalculateCoinsPerSecond()
        {
            value = 0;
            foreach (PlanetItem planet in PlayerData.DataPlanets?.GetPlanets() ?? new PlanetItem[0])
            {
                foreach (CreatureItem creature in planet.PlanetResourceData.GetCreatures())
                {
                    value += Math.Pow(2, creature.Id);
                }
            }
        }

        public static implicit operator double(CoinsPerSecond value)
        {
            return value.value;
        }
    }
}
