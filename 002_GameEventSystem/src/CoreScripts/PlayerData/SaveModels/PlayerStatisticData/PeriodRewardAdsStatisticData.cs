// SKELETON: to be written
using CoreScripts.PlayerData;

namespace CoreScripts.PlayerData.SaveModels.PlayerStatisticData
{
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
