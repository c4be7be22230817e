/*
 * Connects the World of Raptors first-offer purchase tab to shared services. Its countdown comes
 * from the time controller's first-offer timer, and its no-ads state comes from the buy status in
 * the event's statistics. Stopping the timer and opening the popup are handed to the
 * offer-purchase and GUI singletons.
 */
using GameEventSystem.GameEvents.WorldOfRaptors.Scripts.Managers;
using WorldOfRaptorsDataWrapper = GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers.BugsWorldDataWrapper;
using WorldOfRaptorsStatisticDataWrapper = GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers.BugsWorldStatisticDataWrapper;
using UnityEngine;

namespace GameEventSystem.GameEvents.WorldOfRaptors.Scripts.OfferPurchase
{
    public class WorldOfRaptorsFirstOfferTab : AbstractOfferPurchaseTab
    {
        protected override TimerObject GetTimer()
        {
            return TimeController.Instance.GetTimer(TypeTimer.RaptorEventFirstOfferPurchase);
        }

        protected override bool IsNoAds()
        {
            // The statistics getter is cast explicitly to the statistics wrapper, so an object of
            // another type throws here.
            return ((WorldOfRaptorsStatisticDataWrapper)GameEventSystem.GetGameEventDataAs<WorldOfRaptorsDataWrapper>(Core.TypeGameEvent.WorldOfRaptors)
                .GetStatiscticDataGetter).GetDwEventFirstOfferBuyStatus();
        }

        

        protected override void OnStopTimer()
        {
            WorldOfRaptorsOfferPurchasesController.Instance.StopFirstOfferPurchase();
        }

        public override void OpenOfferPopup()
        {
            GuiController.Instance.OpenWorldOfRaptorsFirstOfferPopup();
        }
    }
}
