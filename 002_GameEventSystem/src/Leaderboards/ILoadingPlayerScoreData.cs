namespace Leaderboards
{
    /// <summary>Receives the current player's entry of a leaderboard.</summary>
    public interface ILoadingPlayerScoreData
    {
        void SetCurrentPlayerScores(LeaderboardItem item);
    }
}
