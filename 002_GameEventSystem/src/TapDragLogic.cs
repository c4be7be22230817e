// SKELETON: to be written
using System;
using UnityEngine;

public class TapDragLogic : UnityEngine.MonoBehaviour
{
    public event Action ClickEvent;
    public event Action StartDragEvent;
    public event Action DragEvent;
    public event Action EndDragEvent;
    public Bounds bounds { get; set; }
    public void Init() { throw new System.NotImplementedException(); }
}
