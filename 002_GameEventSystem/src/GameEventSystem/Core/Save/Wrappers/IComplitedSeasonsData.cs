// SKELETON: to be written
using GameEventSystem;

namespace GameEventSystem.Core.Save.Wrappers
{
    public interface IComplitedSeasonsData
    {
    }
}
