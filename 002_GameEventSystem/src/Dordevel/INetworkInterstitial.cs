/*
 * Interstitial network contract; DordevelPlugin uses one only while it is enabled and ready.
 */
namespace Dordevel
{
    public interface INetworkInterstitial
    {
        void OnInitInterstitial();
        void OnBeginLoadInterstitial();
        bool IsInterstitialReady();
        void ShowInterstitial();
        bool IsInterstitialEnabled();
    }
}
