/*
 * Writes SpiderEnemy statistics: creatures sent are added by count, and three others are
 * incremented without arguments.
 */
namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers
{
    public interface ISpiderEnemyStatiscticSetter
    {
        void AddCreaturesSent(int count);
        void AddDiamondSkipTimes();
        void AddTimesFinishedEvent();
        void AddVAWatched();
    }
}
