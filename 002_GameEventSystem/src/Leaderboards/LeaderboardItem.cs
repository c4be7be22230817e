// SKELETON: to be written
using UnityEngine;

namespace Leaderboards
{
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
