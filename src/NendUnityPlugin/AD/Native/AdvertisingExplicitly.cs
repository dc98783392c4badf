/*
 * Enumerates four ad labels, numbered 0 to 3: PR, Sponsored, AD and Promotion.
 */
using NendUnityPlugin.Common;

namespace NendUnityPlugin.AD.Native
{
    public enum AdvertisingExplicitly
    {
        PR = 0x0,
        Sponsored = 0x1,
        AD = 0x2,
        Promotion = 0x3,
    }
}
