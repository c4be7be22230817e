// SKELETON: to be written
using GameEventSystem;

namespace GameEventSystem.GameEvents
{
    public interface IEventResults
    {
        double DiamondsReward { get; set; }
        double CoinsReward { get; set; }
        int PlayerRank { get; set; }
        int SkinType { get; set; }
    }
}
