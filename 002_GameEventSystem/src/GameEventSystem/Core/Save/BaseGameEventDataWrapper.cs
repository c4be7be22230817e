// SKELETON: to be written
using System;
using System.Collections.Generic;
using GameEventSystem;
using GameEventSystem.Core;
using GameEventSystem.Core.Data;

namespace GameEventSystem.Core.Save
{
    public abstract class BaseGameEventDataWrapper : global::GameEventSystem.Core.Data.IScoreInfo
    {
        protected SDouble sScore;
        protected abstract TypeGameEvent GetTypeGameEvent { get; }
        protected abstract List<SeasonData> GetSeasonDatas { get; }
        protected abstract void Disposing();
        protected abstract void PreSavingProcess();
        public abstract int GetTimesOfCompletion { get; }
        public abstract void StartNewSeason(SeasonInfo seasonInfoData);
        public abstract bool HasAnyData();
        public virtual bool IsComplited() { throw new System.NotImplementedException(); }
        public virtual bool CanContinue() { throw new System.NotImplementedException(); }
        protected void LoadUnrewardedScore() { throw new System.NotImplementedException(); }
        protected void SayScoreChanged(double delta) { throw new System.NotImplementedException(); }
        protected SeasonData GetSeasonData(int idSeason) { throw new System.NotImplementedException(); }
        public SeasonData GetUnrewardedSeason() { throw new System.NotImplementedException(); }
        public double GetScoreInfo() { throw new System.NotImplementedException(); }
    }
}
