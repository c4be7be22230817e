/*
 * Tests drive the SpiderEnemy event end to end by issuing scene commands and clicks through `Run`
 * and then reading the results back from `Events`, `PlayerData` and the scene. Each test first
 * calls `Start`, which seeds a season file, a saved player and a fixed clock, boots the game and
 * moves to region 2. Most tests then call `Join` before loading creatures with `Load` and
 * completing missions with `Fly`. Tests that cover quitting or returning later call `Restart`
 * against the same folder, so state written before the restart carries over.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CoreScripts.PlayerData;
using GameEventSystem.Core;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Analytics;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Enums;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers.MissionManager;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using Events = GameEventSystem.GameEventSystem;

namespace Tests
{
    /// <summary>The SpiderEnemy event, played through the start's scene and commands.</summary>
    public class SpiderEnemyTests : SceneTest
    {
        private const string Popups = "GUI/popups/";
        private const string Platform = "SpiderEnemyEventController/platform/";
        private const double Now = 1772323200; // 2026-03-01 00:00 UTC, 30 hours into the season

        /// <summary>
        /// Resolved from the event system on each access rather than cached, so after `Restart`
        /// these properties return the controller and data of the new session.
        /// </summary>
        private static SpiderEnemyEventController Controller => Events.GetGameEventControllerAs<SpiderEnemyEventController>(TypeGameEvent.SpiderEnemy);
        private static SpiderEnemyDataWrapper Data => Events.GetGameEventDataAs<SpiderEnemyDataWrapper>(TypeGameEvent.SpiderEnemy);
        private static MissionsManager Missions => (MissionsManager)Controller.GetMissionManager;
        private static PlanetResourceData Planet0 => PlayerData.DataPlanets.GetPlanet(0).PlanetResourceData;
        private static double Diamonds => PlayerData.DataResources.GetMoney(TypeMoney.Diamond);

        /// <summary>
        /// "Now" is fixed; the season began 30 hours ago and ends at seasonEnd. The player, who has seen the event's
        /// start popup unless told otherwise, moves to region 2.
        /// </summary>
        private void Start(string seasonEnd = "2026-03-01 03:00", int diamonds = 0, bool seenStartPopup = true)
        {
            LeaderboardStandIn.Reset();
            SetNow(Now);
            // The season file lists season se0 with its start and the given end, followed by a
            // bare se1 line; the file's path goes through an environment variable, which
            // `StartGame` must see.
            Environment.SetEnvironmentVariable("GAME_SEASONS_SPIDERENEMY", WriteFile("seasons.csv", "se0,2026-02-27 18:00," + seasonEnd + "\nse1"));
            Environment.SetEnvironmentVariable("GAME_UNITY_ADS_TOKEN", "1234567");
            // The saved player file is written before `StartGame`, so the game boots with the
            // requested diamond count and the SeenStartEventPopup flag already set.
            Directory.CreateDirectory(Path.Combine(Folder, "persistent"));
            File.WriteAllText(Path.Combine(Folder, "persistent", "PlayerData.json"),
                "{\"Resources\":{\"Diamonds\":" + diamonds + "},\"Events\":{\"SpiderEnemy\":{\"SeenStartEventPopup\":" + (seenStartPopup ? "true" : "false") + "}}}");
            StartGame();
            Environment.SetEnvironmentVariable("GAME_UNITY_ADS_TOKEN", null); // read as the ads network wakes
            // The rocket accepts region-2 creatures, so every test starts in region 2.
            Run("call GameController ChangeRegion 2");
        }

        /// <summary>Opens the event as the space screen's ship does, joins the season and goes back to the planet.</summary>
        private void Join()
        {
            // The event's data exists only after OK is pressed on the first-open popup, as the
            // first test checks before and after; closing the space screen returns to the planet,
            // where the platform lives.
            Run("call SpiderEnemyEventController OpenPlanet", "click " + Popups + "SpiderEnemyFirstOpenEventPlanetPopup/OK", "call GUI OpenSpaceScreen false");
        }

        /// <summary>Creates creatures and drops each one onto the rocket's platform.</summary>
        private void Load(params int[] ids)
        {
            foreach (int id in ids)
            {
                // Each creature is dragged 2 units down from where it spawns, onto the platform,
                // and the short wait lets the drop settle before the next creature is created.
                Run("call GameController CreateCat " + id, $"drag GameController/catController/Creature{id} 0 -2", "wait 0.1");
            }
        }

        /// <summary>Launches the rocket and finishes the mission for 10 diamonds.</summary>
        private void Fly()
        {
            // Paying for the speed-up costs 10 diamonds, so callers start with at least 10 for
            // each flight (10 for one, 50 for five).
            Run("click " + Platform + "fullState/Send", "click " + Popups + "SpiderEnemySendRocketPopup/Launch",
                "click " + Platform + "inProgressState/SpeedUp", "click " + Popups + "SpiderEnemySpeedUpPopup/Diamonds", "wait 0.2");
        }

        /// <summary>
        /// `Engine.Find` returns null for a missing object, so asking for text at a path that is
        /// absent throws instead of returning an empty string.
        /// </summary>
        private static string Text(string path) => Engine.Find(path).GetComponent<Text>().text;

        [Fact]
        public void EventStartsWithItsPopupAndTheShipStartsTheSeason()
        {
            Start(seenStartPopup: false);
            // The start popup is expected only after a second region-2 creature exists; one
            // creature is not enough.
            Run("call GameController CreateCat 12");
            Assert.Null(Engine.Find(Popups + "SpiderEnemyStartEventPopup"));
            Run("call GameController CreateCat 12");
            Assert.NotNull(Engine.Find(Popups + "SpiderEnemyStartEventPopup"));
            Run("click " + Popups + "SpiderEnemyStartEventPopup/OK", "call GUI OpenSpaceScreen true", "click GUI/spaceScreen/SpaceMap/content/planetsZone/SpiderEnemyShip");
            Assert.False(Data.HasAnyData());
            Run("click " + Popups + "SpiderEnemyFirstOpenEventPlanetPopup/OK", "call GUI OpenSpaceScreen false");
            Assert.True(Data.HasAnyData());
            Assert.NotNull(Engine.Find(Platform + "fillingState"));
            // Once the season is joined (unrewarded), the ship opens its leaderboard.
            Run("call GUI OpenSpaceScreen true", "click GUI/spaceScreen/SpaceMap/content/planetsZone/SpiderEnemyShip");
            Assert.NotNull(Engine.Find(Popups + "SpiderEnemyLeaderboard"));
        }

        [Fact]
        public void CreaturesGoIntoTheRocketAndComeBack()
        {
            Start();
            Join();
            Load(12, 13);
            Assert.Equal(2, Data.GetAmountCreaturesInTheRocket());
            Assert.Equal(0, Planet0.GetNumberOfCreaturesByRegion(2));
            // The platform reads loaded over a capacity of ten.
            Assert.Equal("2 / 10", Text(Platform + "fillingRocketText"));
            // The loaded rocket is on the platform again after the game quits and starts anew.
            Engine.Quit();
            Restart();
            Assert.Equal("2 / 10", Text(Platform + "fillingRocketText"));
            // Taking out removes the last creature loaded, 13, which returns to the planet with
            // its scene object.
            Run("click " + Platform + "fullState/TakeOut");
            Assert.Equal(1, Data.GetAmountCreaturesInTheRocket());
            Assert.Equal(1, Planet0.GetCountCreaturesById(13));
            Assert.NotNull(Engine.Find("GameController/catController/Creature13"));
        }

        [Fact]
        public void MissionLaunchesAndSpeedsUpForDiamondsOrAVideo()
        {
            Start();
            Join();
            Load(12);
            Run("click " + Platform + "fullState/Send");
            // The send popup formats the fill without spaces ("1/10"), unlike the platform's "2 /
            // 10"; one creature scores 11.
            Assert.Equal("1/10", Text(Popups + "SpiderEnemySendRocketPopup/currentFillText"));
            Assert.Equal("11", Text(Popups + "SpiderEnemySendRocketPopup/scoreText"));
            Run("click " + Popups + "SpiderEnemySendRocketPopup/Launch", "wait 0.1");
            Assert.Equal(TypeMissionState.InProgress, Missions.GetStateOfMission());
            Run("click " + Platform + "inProgressState/SpeedUp", "click " + Popups + "SpiderEnemySpeedUpPopup/Diamonds");
            Assert.NotNull(Engine.Find(Popups + "NoDiamondsPopup"));
            // Declining the no-diamonds popup and reopening the speed-up lets the video route be
            // tried with 0 diamonds.
            Run("call " + Popups + "NoDiamondsPopup PressNo", "click " + Platform + "inProgressState/SpeedUp",
                "click " + Popups + "SpiderEnemySpeedUpPopup/Video", "call " + Popups + "AdsWarningPopup PressYes", "wait 0.3");
            // The mission's 7200 seconds minus the 1800 the video removes, with up to 5 seconds
            // allowed for the waits already run.
            Assert.InRange(Missions.GetLeftTimeMission(), 7200 - 1800 - 5, 7200 - 1800);
            PlayerData.DataResources.AddMoney(10, TypeMoney.Diamond);
            // The speed-up popup is still open after the video, so Diamonds is clicked without
            // pressing SpeedUp again.
            Run("click " + Popups + "SpiderEnemySpeedUpPopup/Diamonds", "wait 0.2");
            Assert.Equal(TypeMissionState.None, Missions.GetStateOfMission());
            Assert.Equal(1, Diamonds); // the 10 paid, the mission's 1 earned
        }

        [Fact]
        public void FinishedMissionPaysByRocketSizeAndOpensItsPopup()
        {
            Start(diamonds: 10);
            Join();
            Run("call GameController CreateCat 0"); // earns 1 coin a second
            Load(12, 13);
            Fly();
            // Creature 0 earns 1 coin a second, so 2700 coins is 45 minutes of its income paid on
            // finishing.
            Assert.Equal(45 * 60, PlayerData.DataResources.GetMoney(TypeMoney.Coin));
            Assert.Equal(1, Diamonds);
            // Two creatures score 33, while one scores 11 in the launch test.
            Assert.Equal(33, Data.GetScoreInfo());
            Assert.Equal("+ 33", Text(Popups + "SpiderEnemyEndMissionPopup/scoreText"));
            // One finished mission of the five that a skin reward takes.
            Assert.EndsWith("1 / 5", Text(Popups + "SpiderEnemyEndMissionPopup/skinRewardText"));
            Assert.Equal(0, Data.GetAmountCreaturesInTheRocket());
        }

        [Fact]
        public void EnemyHealthFollowsTheSeasonAndTheShipShowsWithTwoRegion2Creatures()
        {
            Start();
            Run("call GUI OpenSpaceScreen true");
            // With no region-2 creatures yet, the ship's in-progress state is absent.
            Assert.Null(Engine.Find("GUI/spaceScreen/SpaceMap/content/planetsZone/SpiderEnemyShip/inProgressState"));
            // 30 hours in: 4500800 - 6 * 70000 of 8000000
            Assert.Equal(4080800 / 8000000f, Engine.Find("GUI/spaceScreen/SpiderEnemyHealth/enemyFillImage").GetComponent<Slider>().value, 3);
            // Two creatures of type 12 are created to meet the ship's two-creature condition.
            Run("call GUI OpenSpaceScreen false", "call GameController CreateCat 12", "call GameController CreateCat 12", "call GUI OpenSpaceScreen true");
            Assert.NotNull(Engine.Find("GUI/spaceScreen/SpaceMap/content/planetsZone/SpiderEnemyShip/inProgressState"));
        }

        [Fact]
        public void LeaderboardThenTheSeasonEndReturnsTheRocketAndRewardsByRank()
        {
            Start(seasonEnd: "2026-03-01 00:01");
            Join();
            Load(12);
            // With sign-in off the leaderboard is unavailable, and the variable is cleared
            // straight after, so the next call opens the real board.
            Environment.SetEnvironmentVariable("GAME_SIGN_IN", "off");
            Run("call SpiderEnemyEventController OpenLeaderboard");
            Environment.SetEnvironmentVariable("GAME_SIGN_IN", null);
            Assert.NotNull(Engine.Find(Popups + "WorldOfRaptorsLeaderboardUnavailable"));
            Run("call SpiderEnemyEventController OpenLeaderboard");
            Assert.Equal("Player", Text(Popups + "SpiderEnemyLeaderboard/row1/namePlayerText"));
            Assert.Null(Engine.Find(Popups + "SpiderEnemyLeaderboard/row2")); // rows past the board's one player stay hidden
            // The season ends one minute after `Now`, so waiting 61 seconds passes its end and
            // returns the loaded creature.
            Run("call " + Popups + "SpiderEnemyLeaderboard PressNo", "wait 61");
            Assert.Equal(0, Data.GetAmountCreaturesInTheRocket());
            Assert.Equal(1, Planet0.GetCountCreaturesById(12));
            Assert.Equal(1, Data.GetStatiscticDataGetter.GetTimesFinishedEvent());
            Run("call GUI OpenSpaceScreen true", "click GUI/spaceScreen/SpaceMap/content/planetsZone/SpiderEnemyShip");
            // As the only player on the board, the player ranks first, which pays 150 diamonds,
            // matching the theory's zero-ahead case.
            Assert.Equal(150, Diamonds);
            Assert.EndsWith(" 1", Text(Popups + "SpiderEnemyEndSeasonPopup/rankText"));
            Assert.True(PlayerData.DataProgress.CreatureCollection.GetCollectionItem(12, TypeRace.Simple).IsSkinUnlocked(1));
            Assert.Null(Data.GetUnrewardedSeason());
        }

        [Fact]
        public void OfferOpensAfterTheFirstMissionIsBoughtOnlyThroughTheStoreAndAnalyticsCount()
        {
            Start(diamonds: 10);
            Join();
            Load(12);
            Fly();
            Run("click " + Popups + "SpiderEnemyEndMissionPopup/OK", "wait 1.2");
            Assert.NotNull(Engine.Find(Popups + "SpiderEnemyOfferPopup"));
            Run("click " + Popups + "SpiderEnemyOfferPopup/storeElem");
            // The first click, with no purchase arranged, leaves the offer unbought.
            Assert.False(Data.IsBoughtOffer);
            PurchasingStandIn.SetPurchase("spider_event_offer");
            Run("click " + Popups + "SpiderEnemyOfferPopup/storeElem");
            Assert.True(Data.IsBoughtOffer);
            // 1 diamond from the mission plus 100 from the offer.
            Assert.Equal(101, Diamonds);

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            new SpiderEnemyAnalytics().AddGameEventParamentrsToAmplitude(parameters);
            // The values are compared in the order the dictionary enumerates them.
            Assert.Equal(new object[] { 1, 0, 1, 1, 1, 0 }, parameters.Values);
        }

        [Fact]
        public void RocketTakesAtMostTenCreaturesOfRegion2AndNoneDuringAMission()
        {
            Start(diamonds: 10);
            Join();
            // Creature 6 is the region-1 creature and stays on the planet; of the eleven creatures
            // of type 12, only ten fit.
            Load(6, 12, 12, 12, 12, 12, 12, 12, 12, 12, 12, 12);
            Assert.Equal(10, Data.GetAmountCreaturesInTheRocket());
            Assert.Equal(2, Planet0.GetCreatures().Length); // the region-1 creature and the eleventh
            Run("click " + Platform + "fullState/Send", "click " + Popups + "SpiderEnemySendRocketPopup/Launch");
            // While a mission is flying, the rocket accepts no creatures even though a slot was
            // freed by nothing.
            Load(12);
            Assert.Equal(10, Data.GetAmountCreaturesInTheRocket());
        }

        [Fact]
        public void EveryFifthMissionGivesASkinOfCreature12()
        {
            Start(diamonds: 50);
            Join();
            // Each pass spends 10 of the 50 diamonds; the skin must stay locked until all five
            // missions are done.
            for (int i = 0; i < 5; i++)
            {
                Assert.False(PlayerData.DataProgress.CreatureCollection.GetCollectionItem(12, TypeRace.Simple).IsSkinUnlocked(2));
                // Later passes close the previous end-mission popup, while the first pass runs a
                // no-op wait because no popup is open yet.
                Run(i > 0 ? "call " + Popups + "SpiderEnemyEndMissionPopup Close" : "wait 0");
                Load(12);
                Fly();
            }
            Assert.True(PlayerData.DataProgress.CreatureCollection.GetCollectionItem(12, TypeRace.Simple).IsSkinUnlocked(2));
            // The race's skins load from their bundle, then the popup shows skin 2 (index 1).
            Assert.Equal("creatures_simple_12_skin1", Engine.Find(Popups + "SpiderEnemyEndMissionPopup/skinImage").GetComponent<Image>().sprite.name);
        }

        [Fact]
        public void AMissionThatEndedWithinTheSeasonIsPaidWhenTheEventEndsAfterARestart()
        {
            Start(seasonEnd: "2026-03-01 02:01");
            Join();
            Load(12);
            Run("click " + Platform + "fullState/Send", "click " + Popups + "SpiderEnemySendRocketPopup/Launch", "wait 0.2");
            // Saving with the mission in flight keeps it in the file that `Restart` loads.
            PlayerData.Save(true);
            // The player comes back after the season's end: the mission ended in time and is paid then.
            WriteFile("now.txt", (Now + 3 * 3600).ToString());
            Restart();
            Run("wait 0.2");
            Assert.Equal(1, Diamonds);
            Assert.Equal(11, Data.GetScoreInfo());
            // Zero creature 12 on the planet shows the creature did not return the way it does
            // from a mission stopped by the season's end.
            Assert.Equal(0, Planet0.GetCountCreaturesById(12));
        }

        [Fact]
        public void AMissionStillFlyingWhenTheSeasonEndsIsStoppedAndItsCreaturesComeBack()
        {
            Start(seasonEnd: "2026-03-01 00:01");
            Join();
            Load(12);
            // The mission is still flying when the season ends 60 seconds in, so it is stopped
            // without pay and scores nothing.
            Run("click " + Platform + "fullState/Send", "click " + Popups + "SpiderEnemySendRocketPopup/Launch", "wait 61");
            Assert.Equal(TypeMissionState.None, Missions.GetStateOfMission());
            Assert.Equal(1, Planet0.GetCountCreaturesById(12));
            Assert.Equal(0, Data.GetScoreInfo());
        }

        [Theory]
        [InlineData(0, 150, 6)]
        [InlineData(9, 10, 3)]
        [InlineData(10, 5, 2)]
        [InlineData(499, 3, 2)]
        [InlineData(500, 0, 1)]
        public void SeasonRewardFollowsTheRankBrackets(int playersAhead, double diamonds, double coinHours)
        {
            Start(seasonEnd: "2026-03-01 00:01");
            // Every added score, 1000 and up, beats the player's score of 0, so the player's rank
            // is playersAhead + 1: for example, 9 ahead gives rank 10, paying 10 diamonds and 3
            // coin hours, and 10 ahead gives rank 11, paying 5 and 2.
            for (int i = 0; i < playersAhead; i++)
            {
                LeaderboardStandIn.AddScore("se0", "p" + i, 1000 + i);
            }
            Join();
            // Creature 0 earns 1 coin a second, so the coin reward is checked as hours of that
            // income; Reward is called directly rather than through the ship.
            Run("call GameController CreateCat 0", "wait 61", "call SpiderEnemyEventController Reward");
            Assert.Equal(diamonds, Diamonds);
            Assert.Equal(coinHours * 3600, PlayerData.DataResources.GetMoney(TypeMoney.Coin), 0);
        }
    }
}
