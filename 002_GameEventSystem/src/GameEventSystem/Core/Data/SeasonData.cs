using System;

namespace GameEventSystem.Core.Data
{
    /// <summary>The player's saved result in one season; Rank stays -1 until the season is rewarded.</summary>
    [Serializable]
    public class SeasonData
    {
        public int IdSeason;
        public double Score;
        public int Rank = -1;
        public int FinishedMissionCount;

        public SeasonData(int idSeason)
        {
            IdSeason = idSeason;
        }
    }
}
