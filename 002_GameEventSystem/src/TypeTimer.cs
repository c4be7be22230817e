/// <summary>
/// The kinds of TimeController's timers; CreateTimer removes any existing timer of a type before
/// adding its new one.
/// </summary>
public enum TypeTimer
{
    FreeChestSpawnTimer,
    FreeChestLockTimer,
    FreeDiamondTimer,
    UpgradeCreature,
    UpgradeCreatureAndChestDelay,
    BugEventFirstOfferPurchase,
    BugEventSecondOfferPurchase,
    RaptorEventFirstOfferPurchase,
    RaptorEventSecondOfferPurchase,
    SpiderEnemyEventMission,
    SpiderEnemyEventOfferPurchase,
}
