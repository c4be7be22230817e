/*
 * Reports scores and loads leaderboard entries through Unity's Social API, converting each IScore
 * to a LeaderboardItem. The loads are asynchronous: each passes a callback to Social.LoadScores
 * that writes into the given data object. A caller therefore polls GetLoadingStatus or, for
 * LoadPlayerScore only, listens to OnLoadedPlayerScoreEvent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Leaderboards
{
    /// <summary>
    /// The game's leaderboards over Unity's Social API: it signs the local player in, reports scores and loads a
    /// board's ranked entries into the leaderboard data.
    /// </summary>
    public class LeaderboardsManager
    {
        public LeaderboardsManager()
        {
            // Sign-in starts only when the local user is not yet authenticated. Its result is only
            // logged, and IsPlayerAuthenticated reads the live state.
            if (!Social.localUser.authenticated)
            {
                Social.localUser.Authenticate(success => Debug.Log("Leaderboards: sign-in " + (success ? "succeeded" : "failed")));
            }
        }

        public bool IsPlayerAuthenticated
        {
            get { return Social.localUser.authenticated; }
        }

        /// <summary>Raised when LoadPlayerScore has handed the player's entry on.</summary>
        public event Action OnLoadedPlayerScoreEvent;

        public void UpdateLeaderboard(string leaderboardKey, double score)
        {
            // The cast truncates: a score of 12.9 is reported as 12.
            Social.ReportScore((long)score, leaderboardKey, success => Debug.Log("Leaderboards: score " + (long)score + " to " + leaderboardKey + (success ? "" : " not") + " reported"));
        }

        public void LoadPlayerScore(string leaderboardKey, ILoadingPlayerScoreData data)
        {
            Social.LoadScores(leaderboardKey, scores =>
            {
                data.SetCurrentPlayerScores(GetCurrentPlayer(scores));
                // The event fires after the entry is set, so a handler can read it from the data.
                OnLoadedPlayerScoreEvent?.Invoke();
            });
        }

        public void LoadPlayerScoreAndProfile(string leaderboardKey, ILeaderboardData data)
        {
            // Same load as LoadPlayerScore, but no event is raised.
            Social.LoadScores(leaderboardKey, scores => data.SetCurrentPlayerScores(GetCurrentPlayer(scores)));
        }

        public void LoadPlayersScoreAndProfile(string leaderboardKey, ILeaderboardData data)
        {
            Social.LoadScores(leaderboardKey, scores =>
            {
                List<LeaderboardItem> items = new List<LeaderboardItem>();
                // Entries keep the order in which the Social API returns them.
                foreach (IScore score in scores)
                {
                    items.Add(ToItem(score));
                }
                data.SetPlayersScores(items);
            });
        }

        /// <summary>The local player's entry; rank -1 and score 0 when the player is not on the board.</summary>
        private static LeaderboardItem GetCurrentPlayer(IScore[] scores)
        {
            foreach (IScore score in scores)
            {
                if (score.userID == Social.localUser.id)
                {
                    return ToItem(score);
                }
            }
            // Fallback entry: Score stays at its default 0 and Avatar at null.
            return new LeaderboardItem
            {
                ProfileID = Social.localUser.id,
                Name = Social.localUser.userName,
                Rank = -1,
                IsCurrentPlayer = true,
                IsOnline = true
            };
        }

        private static LeaderboardItem ToItem(IScore score)
        {
            // Only the local user's name is known here, so other players show their user id as
            // their name. IsOnline is true only for the local player while authenticated.
            bool isCurrentPlayer = score.userID == Social.localUser.id;
            return new LeaderboardItem
            {
                ProfileID = score.userID,
                Name = isCurrentPlayer ? Social.localUser.userName : score.userID,
                Score = score.value,
                Rank = score.rank,
                IsCurrentPlayer = isCurrentPlayer,
                IsOnline = isCurrentPlayer && Social.localUser.authenticated
            };
        }
    }
}
