/*
 * Starts the whole game through the SceneTest helpers and checks the results through the event
 * system, player data and time controller. Each test first sets its inputs: a season list file
 * through GAME_SEASONS, and a fixed now through SetNow. It then starts the game, and some tests
 * call Restart to start again on the same folders so that what was saved is read back. The season
 * list has one season per line as key, start, end; a line without dates is a season with no
 * window. Timer and money checks run on a started game, with Run commands moving game time
 * forward.
 */
using System;
using CoreScripts.PlayerData;
using GameEventSystem.Core;
using GameEventSystem.Core.Controllers;
using Xunit;
using Events = GameEventSystem.GameEventSystem;

namespace Tests
{
    /// <summary>The game's own start: seasons, player data, money and timers.</summary>
    public class GameTests : SceneTest
    {
        /// <summary>
        /// Three seasons: one whose window lies wholly before the dates the tests use, one whose
        /// window holds the first test's date, and one with no dates at all.
        /// </summary>
        private const string Seasons = "ended,2026-01-01,2026-02-01\nrunning,2026-02-01,2026-03-01\ncoming";

        /// <summary>
        /// Turns the date string into a timestamp and fixes it as now for the next start, so it has
        /// no effect until StartGame or Restart follows.
        /// </summary>
        private void SetNow(string date)
        {
            SetNow(GameHelper.ParseStringDateToTimestamp(date));
        }

        [Fact]
        public void SeasonListGivesTheRunningSeasonAndItsBoard()
        {
            Environment.SetEnvironmentVariable("GAME_SEASONS", WriteFile("seasons.csv", Seasons));
            SetNow("2026-02-10");
            StartGame();

            ISeasonManager seasons = Events.GetSeasonManager(TypeGameEvent.BugsWorld);
            Assert.True(seasons.IsInited());
            Assert.True(Events.IsGameEventSystemInited());
            Assert.Equal("running", seasons.GetActualSeason().LeaderboardKey);
            Assert.Equal("running", seasons.GetCorrectLeaderboard().LeaderboardKey);
            Assert.True(Events.IsGameEventInProgress(TypeGameEvent.BugsWorld));
            // An enabled controller goes with the event being in progress; the failed-load test
            // checks the reverse, a disabled controller with no event running.
            Assert.True(Events.GetGameEventControllerAs<EventController>(TypeGameEvent.BugsWorld).enabled);

            // Before the running season begins, its board is not open yet: the ended season's is shown.
            SetNow("2026-01-20");
            // Restart keeps the folders and settings, so the same season list is read again, this
            // time with the earlier now.
            Restart();
            Assert.Equal("ended", Events.GetSeasonManager(TypeGameEvent.BugsWorld).GetCorrectLeaderboard().LeaderboardKey);
            Assert.False(Events.IsGameEventInProgress(TypeGameEvent.BugsWorld));
        }

        [Fact]
        public void SeasonListThatCannotBeLoadedLeavesTheManagerNotInited()
        {
            Environment.SetEnvironmentVariable("GAME_SEASONS", "file:///no/such/seasons.csv");
            // Builds the scene without the frame that StartGame runs, so the handler below is
            // attached before the init event fires; the wait of 2 gives the failing load time to
            // report.
            Example.Scene.Build(Output);
            ISeasonManager seasons = Events.GetSeasonManager(TypeGameEvent.SpiderEnemy);
            int raised = 0;
            seasons.OnSeasonManagerInitedEvent += gameEvent => raised++;
            Run("wait 2");

            // The init event fires once even though loading failed, so listeners must check
            // IsInited rather than take the event as success.
            Assert.Equal(1, raised);
            Assert.False(seasons.IsInited());
            Assert.Null(seasons.GetActualSeason());
            Assert.False(Events.IsGameEventInProgress(TypeGameEvent.SpiderEnemy));
            Assert.False(Events.GetGameEventControllerAs<EventController>(TypeGameEvent.SpiderEnemy).enabled);
        }

        [Fact]
        public void SeasonWithoutDatesIsNeverInProgress()
        {
            // A single line holding only a key: a season with neither start nor end.
            Environment.SetEnvironmentVariable("GAME_SEASONS", WriteFile("seasons.csv", "first"));
            StartGame();

            ISeasonManager seasons = Events.GetSeasonManager(TypeGameEvent.BugsWorld);
            Assert.Equal("first", seasons.GetActualSeason().LeaderboardKey);
            // With no dates the season counts as yet to start and not finished, and the event
            // stays out of progress.
            Assert.True(seasons.GetActualSeason().WillBeStart());
            Assert.False(seasons.GetActualSeason().IsFinished());
            Assert.False(Events.IsGameEventInProgress(TypeGameEvent.BugsWorld));
        }

        [Fact]
        public void ProgressSurvivesQuittingTheGame()
        {
            StartGame();
            // Two level-3 cats are made and one is dragged onto the other; after the restart only
            // Creature4 is listed, so the drag merged them into one creature.
            Run("call GameController CreateCat 3", "call GameController CreateCat 3", "drag GameController/catController/Creature3 0 0");
            PlayerData.DataResources.AddMoney(150, TypeMoney.Coin);
            // A one-hour timer whose end time must come back unchanged after the restart.
            TimerObject timer = TimeController.Instance.CreateTimer<TimerObject>(TypeTimer.FreeDiamondTimer, 3600);
            UnityEngine.Engine.Quit();
            // Played after the save: the next start must not see it.
            PlanetResourceData planet = PlayerData.DataPlanets.GetCurrentPlanet.PlanetResourceData;
            planet.RemoveCreature(planet.GetCreatures()[0]);

            Restart();
            Assert.Equal("catController\n  Creature4\n", Run("show GameController/catController").Replace("\r", ""));
            Assert.Equal(16, (double)PlayerData.DataResources.CoinsPerSecond);
            Assert.Equal(150, PlayerData.DataResources.GetMoney(TypeMoney.Coin));
            Assert.Equal(timer.TimeEnd, TimeController.Instance.GetTimer(TypeTimer.FreeDiamondTimer).TimeEnd);
            // The session count reads 2 because the restart is the second start on the same
            // persistent folder.
            Assert.Equal(2, PlayerData.DataStatistic.GetNowSession());
        }

        [Fact]
        public void MoneyCannotBeRemovedBelowZero()
        {
            StartGame();
            PlayerData.DataResources.AddMoney(5, TypeMoney.Diamond);

            // Asking for 6 of 5 diamonds returns false and leaves the balance at 5; asking for
            // exactly 5 succeeds and brings it to 0.
            Assert.False(PlayerData.DataResources.RemoveMoney(6, TypeMoney.Diamond, true, false));
            Assert.Equal(5, PlayerData.DataResources.GetMoney(TypeMoney.Diamond));
            Assert.True(PlayerData.DataResources.RemoveMoney(5, TypeMoney.Diamond, true, false));
            Assert.Equal(0, PlayerData.DataResources.GetMoney(TypeMoney.Diamond));
        }

        [Fact]
        public void TimersEndWithTheGameClockAndWaitWhilePaused()
        {
            StartGame();
            // A 2-second timer: after 1 second about 1 is left, and a 5-second pause keeps that
            // second in place (0.9 to 1.1 allows for frame steps). Then 1.5 more seconds after
            // unpausing carries it past its end, and the time left reads 0.
            TimerObject timer = TimeController.Instance.CreateTimer<TimerObject>(TypeTimer.FreeChestLockTimer, 2);
            Run("wait 1");
            Assert.False(timer.IsDone);

            // Pause and unpause both take the current game time, and the span spent paused is not
            // counted against the timer.
            timer.SetPause(true, TimeController.Instance.GetCurrentTime());
            Run("wait 5");
            Assert.False(timer.IsDone);
            Assert.InRange(TimeController.Instance.GetTimeLeft(timer), 0.9, 1.1);

            timer.SetPause(false, TimeController.Instance.GetCurrentTime());
            Run("wait 1.5");
            Assert.True(timer.IsDone);
            Assert.Equal(0, TimeController.Instance.GetTimeLeft(timer));
        }
    }
}
