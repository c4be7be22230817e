using System.IO;
using CoreScripts.PlayerData;
using GameEventSystem.Core;
using GameEventSystem.Core.Game;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Game;
using GameEventSystem.GameEvents.WorldOfRaptors.Scripts.Popup;
using GameEventSystem.GameEvents.WorldOfRaptors.Scripts.UI;
using GUIScripts.SpaceScreen;
using Tools;
using Tools.Helper;
using Tools.LoadingAnimation;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scene
    {
        /// <summary>
        /// The space screen (under GUI/spaceScreen): the map with the event planets' zone (BugsWorld's
        /// planet, SpiderEnemy's ship) and the nebula; its popups; the main window's merge scale,
        /// laboratory, a wiki button and the button over the creatures' field; the DOTween samples.
        /// </summary>
        public static void BuildSpaceScreen(TextWriter output)
        {
            GuiController gui = GuiController.Instance;
            GameObject spaceScreen = (GameObject)Field(gui, "spaceScreen");

            SpaceMap spaceMap = Child(spaceScreen.transform, "SpaceMap").AddComponent<SpaceMap>();
            Transform content = ((Component)Field(spaceMap, "content")).transform;
            GameEventSinglePlanetsZone zone = (GameEventSinglePlanetsZone)Field(spaceMap, "planetsZone");
            zone.transform.SetParent(content, false);
            GameEventPlanet bugsWorld = Planet<GameEventPlanet>(zone.transform, "BugsWorldPlanet", TypeGameEvent.BugsWorld, new Vector3(0f, 800f, 0f));
            Planet<SpiderEnemyShip>(zone.transform, "SpiderEnemyShip", TypeGameEvent.SpiderEnemy, new Vector3(300f, -400f, 0f));
            GameObject hint = (GameObject)Field(spaceMap, "nebulaLockedHint");
            Label(hint.transform, "Text", "Discover more creatures to open the nebula");
            hint.SetActive(false);
            hint.AddComponent<HideAfterDelay>();

            GameObject nebulaObject = Child(content, "Nebula");
            nebulaObject.SetActive(false);
            Nebula nebula = nebulaObject.AddComponent<Nebula>();
            Object.Destroy(((Component)Field(nebula, "eventPlanet")).gameObject);
            Object.Destroy(((Component)Field(nebula, "spaceMap")).gameObject);
            Object.Destroy(((Component)Field(nebula, "lockObjectAnimation")).gameObject);
            SetField(nebula, "eventPlanet", bugsWorld);
            SetField(nebula, "spaceMap", spaceMap);
            SetField(nebula, "lockObjectAnimation", null);
            nebulaObject.AddComponent<Button>().onClick.AddListener(nebula.ClickNebula);
            nebulaObject.SetActive(true);

            UICorrector corrector = spaceScreen.AddComponent<UICorrector>();
            SetField(corrector, "panels", new[] { (RectTransform)spaceMap.transform });

            NoDataPopup noData = (NoDataPopup)Field(gui, "noDataPopupPrefab");
            Label(noData.transform, "Title", "The event's data did not load. Close to try again.");
            Button(noData, "OK", noData.PressNo);
            BugsWorldAnouncementPopup announcement = (BugsWorldAnouncementPopup)Field(gui, "bugsWorldAnouncementPopupPrefab");
            AnnouncementAboutNewPlanetPopup yes = announcement.gameObject.AddComponent<AnnouncementAboutNewPlanetPopup>();
            Label(announcement.transform, "Title", "A new planet is open! Fly to it?");
            Button(announcement, "Yes", yes.PressYes);
            Button(announcement, "No", announcement.PressNo);

            Transform mainWindow = gui.MainGameWindow.transform;
            Child(mainWindow, "MergeScale").AddComponent<MergeController>();
            UpgradeController laboratory = Child(mainWindow, "Laboratory").AddComponent<UpgradeController>();
            Label(((GameObject)Field(Field(laboratory, "upgradeButton"), "attention")).transform, "Text", "New upgrade!");
            bool opened = PlayerData.DataPlanets.GetCurrentPlanet.PlanetProgressData.IsCreatureOpened(0, 0);
            Child(mainWindow, "WikiCatButton").AddComponent<WikiCatButtonScript>().Init(0, opened, null);
            // Over the creatures' field: a 2D-physics object under the pointer takes its clicks and drags, through
            // the camera's raycaster.
            Camera.main.gameObject.AddComponent<Physics2DRaycaster>();
            Child(mainWindow, "FieldButton").AddComponent<PhysicsPreferredUIButton>();

            new GameObject("Basics").AddComponent<Basics>();
            new GameObject("Sequences").AddComponent<Sequences>();
        }

        /// <summary>A planet with a label in each state object and a spinner in the loading one.</summary>
        private static T Planet<T>(Transform zone, string name, TypeGameEvent typeGameEvent, Vector3 position) where T : GameEventPlanet
        {
            GameObject planetObject = Child(zone, name);
            planetObject.transform.localPosition = position;
            T planet = planetObject.AddComponent<T>();
            SetField(planet, "typeGameEvent", typeGameEvent);
            string[,] states =
            {
                { "willBeStartedInState", "Starts later" }, { "willBeStartedSoonState", "Starts soon" },
                { "inProgressState", "In progress" }, { "finishedState", "Season over: take the reward" },
                { "complitedState", "Completed" }, { "noDataState", "No data" }, { "loadingState", "Loading..." },
                { "rewardIcon", "Reward" },
            };
            for (int i = 0; i < states.GetLength(0); i++)
            {
                GameObject state = (GameObject)Field(planet, states[i, 0]);
                Label(state.transform, "Text", states[i, 1]);
                state.SetActive(false);
            }
            ((GameObject)Field(planet, "loadingState")).AddComponent<LoadingAnimation>();
            return planet;
        }
    }
}
