// SKELETON: to be written
using UnityEngine;
using Dordevel.Time_Management.Core;

public abstract class AbstractOfferPurchasePopup : ScaleGrowUpAnimationPopup
{
    protected string TimerLabel { get; set; }
    protected abstract TimerObject GetTimer();
    protected abstract void StopTimer();
    protected abstract Vector3 GetPositionPurchaseButton();
    protected abstract void SetPurchaseButtonAsActive();
    protected abstract string GetTimerString(TimeLeft timeLeft);
}
