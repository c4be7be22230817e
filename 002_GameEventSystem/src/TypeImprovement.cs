/// <summary>
/// Improvement kinds, five members; each one names a single improvement.
/// </summary>
public enum TypeImprovement
{
    CreatingCapsuleTime,
    AutoCollectCoins,
    StartCatLevel,
    MergeScale,
    Magnet,
}
