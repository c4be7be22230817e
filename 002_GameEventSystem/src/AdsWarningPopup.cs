// SKELETON: to be written
using System;

public class AdsWarningPopup : ScaleGrowUpAnimationPopup
{
    public void SetCallbacks(Action onYes, Action onNo) { throw new System.NotImplementedException(); }
}
