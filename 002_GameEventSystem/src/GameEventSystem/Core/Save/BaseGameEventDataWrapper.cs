using System;
using System.Collections.Generic;
using GameEventSystem.Core.Data;

namespace GameEventSystem.Core.Save
{
    /// <summary>
    /// Base of the events' save wrappers: the seasons the player took part in and the score of the
    /// season that is not rewarded yet (Rank below 0). PlayerData calls PrepareToSave before it writes
    /// the event's data and Dispose when the data is let go.
    /// </summary>
    public abstract class BaseGameEventDataWrapper : IScoreInfo, IDisposable
    {
        protected SDouble sScore = 0;

        protected abstract TypeGameEvent GetTypeGameEvent { get; }
        protected abstract List<SeasonData> GetSeasonDatas { get; }
        protected abstract void Disposing();
        protected abstract void PreSavingProcess();
        public abstract int GetTimesOfCompletion { get; }
        public abstract void StartNewSeason(SeasonInfo seasonInfoData);
        public abstract bool HasAnyData();

        public virtual bool IsComplited()
        {
            return false;
        }

        public virtual bool CanContinue()
        {
            return false;
        }

        public void PrepareToSave()
        {
            PreSavingProcess();
        }

        public void Dispose()
        {
            Disposing();
        }

        protected void LoadUnrewardedScore()
        {
            SeasonData season = GetUnrewardedSeason();
            sScore = season != null ? season.Score : 0;
        }

        /// <summary>Writes the score, already changed by delta, into the unrewarded season.</summary>
        protected void SayScoreChanged(double delta)
        {
            SeasonData season = GetUnrewardedSeason();
            if (season != null)
            {
                season.Score = sScore;
            }
        }

        protected SeasonData GetSeasonData(int idSeason)
        {
            return GetSeasonDatas.Find(x => x.IdSeason == idSeason);
        }

        public SeasonData GetUnrewardedSeason()
        {
            return GetSeasonDatas.Find(x => x.Rank < 0);
        }

        public double GetScoreInfo()
        {
            return sScore;
        }
    }
}
