using UnityEngine;

namespace Leaderboards
{
    /// <summary>One entry of a leaderboard. Rank counts from 1; -1 when the player is not on the board.</summary>
    public class LeaderboardItem
    {
        public string ProfileID;
        public string Name;
        public long Score;
        public int Rank;
        public bool IsCurrentPlayer;
        public bool IsOnline;
        public Sprite Avatar;
    }
}
