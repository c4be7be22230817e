// SKELETON: to be written
using System;
using UnityEngine;

public abstract class WikiItem : UnityEngine.MonoBehaviour
{
    protected GameObject[] lines;
    protected virtual void Init() { throw new System.NotImplementedException(); }
    public virtual void SetActive(bool isActive) { throw new System.NotImplementedException(); }
    public abstract int GetId { get; }
}
