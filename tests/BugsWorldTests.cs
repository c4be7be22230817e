/*
 * Plays the BugsWorld event planet through SceneTest's Run commands and direct controller calls,
 * then checks amber, eggs, bugs, scores, popups, offers, leaderboard rewards and analytics. Each
 * test calls Start, which writes the season list and a fixed clock to temporary files named by
 * environment variables, then starts the game. Open then opens the planet, joining it on the first
 * open. The Controller, Data and Stats properties look the event up again on each use, so after
 * Restart they reach the restarted game's objects. Progress that a restart must keep is saved with
 * PlayerData.Save(true) first.
 */
using System;
using System.Collections.Generic;
using CoreScripts.PlayerData;
using GameEventSystem.Core;
using GameEventSystem.GameEvents.BugsWorld.Scripts;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Analytics;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Game;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using Events = GameEventSystem.GameEventSystem;

namespace Tests
{
    /// <summary>The BugsWorld event planet, played through the start's scene and commands.</summary>
    public class BugsWorldTests : SceneTest
    {
        private const string Planet = "BugsWorldEventController";
        /// <summary>
        /// Egg and Bug name pooled clones by their shared name, so each path reaches one of the
        /// eggs or bugs present, not a chosen one.
        /// </summary>
        private const string Egg = Planet + "/pool/EggsParent/Egg(Clone)";
        private const string Bug = Planet + "/pool/BugsParent/Bug(Clone)";
        private const string Popups = "GUI/popups/";
        private const string Conversion = "GUI/spaceScreen/BugsWorldConversionButton";

        private BugsWorldEventController Controller => Events.GetGameEventControllerAs<BugsWorldEventController>(TypeGameEvent.BugsWorld);
        private BugsWorldDataWrapper Data => Events.GetGameEventDataAs<BugsWorldDataWrapper>(TypeGameEvent.BugsWorld);
        private IBugsWorldStatiscticGetter Stats => Data.GetStatiscticDataGetter;
        /// <summary>
        /// Diamonds of the main game's resources, which the event's rewards and purchases change.
        /// </summary>
        private double Diamonds => PlayerData.DataResources.GetMoney(TypeMoney.Diamond);

        /// <summary>A season from Feb 1 to Mar 1 2026; "now" is the given day.</summary>
        private void Start(string now = "2026-02-10", string timeSource = null, string seasons = "bw,2026-02-01,2026-03-01")
        {
            // The leaderboard is reset first, so scores added by another test are not ranked here.
            LeaderboardStandIn.Reset();
            // Each season is a line of a name, a start day and an end day; the default puts now
            // inside the bw season.
            Environment.SetEnvironmentVariable("GAME_SEASONS", WriteFile("seasons.csv", seasons));
            // Unless a time source is given, such as "off", the clock is a file holding now's
            // timestamp.
            Environment.SetEnvironmentVariable("GAME_TIME_SOURCE", timeSource ?? WriteFile("now.txt", GameHelper.ParseStringDateToTimestamp(now).ToString()));
            StartGame();
        }

        /// <summary>Opens the planet as the space screen does (its callback closes the space screen).</summary>
        private void Open()
        {
            Controller.OpenPlanet(() => GuiController.Instance.OpenSpaceScreen(false));
            // The join popup appears only on the first open; later opens go straight in, so the
            // click is skipped then.
            if (Engine.Find(Popups + "BugsWorldFirstOpenEventPlanetPopup") != null)
            {
                Run("click " + Popups + "BugsWorldFirstOpenEventPlanetPopup/joinButton");
            }
        }

        /// <summary>Hatches the two starting eggs and drags both bugs to one spot: they merge into a creature 1.</summary>
        private void HatchAndMerge()
        {
            Run("click " + Egg, "drag " + Bug + " 0 0", "click " + Egg, "drag " + Bug + " 0 0");
        }

        /// <summary>
        /// Throws NullReferenceException when the path is not found, failing the test at that
        /// point.
        /// </summary>
        private static string Text(string path) => Engine.Find(path).GetComponent<Text>().text;

        private static bool Shown(string path) => Engine.Find(path) != null;

        [Fact]
        public void EventStartsAndItsPopupOpensOnTheFirstSpaceScreenOrAtOnceWithThreeRegions()
        {
            Start();
            // On a first start, the start popup waits for the space screen.
            Assert.False(Shown(Popups + "BugsWorldStartEventPopup"));
            Run("call GUI OpenSpaceScreen true");
            Assert.True(Shown(Popups + "BugsWorldStartEventPopup"));
            Assert.True(Data.IsFirstSeenEventPopup);
            // With the seen flag cleared and creature 12 opened on planet 0, the next start shows
            // the popup a second in, without the space screen.
            Data.IsFirstSeenEventPopup = false;
            PlayerData.DataPlanets.GetPlanetByIndex(0).PlanetProgressData.OpenCreature(new CoreScripts.PlayerData.SaveModels.CreatureItem(12, 2, null, false));
            PlayerData.Save(true);
            Restart();
            Run("wait 1");
            Assert.True(Shown(Popups + "BugsWorldStartEventPopup"));
        }

        [Fact]
        public void FirstOpenStartsTheSeasonAndLaterOpensGoStraightIn()
        {
            Start();
            // With a null callback, the first open shows only the join popup. Joining gives 2000
            // amber, shown as 2K, and two eggs.
            Controller.OpenPlanet(null);
            Assert.False(Shown(Planet));
            Run("click " + Popups + "BugsWorldFirstOpenEventPlanetPopup/joinButton");
            Assert.True(Shown(Planet));
            Assert.Equal(2000, Data.Amber);
            Assert.Equal(2, Data.GetEggs().Count);
            Assert.Equal("2K", Text(Planet + "/AmbersInfo/nowAmberInfoText"));
            Run("click " + Planet + "/Close");
            Assert.False(Shown(Planet));
            // After closing, a second open enters at once, and both opens are counted.
            Controller.OpenPlanet(null);
            Assert.True(Shown(Planet));
            Assert.Equal(2, Stats.GetDwEventOpenCount(false));
        }

        [Fact]
        public void AmberPerSecondGrowsWithTheBugs()
        {
            Start();
            Open();
            // Two hatched bugs make 2 amber a second, so 10 s more bring 2000 to about 2020; the
            // range allows a second either way.
            Run("click " + Egg, "click " + Egg, "wait 10");
            Assert.Equal("2", Text(Planet + "/AmbersInfo/ambersPerSecondInfoText"));
            Assert.InRange(Data.Amber, 2018, 2022);
        }

        [Fact]
        public void TappingABugGivesAmberAndCountsTheClick()
        {
            Start();
            Open();
            Run("click " + Egg);
            double amber = Data.Amber;
            // A tap adds the balance's click amber for level 0, shows it as +1 on a pooled amber
            // object, and counts one click.
            Run("click " + Bug);
            Assert.Equal(amber + Balance.GetAmbersForClick(0), Data.Amber);
            Assert.Equal(1, Stats.GetDwEventClickCount(false));
            Assert.Equal("+1", Text(Planet + "/pool/AmberObjectsParent/Amber(Clone)/valueText"));
        }

        [Fact]
        public void BuyingAnEggSpendsItsPriceAndAFullFieldSpendsNothing()
        {
            Start();
            Open();
            // The first egg costs 3000, more than the 2000 held at the start, so the first click
            // buys nothing.
            Assert.Equal(3000, Balance.GetPriceForEgg(1));
            Run("click " + Planet + "/buyEggButton");
            Assert.Equal(2, Data.GetEggs().Count);
            // 1,002,000 amber less the 3000 price leaves 999,000, and the button then shows the
            // price of the next egg.
            Data.AddAmber(1000000);
            Run("click " + Planet + "/buyEggButton");
            Assert.Equal(3, Data.GetEggs().Count);
            Assert.Equal(1002000 - 3000, Data.Amber);
            Assert.Equal(GameHelper.FormatPrice(Balance.GetPriceForEgg(2), true), Text(Planet + "/buyEggButton/priceText"));
            // Buys until the field is full at 16 items. One more click spends nothing and opens
            // the no-room popup.
            while (Data.CanCreateItem())
            {
                Run("click " + Planet + "/buyEggButton");
            }
            double amber = Data.Amber;
            Run("click " + Planet + "/buyEggButton");
            Assert.Equal(16, Data.GetAmountGameItems());
            Assert.Equal(amber, Data.Amber);
            Assert.True(Shown(Popups + "NoRoomPopup"));
        }

        [Fact]
        public void AmberNeverGoesBelowZero()
        {
            Start();
            Open();
            // 2001 is more than the 2000 held and -5 is negative, so both calls fail and leave the
            // amount. Removing exactly 2000 reaches 0.
            Assert.False(Data.RemoveAmber(2001));
            Assert.False(Data.RemoveAmber(-5));
            Assert.True(Data.RemoveAmber(2000));
            Assert.Equal(0, Data.Amber);
        }

        [Fact]
        public void HatchingAnEggMakesALevelZeroBugWhereTheEggWas()
        {
            Start();
            Open();
            CoconeEgg[] eggs = Engine.Find(Planet + "/pool/EggsParent").GetComponentsInChildren<CoconeEgg>();
            CoconeEgg first = Array.Find(eggs, x => x.GetIndex == 0);
            CoconeEgg second = Array.Find(eggs, x => x.GetIndex == 1);
            Vector3 egg = first.transform.localPosition;
            // OnPointerDown on the index-0 egg hatches it. One egg remains, the new bug is level
            // 0, and it stands within 0.2 of the egg in x and y, with depth dropped through
            // SetZ(0).
            first.OnPointerDown(new PointerEventData());
            Assert.Single(Data.GetEggs());
            Assert.Equal(0, Data.GetBugs()[0].Id);
            Assert.True((egg - Engine.Find(Bug).transform.localPosition).SetZ(0).magnitude < 0.2f);
            // An egg bought after a hatch has an index of its own: hatching it leaves the other egg saved.
            Data.AddAmber(1000);
            // 1000 added to the 2000 held pays the 3000 egg exactly. The egg hatched next is the
            // bought one, found as the egg that is not the earlier index-1 egg.
            Run("click " + Planet + "/buyEggButton", "wait 1");
            Array.Find(Engine.Find(Planet + "/pool/EggsParent").GetComponentsInChildren<CoconeEgg>(), x => x != second).OnPointerDown(new PointerEventData());
            Assert.Single(Data.GetEggs());
        }

        [Fact]
        public void MergingTwoBugsMakesTheNextLevelPaysANewCreatureAndScores()
        {
            Start();
            Open();
            HatchAndMerge();
            Assert.Single(Data.GetBugs());
            Assert.Equal(1, Data.GetBugs()[0].Id);
            // The merged bug stands within 0.2 of x 0 and y 1.
            Vector3 merged = Engine.Find(Bug).transform.localPosition;
            Assert.InRange(merged.x, -0.2f, 0.2f);
            Assert.InRange(merged.y, 0.8f, 1.2f);
            // Two hatches and a merge give 5 × 2 + 100 × 2 = 210 points.
            Assert.Equal(5 * 2 + 100 * 2, Data.GetScoreInfo());
            // The new creature pays 15 minutes of the income after the merge (3 a second).
            Assert.True(Shown(Popups + "BugsWorldEventNewCreaturePopup"));
            // Three a second for 15 minutes is 3 × 900 = 2700, shown as +2.7K and added to the
            // 2000 start. The range allows a few more seconds of income.
            Assert.Equal("+2.7K", Text(Popups + "BugsWorldEventNewCreaturePopup/amberText"));
            Assert.InRange(Data.Amber, 2000 + 2700, 2000 + 2710);
        }

        [Fact]
        public void FullEvolutionPaysTenDiamondsOnceAndSharingPaysTheSharePrice()
        {
            Start();
            Open();
            // After FastComplite the end popup shows and 10 diamonds are paid. Sharing, then
            // confirming, adds the goods count of the sharePrice store item and counts one share.
            Controller.FastComplite();
            Assert.True(Shown(Popups + "BugsWorldEndEventPopup"));
            Assert.Equal(10, Diamonds);
            Run("call " + Popups + "BugsWorldEndEventPopup PressShare", "wait 1", "call " + Popups + "BugsWorldEndEventPopup PressConfirmShare");
            Assert.Equal(10 + StoreItems.GetByNameKey("sharePrice").CountGoods, Diamonds);
            Assert.Equal(1, Stats.GetDwEventShareCount(false));
        }

        [Fact]
        public void RestartingThePlanetGivesThreeThousandAmberAndTheRestartBonus()
        {
            Start();
            Open();
            // The reset asks through its popup. PressYes closes the planet, counts one restart and
            // sets amber to 3000.
            Controller.ResetEvolution();
            Run("call " + Popups + "BugsWorldResetPlanetPopup PressYes");
            Assert.False(Shown(Planet));
            Assert.Equal(1, Data.GetAmountOfRestartsEvent);
            Assert.Equal(3000, Data.Amber);
            Open();
            Run("click " + Egg, "click " + Egg);
            // Two level-zero bugs make 2 a second with no restart, as an earlier test shows; after
            // one restart they make 2.2, a tenth more.
            Assert.Equal(2.2, (double)Data.AmberPerSecond, 3);
        }

        [Fact]
        public void AmberBoxPaysThroughItsPopupSilentlyUnderAMinuteAndOnceWhenAPopupShows()
        {
            Start();
            Open();
            Run("click " + Egg, "click " + Egg);
            // An hour away fills the box with an hour of income (2 a second), paid through its popup.
            PlayerData.Save(true);
            // The clock moves 3610 s past the start. An hour at 2 a second fills the box with 3600
            // × 2 = 7200, shown as 7.2K.
            SetNow(GameHelper.ParseStringDateToTimestamp("2026-02-10") + 3610);
            Restart();
            Open();
            Assert.Equal("7.2K", Text(Popups + "BugsWorldStartCollectedPopup/coinText"));
            double amber = Data.Amber;
            Run("call " + Popups + "BugsWorldStartCollectedPopup PressNo");
            Assert.InRange(Data.Amber, amber + 7200, amber + 7220);
            // Paying the box empties its working time.
            Assert.Equal(0, Data.GetTimeOfWorkingAmberBox);

            // 30 s at 2 a second pay 60 straight into amber with no popup, because the box holds
            // under a minute.
            Data.AddTimeOfWorkingAmberBox(30);
            amber = Data.Amber;
            Run("call GUI OpenSpaceScreen false");
            Assert.Equal(amber + 60, Data.Amber);
            Assert.False(Shown(Popups + "BugsWorldStartCollectedPopup"));

            // With another popup open the box is paid at once, and only once.
            Controller.OpenWiki();
            Data.AddTimeOfWorkingAmberBox(100);
            amber = Data.Amber;
            // Opening the space screen twice with the wiki popup open pays 100 s × 2 = 200 once,
            // not 400.
            Run("call GUI OpenSpaceScreen false", "call GUI OpenSpaceScreen false");
            Assert.Equal(amber + 200, Data.Amber);
        }

        [Fact]
        public void RewardedVideoDoublesTheAmberBox()
        {
            // The ads token makes the rewarded video available; the finally clears it, so later
            // tests start without one.
            Environment.SetEnvironmentVariable("GAME_UNITY_ADS_TOKEN", "1234567");
            try
            {
                Start();
                Open();
                Run("click " + Egg, "click " + Egg);
                Controller.MakeMoneyBoxFull();
                Open();
                string popup = Popups + "BugsWorldStartCollectedPopup";
                // A full box holds two hours, 7200 s × 2 = 14400 amber. The video doubles it to
                // 28800, shown as 28.8K.
                Run("wait 1", "click " + popup + "/videoButton", "call " + Popups + "AdsWarningPopup PressYes", "wait 1");
                Assert.Equal("28.8K", Text(popup + "/coinText"));
                double amber = Data.Amber;
                Run("call " + popup + " PressNo");
                Assert.Equal(amber + 28800, Data.Amber);
            }
            finally
            {
                Environment.SetEnvironmentVariable("GAME_UNITY_ADS_TOKEN", null);
            }
        }

        [Fact]
        public void AmberBoxIsCappedAtTwoHoursAndEmptiedWhenTimeIsNotSynced()
        {
            // The seasons span a century, so the event runs whatever the clock says. The time
            // source is off, so time is not synced.
            Start(timeSource: "off", seasons: "bw,2000-01-01,2100-01-01");
            Controller.MakeMoneyBoxFull();
            // Adding 1000 s to a full box leaves it at the maximum working time.
            Data.AddTimeOfWorkingAmberBox(1000);
            Assert.Equal(Balance.MaxWorkingTimeAmberBox, Data.GetTimeOfWorkingAmberBox);
            // The controller is activated without Open, so it reacts to the space screen call.
            // Without synced time the collect fails, shows its popup and empties the box.
            Controller.gameObject.SetActive(true);
            Run("call GUI OpenSpaceScreen false");
            Assert.True(Shown(Popups + "StartCollectFailPopup"));
            Assert.Equal(0, Data.GetTimeOfWorkingAmberBox);
        }

        [Fact]
        public void AmberStoreSellsIncomeForDiamondsOrSendsToTheNoDiamondsPopup()
        {
            Start();
            Open();
            Run("click " + Egg, "click " + Planet + "/AmbersInfo/storeButton");
            string element = Popups + "StoreDiamondPopup/bugsWorldStoreContainer/Amber10";
            Assert.Equal("1.8K", Text(element + "/amberCountText"));
            // With no diamonds, the buy button sends the player to the no-diamonds popup and
            // closes the store.
            Run("click " + element + "/buyButtonComponent");
            Assert.True(Shown(Popups + "NoDiamondsPopup"));
            Assert.False(Shown(Popups + "StoreDiamondPopup"));
            PlayerData.DataResources.AddMoney(10, TypeMoney.Diamond);
            double amber = Data.Amber;
            // With 10 diamonds added, the same purchase spends all 10, adds 1800 amber and counts
            // 10 spent diamonds.
            Run("call " + Popups + "NoDiamondsPopup PressNo", "click " + Planet + "/AmbersInfo/storeButton", "click " + element + "/buyButtonComponent");
            Assert.Equal(0, Diamonds);
            Assert.Equal(amber + 1800, Data.Amber);
            Assert.Equal(10, Stats.GetDwSpentDiamonds(false));
        }

        [Fact]
        public void WikiShowsOpenedCreaturesAndTheirDetailAndInfoPopupShowsContinue()
        {
            Start();
            Open();
            Run("click " + Planet + "/Wiki");
            // One of eight creatures is opened at the start. Creature 0 shows 5m in its detail,
            // while the unopened creature 3 shows ??? as its name.
            Assert.Equal("1/8", Text(Popups + "BugsWorldEventWikiPopup/openedText"));
            Run("click " + Popups + "BugsWorldEventWikiPopup/Creature0");
            Assert.Equal("5m", Text(Popups + "WikiDetailPopup/metersText"));
            Run("call " + Popups + "WikiDetailPopup PressNo", "click " + Popups + "BugsWorldEventWikiPopup/Creature3");
            Assert.Equal("???", Text(Popups + "WikiDetailPopup/nameText"));
            // The info button reopens the first-open popup with a continue button instead of the
            // join button.
            Run("call " + Popups + "WikiDetailPopup PressNo", "call " + Popups + "BugsWorldEventWikiPopup PressNo", "click " + Planet + "/Info");
            Assert.True(Shown(Popups + "BugsWorldFirstOpenEventPlanetPopup/continueButton"));
            Assert.False(Shown(Popups + "BugsWorldFirstOpenEventPlanetPopup/joinButton"));
        }

        [Fact]
        public void LeaderboardShowsTheBoardOrItsUnavailablePopup()
        {
            Start();
            Open();
            // The one other score of 5000 ranks above the player's row, so the board has exactly
            // two rows.
            LeaderboardStandIn.AddScore("bw", "other", 5000);
            Run("click " + Planet + "/Leaderboard", "wait 2");
            string board = Popups + "BugsWorldLeaderboardPopup/loadedPanel/";
            Assert.Equal("other", Text(board + "Row1/namePlayerText"));
            Assert.Equal("Player", Text(board + "Row2/namePlayerText"));
            Assert.False(Shown(board + "Row3"));
            // With sign-in off and the board reset, opening the board after a restart shows the
            // unavailable popup. The finally restores sign-in for later tests.
            Environment.SetEnvironmentVariable("GAME_SIGN_IN", "off");
            try
            {
                LeaderboardStandIn.Reset();
                Restart();
                Controller.OpenLeaderboard();
                Assert.True(Shown(Popups + "BugsWorldLeaderboardUnavailablePopup"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("GAME_SIGN_IN", null);
            }
        }

        /// <summary>
        /// Each case puts that many players above the player, so the rank is playersAbove + 1. Rank
        /// 1 pays 150 diamonds, rank 11 pays 5, rank 101 pays 3 and rank 501 pays 0.
        /// </summary>
        [Theory]
        [InlineData(0, 150)]
        [InlineData(10, 5)]
        [InlineData(100, 3)]
        [InlineData(500, 0)]
        public void SeasonRewardFollowsTheRankBracket(int playersAbove, double diamonds)
        {
            Start();
            Open();
            HatchAndMerge();
            for (int i = 0; i < playersAbove; i++)
            {
                // Scores of a million or more beat the 210 points HatchAndMerge gives the player.
                LeaderboardStandIn.AddScore("bw", "p" + i, 1000000 + i);
            }
            PlayerData.Save(true);
            // The clock moves past the season's end after a save. Reward then calls its callback,
            // pays by rank and clears the unrewarded season.
            SetNow(GameHelper.ParseStringDateToTimestamp("2026-03-05"));
            Restart();
            bool called = false;
            Controller.Reward(() => called = true);
            Assert.True(called);
            Assert.Equal(diamonds, Diamonds);
            Assert.Equal((playersAbove + 1).ToString(), Text(Popups + "BugsWorldEndSeasonPopup/rankMedalText"));
            Assert.Null(Data.GetUnrewardedSeason());
        }

        [Fact]
        public void FirstOfferOpensAfterCreatureTwoAndIsBoughtOnlyThroughTheStore()
        {
            Start();
            Open();
            Run("click " + Planet + "/Close");
            Open();
            HatchAndMerge();
            Run("call " + Popups + "BugsWorldEventNewCreaturePopup PressNo");
            Controller.AddLastBug();
            // AddLastBug and this drag give the further merge after which the first offer opens,
            // as the only popup left.
            Run("drag " + Bug + " 0 0", "call " + Popups + "BugsWorldEventNewCreaturePopup PressNo", "wait 2");
            Assert.Equal(1, BasePopup.GetCountPopups);
            Assert.True(Shown(Popups + "BugsWorldFirstOfferPopup"));
            Run("call " + Popups + "BugsWorldFirstOfferPopup PressNo", "wait 1");
            Assert.True(Shown(Planet + "/bugsWorldOfferPurchasesController/offerFirstPurchaseTab"));
            // Clicking the store element before any purchase is set up buys nothing. After
            // SetPurchase names the product, the same click pays 100 diamonds, hides the tab and
            // records the buy.
            Run("click " + Planet + "/bugsWorldOfferPurchasesController/offerFirstPurchaseTab", "click " + Popups + "BugsWorldFirstOfferPopup/storeElem");
            Assert.Equal(0, Diamonds);
            PurchasingStandIn.SetPurchase("bugs_event_first_offer");
            Run("click " + Popups + "BugsWorldFirstOfferPopup/storeElem", "wait 1");
            Assert.Equal(100, Diamonds);
            Assert.False(Shown(Planet + "/bugsWorldOfferPurchasesController/offerFirstPurchaseTab"));
            Assert.True(((BugsWorldStatisticDataWrapper)Stats).GetDwEventFirstOfferBuyStatus());
        }

        [Fact]
        public void SecondOfferOpensOnTheFirstSpendOfTheLastTwoDays()
        {
            // The given day falls in the season's last two days. The first amber spend, an egg
            // bought with 1000 added to the 2000 held, opens the second offer and starts its
            // timer.
            Start("2026-02-28");
            Open();
            Data.AddAmber(1000);
            Run("click " + Planet + "/buyEggButton", "wait 2");
            Assert.True(Shown(Popups + "BugsWorldSecondOfferPopup"));
            Assert.NotNull(TimeController.Instance.GetTimer(TypeTimer.BugEventSecondOfferPurchase));
        }

        [Fact]
        public void ConversionButtonPulsesUntilThePlanetIsOpenedOrItIsTapped()
        {
            Start();
            // After the start popup is closed, the button pulses, so its scale is off one after
            // 3.1 s. A tap stops the pulse, back at scale one.
            Run("call GUI OpenSpaceScreen true", "call " + Popups + "BugsWorldStartEventPopup PressNo", "wait 3.1");
            Assert.NotEqual(Vector3.one, Engine.Find(Conversion).transform.localScale);
            Run("click " + Conversion, "wait 3.1");
            Assert.Equal(Vector3.one, Engine.Find(Conversion).transform.localScale);
        }

        [Fact]
        public void AdCountersAnalyticsAndDebugActions()
        {
            Start();
            Open();
            // Each check counts one ad, so the analytics report 1 interstitial and 1 reward
            // watched among 22 parameters.
            Controller.CheckInterstitial();
            Controller.CheckReward();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            new BugsWorldAnalytics().AddGameEventParamentrsToAmplitude(parameters);
            Assert.Equal(22, parameters.Count);
            Assert.Equal(1, parameters["dw_event_ad_interstitial_watched"]);
            Assert.Equal(1, parameters["dw_event_ad_reward_watched_all_seasons"]);
            Assert.Equal(-1.0, parameters["dw_event_time_after_complete"]);
            Assert.Equal(2, parameters["dw_event_first_creature_count"]);
            // The event's button on the space screen pulses until the planet has been opened, and stops when tapped.
            Run("call GUI OpenSpaceScreen true", "wait 3.1");
            Assert.Equal(Vector3.one, Engine.Find(Conversion).transform.localScale);
            // Only creature 0 is opened and no egg was hatched, so the bug AddLastBug adds is
            // level 0.
            Controller.AddLastBug();
            Assert.Equal(0, Data.GetBugs()[0].Id);
        }
    }
}
