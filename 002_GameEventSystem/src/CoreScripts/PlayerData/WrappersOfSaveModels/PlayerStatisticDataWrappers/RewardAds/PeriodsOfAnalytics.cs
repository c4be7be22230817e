// SKELETON: to be written
using System;
using CoreScripts.PlayerData;

namespace CoreScripts.PlayerData.WrappersOfSaveModels.PlayerStatisticDataWrappers.RewardAds
{
    public class PeriodsOfAnalytics
    {
        public int[] Periods { get; set; }
        public int GetNeededPeriods(int days) { throw new System.NotImplementedException(); }
    }
}
