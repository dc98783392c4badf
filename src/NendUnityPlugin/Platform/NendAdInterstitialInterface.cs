/*
 * Platform contract for interstitial ads: load with an API key and spot id, show by spot, dismiss,
 * and switch auto-reload on or off.
 */
namespace NendUnityPlugin.Platform
{
    internal interface NendAdInterstitialInterface
    {
        void LoadInterstitialAd(string apiKey, string spotId, bool isOutputLog);
        void ShowInterstitialAd(string spotId);
        void DismissInterstitialAd();
        void SetAutoReloadEnabled(bool enabled);
    }
}
