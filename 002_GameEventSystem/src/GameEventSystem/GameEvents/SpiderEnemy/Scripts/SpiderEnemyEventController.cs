/*
 * Runs the spider enemy event in the scene. On start it connects the mission manager and the
 * rocket platform to one completion handler, decides when to show the start popup, and builds the
 * season reward manager. When a mission's time runs out, the handler turns the rocket's creatures
 * into coins, diamonds, score and, on every fifth mission, a spider skin, then queues the result
 * popup behind any popups already open. Ending the event settles or cancels an active mission,
 * gives loaded creatures back and resets per-season flags; FixedUpdate triggers this once the
 * event window closes.
 */
using CoreScripts.PlayerData;
using GameEventSystem.Core;
using GameEventSystem.Core.Controllers;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Game;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers.MissionManager;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup.EndMission;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers;
using Leaderboards;
using System;
using UnityEngine;
using Random = UnityEngine.Random;


namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts
{
    public class SpiderEnemyEventController : EventController, IHasLeaderboard, IRewardSeasonManager, IPlanetController
    {
        [SerializeField] private Canvas[] canvases;

        [SerializeField] private SpiderEnemyOfferPurchasesController offerPurchasesController;

        [SerializeField] private Platform platform;

        [SerializeField] private Transform platformGameSceneAnchor;


        /// <summary>
        /// Created in StartEvent and null until then, which OnDestroy allows for.
        /// </summary>
        private MissionsManager missionsManager;

        public IMissionManager GetMissionManager => missionsManager;

        private SpiderEnemyDataWrapper spiderEnemyData;

        private IRewardSeasonManager rewardSeasonManager;

        public override void StartEvent()
        {
            Balance.Init();
            foreach (var canvas in canvases)
                canvas.worldCamera = Camera.main;

            spiderEnemyData = GameEventSystem.GetGameEventDataAs<SpiderEnemyDataWrapper>(TypeGameEvent.SpiderEnemy);

            missionsManager = new MissionsManager();
            // The manager's state change and the platform's completion event both call one
            // handler, so either source can settle a finished mission.
            missionsManager.MissionStateChangedEvent += OnMissionComplitedHandler;

            platform.OnMissionComplitedEvent += OnMissionComplitedHandler;

            offerPurchasesController.Init(this);

            platform.Init(missionsManager);


            // Outside the event window the seen flag is cleared, so the popup can show in a later
            // event. Inside it, players with at least three opened regions on the first planet get
            // an immediate attempt, and the others wait for a new creature or the space screen.
            if (!GameEventSystem.IsGameEventInProgress(TypeGameEvent.SpiderEnemy))
            {
                spiderEnemyData.IsSeenStartEventPopup = false;
            }
            else if (!spiderEnemyData.IsSeenStartEventPopup)
            {
                int openedRegionsCount = PlayerData.DataPlanets.GetPlanetByIndex(0).PlanetProgressData.GetNumberOpenedRegions;
                if (openedRegionsCount >= 3)
                {
                    OpenStartEventPopupForOldPlayers(0);
                }
                else
                {
                    PlayerData.DataPlanets.GetPlanet(0).PlanetResourceData.OnNewCreature += OpenStartEventPopupForNewPlayers;
                    GuiController.Instance.OnOpenSpaceScreenEvent += OpenStartEventPopupForNewPlayers;
                }
            }

            rewardSeasonManager = new RewardSeasonManager(spiderEnemyData);

            // The platform stays usable while some season still has unclaimed rewards.
            if (spiderEnemyData.GetUnrewardedSeason() != null)
            {
                platform.SetAvailable(true);
            }
        }

        public (Platform platform, Transform platformGameSceneAnchor) GetPlatformInfo()
        {
            return (platform, platformGameSceneAnchor);
        }

        /// <summary>
        /// Shows the start popup only when no popup is open, the system is initialised, and the
        /// player either has event data, has IsCreatureOpened(13, 2) true, or owns at least two
        /// region 2 creatures; otherwise it retries on every change in the popup count.
        /// </summary>
        private void OpenStartEventPopupForOldPlayers(int value)
        {
            // Unsubscribing first keeps at most one subscription, whether this call succeeds or
            // re-subscribes at the end.
            BasePopup.NumberOfPopupsChangedEvent -= OpenStartEventPopupForOldPlayers;

            var hasEnemyInBestiary = PlayerData.DataPlanets.GetPlanet(0).PlanetProgressData.IsCreatureOpened(13, 2);
            var region2Creatures = PlayerData.DataPlanets.GetPlanet(0).PlanetResourceData.GetNumberOfCreaturesByRegion(2);
            bool isParticipating = GameEventSystem.GetGameEventDataAs<SpiderEnemyDataWrapper>(TypeGameEvent.SpiderEnemy).HasAnyData();

            if (BasePopup.GetCountPopups == 0 && GameEventSystem.IsGameEventSystemInited() && (isParticipating || hasEnemyInBestiary || region2Creatures >= 2))
            {
                // On success both new-player triggers are removed and the seen flag is set, so the
                // popup is shown only once.
                GuiController.Instance.OnOpenSpaceScreenEvent -= OpenStartEventPopupForNewPlayers;
                PlayerData.DataPlanets.GetPlanet(0).PlanetResourceData.OnNewCreature -= OpenStartEventPopupForNewPlayers;
                spiderEnemyData.IsSeenStartEventPopup = true;
                GuiController.Instance.OpenSpiderEnemyStartEventPopup();
                return;
            }

            BasePopup.NumberOfPopupsChangedEvent += OpenStartEventPopupForOldPlayers;
        }

        /// <summary>
        /// Lets the parameterless creature and space-screen events reuse the same check.
        /// </summary>
        private void OpenStartEventPopupForNewPlayers()
        {
            OpenStartEventPopupForOldPlayers(0);
        }

        public override void EndEvent()
        {
            // Each CancelAddingToRocket asks the platform to take out one creature; the count is
            // read once, so the loop runs exactly that many times.
            void GiveBackCreatures()
            {
                int count = spiderEnemyData.GetAmountCreaturesInTheRocket();
                for (int i = 0; i < count; i++)
                    CancelAddingToRocket();
            }

            // A positive end time marks an active mission. If it would end after the season, it is
            // stopped and the creatures are returned. Otherwise the completion handler is tried,
            // and it pays out only if the mission's time has already run out.
            if (missionsManager.GetTimeEndOfActiveMission() > 0)
            {
                var seasonInfo = GameEventSystem.GetSeasonManager(TypeGameEvent.SpiderEnemy).GetActualSeason();
                if (seasonInfo.EndDate < missionsManager.GetTimeEndOfActiveMission())
                {
                    missionsManager.StopMission();
                    GiveBackCreatures();
                }
                else
                {
                    OnMissionComplitedHandler();
                }
            }

            // Creatures left here, for example when the handler above returned early, are given
            // back before the flags are reset.
            if (spiderEnemyData.GetAmountCreaturesInTheRocket() > 0)
            {
                GiveBackCreatures();
            }

            spiderEnemyData.ResetSeasonData();

            platform.SetAvailable(false);
            // Each call counts one more finished event in the statistics.
            spiderEnemyData.GetStatiscticDataSetter.AddTimesFinishedEvent();
        }

        public override void Refresh()
        {
            if (!GameEventSystem.IsGameEventInProgress(TypeGameEvent.SpiderEnemy))
                return;

            platform.Refresh();
        }

        public void OpenLeaderboard()
        {
            var gameEvent = TypeGameEvent.SpiderEnemy;
            // The data wrapper is fetched here if StartEvent has not set it yet.
            if (spiderEnemyData == null)
                spiderEnemyData = GameEventSystem.GetGameEventDataAs<SpiderEnemyDataWrapper>(gameEvent);
            var actualSeasonInfoData = GameEventSystem.GetSeasonManager(gameEvent).GetCorrectLeaderboard();
            Debug.Log("Try opening leaderboard: " + actualSeasonInfoData.LeaderboardKey);

            var leaderboardsManager = new LeaderboardsManager();

            // A player who fails the fair-play check sees the unavailable screen, and no score is
            // sent.
            if (!Tools.Helper.FairPlayerChecker.IsPlayerFair())
            {
                GuiController.Instance.OpenWorldOfRaptorsLeaderboardUnavailable();
                return;
            }

            // The score is submitted and the leaderboard entries are loaded only when the player
            // is signed in and the time is synchronised; the leaderboard data is built with the
            // season id plus one.
            if (leaderboardsManager.IsPlayerAuthenticated && SynchronizedTime.IsTimeSynced)
            {
                var playersScoreData = new LeaderboardData(actualSeasonInfoData.Id + 1);
                playersScoreData.PlayerId = Social.localUser.id;

                var playerData = spiderEnemyData.GetScoreInfo();

                leaderboardsManager.UpdateLeaderboard(actualSeasonInfoData.LeaderboardKey, playerData);
                leaderboardsManager.LoadPlayersScoreAndProfile(actualSeasonInfoData.LeaderboardKey, playersScoreData);
                leaderboardsManager.LoadPlayerScoreAndProfile(actualSeasonInfoData.LeaderboardKey, playersScoreData);
                
                GuiController.Instance.OpenSpiderEnemyLeaderboard(playersScoreData);
            }
            else
            {
                GuiController.Instance.OpenWorldOfRaptorsLeaderboardUnavailable();
            }
        }

        public void OpenSendMissionPopup()
        {
            GuiController.Instance.OpenSpiderEnemySendRocketPopup();
        }

        public void OpenSpeedUpPopup()
        {
            GuiController.Instance.OpenSpiderEnemySpeedUpPopup();
        }

        /// <summary>
        /// Builds the reward manager if StartEvent did not, and ends the event after the reward
        /// callback has run. Exceptions raised inside this try are only logged, so in that case
        /// neither the callback nor EndEvent runs.
        /// </summary>
        public void Reward(Action callback)
        {
            try
            {
                if (rewardSeasonManager == null)
                {
                    spiderEnemyData = GameEventSystem.GetGameEventDataAs<SpiderEnemyDataWrapper>(TypeGameEvent.SpiderEnemy);
                    rewardSeasonManager = new RewardSeasonManager(spiderEnemyData);
                }
                rewardSeasonManager.Reward(() =>
                {
                    callback?.Invoke();
                    EndEvent();
                });
            }
            catch (Exception)
            {
                Debug.LogError("Unable to create rewards for the Spider Enemy Event");
            }
        }

        public void OnMissionComplitedHandler()
        {
            // Pays out only when a mission is available and its remaining time is exactly zero, so
            // calls made while a mission is still running do nothing.
            if (!missionsManager.IsMissionAvailable())
                return;

            if (missionsManager.GetLeftTimeMission() != 0)
                return;
            spiderEnemyData.FinishMission();

            IMissionResults results = new MissionResults();
            var creaturesInRocket = spiderEnemyData.GetCreaturesInTheRocket();

            spiderEnemyData.GetStatiscticDataSetter.AddCreaturesSent(creaturesInRocket.Length);

            // Rewards scale with rocket size. Fewer than 5 creatures give 45 minutes of coin
            // income and 1 diamond; 5 to 9 give an hour and 2 or 3 diamonds; exactly 10 give 1.75
            // hours and 3 to 5 diamonds, since the integer Random.Range excludes its upper bound.
            // More than 10 matches no branch.
            if (creaturesInRocket.Length < 5)
            {
                results.CoinsReward = PlayerData.DataResources.CoinsPerSecond * 45 * 60;
                results.DiamondsReward = 1;
            }
            else if (creaturesInRocket.Length >= 5 && creaturesInRocket.Length <= 9)
            {
                results.CoinsReward = PlayerData.DataResources.CoinsPerSecond * 60 * 60;
                results.DiamondsReward = Random.Range(2, 4);
            }
            else if (creaturesInRocket.Length == 10)
            {
                results.CoinsReward = PlayerData.DataResources.CoinsPerSecond * 60 * 60 * 1.75;
                results.DiamondsReward = Random.Range(3, 6);
            }

            int sumPower = 0;
            for (int i = 0; i < creaturesInRocket.Length; i++)
            {
                // Each creature adds 2^(Id - 12): Id 12 adds 1, Id 13 adds 2 and Id 15 adds 8, so
                // those three sum to 11 and score 121. An Id below 12 gives a fraction that
                // truncates to 0.
                sumPower += (int)Math.Pow(2, creaturesInRocket[i].Id - 12);
            }
            results.ScorePoints = sumPower * 11;

            results.SkinId = -1;
            // FinishMission has already counted this mission, so 7 finished missions give 2 here,
            // and a remainder of zero grants a skin.
            results.MissionsLeft = spiderEnemyData.GetCurrentSeasonData().FinishedMissionCount % Balance.GetMissionsCountForNewSkin();
            if (spiderEnemyData.GetCurrentSeasonData().FinishedMissionCount % Balance.GetMissionsCountForNewSkin() == 0)
            {
                // Robots and Biomass map to Simple, and Chaos and Templars map to Hybrids. Skins 2
                // and 3 of collection item 12 for that race are then tried in order, and the first
                // locked one is unlocked and reported as SkinId i - 1.
                var race = PlayerData.DataPlanets.GetPlanet(0).PlanetProgressData.ActualRace;
                if (race == TypeRace.Robots || race == TypeRace.Biomass)
                    race = TypeRace.Simple;
                if (race == TypeRace.Chaos || race == TypeRace.Templars)
                    race = TypeRace.Hybrids;
                results.SkinTypeRace = race;
                for (int i = 2; i < 4; i++)
                {
                    var collectionData = PlayerData.DataProgress.CreatureCollection.GetCollectionItem(12, race);
                    if (!collectionData.IsSkinUnlocked(i))
                    {
                        collectionData.UnlockSkin(i);
                        results.SkinId = i - 1;
                        break;
                    }
                }

                if (results.SkinId == -1)
                {
                    // The mapping above never leaves race as Chaos, so this fallback always tries
                    // the Chaos skins 2 and 3.
                    race = race == TypeRace.Chaos ? TypeRace.Templars : TypeRace.Chaos;
                    results.SkinTypeRace = race;
                    for (int i = 2; i < 4; i++)
                    {
                        var collectionData = PlayerData.DataProgress.CreatureCollection.GetCollectionItem(12, race);
                        if (collectionData != null && !collectionData.IsSkinUnlocked(i))
                        {
                            collectionData.UnlockSkin(i);
                            results.SkinId = i - 1;
                            break;
                        }
                    }
                }

                // -2 means every skin tried was already unlocked; -1 remains only for missions
                // that earn no skin.
                if (results.SkinId == -1)
                    results.SkinId = -2;
            }

            // Score and both currencies are credited right away; only the popup may wait.
            spiderEnemyData.AddScore(results.ScorePoints);
            PlayerData.DataResources.AddMoney(results.CoinsReward, TypeMoney.Coin, true);
            PlayerData.DataResources.AddMoney(results.DiamondsReward, TypeMoney.Diamond, true);


            // Opens the result popup once no other popup is open, staying subscribed to popup
            // count changes until it succeeds and then unsubscribing itself.
            void OpenEndMissionPopup(int amountPopups)
            {
                if (BasePopup.GetCountPopups > 0)
                    return;
                BasePopup.NumberOfPopupsChangedEvent -= OpenEndMissionPopup;
                GuiController.Instance.OpenSpiderEnemyEndMissionPopup(results);
            }

            // Subscribing before the direct call means a busy screen still gets a retry when its
            // popups close.
            BasePopup.NumberOfPopupsChangedEvent += OpenEndMissionPopup;
            OpenEndMissionPopup(0);

            // The rocket is emptied and the mission completed only after the results have used the
            // creature count.
            spiderEnemyData.ClearTheRocket();
            missionsManager.CompliteMission();
        }

        public void CancelAddingToRocket()
        {
            // The platform takes out one creature per call.
            platform.TakeOutCreatureFromRocket();
        }


        /// <summary>
        /// Ends the event on the first physics tick after the event window closes, once.
        /// </summary>
        private void FixedUpdate()
        {
            if (!GameEventSystem.IsGameEventInProgress(TypeGameEvent.SpiderEnemy))
            {
                EndEvent();
                enabled = false;
            }
        }

        /// <summary>
        /// With an unrewarded season the player goes to the leaderboard instead; otherwise the
        /// first-open popup's OK starts the actual season and enables the platform.
        /// </summary>
        public void OpenPlanet(Action callback)
        {
            if (spiderEnemyData.GetUnrewardedSeason() != null)
            {
                OpenLeaderboard();
                return;
            }
            Action onPressOk = () =>
            {
                // StartNewSeason ignores an id already recorded, so pressing OK again adds no
                // duplicate season.
                spiderEnemyData.StartNewSeason(GameEventSystem.GetSeasonManager(TypeGameEvent.SpiderEnemy).GetActualSeason());
                platform.SetAvailable(true);
                // FixedUpdate ends this season too once its window closes.
                enabled = true;
            };
            GuiController.Instance.OpenSpiderEnemyFirstOpenEventPlanetPopup(onPressOk);
        }

        public void ClosePlanet()
        {
        }

        public void RebuildPlanet()
        {
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Removes every subscription this controller may have added, including a pending popup
            // retry, so none remains pointing at a destroyed controller.
            BasePopup.NumberOfPopupsChangedEvent -= OpenStartEventPopupForOldPlayers;
            // The game's long-lived objects may already be gone when the scene closes.
            if (GuiController.Instance != null)
            {
                GuiController.Instance.OnOpenSpaceScreenEvent -= OpenStartEventPopupForNewPlayers;
            }
            PlayerData.DataPlanets.GetPlanet(0).PlanetResourceData.OnNewCreature -= OpenStartEventPopupForNewPlayers;
            // Null when the controller goes before StartEvent ran.
            missionsManager?.Dispose();
            missionsManager = null;
        }
    }
}
