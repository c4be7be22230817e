// SKELETON: to be written
using System;
using GameEventSystem;

namespace GameEventSystem.Core.Data
{
    public class SeasonInfo
    {
        public int Id;
        public string LeaderboardKey;
        public double StartDate;
        public double EndDate;
        public bool IsFinished() { throw new System.NotImplementedException(); }
        public bool WillBeStart() { throw new System.NotImplementedException(); }
    }
}
