/*
 * Loads a season list from a link through WWWLoader and answers which season or leaderboard is
 * current. Each line of the loaded text becomes one SeasonInfo whose Id is its line index, so
 * Id-based lookups and list indexes match. The init event fires when loading ends, whether it
 * succeeded or not, and the list is only filled on success.
 */
using System;
using GameEventSystem.Core.Data;
using Tools.WWWLoaderTool;
using UnityEngine;

namespace GameEventSystem.Core.Controllers
{
    public class SeasonManager : ISeasonManager
    {
        public event Action<TypeGameEvent> OnSeasonManagerInitedEvent;

        private readonly TypeGameEvent typeGameEvent;

        private bool isInited;

        private readonly System.Collections.Generic.List<SeasonInfo> seasons = new System.Collections.Generic.List<SeasonInfo>();

        public SeasonManager(TypeGameEvent typeGameEvent)
        {
            this.typeGameEvent = typeGameEvent;
        }

        public bool IsInited()
        {
            return isInited;
        }

        /// <summary>
        /// Does nothing once a load has succeeded; otherwise the list stays empty until the loader
        /// callback runs.
        /// </summary>
        public void Init(string link)
        {
            if (isInited)
            {
                return;
            }

            WWWLoader.Load(link, 10f, WWWLoaderComplite);
        }

        public SeasonInfo GetActualSeason()
        {
            if (seasons.Count == 0)
            {
                return null;
            }

            for (int i = 0; i < seasons.Count; i++)
            {
                if (seasons[i].StartDate < 0 || seasons[i].EndDate < 0)
                {
                    return i == 0
                        ? seasons[i]
                        : seasons[i - 1];
                }
            }

            return seasons[seasons.Count - 1];
        }

        public SeasonInfo GetSeason(int id)
        {
            if (id < 0 || id >= seasons.Count)
            {
                return null;
            }

            return seasons[id];
        }

        /// <summary>
        /// When the actual season reports it will start, the previous season by Id is used instead;
        /// for Id 0 that lookup is null, so the season itself is kept.
        /// </summary>
        public SeasonInfo GetCorrectLeaderboard()
        {
            SeasonInfo info = GetActualSeason();
            if (info == null)
            {
                return null;
            }

            if (!info.WillBeStart())
            {
                return info;
            }

            return GetSeason(info.Id - 1) ?? info;
        }

        /// <summary>
        /// Callers should check IsInited after the event, because failures also raise it.
        /// </summary>
        private void WWWLoaderComplite(WWWLoaderResult result)
        {
            if (result.Status == WWWLoaderResultStatus.Success)
            {
                var lines = result.Result.Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    Debug.LogWarning($"Season info of {typeGameEvent}: {lines[i]}");
                    var word = lines[i].Split(',');
                    for (int j = 0; j < word.Length; j++)
                    {
                        // Trailing '\r' comes from CRLF text, which splitting on '\n' leaves
                        // behind.
                        word[j] = word[j].TrimEnd(new char[] { ' ', '\t', '\r' });
                    }

                    SeasonInfo info =
                        new SeasonInfo { Id = i, LeaderboardKey = word[0], StartDate = -1, EndDate = -1 };
                    // Dates are parsed only for exactly three fields with non-empty dates;
                    // anything else, including an empty line, still adds an entry with both dates
                    // -1.
                    if (word.Length == 3 && !string.IsNullOrEmpty(word[1]) && !string.IsNullOrEmpty(word[2]))
                    {
                        info.StartDate = GameHelper.ParseStringDateToTimestamp(word[1]);
                        info.EndDate = GameHelper.ParseStringDateToTimestamp(word[2]);
                    }

                    seasons.Add(info);
                }

                isInited = true;
            }

            OnSeasonManagerInitedEvent?.Invoke(typeGameEvent);
        }
    }
}
