/*
 * Popup for the second offer purchase. Each base-class hook forwards to the second-offer members
 * of the offers controller singleton.
 */
using GameEventSystem.GameEvents.WorldOfRaptors.Scripts.Managers;
using UnityEngine;
using Dordevel.Time_Management.Core;

namespace GameEventSystem.GameEvents.WorldOfRaptors.Scripts.Popup
{
    public class WorldOfRaptorsSecondOfferPopup : AbstractOfferPurchasePopup
    {
        [SerializeField] private StoreElem storeElem;

        protected override TimerObject GetTimer() => WorldOfRaptorsOfferPurchasesController.Instance.GetSecondOfferTimer();

        protected override void StopTimer() => WorldOfRaptorsOfferPurchasesController.Instance.StopSecondOfferPurchase();

        protected override Vector3 GetPositionPurchaseButton() => WorldOfRaptorsOfferPurchasesController.Instance.GetSecondOfferPurchaseButtonPosition;

        protected override void SetPurchaseButtonAsActive() => WorldOfRaptorsOfferPurchasesController.Instance.SetActiveSecondOfferPurchaseButton(true);

        protected override string GetTimerString(TimeLeft timeLeft)
        {
            string timerString = GameHelper.GetTimeStringLikeClock(timeLeft, false);

            // With a store element assigned, only the clock text is shown. Otherwise the text is
            // prefixed with TimerLabel and spaces.
            if (storeElem != null) return timerString;

            return $"{TimerLabel}    {timerString}";
        }
    }
}
