/*
 * Fits AbstractOfferPurchasePopup to the first offer by passing each timer, stop, button-position
 * and button-activation hook to the WorldOfRaptorsOfferPurchasesController singleton, so the
 * offer's state is kept there rather than in the popup. The popup also formats the countdown text,
 * adding TimerLabel in front only when no storeElem is assigned.
 */
using GameEventSystem.GameEvents.WorldOfRaptors.Scripts.Managers;
using UnityEngine;
using Dordevel.Time_Management.Core;

namespace GameEventSystem.GameEvents.WorldOfRaptors.Scripts.Popup
{
    public class WorldOfRaptorsFirstOfferPopup : AbstractOfferPurchasePopup
    {
        [SerializeField] private StoreElem storeElem = null;

        protected override TimerObject GetTimer()
        {
            return WorldOfRaptorsOfferPurchasesController.Instance.GetFirstOfferTimer();
        }

        protected override void StopTimer()
        {
            WorldOfRaptorsOfferPurchasesController.Instance.StopFirstOfferPurchase();
        }

        protected override Vector3 GetPositionPurchaseButton()
        {
            return WorldOfRaptorsOfferPurchasesController.Instance.GetFirstOfferPurchaseButtonPosition;
        }

        protected override void SetPurchaseButtonAsActive()
        {
            WorldOfRaptorsOfferPurchasesController.Instance.SetActiveFirstOfferPurchaseButton(true);
        }

        protected override string GetTimerString(TimeLeft timeLeft)
        {
            var downTime = GameHelper.GetTimeStringLikeClock(timeLeft, false);
            // When storeElem is set, only the clock string is returned. Otherwise the result is
            // TimerLabel, four spaces, and then the clock string.
            return storeElem != null ? downTime : $"{TimerLabel}    {downTime}";
        }

        public WorldOfRaptorsFirstOfferPopup()
        {
        }
    }
}
