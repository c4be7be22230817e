/*
 * The write side of the BugsWorld statistics: five counters bumped without arguments, one time
 * that is set, and diamonds added by amount.
 */
namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers
{
    public interface IBugsWorldStatiscticSetter
    {
        void AddDwEventOpenCount();
        void AddDwEventClickCount();
        void AddDwEventAdInterstitialWatched();
        void AddDwEventAdRewardWatched();
        void AddDwEventShareCount();
        void SetDwEventTimeAfterComplete(double time);
        void AddDwSpentDiamonds(double amount);
    }
}
