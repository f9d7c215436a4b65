/*
 * Sends diagnostic messages to two places at once: the Unity console, through Debug.Log,
 * LogWarning or LogError, and AndroidLogger under a fixed tag, at the matching info, warning or
 * error level. Every public logging method passes the same two gates in the same order, the static
 * IsEnabled switch and then SDKConfig.IsPrintLog. After that it calls EnsureLoggerEnabled and only
 * then writes. Objects are turned into text by Json.NET and labels by ToString, joined by
 * separators that EventKeys supplies. The Unity line carries Prefix, and the labeled error forms
 * also carry a header, while the Android copy carries neither. Plain info text goes through
 * LogInChunks, which cuts it into pieces of at most 1000 characters, and all state is static.
 */
using Newtonsoft.Json;
using UnityEngine;
using Localization;

namespace Telemetry
{

    /// <summary>
    /// Many entry points here differ only in level and in which EventKeys separator joins label and
    /// value, and several give the same output for the same arguments. Switching a caller from one
    /// to another of the same family changes nothing that is logged.
    /// </summary>
    public class DebugLogger
    {
        /// <summary>
        /// Master switch, checked before anything else in every logging method. It is public and
        /// writable, so any caller can silence the whole class at once. It starts true, so by
        /// default output depends only on SDKConfig.IsPrintLog.
        /// </summary>
        public static bool IsEnabled = true;
        /// <summary>
        /// Computed once, when the type is first initialized. It is prepended to every Unity
        /// console line, including each piece from LogInChunks, but it is never part of the text
        /// sent to AndroidLogger.
        /// </summary>
        private static readonly string Prefix = EventKeys.UnityPrefix();
        /// <summary>
        /// Also computed once at type initialization. It is passed as the separate tag argument of
        /// every AndroidLogger call, so the Android copies are grouped by tag rather than by a text
        /// prefix.
        /// </summary>
        private static readonly string AndroidTag = EventKeys.AndroidTag();
        /// <summary>
        /// Info-level dump of a whole object. The value is serialized to JSON once for the Unity
        /// line and again for the Android copy, so both carry the same text. A null value comes out
        /// as the JSON literal null rather than being skipped. With Json.NET's default settings an
        /// object graph that loops back on itself throws, and since serialization comes before
        /// Debug.Log, nothing is written.
        /// </summary>
        public static void LogObject(object value)
        {
            // Checked before SDKConfig.IsPrintLog, so when IsEnabled is false the config is not
            // read and nothing runs, not even EnsureLoggerEnabled.
            if (!IsEnabled)
            {
                return;
            }
            // Second gate, read fresh on every call, so a change to SDKConfig.IsPrintLog takes
            // effect on the very next message with no reset needed here.
            if (SDKConfig.IsPrintLog)
            {
                // Must come before Debug.Log. If Unity's logger had been switched off elsewhere,
                // the console write below would otherwise produce nothing.
                EnsureLoggerEnabled();
                Debug.Log(Prefix + JsonConvert.SerializeObject(value));
                // The Android copy goes through ReportInfo09 with AndroidTag and the bare JSON,
                // with no Prefix, matching the info level of the Debug.Log above.
                AndroidLogger.ReportInfo09(AndroidTag, JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Info line of the form label, EntrySeparator, JSON of value. The Android copy swaps in
        /// EntryAndroidSeparator and drops Prefix. A null label gives null from ?., which string
        /// concatenation treats as empty, so the line then begins with the separator.
        /// </summary>
        public static void LogLabeledValue(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.Log(Prefix + label?.ToString() + EventKeys.EntrySeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportInfo09(AndroidTag, label?.ToString() + EventKeys.EntryAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }

        /// <summary>
        /// Plain info text, sent through LogInChunks instead of a single Debug.Log so that long
        /// text is split. The message is used as given and is not serialized, so it is not wrapped
        /// in JSON quotes.
        /// </summary>
        public static void LogText(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                LogInChunks(message);
            }
        }
        /// <summary>
        /// Warning-level version of LogObject: the JSON of value goes to Debug.LogWarning with
        /// Prefix and to AndroidLogger.ReportWarning11 with AndroidTag.
        /// </summary>
        public static void LogWarningObject(object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportWarning11(AndroidTag, JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Error line built as Prefix, ErrorHeader, label, ErrorSeparator, JSON of value. The
        /// header appears only on the Unity side. The Android copy, sent through
        /// ReportErrorWithTrace04, is just label, ErrorAndroidSeparator and JSON.
        /// </summary>
        public static void LogErrorPair(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + EventKeys.ErrorHeader() + label?.ToString() + EventKeys.ErrorSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, label?.ToString() + EventKeys.ErrorAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Warning text is sent whole, unlike info text, so a very long message reaches each sink
        /// as one piece. Only Prefix is added on the Unity side, and the Android copy is the bare
        /// message. A null message still prints Prefix alone on the Unity line, because
        /// concatenation treats null as empty.
        /// </summary>
        public static void LogWarningText(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + message);
                AndroidLogger.ReportWarning11(AndroidTag, message);
            }
        }
        /// <summary>
        /// Gives the same output as LogWarningObject for the same value.
        /// </summary>
        public static void LogWarningValue(object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportWarning11(AndroidTag, JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Empty, and there is no instance state to set up: every member is static, so calls
        /// through the type name behave the same whether or not an instance exists.
        /// </summary>
        public DebugLogger()
        {
        }

        /// <summary>
        /// Same unchunked warning output as LogWarningText.
        /// </summary>
        public static void LogWarningMessage(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + message);
                AndroidLogger.ReportWarning11(AndroidTag, message);
            }
        }
        /// <summary>
        /// Info line that uses TraceSeparator, and TraceAndroidSeparator for Android. It differs
        /// from LogLabeledValue only in which separator pair EventKeys supplies.
        /// </summary>
        public static void LogInfoPair(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.Log(Prefix + label?.ToString() + EventKeys.TraceSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportInfo09(AndroidTag, label?.ToString() + EventKeys.TraceAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }

        /// <summary>
        /// Same chunked info path as LogText.
        /// </summary>
        public static void LogInfoMessage(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                LogInChunks(message);
            }
        }
        /// <summary>
        /// Same header and separators as LogErrorPair, so the two give identical lines for the same
        /// arguments.
        /// </summary>
        public static void LogErrorDetail(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + EventKeys.ErrorHeader() + label?.ToString() + EventKeys.ErrorSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, label?.ToString() + EventKeys.ErrorAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }


        /// <summary>
        /// Writes message at info level in pieces of at most 1000 characters. Each piece goes to
        /// Debug.Log with Prefix and to AndroidLogger.ReportInfo09 with AndroidTag, in that order.
        /// This method does not check IsEnabled, SDKConfig.IsPrintLog or the Unity logger switch,
        /// so every caller passes those first. A null message throws at the Length read, and an
        /// empty one writes nothing because the loop body never runs.
        /// </summary>
        private static void LogInChunks(string message)
        {
            // Piece size in characters, as counted by string.Length, so it measures UTF-16 code
            // units.
            var PosSize = 1000;
            // Start index of the next piece. It grows by the full piece size on each pass and ends
            // the loop once it reaches or passes the end of the text.
            var TagState = 0;
            while (TagState < message.Length)
            {
                // Clamps the last piece to what is left so Substring stays in range. For a
                // 2500-character message, starts 0, 1000 and 2000 give lengths 1000, 1000 and 500,
                // then 3000 ends the loop. A 1000-character message is one piece of 1000.
                var length = Mathf.Min(PosSize, message.Length - TagState);
                string part = message.Substring(TagState, length);
                Debug.Log(Prefix + part);
                AndroidLogger.ReportInfo09(AndroidTag, part);
                // Adding the full size rather than length gives the same result, since only the
                // final piece can be shorter and the index passes the end right after it.
                TagState += PosSize;
            }

        }

        /// <summary>
        /// Info line that uses InfoSeparator, and InfoAndroidSeparator for Android. It gives the
        /// same output as TraceEntry.
        /// </summary>
        public static void LogInfoLabeled(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.Log(Prefix + label?.ToString() + EventKeys.InfoSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportInfo09(AndroidTag, label?.ToString() + EventKeys.InfoAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Error text with no header and no chunking: Prefix plus message goes to Debug.LogError,
        /// and the bare message goes to ReportErrorWithTrace04.
        /// </summary>
        public static void LogErrorMessage(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + message);
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, message);
            }
        }

        /// <summary>
        /// Same output as LogErrorMessage.
        /// </summary>
        public static void LogErrorText(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + message);
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, message);
            }
        }
        /// <summary>
        /// Error line that uses the LabeledErrorHeader and LabeledErrorSeparator pair instead of
        /// ErrorHeader and ErrorSeparator. Android gets label, LabeledErrorAndroidSeparator and
        /// JSON, with no header.
        /// </summary>
        public static void LogErrorLabeled(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + EventKeys.LabeledErrorHeader() + label?.ToString() + EventKeys.LabeledErrorSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, label?.ToString() + EventKeys.LabeledErrorAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Same ErrorHeader format as LogErrorPair.
        /// </summary>
        public static void LogErrorWithContext(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + EventKeys.ErrorHeader() + label?.ToString() + EventKeys.ErrorSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, label?.ToString() + EventKeys.ErrorAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Warning line joined by WarningSeparator on the Unity side and WarningAndroidSeparator on
        /// the Android side, with the JSON of value after the label.
        /// </summary>
        public static void LogWarningLabeled(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + label?.ToString() + EventKeys.WarningSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportWarning11(AndroidTag, label?.ToString() + EventKeys.WarningAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Chunked info text, through the same path as LogText.
        /// </summary>
        public static void TraceText(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                LogInChunks(message);
            }
        }
        /// <summary>
        /// Same format as LogErrorPair, with ErrorHeader on the Unity line only.
        /// </summary>
        public static void ReportErrorContext(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + EventKeys.ErrorHeader() + label?.ToString() + EventKeys.ErrorSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, label?.ToString() + EventKeys.ErrorAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Warning line joined by LabelSeparator, or LabelAndroidSeparator for Android.
        /// WarnLabeledValue uses the same pair.
        /// </summary>
        public static void WarnLabeled(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + label?.ToString() + EventKeys.LabelSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportWarning11(AndroidTag, label?.ToString() + EventKeys.LabelAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Unchunked warning text, with the same output as LogWarningText.
        /// </summary>
        public static void NotifyWarning(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + message);
                AndroidLogger.ReportWarning11(AndroidTag, message);
            }
        }
        /// <summary>
        /// Keyed error: the Unity line gets KeyedErrorHeader, then the key, KeySeparator and JSON.
        /// Unlike the other labeled forms, both sinks use the same KeySeparator, and only the
        /// header is Unity-only.
        /// </summary>
        public static void ReportErrorWithKey(object key, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + EventKeys.KeyedErrorHeader() + key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// TraceSeparator format, the same as LogInfoPair.
        /// </summary>
        public static void TraceDetails(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.Log(Prefix + label?.ToString() + EventKeys.TraceSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportInfo09(AndroidTag, label?.ToString() + EventKeys.TraceAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Chunked info text, sent through LogInChunks.
        /// </summary>
        public static void TraceMessage(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                LogInChunks(message);
            }
        }
        /// <summary>
        /// InfoSeparator format, the same as LogInfoLabeled.
        /// </summary>
        public static void TraceEntry(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.Log(Prefix + label?.ToString() + EventKeys.InfoSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportInfo09(AndroidTag, label?.ToString() + EventKeys.InfoAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// EntrySeparator format, the same as LogLabeledValue.
        /// </summary>
        public static void TraceEntryPair(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.Log(Prefix + label?.ToString() + EventKeys.EntrySeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportInfo09(AndroidTag, label?.ToString() + EventKeys.EntryAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Also EntrySeparator format, so its output equals TraceEntryPair's for the same
        /// arguments.
        /// </summary>
        public static void TraceEntryNamed(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.Log(Prefix + label?.ToString() + EventKeys.EntrySeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportInfo09(AndroidTag, label?.ToString() + EventKeys.EntryAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }

        /// <summary>
        /// Only logs: the text goes through LogInChunks at info level, just like LogText, and
        /// nothing else is done with it.
        /// </summary>
        public static void PublishText(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                LogInChunks(message);
            }
        }
        /// <summary>
        /// Unlabeled JSON warning, the same as LogWarningObject.
        /// </summary>
        public static void WarnValue(object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportWarning11(AndroidTag, JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Unlabeled info JSON, the same as LogObject.
        /// </summary>
        public static void TraceObject(object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.Log(Prefix + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportInfo09(AndroidTag, JsonConvert.SerializeObject(value));
            }
        }

        /// <summary>
        /// Plain error text, the same as LogErrorMessage.
        /// </summary>
        public static void ReportErrorNote(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + message);
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, message);
            }
        }
        /// <summary>
        /// Unlabeled JSON warning, matching LogWarningObject.
        /// </summary>
        public static void WarnObject(object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportWarning11(AndroidTag, JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Unchunked warning text like LogWarningText, so a long message reaches both sinks in one
        /// piece.
        /// </summary>
        public static void NotifyWarningText(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + message);
                AndroidLogger.ReportWarning11(AndroidTag, message);
            }
        }
        /// <summary>
        /// LabeledErrorHeader format, the same as LogErrorLabeled.
        /// </summary>
        public static void ReportErrorScoped(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + EventKeys.LabeledErrorHeader() + label?.ToString() + EventKeys.LabeledErrorSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, label?.ToString() + EventKeys.LabeledErrorAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }   public static void ReportErrorObject(object value)
        {
            // ReportErrorObject, declared just above, logs value as JSON at error level with no
            // label and no header. Prefix is added on the Unity side only, and AndroidTag goes
            // with the Android copy.
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// TraceSeparator info line, like LogInfoPair.
        /// </summary>
        public static void TraceScoped(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.Log(Prefix + label?.ToString() + EventKeys.TraceSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportInfo09(AndroidTag, label?.ToString() + EventKeys.TraceAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Chunked info text, sent through LogInChunks.
        /// </summary>
        public static void TraceNote(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                LogInChunks(message);
            }
        }
        /// <summary>
        /// LabeledErrorHeader format, the same as LogErrorLabeled and ReportErrorScoped.
        /// </summary>
        public static void ReportErrorTagged(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + EventKeys.LabeledErrorHeader() + label?.ToString() + EventKeys.LabeledErrorSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, label?.ToString() + EventKeys.LabeledErrorAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// TraceSeparator info line, like LogInfoPair.
        /// </summary>
        public static void TraceTagged(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)

            {
                EnsureLoggerEnabled();
                Debug.Log(Prefix + label?.ToString() + EventKeys.TraceSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportInfo09(AndroidTag, label?.ToString() + EventKeys.TraceAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Another TraceSeparator info line, so its output equals TraceTagged's.
        /// </summary>
        public static void TraceNamed(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.Log(Prefix + label?.ToString() + EventKeys.TraceSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportInfo09(AndroidTag, label?.ToString() + EventKeys.TraceAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Unchunked warning text, the same as LogWarningText.
        /// </summary>
        public static void WarnNote(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + message);
                AndroidLogger.ReportWarning11(AndroidTag, message);
            }
        }
        /// <summary>
        /// Unchunked warning text, the same as LogWarningText.
        /// </summary>
        public static void WarnMessage(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + message);
                AndroidLogger.ReportWarning11(AndroidTag, message);
            }
        }
        /// <summary>
        /// Uses ErrorHeader and ErrorSeparator, the LogErrorPair format, not the KeyedErrorHeader
        /// and KeySeparator pair.
        /// </summary>
        public static void ReportErrorKeyed(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + EventKeys.ErrorHeader() + label?.ToString() + EventKeys.ErrorSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, label?.ToString() + EventKeys.ErrorAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Takes plain text, not a key. The message is logged as an unchunked warning, like
        /// LogWarningText.
        /// </summary>
        public static void WarnKeyed(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + message);
                AndroidLogger.ReportWarning11(AndroidTag, message);
            }
        }

        /// <summary>
        /// JSON warning with no label, the same as LogWarningObject.
        /// </summary>
        public static void WarnPayload(object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportWarning11(AndroidTag, JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// KeyedErrorHeader format, the same as ReportErrorWithKey.
        /// </summary>
        public static void ReportErrorNamed(object key, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + EventKeys.KeyedErrorHeader() + key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Unlabeled info JSON, the same as LogObject.
        /// </summary>
        public static void TraceSnapshot(object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.Log(Prefix + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportInfo09(AndroidTag, JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Unchunked warning text.
        /// </summary>
        public static void WarnText(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + message);
                AndroidLogger.ReportWarning11(AndroidTag, message);
            }
        }
        /// <summary>
        /// Chunked info text, sent through LogInChunks.
        /// </summary>
        public static void TraceLine(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                LogInChunks(message);
            }
        }
        /// <summary>
        /// Plain error text, the same as LogErrorMessage.
        /// </summary>
        public static void ReportErrorLine(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + message);
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, message);
            }
        }
        /// <summary>
        /// Unchunked warning text.
        /// </summary>
        public static void WarnLine(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + message);
                AndroidLogger.ReportWarning11(AndroidTag, message);
            }
        }
        /// <summary>
        /// Info line with KeySeparator on both sinks and no header. It is the only info-level
        /// method here that uses that separator.
        /// </summary>
        public static void TraceKeyed(object key, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.Log(Prefix + key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportInfo09(AndroidTag, key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Unlabeled info JSON, the same as LogObject.
        /// </summary>
        public static void TraceValue(object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.Log(Prefix + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportInfo09(AndroidTag, JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Unchunked warning text.
        /// </summary>
        public static void WarnEntry(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + message);
                AndroidLogger.ReportWarning11(AndroidTag, message);
            }
        }
        /// <summary>
        /// Turns Unity's global logger back on if anything has switched it off, and leaves it on
        /// afterwards. Once any message passes the gates here, other code's Debug output is no
        /// longer muted either. No record is kept of the earlier setting, so nothing restores it.
        /// </summary>
        private static void EnsureLoggerEnabled()
        {
            // Writes the property only when it is off. Skipping the check would give the same end
            // state.
            if (!Debug.unityLogger.logEnabled)
            {
                Debug.unityLogger.logEnabled = true;
            }
        }

        /// <summary>
        /// Keyed warning: key, KeySeparator and JSON on both sinks, with no header. WarnTagged and
        /// WarnDetails give the same output.
        /// </summary>
        public static void WarnPair(object key, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportWarning11(AndroidTag, key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Same keyed warning format as WarnPair.
        /// </summary>
        public static void WarnTagged(object key, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportWarning11(AndroidTag, key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// EntrySeparator info format, the same as LogLabeledValue.
        /// </summary>
        public static void TraceInfoPair(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.Log(Prefix + label?.ToString() + EventKeys.EntrySeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportInfo09(AndroidTag, label?.ToString() + EventKeys.EntryAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Unlabeled JSON warning.
        /// </summary>
        public static void WarnDump(object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportWarning11(AndroidTag, JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Same keyed warning format as WarnPair.
        /// </summary>
        public static void WarnDetails(object key, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportWarning11(AndroidTag, key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
            }
        }

        /// <summary>
        /// Unlabeled JSON warning.
        /// </summary>
        public static void WarnSerialized(object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportWarning11(AndroidTag, JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// WarningSeparator format, the same as LogWarningLabeled.
        /// </summary>
        public static void WarnScoped(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + label?.ToString() + EventKeys.WarningSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportWarning11(AndroidTag, label?.ToString() + EventKeys.WarningAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// KeyedErrorHeader format, the same as ReportErrorWithKey.
        /// </summary>
        public static void ReportErrorDetails(object key, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + EventKeys.KeyedErrorHeader() + key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Chunked info text, sent through LogInChunks.
        /// </summary>
        public static void TraceBlock(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                LogInChunks(message);
            }
        }
        /// <summary>
        /// KeyedErrorHeader format, the same as ReportErrorWithKey.
        /// </summary>
        public static void ReportErrorBlock(object key, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + EventKeys.KeyedErrorHeader() + key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Unchunked warning text.
        /// </summary>
        public static void WarnBlock(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + message);
                AndroidLogger.ReportWarning11(AndroidTag, message);
            }
        }
        /// <summary>
        /// LabelSeparator warning format, the same as WarnLabeled.
        /// </summary>
        public static void WarnLabeledValue(object label, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + label?.ToString() + EventKeys.LabelSeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportWarning11(AndroidTag, label?.ToString() + EventKeys.LabelAndroidSeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// KeyedErrorHeader format, the same as ReportErrorWithKey.
        /// </summary>
        public static void ReportErrorFlow(object key, object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + EventKeys.KeyedErrorHeader() + key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, key?.ToString() + EventKeys.KeySeparator() + JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Unlabeled JSON warning.
        /// </summary>
        public static void WarnRecord(object value)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + JsonConvert.SerializeObject(value));
                AndroidLogger.ReportWarning11(AndroidTag, JsonConvert.SerializeObject(value));
            }
        }
        /// <summary>
        /// Plain error text, the same as LogErrorMessage.
        /// </summary>
        public static void ReportErrorRecord(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogError(Prefix + message);
                AndroidLogger.ReportErrorWithTrace04(AndroidTag, message);
            }
        }
        /// <summary>
        /// Unchunked warning text.
        /// </summary>
        public static void WarnRecordText(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + message);
                AndroidLogger.ReportWarning11(AndroidTag, message);
            }
        }
        /// <summary>
        /// Unchunked warning text.
        /// </summary>
        public static void WarnFlow(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + message);
                AndroidLogger.ReportWarning11(AndroidTag, message);
            }
        }
        /// <summary>
        /// Unchunked warning text.
        /// </summary>
        public static void WarnStream(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                Debug.LogWarning(Prefix + message);
                AndroidLogger.ReportWarning11(AndroidTag, message);
            }
        }
        /// <summary>
        /// Chunked info text. Like every other chunked entry point, it reaches LogInChunks only
        /// after both gates and EnsureLoggerEnabled.
        /// </summary>
        public static void TraceStream(string message)
        {
            if (!IsEnabled)
            {
                return;
            }
            if (SDKConfig.IsPrintLog)
            {
                EnsureLoggerEnabled();
                LogInChunks(message);
            }
        }
    }
}
