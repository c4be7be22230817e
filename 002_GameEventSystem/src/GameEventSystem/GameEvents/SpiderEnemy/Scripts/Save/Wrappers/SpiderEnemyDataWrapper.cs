/*
 * Wraps the saved spider enemy data for the event: per-season records, the running score, the
 * creatures loaded into the rocket, and flags for the offer and the start popup. The current
 * season is always the last entry of the season list. A statistics wrapper built in the
 * constructor shares the same saved data and is given counters when a season starts and when a
 * mission finishes. The controller fills the rocket creature by creature, reads its contents at
 * mission end and then clears it.
 */
using CoreScripts.PlayerData.SaveModels;
using GameEventSystem.Core;
using GameEventSystem.Core.Data;
using GameEventSystem.Core.Save;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Models;
using System.Collections.Generic;


namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers
{
    public class SpiderEnemyDataWrapper : BaseGameEventDataWrapper, IRocketData
    {
        private SpiderEnemyData data;

        private readonly SpiderEnemyStatisticDataWrapper statisticData;
        public ISpiderEnemyStatiscticSetter GetStatiscticDataSetter => statisticData;
        public ISpiderEnemyStatiscticGetter GetStatiscticDataGetter => statisticData;

        public SpiderEnemyDataWrapper(SpiderEnemyData data)
        {
            this.data = data;
            LoadUnrewardedScore();
            // The statistics wrapper gets this wrapper plus both statistic blocks of the saved
            // data, so its counters are stored with the event data.
            this.statisticData = new SpiderEnemyStatisticDataWrapper(this, data.StatisticsData, data.GlobalStatisticsData);
        }

        protected override TypeGameEvent GetTypeGameEvent => TypeGameEvent.SpiderEnemy;

        protected override List<SeasonData> GetSeasonDatas => data.SeasonsData;

        /// <summary>
        /// Returns the most recently added season, or null before any season has started.
        /// </summary>
        public SeasonData GetCurrentSeasonData()
        {
            if (data.SeasonsData.Count > 0)
            {
                return data.SeasonsData[data.SeasonsData.Count - 1];
            }
            return null;
        }

        protected override void Disposing()
        {
            data = null;
        }

        protected override void PreSavingProcess()
        {

        }

        /// <summary>
        /// This event always reports zero completions to the base class.
        /// </summary>
        public override int GetTimesOfCompletion => 0;

        public override void StartNewSeason(SeasonInfo seasonInfoData)
        {
            // A season id already recorded is ignored, so repeated calls neither reset the score
            // nor count a second start.
            if (GetSeasonData(seasonInfoData.Id) != null)
                return;
            SeasonData seasonData = new SeasonData(seasonInfoData.Id);
            data.SeasonsData.Add(seasonData);
            // The running score now follows the newly created season's stored score.
            sScore = seasonData.Score;

            statisticData.AddStartedEvent();
        }

        /// <summary>
        /// Adds to the running score and reports only the added amount through SayScoreChanged.
        /// </summary>
        public void AddScore(double score)
        {
            double deltaScore = score;
            sScore += deltaScore;
            SayScoreChanged(deltaScore);
        }

        #region OFFER_PURCHASE
        public override bool HasAnyData()
        {
            return GetSeasonDatas.Count != 0;
        }

        public bool IsBoughtOffer
        {
            get => data.BoughtOffer;
            set => data.BoughtOffer = value;
        }
        #endregion


        public int GetAmountCreaturesInTheRocket()
        {
            return data.CreturesInRocket.Count;
        }

        public CreatureItem[] GetCreaturesInTheRocket()
        {
            return data.CreturesInRocket.ToArray();
        }

        public void AddCreatureToTheRocket(CreatureItem item)
        {
            data.CreturesInRocket.Add(item);
        }

        /// <summary>
        /// Removes and returns the most recently added creature; the rocket must not be empty,
        /// because index -1 makes the list indexer throw.
        /// </summary>
        public CreatureItem CancelLastAddingAndGetCreature()
        {
            int last = data.CreturesInRocket.Count - 1;
            var creature = data.CreturesInRocket[last];
            data.CreturesInRocket.RemoveAt(last);
            return creature;
        }

        public void ClearTheRocket()
        {
            data.CreturesInRocket.Clear();
        }

        /// <summary>
        /// Counts a finished mission in the current season and in the statistics; a season must
        /// have been started, since the current season is used without a null check.
        /// </summary>
        public void FinishMission()
        {
            GetCurrentSeasonData().FinishedMissionCount++;
            statisticData.AddMissionLaunches();
        }

        public bool IsSeenStartEventPopup
        {
            get => data.SeenStartEventPopup;
            set => data.SeenStartEventPopup = value;
        }

        /// <summary>
        /// Clears only the start-popup and offer flags; seasons, score and rocket contents are
        /// kept.
        /// </summary>
        public void ResetSeasonData()
        {
            data.SeenStartEventPopup = false;
            data.BoughtOffer = false;
        }
    }
}
