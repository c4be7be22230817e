// SKELETON: to be written
using System;

namespace Dordevel
{
    public interface IDordevelPlugin
    {
        bool IsRewardedVideoLoaded { get; }
        bool IsRewardedVideoShowing { get; }
        void ShowRewardedVideoAd(Action onSuccess, Action onCancel);
    }
}
