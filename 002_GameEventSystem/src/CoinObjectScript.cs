// SKELETON: to be written
using System;
using UnityEngine;
using GUIScripts.SpaceScreen;

public class CoinObjectScript : UnityEngine.MonoBehaviour
{
    public Action<CoinObjectScript> CoinShowedAction;
    public void Init() { throw new System.NotImplementedException(); }
    public void Show(Vector3 position, double value, string text, bool flag) { throw new System.NotImplementedException(); }
}
