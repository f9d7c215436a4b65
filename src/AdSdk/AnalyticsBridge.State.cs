using System;
using System.Collections;
using System.Collections.Generic;

namespace AdSdk
{
    /// <summary>
    /// The state of AnalyticsBridge and the names its callers use for members the other files
    /// hold under another name.
    /// </summary>
    public partial class AnalyticsBridge
    {
        /// <summary>
        /// The remote config the revenue senders read their ratios from (replaced whole by
        /// OnRemoteConfigReceived).
        /// </summary>
        private static Dictionary<string, object> conversionData = new Dictionary<string, object>();
        private static bool isStarted;
        private static float minimumEventValue = 0.01f;
        private static string pendingCampaign;

        // The tracking-state handlers: each one unsubscribes itself and starts the SDK.
        private static readonly Action<int> OnLifecycleStateChanged = HandleInitError;
        private static readonly Action<int> t1XctZjc = HandleAuthorizationResult;

        public static void SendEvent2(string eventName, Dictionary<string, string> eventValues = null)
        {
            SendTrackedEvent(eventName, eventValues);
        }

        public static void LogEvent(string eventName, Dictionary<string, string> eventValues = null)
        {
            SendTrackedEvent(eventName, eventValues);
        }

        private static void SendEventCore(string eventName, Dictionary<string, string> eventValues)
        {
            SendEventWithGlobalProperties(eventName, eventValues);
        }

        private static void wgIGDGTg(string eventName, Dictionary<string, string> eventValues)
        {
            SendEventWithCommonProperties(eventName, eventValues);
        }

        /// <summary>
        /// Reports one server request: its key, the seconds it took, the answer or the failure,
        /// and its kind.
        /// </summary>
        public static void TrackRequest(string requestKey, float elapsed, string result, int kind)
        {
            ReportLevelEvent(requestKey, elapsed, result, kind);
        }

        public static void sb(string requestKey, float elapsed, string result, int kind)
        {
            TrackRequest(requestKey, elapsed, result, kind);
        }

        public static void rp(string timingName, float startTime, float endTime)
        {
            ReportTimingEvent(timingName, startTime, endTime);
        }

        private static void ForwardRevenueA(string adPlatform, string mediationName, string adFormat, string networkName, string adUnitId, double value, string currencyCode, string placement, string instanceId)
        {
            SendRevenueEvent2(adPlatform, mediationName, adFormat, networkName, adUnitId, value, currencyCode, placement, instanceId);
        }

        private static void ForwardRevenueB(string adPlatform, string mediationName, string adFormat, string networkName, string adUnitId, double value, string currencyCode, string placement, string instanceId)
        {
            TrackRewardRevenue(adPlatform, mediationName, adFormat, networkName, adUnitId, value, currencyCode, placement, instanceId);
        }

        private static void ForwardRevenueC(string adPlatform, string mediationName, string adFormat, string networkName, string adUnitId, double value, string currencyCode, string placement, string instanceId)
        {
            TrackInAppPurchase(adPlatform, mediationName, adFormat, networkName, adUnitId, value, currencyCode, placement, instanceId);
        }

        private static void ForwardRevenueD(string adPlatform, string mediationName, string adFormat, string networkName, string adUnitId, double value, string currencyCode, string placement, string instanceId)
        {
            TrackSpentCredits(adPlatform, mediationName, adFormat, networkName, adUnitId, value, currencyCode, placement, instanceId);
        }

        // The same four forwarders under the names ReportPurchase and ReportRevenueEvent use.
        private static void RPX0fEV1(string adPlatform, string mediationName, string adFormat, string networkName, string adUnitId, double value, string currencyCode, string placement, string instanceId)
        {
            ForwardRevenueA(adPlatform, mediationName, adFormat, networkName, adUnitId, value, currencyCode, placement, instanceId);
        }

        private static void a8U38KrA(string adPlatform, string mediationName, string adFormat, string networkName, string adUnitId, double value, string currencyCode, string placement, string instanceId)
        {
            ForwardRevenueB(adPlatform, mediationName, adFormat, networkName, adUnitId, value, currencyCode, placement, instanceId);
        }

        private static void uNr7Sv3o(string adPlatform, string mediationName, string adFormat, string networkName, string adUnitId, double value, string currencyCode, string placement, string instanceId)
        {
            ForwardRevenueC(adPlatform, mediationName, adFormat, networkName, adUnitId, value, currencyCode, placement, instanceId);
        }

        private static void wmWN_3wL(string adPlatform, string mediationName, string adFormat, string networkName, string adUnitId, double value, string currencyCode, string placement, string instanceId)
        {
            ForwardRevenueD(adPlatform, mediationName, adFormat, networkName, adUnitId, value, currencyCode, placement, instanceId);
        }

        /// <summary>
        /// The watchdog started with the SDK: after about 60 s without a start it starts the SDK
        /// itself.
        /// </summary>
        private static IEnumerator WaitForAttStatus()
        {
            return new StartupRoutine(0);
        }

        private static void ReleaseSdk()
        {
            StartSdkOnce();
        }

        private static void sl()
        {
            StartSdkGuarded();
        }

        private static void ReportFirstLaunch()
        {
            ReportInstallAndSaveId();
        }

        private static void xp07H7Rg()
        {
            ReportFirstLaunch();
        }

        private static void ScheduleSessionReports()
        {
            ReportSessionStart();
        }

        private static void VRLXCL0I()
        {
            ScheduleSessionReports();
        }

        private sealed partial class SessionCallbacks
        {
            public static Action<int> so;

            public static SessionCallbacks SessionCallbackTarget => Instance;

            internal void sp(int value)
            {
                ReportSpecific(value);
            }
        }
    }
}
