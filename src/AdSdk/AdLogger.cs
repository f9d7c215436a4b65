using Telemetry;

namespace AdSdk
{
    /// <summary>
    /// AdSdk's log calls, written through Telemetry's DebugLogger (so SDKConfig.IsPrintLog switches
    /// them): info, warning and error levels under several names.
    /// </summary>
    public static class AdLogger
    {
        public static void cfq(object message) => DebugLogger.LogText(message?.ToString());
        public static void Log(object message) => DebugLogger.LogText(message?.ToString());
        public static void Info(object message) => DebugLogger.LogText(message?.ToString());
        public static void Debug(object message) => DebugLogger.LogText(message?.ToString());
        public static void huYmzeAm(object message) => DebugLogger.WarnEntry(message?.ToString());
        public static void Warn(object message) => DebugLogger.WarnEntry(message?.ToString());
        public static void Warning(object message) => DebugLogger.WarnEntry(message?.ToString());
        public static void LogWarning(object message) => DebugLogger.WarnEntry(message?.ToString());
        public static void QfQYL2nx(object message) => DebugLogger.ReportErrorNote(message?.ToString());
        public static void Error(object message) => DebugLogger.ReportErrorNote(message?.ToString());
        public static void LogError(object message) => DebugLogger.ReportErrorNote(message?.ToString());
    }
}
