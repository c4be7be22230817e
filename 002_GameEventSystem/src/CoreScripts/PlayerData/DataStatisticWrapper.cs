/*
 * Keeps the player's statistics, the rewarded-ad analytics built from them, and the list of ad
 * warnings already shown. The warning list is the one passed in, so marking a warning changes that
 * same list.
 */
using System.Collections.Generic;
using CoreScripts.PlayerData.WrappersOfSaveModels.PlayerStatisticDataWrappers.RewardAds;
using Enums;

namespace CoreScripts.PlayerData
{
    public class DataStatisticWrapper
    {
        private readonly List<TypeAdWarning> shownAdWarnings;

        public PlayerStatisticData PlayerStatisticData { get; }
        public PlayerRewardAdsAnalytics RewardAdsAnalytics { get; }

        public DataStatisticWrapper(PlayerStatisticData statistic, List<TypeAdWarning> shownAdWarnings)
        {
            PlayerStatisticData = statistic;
            this.shownAdWarnings = shownAdWarnings;
            // The analytics wrap the RewardAdsStatisticData of the statistics passed in, not a
            // separate copy.
            RewardAdsAnalytics = new PlayerRewardAdsAnalytics(statistic.RewardAdsStatisticData);
        }

        /// <summary>The number of this start of the game, counting from 1.</summary>
        public int GetNowSession()
        {
            return PlayerStatisticData.Session;
        }

        public void SetAdWarningAsShowed(TypeAdWarning type)
        {
            // Marking a warning that is already listed does nothing, so each type appears at most
            // once from this method.
            if (!shownAdWarnings.Contains(type))
            {
                shownAdWarnings.Add(type);
            }
        }

        public bool IsTypeAdWarningShowed(TypeAdWarning type)
        {
            return shownAdWarnings.Contains(type);
        }
    }
}
