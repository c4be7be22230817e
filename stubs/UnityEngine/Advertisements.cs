// Stand-in for Unity Ads 3 (UnityEngine.Advertisements, the legacy Advertisement API): a plain ads
// service. After Initialize with a non-empty game id every placement is ready; Show "plays" the ad and
// reports ShowResult.Finished to ShowOptions.resultCallback on the next frame, as the ad closing would
// (Failed when Ads is not ready). Nothing is shown. See README "Stand-ins".
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId)
        {
            Initialize(gameId, false);
        }

        /// <summary>Initialises with a non-empty game id (the token); an empty one leaves Ads off.</summary>
        public static void Initialize(string gameId, bool testMode)
        {
            if (string.IsNullOrEmpty(gameId))
            {
                Debug.LogError("Advertisement: Initialize needs a game id");
                return;
            }
            isInitialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return isInitialized && !string.IsNullOrEmpty(placementId);
        }

        public static void Show(string placementId)
        {
            Show(placementId, null);
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
            Engine.Schedule(Time.time, () =>
            {
                if (showOptions != null && showOptions.resultCallback != null)
                {
                    showOptions.resultCallback(result);
                }
            });
        }
    }
}
