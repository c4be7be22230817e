// SKELETON: to be written
using CoreScripts.PlayerData;
using Enums;

namespace CoreScripts.PlayerData.WrappersOfSaveModels.PlayerStatisticDataWrappers.RewardAds
{
    public interface IRewardAdsStatisticSetter
    {
        void AddTimeToAdsRewardAmount(TypeAdWarning typeAds);
    }
}
