using DG.Tweening;
using UnityEngine;

/// <summary>
/// A good in a store's showcase: Select buys it, and AnimateBought flashes its highlight, then
/// AnimateFinished lets it be bought again.
/// </summary>
public abstract class ShopElement : MonoBehaviour
{
    [SerializeField] protected CanvasGroup highlightImage;

    public abstract void Refresh();

    public abstract void Select();

    protected virtual void AnimateFinished()
    {
        highlightImage.alpha = 0;
    }

    public void AnimateBought(float duration)
    {
        highlightImage.alpha = 1;
        highlightImage.DOFade(0, duration).OnComplete(AnimateFinished);
    }
}
