/*
 * Binds the generic offer-purchase tab to the spider enemy event. Its timer comes from the shared
 * timer controller, and the no-ads state reads the event's saved bought-offer flag. When the timer
 * stops, the offer is stopped through the event's offer controller, and opening the tab shows the
 * event's offer popup.
 */
using GameEventSystem.Core;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Managers;
using GameEventSystem.GameEvents.SpiderEnemy.Scripts.Save.Wrappers;


namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.OfferPurchase
{
    public class SpiderEnemyOfferTab : AbstractOfferPurchaseTab
    {
        protected override TimerObject GetTimer()
        {
            return TimeController.Instance.GetTimer(TypeTimer.SpiderEnemyEventOfferPurchase);
        }

        protected override bool IsNoAds()
        {
            return GameEventSystem.GetGameEventDataAs<SpiderEnemyDataWrapper>(TypeGameEvent.SpiderEnemy).IsBoughtOffer;
        }

        protected override void OnStopTimer()
        {
            SpiderEnemyOfferPurchasesController.Instance.StopOfferPurchase();
        }

        public override void OpenOfferPopup()
        {
            GuiController.Instance.OpenSpiderEnemyOfferPopup();
        }

    }
}
