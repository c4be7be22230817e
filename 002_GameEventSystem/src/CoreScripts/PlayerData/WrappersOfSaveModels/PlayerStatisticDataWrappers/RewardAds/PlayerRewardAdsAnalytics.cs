/*
 * Exposes per-period counts of rewarded ads for analytics and owns the wrapper that records them.
 * Callers add to the counts through RewardAdsStatisticSetter, flatten every period into event
 * parameters with AddGameEventParamentrsToAmplitude, and call Dispose when the save data goes
 * away.
 */
using CoreScripts.PlayerData.SaveModels.PlayerStatisticData;
using System;
using System.Collections.Generic;

namespace CoreScripts.PlayerData.WrappersOfSaveModels.PlayerStatisticDataWrappers.RewardAds
{
  public class PlayerRewardAdsAnalytics : IDisposable
  {
    private RewardAdsStatisticDataWrapper rewardAdsStatisticDataWrapper;

    public PlayerRewardAdsAnalytics(RewardAdsStatisticData rewardAdsStatisticData)
    {
      rewardAdsStatisticDataWrapper = new RewardAdsStatisticDataWrapper(rewardAdsStatisticData);
    }

    /// <summary>
    /// This is the same wrapper object that is read for analytics, exposed only through its setter
    /// interface.
    /// </summary>
    public IRewardAdsStatisticSetter RewardAdsStatisticSetter => rewardAdsStatisticDataWrapper;

    /// <summary>
    /// Writes five keys per period, each ending in the period value. Dictionary.Add throws
    /// ArgumentException on an existing key, so the dictionary must not already hold these keys and
    /// the periods must all differ.
    /// </summary>
    public void AddGameEventParamentrsToAmplitude(Dictionary<string, object> dic)
    {
      PeriodRewardAdsStatisticData[] periodRewardAdsStatisticDatas =
        rewardAdsStatisticDataWrapper.GetAllPeriods();
      for (var index = 0; index < periodRewardAdsStatisticDatas.Length; index++)
      {
        dic.Add($"ad_reward_creature_day_{periodRewardAdsStatisticDatas[index].Period}",
          periodRewardAdsStatisticDatas[index].AdRewardCreature);
        dic.Add($"ad_reward_diamond_day_{periodRewardAdsStatisticDatas[index].Period}",
          periodRewardAdsStatisticDatas[index].AdRewardDiamond);
        dic.Add($"ad_reward_missiontime_day_{periodRewardAdsStatisticDatas[index].Period}",
          periodRewardAdsStatisticDatas[index].AdRewardMissiontime);
        dic.Add($"ad_reward_x2coins_startpopup_day_{periodRewardAdsStatisticDatas[index].Period}",
          periodRewardAdsStatisticDatas[index].AdRewardX2CoinsStartpopup);
        dic.Add($"ad_reward_multicoins_day_{periodRewardAdsStatisticDatas[index].Period}",
          periodRewardAdsStatisticDatas[index].AdRewardMulticoins);
      }
    }

    public void Dispose()
    {
      rewardAdsStatisticDataWrapper.Dispose();
      rewardAdsStatisticDataWrapper = null;
    }
  }
}
