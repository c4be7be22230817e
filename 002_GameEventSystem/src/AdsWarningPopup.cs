using System;
using Dordevel;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks before the first rewarded video of a kind: Yes (PressYes) runs the video, No (PressNo) cancels.
/// </summary>
public class AdsWarningPopup : ScaleGrowUpAnimationPopup
{
    [SerializeField] private Text messageText;

    private Action onYes;
    private Action onNo;

    protected override void Init()
    {
        base.Init();
        messageText.text = Localizator.Translate("Popup.AdsWarning.Text");
    }

    public void SetCallbacks(Action onYes, Action onNo)
    {
        this.onYes = onYes;
        this.onNo = onNo;
    }

    public void PressYes()
    {
        Close();
        onYes?.Invoke();
    }

    protected override void OnPressNo()
    {
        Close();
        onNo?.Invoke();
    }
}
