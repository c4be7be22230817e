// SKELETON: to be written
using GameEventSystem;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers.MissionManager
{
    public interface ISpiderEnemyMissionManager
    {
    }
}
