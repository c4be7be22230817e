using GameEventSystem.Core;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Popup.Store;
using UnityEngine;

/// <summary>The diamond store. During an event its showcase also sells the event's goods for diamonds.</summary>
public class StoreDiamondPopup : ScaleGrowUpAnimationPopup
{
    [SerializeField] private BugsWorldStoreContainer bugsWorldStoreContainer;

    public void ShowGameEventGoods(TypeGameEvent typeGameEvent)
    {
        bool bugsWorld = typeGameEvent == TypeGameEvent.BugsWorld;
        bugsWorldStoreContainer.gameObject.SetActive(bugsWorld);
        if (bugsWorld)
        {
            bugsWorldStoreContainer.Init(this);
        }
    }
}
