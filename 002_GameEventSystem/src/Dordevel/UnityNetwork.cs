/*
 * Adapts the Unity Ads SDK to the game's interstitial and rewarded ad interfaces. Each ad kind is
 * switched on only when a Unity token is found, and the SDK itself is initialized only in the
 * rewarded setup. Readiness checks and shows try two placement ids in a fixed order, the first
 * taking priority. Rewarded shows send the SDK's result to the completion and close actions stored
 * at rewarded setup.
 */
namespace Dordevel
{
    using UnityEngine.Advertisements;
    using Dordevel.IDChecker;

    public class UnityNetwork : NetworkSingleton, INetworkInterstitial, INetworkRewarded
    {
        /// <summary>
        /// Placement ids are checked in pairs, and the first of each pair wins when both are ready.
        /// </summary>
        private const string UnityAdsInterstitial1 = "defaultZone";
        private const string UnityAdsInterstitial2 = "video";
        private const string UnityAdsRewarded1 = "rewardedVideo";
        private const string UnityAdsRewarded2 = "rewardedVideoZone";

        // Interstitial
        private bool isInterstitialEnabled;

        // Rewarded
        private bool isRewardedEnabled;
        /// <summary>
        /// Both actions are set in OnInitRewarded and invoked from the show callback, so rewarded
        /// setup must run before any rewarded show.
        /// </summary>
        private System.Action onComplete;
        private System.Action onClose;


        #region Interstitial ====================================================================================================

        /// <summary>
        /// Only records whether a token exists; the SDK is not initialized here.
        /// </summary>
        void INetworkInterstitial.OnInitInterstitial()
        {
            // Token
            isInterstitialEnabled = !string.IsNullOrEmpty(DordevelIDChecker.GetTokenByType(TokenType.Unity));
        }

        /// <summary>
        /// Nothing is requested here; readiness is polled through Advertisement.IsReady.
        /// </summary>
        void INetworkInterstitial.OnBeginLoadInterstitial()
        {
        }

        bool INetworkInterstitial.IsInterstitialReady()
        {
            return isInterstitialEnabled
                && (Advertisement.IsReady(UnityAdsInterstitial1) || Advertisement.IsReady(UnityAdsInterstitial2));
        }

        void INetworkInterstitial.ShowInterstitial()
        {
            if (isInterstitialEnabled == false)
                return;

            // Interstitials are shown without options, so no result callback is registered for
            // them.
            if (Advertisement.IsReady(UnityAdsInterstitial1))
            {
                Advertisement.Show(UnityAdsInterstitial1);
                return;
            }

            if (Advertisement.IsReady(UnityAdsInterstitial2))
            {
                Advertisement.Show(UnityAdsInterstitial2);
                return;
            }
        }

        bool INetworkInterstitial.IsInterstitialEnabled()
        {
            return isInterstitialEnabled;
        }

        #endregion ==============================================================================================================

        #region Rewarded ========================================================================================================

        void INetworkRewarded.OnInitRewarded(System.Action onComplete, System.Action onClose)
        {
            this.onComplete = onComplete;
            this.onClose = onClose;

            // Token
            isRewardedEnabled = !string.IsNullOrEmpty(DordevelIDChecker.GetTokenByType(TokenType.Unity));
            // This is the only SDK initialization, so interstitial readiness also relies on this
            // method having run.
            Advertisement.Initialize(DordevelIDChecker.GetTokenByType(TokenType.Unity));
        }

        void INetworkRewarded.OnBeginLoadRewarded()
        {
        }

        bool INetworkRewarded.IsRewardedReady()
        {
            return isRewardedEnabled
                && (Advertisement.IsReady(UnityAdsRewarded1) || Advertisement.IsReady(UnityAdsRewarded2));
        }

        void INetworkRewarded.ShowRewarded()
        {
            if (isRewardedEnabled == false)
                return;

            if (Advertisement.IsReady(UnityAdsRewarded1))
            {
                this.TryShowUnityAds(UnityAdsRewarded1);
                return;
            }

            if (Advertisement.IsReady(UnityAdsRewarded2))
            {
                this.TryShowUnityAds(UnityAdsRewarded2);
                return;
            }
        }

        bool INetworkRewarded.IsRewardedEnabled()
        {
            return isRewardedEnabled;
        }

        private void TryShowUnityAds(string zoneId)
        {
            var options = new ShowOptions();
            options.resultCallback = (result) =>
            {
                // Only a Finished result grants the reward; a skipped or failed show goes straight
                // to onClose.
                if (result == ShowResult.Finished)
                {
                    // reward gives here.
                    onComplete();
                }

                // Runs for every result, after onComplete when the ad finished.
                onClose();
            };

            Advertisement.Show(zoneId, options);
        }

        #endregion ==============================================================================================================
    }
}
