namespace GameEventSystem.GameEvents
{
    /// <summary>A season's rewards by leaderboard rank, shown by the end-season popups.</summary>
    public interface IEventResults
    {
        double DiamondsReward { get; set; }
        double CoinsReward { get; set; }
        int PlayerRank { get; set; }
        int SkinType { get; set; }
    }
}
