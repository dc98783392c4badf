/*
 * Serializable outcome codes for an attempt to show an interstitial ad; 0 means it was shown, and
 * each other value names a reason it was not.
 */
using System;

namespace NendUnityPlugin.Common
{
    [Serializable()]
    public enum NendAdInterstitialShowResult
    {
        AD_SHOW_SUCCESS         = 0,
        AD_LOAD_INCOMPLETE      = 1,
        AD_REQUEST_INCOMPLETE   = 2,
        AD_DOWNLOAD_INCOMPLETE  = 3,
        AD_FREQUENCY_NOT_RECHABLE = 4,
        AD_SHOW_ALREADY         = 5,
        AD_CANNOT_DISPLAY       = 6
    }
}
