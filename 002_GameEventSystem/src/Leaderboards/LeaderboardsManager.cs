// SKELETON: to be written
using System;

namespace Leaderboards
{
    public class LeaderboardsManager
    {
        public bool IsPlayerAuthenticated { get; set; }
        public event Action OnLoadedPlayerScoreEvent;
        public void UpdateLeaderboard(string leaderboardKey, double score) { throw new System.NotImplementedException(); }
        public void LoadPlayerScore(string leaderboardKey, ILoadingPlayerScoreData data) { throw new System.NotImplementedException(); }
        public void LoadPlayerScoreAndProfile(string leaderboardKey, ILeaderboardData data) { throw new System.NotImplementedException(); }
        public void LoadPlayersScoreAndProfile(string leaderboardKey, ILeaderboardData data) { throw new System.NotImplementedException(); }
    }
}
