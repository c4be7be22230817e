/*
 * Shows the SpiderEnemy rocket platform and moves creatures into and out of its rocket. Init must
 * run first: it adds a MergeWithPlatformDetector, stores the missions manager and rocket data, and
 * hooks Refresh to mission, planet, region and space-screen changes. Refresh hides the platform
 * unless the player is on planet 0 in region 2, the platform is available and the event is in
 * progress. Otherwise it picks the filling, full or in-progress view from the mission state and
 * the rocket count. Creatures dropped on the platform pass through CheckMerge into the rocket, and
 * TakeOutCreatureFromRocket returns the last one to the planet.
 */
using System;
using CoreScripts.PlayerData;
using GameEventSystem.Core;
using GameEventSystem.Core.Game;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Enums;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers.MissionManager;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Game
{
    /// <summary>
    /// View for platform only
    /// </summary>
    public class Platform : MonoBehaviour
    {
        [SerializeField] private GameObject fillingState;
        [SerializeField] private GameObject fullState;
        [SerializeField] private GameObject inProgressState;
        [SerializeField] private Text timerLeftMission;
        [SerializeField] private Text fillingRocketText;
        [SerializeField] private Image fillingRocket;

        public event Action OnPlatformAvailable;
        public event Action OnCreatureAdded;
        public event Action OnMissionComplitedEvent;
        
        private MergeWithPlatformDetector mergeWithPlatformDetector;

        /// <summary>
        /// The three views, built once. SetState activates only the one passed in, and null turns
        /// all of them off.
        /// </summary>
        private GameObject[] states;
        private RectTransform rectTransform;
        private MissionsManager missionsManager;
        private IRocketData rocketData;
        /// <summary>
        /// Stays false until SetAvailable(true); while it is false, Refresh keeps the platform
        /// hidden.
        /// </summary>
        private bool isAvailable = false;


        public void Init(MissionsManager missionsManager)
        {
            mergeWithPlatformDetector = gameObject.AddComponent<MergeWithPlatformDetector>();
            mergeWithPlatformDetector.OnCreatureCanBeMergedEvent += CheckMerge;

            this.rocketData = GameEventSystem.GetGameEventDataAs<IRocketData>(TypeGameEvent.SpiderEnemy);
            this.missionsManager = missionsManager;
            missionsManager.MissionStateChangedEvent += Refresh;
            PlayerData.DataPlanets.OnPlanetChanged += Refresh;
            PlayerData.DataPlanets.GetPlanet(0).OnStartRegionChanging += Hide;
            PlayerData.DataPlanets.GetPlanet(0).OnRegionChanged += Refresh;
            GuiController.Instance.OnCloseSpaceScreenEvent += Refresh;
            
            TimeController.Instance.OnUpdateEvent += RefreshTimer;

            if (states == null)
            {
                states = new[]{fillingState, fullState, inProgressState};
            }

            if (rectTransform == null)
            {
                rectTransform = GetComponent<RectTransform>();
            }

            SetState(null);
            
            // The platform starts hidden; the next Refresh decides whether it appears.
            rectTransform.gameObject.SetActive(false);
        }

        public void TakeOutCreatureFromRocket()
        {
            if (rocketData.GetAmountCreaturesInTheRocket() == 0)
            {
                return;
            }
            
            var creature = rocketData.CancelLastAddingAndGetCreature();
            Vector3 randomVector = CatsLifeZone.GetRandomVector2;
            // The random point's y is halved, so y = 3 becomes 1.5.
            randomVector = randomVector.SetY(randomVector.y * 0.5f);
            creature.Position = randomVector;

            // The creature is added back to planet 0 and shown before Refresh updates the rocket
            // count.
            PlayerData.DataPlanets.GetPlanet(0).PlanetResourceData.AddNewCreature(creature);
            GameController.Instance.GetCatController().ShowCreature(creature, false,false);
            
            Refresh();
        }

        /// <summary>
        /// Setting false raises nothing and does not hide the platform until the next Refresh.
        /// </summary>
        public void SetAvailable(bool isAvailable)
        {
            this.isAvailable = isAvailable;

            if (isAvailable)
            {
                OnPlatformAvailable?.Invoke();
            }
        }

        private void SetState(GameObject state)
        {
            // SetActive is called only where the active flag must change.
            for (int i = 0; i < states.Length; i++)
            {
                if (states[i] == state && !states[i].activeSelf)
                {
                    states[i].SetActive(true);
                }
                else if (states[i] != state && states[i].activeSelf)
                {
                    states[i].SetActive(false);
                }
            }
        }

        public void Refresh()
        {
            var planetItem = PlayerData.DataPlanets.GetCurrentPlanet;
            var isEventInProgress = GameEventSystem.IsGameEventInProgress(TypeGameEvent.SpiderEnemy);
            // Planet 0, region 2 is the only place the platform is shown; CheckMerge requires the
            // same pair.
            if (planetItem.GetIdPlanet != 0 || planetItem.GetIdCurrentRegion != 2 || !isAvailable || !isEventInProgress)
            {
                rectTransform.gameObject.SetActive(false);
                return;
            }
            else
            {
                if (!rectTransform.gameObject.activeSelf)
                {
                    rectTransform.gameObject.SetActive(true);
                }
            }
            
            switch (missionsManager.GetStateOfMission())
            {
                case TypeMissionState.None:
                    // With no mission, an empty rocket shows the filling view and a rocket holding
                    // any creatures shows the full view.
                    if (rocketData.GetAmountCreaturesInTheRocket() == 0)
                    {
                        SetState(fillingState);
                    }
                    else
                    {
                        SetState(fullState);
                        
                        // Cast to float before dividing so the ratio is not truncated: 3 of a
                        // maximum of 10 gives 0.3 and the text "3 / 10".
                        fillingRocket.fillAmount = (float) rocketData.GetAmountCreaturesInTheRocket() / Balance.GetMaxAmountCreaturesInRocket();
                        fillingRocketText.text = $"{rocketData.GetAmountCreaturesInTheRocket()} / {Balance.GetMaxAmountCreaturesInRocket()}";
                    }
                    break;
                case TypeMissionState.InProgress:
                    SetState(inProgressState);
                    break;
                case TypeMissionState.IsDone:
                    // A finished mission only raises OnMissionComplitedEvent; the visible view is
                    // not switched here.
                    OnMissionComplitedEvent?.Invoke();
                    break;
            }
        }

        private void Hide()
        {
            rectTransform.gameObject.SetActive(false);
        }
        
        /// <summary>
        /// Runs on every TimeController update, whether or not the platform is visible.
        /// </summary>
        private void RefreshTimer()
        {
            timerLeftMission.text = GameHelper.GetTimeStringLikeTimer(missionsManager.GetLeftTimeMission());
        }

        private void OnDestroy()
        {
            // missionsManager is used without a null check, so OnDestroy expects Init to have run.
            missionsManager.MissionStateChangedEvent -= Refresh;
            missionsManager = null;
            
            var dataPlanets = PlayerData.DataPlanets;
            if (dataPlanets != null)
            {
                dataPlanets.OnPlanetChanged -= Refresh;
                dataPlanets.GetPlanet(0).OnStartRegionChanging -= Hide;
                dataPlanets.GetPlanet(0).OnRegionChanged -= Refresh;
            }

            if (TimeController.Instance != null)
            {
                TimeController.Instance.OnUpdateEvent -= RefreshTimer;
            }

            if (GuiController.Instance != null)
            {
                GuiController.Instance.OnCloseSpaceScreenEvent -= Refresh;
            }

            // Clearing the events drops every outside subscriber.
            OnPlatformAvailable = null;
            OnCreatureAdded = null;
            OnMissionComplitedEvent = null;
        }

        /// <summary>
        /// Takes the creature only on planet 0, for a creature saved in region 2, while the rocket
        /// is below its maximum and no mission is running or awaiting completion.
        /// </summary>
        private void CheckMerge(Cat creature)
        {
            if (PlayerData.DataPlanets.GetCurrentPlanet.GetIdPlanet != 0)
            {
                return;
            }
            
            if (creature.GetSavesCreatureItem.IdRegion != 2)
            {
                return;
            }

            if (rocketData.GetAmountCreaturesInTheRocket() >= Balance.GetMaxAmountCreaturesInRocket())
            {
                return;
            }

            if (missionsManager.GetStateOfMission() != TypeMissionState.None)
            {
                return;
            }
            
            // The creature's save item goes into the rocket before the creature is killed, and
            // coin income is then recalculated without it.
            rocketData.AddCreatureToTheRocket(creature.GetSavesCreatureItem);
            OnCreatureAdded?.Invoke();
            creature.KillCreature();
            Refresh();

            PlayerData.DataResources.CoinsPerSecond.CalculateCoinsPerSecond();
        }
    }
}
