using System;

/// <summary>A lab upgrade's progress: unlocked, bought for the first time, in use, and its level.</summary>
[Serializable]
public class ImprovementData
{
    public TypeImprovement Type;
    public bool IsAccessible;
    public bool WasTheFirstPurchase;
    public bool IsBoughtForUsing;
    public int Level;
}
