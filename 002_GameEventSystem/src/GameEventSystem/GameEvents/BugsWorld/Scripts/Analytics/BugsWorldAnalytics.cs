/*
 * Fills an analytics parameter dictionary with Bugs World event statistics for Amplitude. The
 * constructor fetches the statistics getter from the Bugs World event data once, so that event
 * data must be registered before an instance is built. Each later call reads the current values
 * through that getter and adds them under fixed keys.
 */
using System.Collections.Generic;
using GameEventSystem.Core;
using GameEventSystem.Core.Analytics;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
using UnityEngine;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Analytics
{
    public class BugsWorldAnalytics : IAnalytics
    {
        /// <summary>
        /// Statistics getter captured at construction; every parameter value is read through it.
        /// </summary>
        private IBugsWorldStatiscticGetter data;

        public TypeGameEvent GetTypeGameEvent => TypeGameEvent.BugsWorld;

        public BugsWorldAnalytics()
        {
            data = GameEventSystem.GetGameEventDataAs<BugsWorldDataWrapper>(TypeGameEvent.BugsWorld).GetStatiscticDataGetter;
        }

        /// <summary>
        /// Uses Dictionary.Add, so the call throws ArgumentException if any of these keys is
        /// already present, for example when the same dictionary is filled twice.
        /// </summary>
        public void AddGameEventParamentrsToAmplitude(Dictionary<string, object> dic)
        {
            // This block passes false; progress and time after completion appear only here and
            // have no all-seasons counterpart.
            dic.Add("dw_event_progress", data.GetDwEventProgress(false));
            dic.Add("dw_event_open_count", data.GetDwEventOpenCount(false));
            dic.Add("dw_event_click_count", data.GetDwEventClickCount(false));
            dic.Add("dw_event_ad_interstitial_watched", data.GetDwEventAdInterstitialWatched(false));
            dic.Add("dw_event_ad_reward_watched", data.GetDwEventAdRewardWatched(false));
            dic.Add("dw_event_share_count", data.GetDwEventShareCount(false));
            dic.Add("dw_event_first_in_session_count", data.GetDwEventFirstInSessionCount(false));
            dic.Add("dw_event_first_creature_count", data.GetDwEventFirstCreatureCount(false));
            dic.Add("dw_event_time_after_complete", data.GetDwEventTimeAfterComplete(false));
            dic.Add("dw_event_session_count", data.GetDwEventSessionCount(false));
            dic.Add("dw_event_restart_count", data.GetDwEventRestartCount(false));
            dic.Add("dw_event_spent_diamonds", data.GetDwSpentDiamonds(false));
            
            // The same counters read with true, stored under keys ending in _all_seasons.
            dic.Add("dw_event_open_count_all_seasons", data.GetDwEventOpenCount(true));
            dic.Add("dw_event_click_count_all_seasons", data.GetDwEventClickCount(true));
            dic.Add("dw_event_ad_interstitial_watched_all_seasons", data.GetDwEventAdInterstitialWatched(true));
            dic.Add("dw_event_ad_reward_watched_all_seasons", data.GetDwEventAdRewardWatched(true));
            dic.Add("dw_event_share_count_all_seasons", data.GetDwEventShareCount(true));
            dic.Add("dw_event_first_in_session_count_all_seasons", data.GetDwEventFirstInSessionCount(true));
            dic.Add("dw_event_first_creature_count_all_seasons", data.GetDwEventFirstCreatureCount(true));
            dic.Add("dw_event_session_count_all_seasons", data.GetDwEventSessionCount(true));
            dic.Add("dw_event_restart_count_all_seasons", data.GetDwEventRestartCount(true));
            dic.Add("dw_event_spent_diamonds_all_seasons", data.GetDwSpentDiamonds(true));
        }
    }
}
