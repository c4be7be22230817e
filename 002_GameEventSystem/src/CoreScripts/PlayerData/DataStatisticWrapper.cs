// SKELETON: to be written
using System;
using Enums;

namespace CoreScripts.PlayerData
{
    public class DataStatisticWrapper
    {
        public PlayerStatisticData PlayerStatisticData { get; set; }
        public int GetNowSession() { throw new System.NotImplementedException(); }
        public void SetAdWarningAsShowed(TypeAdWarning type) { throw new System.NotImplementedException(); }
        public bool IsTypeAdWarningShowed(TypeAdWarning type) { throw new System.NotImplementedException(); }
    }
}
