/*
 * Season lookup for one event. GameEventSystem subscribes to the inited event before calling Init
 * with the list link, then reads seasons by id or as the actual one.
 */
using System;
using GameEventSystem.Core.Data;

namespace GameEventSystem.Core.Controllers
{
    public interface ISeasonManager
    {
        event Action<TypeGameEvent> OnSeasonManagerInitedEvent;
        bool IsInited();
        void Init(string link);
        SeasonInfo GetActualSeason();
        SeasonInfo GetSeason(int id);
        SeasonInfo GetCorrectLeaderboard();
    }
}
