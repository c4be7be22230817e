/*
 * Wraps a saved BugsWorldData record for the bugs event. Amber and three counters are copied into
 * S-typed working fields while the game runs and are written back in PreSavingProcess; eggs, bugs,
 * the collection list and the amber box are edited on the record directly. Adding eggs and bugs
 * feeds the first-bug counter, the bug collection and the score, and the items-changed event tells
 * listeners to refresh. RebuildPlanet and StartNewSeason both go through ResetPlanet to restock
 * the planet with two eggs. A new season also zeroes restarts, sets amber to 2000 and clears
 * per-season statistics through the statistic wrapper, which this class builds and hands out
 * behind its setter and getter interfaces.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameEventSystem.Core;
using GameEventSystem.Core.Data;
using GameEventSystem.Core.Save;
using GameEventSystem.Core.Save.Wrappers;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Managers;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Models;
using UnityEngine;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers
{
    public class BugsWorldDataWrapper : BaseGameEventDataWrapper, ICollectionPlanetEvent, IComplitedSeasonsData
    {
        private BugsWorldData bugsWorldData;

        private AmberPerSecond amberPerSecond;

        /// <summary>
        /// Working copies of the record's amber and counters; the record sees them only when
        /// PreSavingProcess runs or when a field is written back directly, as RebuildPlanet and
        /// StartNewSeason do for restarts.
        /// </summary>
        private SDouble sAmber;
        private SInt sAmountOfRestarts;
        private SInt sAmountOfBoughtEggs;
        private SInt sAmountOfFirstBugs;

        /// <summary>
        /// Ceiling checked by IsAmountOfBoughtFirstBugsMax; FastComplite sets the counter straight
        /// to it.
        /// </summary>
        private const int MaxAmountOfFirstBugs = 128;
        /// <summary>
        /// Eggs and bugs together count toward this limit in CanCreateItem.
        /// </summary>
        private const int MaxAmountGameItemsOnPlanet = 16;

        private readonly BugsWorldStatisticDataWrapper statisticData;
        public event Action<int> OnNewEvolutionOfBugsEvent;
        public event Action<double> OnAddAmbersEvent;
        public event Action<double> OnRemoveAmbersEvent;
        public event Action OnAmountGameItemsChangedEvent;
        public event Action OnEvolutionStartedAgainEvent;

        protected override TypeGameEvent GetTypeGameEvent => TypeGameEvent.BugsWorld;
        protected override List<SeasonData> GetSeasonDatas => bugsWorldData.SeasonsData;

        /// <summary>
        /// Copies the record's values into the working fields, builds AmberPerSecond and the
        /// statistic wrapper on the same record, then calls LoadUnrewardedScore.
        /// </summary>
        public BugsWorldDataWrapper(BugsWorldData data)
        {
            bugsWorldData = data;

            sAmber = bugsWorldData.Amber;
            sAmountOfRestarts = bugsWorldData.AmountOfRestarts;
            sAmountOfBoughtEggs = bugsWorldData.AmountOfBoughtEggs;
            sAmountOfFirstBugs = bugsWorldData.AmountOfBoughtFirstBugs;

            amberPerSecond = new AmberPerSecond(data);

            statisticData = new BugsWorldStatisticDataWrapper(this, bugsWorldData.StatisticData, bugsWorldData.GlobalStatisticData);

            LoadUnrewardedScore();
        }

        protected override void Disposing()
        {
            sAmber = null;
            sAmountOfRestarts = null;
            sAmountOfBoughtEggs = null;
            sAmountOfFirstBugs = null;
            amberPerSecond.Dispose();
            amberPerSecond = null;
            bugsWorldData = null;
        }

        protected override void PreSavingProcess()
        {
            // Null only after Disposing, so a disposed wrapper leaves the record holding the
            // values last written to it.
            if (sAmber == null)
            {
                return;
            }

            bugsWorldData.Amber = sAmber;
            bugsWorldData.AmountOfRestarts = sAmountOfRestarts;
            bugsWorldData.AmountOfBoughtEggs = sAmountOfBoughtEggs;
            bugsWorldData.AmountOfBoughtFirstBugs = sAmountOfFirstBugs;
        }

        /// <summary>
        /// A restart bumps the restart count and writes it to the record before ResetPlanet,
        /// because the AmberPerSecond.Calculate call at the end of ResetPlanet is where that value
        /// is read. Amber is then set to 3000, not the 2000 a new season gives.
        /// </summary>
        public void RebuildPlanet()
        {
            sAmountOfRestarts += 1;
            // AmberPerSecond reads the restart bonus from the data.
            bugsWorldData.AmountOfRestarts = sAmountOfRestarts;
            statisticData.AddAllSeasonsRestarts();

            ResetPlanet();
            sAmber = 3000;

            // Carries 0 because amber was replaced rather than added to.
            OnAddAmbersEvent?.Invoke(0);
            OnAmountGameItemsChangedEvent?.Invoke();
            OnEvolutionStartedAgainEvent?.Invoke();
        }

        /// <summary>
        /// Clears eggs, bugs and the amber box, closes every collection entry except the first in
        /// the list, then places two new eggs. Each AddNewEgg raises the first-bug counter, so a
        /// reset leaves it at 2, not 0. Needs at least one collection entry; a fresh record starts
        /// with entry 0.
        /// </summary>
        private void ResetPlanet()
        {
            sAmountOfBoughtEggs = 0;
            sAmountOfFirstBugs = 0;
            bugsWorldData.TimeOfWorkingAmberBox = 0;
            bugsWorldData.AmberInAmberBox = 0;
            bugsWorldData.X2IsUsed = false;
            bugsWorldData.Eggs = new List<EggItem>();
            bugsWorldData.Bugs = new List<BugItem>();
            bugsWorldData.IsShowCompliteEvolutionPopup = false;
            foreach (var bugCollectionItem in bugsWorldData.BugsCollectionList)
            {
                bugCollectionItem.IsOpened = false;
            }
            bugsWorldData.BugsCollectionList[0].IsOpened = true;

            // The egg list was just replaced, so these two get indexes 0 and 1.
            EggItem firstEgg = new EggItem() { Position = CatGrid.GetRandomFreePosition() };
            EggItem secondEgg = new EggItem() { Position = CatGrid.GetRandomFreePosition() };

            AddNewEgg(firstEgg);
            AddNewEgg(secondEgg);

            amberPerSecond.Calculate();
        }

        #region Seasons mechanic features

        public int GetAmountOfRestartsEvent => sAmountOfRestarts;

        public void AddScore(double score)
        {
            // The raw score is scaled by a restart-dependent factor from Balance; e.g. 300 with a
            // factor of 1.5 adds 450, and the scaled amount is both added and reported.
            var finalScore = score * Balance.GetBonusAtomsForRestart(sAmountOfRestarts);
            sScore += finalScore;

            SayScoreChanged(finalScore);
        }

        #endregion

        #region BugsCollecion

        /// <summary>
        /// An id counts as new if it is missing from the list or present but closed after a reset;
        /// then the evolution event fires, completion may be counted and 100 * (id + 1) is scored,
        /// e.g. id 3 gives 400 before scaling. An id already open returns with no score.
        /// </summary>
        public void TryAddBugToCollection(int id)
        {
            var bug = GetBugFromCollection(id);

            if (bug == null)
            {
                bugsWorldData.BugsCollectionList.Add(new BugsCollectionItem(id));
                OnNewEvolutionOfBugsEvent?.Invoke(id);
            }
            else
            {
                if (bug.IsOpened)
                {
                    return;
                }

                bug.IsOpened = true;
                OnNewEvolutionOfBugsEvent?.Invoke(id);
            }
            
            // IsComplited counts list entries, open or closed, so after a reset this depends on
            // the entry at list position 7 being open again.
            if (IsEvolutionOnPlanetFinished())
            {
                bugsWorldData.AmountOfCompletion++;
            }

            AddScore(100 * (id + 1));
        }

        public bool IsBugInCollection(int id)
        {
            return GetBugFromCollection(id) != null;
        }

        private BugsCollectionItem GetBugFromCollection(int id)
        {
            return bugsWorldData.BugsCollectionList.FirstOrDefault(x => x.Id == id);
        }

        #endregion

        #region Counters

        public bool CanCreateItem()
        {
            return GetAmountGameItems() < MaxAmountGameItemsOnPlanet;
        }

        public bool IsAmountOfBoughtFirstBugsMax()
        {
            return GetAmountOfFirstBugs >= MaxAmountOfFirstBugs;
        }

        /// <summary>
        /// Eggs plus bugs; CanCreateItem allows a new item while this is under 16.
        /// </summary>
        public int GetAmountGameItems()
        {
            return bugsWorldData.Eggs.Count + bugsWorldData.Bugs.Count;
        }

        #endregion

        /// <summary>
        /// Needs exactly eight collection entries and the one at list position 7 open; entries keep
        /// the order in which they were first added.
        /// </summary>
        public bool IsEvolutionOnPlanetFinished()
        {
            return IsComplited() && bugsWorldData.BugsCollectionList[7].IsOpened;
        }

        /// <summary>
        /// Counts entries whether open or not, so a reset planet with eight known ids still counts
        /// as complete.
        /// </summary>
        public override bool IsComplited()
        {
            return GetAmountBugsInCollection == 8;
        }

        public override bool CanContinue() => true;

        public override int GetTimesOfCompletion => bugsWorldData.AmountOfCompletion;

        /// <summary>
        /// Runs once per season id; a known id returns at once. Otherwise it adds the season
        /// record, restocks the planet, zeroes restarts in both copies, takes the new season's
        /// score, sets amber to 2000, clears both offer flags and destroys any pending
        /// offer-purchase timers before per-season statistics are cleared and the season count
        /// raised.
        /// </summary>
        public override void StartNewSeason(SeasonInfo seasonInfoData)
        {
            if (GetSeasonData(seasonInfoData.Id) != null)
            {
                return;
            }

            var seasonData = new SeasonData(seasonInfoData.Id);
            bugsWorldData.SeasonsData.Add(seasonData);

            // Runs while the record still holds the previous restart count, which is only zeroed
            // below.
            ResetPlanet();
            sAmountOfRestarts = 0;
            bugsWorldData.AmountOfRestarts = 0;
            sScore = seasonData.Score;
            sAmber = 2000;

            bugsWorldData.StatisticData.EventBoughtFirstOffer = false;
            bugsWorldData.StatisticData.EventBoughtSecondOffer = false;

            var firstOfferTimer = TimeController.Instance.GetTimer(TypeTimer.BugEventFirstOfferPurchase);
            var secondOfferTimer = TimeController.Instance.GetTimer(TypeTimer.BugEventSecondOfferPurchase);
            
            if (firstOfferTimer != null)
            {
                TimeController.Instance.DestroyTimer(firstOfferTimer);
            }
            
            if (secondOfferTimer != null)
            {
                TimeController.Instance.DestroyTimer(secondOfferTimer);
            }

            OnAddAmbersEvent?.Invoke(0);
            OnAmountGameItemsChangedEvent?.Invoke();
            // Clear leaves the all-season counters alone; AddSeasonsCount then brings the
            // per-season count to 1 while the global one keeps growing.
            statisticData.ClearSeasonData();
            statisticData.AddSeasonsCount();
            
            OnAddAmbersEvent?.Invoke(0);
            OnAmountGameItemsChangedEvent?.Invoke();
            OnEvolutionStartedAgainEvent?.Invoke();
        }

        /// <summary>
        /// True once any season exists, whether started here or added by
        /// BugsWorldSeasonsFeatureMigrator.
        /// </summary>
        public override bool HasAnyData()
        {
            return GetSeasonDatas.Count != 0;
        }

        public bool IsFirstSeenEventPopup
        {
            get => bugsWorldData.IsFirstSeenEventPopup;
            set => bugsWorldData.IsFirstSeenEventPopup = value;
        }
        
        public bool IsFirstTimeOfOpeninigEventPlanet
        {
            get => bugsWorldData.IsFirstOpenEventPlanet;
            set => bugsWorldData.IsFirstOpenEventPlanet = value;
        }

        public int GetAmountBugsInCollection => bugsWorldData.BugsCollectionList.Count;
        public IBugsWorldStatiscticSetter GetStatiscticDataSetter => statisticData;
        public IBugsWorldStatiscticGetter GetStatiscticDataGetter => statisticData;

        /// <summary>
        /// Linear scan of placed bugs; an id with none gives 0.
        /// </summary>
        public int GetCountBugs(int idBugs)
        {
            int ownCount = 0;
            for (int i = 0; i < bugsWorldData.Bugs.Count; i++)
            {
                if (bugsWorldData.Bugs[i].Id != idBugs)
                {
                    continue;
                }

                ownCount++;
            }

            return ownCount;
        }

        public bool IsShowCompliteEvolutionPopup
        {
            get => bugsWorldData.IsShowCompliteEvolutionPopup;
            set => bugsWorldData.IsShowCompliteEvolutionPopup = value;
        }
        
        public void AddNewEgg(EggItem egg)
        {
            // One above the highest index in use, so no two eggs share an index.
            egg.Index = bugsWorldData.Eggs.Count == 0 ? 0 : bugsWorldData.Eggs.Max(x => x.Index) + 1;
            bugsWorldData.Eggs.Add(egg);

            // Every egg, including the two from ResetPlanet, counts toward the first-bug counters,
            // per season and across seasons.
            AddAmountOfFirstBugs();
            OnAmountGameItemsChangedEvent?.Invoke();
        }

        /// <summary>
        /// Matches by Index, not by reference; an unknown index leaves the list unchanged.
        /// </summary>
        public void RemoveEgg(int indexEgg)
        {
            bugsWorldData.Eggs.RemoveAll(x => x.Index == indexEgg);
        }

        /// <summary>
        /// Returns the record's live list, so edits by the caller change saved state directly.
        /// </summary>
        public List<EggItem> GetEggs()
        {
            return bugsWorldData.Eggs;
        }

        /// <summary>
        /// Amber per second is recalculated once the bug is in the list, then the collection and
        /// score are updated through TryAddBugToCollection before listeners are told.
        /// </summary>
        public void AddNewBug(BugItem bug)
        {
            bugsWorldData.Bugs.Add(bug);
            amberPerSecond.Calculate();
            TryAddBugToCollection(bug.Id);
            OnAmountGameItemsChangedEvent?.Invoke();
        }

        /// <summary>
        /// Removes by reference, so the caller must pass an instance taken from GetBugs.
        /// </summary>
        public void RemoveBug(BugItem bug)
        {
            bugsWorldData.Bugs.Remove(bug);
        }

        public List<BugItem> GetBugs()
        {
            return bugsWorldData.Bugs;
        }

        public double Amber => sAmber;
        public int AmountOfBoughtEggs => sAmountOfBoughtEggs;

        public void AddABoughtOfEgg()
        {
            sAmountOfBoughtEggs += 1;
        }

        public void AddAmountOfFirstBugs()
        {
            sAmountOfFirstBugs += 1;
            statisticData.AddAllFirstBugs();
        }

        public int GetAmountOfFirstBugs => sAmountOfFirstBugs;
        public AmberPerSecond AmberPerSecond => amberPerSecond;

        /// <summary>
        /// Zero or negative amounts are ignored and raise no event.
        /// </summary>
        public void AddAmber(double amberAmount, bool withBonus = true)
        {
            if (amberAmount <= 0)
            {
                return;
            }
            
            sAmber += amberAmount;
            
            OnAddAmbersEvent?.Invoke(amberAmount);
        }

        /// <summary>
        /// Returns false with no change for non-positive amounts or when amber is short; with 500
        /// amber, removing 500 succeeds and leaves 0, while removing 501 fails.
        /// </summary>
        public bool RemoveAmber(double amberAmount)
        {
            if (amberAmount <= 0)
            {
                return false;
            }

            if (!IsEnoughtAmbersForRemove(amberAmount))
            {
                return false;
            }

            sAmber -= amberAmount;
            
            OnRemoveAmbersEvent?.Invoke(amberAmount);

            return true;
        }

        public bool IsEnoughtAmbersForRemove(double count) => sAmber >= count;

        public void ClearAmberBox()
        {
            bugsWorldData.TimeOfWorkingAmberBox = 0;
            bugsWorldData.AmberInAmberBox = 0;
            bugsWorldData.X2IsUsed = false;
        }

        public double GetTimeOfWorkingAmberBox => bugsWorldData.TimeOfWorkingAmberBox;
        public double GetAmberInAmberBox => bugsWorldData.AmberInAmberBox;

        /// <summary>
        /// Adds positive time capped at Balance.MaxWorkingTimeAmberBox; with a cap of 3600 and 3500
        /// stored, adding 200 sets exactly 3600.
        /// </summary>
        public void AddTimeOfWorkingAmberBox(double time)
        {
            if (time <= 0)
            {
                return;
            }

            if (bugsWorldData.TimeOfWorkingAmberBox + time > Balance.MaxWorkingTimeAmberBox)
            {
                bugsWorldData.TimeOfWorkingAmberBox = Balance.MaxWorkingTimeAmberBox;
                return;
            }

            bugsWorldData.TimeOfWorkingAmberBox += time;
        }

        public void AddAmberInAmberBox(double amber)
        {
            if (amber <= 0)
            {
                return;
            }

            bugsWorldData.AmberInAmberBox += amber;
        }

        /// <summary>
        /// Doubles only the amber already in the box at call time; amber added later is not
        /// doubled.
        /// </summary>
        public void UseX2()
        {
            bugsWorldData.X2IsUsed = true;
            bugsWorldData.AmberInAmberBox *= 2;
        }

        public bool IsX2Used => bugsWorldData.X2IsUsed;
        
        public double GetMaxWorkingTimeAmberBox => Balance.MaxWorkingTimeAmberBox;

        /// <summary>
        /// Replaces the collection with ids 0 to 7, all open, leaves one bug of id 7 and no eggs,
        /// and sets the first-bug counter to its maximum, so IsEvolutionOnPlanetFinished and
        /// IsAmountOfBoughtFirstBugsMax both become true.
        /// </summary>
        public void FastComplite()
        {
            bugsWorldData.Eggs.Clear();
            bugsWorldData.Bugs.Clear();
            bugsWorldData.BugsCollectionList.Clear();

            for (int i = 0; i < 8; i++)
            {
                bugsWorldData.BugsCollectionList.Add(new BugsCollectionItem(i));
            }

            bugsWorldData.Bugs.Add(new BugItem(7, CatsLifeZone.GetRandomVector2));

            sAmountOfFirstBugs = MaxAmountOfFirstBugs;

            OnAmountGameItemsChangedEvent?.Invoke();
        }

        /// <summary>
        /// Returns the smallest non-negative Rank over all seasons, or -1 when there are no seasons
        /// or none is ranked; ranks -1, 4 and 2 give 2.
        /// </summary>
        public int GetMaxRank()
        {
            if (bugsWorldData.SeasonsData.Count == 0)
            {
                return -1;
            }

            var rankedSeasonData = bugsWorldData.SeasonsData
                .Where(x => x.Rank >= 0)
                .ToArray();

            return rankedSeasonData.Length == 0 ? -1 : rankedSeasonData.Min(x => x.Rank);
        }

        /// <summary>
        /// With no seasons the result is {-1}, even if -1 lies outside the range; otherwise it
        /// holds every season rank from minRank to maxRank inclusive, in season order, and may be
        /// empty.
        /// </summary>
        public int[] GetRanksRange(int minRank, int maxRank)
        {
            if (bugsWorldData.SeasonsData.Count == 0)
            {
                return new[] { -1 };
            }

            return bugsWorldData.SeasonsData
                .Select(x => x.Rank)
                .Where(x => x >= minRank && x <= maxRank).ToArray();
        }
    }
}
