// SKELETON: to be written
using System;
using UnityEngine;
using CoreScripts.PlayerData.SaveModels;
using GUIScripts.SpaceScreen;

public class Cat : UnityEngine.MonoBehaviour
{
    public int GetId { get; set; }
    public bool IsMergingCat { get; set; }
    public CreatureItem GetSavesCreatureItem { get; set; }
    public void SetCanUpgradeCreature(bool value) { throw new System.NotImplementedException(); }
    public void KillCreature() { throw new System.NotImplementedException(); }
    public void BecomeNewCreature(CreatureItem item, bool flag1, bool flag2) { throw new System.NotImplementedException(); }
}
