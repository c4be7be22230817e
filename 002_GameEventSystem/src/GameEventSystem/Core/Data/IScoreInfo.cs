// SKELETON: to be written
using GameEventSystem;

namespace GameEventSystem.Core.Data
{
    public interface IScoreInfo
    {
        double GetScoreInfo();
    }
}
