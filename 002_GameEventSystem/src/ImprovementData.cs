// SKELETON: to be written

public class ImprovementData
{
    public bool IsAccessible { get; set; }
    public bool WasTheFirstPurchase { get; set; }
    public bool IsBoughtForUsing { get; set; }
    public int Level { get; set; }
}
