/*
 * Holds one leaderboard's entry list and the current player's entry, which the loaders set
 * separately and in either order. Id is fixed at construction.
 */
using System.Collections.Generic;

namespace Leaderboards
{
    /// <summary>The entries of one season's leaderboard; loaded once both the list and the player's entry are in.</summary>
    public class LeaderboardData : ILeaderboardData
    {
        private List<LeaderboardItem> playersScores;
        private LeaderboardItem currentPlayerScores;

        public LeaderboardData(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }

        public string PlayerId { get; set; }

        public void SetPlayersScores(List<LeaderboardItem> items)
        {
            playersScores = items;
        }

        public void SetCurrentPlayerScores(LeaderboardItem item)
        {
            currentPlayerScores = item;
        }

        public bool GetLoadingStatus()
        {
            // Only null is checked: an empty list counts as loaded, and with the list set but no
            // player entry yet the result is false.
            return playersScores != null && currentPlayerScores != null;
        }

        public List<LeaderboardItem> GetPlayersScores()
        {
            return playersScores;
        }

        public LeaderboardItem GetCurrentPlayerScores()
        {
            return currentPlayerScores;
        }
    }
}
