/*
 * Serializable experiment save model whose Initialize resets the per-session creature-ad counters
 * and, after session 1, removes the UpgradeCreature timer. It then reads SettingsVersion from
 * RemoteSettings; while that value stays -1, Initialize remains subscribed to
 * RemoteSettings.Updated, so each update repeats the reset and the lookup.
 */
using System;
using CoreScripts;
using UnityEngine;
using PlayerData = CoreScripts.PlayerData.PlayerData;

namespace ExperimentsSystemScripts.Save.SaveModels
{
    [Serializable]
    public class RewardAdsModel : IExperimentDataModel
    {
        /// <summary>
        /// -1 means no remote settings version has been read yet; any other value makes Initialize
        /// skip the remote lookup.
        /// </summary>
        public int SettingsVersion = -1;
        
        public int CountWatchedCreaturesAds;
        public bool FirstOpenCreaturesPopupInSession;

        public void Initialize()
        {
            ResetVariablesForNewSession();

            if (SettingsVersion != -1)
            {
                return;
            }
            
            // The handler is registered, once, before reading, so if the remote value is still the
            // -1 default, Initialize runs again on the next RemoteSettings update.
            RemoteSettings.Updated -= Initialize;
            RemoteSettings.Updated += Initialize;
            SettingsVersion = RemoteSettings.GetInt("SettingsVersion", SettingsVersion);
            
            if (SettingsVersion != -1)
            {
                RemoteSettings.Updated -= Initialize;
            }
        }

        private void ResetVariablesForNewSession()
        {
            CountWatchedCreaturesAds = 0;
            FirstOpenCreaturesPopupInSession = true;
            
            // The timer is looked up and destroyed only when GetNowSession returns more than 1,
            // e.g. 2; on session 1 it is kept.
            if (PlayerData.DataStatistic.GetNowSession() > 1)
            {
                var timerForReset = TimeController.Instance.GetTimer(TypeTimer.UpgradeCreature);
                if (timerForReset != null)
                {
                    TimeController.Instance.DestroyTimer(timerForReset);
                }
            }
        }
    }
}
