using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Controllers;
using CoreScripts.PlayerData;
using Dordevel;
using Enums;
using ExperimentsSystemScripts;
using GuiScripts.Boosters;
using GameEventSystem.Core.Analytics;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Analytics;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Analytics;
using GuiScripts.Experimental;
using Tools;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scene
    {
        /// <summary>
        /// The scene's objects for ads, experiments and shop: the ads plugin's network, the tutorial, the flying
        /// chest, the diamond store's free diamond and free chest, the boosters with an indicator, and the game's callers
        /// of the ad offers that the repo lacks (Offers).
        /// </summary>
        public static void BuildAds(TextWriter output)
        {
            new GameObject("Ads").AddComponent<UnityNetwork>();
            new GameObject("Tutorial").AddComponent<TutorialController>();

            VAChestGameObject chest = new GameObject("Chest").AddComponent<VAChestGameObject>();
            SetField(chest, "positionLeftX", -6f);
            SetField(chest, "positionRightX", 6f);
            SetField(chest, "positionLeftY", 2f);
            SetField(chest, "positionRightY", 3f);
            SetField(chest, "timeMove", 1f);
            SetField(chest, "timePause", 2f);
            chest.transform.localPosition = new Vector3(-6f, 2f, 0f);

            // The diamond store's free diamond and free chest: hidden until the store's Init shows them.
            StoreDiamondPopup store = (StoreDiamondPopup)Field(GuiController.Instance, "storeDiamondPopupPrefab");
            FreeDiamondShopElement diamond = (FreeDiamondShopElement)Field(store, "freeDiamondShopElement");
            diamond.gameObject.SetActive(false);
            FreeChestShopElement freeChest = (FreeChestShopElement)Field(store, "freeChestShopElement");
            freeChest.gameObject.SetActive(false);
            AdsButton((GameObject)Field(freeChest, "takeButton"), freeChest.TakeChest);
            AdsButton((GameObject)Field(freeChest, "skipTimeButton"), freeChest.SkipTime);
            // The lock's countdown sits in a panel of its own, which the element shows and hides.
            Text timerText = (Text)Field(freeChest, "timerText");
            GameObject timerPanel = new GameObject("timer");
            timerPanel.transform.SetParent(freeChest.transform, false);
            timerText.transform.SetParent(timerPanel.transform, false);

            BoostersController boosters = new GameObject("Boosters").AddComponent<BoostersController>();
            foreach (TypeBooster type in Enum.GetValues(typeof(TypeBooster)))
            {
                GameObject indicatorObject = new GameObject(type + "Indicator");
                indicatorObject.SetActive(false);
                indicatorObject.transform.SetParent(boosters.transform, false);
                BoosterIndicator indicator = indicatorObject.AddComponent<BoosterIndicator>();
                SetField(indicator, "boosterType", type);
                indicatorObject.SetActive(true);
            }

            // The popups' arrays that their prefabs hold.
            VAChestPopup chestPopup = (VAChestPopup)Field(GuiController.Instance, "vAChestPopupPrefab");
            SetField(chestPopup, "mainRewardsTexts", new[] { "coins", "diamonds", "creature" }.Select(name => Label(chestPopup.transform, name, "")).ToArray());
            SetField(chestPopup, "rewardSprites", new[] { AdsSprite("coins"), AdsSprite("diamonds") });
            GoldBubbleFreeCreaturePopup bubblePopup = (GoldBubbleFreeCreaturePopup)Field(GuiController.Instance, "goldBubbleFreeCreaturePopupPrefab");
            SetField(bubblePopup, "bubbleSprites", new[] { AdsSprite("bubble1"), AdsSprite("bubble2"), AdsSprite("bubble3") });

            new GameObject("Offers").AddComponent<Offers>();
        }

        private static void AdsButton(GameObject target, UnityEngine.Events.UnityAction action)
        {
            target.AddComponent<Button>().onClick.AddListener(action);
        }

        private static Sprite AdsSprite(string name)
        {
            Sprite sprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
            sprite.name = name;
            return sprite;
        }
    }

    /// <summary>
    /// Plays the game's code that calls the ad offers and reads their results, which the repo lacks: the
    /// creatures' offer checks, the gold bubble, the analytics sender, an interstitial ad placement and a price in the store.
    /// </summary>
    public class Offers : MonoBehaviour
    {
        /// <summary>The rewarded upgrade offer's check for the creature at the path.</summary>
        public void ShowUpgradeCreatureButton(string creaturePath)
        {
            RewardAdsHelper.ShowUpgradeCreatureButton(Creature(creaturePath));
        }

        public void ShowUpgradePopup(float probability, string creaturePath)
        {
            SpaceAndDiamondHelper.ShowUpgradePopup(probability, Creature(creaturePath));
        }

        /// <summary>A tap on a region's gold bubble: its free creature is the region's first one.</summary>
        public void OpenGoldBubble(int idRegion)
        {
            GuiController.Instance.OpenGoldBubbleFreeCreaturePopup(idRegion, region => GameController.Instance.CreateCat(region * CreaturesDB.CreaturesInRegion, CatsLifeZone.GetRandomVector2));
        }

        public string Experiments()
        {
            return string.Join(", ", new[] { ExperimentName.RewardAds, ExperimentName.SpaceAndDiamond, ExperimentName.UnlimitedAds }
                .Select(name => name + "=" + (ExperimentsSystem.IsExperimentActive(name) ? "active" : "off")));
        }

        /// <summary>
        /// The game's analytics sender: prints what the events' analytics (IAnalytics: dw_event_*, se_*) and the
        /// rewarded-ad statistics (ad_reward_*_day_N) add to a report.
        /// </summary>
        public string SendAnalytics()
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            foreach (IAnalytics analytics in new IAnalytics[] { new BugsWorldAnalytics(), new SpiderEnemyAnalytics() })
            {
                analytics.AddGameEventParamentrsToAmplitude(parameters);
            }
            PlayerData.DataStatistic.RewardAdsAnalytics.AddGameEventParamentrsToAmplitude(parameters);
            return string.Join(", ", parameters.Select(pair => pair.Key + "=" + pair.Value));
        }

        /// <summary>One of the game's ad placements: asks the ads plugin for an interstitial, and says whether one was ready.</summary>
        public bool ShowInterstitialAd()
        {
            bool ready = DordevelLocator.getPlugin().IsInterstitialLoaded;
            DordevelLocator.getPlugin().ShowInterstitialAd();
            return ready;
        }

        public double ConvertToUSD(string currencyCode, double price)
        {
            return CurrencyConverter.ConvertToUSD(currencyCode, price);
        }

        private static Cat Creature(string path)
        {
            return Engine.Find(path).GetComponent<Cat>();
        }
    }
}
