// SKELETON: to be written
using System;

public static class ImprovementsDB
{
    public static ImprovementLevelInfo GetImprovementLevelInfo(TypeImprovement type, int level) { throw new System.NotImplementedException(); }
}
