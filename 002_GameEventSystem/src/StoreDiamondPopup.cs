using GameEventSystem.Core;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.Store;
using UnityEngine;

/// <summary>
/// The diamond store: its free diamond and free chest, and during an event the event's goods for diamonds.
/// </summary>
public class StoreDiamondPopup : ScaleGrowUpAnimationPopup
{
    private const float RefreshPeriod = 1f;

    [SerializeField] private BugsWorldStoreContainer bugsWorldStoreContainer;
    [SerializeField] private FreeDiamondShopElement freeDiamondShopElement;
    [SerializeField] private FreeChestShopElement freeChestShopElement;

    private float untilRefresh;

    protected override void Init()
    {
        base.Init();
        freeDiamondShopElement.Init();
        freeChestShopElement.Init();
    }

    public void ShowGameEventGoods(TypeGameEvent typeGameEvent)
    {
        bool bugsWorld = typeGameEvent == TypeGameEvent.BugsWorld;
        bugsWorldStoreContainer.gameObject.SetActive(bugsWorld);
        if (bugsWorld)
        {
            bugsWorldStoreContainer.Init(this);
        }
    }

    /// <summary>The free goods follow their timers while the store is open.</summary>
    private void Update()
    {
        untilRefresh -= Time.deltaTime;
        if (untilRefresh > 0)
        {
            return;
        }
        untilRefresh = RefreshPeriod;
        freeDiamondShopElement.Refresh();
        freeChestShopElement.Refresh();
    }
}
