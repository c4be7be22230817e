using DG.Tweening;
using Dordevel.Time_Management.Core;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A timed offer's popup: it shows the time left, and its StoreElem buys the offer. The offer's
/// countdown starts when the player closes the popup, which flies to the offer's tab and shows it.
/// The offer ends when its time is up or when it is bought.
/// </summary>
public abstract class AbstractOfferPurchasePopup : ScaleGrowUpAnimationPopup
{
    private const float FlyTime = 0.3f;

    [SerializeField] private Text timerText;
    [SerializeField] private string timerLabel = "Ends in";

    protected string TimerLabel => timerLabel;

    protected abstract TimerObject GetTimer();
    protected abstract void StopTimer();
    protected abstract Vector3 GetPositionPurchaseButton();
    protected abstract void SetPurchaseButtonAsActive();
    protected abstract string GetTimerString(TimeLeft timeLeft);

    protected override void Init()
    {
        base.Init();
        StoreElem storeElem = GetComponentInChildren<StoreElem>(true);
        if (storeElem != null)
        {
            storeElem.PurchasedEvent += OnOfferBought;
        }
    }

    private void Update()
    {
        TimerObject timer = GetTimer();
        if (timer == null)
        {
            return;
        }
        timerText.text = GetTimerString(new TimeLeft(TimeController.Instance.GetTimeLeft(timer)));
        if (timer.IsDone)
        {
            StopTimer();
            Close();
        }
    }

    protected override void OnPressNo()
    {
        GetTimer()?.SetPause(false, TimeController.Instance.GetCurrentTime());
        SetPurchaseButtonAsActive();
        transform.DOMove(GetPositionPurchaseButton(), FlyTime).OnComplete(() => base.OnPressNo());
    }

    /// <summary>A bought offer ends at once.</summary>
    protected virtual void OnOfferBought()
    {
        StopTimer();
        Close();
    }
}
