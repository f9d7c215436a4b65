/*
 * Sends analytics events through the AppsFlyer SDK and starts that SDK at most once, guarded by
 * the shared static initialized flag. Initialize begins SDK setup and subscribes SetGlobalParams
 * to AdConfigManager.DataReceived. StartSdk and StartSdkFromLaunch run the same start sequence,
 * and FlushEnumerator waits up to 60 seconds for one of them to have run before calling
 * StartSdkFromEvent itself. TrackRevenue sends one ad revenue record to five reporting calls.
 * CallbackCache holds instance methods that turn a level or score number into a formatted event
 * name with one fixed parameter and pass them to LogAnalyticsEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using AppsFlyerSDK;
using Newtonsoft.Json;
using UnityEngine;
using Localization;

namespace Telemetry
{
    public partial class EventTracker
    {
        #region 事件上报
        /// <summary>
        /// Public entry point that passes the name and optional parameters to SendTrackedEvent
        /// unchanged.
        /// </summary>
        public static void TrackEvent2(string eventName, Dictionary<string, string> parameters = null)
        {
            SendTrackedEvent(eventName, parameters);
        }

        /// <summary>
        /// Returns the shared sessionId field as it stands.
        /// </summary>
        public static string DeviceId2()
        {
            return sessionId;
        }

        public static void Initialize()
        {
            InitializeSdk();
            // SetGlobalParams only runs for DataReceived events raised after this line, so it
            // never sees config data delivered earlier.
            AdConfigManager.DataReceived += SetGlobalParams;
        }

        private static void InitializeSdk() => StartAppsFlyer();

        private static void StartSdk()
        {
            // The flag is set before startSDK, so a second call returns at once instead of
            // starting the SDK twice. That second call can come from here or from
            // StartSdkFromLaunch.
            if (initialized) return;
            initialized = true;
            
            DebugLogger.LogText(EventKeys.StartSdkLog());
            
            AppsFlyer.startSDK();
            // startupTime is taken right after startSDK and before the launch event is reported.
            startupTime = Time.realtimeSinceStartup;
            ReportLaunchEvent();
            RegisterHandlers();
            ReportSdkConfig();
        }

        public static void TrackRevenue(string eventName, string eventType, ProfileData profile, string adUnit, string placement, string extra = "")
        {
            // Scores at or below -7096 end the call before anything is reported. A score of -7096
            // is dropped, and -7095 goes through.
            if (profile.Score <= -7096) return;
            // The flow-start report gets the score as text formatted with the invariant culture,
            // so it reads the same on every device locale. The four calls below receive the raw
            // number.
            EventReporter.ReportFlowStart(eventName, eventType, profile.Name, profile.Region, profile.Address, profile.Score.ToString(CultureInfo.InvariantCulture), adUnit, placement, extra);
            
            SendRevenueEvent(eventName, eventType, profile.Name, profile.Region, profile.Address, profile.Score, adUnit, placement, extra);
            ReportRevenue(eventName, eventType, profile.Name, profile.Region, profile.Address, profile.Score, adUnit, placement, extra);
            TrackLocalizedValue(eventName, eventType, profile.Name, profile.Region, profile.Address, profile.Score, adUnit, placement, extra);
            SendScaledEvent(eventName, eventType, profile.Name, profile.Region, profile.Address, profile.Score, adUnit, placement, extra);
        }

        /// <summary>
        /// Runs the same start sequence as StartSdk and differs only in the log line written first.
        /// Both share the initialized guard, so whichever runs first wins.
        /// </summary>
        private static void StartSdkFromLaunch()
        {
            if (initialized) return;
            initialized = true;
            
            DebugLogger.LogText(EventKeys.LaunchStartLog());

            AppsFlyer.startSDK();
            startupTime = Time.realtimeSinceStartup;
            ReportLaunchEvent();
            RegisterHandlers();
            ReportSdkConfig();
        }

        /// <summary>
        /// Returns the shared appKey field as it stands.
        /// </summary>
        public static string UserIdAlias()
        {
            return appKey;
        }
        
        private static void SendEventWithParams2(string eventName, Dictionary<string, string> parameters)
        {
            // A null argument gets a fresh dictionary. A non-null one is modified in place, so the
            // caller sees the added keys afterwards.
            if (parameters == null)
            {
                parameters = new Dictionary<string, string>();
            }

            // TryAdd leaves existing keys alone, so a value the caller already placed under any of
            // these three keys wins over the default.
            parameters.TryAdd(EventKeys.ConfigKeyParam(), ConfigKeys.CurrentKey);
            parameters.TryAdd(EventKeys.TicketParam(), Utility.CreateTicket());
            parameters.TryAdd(EventKeys.ConfigValueParam(), AdConfigManager.ConfigValue);
            
            // The parameters are serialized to JSON after the defaults are added, so the log shows
            // the same set passed to sendEvent.
            DebugLogger.LogText(StringTable.FirstLabel + EventKeys.EventNameLabel() + eventName + EventKeys.ParamsLabel() + JsonConvert.SerializeObject(parameters));

            AppsFlyer.sendEvent(eventName, parameters);
        }

        #endregion
        

        /// <summary>
        /// Hand-written coroutine body for Unity. It yields null once per frame while the SDK is
        /// not started, for at most 60 seconds of accumulated frame time, and then starts the SDK
        /// itself if nothing else has.
        /// </summary>
        private sealed class FlushEnumerator : IEnumerator<object>
        {
            private int state;
            private object current;

            object IEnumerator.Current => current;

            public FlushEnumerator(int initialState)
            {
                state = initialState;
            }

            private float elapsed;

            private float duration;

            bool IEnumerator.MoveNext()
            {
                switch (state)
                {
                    // State 0 is the first MoveNext and resets the timer. State 1 is every resumed
                    // frame, and any other state means the wait is finished.
                    case 0:
                        state = -1;
                        elapsed = 0f;
                        duration = 60f;
                        break;
                    case 1:
                        state = -1;
                        break;
                    default:
                        return false;
                }

                // At a steady 0.02 s per frame, elapsed reaches 60 after about 3000 frames. If
                // initialized turns true earlier, the next MoveNext falls through and ends without
                // starting anything.
                if (!initialized && elapsed < duration)
                {
                    elapsed += Time.deltaTime;
                    current = null;
                    // Setting state back to 1 makes the next MoveNext skip the timer reset and
                    // keep counting.
                    state = 1;
                    return true;
                }

                // Reached either because the SDK already started, with nothing left to do, or
                // because the 60 seconds ran out.
                if (!initialized)
                {
                    DebugLogger.LogText(EventKeys.StartTimeoutLog());
                    StartSdkFromEvent();
                }

                return false;
            }

            object IEnumerator<object>.Current => current;

            void IDisposable.Dispose()
            {
            }

            /// <summary>
            /// Reset is unsupported, so running the wait again needs a new instance built with
            /// state 0.
            /// </summary>
            void IEnumerator.Reset()
            {
                throw new NotSupportedException();
            }
        }

		/// <summary>
		/// Holds one shared instance whose methods report level and score events. The static Action
		/// fields are slots for delegates of matching signature.
		/// </summary>
		[Serializable]
		private sealed class CallbackCache
		{
			public static readonly CallbackCache Instance = new CallbackCache();

			public static Action<int> OnLevelReached;

			/// <summary>The instance the cached handlers are bound to (the same as Instance).</summary>
			public static CallbackCache CallbackTarget => Instance;

			/// <summary>Cached handlers for the daily launch count, built once.</summary>
			public static Action<int> YfekFIrG;

			public static Action<int> CachedHandler;

			/// <summary>The daily launch count reported under the three names EventBus is given.</summary>
			internal void V_cbL2iE(int count) => ReportLevelFail(count);

			/// <summary>
			/// Forwards to ReportLevelFail, so the count fills the level slot of the fail event
			/// name.
			/// </summary>
			internal void HandleCallback(int count) => ReportLevelFail(count);

			internal void HandleValue(int count) => ReportLevelFail(count);

        /// <summary>
        /// The level fills the placeholder of the EventKeys.LevelStartFormat string through
        /// string.Format. A one-entry dictionary carries the start key and value, and
        /// LogAnalyticsEvent receives both.
        /// </summary>
        internal void ReportLevelStart(int level)
            {
                EventTracker.LogAnalyticsEvent(string.Format(EventKeys.LevelStartFormat(), level), new Dictionary<string, string>
                {
                    {
                        EventKeys.LevelStartKey(), EventKeys.LevelStartValue()
                    }
                });
            }

        /// <summary>
        /// Follows the same pattern with the complete format, key and value.
        /// </summary>
        internal void ReportLevelComplete(int level)
            {
                EventTracker.LogAnalyticsEvent(string.Format(EventKeys.LevelCompleteFormat(), level), new Dictionary<string, string>
                {
                    {
                        EventKeys.LevelCompleteKey(), EventKeys.LevelCompleteValue()
                    }
                });
            }

        /// <summary>
        /// Follows the same pattern with the fail format, key and value.
        /// </summary>
        internal void ReportLevelFail(int level)
            {
                EventTracker.LogAnalyticsEvent(string.Format(EventKeys.LevelFailFormat(), level), new Dictionary<string, string>
                {
                    {
                        EventKeys.LevelFailKey(), EventKeys.LevelFailValue()
                    }
                });
            }

        /// <summary>
        /// Follows the same pattern with the score format, key and value, with the score filling
        /// the placeholder in place of a level.
        /// </summary>
        internal void ReportScoreChange(int score)
            {
                EventTracker.LogAnalyticsEvent(string.Format(EventKeys.ScoreFormat(), score), new Dictionary<string, string>
                {
                    {
                        EventKeys.ScoreKey(), EventKeys.ScoreValue()
                    }
                });
            }

        /// <summary>
        /// Produces the same event name and parameter as ReportLevelStart for the same level.
        /// </summary>
        internal void ReportLevelRestart(int level)
            {
                EventTracker.LogAnalyticsEvent(string.Format(EventKeys.LevelStartFormat(), level), new Dictionary<string, string>
                {
                    {
                        EventKeys.LevelStartKey(), EventKeys.LevelStartValue()
                    }
                });
            }

        /// <summary>
        /// Produces the same event name and parameter as ReportLevelFail for the same level.
        /// </summary>
        internal void ReportLevelQuit(int level)
            {
                EventTracker.LogAnalyticsEvent(string.Format(EventKeys.LevelFailFormat(), level), new Dictionary<string, string>
                {
                    {
                        EventKeys.LevelFailKey(), EventKeys.LevelFailValue()
                    }
                });
            }

        /// <summary>
        /// Produces the same output as ReportLevelComplete for the same level. ReportLevelPause,
        /// ReportLevelResume and ReportLevelReplay below do as well.
        /// </summary>
        internal void ReportLevelSkip(int level)
            {
                EventTracker.LogAnalyticsEvent(string.Format(EventKeys.LevelCompleteFormat(), level), new Dictionary<string, string>
                {
                    {
                        EventKeys.LevelCompleteKey(), EventKeys.LevelCompleteValue()
                    }
                });
            }

        internal void ReportLevelPause(int level)
            {
                EventTracker.LogAnalyticsEvent(string.Format(EventKeys.LevelCompleteFormat(), level), new Dictionary<string, string>
                {
                    {
                        EventKeys.LevelCompleteKey(), EventKeys.LevelCompleteValue()
                    }
                });
            }

        internal void ReportLevelResume(int level)
            {
                EventTracker.LogAnalyticsEvent(string.Format(EventKeys.LevelCompleteFormat(), level), new Dictionary<string, string>
                {
                    {
                        EventKeys.LevelCompleteKey(), EventKeys.LevelCompleteValue()
                    }
                });
            }

        internal void ReportLevelReplay(int level)
            {
                EventTracker.LogAnalyticsEvent(string.Format(EventKeys.LevelCompleteFormat(), level), new Dictionary<string, string>
                {
                    {
                        EventKeys.LevelCompleteKey(), EventKeys.LevelCompleteValue()
                    }
                });
            }

			/// <summary>
			/// Public parameterless constructor, used by the Instance initializer above.
			/// </summary>
			public CallbackCache()
			{
			}

        /// <summary>
        /// Produces the same event name and parameter as ReportLevelStart for the same level.
        /// </summary>
        internal void ReportLevelHint(int level)
            {
                EventTracker.LogAnalyticsEvent(string.Format(EventKeys.LevelStartFormat(), level), new Dictionary<string, string>
                {
                    {
                        EventKeys.LevelStartKey(), EventKeys.LevelStartValue()
                    }
                });
            }
		}
    }
}
