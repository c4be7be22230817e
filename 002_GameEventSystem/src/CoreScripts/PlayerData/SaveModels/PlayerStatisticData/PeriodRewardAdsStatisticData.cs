using System;

namespace CoreScripts.PlayerData.SaveModels.PlayerStatisticData
{
    /// <summary>Rewarded-ad views of one analytics period; Period is the period's last day.</summary>
    [Serializable]
    public class PeriodRewardAdsStatisticData
    {
        public int Period;
        public int AdRewardCreature;
        public int AdRewardDiamond;
        public int AdRewardMissiontime;
        public int AdRewardX2CoinsStartpopup;
        public int AdRewardMulticoins;
    }
}
