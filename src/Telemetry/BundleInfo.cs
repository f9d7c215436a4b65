using System.Globalization;

namespace Telemetry
{
    /// <summary>
    /// The device's country code, as Utility.CurrentName, MobileData and DeviceIdentityProvider
    /// read it: the region of the system locale (the current culture).
    /// </summary>
    public class BundleInfo
    {
        public static string GetValue()
        {
            return RegionInfo.CurrentRegion.TwoLetterISORegionName;
        }

        public static string qxwna_FB() => GetValue();
    }
}
