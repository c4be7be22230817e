/*
 * Binds the shared offer-purchase popup to the BugsWorld first offer. The timer, stopping the
 * offer, the purchase button position and re-activating that button all go through the offer
 * controller singleton. A purchase records the first-offer flag in the event statistics before the
 * base handling runs.
 */
using GameEventSystem.GameEvents.BugsWorld.Scripts.Managers;
using UnityEngine;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup
{
    public class BugsWorldFirstOfferPopup : AbstractOfferPurchasePopup
    {
        [SerializeField] private StoreElem storeElem;
        
        protected override TimerObject GetTimer()
        {
            return BugsWorldOfferPurchasesController.Instance.GetFirstOfferTimer();
        }

        protected override void StopTimer()
        {
            BugsWorldOfferPurchasesController.Instance.StopFirstOfferPurchase();
        }

        protected override Vector3 GetPositionPurchaseButton()
        {
            return BugsWorldOfferPurchasesController.Instance.GetFirstOfferPurchaseButtonPosition;
        }

        protected override void SetPurchaseButtonAsActive()
        {
            BugsWorldOfferPurchasesController.Instance.SetActiveFirstOfferPurchaseButton(true);
        }

        protected override void OnOfferBought()
        {
            // The statistic getter is cast to the concrete wrapper to reach the first-offer
            // setter; if the object is another type, the cast throws InvalidCastException.
            var statistic = (Save.Wrappers.BugsWorldStatisticDataWrapper)GameEventSystem
                .GetGameEventDataAs<Save.Wrappers.BugsWorldDataWrapper>(Core.TypeGameEvent.BugsWorld).GetStatiscticDataGetter;
            statistic.SetDwEventFirstOfferIsBought();
            base.OnOfferBought();
        }

        protected override string GetTimerString(Dordevel.Time_Management.Core.TimeLeft timeLeft)
        {
            var result = GameHelper.GetTimeStringLikeClock(timeLeft, false);
            // With a store element assigned, the clock string stands alone; without one, it is
            // prefixed with TimerLabel and four spaces.
            return storeElem != null
                ? result
                : $"{TimerLabel}    {result}";
        }
    }
}
