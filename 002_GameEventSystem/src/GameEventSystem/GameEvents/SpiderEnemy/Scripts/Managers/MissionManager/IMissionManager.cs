// SKELETON: to be written
using GameEventSystem;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers.MissionManager
{
    public interface IMissionManager : global::GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers.MissionManager.ISpiderEnemyMissionManager
    {
    }
}
