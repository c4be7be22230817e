// SKELETON: to be written
using System;
using UnityEngine;
using GUIScripts.SpaceScreen;

public class ButtonInLaboratory : UnityEngine.MonoBehaviour
{
    public void SetAttention(bool value) { throw new System.NotImplementedException(); }
}
