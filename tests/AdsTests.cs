/*
 * Drives the game through SceneTest's Run commands at a clock fixed by SetNow, then checks offers,
 * the rewarded chest, gold bubbles, the diamond store, experiments, ad analytics, currency rates
 * and booster indicators through player data and the scene tree. The constructor points the game
 * at temporary files for remote settings and currency rates and sets an ads token, so ads count as
 * ready unless a test clears it. Later times are reached with Restart(double), which moves the
 * clock, clears the helpers' static models and starts the game again. A test calls
 * PlayerData.Save(true) first when its progress must survive that restart.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using Controllers;
using CoreScripts.PlayerData;
using Dordevel;
using Enums;
using Tools;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Ads, experiments and shop, from the start: rewarded ads through the ads stand-in, a fixed "now".</summary>
    public class AdsTests : SceneTest
    {
        /// <summary>
        /// The fixed clock every test starts at; restarts add offsets in seconds to it, such as 8 *
        /// 3600 for eight hours.
        /// </summary>
        private const double Now = 1893456000; // 2030-01-01
        private const string Popups = "GUI/popups/";
        private const string Store = Popups + "StoreDiamondPopup/";
        private const string OpenStore = "call GUI OpenStoreEvent BugsWorld";
        private const string Cats = "GameController/catController/";

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from these environment
        /// settings, the fixed clock and cleared helpers.
        /// </summary>
        public AdsTests()
        {
            Environment.SetEnvironmentVariable("GAME_UNITY_ADS_TOKEN", "1234567");
            // This file holds settings version 1. The experiments test shows that with no file
            // each experiment is off, and with version 3 each one is active.
            Environment.SetEnvironmentVariable("GAME_REMOTE_SETTINGS", Path("remote.json", "{\"SettingsVersion\": 1}"));
            // Rates of 1.1 USD and 4.4 PLN make 44 PLN worth 44 / 4.4 × 1.1 = 11 USD, the value
            // the currency test expects.
            Environment.SetEnvironmentVariable("GAME_CURRENCY_URL", WriteFile("rates.json", "{\"rates\": {\"USD\": 1.1, \"PLN\": 4.4}}") + "?date=");
            SetNow(Now);
            ResetHelpers();
        }

        /// <summary>The helpers keep their model for the whole run (the process); a test's start is a new run.</summary>
        private static void ResetHelpers()
        {
            foreach (Type helper in new[] { typeof(RewardAdsHelper), typeof(SpaceAndDiamondHelper) })
            {
                // Nulls the private static field named model through reflection. If that field is
                // renamed, GetField returns null and this line throws NullReferenceException,
                // failing every test at construction.
                helper.GetField("model", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }


        [Fact]
        public void UpgradeOfferReplacesTheCreatureByTheNextOne()
        {
            StartGame();
            CreateCats(0, 8);
            // The 90 s wait gets past the first 85 s of the run, in which no upgrade offer is
            // made.
            Run("wait 90", "call Offers ShowUpgradeCreatureButton " + Cats + "Creature3", "click " + Cats + "Creature3/upgradeButton",
                "call " + Popups + "UpgradeCreaturePopup ShowVA", "wait 3", "call " + Popups + "UpgradeCreaturePopup ClosePopup");

            // CreateCats made one creature of each id from 0 to 8. The upgraded creature 3
            // therefore leaves none of id 3 and a second one of id 4.
            Assert.Equal(0, Count(3));
            Assert.Equal(2, Count(4));
            Assert.Null(Engine.Find(Popups + "UpgradeCreaturePopup"));
        }

        [Fact]
        public void UpgradeOfferKeepsToItsCreaturesAndCooldown()
        {
            StartGame();
            CreateCats(0, 8);
            Assert.False(Offer("Creature3")); // not in the run's first 85 s
            Run("wait 85");
            Assert.False(Offer("Creature8")); // the newest opened creature
            Assert.False(Offer("Creature6")); // another region
            Assert.True(Offer("Creature3"));
            Assert.False(Offer("Creature2")); // 60 to 120 s until the next offer
            // 121 s is past the longest 120 s gap, so the next offer is due whatever gap was
            // drawn.
            Run("wait 121");
            Assert.True(Offer("Creature2"));
        }

        [Fact]
        public void ChestFliesOnceUnlockedAndItsAdPays()
        {
            StartGame();
            Run("wait 5");
            Assert.False(Chest.IsActiveChest); // the first session's chest waits for a creature 4 and a 3
            Progress();
            Run("wait 1");
            Assert.True(Chest.IsActiveChest);

            // Counted before the reward, so a creature reward shows as a larger count in the check
            // below, beside coin or diamond rewards.
            int creatures = PlayerData.DataPlanets.GetCurrentPlanet.PlanetResourceData.GetCreatures().Length;
            Run("click Chest", "call " + Popups + "VAChestPopup ShowVA", "wait 1");
            Assert.False(Chest.IsActiveChest);
            Assert.StartsWith("+", Engine.Find(Popups + "VAChestPopup/rewardText").GetComponent<UnityEngine.UI.Text>().text);
            Assert.True(Money(TypeMoney.Coin) > 0 || Money(TypeMoney.Diamond) > 0 || PlayerData.DataPlanets.GetCurrentPlanet.PlanetResourceData.GetCreatures().Length > creatures);

            // Waits in 1 s steps for the next flight and gives up after 320 s. The range leaves a
            // second of slack around 180 and 300 s.
            int seconds = 0;
            while (!Chest.IsActiveChest && seconds < 320)
            {
                Run("wait 1");
                seconds++;
            }
            Assert.InRange(seconds, 179, 301); // the next flight 3 to 5 minutes later

            // A player with only creature 4 opened: the chest's creature (the roll of seed 8) is creature 0, none below.
            File.Delete(System.IO.Path.Combine(Folder, "persistent", "PlayerData.json"));
            // With the save deleted, the restart is a new player. The seed is set only for this
            // start and cleared straight after, so it reaches no other start.
            Environment.SetEnvironmentVariable("GAME_RANDOM_SEED", "8");
            base.Restart();
            Environment.SetEnvironmentVariable("GAME_RANDOM_SEED", null);
            Run("call GameController CreateCat 4", "call GameController CreateCat 4", "wait 1", "click Chest", "call " + Popups + "VAChestPopup ShowVA", "wait 1");
            Assert.Equal(1, Count(0));
        }

        [Fact]
        public void GoldBubbleGivesItsRegionsCreatureAfterTheWarningOnce()
        {
            StartGame();
            // Declining the ads warning gives nothing, so the count of creature 6 stays 0.
            // Accepting pays one creature 6 and closes the bubble popup.
            Run("call Offers OpenGoldBubble 1", "call " + Popups + "GoldBubbleFreeCreaturePopup GetCreature", "call " + Popups + "AdsWarningPopup PressNo", "wait 1");
            Assert.Equal(0, Count(6));
            Run("call " + Popups + "GoldBubbleFreeCreaturePopup GetCreature", "call " + Popups + "AdsWarningPopup PressYes", "wait 1");
            Assert.Equal(1, Count(6));
            Assert.Null(Engine.Find(Popups + "GoldBubbleFreeCreaturePopup"));

            // The warning shows only the first time. The second bubble's ad runs with no warning
            // popup, and its creature 12 arrives a second later.
            Run("call Offers OpenGoldBubble 2", "call " + Popups + "GoldBubbleFreeCreaturePopup GetCreature");
            Assert.Null(Engine.Find(Popups + "AdsWarningPopup"));
            Run("wait 1");
            Assert.Equal(1, Count(12));
        }


        [Fact]
        public void ShopGivesAFreeDiamondAndAFreeChestOnceTheExperimentAllows()
        {
            StartGame();
            // Before Progress unlocks the shop offers, the store is built without the free diamond
            // element.
            Run(OpenStore);
            Assert.Null(Engine.Find(Store + "freeDiamondShopElement"));
            Progress();
            // PressNo closes the store, so reopening builds it again with the offers Progress
            // unlocked. Taking the free diamond raises diamonds from 0 to 1.
            Run("call " + Popups + "StoreDiamondPopup PressNo", OpenStore, "call " + Store + "freeDiamondShopElement TakeDiamond");
            Assert.Equal(1, Money(TypeMoney.Diamond));
            Assert.Contains("+1 Diamond", Run("show " + Popups + "TakeDiamondGoodsPopup"));

            // The chest pays coins or more diamonds, so either check may pass. After 2 s both
            // taken elements are gone from the store.
            Run("call " + Store + "freeChestShopElement TakeChest");
            Assert.True(Money(TypeMoney.Coin) > 0 || Money(TypeMoney.Diamond) > 1);
            Assert.NotNull(Engine.Find(Popups + "TakeFreeChestGoodsPopup"));
            Run("wait 2");
            Assert.Null(Engine.Find(Store + "freeDiamondShopElement"));
            Assert.Null(Engine.Find(Store + "freeChestShopElement"));
        }

        [Fact]
        public void FreeDiamondComesBackAfterEightHours()
        {
            StartGame();
            Progress();
            Run(OpenStore, "call " + Store + "freeDiamondShopElement TakeDiamond");
            // Saving first carries the taken diamond's timer into the restarted game.
            PlayerData.Save(true);
            Restart(Now + 8 * 3600 - 60); // the timer began a second after Now
            // A minute before the eight hours end, the element is still missing; a minute after,
            // the next restart shows it again.
            Assert.Null(Engine.Find(Store + "freeDiamondShopElement"));
            Restart(Now + 8 * 3600 + 60);
            Assert.NotNull(Engine.Find(Store + "freeDiamondShopElement"));
        }

        [Fact]
        public void NextFreeChestLocksFourHoursAndEachAdSkipsThirtyMinutes()
        {
            StartGame();
            Progress();
            Run(OpenStore, "call " + Store + "freeChestShopElement TakeChest");
            PlayerData.Save(true);
            // A day and a minute after the take, the take button is hidden and 4 h of lock remain.
            // The 5 s margin covers seconds used by the restart and its waits.
            Restart(Now + 24 * 3600 + 60);
            Assert.Null(Engine.Find(Store + "freeChestShopElement/takeButton"));
            Assert.InRange(LockLeft(), 4 * 3600 - 5, 4 * 3600);
            double diamonds = Money(TypeMoney.Diamond);
            // TakeChest while locked pays nothing, so the diamond count is unchanged.
            Run("call " + Store + "freeChestShopElement TakeChest");
            Assert.Equal(diamonds, Money(TypeMoney.Diamond));

            // Each skip ad removes 30 minutes. The first skip asks through the ads warning and
            // takes 4 h down to 3.5 h. The second asks no more and leaves 3 h.
            Run("click " + Store + "freeChestShopElement/skipTimeButton", "call " + Popups + "AdsWarningPopup PressYes", "wait 1");
            Assert.InRange(LockLeft(), 3.5 * 3600 - 5, 3.5 * 3600);
            Run("click " + Store + "freeChestShopElement/skipTimeButton", "wait 1");
            Assert.Null(Engine.Find(Popups + "AdsWarningPopup"));
            Assert.InRange(LockLeft(), 3 * 3600 - 5, 3 * 3600);
        }


        [Fact]
        public void ExperimentsTurnOnWithTheRemoteSettingsVersionAndKeepTheBubbleFlags()
        {
            // With no remote settings file, every experiment reports off. Version 3 in a restart
            // turns all three active.
            Environment.SetEnvironmentVariable("GAME_REMOTE_SETTINGS", null);
            StartGame();
            Assert.Equal("RewardAds=off, SpaceAndDiamond=off, UnlimitedAds=off", Run("call Offers Experiments").Trim());
            Environment.SetEnvironmentVariable("GAME_REMOTE_SETTINGS", Path("remote.json", "{\"SettingsVersion\": 3}"));
            Restart(Now);
            Assert.Equal("RewardAds=active, SpaceAndDiamond=active, UnlimitedAds=active", Run("call Offers Experiments").Trim());

            // The flags are saved and restarted to show that they persist per pair of numbers: (0,
            // 1) was set and reads true, while (0, 2) was not set and reads false.
            SpaceAndDiamondHelper.SetCanGetCreatureFromBubble(true, 0, 1);
            SpaceAndDiamondHelper.SetCanSkipBubbleTimer(true, 4, 3);
            PlayerData.Save(true);
            Restart(Now);
            Assert.True(SpaceAndDiamondHelper.CanGetCreatureFromBubble(0, 1));
            Assert.False(SpaceAndDiamondHelper.CanGetCreatureFromBubble(0, 2));
            Assert.True(SpaceAndDiamondHelper.CanSkipBubbleTimer(4, 3));
        }

        [Fact]
        public void RewardedAdsCountIntoDayPeriodsOnceTimeIsSynced()
        {
            // With the time source off, the start has no synced time. The ad counted here goes
            // into no day period, as the missing day_1 entry shows.
            Environment.SetEnvironmentVariable("GAME_TIME_SOURCE", "off");
            StartGame();
            PlayerData.DataVideoAds.CountShowedAd(TypeAdWarning.MoneyBox);
            Assert.DoesNotContain("ad_reward_x2coins_startpopup_day_1=1", Run("call Offers SendAnalytics"));
            PlayerData.Save(true);

            // After this restart time is synced. One ad on the first day gives day_1=1, and two
            // ads on the third day give day_3=2.
            Restart(Now);
            PlayerData.DataVideoAds.CountShowedAd(TypeAdWarning.MoneyBox);
            PlayerData.Save(true);
            Restart(Now + 2 * 86400); // day 3: the period of days 2 and 3
            PlayerData.DataVideoAds.CountShowedAd(TypeAdWarning.MoneyBox);
            PlayerData.DataVideoAds.CountShowedAd(TypeAdWarning.MoneyBox);
            string parameters = Run("call Offers SendAnalytics");
            Assert.Contains("ad_reward_x2coins_startpopup_day_1=1,", parameters);
            Assert.Contains("ad_reward_x2coins_startpopup_day_3=2,", parameters);
            Assert.Equal(25, parameters.Split(", ad_reward_").Length - 1); // five periods of five kinds
        }

        [Fact]
        public void AnAdPlacementGetsAnInterstitialOnceAdsAreReady()
        {
            StartGame();
            // The ads token set in the constructor makes ads ready, so the placement gets an
            // interstitial.
            Assert.Equal("True", Run("call Offers ShowInterstitialAd").Trim());
        }

        [Fact]
        public void WithoutATokenNoAdIsReadyAndNothingIsPaid()
        {
            // Cleared before StartGame, so the ads plugin never loads. There is no interstitial,
            // no gold bubble creature even after PressYes, no reward showing, and no chest flight
            // after Progress.
            Environment.SetEnvironmentVariable("GAME_UNITY_ADS_TOKEN", null);
            StartGame();
            Assert.False(DordevelLocator.getPlugin().IsRewardedVideoLoaded);
            Assert.Equal("False", Run("call Offers ShowInterstitialAd").Trim());
            Run("call Offers OpenGoldBubble 1", "call " + Popups + "GoldBubbleFreeCreaturePopup GetCreature", "call " + Popups + "AdsWarningPopup PressYes", "wait 1");
            Assert.Equal(0, Count(6));
            Assert.False(PlayerData.IsRewardShowing);
            Progress();
            Run("wait 5");
            Assert.False(Chest.IsActiveChest);
        }

        [Fact]
        public void CurrencyRatesLoadAfterTheFirstTimeSync()
        {
            // Clears the converter's static rates and runs its private Init again, so rates loaded
            // by an earlier test in the process cannot answer here.
            typeof(CurrencyConverter).GetField("currencyValues", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(CurrencyConverter).GetMethod("Init", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Environment.SetEnvironmentVariable("GAME_TIME_SOURCE", "off");
            StartGame();
            // Before a time sync no rates load, and a conversion returns 0.
            Assert.Equal("0", Run("wait 1", "call Offers ConvertToUSD PLN 44").Trim());

            // An answer with no rates, an error, is asked again until the rates come.
            WriteFile("rates.json", "{\"error\": {\"code\": 101}}");
            // The error answer stores no rates, so the conversion stays 0. After the file is
            // rewritten with rates, the request a second later succeeds: 44 PLN / 4.4 × 1.1 = 11.
            Restart(Now);
            Assert.Equal("0", Run("wait 1", "call Offers ConvertToUSD PLN 44").Trim());
            WriteFile("rates.json", "{\"rates\": {\"USD\": 1.1, \"PLN\": 4.4}}");
            Assert.Equal(11, double.Parse(Run("wait 1", "call Offers ConvertToUSD PLN 44"), CultureInfo.InvariantCulture), 6);
            // A currency missing from the rates converts to 0.
            Assert.Equal("0", Run("call Offers ConvertToUSD XYZ 44").Trim());
        }

        [Fact]
        public void BoosterIndicatorCountsDownMarkedAndHidesWhenItEnds()
        {
            StartGame();
            // A 90 s DoubleCoins booster shows 01:29 at once, with its highlight at full alpha and
            // faded out by 3 s. Only the started booster gets an indicator, and it is removed
            // after 87 more seconds, 90 in all.
            Run("call Boosters StartBooster DoubleCoins 90");
            Assert.Equal(1f, Engine.Find("Boosters/DoubleCoinsIndicator/highlightImage").GetComponent<CanvasGroup>().alpha);
            Assert.Equal("01:29", Engine.Find("Boosters/DoubleCoinsIndicator/timerText").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Null(Engine.Find("Boosters/DoubleSpawnIndicator"));
            Run("wait 3");
            Assert.Equal(0f, Engine.Find("Boosters/DoubleCoinsIndicator/highlightImage").GetComponent<CanvasGroup>().alpha);
            Run("wait 87");
            Assert.Null(Engine.Find("Boosters/DoubleCoinsIndicator"));
        }

        private string Path(string name, string text)
        {
            // Gives WriteFile's result as a local path through Uri.LocalPath, for the remote
            // settings. The currency URL, by contrast, uses WriteFile's result as written.
            return new Uri(WriteFile(name, text)).LocalPath;
        }

        /// <summary>Planet 0 with creatures 0 to 8 opened, then two creatures 3 merged: the shop and the chest unlock.</summary>
        private void Progress()
        {
            CreateCats(0, 8);
            Run("call GameController CreateCat 3", "call GameController CreateCat 3", "drag " + Cats + "Creature3 0 0");
        }

        private void CreateCats(int from, int to)
        {
            for (int id = from; id <= to; id++)
            {
                Run("call GameController CreateCat " + id);
            }
        }

        /// <summary>The upgrade offer's check for a creature: whether its upgrade button shows.</summary>
        private bool Offer(string creature)
        {
            Run("call Offers ShowUpgradeCreatureButton " + Cats + creature);
            return Engine.Find(Cats + creature + "/upgradeButton") != null;
        }

        private static GuiScripts.Experimental.VAChestGameObject Chest => GuiScripts.Experimental.VAChestGameObject.Instance;

        /// <summary>Closes the game (after its last save) and starts it again at the given time, with the diamond store open.</summary>
        private void Restart(double now)
        {
            SetNow(now);
            // The helpers are cleared before the new start, so they load their model from the
            // saved data instead of keeping the earlier run's.
            ResetHelpers();
            Restart();
            Run("wait 1", OpenStore);
        }

        private static double LockLeft()
        {
            // Seconds left on the free chest lock timer, read from the current game's
            // TimeController.
            return TimeController.Instance.GetTimeLeft(TimeController.Instance.GetTimer(TypeTimer.FreeChestLockTimer));
        }

        private static int Count(int id)
        {
            // How many creatures of that id the current planet holds.
            return PlayerData.DataPlanets.GetCurrentPlanet.PlanetResourceData.GetCountCreaturesById(id);
        }

        private static double Money(TypeMoney type)
        {
            return PlayerData.DataResources.GetMoney(type);
        }
    }
}
