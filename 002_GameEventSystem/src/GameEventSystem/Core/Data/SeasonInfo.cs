namespace GameEventSystem.Core.Data
{
    /// <summary>
    /// One line of an event's season list. Dates are Unix seconds; -1 means the season has no dates yet.
    /// </summary>
    public class SeasonInfo
    {
        public int Id;
        public string LeaderboardKey;
        public double StartDate;
        public double EndDate;

        private bool HasDates => StartDate >= 0 && EndDate >= 0;

        public bool IsFinished()
        {
            return HasDates && TimeController.Instance.GetCurrentTime() >= EndDate;
        }

        /// <summary>True while the season has not begun, and for a season whose dates are not known yet.</summary>
        public bool WillBeStart()
        {
            return !HasDates || TimeController.Instance.GetCurrentTime() < StartDate;
        }
    }
}
