// SKELETON: to be written

public enum TypeImprovement
{
    CreatingCapsuleTime,
    AutoCollectCoins,
    StartCatLevel,
    MergeScale,
    Magnet,
}
