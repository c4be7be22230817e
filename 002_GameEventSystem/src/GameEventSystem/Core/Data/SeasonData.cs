// SKELETON: to be written
using System;
using GameEventSystem;

namespace GameEventSystem.Core.Data
{
    public class SeasonData
    {
        public SeasonData(int idSeason) { throw new System.NotImplementedException(); }
        public int IdSeason;
        public double Score;
        public int Rank;
        public int FinishedMissionCount;
    }
}
