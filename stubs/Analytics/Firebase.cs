// Stand-in for Firebase App, Messaging and Crashlytics (not the SDK): the dependency check returns
// a completed task with Status (Available unless set otherwise); a test can raise a token or a
// message as the messaging service would.
using System;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus { Available = 0, UnavailableOther = 7 }

    public sealed class FirebaseApp
    {
        /// <summary>What the next dependency checks report.</summary>
        public static DependencyStatus Status = DependencyStatus.Available;
        public static int Checks { get; private set; }
        private static FirebaseApp instance;

        public static FirebaseApp DefaultInstance => instance ??= new FirebaseApp();

        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            Checks++;
            return Task.FromResult(Status);
        }
    }
}

namespace Firebase.Messaging
{
    public sealed class TokenReceivedEventArgs : EventArgs
    {
        public TokenReceivedEventArgs(string token) { Token = token; }
        public string Token { get; }
    }

    public sealed class FirebaseMessage
    {
        public string From { get; set; }
        public byte[] RawData { get; set; }
    }

    public sealed class MessageReceivedEventArgs : EventArgs
    {
        public MessageReceivedEventArgs(FirebaseMessage message) { Message = message; }
        public FirebaseMessage Message { get; }
    }

    public static class FirebaseMessaging
    {
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived;
        public static event EventHandler<MessageReceivedEventArgs> MessageReceived;

        /// <summary>Delivers a token as the messaging service would.</summary>
        public static void RaiseToken(string token) => TokenReceived?.Invoke(null, new TokenReceivedEventArgs(token));
        /// <summary>Delivers a message as the messaging service would.</summary>
        public static void RaiseMessage(FirebaseMessage message) => MessageReceived?.Invoke(null, new MessageReceivedEventArgs(message));
    }
}

namespace Firebase.Crashlytics
{
    public static class Crashlytics
    {
        public static bool ReportUncaughtExceptionsAsFatal { get; set; }
    }
}
