// SKELETON: to be written
using GameEventSystem;

namespace GameEventSystem.Core
{
    public enum TypeGameEvent
    {
        WorldOfRaptors,
        BugsWorld,
        SpiderEnemy,
    }
}
