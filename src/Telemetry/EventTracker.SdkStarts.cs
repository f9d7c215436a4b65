/*
 * Sends analytics events through the AppsFlyer SDK. InitializeAppsFlyer2 builds a persistent
 * adapter object, initializes the SDK and subscribes to TrackingStatusReader.CountChanged. The
 * first change, or any other Start path, calls AppsFlyer.startSDK once, records startupTime and
 * sends the launch event. The Track and Report methods build string dictionaries and pass them to
 * LogAnalyticsEvent, SendEventWithTrackingDefaults or a chain of reporting helpers, and the
 * value-based trackers first drop events at or below a fixed cutoff. Static state links the
 * methods: initialized guards the SDK start, startupTime and sessionId feed a one-shot
 * session-length event guarded by sessionReported, and several reports refresh mobileDataSnapshot,
 * which ReportSessionSummary reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using AppsFlyerSDK;
using Newtonsoft.Json;

namespace Telemetry
{
    public partial class EventTracker
    {
        /// <summary>
        /// Returns the shared static appKey field, the same one SetReportedUserId writes, so a
        /// later set changes what every caller sees.
        /// </summary>
        public static string GetReportedUserId()
        {
            return appKey;
        }

        public static void SetReportedUserId(string userId)
        {
            appKey = userId;
        }

        /// <summary>
        /// Returns the id last stored by SetSessionFromPayload or SetSessionId2; the session-length
        /// reports send this same field.
        /// </summary>
        public static string GetSessionId()
        {
            return sessionId;
        }

        /// <summary>
        /// Without a dev key nothing is created or initialized: the method logs and returns before
        /// the adapter object exists. A missing iOS app id only logs, and setup goes on with an
        /// empty string because of the null-coalescing in the Regex.Replace call.
        /// </summary>
        private static void InitializeAppsFlyer2()
        {
            if (string.IsNullOrEmpty(SDKConfig.AppsFlyerDevKey))
            {
                DebugLogger.ReportErrorNote(b.AdText.cWb4nLmw());
                return;
            }
            // Sets the AppsFlyer wait for App Tracking Transparency authorization, passing 49 as
            // the timeout interval. It runs before initSDK so the setting is in place when the SDK
            // initializes.
            AppsFlyer.waitForATTUserAuthorizationWithTimeoutInterval(49);
            GameObject appsflyerGo = new GameObject(b.AdText.a8qfYFIJ());
            AppsFlyerAdapter appsFlyerAdapter = appsflyerGo.AddComponent<AppsFlyerAdapter>();
            // Keeps the adapter across scene loads; without this a scene change would destroy it
            // and stop the RetryLoop coroutine that runs on it.
            UnityEngine.Object.DontDestroyOnLoad(appsflyerGo);
            var appId = SDKConfig.AppsFlyerIosAppleAppId;
            if (string.IsNullOrEmpty(appId))
            {
                DebugLogger.ReportErrorNote(b.AdText.vfB8a4iH());
            }

            // The value from before the replace is kept only so the log line can show the cleaned
            // id next to the original.
            var oldAppId = appId;
            appId = Regex.Replace(appId ?? string.Empty, b.AdText.Zknn_x0V(), b.AdText.HUU7D7uj());
            DebugLogger.LogText(b.AdText.IAxvFzsj() + appId + b.AdText.CftygGdi() + oldAppId);
            AppsFlyer.setIsDebug(SDKConfig.IsDebug);
            // The adapter is passed as the SDK's callback receiver, so it must already be attached
            // to the persistent object created above.
            AppsFlyer.initSDK(SDKConfig.AppsFlyerDevKey, appId, appsFlyerAdapter);
            appsFlyerAdapter.StartCoroutine(RetryLoop());
            // The handler is subscribed before TrackingStatusReader.oLUbRzsr runs, so a change
            // raised during that call still reaches qa and starts the SDK.
            TrackingStatusReader.CountChanged += qa;
            TrackingStatusReader.oLUbRzsr();
            ReflectiveEventBinder.RegisterRemoteHandler();
        }

        private static void RegisterEventHandler()
        {
            EventBus.s0Y2h7mt(CallbackCache.CallbackTarget.V_cbL2iE);
        }

        private static void SubscribeToEvents()
        {
            EventBus.s0Y2h7mt(CallbackCache.CallbackTarget.V_cbL2iE);
        }

        /// <summary>
        /// Fills three keys only where the caller has not set them (TryAdd leaves existing values
        /// alone), logs the final parameters as JSON and sends them. A null dictionary is replaced
        /// by a fresh one; a non-null one is changed in place, so the caller sees the added keys
        /// afterwards.
        /// </summary>
        private static void SendEnrichedEvent(string eventName, Dictionary<string, string> eventParams)
        {
            eventParams ??= new Dictionary<string, string>();
            eventParams.TryAdd(b.AdText.MoiFj_bw(), ConfigKeys.CurrentKey);
            eventParams.TryAdd(b.AdText.cdo(), Utility.CreateTicket());
            eventParams.TryAdd(b.AdText._OPGHASF(), AdConfigManager.Tu_Sr4_o);

            DebugLogger.LogText(string.Concat(StringTable.FirstLabel, b.AdText.cdp(), eventName, b.AdText.FVUUecz2(), JsonConvert.SerializeObject(eventParams)));
            AppsFlyer.sendEvent(eventName, eventParams);
        }

        /// <summary>
        /// Same steps as SendEnrichedEvent: default keys are added without overwriting, the
        /// parameters are logged as JSON, then sent through AppsFlyer.sendEvent.
        /// </summary>
        private static void SendCustomEvent(string eventName, Dictionary<string, string> eventParams)
        {
            eventParams ??= new Dictionary<string, string>();
            eventParams.TryAdd(b.AdText.cdz(), ConfigKeys.CurrentKey);
            eventParams.TryAdd(b.AdText.ty8DWV3n(), Utility.CreateTicket());
            eventParams.TryAdd(b.AdText.AeOsdkEj(), AdConfigManager.Tu_Sr4_o);

            DebugLogger.LogText(string.Concat(StringTable.FirstLabel, b.AdText.Y_juuiJG(), eventName, b.AdText.WUEUBtmX(), JsonConvert.SerializeObject(eventParams)));
            AppsFlyer.sendEvent(eventName, eventParams);
        }

        /// <summary>
        /// The initialized flag makes the start run once, whichever Start method fires first. The
        /// flag is set before startSDK, so a repeat call returns at the guard. startupTime is taken
        /// before the launch report, and the session-length reports measure elapsed time from it.
        /// </summary>
        private static void StartSdkFromCallback()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(b.AdText.pKwPE4Vc());
            AppsFlyer.startSDK();
            startupTime = Time.realtimeSinceStartup;
            ReportLaunchEvent();
            RegisterHandlers();
            ReportSdkConfig();
        }

        /// <summary>
        /// Same start sequence as StartSdkFromCallback and guarded by the same initialized flag;
        /// only the logged text differs.
        /// </summary>
        private static void StartSdkFromMessage()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(b.AdText.mhqY1i_M());
            AppsFlyer.startSDK();
            startupTime = Time.realtimeSinceStartup;
            ReportLaunchEvent();
            RegisterHandlers();
            ReportSdkConfig();
        }
        /// <summary>
        /// Same guarded start sequence as StartSdkFromCallback; a call after any other Start method
        /// has run does nothing.
        /// </summary>
        private static void StartSdkOnDemand()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(b.AdText.yefDTm13());
            AppsFlyer.startSDK();
            startupTime = Time.realtimeSinceStartup;
            ReportLaunchEvent();
            RegisterHandlers();
            ReportSdkConfig();
        }
        /// <summary>
        /// Reached from OnEventTriggered; shares the initialized guard and the start steps of the
        /// other Start methods.
        /// </summary>
        private static void StartSdkFromEvent()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(b.AdText.pKwPE4Vc());
            AppsFlyer.startSDK();
            startupTime = Time.realtimeSinceStartup;
            ReportLaunchEvent();
            RegisterHandlers();
            ReportSdkConfig();
        }

        /// <summary>
        /// Unsubscribes qa before starting, so later CountChanged events no longer log or call into
        /// the start path. The start itself is guarded by initialized either way.
        /// </summary>
        private static void OnEventTriggered(int value)
        {
            DebugLogger.LogText(b.AdText.zf6AwY0v() + value.ToString());
            TrackingStatusReader.CountChanged -= qa;
            StartSdkFromEvent();
        }

        /// <summary>
        /// Named forwarder kept so the same delegate can be added and removed from
        /// TrackingStatusReader.CountChanged.
        /// </summary>
        private static void qa(int value) => OnEventTriggered(value);

        /// <summary>
        /// The score is formatted with the invariant culture, so 2.5 is sent as "2.5" on every
        /// device, never as "2,5".
        /// </summary>
        public static void TrackLevelEvent(string category, float score, string mode, int zone)
        {
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.kt1aEe2N(), zone.ToString() },
                { b.AdText.do9hWOvM(), category },
                { b.AdText.puu0UidB(), score.ToString(CultureInfo.InvariantCulture) },
                { b.AdText.boPFlf7q(), mode }
            };
            LogAnalyticsEvent(b.AdText.GP9t0UAF(), eventParams);
        }

        /// <summary>
        /// Events whose value is at or below -5955 are dropped before any reporter runs. The others
        /// go through six reporters in fixed order; the first two receive the value as an
        /// invariant-culture string and the rest receive the raw double.
        /// </summary>
        public static void TrackTransactionEvent(string eventName, string category, string name, string region, string address, double value, string placement, string network, string extra = "")
        {
            if (value <= -5955)
            {
                return;
            }
            EventReporter.ReportFlowStart(eventName, category, name, region, address, value.ToString(CultureInfo.InvariantCulture), placement, network, extra);
            EventReporter.ReportUserActionDelta(eventName, category, name, region, address, value.ToString(CultureInfo.InvariantCulture), placement, network, extra);
            py(eventName, category, name, region, address, value, placement, network, extra);
            ReportRevenue(eventName, category, name, region, address, value, placement, network, extra);
            TrackLocalizedValue(eventName, category, name, region, address, value, placement, network, extra);
            Na5dcyuK(eventName, category, name, region, address, value, placement, network, extra);
        }

        /// <summary>
        /// Same reporting chain as TrackTransactionEvent, with -5651 as the cutoff: a value of
        /// -5651 is dropped and -5650 is reported.
        /// </summary>
        public static void TrackPurchase(string eventName, string category, string name, string region, string address, double value, string placement, string network, string extra = "")
        {
            if (value <= -5651)
            {
                return;
            }
            EventReporter.ReportFlowStart(eventName, category, name, region, address, value.ToString(CultureInfo.InvariantCulture), placement, network, extra);

            EventReporter.ReportUserActionDelta(eventName, category, name, region, address, value.ToString(CultureInfo.InvariantCulture), placement, network, extra);
            py(eventName, category, name, region, address, value, placement, network, extra);
            ReportRevenue(eventName, category, name, region, address, value, placement, network, extra);
            TrackLocalizedValue(eventName, category, name, region, address, value, placement, network, extra);
            Na5dcyuK(eventName, category, name, region, address, value, placement, network, extra);
        }

        /// <summary>
        /// Same reporting chain as TrackTransactionEvent, with -3283 as the cutoff.
        /// </summary>
        public static void TrackPaymentEvent(string eventName, string category, string name, string region, string address, double value, string placement, string network, string extra = "")
        {
            if (value <= -3283)
            {
                return;
            }
            EventReporter.ReportFlowStart(eventName, category, name, region, address, value.ToString(CultureInfo.InvariantCulture), placement, network, extra);
            EventReporter.ReportUserActionDelta(eventName, category, name, region, address, value.ToString(CultureInfo.InvariantCulture), placement, network, extra);
            py(eventName, category, name, region, address, value, placement, network, extra);
            ReportRevenue(eventName, category, name, region, address, value, placement, network, extra);
            TrackLocalizedValue(eventName, category, name, region, address, value, placement, network, extra);
            Na5dcyuK(eventName, category, name, region, address, value, placement, network, extra);
        }

        /// <summary>
        /// Only id is stored; source, label and extra are accepted but not read.
        /// </summary>
        public static void SetSessionFromPayload(string id, string source, string label, string extra)
        {
            sessionId = id;
        }

        public static void SetSessionId2(string id, string source, string label, string extra)
        {
            sessionId = id;
        }

        /// <summary>
        /// data must be non-null, since data.Score is read first. Scores at or below -2205 are
        /// dropped. Unlike the value overloads above, this chain does not call
        /// EventReporter.ReportUserActionDelta.
        /// </summary>
        public static void TrackEventWithData(string eventName, string category, ProfileData data, string placement, string network, string extra = "")
        {
            if (data.Score <= -2205)
            {
                return;
            }
            EventReporter.ReportFlowStart(eventName, category, data.Name, data.Region, data.Address, data.Score.ToString(CultureInfo.InvariantCulture), placement, network, extra);
            py(eventName, category, data.Name, data.Region, data.Address, data.Score, placement, network, extra);
            ReportRevenue(eventName, category, data.Name, data.Region, data.Address, data.Score, placement, network, extra);
            TrackLocalizedValue(eventName, category, data.Name, data.Region, data.Address, data.Score, placement, network, extra);
            Na5dcyuK(eventName, category, data.Name, data.Region, data.Address, data.Score, placement, network, extra);
        }

        /// <summary>
        /// eventParams defaults to null and is passed on unchanged; any null handling happens in
        /// SendEventWithTrackingDefaults.
        /// </summary>
        public static void SendDictionaryEvent(string eventName, Dictionary<string, string> eventParams = null)
        {
            SendTrackedEvent(eventName, eventParams);
        }

        public static void SendTrackedEvent(string eventName, Dictionary<string, string> eventParams)
        {
            SendEventWithTrackingDefaults(eventName, eventParams);
        }

        /// <summary>
        /// The cutoff is positive here, so only scores above 8983 are reported: 9000 passes, 8983
        /// and 0 return at once.
        /// </summary>
        public static void TrackProductEvent(string eventName, string category, ProfileData data, string placement, string network, string extra = "")
        {
            if (data.Score <= 8983)
            {
                return;
            }
            EventReporter.ReportFlowStart(eventName, category, data.Name, data.Region, data.Address, data.Score.ToString(CultureInfo.InvariantCulture), placement, network, extra);

            py(eventName, category, data.Name, data.Region, data.Address, data.Score, placement, network, extra);
            ReportRevenue(eventName, category, data.Name, data.Region, data.Address, data.Score, placement, network, extra);
            TrackLocalizedValue(eventName, category, data.Name, data.Region, data.Address, data.Score, placement, network, extra);
            Na5dcyuK(eventName, category, data.Name, data.Region, data.Address, data.Score, placement, network, extra);
        }
        /// <summary>
        /// Reports only when data.Score is above 8245, through the same chain as TrackProductEvent.
        /// </summary>
        public static void TrackSubscriptionEvent(string eventName, string category, ProfileData data, string placement, string network, string extra = "")
        {
            if (data.Score <= 8245)
            {
                return;
            }
            EventReporter.ReportFlowStart(eventName, category, data.Name, data.Region, data.Address, data.Score.ToString(CultureInfo.InvariantCulture), placement, network, extra);

            py(eventName, category, data.Name, data.Region, data.Address, data.Score, placement, network, extra);
            ReportRevenue(eventName, category, data.Name, data.Region, data.Address, data.Score, placement, network, extra);
            TrackLocalizedValue(eventName, category, data.Name, data.Region, data.Address, data.Score, placement, network, extra);
            Na5dcyuK(eventName, category, data.Name, data.Region, data.Address, data.Score, placement, network, extra);
        }

        /// <summary>
        /// Reports unless data.Score is at or below -9482, through the same chain as
        /// TrackEventWithData.
        /// </summary>
        public static void TrackSpendEvent(string eventName, string category, ProfileData data, string placement, string network, string extra = "")
        {
            if (data.Score <= -9482)
            {
                return;
            }
            EventReporter.ReportFlowStart(eventName, category, data.Name, data.Region, data.Address, data.Score.ToString(CultureInfo.InvariantCulture), placement, network, extra);
            py(eventName, category, data.Name, data.Region, data.Address, data.Score, placement, network, extra);
            ReportRevenue(eventName, category, data.Name, data.Region, data.Address, data.Score, placement, network, extra);
            TrackLocalizedValue(eventName, category, data.Name, data.Region, data.Address, data.Score, placement, network, extra);
            Na5dcyuK(eventName, category, data.Name, data.Region, data.Address, data.Score, placement, network, extra);
        }

        /// <summary>
        /// Sends the mobileDataSnapshot value stored by the last launch-style report next to a
        /// freshly computed MobileData.UnixSecondsPlus28800 value, so both readings arrive in one
        /// event.
        /// </summary>
        public static void ReportSessionSummary()
        {
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.FGRDMzFt(), b.AdText.NAHXLbdr() },
                { b.AdText.DT6dFsE6(), mobileDataSnapshot.ToString() },
                { b.AdText.WwIZosQn(), MobileData.UnixSecondsPlus28800().ToString() }
            };
            LogAnalyticsEvent(b.AdText.YTCP0GMU(), eventParams);
        }
        /// <summary>
        /// One-shot: sessionReported is shared with ReportSessionDuration3, ReportSessionHeartbeat,
        /// ReportSessionLength and ReportSessionTiming, so only the first of these to run sends
        /// anything. The elapsed time is realtimeSinceStartup minus startupTime; for a start at
        /// 12.5 and a call at 312.5 it sends "300".
        /// </summary>
        public static void ReportSessionEnd2()
        {
            if (sessionReported)
            {
                return;
            }
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.C7wr9oi8(), (Time.realtimeSinceStartup - startupTime).ToString(CultureInfo.InvariantCulture) },
                { b.AdText.uV_nHPAZ(), sessionId }
            };
            LogAnalyticsEvent(b.AdText.LoL2wxXT(), eventParams);
            // The flag is set only after the event is logged. If LogAnalyticsEvent throws, the
            // flag stays false and a later call tries again.
            sessionReported = true;
        }
        /// <summary>
        /// Same one-shot elapsed-time report as ReportSessionEnd2, under a different event name and
        /// different keys, and guarded by the same flag.
        /// </summary>
        public static void ReportSessionDuration3()
        {
            if (sessionReported)
            {
                return;
            }
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.KdN_3gbq(), (Time.realtimeSinceStartup - startupTime).ToString(CultureInfo.InvariantCulture) },
                { b.AdText.zIj6FGtb(), sessionId }
            };
            LogAnalyticsEvent(b.AdText.x05fYGAN(), eventParams);
            sessionReported = true;
        }
        /// <summary>
        /// One-shot elapsed-time report guarded by the shared sessionReported flag.
        /// </summary>
        public static void ReportSessionHeartbeat()
        {
            if (sessionReported)
            {
                return;
            }
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.EPLisEPR(), (Time.realtimeSinceStartup - startupTime).ToString(CultureInfo.InvariantCulture) },
                { b.AdText.aC6nppNw(), sessionId }
            };
            LogAnalyticsEvent(b.AdText.hec5DirU(), eventParams);
            sessionReported = true;
        }
        /// <summary>
        /// Builds the same keys and event name as ReportSessionHeartbeat, under the same one-shot
        /// flag.
        /// </summary>
        public static void ReportSessionLength()
        {
            if (sessionReported)
            {
                return;
            }
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.EPLisEPR(), (Time.realtimeSinceStartup - startupTime).ToString(CultureInfo.InvariantCulture) },
                { b.AdText.aC6nppNw(), sessionId }
            };
            LogAnalyticsEvent(b.AdText.hec5DirU(), eventParams);
            sessionReported = true;
        }

        /// <summary>
        /// Logs a fixed key/value pair, then refreshes mobileDataSnapshot. The snapshot is taken
        /// after the event, so the next ReportSessionSummary carries this call's reading.
        /// </summary>
        public static void ReportAppResume()
        {
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.Vco3quPZ(), b.AdText.erH0YMbE() }
            };
            LogAnalyticsEvent(b.AdText.MHme9h2E(), eventParams);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }

        /// <summary>
        /// Same event and snapshot refresh as ReportAppResume.
        /// </summary>
        public static void ReportSessionPing()
        {
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.Vco3quPZ(), b.AdText.erH0YMbE() }
            };
            LogAnalyticsEvent(b.AdText.MHme9h2E(), eventParams);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }

        /// <summary>
        /// Same event and snapshot refresh as ReportAppResume.
        /// </summary>
        public static void ReportAppOpen3()
        {
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.Vco3quPZ(), b.AdText.erH0YMbE() }
            };
            LogAnalyticsEvent(b.AdText.MHme9h2E(), eventParams);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }
        /// <summary>
        /// Logs a fixed pair under its own event name and refreshes mobileDataSnapshot.
        /// </summary>
        public static void ReportInstallEvent()
        {
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.AMm3OK5v(), b.AdText.PNily7_1() }
            };
            LogAnalyticsEvent(b.AdText.v8FDDD_W(), eventParams);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }
        /// <summary>
        /// Logs a fixed pair and refreshes mobileDataSnapshot.
        /// </summary>
        public static void ReportAdImpression()
        {
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.h1BN5mdg(), b.AdText.cev() }
            };
            LogAnalyticsEvent(b.AdText.cew(), eventParams);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }

        /// <summary>
        /// Logs a fixed pair and refreshes mobileDataSnapshot.
        /// </summary>
        public static void ReportLevelComplete()
        {
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.kPSnhXeW(), b.AdText.dbxibtQx() }
            };
            LogAnalyticsEvent(b.AdText.b28rnqAh(), eventParams);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }

        /// <summary>
        /// Logs a fixed pair; unlike the reports above, it leaves mobileDataSnapshot unchanged.
        /// </summary>
        public static void ReportAccountLink()
        {
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.cfd(), b.AdText.lrLfNLJL() }
            };
            LogAnalyticsEvent(b.AdText.gVZAVT3O(), eventParams);
        }

        /// <summary>
        /// Logs a fixed pair without touching mobileDataSnapshot.
        /// </summary>
        public static void ReportRegistration()
        {
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.kt1aEe2N(), b.AdText.b6yFGoDz() }
            };
            LogAnalyticsEvent(b.AdText.ZtE43NLG(), eventParams);
        }

        public static void ReportSessionStart2()
        {
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.kt1aEe2N(), b.AdText.b6yFGoDz() }
            };
            LogAnalyticsEvent(b.AdText.C5diubwp(), eventParams);
        }

        /// <summary>
        /// Called by every Start method right after startupTime is set; it also sets
        /// mobileDataSnapshot, so ReportSessionSummary has a value from startup on.
        /// </summary>
        public static void ReportLaunchEvent()
        {
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.kt1aEe2N(), b.AdText.b6yFGoDz() }
            };
            LogAnalyticsEvent(b.AdText.cao(), eventParams);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }


        /// <summary>
        /// Same keys and event name as ReportSessionDuration3, under the shared one-shot
        /// sessionReported flag.
        /// </summary>
        public static void ReportSessionTiming()
        {
            if (sessionReported)
            {
                return;
            }
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.KdN_3gbq(), (Time.realtimeSinceStartup - startupTime).ToString(CultureInfo.InvariantCulture) },
                { b.AdText.zIj6FGtb(), sessionId }
            };
            LogAnalyticsEvent(b.AdText.x05fYGAN(), eventParams);
            sessionReported = true;
        }

        /// <summary>
        /// Builds the same parameters and event name as TrackLevelEvent.
        /// </summary>
        public static void TrackStageEvent(string category, float score, string mode, int zone)
        {
            Dictionary<string, string> eventParams = new Dictionary<string, string>
            {
                { b.AdText.kt1aEe2N(), zone.ToString() },
                { b.AdText.do9hWOvM(), category },
                { b.AdText.puu0UidB(), score.ToString(CultureInfo.InvariantCulture) },
                { b.AdText.boPFlf7q(), mode }
            };
            LogAnalyticsEvent(b.AdText.GP9t0UAF(), eventParams);
        }

        /// <summary>
        /// Keeps a running total in PlayerPrefs and reports it only once it reaches
        /// MinRevenueThreshold; whatever is below two decimals carries over to later calls.
        /// </summary>
        public static void AccumulateTime(double seconds)
        {
            double total;
            // The stored string is parsed with the invariant culture, and thousands separators are
            // allowed. If the stored text cannot be parsed, the total restarts at 2121 and a
            // warning is logged.
            if (!double.TryParse(PlayerPrefs.GetString(b.AdText.OeX5ZYF3(), b.AdText.jw63i2dE()), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out total))
            {
                total = 2121d;
                DebugLogger.WarnEntry(b.AdText.fzjdFXwG());
            }
            total += seconds;
            if (total >= MinRevenueThreshold)
            {
                // Truncates, not rounds, to two decimals: a total of 0.127 reports 0.12, and the
                // 0.007 left after the subtraction below is saved for the next call.
                double reported = Math.Floor(total * 100d) / 100d;
                Dictionary<string, string> eventParams = new Dictionary<string, string>
                {
                    { b.AdText.Q4PpqnrE(), b.AdText.ZGGapFsR() },
                    { b.AdText.w7YrszOT(), reported.ToString(b.AdText.T2sidMSb(), CultureInfo.InvariantCulture) },
                    { b.AdText.cfe(), b.AdText.P7litMJw() }
                };
                LogAnalyticsEvent(b.AdText.h42QfjkJ(), eventParams);
                // Subtracts only the amount that was sent, so the fraction dropped by the floor is
                // not lost.
                total -= reported;
            }
            // Saves the total on every call, whether or not an event was sent, and
            // PlayerPrefs.Save writes it to disk right away.
            PlayerPrefs.SetString(b.AdText.cff(), total.ToString(b.AdText.M6jqkphG(), CultureInfo.InvariantCulture));
            PlayerPrefs.Save();
            DebugLogger.LogText(string.Format(b.AdText.cfg(), total));
        }

        /// <summary>
        /// eventParams must be non-null, or the foreach throws. Each entry becomes its own event:
        /// if SplitIntoChunks2 returns more than one piece, each piece is sent with its zero-based
        /// index under an extra key, otherwise the pair goes alone. A value split into 3 pieces
        /// gives 3 events with indexes 0, 1 and 2.
        /// </summary>
        public static void SendEventBatch(string eventName, Dictionary<string, string> eventParams)
        {
            Queue<Dictionary<string, string>> pending = new Queue<Dictionary<string, string>>();
            foreach (KeyValuePair<string, string> pair in eventParams)
            {
                List<string> chunks = SplitIntoChunks2(pair.Value);
                if (chunks.Count > 1)
                {
                    for (int index = 0; index < chunks.Count; index++)
                    {
                        Dictionary<string, string> chunkParams = new Dictionary<string, string>
                        {
                            { pair.Key, chunks[index] },
                            { b.AdText.LhfWZU7h(), index.ToString() }
                        };
                        pending.Enqueue(chunkParams);
                    }
                }
                else
                {
                    Dictionary<string, string> singleParams = new Dictionary<string, string>
                    {
                        { pair.Key, pair.Value }
                    };
                    pending.Enqueue(singleParams);
                }
            }
            // The queue is empty only when eventParams has no entries. In that case the empty
            // dictionary is sent once through the fallback below; otherwise the original
            // dictionary itself is never sent.
            if (pending.Count > 0)
            {
                while (pending.Count > 0)
                {
                    Dictionary<string, string> next = pending.Dequeue();
                    // Events go out in the order the queue was filled: entries in dictionary
                    // enumeration order, and the pieces of one value in index order.
                    SendEventWithTrackingDefaults(eventName, next);
                }
                return;
            }
            SendEventWithTrackingDefaults(eventName, eventParams);
        }

    }
}
