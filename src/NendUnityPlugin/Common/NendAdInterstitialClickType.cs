/*
 * Serializable codes for which part of an interstitial ad was clicked: download, close or
 * information.
 */
using System;

namespace NendUnityPlugin.Common
{
    [Serializable()]
    public enum NendAdInterstitialClickType
    {
        DOWNLOAD = 0,
        CLOSE = 1,
        INFORMATION = 2
    }
}
