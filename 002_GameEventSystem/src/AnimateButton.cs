// SKELETON: to be written
using System;
using UnityEngine;

public class AnimateButton : UnityEngine.MonoBehaviour
{
    public void HardStartAnimation() { throw new System.NotImplementedException(); }
}
