// SKELETON: to be written
using System;
using UnityEngine;

public class TabButtonSpript : UnityEngine.MonoBehaviour
{
    public void Init() { throw new System.NotImplementedException(); }
    public void ShowButton() { throw new System.NotImplementedException(); }
    public void HideButton() { throw new System.NotImplementedException(); }
}
