using Newtonsoft.Json;

namespace Telemetry
{
    /// <summary>
    /// Logs an ad unit's snapshot when the ad closes (the twin of the record members of AdSdk's
    /// Logger); it writes through DebugLogger, so SDKConfig.IsPrintLog switches it too.
    /// </summary>
    public static class AdEventTracker
    {
        public static void IYWbRKNh(RecordData record) => DebugLogger.LogText(JsonConvert.SerializeObject(record));

        public static void Track(RecordData record) => IYWbRKNh(record);
    }
}
