using System;

namespace Dordevel
{
    /// <summary>The game's ads plugin, as the game's code sees it (DordevelLocator.getPlugin()).</summary>
    public interface IDordevelPlugin
    {
        bool IsRewardedVideoLoaded { get; }
        bool IsRewardedVideoShowing { get; }
        void ShowRewardedVideoAd(Action onSuccess, Action onCancel);
        bool IsInterstitialLoaded { get; }
        void ShowInterstitialAd();
    }
}
