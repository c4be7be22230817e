// SKELETON: to be written
using System;

namespace CoreScripts.PlayerData
{
    public class PlayerData
    {
        public static bool IsRewardShowing { get; set; }
        public static bool Root { get; set; }
        public static void Save(bool flag = false) { throw new System.NotImplementedException(); }
        public static DataResourcesWrapper DataResources { get; set; }
        public static DataStatisticWrapper DataStatistic { get; set; }
        public static DataVideoAdsWrapper DataVideoAds { get; set; }
        public static DataPlanetsWrapper DataPlanets { get; set; }
        public static DataProgressWrapper DataProgress { get; set; }
        public static LegacyPlayerProgressData PlayerProgressData { get; set; }
    }
}
