/// <summary>A lab upgrade's progress: unlocked, bought for the first time, in use, and its level.</summary>
public class ImprovementData
{
    public bool IsAccessible { get; set; }
    public bool WasTheFirstPurchase { get; set; }
    public bool IsBoughtForUsing { get; set; }
    public int Level { get; set; }
}
