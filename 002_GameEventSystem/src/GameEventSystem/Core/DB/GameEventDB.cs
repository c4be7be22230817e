// SKELETON: to be written
using System;
using GameEventSystem;
using GameEventSystem.Core;

namespace GameEventSystem.Core.DB
{
    public static class GameEventDB
    {
        public static GameEventDBItem GetGameEvent(TypeGameEvent typeGameEvent) { throw new System.NotImplementedException(); }
    }
}
