// SKELETON: to be written
using System;

namespace CoreScripts.PlayerData
{
    public class LegacyPlayerProgressData
    {
        public int MergeCount { get; set; }
        public event Action OpenedNewCatEvent;
        public int GetActualUniverse { get; set; }
        public int GetCountOpenedCats() { throw new System.NotImplementedException(); }
        public ImprovementData GetImprovementData(TypeImprovement type) { throw new System.NotImplementedException(); }
    }
}
