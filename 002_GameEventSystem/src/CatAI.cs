// SKELETON: to be written
using System;
using UnityEngine;

public class CatAI : System.IDisposable
{
    public CatAI(Transform transform, TypeAI typeAI) { throw new System.NotImplementedException(); }
    public event Action CatGivesCoinEvent;
    public void StartAI() { throw new System.NotImplementedException(); }
    public void Pause() { throw new System.NotImplementedException(); }
    public void Resume() { throw new System.NotImplementedException(); }
    public void StartGiveCoinAnimate() { throw new System.NotImplementedException(); }
    public void Dispose() { throw new System.NotImplementedException(); }
}
