/*
 * Migrates a save from before seasons: a score of at least 0.1 with no season list becomes season
 * 0 holding that score; any other save is left as it is.
 */
using GameEventSystem.Core.Data;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Models;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers
{
    public class BugsWorldSeasonsFeatureMigrator
    {
        public BugsWorldSeasonsFeatureMigrator(BugsWorldData data)
        {
            if (data.Score < 0.1 || data.SeasonsData.Count != 0)
            {
                return;
            }
            
            data.SeasonsData.Add(new SeasonData(0) { Score = data.Score });
        }
    }
}
