// SKELETON: to be written
using System;
using UnityEngine;
using GUIScripts.SpaceScreen;

public class MergeProgressBar : UnityEngine.MonoBehaviour
{
    public void StartAnimationOfGivingPrize() { throw new System.NotImplementedException(); }
    public void SetNewAmmount(float value) { throw new System.NotImplementedException(); }
    public void CheckBackGround(bool value) { throw new System.NotImplementedException(); }
}
