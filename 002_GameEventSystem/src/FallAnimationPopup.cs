using DG.Tweening;
using UnityEngine;

/// <summary>A popup that opens by falling from above the screen to its place.</summary>
public class FallAnimationPopup : BasePopup
{
    private const float OpenDuration = 0.3f;
    private const float FallHeight = 1500f;

    protected override void Show()
    {
        float y = transform.localPosition.y;
        transform.localPosition = transform.localPosition + Vector3.up * FallHeight;
        transform.DOLocalMoveY(y, OpenDuration).SetEase(Ease.OutCubic).OnComplete(OnOpenWindowComplete);
    }
}
