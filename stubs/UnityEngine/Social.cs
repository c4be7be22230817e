// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): a plain sign-in and
// leaderboard service kept in memory. Social.localUser is a local player whose id is the setting
// GAME_PLAYER_ID (default "local-player") and whose name is GAME_PLAYER_NAME (default "Player"); it is
// not authenticated until Authenticate succeeds, which it does unless the setting GAME_SIGN_IN is "off".
// ReportScore keeps the best score per player per board (and fails before sign-in); LoadScores returns a
// board's scores ranked, rank 1 the highest. Callbacks run at once, as Unity's local platform runs them.
// Stand-in only, for the start and the tests: LeaderboardStandIn.AddScore(board, userId, score) puts
// another player's score on a board, LeaderboardStandIn.Reset() empties every board and signs the local
// player out. See README "Stand-ins" and "Settings".
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }

        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);

        void Authenticate(Action<bool, string> callback);
    }

    public interface IScore
    {
        string leaderboardID { get; set; }

        long value { get; set; }

        string userID { get; }

        int rank { get; }

        DateTime date { get; }

        string formattedValue { get; }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser
        {
            get { return LeaderboardStandIn.LocalUser; }
        }

        /// <summary>Keeps the score if it beats the local player's best on the board; false before sign-in.</summary>
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            bool reported = localUser.authenticated && !string.IsNullOrEmpty(board);
            if (reported)
            {
                LeaderboardStandIn.AddScore(board, localUser.id, score);
            }
            if (callback != null)
            {
                callback(reported);
            }
        }

        /// <summary>The board's scores, best first, ranked from 1; empty for a board with none.</summary>
        public static void LoadScores(string board, Action<IScore[]> callback)
        {
            IScore[] scores = LeaderboardStandIn.Ranked(board);
            if (callback != null)
            {
                callback(scores);
            }
        }
    }

    /// <summary>Stand-in only (not a Unity API): the leaderboards behind Social, for the start and the tests.</summary>
    public static class LeaderboardStandIn
    {
        private static readonly Dictionary<string, Dictionary<string, Entry>> boards = new Dictionary<string, Dictionary<string, Entry>>();
        private static LocalUser localUser;

        internal static LocalUser LocalUser
        {
            get
            {
                if (localUser == null)
                {
                    localUser = new LocalUser();
                }
                return localUser;
            }
        }

        /// <summary>Puts a player's score on a board, keeping the player's best.</summary>
        public static void AddScore(string board, string userId, long score)
        {
            Dictionary<string, Entry> entries;
            if (!boards.TryGetValue(board, out entries))
            {
                entries = new Dictionary<string, Entry>();
                boards[board] = entries;
            }
            Entry best;
            if (!entries.TryGetValue(userId, out best) || score > best.Value)
            {
                entries[userId] = new Entry { Value = score, Date = DateTime.Now };
            }
        }

        /// <summary>Empties every board and signs the local player out (its id and name are read again).</summary>
        public static void Reset()
        {
            boards.Clear();
            localUser = null;
        }

        internal static IScore[] Ranked(string board)
        {
            Dictionary<string, Entry> entries;
            if (board == null || !boards.TryGetValue(board, out entries))
            {
                return new IScore[0];
            }
            List<KeyValuePair<string, Entry>> sorted = new List<KeyValuePair<string, Entry>>(entries);
            sorted.Sort((a, b) => a.Value.Value != b.Value.Value ? b.Value.Value.CompareTo(a.Value.Value) : string.CompareOrdinal(a.Key, b.Key));
            IScore[] scores = new IScore[sorted.Count];
            for (int i = 0; i < sorted.Count; i++)
            {
                scores[i] = new Score(board, sorted[i].Key, sorted[i].Value.Value, i + 1, sorted[i].Value.Date);
            }
            return scores;
        }

        private struct Entry
        {
            public long Value;
            public DateTime Date;
        }
    }

    internal sealed class LocalUser : ILocalUser
    {
        internal LocalUser()
        {
            id = Engine.Setting("GAME_PLAYER_ID", "local-player");
            userName = Engine.Setting("GAME_PLAYER_NAME", "Player");
        }

        public string id { get; private set; }

        public string userName { get; private set; }

        public bool authenticated { get; private set; }

        /// <summary>Signs in unless the setting GAME_SIGN_IN is "off".</summary>
        public void Authenticate(Action<bool> callback)
        {
            Authenticate((success, message) =>
            {
                if (callback != null)
                {
                    callback(success);
                }
            });
        }

        public void Authenticate(Action<bool, string> callback)
        {
            authenticated = !string.Equals(Engine.Setting("GAME_SIGN_IN", "on"), "off", StringComparison.OrdinalIgnoreCase);
            if (callback != null)
            {
                callback(authenticated, authenticated ? null : "Sign-in is off (GAME_SIGN_IN=off)");
            }
        }
    }

    internal sealed class Score : IScore
    {
        internal Score(string board, string userId, long value, int rank, DateTime date)
        {
            leaderboardID = board;
            userID = userId;
            this.value = value;
            this.rank = rank;
            this.date = date;
        }

        public string leaderboardID { get; set; }

        public long value { get; set; }

        public string userID { get; private set; }

        public int rank { get; private set; }

        public DateTime date { get; private set; }

        public string formattedValue
        {
            get { return value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }
    }
}
