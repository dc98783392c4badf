/*
 * Status codes for loading an interstitial ad: 0 is success, and 1 to 3 name the stage that
 * failed.
 */
namespace NendUnityPlugin.Common
{
    public enum NendAdInterstitialStatusCode
    {
        SUCCESS               = 0,
        INVALID_RESPONSE_TYPE = 1,
        FAILED_AD_REQUEST     = 2,
        FAILED_AD_DOWNLOAD    = 3,
    }
}
