// SKELETON: to be written
using System;
using Enums;

namespace CoreScripts.PlayerData
{
    public class DataVideoAdsWrapper
    {
        public void CountShowedAd(TypeAdWarning type) { throw new System.NotImplementedException(); }
        public bool IsAdAvailable(TypeAdWarning type) { throw new System.NotImplementedException(); }
    }
}
