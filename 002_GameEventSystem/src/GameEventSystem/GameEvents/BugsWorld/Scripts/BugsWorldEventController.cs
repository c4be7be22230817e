/*
 * Runs the bugs event planet. StartEvent loads the balance and saved event data, builds the
 * element controller and reward manager, and adds the offline time to the amber box. It then
 * subscribes to the time tick, the bug-evolution event and space-screen closing, and schedules the
 * start popup. Each tick credits AmberPerSecond once a second. OpenPlanet and ClosePlanet show and
 * hide the scene, and the first open goes through a popup that starts a new season. EndEvent and
 * OnDestroy remove the subscriptions. The leaderboard and reward entry points reload the event
 * data when it is null, so they work even if StartEvent has not run.
 */
using System;
using System.Linq;
using CoreScripts.PlayerData;
using GameEventSystem.Core;
using GameEventSystem.Core.Controllers;
using GameEventSystem.Core.Data;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Managers;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.DatasOfPopups;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Models;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
using GameEventSystem.GameEvents.BugsWorld.UI;
using GameEventSystem.GameEvents.WorldOfRaptors.Scripts.DB;
using Leaderboards;
using Tools.Helper;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts
{
    public class BugsWorldEventController : EventController, IPlanetController, IHasLeaderboard, IRewardSeasonManager
    {
        public EventCreatureDB Creatures;

        [SerializeField] private Canvas[] canvases = null;
        [SerializeField] private BugsWorldPool pool = null;
        [SerializeField] private BuyEggButton buyEggButton = null;
        [SerializeField] private BugsWorldOfferPurchasesController bugsWorldOfferPurchasesController = null;
        /// <summary>
        /// Seconds left until the next per-second payout. It starts at 1, so the first payout comes
        /// one second after the first tick.
        /// </summary>
        private float addCoinsPerSecondTime = 1;

        private BugsWorldDataWrapper bugsWorldData;

        private GameElementsController gameElementsController;
        private IRewardSeasonManager rewardSeasonManager;

        public override void StartEvent()
        {
            // Must come before buyEggButton.Init, which prices the next egg through Balance right
            // away.
            Balance.Init();
            bugsWorldData = GameEventSystem.GetGameEventDataAs<BugsWorldDataWrapper>(TypeGameEvent.BugsWorld);

            foreach (Canvas c in canvases)
            {
                // Points every event canvas at the current main camera.
                c.worldCamera = Camera.main;
            }

            pool.Init();

            gameElementsController = new GameElementsController(pool, bugsWorldData);
            // Ensures AmberPerSecond holds a value before the tick handler, the amber box and the
            // UI read it.
            bugsWorldData.AmberPerSecond.Calculate();

            TimeController.Instance.OnUpdateEvent += OnUpdateTimeController;
            // The amber box fills while the player is away: from the last save until now.
            if (PlayerData.LastSaveTime > 0)
            {
                // Adds the seconds spent away since the last save; for example, 600 seconds away
                // adds 600 seconds of box time.
                bugsWorldData.AddTimeOfWorkingAmberBox(TimeController.Instance.GetCurrentTime() - PlayerData.LastSaveTime);
            }

            buyEggButton.Init(bugsWorldData, BuyCoconEgg);
            bugsWorldData.OnNewEvolutionOfBugsEvent += OpenNewCreature;
            GuiController.Instance.OnCloseSpaceScreenEvent += OpenAmberBox;
            rewardSeasonManager = new RewardSeasonManager(bugsWorldData);
            bugsWorldOfferPurchasesController.Init();

            if (!GameEventSystem.IsGameEventInProgress(TypeGameEvent.BugsWorld))
            {
                // When the event is not running, the flag is cleared so that the start popup is
                // offered again in a later run.
                bugsWorldData.IsFirstSeenEventPopup = false;
            }
            if (bugsWorldData.IsFirstSeenEventPopup) return;

            // Players with at least three regions open on the first planet get the popup now, or
            // as soon as other popups close. Everyone else gets it on the next opening of the
            // space screen.
            if (PlayerData.DataPlanets.GetPlanetByIndex(0).PlanetProgressData.GetNumberOpenedRegions >= 3)
            {
                OpenStartEventPopupForOldPlayers(0);
            }
            else
            {
                GuiController.Instance.OnOpenSpaceScreenEvent += OpenStartEventPopupForNewPlayers;
            }
        }

        public override void EndEvent()
        {
            TimeController.Instance.OnUpdateEvent -= OnUpdateTimeController;
            bugsWorldData.OnNewEvolutionOfBugsEvent -= OpenNewCreature;
            GuiController.Instance.OnCloseSpaceScreenEvent -= OpenAmberBox;
        }

        public override void Refresh()
        {

        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The game's long-lived objects may already be gone when the scene closes.
            if (TimeController.Instance != null)
            {
                TimeController.Instance.OnUpdateEvent -= OnUpdateTimeController;
            }
            BasePopup.NumberOfPopupsChangedEvent -= OpenStartEventPopupForOldPlayers;
            if (GuiController.Instance != null)
            {
                GuiController.Instance.OnCloseSpaceScreenEvent -= OpenAmberBox;
                GuiController.Instance.OnOpenSpaceScreenEvent -= OpenStartEventPopupForNewPlayers;
            }
            // Null when the controller goes before StartEvent ran.
            gameElementsController?.Dispose();
            gameElementsController = null;
            bugsWorldData = null;
        }

        /// <summary>
        /// Shows the start popup only when no popup is open, the event system is initialised and
        /// the event is running. Otherwise it waits for the next change in the popup count and
        /// retries. It unsubscribes first so that it never holds more than one subscription. The
        /// int argument is ignored.
        /// </summary>
        private void OpenStartEventPopupForOldPlayers(int value)
        {
            BasePopup.NumberOfPopupsChangedEvent -= OpenStartEventPopupForOldPlayers;
            bool eventInProgress = GameEventSystem.IsGameEventInProgress(TypeGameEvent.BugsWorld);
            if (BasePopup.GetCountPopups == 0 && GameEventSystem.IsGameEventSystemInited() && eventInProgress)
            {
                bugsWorldData.IsFirstSeenEventPopup = true;
                GuiController.Instance.OpenBugsWorldStartEventPopup();
            }
            else
            {
                BasePopup.NumberOfPopupsChangedEvent += OpenStartEventPopupForOldPlayers;
            }
        }

        private void OpenStartEventPopupForNewPlayers()
        {
            // One-shot: it removes itself before handing over to the retrying opener.
            GuiController.Instance.OnOpenSpaceScreenEvent -= OpenStartEventPopupForNewPlayers;
            OpenStartEventPopupForOldPlayers(0);
        }

        private void OnUpdateTimeController()
        {
            // Frame times accumulate. A single long frame still pays only once, and the timer
            // resets to a full second, so a 2.5-second frame credits one payout.
            addCoinsPerSecondTime -= Time.deltaTime;

            if (addCoinsPerSecondTime <= 0)
            {
                bugsWorldData.AddAmber(bugsWorldData.AmberPerSecond);
                addCoinsPerSecondTime = 1;
            }
        }

        private void OpenNewCreature(int id)
        {
            // Creature ids of 7 and above give no bonus and no popup.
            if (id >= 7) return;

            // The bonus is fifteen minutes of production: at 10 amber per second it is 10 × 900 =
            // 9000.
            double ambersCount = bugsWorldData.AmberPerSecond * 15 * 60;
            bugsWorldData.AddAmber(ambersCount);

            GuiController.Instance.OpenBugsWorldEventNewCreaturePopup(id, ambersCount);
        }

        private void BuyCoconEgg(double price)
        {
            // With no free room, nothing is charged or counted. The button recomputes its price
            // afterwards, but it stays the same because the purchase count did not change.
            if (!bugsWorldData.CanCreateItem())
            {
                GuiController.Instance.OpenNoRoomPopup(new BugsWorldNoRoomData(0));
                return;
            }

            // The purchase is counted here, so the button's SetNewPrice, which runs after this
            // callback, already prices the following egg.
            bugsWorldData.RemoveAmber(price);
            bugsWorldData.AddABoughtOfEgg();
            gameElementsController.CreateEgg();
        }

        #region Buttons

        public void OpenWiki()
        {
            GuiController.Instance.OpenBugsWorldEventWikiPopup(false);
        }

        public void OpenAmberStore()
        {
            GuiController.Instance.OpenStoreEvent(TypeGameEvent.BugsWorld);
        }

        public void ResetEvolution()
        {
            GuiController.Instance.OpenBugsWorldResetPlanetPopup();
        }

        public void CheckInterstitial()
        {
            // Ad views are counted only while the planet object is active.
            if (gameObject.activeSelf)
            {
                bugsWorldData.GetStatiscticDataSetter.AddDwEventAdInterstitialWatched();
            }
        }

        public void CheckReward()
        {
            if (gameObject.activeSelf)
            {
                bugsWorldData.GetStatiscticDataSetter.AddDwEventAdRewardWatched();
            }
        }

        /// <summary>
        /// Runs on closing the space screen and from the button. Box time × rate gives the amount;
        /// 600 seconds at 5 per second puts 3000 in the box. Without synced time the box is
        /// discarded. With no other reward or popup showing, an empty box is cleared, under 60
        /// seconds is credited silently, and anything longer opens the collect popup.
        /// </summary>
        public void OpenAmberBox()
        {
            if (gameObject.activeInHierarchy)
            {
                if (!SynchronizedTime.IsTimeSynced)
                {
                    bugsWorldData.ClearAmberBox();
                    GuiController.Instance.OpenStartCollectFailPopup();
                    return;
                }

                double amberInBox = bugsWorldData.GetTimeOfWorkingAmberBox * bugsWorldData.AmberPerSecond;
                bugsWorldData.AddAmberInAmberBox(amberInBox);

                if (!PlayerData.IsRewardShowing && BasePopup.GetCountPopups == 0)
                {

                    if (amberInBox <= 0)
                    {
                        PlayerData.IsRewardShowing = false;
                        bugsWorldData.ClearAmberBox();
                        return;
                    }

                    if (bugsWorldData.GetTimeOfWorkingAmberBox < 60)
                    {
                        bugsWorldData.AddAmber(amberInBox);
                        PlayerData.IsRewardShowing = false;
                        bugsWorldData.ClearAmberBox();
                        return;
                    }

                    // Clearing waits for the popup's callback, so the box contents stay readable
                    // while the popup is open.
                    GuiController.Instance.OpenBugsWorldStartCollectedPopup(bugsWorldData, () => bugsWorldData.ClearAmberBox());

                }
                else
                {
                    // When a reward or another popup is already showing, the amber is credited
                    // directly.
                    if (amberInBox <= 0)
                    {
                        // The box is not cleared on this path.
                        PlayerData.IsRewardShowing = false;
                        return;
                    }

                    bugsWorldData.AddAmber(amberInBox);
                    bugsWorldData.ClearAmberBox();
                }
            }
        }

        #endregion

        #region PlanetControl


        public void OpenPlanet(Action callback)
        {
            // Activates the planet, loads its elements, counts the visit, checks offers and hides
            // the main window's offer button before calling back.
            Action successOpen = () =>
            {
                gameObject.SetActive(true);
                gameElementsController.LoadElements();
                bugsWorldData.GetStatiscticDataSetter.AddDwEventOpenCount();
                bugsWorldOfferPurchasesController.CheckOffers();
                GuiController.Instance.MainGameWindow.SetActiveCanvasOfferPurchaseButton(false);
                callback?.Invoke();
            };

            // With no unrewarded season stored, the player must confirm the first-open popup.
            // Confirming starts the current season and marks both first-time flags before the
            // planet opens.
            if (bugsWorldData.GetUnrewardedSeason() == null)
            {
                Action callbackOpenEventInfo = () =>
                {
                    // use for start new season
                    bugsWorldData.StartNewSeason(GameEventSystem.GetSeasonManager(TypeGameEvent.BugsWorld).GetActualSeason());
                    bugsWorldData.IsFirstTimeOfOpeninigEventPlanet = true;
                    bugsWorldData.IsFirstSeenEventPopup = true;

                    successOpen.Invoke();
                };

                GuiController.Instance.OpenBugsWorldFirstOpenEventPlanetPopup(callbackOpenEventInfo, false);
            }
            else
            {
                successOpen.Invoke();
            }
        }

        public void ClosePlanet()
        {
            // Once the event is over, closing the planet also removes its subscriptions.
            if (!GameEventSystem.IsGameEventInProgress(TypeGameEvent.BugsWorld))
            {
                EndEvent();
            }

            // Elements are unloaded before the object is deactivated and the space screen returns.
            gameElementsController.UnloadElements();
            gameObject.SetActive(false);
            GuiController.Instance.OpenSpaceScreen(false);
            GuiController.Instance.MainGameWindow.SetActiveCanvasOfferPurchaseButton(true);
        }

        public void RebuildPlanet()
        {
            // The planet closes first, so its elements are unloaded before the data is rebuilt.
            ClosePlanet();
            bugsWorldData.RebuildPlanet();
        }

        #endregion

        #region Leaderboard


        public void OpenLeaderboard()
        {
            if (bugsWorldData == null)
            {
                bugsWorldData = GameEventSystem.GetGameEventDataAs<BugsWorldDataWrapper>(TypeGameEvent.BugsWorld);
            }

            SeasonInfo season = GameEventSystem.GetSeasonManager(TypeGameEvent.BugsWorld).GetCorrectLeaderboard();
            Debug.Log("Try opening leaderboard: " + season.LeaderboardKey);
            LeaderboardsManager leaderboardsManager = new LeaderboardsManager();

            // The leaderboard requires a fair player, an authenticated account and synced time;
            // otherwise the unavailable popup opens.
            if (FairPlayerChecker.IsPlayerFair() && leaderboardsManager.IsPlayerAuthenticated && SynchronizedTime.IsTimeSynced)
            {
                LeaderboardData data = new LeaderboardData(season.Id + 1)
                {
                    PlayerId = Social.localUser.id
                };

                // The current score is pushed first. Then the same data object is filled with the
                // board and the player's own entry and handed to the popup.
                leaderboardsManager.UpdateLeaderboard(season.LeaderboardKey, bugsWorldData.GetScoreInfo());
                leaderboardsManager.LoadPlayersScoreAndProfile(season.LeaderboardKey, data);
                leaderboardsManager.LoadPlayerScoreAndProfile(season.LeaderboardKey, data);
                GuiController.Instance.OpenBugsWorldLeaderboard(data);
            }
            else
            {
                GuiController.Instance.OpenBugsWorldLeaderboardUnavailable();
            }
        }

        #endregion

        #region Rewards

        public void Reward(Action callback)
        {
            // Any exception is logged and swallowed. If Reward throws, IsFirstSeenEventPopup keeps
            // its value.
            try
            {
                if (bugsWorldData == null)
                {
                    bugsWorldData = GameEventSystem.GetGameEventDataAs<BugsWorldDataWrapper>(TypeGameEvent.BugsWorld);
                }

                if (rewardSeasonManager == null)
                {
                    rewardSeasonManager = new RewardSeasonManager(bugsWorldData);
                }


                rewardSeasonManager.Reward(callback);
                // Cleared so that the next start of the event offers the start popup again.
                bugsWorldData.IsFirstSeenEventPopup = false;
            }
            catch (Exception)
            {
                Debug.LogError("Unable to create rewards for the Bugs Event");
                return;
            }
        }

        #endregion

        #region Info
        public void OpenInfoPopup()
        {
            GuiController.Instance.OpenBugsWorldFirstOpenEventPlanetPopup(null, true);
        }
        #endregion

        #region FoDebugMenu

        public void AddLastBug()
        {
            // Picks the bug with the highest id, or null when there are none.
            var lastBug = bugsWorldData.GetBugs().OrderByDescending(x => x.Id).FirstOrDefault();
            BugItem newBug = null;
            int amountFirstBugs = 0;
            if (lastBug == null)
            {
                newBug = gameElementsController.CreateBug(0, (Vector3)CatsLifeZone.GetRandomVector2);
                amountFirstBugs = 1;
            }
            else
            {
                newBug = gameElementsController.CreateBug(lastBug.Id, (Vector3)CatsLifeZone.GetRandomVector2);
                // A bug of id n is counted as 2^n first bugs; a last bug with id 3 adds 8. The new
                // bug copies the last bug's id.
                amountFirstBugs = (int)Mathf.Pow(2, lastBug.Id);
            }
            
            for (int i = 0; i < amountFirstBugs; i++)
            {
                bugsWorldData.AddAmountOfFirstBugs();
            }
            gameElementsController.SpawnBug(newBug, false);
        }

        public void MakeMoneyBoxFull()
        {
            ClosePlanet();
            // Fills the box to its two-hour maximum after closing, so the next OpenAmberBox pays
            // it out.
            bugsWorldData.AddTimeOfWorkingAmberBox(Balance.MaxWorkingTimeAmberBox);
        }

        public void FastComplite()
        {
            ClosePlanet();
            bugsWorldData.FastComplite();
        }
        #endregion

    }
}
