using GameEventSystem.GameEvents.BugsWorld.Scripts.Managers;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup
{
    /// <summary>
    /// Tab for the second offer. Only the timer type, status getter and popup differ from the
    /// first-offer tab.
    /// </summary>
    public class BugsWorldSecondOfferTab : AbstractOfferPurchaseTab
    {
        protected override TimerObject GetTimer()
        {
            return TimeController.Instance.GetTimer(TypeTimer.BugEventSecondOfferPurchase);
        }

        protected override bool IsNoAds()
        {
            // The cast requires the event's statistic getter to be a
            // BugsWorldStatisticDataWrapper.
            var bugsWorldStatisticData =
                (BugsWorldStatisticDataWrapper) GameEventSystem.GetGameEventDataAs<BugsWorldDataWrapper>(Core.TypeGameEvent.BugsWorld).GetStatiscticDataGetter;
            return bugsWorldStatisticData.GetDwEventSecondOfferBuyStatus();
        }

        protected override void OnStopTimer()
        {
            BugsWorldOfferPurchasesController.Instance.StopSecondOfferPurchase();
        }

        public override void OpenOfferPopup()
        {
            GuiController.Instance.OpenBugsWorldSecondOfferPopup();
        }
    }
}
