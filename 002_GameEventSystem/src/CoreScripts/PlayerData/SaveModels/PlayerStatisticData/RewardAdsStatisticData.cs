// SKELETON: to be written
using System.Collections.Generic;
using CoreScripts.PlayerData;

namespace CoreScripts.PlayerData.SaveModels.PlayerStatisticData
{
    public class RewardAdsStatisticData
    {
        public double DateOfFirtsStart;
        public List<PeriodRewardAdsStatisticData> PeriodRewardAdsesStatisticDatas;
    }
}
