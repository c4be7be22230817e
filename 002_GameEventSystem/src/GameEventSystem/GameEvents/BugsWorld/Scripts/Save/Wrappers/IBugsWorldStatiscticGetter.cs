/*
 * Reads twelve BugsWorld statistics: ten as int and two, time after complete and spent diamonds,
 * as double. Every getter takes an allSeasons flag, and its meaning rests with the implementation.
 */
namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers
{
    public interface IBugsWorldStatiscticGetter
    {
        int GetDwEventProgress(bool allSeasons);
        int GetDwEventOpenCount(bool allSeasons);
        int GetDwEventClickCount(bool allSeasons);
        int GetDwEventAdInterstitialWatched(bool allSeasons);
        int GetDwEventAdRewardWatched(bool allSeasons);
        int GetDwEventShareCount(bool allSeasons);
        int GetDwEventFirstInSessionCount(bool allSeasons);
        int GetDwEventFirstCreatureCount(bool allSeasons);
        double GetDwEventTimeAfterComplete(bool allSeasons);
        int GetDwEventSessionCount(bool allSeasons);
        int GetDwEventRestartCount(bool allSeasons);
        double GetDwSpentDiamonds(bool allSeasons);
    }
}
