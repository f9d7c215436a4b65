using System;
using Unity.Advertisement.IosSupport;

namespace Telemetry
{
    /// <summary>
    /// The daily launch count is AdSdk's DailyLaunchTracker: the handler gets the count on the
    /// first launch and on the first launch of each later day. EventTracker registers it under
    /// four names once the SDK has started.
    /// </summary>
    public static class EventBus
    {
        public static void s0Y2h7mt(Action<int> onNewDay) => AdSdk.DailyLaunchTracker.RecordDailyLaunch(onNewDay);

        public static void Subscribe(Action<int> onNewDay) => s0Y2h7mt(onNewDay);

        public static void AddListener(Action<int> onNewDay) => s0Y2h7mt(onNewDay);

        public static void Register(Action<int> onNewDay) => s0Y2h7mt(onNewDay);

        /// <summary>
        /// Asks for tracking authorization and reports the status as the caller's codes read it:
        /// 0 authorized, 1 denied, 3 not determined, any other code restricted.
        /// </summary>
        public static void RequestAuthorization(Action<int> onStatus)
        {
            ATTrackingStatusBinding.RequestAuthorizationTracking();
            switch (ATTrackingStatusBinding.GetAuthorizationTrackingStatus())
            {
                case ATTrackingStatusBinding.AuthorizationTrackingStatus.AUTHORIZED:
                    onStatus?.Invoke(0);
                    break;
                case ATTrackingStatusBinding.AuthorizationTrackingStatus.DENIED:
                    onStatus?.Invoke(1);
                    break;
                case ATTrackingStatusBinding.AuthorizationTrackingStatus.NOT_DETERMINED:
                    onStatus?.Invoke(3);
                    break;
                default:
                    onStatus?.Invoke(4);
                    break;
            }
        }
    }
}
