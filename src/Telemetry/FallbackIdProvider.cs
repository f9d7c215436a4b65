using UnityEngine;

namespace Telemetry
{
    /// <summary>
    /// The device model that fills the bid request's model slot (DeviceIdentityProvider.DeviceModel
    /// here, DeviceInfo.SentinelValue in AdSdk, which reads it as PlatformDefaults.GetSentinel).
    /// </summary>
    public class FallbackIdProvider
    {
        public static string aLA8G70x()
        {
            return SystemInfo.deviceModel;
        }

        public static string GetSentinel() => aLA8G70x();
    }
}
