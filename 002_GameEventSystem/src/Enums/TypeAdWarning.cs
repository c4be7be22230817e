/*
 * Kinds of ad offer; the save lists them in ShownAdWarnings and VideoAds.Shown.
 */
namespace Enums
{
    public enum TypeAdWarning
    {
        FreeChest,
        FreeBubblesCreature,
        RewardChest,
        MoneyBox,
        SpiderEventMission,
        UpgradeNewCreature,
        Mission,
        CreaturesStore,
        DiamondsStore,
        x2BenefitUpgrade,
    }
}
