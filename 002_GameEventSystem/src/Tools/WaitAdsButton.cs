// SKELETON: to be written
using System;
using UnityEngine;

namespace Tools
{
    public class WaitAdsButton : UnityEngine.MonoBehaviour
    {
        public bool IsAdsLoaded { get; set; }
        public event Action OnAdsLoadedEvent;
        public void StartCheckAds() { throw new System.NotImplementedException(); }
    }
}
