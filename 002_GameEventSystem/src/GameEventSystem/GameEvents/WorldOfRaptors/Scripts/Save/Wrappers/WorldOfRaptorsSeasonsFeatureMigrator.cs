/*
 * Copies a flat event score into a new season zero the first time the event data is migrated.
 */
using GameEventSystem.Core;
using GameEventSystem.Core.Data;
using WorldOfRaptorsData = GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Models.BugsWorldData;
using UnityEngine;

namespace GameEventSystem.GameEvents.WorldOfRaptors.Scripts.Save.Wrappers
{
    public class WorldOfRaptorsSeasonsFeatureMigrator
    {
        public WorldOfRaptorsSeasonsFeatureMigrator(WorldOfRaptorsData data)
        {
            // Running again adds no duplicate season, and scores under 0.1 are skipped. For
            // example, a score of 5 with no seasons gains one season.
            if (data.Score< 0.1 || data.SeasonsData.Count > 0) 
            {
                return;

            }

            SeasonData firstSeason = new SeasonData(0);
            firstSeason.Score = data.Score;
            data.SeasonsData.Add(firstSeason);
            
            
          
        }
    }
}
