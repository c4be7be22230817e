// SKELETON: to be written
using System;
using UnityEngine;

public class BasePopup : UnityEngine.MonoBehaviour
{
    public static event Action<int> NumberOfPopupsChangedEvent;
    public static int GetCountPopups { get; set; }
    protected virtual void Init() { throw new System.NotImplementedException(); }
    protected virtual void Show() { throw new System.NotImplementedException(); }
    protected virtual void OnPressNo() { throw new System.NotImplementedException(); }
    protected virtual void OnOpenWindowComplete() { throw new System.NotImplementedException(); }
    public void Close() { throw new System.NotImplementedException(); }
}
