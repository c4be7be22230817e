/*
 * Keeps reward-ad counters in the saved statistic data, with one record per analytics period, and
 * adds records as days pass since the first start. The first start time is stamped only once time
 * is synchronized, either in the constructor or through the OnSynchronized event. After that, the
 * records for the needed periods are appended. Counts go to the last stored period, and
 * GetAllPeriods returns a padded copy for reporting.
 */
using CoreScripts.PlayerData.SaveModels.PlayerStatisticData;
using System;
using System.Linq;

namespace CoreScripts.PlayerData.WrappersOfSaveModels.PlayerStatisticDataWrappers.RewardAds
{
  public class RewardAdsStatisticDataWrapper : IDisposable, IRewardAdsStatisticSetter
  {
    private RewardAdsStatisticData rewardAdsStatisticData;
    private PeriodsOfAnalytics periods = new PeriodsOfAnalytics();

    public RewardAdsStatisticDataWrapper(RewardAdsStatisticData rewardAdsStatisticData)
    {
      this.rewardAdsStatisticData = rewardAdsStatisticData;
      if (SynchronizedTime.IsTimeSynced)
        RefreshDay();
      else
        SynchronizedTime.OnSynchronized += RefreshDay;
    }

    private void RefreshDay()
    {
      // Unsubscribes itself so the handler runs once, whether it was called directly or raised by
      // the event.
      SynchronizedTime.OnSynchronized -= RefreshDay;
      // A negative date marks data with no first start yet. An existing date is kept, so day
      // counting continues across sessions.
      if (rewardAdsStatisticData.DateOfFirtsStart < 0)
        rewardAdsStatisticData.DateOfFirtsStart = TimeController.Instance.GetCurrentTime();

      RefreshPeriods();
    }

    private void RefreshPeriods()
    {
      int days = (int) Math.Ceiling((TimeController.Instance.GetCurrentTime() -
      rewardAdsStatisticData.DateOfFirtsStart) / 60 / 60 / 24);
      // Zero elapsed days is raised to 1 so that at least the first period exists.
      if (days == 0)
        days = 1;
      var periodsCount = periods.GetNeededPeriods(days);
      // Only appends records beyond the current Count, so existing counters are never replaced.
      // New record i takes the i-th entry of Periods.
      for (var i = 1; i <= periodsCount; i++)
        if (rewardAdsStatisticData.PeriodRewardAdsesStatisticDatas.Count < i)
        {
          PeriodRewardAdsStatisticData periodRewardAdsStatisticData =
            new PeriodRewardAdsStatisticData
            {
              Period = periods.Periods[i - 1]
            };
          rewardAdsStatisticData.PeriodRewardAdsesStatisticDatas.Add(periodRewardAdsStatisticData);
        }
    }

    private PeriodRewardAdsStatisticData GetActualPeriod()
    {
      // Before the first start is set, increments land on a fresh record that is not stored.
      if(rewardAdsStatisticData.DateOfFirtsStart < 0)
        return new PeriodRewardAdsStatisticData();

      return rewardAdsStatisticData.PeriodRewardAdsesStatisticDatas[rewardAdsStatisticData.PeriodRewardAdsesStatisticDatas.Count - 1];
    }

    public PeriodRewardAdsStatisticData[] GetAllPeriods()
    {
      // Int32.MaxValue asks for the count of all periods. Missing periods are added as zeroed
      // records to a copy, and the saved list is left unchanged.
      var allPeriodsCount = periods.GetNeededPeriods(Int32.MaxValue);
      var list = rewardAdsStatisticData.PeriodRewardAdsesStatisticDatas.ToList();
      for (int i = 1; i <= allPeriodsCount; i++)
        if (rewardAdsStatisticData.PeriodRewardAdsesStatisticDatas.Count < i)
        {
          PeriodRewardAdsStatisticData periodRewardAdsStatisticData =
            new PeriodRewardAdsStatisticData
            {
              Period = periods.Periods[i - 1]
            };
          list.Add(periodRewardAdsStatisticData);
        }

      return list.ToArray();
    }

    public void Dispose()
    {
      rewardAdsStatisticData = null;
      periods = null;
      // Removes the subscription that stays in place if time never synced.
      SynchronizedTime.OnSynchronized -= RefreshDay;
    }

    public void AddTimeToAdsRewardAmount(Enums.TypeAdWarning typeAds)
    {
      switch (typeAds)
      {
        case Enums.TypeAdWarning.Mission:
          GetActualPeriod().AdRewardMissiontime++;
          break;
        case Enums.TypeAdWarning.CreaturesStore:
          GetActualPeriod().AdRewardCreature++;
          break;
        case Enums.TypeAdWarning.MoneyBox:
          GetActualPeriod().AdRewardX2CoinsStartpopup++;
          break;
        case Enums.TypeAdWarning.DiamondsStore:
          GetActualPeriod().AdRewardDiamond++;
          break;
        case Enums.TypeAdWarning.x2BenefitUpgrade:
          GetActualPeriod().AdRewardMulticoins++;
          break;
      }
    }
  }
}
