/*
 * Registration puts each network into the rewarded list, the interstitial list or both, hands each
 * rewarded network this plugin's completion and close handlers, and starts its loading. A rewarded
 * show stores the caller's callbacks and a completion flag in fields shared with those handlers.
 * Completion only sets the flag; the close that follows picks the callback and clears the state.
 */
using System;
using System.Collections.Generic;

namespace Dordevel
{
    /// <summary>
    /// The game's rewarded-video plugin: it shows rewarded and interstitial ads through the first
    /// registered network that has one ready. A rewarded ad pays (onSuccess) only when the network
    /// reports it complete; closed otherwise, or with no ad ready, it reports onCancel.
    /// </summary>
    public class DordevelPlugin : IDordevelPlugin
    {
        private readonly List<INetworkRewarded> rewardedNetworks = new List<INetworkRewarded>();
        private readonly List<INetworkInterstitial> interstitialNetworks = new List<INetworkInterstitial>();
        private Action onSuccess;
        private Action onCancel;
        private bool completed;

        public bool IsRewardedVideoShowing { get; private set; }

        public bool IsRewardedVideoLoaded
        {
            get { return ReadyRewarded() != null; }
        }

        public bool IsInterstitialLoaded
        {
            get { return ReadyInterstitial() != null; }
        }

        public void Register(NetworkSingleton network)
        {
            // The Contains check keeps a re-registered network from being added twice and from
            // getting its handlers and load call again.
            if (network is INetworkRewarded rewarded && !rewardedNetworks.Contains(rewarded))
            {
                rewardedNetworks.Add(rewarded);
                rewarded.OnInitRewarded(OnRewardedComplete, OnRewardedClose);
                rewarded.OnBeginLoadRewarded();
            }
            if (network is INetworkInterstitial interstitial && !interstitialNetworks.Contains(interstitial))
            {
                interstitialNetworks.Add(interstitial);
                interstitial.OnInitInterstitial();
                interstitial.OnBeginLoadInterstitial();
            }
        }

        public void Unregister(NetworkSingleton network)
        {
            // The as cast gives null for a network lacking the role, and removing null from these
            // lists just returns false.
            rewardedNetworks.Remove(network as INetworkRewarded);
            interstitialNetworks.Remove(network as INetworkInterstitial);
        }

        public void ShowRewardedVideoAd(Action onSuccess, Action onCancel)
        {
            INetworkRewarded network = ReadyRewarded();
            // A request while a video is showing is refused at once with onCancel, rather than
            // replacing the stored callbacks.
            if (network == null || IsRewardedVideoShowing)
            {
                onCancel?.Invoke();
                return;
            }
            this.onSuccess = onSuccess;
            this.onCancel = onCancel;
            // Reset so that a completion left over from the previous show can't pay this one.
            completed = false;
            IsRewardedVideoShowing = true;
            network.ShowRewarded();
        }

        public void ShowInterstitialAd()
        {
            ReadyInterstitial()?.ShowInterstitial();
        }

        private void OnRewardedComplete()
        {
            completed = true;
        }

        private void OnRewardedClose()
        {
            // The callback is picked and the state cleared before invoking it, so a handler that
            // starts a new rewarded show finds IsRewardedVideoShowing false and keeps its own
            // callbacks.
            Action callback = completed ? onSuccess : onCancel;
            IsRewardedVideoShowing = false;
            onSuccess = null;
            onCancel = null;
            callback?.Invoke();
        }

        private INetworkRewarded ReadyRewarded()
        {
            return rewardedNetworks.Find(network => network.IsRewardedEnabled() && network.IsRewardedReady());
        }

        private INetworkInterstitial ReadyInterstitial()
        {
            return interstitialNetworks.Find(network => network.IsInterstitialEnabled() && network.IsInterstitialReady());
        }
    }
}
