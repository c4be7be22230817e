// SKELETON: to be written
using System;
using UnityEngine;
using GUIScripts.SpaceScreen;

public class ConversionButton : UnityEngine.MonoBehaviour
{
    public void SetPause(bool value) { throw new System.NotImplementedException(); }
}
