using System;
using System.IO;

namespace GameEventSystem.Core.DB
{
    /// <summary>
    /// The events' fixed data. The season list link comes from the setting GAME_SEASONS_&lt;EVENT&gt;
    /// (e.g. GAME_SEASONS_BUGSWORLD), else GAME_SEASONS (one link for all events), else the list shipped
    /// beside the program: Seasons/&lt;Event&gt;.csv.
    /// </summary>
    public static class GameEventDB
    {
        public static GameEventDBItem GetGameEvent(TypeGameEvent typeGameEvent)
        {
            string shipped = new Uri(Path.Combine(AppContext.BaseDirectory, "Seasons", typeGameEvent + ".csv")).AbsoluteUri;
            string link = Environment.GetEnvironmentVariable("GAME_SEASONS_" + typeGameEvent.ToString().ToUpperInvariant());
            if (string.IsNullOrEmpty(link))
            {
                link = Environment.GetEnvironmentVariable("GAME_SEASONS");
            }
            if (string.IsNullOrEmpty(link))
            {
                link = shipped;
            }
            return new GameEventDBItem { TypeGameEvent = typeGameEvent, GetGoogleDocLink = link };
        }
    }
}
