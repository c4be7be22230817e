/*
 * Holds a static table of the events, each with its controller type, save wrapper, season manager,
 * registered controller and two flags. Init rebuilds every wrapper from PlayerData and starts
 * loading each season list; each list's inited callback marks it answered and retries all events.
 * A registered controller starts only when it is present, every list has answered and its own
 * manager reports inited. Any of those can be the last to arrive, so registration and loading may
 * happen in any order. Started keeps a controller from starting twice until a controller registers
 * again.
 */
using System;
using System.Collections.Generic;
using CoreScripts.PlayerData;
using GameEventSystem.Core;
using GameEventSystem.Core.Controllers;
using GameEventSystem.Core.Data;
using GameEventSystem.Core.DB;
using GameEventSystem.Core.Save;
using GameEventSystem.GameEvents.BugsWorld.Scripts;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers;

namespace GameEventSystem
{
    /// <summary>
    /// The events of the game: for each one its save wrapper (over the data PlayerData keeps), its
    /// season manager and the scene's controller. A controller is started once every season list has answered
    /// and its own list is loaded, whether its season is in progress or not: StartEvent itself handles a season
    /// that is not running (and the end of a season is left to the controllers).
    /// </summary>
    public class GameEventSystem
    {
        private class GameEvent
        {
            public Type ControllerType;
            public BaseGameEventDataWrapper Data;
            public SeasonManager SeasonManager;
            public EventController Controller;
            public bool Answered;
            public bool Started;
        }

        /// <summary>
        /// Only two events are listed; the public getters return null for any other type, such as
        /// WorldOfRaptors.
        /// </summary>
        private static readonly Dictionary<TypeGameEvent, GameEvent> events = new Dictionary<TypeGameEvent, GameEvent>
        {
            { TypeGameEvent.BugsWorld, new GameEvent { ControllerType = typeof(BugsWorldEventController) } },
            { TypeGameEvent.SpiderEnemy, new GameEvent { ControllerType = typeof(SpiderEnemyEventController) } },
        };

        /// <summary>
        /// Keeps IsGameEventSystemInited false until Init has run.
        /// </summary>
        private static bool isInitCalled;

        /// <summary>Builds the events' data from PlayerData and loads their season lists.</summary>
        public static void Init()
        {
            isInitCalled = true;
            foreach (KeyValuePair<TypeGameEvent, GameEvent> pair in events)
            {
                // A repeated Init disposes the previous wrapper before replacing it.
                pair.Value.Data?.Dispose();
                // Every key that is not BugsWorld gets the SpiderEnemy wrapper, which holds only
                // while the table has exactly these two keys.
                pair.Value.Data = pair.Key == TypeGameEvent.BugsWorld
                    ? new BugsWorldDataWrapper(PlayerData.Events.BugsWorld)
                    : (BaseGameEventDataWrapper)new SpiderEnemyDataWrapper(PlayerData.Events.SpiderEnemy);
                pair.Value.Answered = false;
                pair.Value.SeasonManager = new SeasonManager(pair.Key);
                // Subscribed before Init, so the answer is caught even if the manager raises it
                // during Init.
                pair.Value.SeasonManager.OnSeasonManagerInitedEvent += SeasonListAnswered;
                pair.Value.SeasonManager.Init(GameEventDB.GetGameEvent(pair.Key).GetGoogleDocLink);
            }
        }

        /// <summary>Called before PlayerData writes the events' data.</summary>
        public static void PrepareToSave()
        {
            foreach (GameEvent gameEvent in events.Values)
            {
                gameEvent.Data?.PrepareToSave();
            }
        }

        public static void RegisterController(EventController controller)
        {
            foreach (KeyValuePair<TypeGameEvent, GameEvent> pair in events)
            {
                // Matched by type, so a subclass instance fits too; a controller that matches no
                // entry is ignored.
                if (pair.Value.ControllerType.IsInstanceOfType(controller))
                {
                    pair.Value.Controller = controller;
                    // Cleared so the new controller gets its own StartEvent even when an earlier
                    // one had started.
                    pair.Value.Started = false;
                    TryStartEvent(pair.Key);
                }
            }
        }

        public static void UnregisterController(EventController controller)
        {
            foreach (GameEvent gameEvent in events.Values)
            {
                if (gameEvent.Controller == controller)
                {
                    // Started is left as it is; the next RegisterController clears it.
                    gameEvent.Controller = null;
                }
            }
        }

        public static T GetGameEventDataAs<T>(TypeGameEvent typeGameEvent) where T : class
        {
            // Also null when the wrapper is not a T.
            return events.TryGetValue(typeGameEvent, out GameEvent gameEvent) ? gameEvent.Data as T : null;
        }

        public static T GetGameEventControllerAs<T>(TypeGameEvent typeGameEvent) where T : class
        {
            return events.TryGetValue(typeGameEvent, out GameEvent gameEvent) ? gameEvent.Controller as T : null;
        }

        public static ISeasonManager GetSeasonManager(TypeGameEvent typeGameEvent)
        {
            return events.TryGetValue(typeGameEvent, out GameEvent gameEvent) ? gameEvent.SeasonManager : null;
        }

        /// <summary>True while the event's actual season has started and not ended.</summary>
        public static bool IsGameEventInProgress(TypeGameEvent typeGameEvent)
        {
            ISeasonManager seasonManager = GetSeasonManager(typeGameEvent);
            if (seasonManager == null || !seasonManager.IsInited())
            {
                return false;
            }
            SeasonInfo season = seasonManager.GetActualSeason();
            // Both dates must be known, because WillBeStart is true without them. With start 100
            // and end 200, times 100 to 199 give true.
            return season != null && !season.WillBeStart() && !season.IsFinished();
        }

        /// <summary>True once every event's season list has answered: loaded, or failed to load.</summary>
        public static bool IsGameEventSystemInited()
        {
            if (!isInitCalled)
            {
                return false;
            }
            foreach (GameEvent gameEvent in events.Values)
            {
                if (!gameEvent.Answered)
                {
                    return false;
                }
            }
            return true;
        }

        private static void SeasonListAnswered(TypeGameEvent typeGameEvent)
        {
            events[typeGameEvent].Answered = true;
            // Retries every event, since this answer may be the last one the others were waiting
            // for.
            TryStartEvents();
        }

        private static void TryStartEvents()
        {
            foreach (TypeGameEvent typeGameEvent in events.Keys)
            {
                TryStartEvent(typeGameEvent);
            }
        }

        private static void TryStartEvent(TypeGameEvent typeGameEvent)
        {
            GameEvent gameEvent = events[typeGameEvent];
            // An event whose list answered without loading fails the last check, so its controller
            // waits while the others can start.
            if (gameEvent.Started || gameEvent.Controller == null || !IsGameEventSystemInited() || !gameEvent.SeasonManager.IsInited())
            {
                return;
            }
            // Set before the calls, so a nested TryStartEvent from StartEvent or Refresh returns
            // at once.
            gameEvent.Started = true;
            gameEvent.Controller.enabled = true;
            gameEvent.Controller.StartEvent();
            gameEvent.Controller.Refresh();
        }
    }
}
