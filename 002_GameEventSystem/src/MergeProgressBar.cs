using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The merge scale: its fill shows the share of merges to the prize; a full scale pulses.</summary>
public class MergeProgressBar : MonoBehaviour
{
    [SerializeField] private Slider fill;
    [SerializeField] private GameObject background;
    [SerializeField] private Transform prizeIcon;

    public void StartAnimationOfGivingPrize()
    {
        prizeIcon.DOKill();
        prizeIcon.localScale = Vector3.one;
        prizeIcon.DOScale(Vector3.one * 1.5f, 0.3f).SetLoops(2, LoopType.Yoyo);
    }

    public void SetNewAmmount(float value)
    {
        fill.value = value;
    }

    public void CheckBackGround(bool value)
    {
        background.SetActive(value);
    }
}
