using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tab of a timed offer: while it shows, it counts the offer's time down, hides itself once the
/// offer is bought, and ends the offer when the time is up. Tapping it opens the offer popup.
/// </summary>
public abstract class AbstractOfferPurchaseTab : TabButtonSpript
{
    [SerializeField] private Text timerText;

    protected abstract TimerObject GetTimer();
    protected abstract bool IsNoAds();
    protected abstract void OnStopTimer();
    public abstract void OpenOfferPopup();

    private void Update()
    {
        TimerObject timer = GetTimer();
        if (timer == null || IsNoAds())
        {
            HideButton();
            return;
        }
        if (timer.IsDone)
        {
            OnStopTimer();
            return;
        }
        timerText.text = GameHelper.GetTimeStringLikeTimer(TimeController.Instance.GetTimeLeft(timer));
    }
}
