using System;
using System.Collections.Generic;

/// <summary>
/// The lab upgrades' values by level (plain placeholder balance). A level past the table gets the
/// last value.
/// </summary>
public static class ImprovementsDB
{
    private static readonly Dictionary<TypeImprovement, float[]> values = new Dictionary<TypeImprovement, float[]>
    {
        { TypeImprovement.CreatingCapsuleTime, new[] { 10f, 8f, 6f, 4f } },
        { TypeImprovement.AutoCollectCoins, new[] { 1f, 2f, 3f, 4f } },
        { TypeImprovement.StartCatLevel, new[] { 1f, 2f, 3f, 4f } },
        { TypeImprovement.MergeScale, new[] { 50f, 40f, 30f, 20f } },
        { TypeImprovement.Magnet, new[] { 1f, 2f, 3f, 4f } },
    };

    public static ImprovementLevelInfo GetImprovementLevelInfo(TypeImprovement type, int level)
    {
        float[] levels = values[type];
        return new ImprovementLevelInfo { Value = levels[Math.Clamp(level, 0, levels.Length - 1)] };
    }
}
