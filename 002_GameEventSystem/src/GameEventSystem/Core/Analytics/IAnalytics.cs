// SKELETON: to be written
using System.Collections.Generic;
using GameEventSystem;
using GameEventSystem.Core;

namespace GameEventSystem.Core.Analytics
{
    public interface IAnalytics
    {
        TypeGameEvent GetTypeGameEvent { get; }
        void AddGameEventParamentrsToAmplitude(Dictionary<string, object> dic);
    }
}
