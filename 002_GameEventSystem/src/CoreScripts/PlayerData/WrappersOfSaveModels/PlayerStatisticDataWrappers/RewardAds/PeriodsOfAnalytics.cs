namespace CoreScripts.PlayerData.WrappersOfSaveModels.PlayerStatisticDataWrappers.RewardAds
{
    /// <summary>
    /// The analytics' day periods, each named by its last day: day 1, days 2-3, 4-7, 8-14 and 15-30;
    /// every later day counts into the last one.
    /// </summary>
    public class PeriodsOfAnalytics
    {
        public int[] Periods { get; } = { 1, 3, 7, 14, 30 };

        /// <summary>How many periods have begun by the given day (1-based): 1 on day 1, 2 on days 2-3...</summary>
        public int GetNeededPeriods(int days)
        {
            int count = 1;
            while (count < Periods.Length && Periods[count - 1] < days)
            {
                count++;
            }
            return count;
        }
    }
}
