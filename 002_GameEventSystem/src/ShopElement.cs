// SKELETON: to be written
using System;
using UnityEngine;

public abstract class ShopElement : UnityEngine.MonoBehaviour
{
    protected CanvasGroup highlightImage;
    public virtual void Refresh() { throw new System.NotImplementedException(); }
    public virtual void Select() { throw new System.NotImplementedException(); }
    protected virtual void AnimateFinished() { throw new System.NotImplementedException(); }
    public void AnimateBought(float duration) { throw new System.NotImplementedException(); }
}
