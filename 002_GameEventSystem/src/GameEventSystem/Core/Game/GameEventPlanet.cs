/*
 * Drives an event planet's look: it works out one of six states from the event's season manager
 * and save wrapper, and activates only that state's object. Init marks the planet ready and calls
 * Refresh; until then Update and OnEnable do nothing. After Init, Update recomputes the state each
 * frame and refreshes on a change. Refresh raises OnStateChangedEvent only when the state differs
 * from the last one. A click is passed on through OnClickPlanetEvent with the planet itself.
 */
using System;
using GameEventSystem.Core.Controllers;
using GameEventSystem.Core.Data;
using GameEventSystem.Core.Save;
using UnityEngine;
using UnityEngine.EventSystems;

namespace GameEventSystem.Core.Game
{
    /// <summary>
    /// An event planet on the space screen: shows one state object by the event's season and save
    /// data, and reports a click to its zone.
    /// </summary>
    public class GameEventPlanet : MonoBehaviour, IGameEventPlanet, IPointerClickHandler
    {
        public event Action OnStateChangedEvent;
        public event Action<IGameEventPlanet> OnClickPlanetEvent;

        [SerializeField] private TypeGameEvent typeGameEvent;
        [SerializeField] private GameObject willBeStartedInState;
        [SerializeField] private GameObject willBeStartedSoonState;
        [SerializeField] private GameObject inProgressState;
        [SerializeField] private GameObject finishedState;
        [SerializeField] private GameObject complitedState;
        [SerializeField] private GameObject noDataState;
        [SerializeField] private GameObject loadingState;
        [SerializeField] private GameObject rewardIcon;

        private bool isInited;
        /// <summary>
        /// Starts as WillBeStartedIn, the enum's first value, so the first Refresh raises
        /// OnStateChangedEvent unless that is also the computed state.
        /// </summary>
        private TypeGameEventPlanetState state;

        public GameObject GetGameObject => gameObject;
        public RectTransform GetRectTransform => (RectTransform)transform;
        public TypeGameEventPlanetState GetState => state;
        public TypeGameEvent GetTypeGameEvent => typeGameEvent;

        public virtual void Init()
        {
            isInited = true;
            Refresh();
        }

        public void RefreshRewards()
        {
            // Reads the stored state, so it matches the last Refresh: the icon shows only while a
            // played season waits for its reward.
            rewardIcon.SetActive(state == TypeGameEventPlanetState.Finished);
        }

        public void ShowLoadingData()
        {
            // Leaves state as it is, so the loading object stays until a Refresh comes from Init,
            // from OnEnable, or from Update once the computed state differs.
            SetState(loadingState);
        }

        public void Refresh()
        {
            TypeGameEventPlanetState oldState = state;
            state = GetActualState();
            SetState(GetStateObject(state));
            // Always true, so each Refresh activates the planet's GameObject.
            RefreshState(true);
            if (oldState != state)
            {
                OnStateChangedEvent?.Invoke();
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            OnClickPlanetEvent?.Invoke(this);
        }

        /// <summary>Shows only the given state object.</summary>
        protected virtual void SetState(GameObject stateObject)
        {
            // All seven objects must be assigned; passing loadingState hides all six state
            // objects.
            foreach (GameObject item in new[] { willBeStartedInState, willBeStartedSoonState, inProgressState, finishedState, complitedState, noDataState, loadingState })
            {
                item.SetActive(item == stateObject);
            }
        }

        protected virtual void RefreshState(bool newValueVisiblePlanet)
        {
            gameObject.SetActive(newValueVisiblePlanet);
        }

        /// <summary>The state changes with time (a season starts or ends), so it is checked every frame.</summary>
        private void Update()
        {
            // No event tells the planet that time has passed, so this polls. When a running season
            // reaches its EndDate, the planet leaves InProgress on the next frame.
            if (isInited && GetActualState() != state)
            {
                Refresh();
            }
        }

        private void OnEnable()
        {
            if (isInited)
            {
                Refresh();
            }
        }

        /// <summary>
        /// No season list: NoData. A running event: InProgress. A season played and not rewarded:
        /// Finished. Otherwise the actual season is still to come (WillBeStartedIn; without dates
        /// WillBeStartedSoon), or it is over and the next one is listed without dates
        /// (WillBeStartedSoon), or there is none (Complite).
        /// </summary>
        private TypeGameEventPlanetState GetActualState()
        {
            // A missing manager gives NoData: WorldOfRaptors has none in GameEventSystem, so its
            // planet always shows noDataState.
            ISeasonManager seasonManager = GameEventSystem.GetSeasonManager(typeGameEvent);
            SeasonInfo season = seasonManager?.GetActualSeason();
            if (season == null)
            {
                return TypeGameEventPlanetState.NoData;
            }
            if (GameEventSystem.IsGameEventInProgress(typeGameEvent))
            {
                return TypeGameEventPlanetState.InProgress;
            }
            // Checked before the dates, so an unrewarded season outranks a coming one.
            if (GameEventSystem.GetGameEventDataAs<BaseGameEventDataWrapper>(typeGameEvent)?.GetUnrewardedSeason() != null)
            {
                return TypeGameEventPlanetState.Finished;
            }
            if (season.WillBeStart())
            {
                return season.StartDate < 0 ? TypeGameEventPlanetState.WillBeStartedSoon : TypeGameEventPlanetState.WillBeStartedIn;
            }
            // The actual season is over and nothing waits for a reward. If the next id is listed
            // (season 3 over, season 4 present), the planet shows WillBeStartedSoon whatever that
            // season's dates are; otherwise it shows Complite.
            return seasonManager.GetSeason(season.Id + 1) != null
                ? TypeGameEventPlanetState.WillBeStartedSoon
                : TypeGameEventPlanetState.Complite;
        }

        private GameObject GetStateObject(TypeGameEventPlanetState value)
        {
            switch (value)
            {
                case TypeGameEventPlanetState.WillBeStartedIn:
                    return willBeStartedInState;
                case TypeGameEventPlanetState.WillBeStartedSoon:
                    return willBeStartedSoonState;
                case TypeGameEventPlanetState.InProgress:
                    return inProgressState;
                case TypeGameEventPlanetState.Finished:
                    return finishedState;
                case TypeGameEventPlanetState.Complite:
                    return complitedState;
                default:
                    return noDataState;
            }
        }
    }
}
