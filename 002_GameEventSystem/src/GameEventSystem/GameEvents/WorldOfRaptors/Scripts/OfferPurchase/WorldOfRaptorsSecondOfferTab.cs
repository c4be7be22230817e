/*
 * Second-offer tab that gives the shared offer-tab base the second offer's timer, whether that
 * offer was bought, what to do when its timer stops, and how to open its popup. Each lookup goes
 * through TimeController, GameEventSystem or the controller singleton at call time, so nothing is
 * cached here.
 */
using GameEventSystem.Core;
using GameEventSystem.GameEvents.WorldOfRaptors.Scripts.Managers;
using WorldOfRaptorsDataWrapper = GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers.BugsWorldDataWrapper;
using WorldOfRaptorsStatisticDataWrapper = GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers.BugsWorldStatisticDataWrapper;

namespace GameEventSystem.GameEvents.WorldOfRaptors.Scripts.OfferPurchase
{
    public class WorldOfRaptorsSecondOfferTab: AbstractOfferPurchaseTab
    {
        protected override TimerObject GetTimer()
        {
            return TimeController.Instance.GetTimer(TypeTimer.RaptorEventSecondOfferPurchase);
        }
        /// <summary>
        /// Returns the second offer's buy status from the event statistics, re-read on every call.
        /// </summary>
        protected override bool IsNoAds()
        {
            return ((WorldOfRaptorsStatisticDataWrapper)GameEventSystem.GetGameEventDataAs<WorldOfRaptorsDataWrapper>(TypeGameEvent.WorldOfRaptors).GetStatiscticDataGetter).GetDwEventSecondOfferBuyStatus();
        }

        /// <summary>
        /// Delegates to the controller, which must have run Init so that Instance is set; the
        /// controller hides the button, stops the timer and saves.
        /// </summary>
        protected override void OnStopTimer()
        {
            WorldOfRaptorsOfferPurchasesController.Instance.StopSecondOfferPurchase();
        }

        public override void OpenOfferPopup()
        {
            GuiController.Instance.OpenWorldOfRaptorsSecondOfferPopup();
        }
    }
}
