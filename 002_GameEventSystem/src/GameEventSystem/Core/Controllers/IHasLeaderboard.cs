/*
 * Marks a controller whose leaderboard can be opened with one call.
 */
namespace GameEventSystem.Core.Controllers
{
    public interface IHasLeaderboard
    {
        void OpenLeaderboard();
    }
}
