using GameEventSystem.GameEvents.BugsWorld.Scripts.Managers;
using UnityEngine;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Popup
{
    /// <summary>
    /// Second timed offer popup. It mirrors the first one but uses the second-offer slots of the
    /// controller.
    /// </summary>
    public class BugsWorldSecondOfferPopup : AbstractOfferPurchasePopup
    {
        [SerializeField] private StoreElem storeElem;
        
        protected override TimerObject GetTimer()
        {
            return BugsWorldOfferPurchasesController.Instance.GetSecondOfferTimer();
        }

        protected override void StopTimer()
        {
            BugsWorldOfferPurchasesController.Instance.StopSecondOfferPurchase();
        }

        protected override Vector3 GetPositionPurchaseButton()
        {
            return BugsWorldOfferPurchasesController.Instance.GetSecondOfferPurchaseButtonPosition;
        }

        protected override void SetPurchaseButtonAsActive()
        {
            BugsWorldOfferPurchasesController.Instance.SetActiveSecondOfferPurchaseButton(true);
        }

        protected override void OnOfferBought()
        {
            var statistic = (Save.Wrappers.BugsWorldStatisticDataWrapper)GameEventSystem
                .GetGameEventDataAs<Save.Wrappers.BugsWorldDataWrapper>(Core.TypeGameEvent.BugsWorld).GetStatiscticDataGetter;
            statistic.SetDwEventSecondOfferIsBought();
            base.OnOfferBought();
        }

        protected override string GetTimerString(Dordevel.Time_Management.Core.TimeLeft timeLeft)
        {
            var result = GameHelper.GetTimeStringLikeClock(timeLeft, false);
            // With a store element assigned, only the clock is shown. Without one, the timer label
            // is put in front of the clock.
            return storeElem != null
                ? result
                : $"{TimerLabel}    {result}";
        }
    }
}
