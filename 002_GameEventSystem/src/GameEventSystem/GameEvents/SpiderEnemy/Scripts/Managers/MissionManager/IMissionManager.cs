/*
 * An empty interface that only extends ISpiderEnemyMissionManager, which has no members either.
 */
namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers.MissionManager
{
    public interface IMissionManager : ISpiderEnemyMissionManager
    {
    }
}
