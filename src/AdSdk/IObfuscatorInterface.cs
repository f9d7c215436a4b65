/*
 * Declares callback delegates, a two-valued switch enum and a set of client interfaces. Closeable,
 * connectable, refreshable and download clients all extend IClientBase, so each must also provide
 * reset, readiness, config, option save/restore, ratio, label and snapshot members.
 */
namespace AdSdk
{
    public delegate void ProgressCallback(float progress);

    public delegate void ResultCallback(bool result);

    public interface ICloseable : IClientBase
    {
        void Close();
        void SubscribeClosed(System.Action onClosed);
        void SubscribeClosedWithReason(string reason, System.Action onClosed);
    }

    public interface IConnectable : IClientBase
    {
        void Open();
        void SubscribeStatus(System.Action<bool> onStatus);
        void ConnectWithCallbacks(string target, System.Action<bool> onResult, System.Action onFinished);
    }

    public interface IRefreshable : IClientBase
    {
        void Refresh();
    }

    public enum SwitchState
    {
        Off,
        On,
        /// <summary>
        /// Default shares Off's underlying value of zero, so default(SwitchState), Off and Default
        /// all compare equal.
        /// </summary>
        Default = Off,
    }

    public delegate void ResponseCallback
        (
        bool result,
        string text,
        long responseCode
        );

    public interface IDownloadTask : IClientBase
    {
        void Cancel();
        void SubscribeCompleted(System.Action onCompleted);
        void SubscribeFailed(string reason, System.Action onFailed);
    }

    /// <summary>
    /// Base contract inherited by each of the four interfaces above; implementers supply these
    /// members alongside their own.
    /// </summary>
    public interface IClientBase
    {
        void Reset();
        bool IsReady();
        void ApplyConfig(AdEventReport report);
        void SetOptions(ReadingRecord record);
        void RestoreOptions(ReadingRecord record);
        double ComputeRatio();
        string GetLabel();
        TextRecord Snapshot();
    }

    public delegate void ActionCallback();

    public delegate void RefreshCallback();

    public delegate void ErrorCallback(string errorCode);
}
