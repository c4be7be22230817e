/*
 * Declares a single write operation keyed by an ad warning type.
 */
using Enums;

namespace CoreScripts.PlayerData.WrappersOfSaveModels.PlayerStatisticDataWrappers.RewardAds
{
    public interface IRewardAdsStatisticSetter
    {
        void AddTimeToAdsRewardAmount(TypeAdWarning typeAds);
    }
}
