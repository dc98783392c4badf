/*
 * Platform contract that sets the ad plugin's log level as an integer.
 */
namespace NendUnityPlugin.Platform
{
    internal interface NendAdLoggerInterface
    {
        void SetLogLevel(int level);
    }
}
