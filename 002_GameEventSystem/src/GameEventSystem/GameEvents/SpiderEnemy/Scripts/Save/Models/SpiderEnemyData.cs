/*
 * Serializable save model for the spider event: flags for a bought offer and a seen start popup,
 * two statistic records of the same shape, per-season entries, and the creatures loaded in the
 * rocket. Field initializers mean a new instance starts with empty lists and zeroed records, not
 * nulls.
 */
using CoreScripts.PlayerData.SaveModels;
using GameEventSystem.Core.Data;
using System.Collections.Generic;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Models
{
    [System.Serializable]
    public class SpiderEnemyData
    {
        public bool BoughtOffer = false;
        public bool SeenStartEventPopup = false;

        public SpiderEnemyStatisticData GlobalStatisticsData = new SpiderEnemyStatisticData();
        public SpiderEnemyStatisticData StatisticsData = new SpiderEnemyStatisticData();
        public List<SeasonData> SeasonsData = new List<SeasonData>();
        public List<CreatureItem> CreturesInRocket = new List<CreatureItem>();
    }


    [System.Serializable]
    public class SpiderEnemyStatisticData
    {
        public int StartedEvent;
        public int TimesFinishedEvent;
        public int MissionLaunches;
        public int CreaturesSent;
        public int DiamondSkipTimes;
        public int VAWatched;

        /// <summary>
        /// Zeroes all six counters in place.
        /// </summary>
        public void Clear()
        {
            StartedEvent = 0;
            TimesFinishedEvent = 0;
            MissionLaunches = 0;
            CreaturesSent = 0;
            DiamondSkipTimes = 0;
            VAWatched = 0;
        }
    }
}
