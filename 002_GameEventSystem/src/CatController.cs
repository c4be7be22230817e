// SKELETON: to be written
using System;
using CoreScripts.PlayerData.SaveModels;

public class CatController
{
    public static event Action<int> CatsMergedEvent;
    public void ShowCreature(CreatureItem item, bool flag1, bool flag2) { throw new System.NotImplementedException(); }
}
