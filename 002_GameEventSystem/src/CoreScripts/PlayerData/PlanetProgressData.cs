/*
 * Answers progress questions from the planet's OpenedCreatures list in the shared PlanetSaveData;
 * OpenCreature keeps at most one entry per id-and-region pair.
 */
using CoreScripts.PlayerData.SaveModels;

namespace CoreScripts.PlayerData
{
    /// <summary>What the player has discovered on a planet; regions open in order as their creatures are found.</summary>
    public class PlanetProgressData
    {
        private readonly PlanetSaveData data;

        public PlanetProgressData(PlanetSaveData data)
        {
            this.data = data;
        }

        public TypeRace ActualRace => data.ActualRace;

        public int GetNumberOpenedRegions
        {
            get
            {
                // Starting at 1 means an empty list still counts one region. The result is the
                // highest IdRegion plus one, so creatures in regions 0 and 2 give 3 even with
                // region 1 empty.
                int regions = 1;
                foreach (CreatureItem creature in data.OpenedCreatures)
                {
                    regions = System.Math.Max(regions, creature.IdRegion + 1);
                }
                return regions;
            }
        }

        public int GetNumberOpenedCreatures()
        {
            return data.OpenedCreatures.Count;
        }

        public bool IsCreatureOpened(int idCreature, int idRegion)
        {
            return data.OpenedCreatures.Exists(x => x.Id == idCreature && x.IdRegion == idRegion);
        }

        public void OpenCreature(CreatureItem creature)
        {
            if (!IsCreatureOpened(creature.Id, creature.IdRegion))
            {
                // Stores a new object with no position and IsNew false, not the passed item
                // itself.
                data.OpenedCreatures.Add(new CreatureItem(creature.Id, creature.IdRegion, null, false));
            }
        }
    }
}
