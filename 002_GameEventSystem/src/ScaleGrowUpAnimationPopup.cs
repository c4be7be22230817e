using DG.Tweening;
using UnityEngine;

/// <summary>A popup that opens by growing from nothing to its full size.</summary>
public class ScaleGrowUpAnimationPopup : BasePopup
{
    private const float OpenDuration = 0.3f;

    protected override void Show()
    {
        transform.localScale = Vector3.zero;
        transform.DOScale(Vector3.one, OpenDuration).OnComplete(OnOpenWindowComplete);
    }
}
