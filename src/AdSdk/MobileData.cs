using UnityEngine;

namespace AdSdk
{
    // 手机相关数据: the members AdSdk callers use, joined with Telemetry.MobileData's own.
    public class MobileData
    {
        public static string BundleID => Application.identifier;

        public static string CountryCode => Telemetry.MobileData.ExternalTokenG;

        public static string JPXa9uhQ => Telemetry.MobileData.ExternalTokenG;

        public static string GetDeviceKey() => Telemetry.MobileData.ResolveStableId();

        public static string qa() => Telemetry.MobileData.ResolveStableId();

        public static long GetUsage() => Telemetry.MobileData.UnixSecondsPlus28800();
    }
}
