/*
 * Adds the SpiderEnemy event's saved counters to an analytics parameter dictionary under keys
 * prefixed "se_". The constructor fetches the statistics getter once from the event's data, and
 * each call reads the counters through that getter.
 */
using System.Collections.Generic;
using CoreScripts.PlayerData;
using GameEventSystem.Core;
using GameEventSystem.Core.Analytics;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers;
using UnityEngine;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Analytics
{
    public class SpiderEnemyAnalytics : IAnalytics
    {
        public TypeGameEvent GetTypeGameEvent => TypeGameEvent.SpiderEnemy;
        
        private ISpiderEnemyStatiscticGetter data;
        
        public SpiderEnemyAnalytics()
        {
            data = GameEventSystem.GetGameEventDataAs<SpiderEnemyDataWrapper>(TypeGameEvent.SpiderEnemy).GetStatiscticDataGetter;
        }
        
        /// <summary>
        /// Dictionary.Add throws if a key already exists, so the dictionary passed in must not
        /// contain any of these six keys.
        /// </summary>
        public void AddGameEventParamentrsToAmplitude(Dictionary<string, object> dic)
        {
            dic.Add("se_event_started", data.GetStartedEvent());
            dic.Add("se_event_finished", data.GetTimesFinishedEvent());
            dic.Add("se_missions_completed", data.GetMissionLaunches());
            dic.Add("se_creatures_sent", data.GetCreaturesSent());
            dic.Add("se_mission_skipped_crystals", data.GetDiamondSkipTimes());
            dic.Add("se_reward_watched", data.GetVAWatched());
        }
    }
}
