/*
 * Rewarded network contract; OnInitRewarded hands it DordevelPlugin's completion and close
 * handlers.
 */
using System;

namespace Dordevel
{
    public interface INetworkRewarded
    {
        void OnInitRewarded(Action onComplete, Action onClose);
        void OnBeginLoadRewarded();
        bool IsRewardedReady();
        void ShowRewarded();
        bool IsRewardedEnabled();
    }
}
