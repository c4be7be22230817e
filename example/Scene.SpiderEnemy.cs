using System.IO;
using System.Linq;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Game;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.OfferPurchase;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup.EndSeason;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Popup.Leaderboard;
using Tools;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scene
    {
        /// <summary>
        /// The SpiderEnemy event: the input module, the planet's game scene (GameController, its creatures, the
        /// zone they live in), the event controller with its rocket platform and the buttons of its popups.
        /// </summary>
        public static void BuildSpiderEnemy(TextWriter output)
        {
            new GameObject("EventSystem").AddComponent<MyStandaloneInputModule>();
            GameObject game = new GameObject("GameController");
            game.AddComponent<CatsLifeZone>();
            GameController gameController = game.AddComponent<GameController>();
            ((Cat)Field(gameController.GetCatController(), "catPrefab")).gameObject.tag = "cat";

            SpiderEnemyEventController controller = new GameObject("SpiderEnemyEventController").AddComponent<SpiderEnemyEventController>();
            Platform platform = controller.GetPlatformInfo().platform;
            platform.transform.position = new Vector3(0f, -2f, 0f);
            Button(((GameObject)Field(platform, "fullState")).transform, "Send", controller.OpenSendMissionPopup);
            Button(((GameObject)Field(platform, "fullState")).transform, "TakeOut", controller.CancelAddingToRocket);
            Button(((GameObject)Field(platform, "inProgressState")).transform, "SpeedUp", controller.OpenSpeedUpPopup);

            // The offer's tab (of the offer's own tab class); tapping it opens the offer.
            SpiderEnemyOfferPurchasesController offers = (SpiderEnemyOfferPurchasesController)Field(controller, "offerPurchasesController");
            Object.DestroyImmediate(((Component)Field(offers, "offerPurchaseTab")).gameObject);
            GameObject tabObject = new GameObject("offerPurchaseTab");
            tabObject.transform.SetParent(offers.transform, false);
            SpiderEnemyOfferTab tab = tabObject.AddComponent<SpiderEnemyOfferTab>();
            tabObject.AddComponent<Button>().onClick.AddListener(tab.OpenOfferPopup);
            SetField(offers, "offerPurchaseTab", tab);

            GuiController gui = GuiController.Instance;
            SpiderEnemyOfferPopup offer = (SpiderEnemyOfferPopup)Field(gui, "spiderEnemyOfferPopupPrefab");
            StoreElem storeElem = (StoreElem)Field(offer, "storeElem");
            SetField(storeElem, "productId", "spider_event_offer");
            SetField(storeElem, "typeMoney", TypeMoney.Diamond);
            SetField(storeElem, "countGoods", 100d);
            storeElem.gameObject.AddComponent<Button>().onClick.AddListener(storeElem.Buy);
            Button(offer, "Close", offer.PressNo);
            SpiderEnemyStartEventPopup start = (SpiderEnemyStartEventPopup)Field(gui, "spiderEnemyStartEventPopupPrefab");
            Button(start, "OK", start.Close);
            SpiderEnemyFirstOpenEventPlanetPopup firstOpen = (SpiderEnemyFirstOpenEventPlanetPopup)Field(gui, "spiderEnemyFirstOpenEventPlanetPopupPrefab");
            Button(firstOpen, "OK", firstOpen.Close);
            SpiderEnemySendRocketPopup sendRocket = (SpiderEnemySendRocketPopup)Field(gui, "spiderEnemySendRocketPopupPrefab");
            Button(sendRocket, "Launch", sendRocket.Launch);
            Button(sendRocket, "Close", sendRocket.PressNo);
            SpiderEnemySpeedUpPopup speedUp = (SpiderEnemySpeedUpPopup)Field(gui, "spiderEnemySpeedUpPopupPrefab");
            Button(speedUp, "Diamonds", speedUp.FinishMission);
            Button(speedUp, "Video", speedUp.Skip30Seconds);
            Button(speedUp, "Close", speedUp.PressNo);
            SpiderEnemyEndMissionPopup endMission = (SpiderEnemyEndMissionPopup)Field(gui, "spiderEnemyEndMissionPopupPrefab");
            Button(endMission, "OK", endMission.Close);
            SpiderEnemyEndSeasonPopup endSeason = (SpiderEnemyEndSeasonPopup)Field(gui, "spiderEnemyEndSeasonPopupPrefab");
            SetField(endSeason, "rewardPictureSprites", BlankSprites("rank", 4));
            SetField(endSeason, "skinPictureSprites", BlankSprites("skin", 2));
            Button(endSeason, "Share", endSeason.PressConfirmShare);
            Button(endSeason, "Next", endSeason.OpenSecondPartPopup);
            Button(endSeason, "OK", endSeason.Close);
            ((GameObject)Field(endSeason, "secondPartPopup")).SetActive(false);

            // The leaderboard shows three rows of the top and the player's own row when out of it.
            SpiderEnemyLeaderboard leaderboard = (SpiderEnemyLeaderboard)Field(gui, "spiderEnemyLeaderboardPrefab");
            LeaderboardItemUI[] rows = new LeaderboardItemUI[3];
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = Child<LeaderboardItemUI>(leaderboard.gameObject, "row" + (i + 1));
            }
            SetField(leaderboard, "generalLeaderboardItems", rows);
            foreach (LeaderboardItemUI item in rows.Append((LeaderboardItemUI)Field(leaderboard, "playerOutLeaderboardItem")))
            {
                SetField(item, "numberOfPlayerText", new[] { Label(item.transform, "rank", "") });
                SetField(item, "onlineStates", new[] { new GameObject("online"), new GameObject("offline") });
                foreach (GameObject state in (GameObject[])Field(item, "onlineStates"))
                {
                    state.transform.SetParent(item.transform, false);
                }
            }
            Button(leaderboard, "Close", leaderboard.PressNo);
            MessagePopup unavailable = (MessagePopup)Field(gui, "worldOfRaptorsLeaderboardUnavailablePrefab");
            Button(unavailable, "OK", unavailable.Close);

            // The enemy's health bar is seen on the space screen.
            GameObject health = new GameObject("SpiderEnemyHealth");
            health.transform.SetParent(((GameObject)Field(gui, "spaceScreen")).transform, false);
            health.AddComponent<SpiderEnemyHealthController>();
        }
    }
}
