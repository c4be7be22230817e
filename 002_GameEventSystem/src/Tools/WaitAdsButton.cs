using System;
using DG.Tweening;
using Dordevel;
using UnityEngine;

namespace Tools
{
    /// <summary>
    /// Waits for a rewarded video: StartCheckAds asks the ads plugin every second until one is loaded,
    /// then IsAdsLoaded turns true and OnAdsLoadedEvent is raised.
    /// </summary>
    public class WaitAdsButton : MonoBehaviour
    {
        private const float CheckPeriod = 1f;

        public bool IsAdsLoaded { get; private set; }

        public event Action OnAdsLoadedEvent;

        private Tween check;

        public void StartCheckAds()
        {
            check?.Kill();
            check = null;
            IsAdsLoaded = DordevelLocator.getPlugin().IsRewardedVideoLoaded;
            if (IsAdsLoaded)
            {
                OnAdsLoadedEvent?.Invoke();
                return;
            }
            check = DOVirtual.DelayedCall(CheckPeriod, StartCheckAds);
        }

        private void OnDestroy()
        {
            check?.Kill();
        }
    }
}
