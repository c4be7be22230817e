/*
 * Drives a group of game-event planets on the space screen. On Init it collects the planet
 * components under this object, initializes them and subscribes to their state and click events.
 * Any state change refreshes rewards on all active planets. A click is routed by the planet's
 * state to an info popup, a reward claim, a no-data retry, or the callback that opens the event.
 * Internet availability is judged by whether time is synchronized.
 */
using GameEventSystem;
using GameEventSystem.Core;
using GameEventSystem.Core.Controllers;
using GameEventSystem.Core.DB;
using GameEventSystem.Core.Game;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GUIScripts.SpaceScreen
{
  public class GameEventSinglePlanetsZone : MonoBehaviour
  {
    private List<IGameEventPlanet> planets;
    private Action<TypeGameEvent, Vector2> openPlanetCallback;

    public void Init(Action<TypeGameEvent, Vector2> openPlanetCallback)
    {
      this.openPlanetCallback = openPlanetCallback;
      // GetComponentsInChildren skips inactive objects by default, so planets that are inactive at
      // Init are never tracked.
      planets = GetComponentsInChildren<IGameEventPlanet>().ToList();
      for (var i = 0; i < planets.Count; i++)
      {
        planets[i].Init();
        planets[i].OnStateChangedEvent += Refresh;
        planets[i].OnClickPlanetEvent += CheckPlanet;
      }

      Refresh();
    }

    public void Refresh()
    {
      foreach (var item in planets.Where(x => x.GetGameObject.activeSelf).ToArray())
        item.RefreshRewards();
    }

    private void CheckPlanet(IGameEventPlanet planet)
    {
      switch (planet.GetState)
      {
        case TypeGameEventPlanetState.WillBeStartedIn:
          GuiController.Instance.OpenComplitedInfoGameEventPopup(planet.GetTypeGameEvent);
          break;
        case TypeGameEventPlanetState.WillBeStartedSoon:
          return;
        case TypeGameEventPlanetState.Finished:
          if (!CheckIntenet())
            break;
          planet.ShowLoadingData();
          // planet.Init is handed to Reward as its callback, so the planet reinitializes when
          // Reward invokes it.
          GameEventSystem.GameEventSystem
            .GetGameEventControllerAs<IRewardSeasonManager>(planet.GetTypeGameEvent)
            .Reward(planet.Init);
          break;
        case TypeGameEventPlanetState.Complite:
          return;
        case TypeGameEventPlanetState.NoData:
          OpenNoData(planet);
          return;
        case TypeGameEventPlanetState.InProgress:
          if (!CheckIntenet())
            break;
          openPlanetCallback(planet.GetTypeGameEvent, planet.GetRectTransform.position);
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    private void OpenNoData(IGameEventPlanet planet)
    {
      void RetryLoadingSeason()
      {
        ISeasonManager seasonManager = GameEventSystem.GameEventSystem.GetSeasonManager(planet.GetTypeGameEvent);
        if (seasonManager == null)
          return;
        // Removing before adding keeps a single subscription even if the retry is pressed several
        // times.
        seasonManager.OnSeasonManagerInitedEvent -= OnSeasonManagerInited;
        seasonManager.OnSeasonManagerInitedEvent += OnSeasonManagerInited;
        seasonManager.Init(GameEventDB.GetGameEvent(planet.GetTypeGameEvent).GetGoogleDocLink);
      }

      GuiController.Instance.OpenWorldOfRaptorsNoDataPopup(RetryLoadingSeason);
    }

    private void OnSeasonManagerInited(TypeGameEvent gameEvent)
    {
      GameEventSystem.GameEventSystem.GetSeasonManager(gameEvent).OnSeasonManagerInitedEvent -=
        OnSeasonManagerInited;
      // First throws if no tracked planet has this event type.
      planets.First(x => x.GetTypeGameEvent == gameEvent).Init();
      GameEventSystem.GameEventSystem.GetGameEventControllerAs<EventController>(gameEvent).Refresh();
    }

    private bool CheckIntenet()
    {
      // Connectivity is taken from the time sync flag. When it is false, the no-internet popup
      // opens and the caller stops.
      var isOn = SynchronizedTime.IsTimeSynced;
      if (!isOn)
        GuiController.Instance.OpenNoInternetPopup();

      return isOn;
    }
  }
}
