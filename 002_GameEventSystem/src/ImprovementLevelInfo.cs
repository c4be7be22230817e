/// <summary>The value of a lab upgrade at one level (for MergeScale: merges that fill the scale).</summary>
public class ImprovementLevelInfo
{
    public float Value { get; set; }
}
