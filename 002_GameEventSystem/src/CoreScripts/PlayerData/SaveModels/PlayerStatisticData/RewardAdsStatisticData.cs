using System;
using System.Collections.Generic;

namespace CoreScripts.PlayerData.SaveModels.PlayerStatisticData
{
    /// <summary>Saved rewarded-ad views per period; DateOfFirtsStart is -1 until the synced clock records it.</summary>
    [Serializable]
    public class RewardAdsStatisticData
    {
        public double DateOfFirtsStart = -1;
        public List<PeriodRewardAdsStatisticData> PeriodRewardAdsesStatisticDatas = new List<PeriodRewardAdsStatisticData>();
    }
}
