// SKELETON: to be written
using System;
using System.Collections.Generic;

namespace Leaderboards
{
    public class LeaderboardData : Leaderboards.ILeaderboardData
    {
        public LeaderboardData(int id) { throw new System.NotImplementedException(); }
        public string PlayerId { get; set; }
        public bool GetLoadingStatus() { throw new System.NotImplementedException(); }
        public List<LeaderboardItem> GetPlayersScores() { throw new System.NotImplementedException(); }
        public LeaderboardItem GetCurrentPlayerScores() { throw new System.NotImplementedException(); }
    }
}
