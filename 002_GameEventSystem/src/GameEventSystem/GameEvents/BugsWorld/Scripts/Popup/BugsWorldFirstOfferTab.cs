/*
 * Adapts the offer tab to the BugsWorld first offer. Its timer comes from TimeController by timer
 * type, and IsNoAds reports the event's first-offer bought status. Stopping goes through the offer
 * controller, and opening shows the matching popup through GuiController.
 */
using GameEventSystem.GameEvents.BugsWorld.Scripts.Managers;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup
{
    public class BugsWorldFirstOfferTab : AbstractOfferPurchaseTab
    {
        protected override TimerObject GetTimer()
        {
            return TimeController.Instance.GetTimer(TypeTimer.BugEventFirstOfferPurchase);
        }

        protected override bool IsNoAds()
        {
            var bugsWorldStatisticData =
                (BugsWorldStatisticDataWrapper) GameEventSystem.GetGameEventDataAs<BugsWorldDataWrapper>(Core.TypeGameEvent.BugsWorld).GetStatiscticDataGetter;
            // The return value is the bought flag itself, so the tab treats a purchased first
            // offer as its no-ads state.
            return bugsWorldStatisticData.GetDwEventFirstOfferBuyStatus();
        }

        protected override void OnStopTimer()
        {
            BugsWorldOfferPurchasesController.Instance.StopFirstOfferPurchase();
        }

        public override void OpenOfferPopup()
        {
            GuiController.Instance.OpenBugsWorldFirstOfferPopup();
        }
    }
}
