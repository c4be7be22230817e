/*
 * Six SpiderEnemy statistics as int. Each allSeasons parameter defaults to false, so a call with
 * no argument passes false.
 */
namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers
{
    public interface ISpiderEnemyStatiscticGetter
    {
        int GetStartedEvent(bool allSeasons = false);
        int GetTimesFinishedEvent(bool allSeasons = false);
        int GetMissionLaunches(bool allSeasons = false);
        int GetCreaturesSent(bool allSeasons = false);
        int GetDiamondSkipTimes(bool allSeasons = false);
        int GetVAWatched(bool allSeasons = false);
    }
}
