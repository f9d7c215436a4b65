using System;
using System.Globalization;
using Unity.Advertisement.IosSupport;
using UnityEngine;

namespace Telemetry
{
    /// <summary>
    /// The daily launch count (AdSdk's DailyLaunchTracker, kept in PlayerPrefs as the rest of
    /// Telemetry does): the handler gets the count on the first launch and on the first launch of
    /// each later day. EventTracker registers it under four names once the SDK has started.
    /// </summary>
    public static class EventBus
    {
        private const string LastDateKey = "EventBus.LastLaunchDate";
        private const string CountKey = "EventBus.LaunchCount";
        private const string DateFormat = "yyyy-MM-dd";

        public static void s0Y2h7mt(Action<int> onNewDay)
        {
            string today = DateTime.Today.ToString(DateFormat, CultureInfo.InvariantCulture);
            if (!PlayerPrefs.HasKey(LastDateKey))
            {
                PlayerPrefs.SetString(LastDateKey, today);
                PlayerPrefs.SetInt(CountKey, 1);
                PlayerPrefs.Save();
                onNewDay?.Invoke(1);
                return;
            }
            // Same day: the count stays, nothing is reported.
            if (PlayerPrefs.GetString(LastDateKey) == today)
            {
                return;
            }
            int count = PlayerPrefs.GetInt(CountKey, 0) + 1;
            PlayerPrefs.SetString(LastDateKey, today);
            PlayerPrefs.SetInt(CountKey, count);
            PlayerPrefs.Save();
            onNewDay?.Invoke(count);
        }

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
