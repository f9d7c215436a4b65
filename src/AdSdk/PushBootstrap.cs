/*
 * Bootstraps Firebase push messaging for the app and writes push tokens and incoming messages to
 * AdLogger. Every public method whose name ends in DependencyCheck forwards to RunDependencyCheck.
 * That method asks Firebase to check and fix its native dependencies. When the result is
 * Available, it turns on fatal reporting of uncaught exceptions and subscribes LogRefreshedToken
 * and LogMessageSender to the Firebase messaging events. The other static Log methods match those
 * event signatures and build the same kinds of lines, differing only in which LocalizedStrings
 * prefix and separator they use.
 */
using Firebase;
using Firebase.Crashlytics;
using Firebase.Messaging;
using OPS.Obfuscator.Attribute;
using System.Threading.Tasks;
using UnityEngine;

namespace AdSdk
{
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class PushBootstrap
    {
        /// <summary>
        /// The token string is appended after the localized prefix as is. A null token concatenates
        /// as an empty string.
        /// </summary>
        public static void LogPushToken(object sender, TokenReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.PushTokenPrefix() + e.Token);
        }

        /// <summary>
        /// Builds prefix + sender + separator + the payload decoded as UTF-8. For example, RawData
        /// bytes 0x68 0x69 decode to "hi" and appear after the separator. Bytes that are not valid
        /// UTF-8 decode to replacement characters rather than throwing.
        /// </summary>
        public static void LogIncomingMessage(object sender, MessageReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.IncomingFromPrefix() + e.Message.From + LocalizedStrings.Messages.IncomingDataSeparator() + System.Text.Encoding.UTF8.GetString(e.Message.RawData));
        }

        /// <summary>
        /// Each public DependencyCheck method only forwards here, so each one starts a new,
        /// independent check.
        /// </summary>
        public static void StartDependencyCheck()
        {
            PushBootstrap.RunDependencyCheck();
        }

        public static void LogInboundMessage(object sender, MessageReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.InboundFromPrefix() + e.Message.From + LocalizedStrings.Messages.InboundDataSeparator() + System.Text.Encoding.UTF8.GetString(e.Message.RawData));
        }

        public static void LogPushMessage(object sender, MessageReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.NotificationFromPrefix() + e.Message.From + LocalizedStrings.Messages.NotificationDataSeparator() + System.Text.Encoding.UTF8.GetString(e.Message.RawData));
        }

        public static void LogRefreshedToken(object sender, TokenReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.TokenPrefix() + e.Token);
        }

        public static void LogNewToken(object sender, TokenReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.NewTokenPrefix() + e.Token);
        }

        public static void LogNotificationMessage(object sender, MessageReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.NotificationFromPrefix() + e.Message.From + LocalizedStrings.Messages.NotificationDataSeparator() + System.Text.Encoding.UTF8.GetString(e.Message.RawData));
        }

        public static void LogDataMessage(object sender, MessageReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.InboundFromPrefix() + e.Message.From + LocalizedStrings.Messages.InboundDataSeparator() + System.Text.Encoding.UTF8.GetString(e.Message.RawData));
        }

        public static void RestartDependencyCheck()
        {
            PushBootstrap.RunDependencyCheck();
        }

        public static void LogMessageBody(object sender, MessageReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.PayloadFromPrefix() + e.Message.From + LocalizedStrings.Messages.PayloadDataSeparator() + System.Text.Encoding.UTF8.GetString(e.Message.RawData));
        }

        public static void ResumeDependencyCheck()
        {
            PushBootstrap.RunDependencyCheck();
        }

        /// <summary>
        /// Returns as soon as the check is started. Handler setup happens later, in the
        /// continuation.
        /// </summary>
        private static void RunDependencyCheck()
        {
            // ContinueWith is given no scheduler, so the callback may run off Unity's main thread.
            FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(delegate (Task<DependencyStatus> task)
            {
                // Logs the task state (for example RanToCompletion) and the dependency status
                // before branching on the status. task.Result is read in this line and again on
                // the next.
                AdLogger.Log(LocalizedStrings.Messages.DependencyStatusPrefix() + task.Status.ToString() + LocalizedStrings.Messages.DependencyResultSeparator() + task.Result.ToString());
                DependencyStatus result = task.Result;
                // Only Available leads to setup. Any other status goes to the error log, and no
                // handlers are attached.
                if (result == DependencyStatus.Available)
                {
                    FirebaseApp defaultInstance = FirebaseApp.DefaultInstance;
                    // From here on, Crashlytics reports uncaught exceptions as fatal crashes
                    // instead of non-fatal events.
                    Crashlytics.ReportUncaughtExceptionsAsFatal = true;
                    // The C# += operator does not remove repeats. Each check that reaches this
                    // branch adds another subscription, and each token or message is then logged
                    // once per successful check.
                    FirebaseMessaging.TokenReceived += PushBootstrap.LogRefreshedToken;
                    FirebaseMessaging.MessageReceived += PushBootstrap.LogMessageSender;
                    return;
                }
                // The status enum name is substituted into the placeholder of the localized format
                // string.
                AdLogger.LogError(string.Format(LocalizedStrings.Messages.DependencyErrorFormat(), result));
            });
        }

        /// <summary>
        /// This is the message handler subscribed in RunDependencyCheck. Its line uses the
        /// MessageFrom prefix and the MessageData separator.
        /// </summary>
        public static void LogMessageSender(object sender, MessageReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.MessageFromPrefix() + e.Message.From + LocalizedStrings.Messages.MessageDataSeparator() + System.Text.Encoding.UTF8.GetString(e.Message.RawData));
        }

        public static void LogMessageDetails(object sender, MessageReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.NotificationFromPrefix() + e.Message.From + LocalizedStrings.Messages.NotificationDataSeparator() + System.Text.Encoding.UTF8.GetString(e.Message.RawData));
        }

        public static void ReloadDependencyCheck()
        {
            PushBootstrap.RunDependencyCheck();
        }

        public static void LogMessageEvent(object sender, MessageReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.NotificationFromPrefix() + e.Message.From + LocalizedStrings.Messages.NotificationDataSeparator() + System.Text.Encoding.UTF8.GetString(e.Message.RawData));
        }

        /// <summary>
        /// All members are static, so an instance carries no state.
        /// </summary>
        public PushBootstrap()
        {
        }

        public static void RetryDependencyCheck()
        {
            PushBootstrap.RunDependencyCheck();
        }

        /// <summary>
        /// Writes the same line as LogNewToken, because it uses the same NewToken prefix.
        /// </summary>
        public static void LogFcmToken(object sender, TokenReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.NewTokenPrefix() + e.Token);
        }

        public static void LogMessageRecord(object sender, MessageReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.NotificationFromPrefix() + e.Message.From + LocalizedStrings.Messages.NotificationDataSeparator() + System.Text.Encoding.UTF8.GetString(e.Message.RawData));
        }

        public static void LogMessagePayload(object sender, MessageReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.IncomingFromPrefix() + e.Message.From + LocalizedStrings.Messages.IncomingDataSeparator() + System.Text.Encoding.UTF8.GetString(e.Message.RawData));
        }

        /// <summary>
        /// Writes the same line as LogMessageSender for the same message.
        /// </summary>
        public static void LogMessageSnapshot(object sender, MessageReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.MessageFromPrefix() + e.Message.From + LocalizedStrings.Messages.MessageDataSeparator() + System.Text.Encoding.UTF8.GetString(e.Message.RawData));
        }

        public static void ReviveDependencyCheck()
        {
            PushBootstrap.RunDependencyCheck();
        }

        public static void LogMessageTrace(object sender, MessageReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.InboundFromPrefix() + e.Message.From + LocalizedStrings.Messages.InboundDataSeparator() + System.Text.Encoding.UTF8.GetString(e.Message.RawData));
        }

        /// <summary>
        /// Uses the NewToken prefix, so its output cannot be told apart from LogNewToken.
        /// </summary>
        public static void LogMessagingToken(object sender, TokenReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.NewTokenPrefix() + e.Token);
        }

        public static void ContinueDependencyCheck()
        {
            PushBootstrap.RunDependencyCheck();
        }

        public static void ResetDependencyCheck()
        {
            PushBootstrap.RunDependencyCheck();
        }

        /// <summary>
        /// Also uses the NewToken prefix. Only the subscribed token handler, LogRefreshedToken,
        /// uses the plain Token prefix.
        /// </summary>
        public static void LogRegistrationToken(object sender, TokenReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.NewTokenPrefix() + e.Token);
        }

        public static void PollDependencyCheck()
        {
            PushBootstrap.RunDependencyCheck();
        }

        /// <summary>
        /// Uses the Payload prefix and separator, so it writes the same line as LogMessageBody.
        /// </summary>
        public static void LogMessageEntry(object sender, MessageReceivedEventArgs e)
        {
            AdLogger.Log(LocalizedStrings.Messages.PayloadFromPrefix() + e.Message.From + LocalizedStrings.Messages.PayloadDataSeparator() + System.Text.Encoding.UTF8.GetString(e.Message.RawData));
        }

        public static void LogMessageNotice(object sender, MessageReceivedEventArgs e)
        {
            // Writes the same text as LogMessageEntry and LogMessageBody for any given message.
            AdLogger.Log(LocalizedStrings.Messages.PayloadFromPrefix() + e.Message.From + LocalizedStrings.Messages.PayloadDataSeparator() + System.Text.Encoding.UTF8.GetString(e.Message.RawData));
        }
    }
}
