// SKELETON: to be written

public abstract class AbstractOfferPurchaseTab : TabButtonSpript
{
    protected abstract TimerObject GetTimer();
    protected abstract bool IsNoAds();
    protected abstract void OnStopTimer();
    public abstract void OpenOfferPopup();
}
