// SKELETON: to be written
using GameEventSystem;

namespace GameEventSystem.Core.Controllers
{
    public interface IHasLeaderboard
    {
        void OpenLeaderboard();
    }
}
