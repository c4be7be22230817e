/*
 * Counts the rewarded videos shown today per kind. Before each check or count the list is cleared
 * when the day number changes, so every kind can be shown up to MaxAdsPerDay times per day.
 */
using Enums;

namespace CoreScripts.PlayerData
{
    /// <summary>Rewarded videos watched today, per kind; each kind has a daily limit.</summary>
    public class DataVideoAdsWrapper
    {
        public const int MaxAdsPerDay = 10;

        private readonly VideoAdsData videoAds;

        public DataVideoAdsWrapper(VideoAdsData videoAds)
        {
            this.videoAds = videoAds;
        }

        public void CountShowedAd(TypeAdWarning type)
        {
            RefreshDay();
            // This does not check IsAdAvailable first, so callers must check before showing a
            // video.
            videoAds.Shown.Add(type);
            PlayerData.DataStatistic.RewardAdsAnalytics.RewardAdsStatisticSetter.AddTimeToAdsRewardAmount(type);
        }

        public bool IsAdAvailable(TypeAdWarning type)
        {
            RefreshDay();
            // Only entries of this kind count: with 10 already shown, the kind is unavailable
            // until the day changes.
            return videoAds.Shown.FindAll(x => x == type).Count < MaxAdsPerDay;
        }

        private void RefreshDay()
        {
            // 86400 is the number of seconds in a day, and the cast truncates: a time of 172800.5
            // gives day 2.
            long today = (long)(TimeController.Instance.GetCurrentTime() / 86400);
            if (videoAds.Day != today)
            {
                videoAds.Day = today;
                videoAds.Shown.Clear();
            }
        }
    }
}
