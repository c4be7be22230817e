using DG.Tweening;
using UnityEngine;

/// <summary>
/// Draws attention to a button: a short pulse of its scale every few seconds, or at once on
/// HardStartAnimation.
/// </summary>
public class AnimateButton : MonoBehaviour
{
    private const float Period = 3f;
    private const float PulseTime = 0.15f;
    private float timeToAnimation = Period;

    private void Update()
    {
        timeToAnimation -= Time.deltaTime;
        if (timeToAnimation <= 0f)
        {
            HardStartAnimation();
        }
    }

    public void HardStartAnimation()
    {
        timeToAnimation = Period;
        transform.DOKill();
        transform.localScale = Vector3.one;
        transform.DOScale(Vector3.one * 1.2f, PulseTime).SetLoops(2, LoopType.Yoyo);
    }

    private void OnDisable()
    {
        transform.DOKill();
        transform.localScale = Vector3.one;
    }
}
