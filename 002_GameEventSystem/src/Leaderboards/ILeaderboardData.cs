// SKELETON: to be written
using System.Collections.Generic;

namespace Leaderboards
{
    public interface ILeaderboardData : Leaderboards.ILoadingPlayerScoreData
    {
        bool GetLoadingStatus();
        List<LeaderboardItem> GetPlayersScores();
        LeaderboardItem GetCurrentPlayerScores();
    }
}
