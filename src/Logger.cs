using Newtonsoft.Json;
using Telemetry;

/// <summary>
/// Log facade of the own-server ad engine and the device helpers; it writes through
/// DebugLogger, so SDKConfig.IsPrintLog switches it too. The record members log an ad's snapshot
/// when the ad closes.
/// </summary>
public static class Logger
{
    public static void Log(object message) => DebugLogger.LogText(message?.ToString());
    public static void Info(object message) => DebugLogger.LogText(message?.ToString());
    public static void Trace(object message) => DebugLogger.LogText(message?.ToString());
    public static void Verbose(object message) => DebugLogger.LogText(message?.ToString());
    public static void LogVerbose(object message) => DebugLogger.LogText(message?.ToString());
    public static void LogValue(object value) => DebugLogger.LogText(JsonConvert.SerializeObject(value));
    public static void TdwfS5C0(object message) => DebugLogger.LogText(message?.ToString());
    public static void ijSBBz59(object message) => DebugLogger.LogText(message?.ToString());
    public static void Warn(object message) => DebugLogger.WarnEntry(message?.ToString());
    public static void Warning(object message) => DebugLogger.WarnEntry(message?.ToString());
    public static void LogWarning(object message) => DebugLogger.WarnEntry(message?.ToString());
    public static void AdXHtKsM(object message) => DebugLogger.LogText(message?.ToString());
    public static void WrY0y0HA(AdSdk.TextRecord record) => DebugLogger.LogText(JsonConvert.SerializeObject(record));
    public static void Report(AdSdk.TextRecord record) => DebugLogger.LogText(JsonConvert.SerializeObject(record));
}

/// <summary>Log facade of AdSdk's video view; writes through DebugLogger.</summary>
public static class DebugLog
{
    public static void Log(object message) => DebugLogger.LogText(message?.ToString());
}
