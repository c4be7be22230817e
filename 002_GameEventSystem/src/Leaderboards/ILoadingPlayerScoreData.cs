// SKELETON: to be written

namespace Leaderboards
{
    public interface ILoadingPlayerScoreData
    {
    }
}
