using System.Collections.Generic;

namespace Leaderboards
{
    /// <summary>A leaderboard's ranked entries and the current player's entry, as they load.</summary>
    public interface ILeaderboardData : ILoadingPlayerScoreData
    {
        void SetPlayersScores(List<LeaderboardItem> items);
        bool GetLoadingStatus();
        List<LeaderboardItem> GetPlayersScores();
        LeaderboardItem GetCurrentPlayerScores();
    }
}
