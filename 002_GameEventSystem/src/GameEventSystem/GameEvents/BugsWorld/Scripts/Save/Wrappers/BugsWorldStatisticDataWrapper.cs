/*
 * Keeps two BugsWorldStatisticData records, one for the current season and one across all seasons.
 * Each Add method raises both, the getters pick one by the allSeasons flag, and ClearSeasonData
 * resets only the season record. For the current season, restart and first-bug figures come from
 * the owning BugsWorldDataWrapper; their all-season totals live only in the global record. Offer
 * flags are kept per season only.
 */
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Models;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers
{
    public class BugsWorldStatisticDataWrapper : IBugsWorldStatiscticSetter, IBugsWorldStatiscticGetter
    {
        private readonly BugsWorldStatisticData statisticData;
        private readonly BugsWorldStatisticData statisticGlobalData;
        private readonly BugsWorldDataWrapper eventData;

        /// <summary>
        /// Held in memory only, so each new wrapper instance, as built by BugsWorldDataWrapper's
        /// constructor, counts one first open again.
        /// </summary>
        private bool firstOpenPlanetInSession = true;

        public BugsWorldStatisticDataWrapper(BugsWorldDataWrapper eventData, BugsWorldStatisticData statisticData, BugsWorldStatisticData globalStatisticData)
        {
            this.statisticData = statisticData;
            statisticGlobalData = globalStatisticData;
            this.eventData = eventData;
        }

        /// <summary>
        /// Returns -1 until the event planet flag is set, then the number of collection entries,
        /// open or closed.
        /// </summary>
        public int GetDwEventProgress(bool allSeasons)
        {
            if (!eventData.IsFirstTimeOfOpeninigEventPlanet)
            {
                return -1;
            }

            return eventData.GetAmountBugsInCollection;
        }

        public int GetDwEventOpenCount(bool allSeasons)
        {
            if (allSeasons)
            {
                return statisticGlobalData.EventOpenCount;
            }

            return statisticData.EventOpenCount;
        }

        public int GetDwEventClickCount(bool allSeasons)
        {
            if (allSeasons)
            {
                return statisticGlobalData.EventClickCount;
            }

            return statisticData.EventClickCount;
        }

        public int GetDwEventAdInterstitialWatched(bool allSeasons)
        {
            if (allSeasons)
            {
                return statisticGlobalData.EventAdInterstitialWatched;
            }

            return statisticData.EventAdInterstitialWatched;
        }

        public int GetDwEventAdRewardWatched(bool allSeasons)
        {
            if (allSeasons)
            {
                return statisticGlobalData.EventAdRewardWatched;
            }

            return statisticData.EventAdRewardWatched;
        }

        public int GetDwEventShareCount(bool allSeasons)
        {
            if (allSeasons)
            {
                return statisticGlobalData.EventShareCount;
            }

            return statisticData.EventShareCount;
        }

        public int GetDwEventFirstInSessionCount(bool allSeasons)
        {
            if (allSeasons)
            {
                return statisticGlobalData.EventFirstInSessionCount;
            }

            return statisticData.EventFirstInSessionCount;
        }

        /// <summary>
        /// Per season this is the owner's working first-bug counter, which ResetPlanet restarts at
        /// 2; the global total only rises.
        /// </summary>
        public int GetDwEventFirstCreatureCount(bool allSeasons)
        {
            if (allSeasons)
            {
                return statisticGlobalData.AllSeasonsAmountOfFirstBugs;
            }

            return eventData.GetAmountOfFirstBugs;
        }

        /// <summary>
        /// Either value stays -1 until SetDwEventTimeAfterComplete stores a time; ClearSeasonData
        /// does not reset the global one.
        /// </summary>
        public double GetDwEventTimeAfterComplete(bool allSeasons)
        {
            if (allSeasons)
            {
                return statisticGlobalData.EventTimeAfterComplete;
            }

            return statisticData.EventTimeAfterComplete;
        }

        public int GetDwEventSessionCount(bool allSeasons)
        {
            if (allSeasons)
            {
                return statisticGlobalData.EventSessionCount;
            }

            return statisticData.EventSessionCount;
        }

        /// <summary>
        /// The per-season figure is the owner's restart counter, which StartNewSeason zeroes.
        /// </summary>
        public int GetDwEventRestartCount(bool allSeasons)
        {
            if (allSeasons)
            {
                return statisticGlobalData.AllSeasonsAmountOfRestartsEvent;
            }

            return eventData.GetAmountOfRestartsEvent;
        }

        public double GetDwSpentDiamonds(bool allSeasons)
        {
            if (allSeasons)
            {
                return statisticGlobalData.SpentDiamonds;
            }

            return statisticData.SpentDiamonds;
        }

        public int GetSeasonsCount()
        {
            // The global count: the per-season one is cleared with each new season.
            return statisticGlobalData.SeasonsCount;
        }

        public bool GetDwEventFirstOfferBuyStatus()
        {
            return statisticData.EventBoughtFirstOffer;
        }

        public bool GetDwEventSecondOfferBuyStatus()
        {
            return statisticData.EventBoughtSecondOffer;
        }

        /// <summary>
        /// Every call raises both open counts; only the first call on this instance also raises
        /// both first-in-session counts, so three opens give +3 opens and +1 first-in-session.
        /// </summary>
        public void AddDwEventOpenCount()
        {
            statisticData.EventOpenCount++;
            statisticGlobalData.EventOpenCount++;

            if (!firstOpenPlanetInSession)
            {
                return;
            }

            firstOpenPlanetInSession = false;
            statisticData.EventFirstInSessionCount++;
            statisticGlobalData.EventFirstInSessionCount++;
        }

        public void AddDwEventClickCount()
        {
            statisticData.EventClickCount++;
            statisticGlobalData.EventClickCount++;
        }

        public void AddDwEventAdInterstitialWatched()
        {
            statisticData.EventAdInterstitialWatched++;
            statisticGlobalData.EventAdInterstitialWatched++;
        }

        public void AddDwEventAdRewardWatched()
        {
            statisticData.EventAdRewardWatched++;
            statisticGlobalData.EventAdRewardWatched++;
        }

        public void AddDwEventShareCount()
        {
            statisticData.EventShareCount++;
            statisticGlobalData.EventShareCount++;
        }

        public void SetDwEventTimeAfterComplete(double time)
        {
            // Only the first positive time is kept. The data starts at -1, and Clear sets it back.
            if (statisticData.EventTimeAfterComplete > 0)
            {
                return;
            }

            statisticData.EventTimeAfterComplete = time;
            statisticGlobalData.EventTimeAfterComplete = time;
        }

        public void AddDwEventSessionCount()
        {
            statisticData.EventSessionCount++;
            statisticGlobalData.EventSessionCount++;
        }

        /// <summary>
        /// The season total is zeroed by Clear; the global one is not.
        /// </summary>
        public void AddDwSpentDiamonds(double amount)
        {
            statisticData.SpentDiamonds += amount;
            statisticGlobalData.SpentDiamonds += amount;
        }

        /// <summary>
        /// Called by StartNewSeason right after ClearSeasonData, so the season record ends each new
        /// season start at 1.
        /// </summary>
        public void AddSeasonsCount()
        {
            statisticData.SeasonsCount++;
            statisticGlobalData.SeasonsCount++;
        }

        /// <summary>
        /// Global record only; the per-season figure is read from the owner's counter instead.
        /// </summary>
        public void AddAllSeasonsRestarts()
        {
            statisticGlobalData.AllSeasonsAmountOfRestartsEvent++;
        }

        public void AddAllFirstBugs()
        {
            statisticGlobalData.AllSeasonsAmountOfFirstBugs++;
        }

        /// <summary>
        /// Leaves the global record and the in-memory first-open flag as they are.
        /// </summary>
        public void ClearSeasonData()
        {
            statisticData.Clear();
        }

        /// <summary>
        /// Season record only; StartNewSeason clears both flags.
        /// </summary>
        public void SetDwEventFirstOfferIsBought()
        {
            statisticData.EventBoughtFirstOffer = true;
        }

        public void SetDwEventSecondOfferIsBought()
        {
            statisticData.EventBoughtSecondOffer = true;
        }
    }
}
