using System;
using System.Collections.Generic;
using GameEventSystem.Core.Data;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Models
{
    [Serializable]
    public class BugsWorldData
    {
        /// <summary>
        /// Initial amber for a fresh save matches the 2000 that StartNewSeason sets.
        /// </summary>
        public double Amber = 2000;

        public int AmountOfBoughtEggs;
        public int AmountOfRestarts;
        public int AmountOfBoughtFirstBugs;
        public int AmountOfCompletion;

        public double TimeOfWorkingAmberBox;
        public double AmberInAmberBox;
        public bool X2IsUsed;

        public BugsWorldStatisticData StatisticData = new();
        public BugsWorldStatisticData GlobalStatisticData = new();

        public List<EggItem> Eggs = new();
        public List<BugItem> Bugs = new();
        /// <summary>
        /// Entry 0 exists from the start because ResetPlanet indexes it directly.
        /// </summary>
        public List<BugsCollectionItem> BugsCollectionList = new() {new(0)};
        
        public bool IsFirstSeenEventPopup;
        public bool IsFirstOpenEventPlanet;
        
        public double Score;
        public List<SeasonData> SeasonsData = new();

        public bool IsShowCompliteEvolutionPopup;
    }

    [Serializable]
    public class BugsWorldStatisticData
    {
        public int EventOpenCount;
        public int EventClickCount;
        public int EventAdInterstitialWatched;
        public int EventAdRewardWatched;
        public int EventShareCount;
        public int EventFirstInSessionCount;
        /// <summary>
        /// -1 marks a time not yet recorded. A positive per-season value blocks further writes
        /// through SetDwEventTimeAfterComplete in that season.
        /// </summary>
        public double EventTimeAfterComplete = -1;
        public int EventSessionCount;

        public double SpentDiamonds;

        public bool EventBoughtFirstOffer;
        public bool EventBoughtSecondOffer;
        public int SeasonsCount;

        public int AllSeasonsAmountOfRestartsEvent;
        public int AllSeasonsAmountOfFirstBugs;

        /// <summary>
        /// The all-season restart and first-bug counters are left as they are. Everything else
        /// returns to its zero or false value, and the time after complete to unset (-1).
        /// </summary>
        public void Clear()
        {
            EventOpenCount = 0;
            EventClickCount = 0;
            EventAdInterstitialWatched = 0;
            EventAdRewardWatched = 0;
            EventShareCount = 0;
            EventFirstInSessionCount = 0;
            EventTimeAfterComplete = -1;
            EventSessionCount = 0;
            SpentDiamonds = 0;
            SeasonsCount = 0;
            EventBoughtFirstOffer = false;
            EventBoughtSecondOffer = false;
        }
    }

    [Serializable]
    public class BugItem
    {
        public int Id;
        public MyVector3 Position;

        public BugItem(int id, UnityEngine.Vector3 position)
        {
            Id = id;
            Position = position;
        }
    }

    [Serializable]
    public class BugsCollectionItem
    {
        public int Id;
        /// <summary>
        /// Entries default to opened, so TryAddBugToCollection and FastComplite create them already
        /// discovered.
        /// </summary>
        public bool IsOpened = true;

        public BugsCollectionItem(int id)
        {
            Id = id;
        }
    }

    [Serializable]
    public class EggItem
    {
        /// <summary>
        /// Set by AddNewEgg, unique among the eggs, and used by RemoveEgg to find the egg.
        /// </summary>
        public int Index;
        public MyVector3 Position;
    }
}
