/*
 * Checks the space screen's event planet, the nebula, comics pages, lab upgrades, the merge scale
 * and scene tools on a started game. OpenSpaceScreen is the usual entry: it sets BugsWorld's
 * season list and the game's now, restarts, and opens the space screen. It returns the planet,
 * whose state decides what a click on it does. Tests then click through paths under GUI and read
 * the result from which objects are active, the popup count or player data. Some tests call
 * OpenSpaceScreen twice to see state carried across a restart.
 */
using System;
using CoreScripts.PlayerData;
using CoreScripts.PlayerData.SaveModels;
using GameEventSystem.Core.Game;
using Tools;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The space screen (event planets, nebula), comics pages, the older progress files and the tools.</summary>
    public class SpaceScreenTests : SceneTest
    {
        private const string Map = "GUI/spaceScreen/SpaceMap";
        private const string Planet = Map + "/content/planetsZone/BugsWorldPlanet";

        /// <summary>Starts on the given season list (BugsWorld's) and date, and opens the space screen.</summary>
        private IGameEventPlanet OpenSpaceScreen(string seasons, string now = "2026-02-10")
        {
            // A null list points at a file that does not exist, which leaves the planet in NoData.
            Environment.SetEnvironmentVariable("GAME_SEASONS_BUGSWORLD", seasons == null ? "file:///no/such/seasons.csv" : WriteFile("seasons.csv", seasons));
            // A null date turns the time source off, the case with no synced time; otherwise the
            // date goes in as a timestamp.
            Environment.SetEnvironmentVariable("GAME_TIME_SOURCE", now == null ? "off" : WriteFile("now.txt", GameHelper.ParseStringDateToTimestamp(now).ToString()));
            // Restart rather than StartGame, so a second call in the same test reuses the saved
            // progress.
            Restart();
            // The waits give the season list time to load before and after the screen opens.
            Run("wait 1", "call GUI OpenSpaceScreen true", "wait 1");
            return Engine.Find(Planet).GetComponent<IGameEventPlanet>();
        }

        /// <summary>
        /// True when the object exists and is active up its whole hierarchy; a missing object
        /// counts as not shown.
        /// </summary>
        private static bool Shown(string path)
        {
            GameObject found = Engine.Find(path);
            return found != null && found.activeInHierarchy;
        }

        [Fact]
        public void ClickOnARunningEventPlanetOpensTheEvent()
        {
            IGameEventPlanet planet = OpenSpaceScreen("s0,2026-02-01,2026-03-01");
            Assert.Equal(TypeGameEventPlanetState.InProgress, planet.GetState);
            // The start popup is closed first; then the planet and the first-open popup's join
            // button lead into the event, which replaces the space screen.
            Run("call GUI/popups/BugsWorldStartEventPopup PressNo", "click " + Planet, "click GUI/popups/BugsWorldFirstOpenEventPlanetPopup/joinButton");
            Assert.True(Shown("BugsWorldEventController"));
            Assert.False(Shown("GUI/spaceScreen"));
        }

        /// <summary>
        /// Each row gives a season list, the planet state it leads to, and the popup a click should
        /// open, or null for none. A future window opens the first-open popup. A dateless next
        /// season, alone or after an ended one, gives WillBeStartedSoon. A single ended season
        /// gives Complite.
        /// </summary>
        [Theory]
        [InlineData("s0,2026-03-01,2026-04-01", TypeGameEventPlanetState.WillBeStartedIn, "GUI/popups/BugsWorldFirstOpenEventPlanetPopup")]
        [InlineData("s0", TypeGameEventPlanetState.WillBeStartedSoon, null)]
        [InlineData("s0,2026-01-01,2026-02-01\ns1", TypeGameEventPlanetState.WillBeStartedSoon, null)]
        [InlineData("s0,2026-01-01,2026-02-01", TypeGameEventPlanetState.Complite, null)]
        public void EachPlanetStateActsByItsBranch(string seasons, TypeGameEventPlanetState state, string popup)
        {
            IGameEventPlanet planet = OpenSpaceScreen(seasons);
            Assert.Equal(state, planet.GetState);
            Run("click " + Planet, "wait 1");
            // With null no popup may be open at all; otherwise exactly the one named.
            Assert.Equal(popup == null ? 0 : 1, BasePopup.GetCountPopups);
            Assert.True(popup == null || Shown(popup));
        }

        [Fact]
        public void FinishedSeasonPaysItsRewardAndThePlanetMovesOn()
        {
            const string seasons = "s0,2026-02-01,2026-03-01\ns1";
            OpenSpaceScreen(seasons);
            // Joining and then saving records the player in the running season, so the later
            // restart can pay its reward.
            Run("call GUI/popups/BugsWorldStartEventPopup PressNo", "click " + Planet, "click GUI/popups/BugsWorldFirstOpenEventPlanetPopup/joinButton");
            PlayerData.Save(true);

            // The same list again, with a date after the first season's window has closed.
            IGameEventPlanet planet = OpenSpaceScreen(seasons, "2026-03-10");
            Assert.Equal(TypeGameEventPlanetState.Finished, planet.GetState);
            Run("click " + Planet, "wait 1");
            Assert.True(Shown("GUI/popups/BugsWorldEndSeasonPopup"));
            Assert.Equal(150, PlayerData.DataResources.GetMoney(TypeMoney.Diamond));
            // After paying out, the planet moves on to the next, dateless season.
            Assert.Equal(TypeGameEventPlanetState.WillBeStartedSoon, planet.GetState);
        }

        [Fact]
        public void NoDataPopupReloadsTheSeasonList()
        {
            IGameEventPlanet planet = OpenSpaceScreen(null);
            Assert.Equal(TypeGameEventPlanetState.NoData, planet.GetState);
            Run("click " + Planet, "wait 1");
            // The working list is written while NoDataPopup is open, and its OK reads the list
            // again.
            Environment.SetEnvironmentVariable("GAME_SEASONS_BUGSWORLD", WriteFile("seasons.csv", "s0,2026-02-01,2026-03-01"));
            Run("click GUI/popups/NoDataPopup/OK", "wait 1");
            Assert.Equal(TypeGameEventPlanetState.InProgress, planet.GetState);
        }

        [Fact]
        public void WithoutSyncedTimeTheNoInternetPopupOpens()
        {
            IGameEventPlanet planet = OpenSpaceScreen("s0,2026-02-01,2036-03-01", null);
            Run("click " + Planet, "wait 1");
            Assert.True(Shown("GUI/popups/NoInternetPopup"));
        }

        [Fact]
        public void NebulaAnnouncesTheRunningEventAndScrollsToItsPlanet()
        {
            OpenSpaceScreen("s0,2026-02-01,2026-03-01");
            Run("click " + Map + "/content/Nebula", "call GUI/popups/BugsWorldAnouncementPopup PressYes", "wait 1");
            Vector3 planet = Engine.Find(Planet).transform.position;
            // The map content has scrolled so that the planet sits at the map's own position.
            Assert.Equal(Engine.Find(Map).transform.position, planet);
        }

        [Fact]
        public void LockedNebulaAnimatesAndShowsItsHintForASecond()
        {
            // A season that has not started yet keeps the nebula locked.
            OpenSpaceScreen("s0,2026-03-01,2026-04-01");
            Run("click " + Map + "/content/Nebula");
            Assert.True(Shown(Map + "/nebulaLockedHint"));
            // The hint shows for about a second, so after 1.5 seconds it is hidden.
            Run("wait 1.5");
            Assert.False(Shown(Map + "/nebulaLockedHint"));
        }

        [Fact]
        public void ComicsPagesShowOnceAndOnlyPagesZeroAndOne()
        {
            StartGame();
            Assert.True(GameStoryComicsHelper.CanShowPage(0) && GameStoryComicsHelper.CanShowPage(1));
            Assert.False(GameStoryComicsHelper.CanShowPage(2));
            GameStoryComicsHelper.SetPageAsShown(1);
            Assert.False(GameStoryComicsHelper.CanShowPage(1));
            // Moving the session on and running InitializeComics again makes page 0 no longer
            // showable.
            PlayerData.DataStatistic.PlayerStatisticData.Session = 1;
            GameStoryComicsHelper.InitializeComics();
            Assert.False(GameStoryComicsHelper.CanShowPage(0));
        }
        [Fact]
        public void LabUpgradesUnlockByDiscoveredCreatures()
        {
            StartGame();
            // Seven creatures with ids 0 to 6, each placed in region id divided by
            // CreaturesInRegion. That is enough for the first three upgrades below but not for
            // MergeScale or StartCatLevel.
            for (int id = 0; id < 7; id++)
            {
                PlayerData.DataPlanets.GetCurrentPlanet.PlanetResourceData.AddNewCreature(new CreatureItem(id, id / CreaturesDB.CreaturesInRegion, Vector3.zero, true));
            }
            LegacyPlayerProgressData progress = PlayerData.PlayerProgressData;
            Assert.True(progress.GetImprovementData(TypeImprovement.CreatingCapsuleTime).IsAccessible);
            Assert.True(progress.GetImprovementData(TypeImprovement.AutoCollectCoins).IsAccessible);
            Assert.True(progress.GetImprovementData(TypeImprovement.Magnet).IsAccessible);
            Assert.False(progress.GetImprovementData(TypeImprovement.MergeScale).IsAccessible);
            Assert.False(progress.GetImprovementData(TypeImprovement.StartCatLevel).IsAccessible);
            // Setting the first purchase on every upgrade and then calling Refresh clears this
            // mark.
            Assert.True(Shown("GUI/mainGameWindow/Laboratory/upgradeButton/attention"));
            foreach (TypeImprovement type in Enum.GetValues(typeof(TypeImprovement)))
            {
                progress.GetImprovementData(type).WasTheFirstPurchase = true;
            }
            UpgradeController.Refresh();
            Assert.False(Shown("GUI/mainGameWindow/Laboratory/upgradeButton/attention"));
        }

        [Fact]
        public void WikiButtonOpensItsCreaturesDetail()
        {
            StartGame();
            Run("click GUI/mainGameWindow/WikiCatButton");
            Assert.True(Shown("GUI/popups/WikiDetailPopup/nameText"));
        }

        [Fact]
        public void MergesFillTheBoughtMergeScaleUpToItsPrize()
        {
            StartGame();
            Run("wait 0.2");
            // Before MergeScale is bought its progress bar is hidden.
            Assert.False(Shown("GUI/mainGameWindow/MergeScale/mergeProgress"));
            PlayerData.PlayerProgressData.GetImprovementData(TypeImprovement.MergeScale).IsBoughtForUsing = true;
            MergeController.Refresh();
            Slider fill = Engine.Find("GUI/mainGameWindow/MergeScale/mergeProgress/fill").GetComponent<Slider>();
            // The real merge counts 1, and nine AddMerge calls make 10; a fill of 0.2 means the
            // bar is full at 50. Forty more reach 50, and then both the count and the bar return
            // to 0.
            Run("call GameController CreateCat 3", "call GameController CreateCat 3", "drag GameController/catController/Creature3 0 0");
            Assert.Equal(1, PlayerData.PlayerProgressData.MergeCount);
            for (int i = 0; i < 9; i++)
            {
                MergeController.AddMerge();
            }
            Assert.Equal(0.2f, fill.value, 3);
            for (int i = 0; i < 40; i++)
            {
                MergeController.AddMerge();
            }
            Assert.Equal(0, PlayerData.PlayerProgressData.MergeCount);
            Assert.Equal(0f, fill.value);
        }

        [Fact]
        public void ToolsRunInTheScene()
        {
            OpenSpaceScreen("s0,2026-02-01,2026-03-01");
            // UICorrector fits the map to the (whole) screen; the DOTween samples move their objects.
            Assert.Equal(new Vector2(1f, 1f), ((RectTransform)Engine.Find(Map).transform).anchorMax);
            Assert.True(Engine.Find("Basics/cubeA").transform.position.y > 0f && Engine.Find("Sequences/target").transform.position.y > 0f);
            GameObject loading = Engine.Find(Planet).transform.Find("loadingState").gameObject;
            loading.SetActive(true);
            Run("wait 2.05");
            // The loading spinner's z angle after 2.05 seconds, to within one degree.
            Assert.Equal(80f, loading.transform.localEulerAngles.z, 1);

            // A 2D-physics object under the pointer takes the click of the button over the field; with none, or with one
            // that takes no clicks or drags, the button does.
            GameObject physics = new GameObject("Physics");
            // The collider starts at the origin, under the pointer for clicks on FieldButton.
            physics.AddComponent<CircleCollider2D>();
            ClickTarget target = physics.AddComponent<ClickTarget>();
            int buttonClicks = 0;
            Engine.Find("GUI/mainGameWindow/FieldButton").GetComponent<Button>().onClick.AddListener(() => buttonClicks++);
            Run("click GUI/mainGameWindow/FieldButton");
            physics.transform.position = new Vector3(3f, 3f, 0f);
            Run("click GUI/mainGameWindow/FieldButton");
            // The first click went to the target; the second, with the object moved away, went to
            // the button.
            Assert.Equal(1, target.Clicks);
            Assert.Equal(1, buttonClicks);
            // With ClickTarget gone, the collider takes neither the click nor the drag. Only the
            // click adds to the button's count, which brings it to 2.
            UnityEngine.Object.DestroyImmediate(target);
            physics.transform.position = Vector3.zero;
            Run("click GUI/mainGameWindow/FieldButton", "drag GUI/mainGameWindow/FieldButton 0 0");
            Assert.Equal(2, buttonClicks);
        }

        /// <summary>
        /// Counts pointer clicks so the test can tell the physics object took one.
        /// </summary>
        private class ClickTarget : MonoBehaviour, IPointerClickHandler
        {
            public int Clicks;

            public void OnPointerClick(PointerEventData eventData)
            {
                Clicks++;
            }
        }
    }
}
