/*
 * Extends Scene with the BugsWorld event. BuildBugsWorld takes the objects held in the planet
 * controller's fields and names them. It also gives them sprite renderers and a collider, and
 * hooks Button onClick listeners to the controller's public methods, so a click command on them
 * reaches game code. BuildBugsWorldPopups does the same for the popup prefabs that
 * GuiController.Instance holds, filling their creature, leaderboard and store arrays. Small
 * helpers each prepare one piece: a rendering's skin, a panel, a leaderboard row, an offer tab and
 * an offer's product.
 */
using System.Collections.Generic;
using System.IO;
using GameEventSystem.GameEvents.BugsWorld.Scripts;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Game;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Managers;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Popup;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.EndSeason;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.Leaderboard;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.NewCreature;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.Store;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.Wiki;
using GameEventSystem.GameEvents.BugsWorld.Scripts.UI;
using GameEventSystem.GameEvents.BugsWorld.UI;
using GameEventSystem.Shared;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scene
    {
        /// <summary>
        /// The BugsWorld event planet (root BugsWorldEventController, 1 unit below the screen's centre): its pool
        /// and the prefabs it instantiates, the amber panel, the egg button, the offer tabs and the planet's buttons;
        /// the event's conversion button on the space screen; and what the event's popup prefabs hold beyond what
        /// the stand-in fills. The planet is hidden until opened.
        /// </summary>
        public static void BuildBugsWorld(TextWriter output)
        {
            // The planet stays active while it is built, so Unity runs the Awake of each component
            // as it is added; it is hidden only at the end.
            GameObject planet = new GameObject("BugsWorldEventController");
            planet.transform.position = new Vector3(0, -1, 0);
            BugsWorldEventController controller = planet.AddComponent<BugsWorldEventController>();

            // The pool's prefabs get names because command paths find objects by name.
            BugsWorldPool pool = (BugsWorldPool)Field(controller, "pool");
            Bug bug = (Bug)Field(pool, "bugPrefab");
            bug.name = "Bug";
            Skin((BugRenderingLogic)Field(bug, "bugRenderingLogic"));
            // The bug's collider sits on the bug beside its tap logic, so that the camera's raycaster hands it the pointer.
            Object.DestroyImmediate(((Component)Field(bug, "collider")).gameObject);
            // The new collider also replaces the bug's collider reference, so the bug's code uses
            // the one on its own object. DestroyImmediate has already removed the old object, so
            // no second collider remains.
            SetField(bug, "collider", bug.gameObject.AddComponent<CircleCollider2D>());
            // The egg gets a skin the way the bug does; the amber prefab only needs a name.
            CoconeEgg egg = (CoconeEgg)Field(pool, "eggPrefab");
            egg.name = "Egg";
            Skin((BugRenderingLogic)Field(egg, "eggRenderingLogic"));
            ((CoinObjectScript)Field(pool, "amberObjectPrefab")).name = "Amber";

            BuyEggButton buyEgg = (BuyEggButton)Field(controller, "buyEggButton");
            // Commands' click needs a pointer handler on the object; a Button supplies one and
            // forwards the click to TryBuyEgg.
            buyEgg.gameObject.AddComponent<Button>().onClick.AddListener(buyEgg.TryBuyEgg);
            BugsWorldOfferPurchasesController offers = (BugsWorldOfferPurchasesController)Field(controller, "bugsWorldOfferPurchasesController");
            // Each offer tab is rebuilt as its own tab class; see OfferTab.
            OfferTab<BugsWorldFirstOfferTab>(offers, "offerFirstPurchaseTab");
            OfferTab<BugsWorldSecondOfferTab>(offers, "offerSecondPurchaseTab");

            // Both store buttons in the amber panel open the same amber store.
            AmbersInfo ambersInfo = Child<AmbersInfo>(planet, "AmbersInfo");
            ((Button)Field(ambersInfo, "storeButton")).onClick.AddListener(controller.OpenAmberStore);
            ((Button)Field(ambersInfo, "storeButton2")).onClick.AddListener(controller.OpenAmberStore);
            CompliteEvolutionChecker evolution = Child<CompliteEvolutionChecker>(planet, "Evolution");
            ((GameObject)Field(evolution, "rebuildPlanetButton")).AddComponent<Button>().onClick.AddListener(controller.ResetEvolution);
            // The planet's own buttons: Close calls ClosePlanet, and the other three call the
            // controller's Open methods.
            Button(controller, "Wiki", controller.OpenWiki);
            Button(controller, "Info", controller.OpenInfoPopup);
            Button(controller, "Leaderboard", controller.OpenLeaderboard);
            Button(controller, "Close", controller.ClosePlanet);

            // On the space screen, the event's button pulses until the player first opens the planet.
            GameObject conversion = Child(((GameObject)Field(GuiController.Instance, "spaceScreen")).transform, "BugsWorldConversionButton");
            conversion.AddComponent<ConversionButton>();
            conversion.AddComponent<ConversionButtonManager>();

            BuildBugsWorldPopups();
            // The planet is hidden only after every child and popup has its references and
            // listeners.
            planet.SetActive(false);
        }

        private static void BuildBugsWorldPopups()
        {
            GuiController gui = GuiController.Instance;
            // The first-open popup's join and continue buttons both call PressNo.
            BugsWorldStartEventPopup firstOpen = (BugsWorldStartEventPopup)Field(gui, "bugsWorldFirstOpenEventPlanetPopupPrefab");
            ((GameObject)Field(firstOpen, "joinButton")).AddComponent<Button>().onClick.AddListener(firstOpen.PressNo);
            ((GameObject)Field(firstOpen, "continueButton")).AddComponent<Button>().onClick.AddListener(firstOpen.PressNo);

            BugsWorldNewCreaturePopup newCreature = (BugsWorldNewCreaturePopup)Field(gui, "bugsWorldEventNewCreaturePopupPrefab");
            CreatureScrollItem[] scroll = new CreatureScrollItem[8];
            BugsWorldWikiCreature[] wiki = new BugsWorldWikiCreature[8];
            BugsWorldWikiPopup wikiPopup = (BugsWorldWikiPopup)Field(gui, "bugsWorldEventWikiPopupPrefab");
            // Eight creatures, ids 0 to 7. Each index makes Creature{i} under both the
            // new-creature popup and the wiki, and a wiki cell's creatureId equals its index, so
            // Creature3 gets 3.
            for (int i = 0; i < 8; i++)
            {
                scroll[i] = Child<CreatureScrollItem>(newCreature.gameObject, "Creature" + i);
                wiki[i] = Child<BugsWorldWikiCreature>(wikiPopup.gameObject, "Creature" + i);
                SetField(wiki[i], "creatureId", i);
            }
            // The arrays are stored only once they are full, in index order.
            SetField(newCreature, "scrollItems", scroll);
            SetField(wikiPopup, "creatures", wiki);

            // The collected popup's video button calls TakeX2Coins.
            BugsWorldStartCollectedPopup collected = (BugsWorldStartCollectedPopup)Field(gui, "bugsWorldStartCollectedPopupPrefab");
            ((Button)Field(collected, "videoButton")).onClick.AddListener(collected.TakeX2Coins);
            // The end-event popup's two share previews and the end-season preview each take the
            // single sprite of a fresh BlankSprites array.
            BugsWorldEndEventPopup endEvent = (BugsWorldEndEventPopup)Field(gui, "bugsWorldEndEventPopupPrefab");
            ((Image)Field(endEvent, "shareImageSmallPreview")).sprite = BlankSprites("SharePicture", 1)[0];
            ((Image)Field(endEvent, "shareImageBigPreview")).sprite = BlankSprites("SharePicture", 1)[0];
            BugsWorldEndSeasonPopup endSeason = (BugsWorldEndSeasonPopup)Field(gui, "bugsWorldEndSeasonPopupPrefab");
            ((Image)Field(endSeason, "shareImagePreview")).sprite = BlankSprites("SharePicture", 1)[0];
            // Four sprites each go to the unique rewards and the reward pictures.
            SetField(endSeason, "uniqueRewardsSprites", BlankSprites("UniqueReward", 4));
            SetField(endSeason, "rewardPictureSprites", BlankSprites("RewardPicture", 4));
            // The reward image and the diamonds text each move into a panel of their own; see
            // InPanel.
            InPanel(((Image)Field(endSeason, "uniqueRewardImage")).transform, "UniqueRewardPanel");
            InPanel(((Text)Field(endSeason, "diamondsText")).transform, "DiamondsPanel");

            BugsWorldLeaderboardPopup leaderboard = (BugsWorldLeaderboardPopup)Field(gui, "bugsWorldLeaderboardPopupPrefab");
            GameObject loaded = (GameObject)Field(leaderboard, "loadedPanel");
            // Five rows, Row1 to Row5, sit under the loaded panel, and row i is stored at index i
            // - 1.
            LeaderboardItemUI[] rows = new LeaderboardItemUI[5];
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = LeaderboardRow(Child<LeaderboardItemUI>(loaded, "Row" + (i + 1)));
            }
            SetField(leaderboard, "generalLeaderboardItems", rows);
            // The playerOutLeaderboardItem row is prepared like the five and then moved under the
            // loaded panel, keeping its local position.
            LeaderboardRow((LeaderboardItemUI)Field(leaderboard, "playerOutLeaderboardItem")).transform.SetParent(loaded.transform, false);

            BugsWorldStoreContainer container = (BugsWorldStoreContainer)Field(Field(gui, "storeDiamondPopupPrefab"), "bugsWorldStoreContainer");
            // Each pair is {diamondPrice, factor}: {30, 7200} makes the child Amber30 with
            // diamondPrice 30 and factor 7200.
            int[][] goods = { new[] { 10, 1800 }, new[] { 30, 7200 }, new[] { 100, 28800 } };
            // Elements are appended to the container's own list, after any entries it already has.
            List<BugsWorldStoreElement> elements = (List<BugsWorldStoreElement>)Field(container, "shopElements");
            foreach (int[] good in goods)
            {
                // Each element's buy button is hooked to its Select before the element joins the
                // list.
                BugsWorldStoreElement element = Child<BugsWorldStoreElement>(container.gameObject, "Amber" + good[0]);
                SetField(element, "diamondPrice", good[0]);
                SetField(element, "factor", good[1]);
                ((Button)Field(element, "buyButtonComponent")).onClick.AddListener(element.Select);
                elements.Add(element);
            }

            // The first offer's product gives 100 diamonds and the second 50, each under its own
            // product id.
            OfferProduct((BugsWorldFirstOfferPopup)Field(gui, "bugsWorldFirstOfferPopupPrefab"), "bugs_event_first_offer", 100);
            OfferProduct((BugsWorldSecondOfferPopup)Field(gui, "bugsWorldSecondOfferPopupPrefab"), "bugs_event_second_offer", 50);
        }

        /// <summary>A creature's or egg's picture: a sprite renderer, blank like the rest of the missing art.</summary>
        private static void Skin(BugRenderingLogic rendering)
        {
            // The rendering's skin field gets a SpriteRenderer child named skin on the rendering's
            // own object.
            SetField(rendering, "skin", Child<SpriteRenderer>(rendering.gameObject, "skin"));
        }

        /// <summary>Puts an object into a panel of its own, where the popup shows and hides the whole panel.</summary>
        private static void InPanel(Transform item, string panelName)
        {
            // The panel hangs under the item's former parent, so the item keeps its place in the
            // tree one level deeper; passing false keeps its local position.
            Transform panel = Child(item.parent, panelName).transform;
            item.SetParent(panel, false);
        }

        private static LeaderboardItemUI LeaderboardRow(LeaderboardItemUI row)
        {
            // The row's arrays get one position text, the Online and Offline state objects, and
            // four reward objects, Reward0 to Reward3.
            SetField(row, "numberOfPlayerText", new[] { Label(row.transform, "Position", "") });
            SetField(row, "onlineStates", new[] { Child(row.transform, "Online"), Child(row.transform, "Offline") });
            GameObject[] rewards = new GameObject[4];
            for (int i = 0; i < rewards.Length; i++)
            {
                rewards[i] = Child(row.transform, "Reward" + i);
            }
            SetField(row, "seasonRewardObjects", rewards);
            // Returns the same row so a call can chain on it, as the player row's SetParent does.
            return row;
        }

        /// <summary>The controller's offer tab, of the offer's own tab class; tapping it opens the offer.</summary>
        private static void OfferTab<T>(BugsWorldOfferPurchasesController offers, string field) where T : AbstractOfferPurchaseTab
        {
            // The field's old object is destroyed at once, so it is gone before its replacement is
            // made under the same name.
            Object.DestroyImmediate(((Component)Field(offers, field)).gameObject);
            T tab = Child<T>(offers.gameObject, field);
            tab.gameObject.AddComponent<Button>().onClick.AddListener(tab.OpenOfferPopup);
            // The field then points at the new tab, whose click calls OpenOfferPopup.
            SetField(offers, field, tab);
        }

        /// <summary>The offer's app-store product: diamonds, bought through the billing stand-in.</summary>
        private static void OfferProduct(AbstractOfferPurchasePopup popup, string productId, double diamonds)
        {
            // Passing true includes inactive children; the first StoreElem found is the one
            // configured.
            StoreElem storeElem = popup.GetComponentInChildren<StoreElem>(true);
            SetField(storeElem, "productId", productId);
            SetField(storeElem, "typeMoney", TypeMoney.Diamond);
            SetField(storeElem, "countGoods", diamonds);
            // A Button makes the element clickable by command, and a click calls Buy.
            storeElem.gameObject.AddComponent<Button>().onClick.AddListener(storeElem.Buy);
        }
    }
}
