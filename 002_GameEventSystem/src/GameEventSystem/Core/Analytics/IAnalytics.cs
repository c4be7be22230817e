/*
 * Exposes an event's type and takes a string-to-object dictionary for its parameters.
 */
using System.Collections.Generic;

namespace GameEventSystem.Core.Analytics
{
    public interface IAnalytics
    {
        TypeGameEvent GetTypeGameEvent { get; }
        void AddGameEventParamentrsToAmplitude(Dictionary<string, object> dic);
    }
}
