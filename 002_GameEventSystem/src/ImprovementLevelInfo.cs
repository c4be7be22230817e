// SKELETON: to be written

public class ImprovementLevelInfo
{
    public float Value { get; set; }
}
