// SKELETON: to be written
using System;
using GameEventSystem.Core;
using GameEventSystem.Core.Controllers;

namespace GameEventSystem
{
    public class GameEventSystem
    {
        public static T GetGameEventDataAs<T>(TypeGameEvent typeGameEvent) where T : class { throw new System.NotImplementedException(); }
        public static T GetGameEventControllerAs<T>(TypeGameEvent typeGameEvent) where T : class { throw new System.NotImplementedException(); }
        public static ISeasonManager GetSeasonManager(TypeGameEvent typeGameEvent) { throw new System.NotImplementedException(); }
        public static bool IsGameEventInProgress(TypeGameEvent typeGameEvent) { throw new System.NotImplementedException(); }
        public static bool IsGameEventSystemInited() { throw new System.NotImplementedException(); }
    }
}
