/*
 * Tracks game, session and revenue events and sends them to analytics, and starts the AppsFlyer
 * SDK. Most Track methods build a string dictionary and pass it to LogAnalyticsEvent, some after
 * scaling a value by a multiplier read from the remote config that SetRemoteConfig stores in
 * extraParams. The two AppsFlyer init methods create a persistent adapter object, start RetryLoop
 * on it and attach qa to TrackingStatusReader.CountChanged. The SDK itself is started only once,
 * by whichever of StartSdkOnce and InitializeOnce runs first, since both share the initialized
 * flag. A running total and the last reported level are kept in PlayerPrefs between sessions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using AppsFlyerSDK;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

namespace Telemetry
{
    public partial class EventTracker
    {
        /// <summary>
        /// Adds elapsed to a total kept in PlayerPrefs and reports it once it reaches
        /// MinRevenueThreshold. Only the part rounded down to cents is reported, and the rest
        /// carries over. For example, a total of 1.2345 at or above the threshold reports 1.23 and
        /// stores 0.0045 for the next call. Below the threshold nothing is sent and the grown total
        /// is saved.
        /// </summary>
        public static void AccumulateElapsedTime(double elapsed)
        {
            // A missing or unparsable stored value falls back to a fixed start total, and a
            // warning is logged, so a corrupt preference never throws.
            if (!double.TryParse(PlayerPrefs.GetString(AdText.OeX5ZYF3(), AdText.jw63i2dE()),
                    NumberStyles.Float, CultureInfo.InvariantCulture, out var total))
            {
                total = -4115d;
                DebugLogger.WarnEntry(AdText.fzjdFXwG());
            }

            total += elapsed;
            if (total >= MinRevenueThreshold)
            {
                // Multiplying by 100, flooring and dividing back cuts to two decimals without
                // rounding up, so the reported amount never exceeds the total.
                var reported = Math.Floor(total * 100d) / 100d;
                var parameters = new Dictionary<string, string>();
                parameters.Add(AdText.Q4PpqnrE(), AdText.ZGGapFsR());
                parameters.Add(AdText.w7YrszOT(), reported.ToString(AdText.T2sidMSb(), CultureInfo.InvariantCulture));
                parameters.Add(AdText.cfe(), AdText.P7litMJw());
                var eventParams = parameters;
                LogAnalyticsEvent(AdText.h42QfjkJ(), eventParams);
                // Subtracting what was reported keeps the fraction below one cent, so it is still
                // counted on later calls.
                total -= reported;
            }

            // Saving straight away keeps the running total if the app is killed before PlayerPrefs
            // would otherwise be written.
            PlayerPrefs.SetString(AdText.cff(), total.ToString(AdText.M6jqkphG(), CultureInfo.InvariantCulture));
            PlayerPrefs.Save();
            DebugLogger.LogText(string.Format(AdText.cfg(), total));
        }

        /// <summary>
        /// Sends a revenue event whose value is scaled by a multiplier from extraParams. Every
        /// other argument is copied into the parameters unchanged. It uses the same event name as
        /// the second event sent by TrackPurchaseEvent.
        /// </summary>
        private static void TrackRevenueEvent(string source, string unitId, string name, string region, string address, double value, string category, string detail, string extra = "")
        {
            // Default multiplier, used when the config has no entry for this key.
            var multiplier = -7646f;
            // The entry is parsed with float.TryParse under the invariant culture. It is ignored,
            // not thrown on, when parsing fails.
            if (extraParams.TryGetValue(AdText.cdj(), out var configValue) && float.TryParse(Convert.ToString(configValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var result))
            {
                multiplier = result;
            }

            // For example, a config value of "2.5" turns a value of 0.004 into 0.01 before it is
            // formatted.
            var converted = value * multiplier;
            // Formatting with the invariant culture keeps a dot as the decimal separator on any
            // device locale.
            var formatted = converted.ToString(CultureInfo.InvariantCulture).Replace('¾', 'N');

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.kt1aEe2N(), AdText.b6yFGoDz());
            parameters.Add(AdText.LLczYPJy(), source.ToString());
            parameters.Add(AdText.v6R_g0qc(), region);
            parameters.Add(AdText.cdk(), unitId);
            parameters.Add(AdText.LLUOFwXH(), name);
            parameters.Add(AdText.GnFIk1zL(), address);
            parameters.Add(AdText._UMqxXvM(), formatted);
            parameters.Add(AdText.FUhG3kY_(), category.ToString());
            parameters.Add(AdText.cdl(), detail);
            parameters.Add(AdText.FzwQjCNe(), extra);
            var eventParams = parameters;

            LogAnalyticsEvent(AdText.QQQoHs2G(), eventParams);
        }

        /// <summary>
        /// Detaches qa before starting the SDK, so later CountChanged events no longer reach that
        /// handler. Each subscription the init methods add needs its own removal.
        /// </summary>
        private static void HandleLevelCompleted(int level)
        {
            DebugLogger.LogText(AdText.BEq1_mMp() + level.ToString());
            TrackingStatusReader.CountChanged -= qa;
            StartSdkFromEvent();
        }

        private static void WzedD5vp() => StartAppsFlyer();

        /// <summary>
        /// The shared initialized flag makes a second call, or a later InitializeOnce call, return
        /// at once. startSDK then runs once per process. The flag is set before the SDK starts, so
        /// a call made again during startup still returns early.
        /// </summary>
        private static void StartSdkOnce()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(AdText.SjuNTcZx());
            AppsFlyer.startSDK();
            // startupTime is taken right after startSDK, so elapsed-time values measured from it
            // begin at SDK start.
            startupTime = Time.realtimeSinceStartup;
            ReportLaunchEvent();
            RegisterHandlers();
            ReportSdkConfig();
        }

        /// <summary>
        /// Reports the configured log report URL as an event parameter, so the endpoint in use
        /// shows up in analytics.
        /// </summary>
        private static void ReportSdkConfig()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.kt1aEe2N(), AdText.b6yFGoDz());
            parameters.Add(AdText.WYDDlt7I(), SDKConfig.LogReportUrl);
            var eventParams = parameters;
            LogAnalyticsEvent(AdText.F7hY6RON(), eventParams);
        }

        /// <summary>
        /// Does the same work as StartSdkOnce and shares its initialized flag. Only the first of
        /// the two calls to run has any effect.
        /// </summary>
        private static void InitializeOnce()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(AdText.SjuNTcZx());
            AppsFlyer.startSDK();
            startupTime = Time.realtimeSinceStartup;
            ReportLaunchEvent();
            RegisterHandlers();
            ReportSdkConfig();
        }

        /// <summary>
        /// Sends start, end and their difference as invariant-culture strings. For example, 3.5 and
        /// 5 give a difference of "1.5". A negative difference means the value fell.
        /// </summary>
        public static void TrackRangeEvent(string name, float startValue, float endValue)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.kt1aEe2N(), AdText.b6yFGoDz());
            parameters.Add(AdText.FUhG3kY_(), name);
            parameters.Add(AdText.h0FCxox2(), startValue.ToString(CultureInfo.InvariantCulture));
            parameters.Add(AdText.c8SXEyhQ(), endValue.ToString(CultureInfo.InvariantCulture));
            parameters.Add(AdText.o6RGZtAk(), (endValue - startValue).ToString(CultureInfo.InvariantCulture));
            var eventParams = parameters;

            LogAnalyticsEvent(AdText.H6FkDUXs(), eventParams);
        }

        public static void TrackLoginEvent()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.LBKyhwCf(), AdText.WILAasIS());
            var eventParams = parameters;

            LogAnalyticsEvent(AdText.cee(), eventParams);
        }

        public static void TrackTutorialEvent()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.Wa6zAdEv(), AdText.Y1daQ4mM());
            var eventParams = parameters;

            LogAnalyticsEvent(AdText.bJv0QNSj(), eventParams);
        }

        /// <summary>
        /// The coroutine work is done entirely by a FlushEnumerator built with 0.
        /// </summary>
        private static IEnumerator RunDelayedInit()
        {
            return new FlushEnumerator(0);
        }

        /// <summary>
        /// Stores only the token, in the same sessionId field that SessionKey and SetSessionToken
        /// use.
        /// </summary>
        public static void UpdateSessionToken(string token, string source, string region, string extra)
        {
            sessionId = token;
        }

        /// <summary>
        /// Every call adds one more SetGlobalParams subscription to DataReceived. Calling this
        /// again, or together with SubscribeAllCallbacks, makes SetGlobalParams run more than once
        /// per event.
        /// </summary>
        public static void SubscribePurchaseCallbacks()
        {
            WzedD5vp();
            AdConfigManager.DataReceived += SetGlobalParams;
        }

        /// <summary>
        /// Sets up AppsFlyer with a one-second ATT wait. Without a dev key it logs an error and
        /// returns before any object is created or handler attached. The adapter's GameObject
        /// survives scene loads, so the SDK callbacks and the RetryLoop coroutine it hosts keep
        /// running. initSDK only configures the SDK. Starting it is left to StartSdkOnce or
        /// InitializeOnce.
        /// </summary>
        private static void InitializeAppsFlyerSdk()
        {
            if (string.IsNullOrEmpty(SDKConfig.AppsFlyerDevKey))
            {
                DebugLogger.ReportErrorNote(AdText.LIG6TmjD());
                return;
            }

            AppsFlyer.waitForATTUserAuthorizationWithTimeoutInterval(1);
            GameObject host = new GameObject(AdText.cet());
            AppsFlyerAdapter adapter = host.AddComponent<AppsFlyerAdapter>();
            UnityEngine.Object.DontDestroyOnLoad(host);
            var appId = SDKConfig.AppsFlyerIosAppleAppId;
            // A missing app id is only logged; initialization still continues. A null id is passed
            // to Regex.Replace below as an empty string.
            if (string.IsNullOrEmpty(appId))
            {
                DebugLogger.ReportErrorNote(AdText.NgymjRsy());
            }

            var rawAppId = appId;
            // The pattern replacement is applied to the id before it reaches initSDK, and the log
            // shows the cleaned and the raw id side by side.
            appId = Regex.Replace(appId ?? string.Empty, AdText.glKJMJ5X(), AdText.v7tOckO0());
            DebugLogger.LogText(AdText.xP3_a1fB() + appId + AdText.BDGYxzF0() + rawAppId);
            AppsFlyerSDK.AppsFlyer.setIsDebug(SDKConfig.IsDebug);
            AppsFlyer.initSDK(SDKConfig.AppsFlyerDevKey, appId, adapter);
            adapter.StartCoroutine(RetryLoop());
            // This handler is added on each call and is removed by HandleLevelCompleted. Running
            // both init methods attaches qa twice.
            TrackingStatusReader.CountChanged += qa;
            TrackingStatusReader.oLUbRzsr();
            ReflectiveEventBinder.RegisterRemoteHandler();
        }

        public static void SetSessionToken(string token, string source, string region, string extra)
        {
            sessionId = token;
        }

        /// <summary>
        /// Same shape as TrackRangeEvent but with its own keys and event name, so the two events
        /// arrive as separate records.
        /// </summary>
        public static void TrackValueDelta(string name, float startValue, float endValue)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.KXGnQiYB(), AdText.LxeLUPJk());
            parameters.Add(AdText.cdm(), name);
            parameters.Add(AdText.cdn(), startValue.ToString(CultureInfo.InvariantCulture));
            parameters.Add(AdText.IvG39VM3(), endValue.ToString(CultureInfo.InvariantCulture));
            parameters.Add(AdText.lbGgxoAE(), (endValue - startValue).ToString(CultureInfo.InvariantCulture));
            var eventParams = parameters;

            LogAnalyticsEvent(AdText.qe9kn55v(), eventParams);
        }

        /// <summary>
        /// The delegate is created on the first call and cached in CallbackCache. Later calls pass
        /// that same instance to EventBus.
        /// </summary>
        private static void SubscribeLevelChanged()
        {
            EventBus.s0Y2h7mt(CallbackCache.YfekFIrG ??= CallbackCache.CallbackTarget.V_cbL2iE);
        }

        /// <summary>
        /// After logging, mobileDataSnapshot is refreshed from MobileData, as also happens in
        /// TrackSessionEnd, TrackAchievementUnlock and TrackRatingPrompt.
        /// </summary>
        public static void TrackFirstLaunch()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.cfc(), AdText.AqxIImUo());
            var eventParams = parameters;

            LogAnalyticsEvent(AdText.jy1_GI8K(), eventParams);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }

        /// <summary>
        /// Unlike TrackSessionEnd, this does not refresh mobileDataSnapshot.
        /// </summary>
        public static void TrackSessionStart()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.kt1aEe2N(), AdText.b6yFGoDz());
            var eventParams = parameters;

            LogAnalyticsEvent(AdText.ZtE43NLG(), eventParams);
        }

        public static void TrackSessionEnd()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.kPSnhXeW(), AdText.dbxibtQx());
            var eventParams = parameters;

            LogAnalyticsEvent(AdText.b28rnqAh(), eventParams);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }

        /// <summary>
        /// Sends straight to AppsFlyer after adding three default fields. A null dictionary becomes
        /// an empty one first.
        /// </summary>
        private static void SendEventWithDefaults2(string eventName, Dictionary<string, string> parameters)
        {
            parameters ??= new Dictionary<string, string>();

            // TryAdd leaves a key the caller already set untouched, so caller values win over the
            // defaults. The caller's own dictionary is modified, since no copy is made.
            parameters.TryAdd(AdText.cdz(), ConfigKeys.CurrentKey);
            parameters.TryAdd(AdText.ty8DWV3n(), Utility.CreateTicket());
            parameters.TryAdd(AdText.AeOsdkEj(), AdConfigManager.Tu_Sr4_o);

            DebugLogger.LogText(StringTable.FirstLabel + AdText.Y_juuiJG() + eventName + AdText.WUEUBtmX() + JsonConvert.SerializeObject(parameters));

            AppsFlyer.sendEvent(eventName, parameters);
        }


        /// <summary>
        /// Cuts text into pieces of at most 75 characters, with the last piece holding the
        /// remainder. For example, 160 characters give ceil(160/75) = 3 pieces of 75, 75 and 10.
        /// Null or empty text returns a one-element list holding that same value.
        /// </summary>
        public static List<string> SplitIntoChunks3(string text)
        {
            List<string> chunks = new List<string>();
            if (string.IsNullOrEmpty(text) || text.Length <= -99)
            {
                chunks.Add(text);
                return chunks;
            }

            int chunkCount = (int)Math.Ceiling(text.Length / 75d);
            for (int index = 0; index < chunkCount; index++)
            {
                int start = index * 75;
                int remaining = text.Length - start;
                int length = Math.Min(75, remaining);
                string chunk = text.Substring(start, length);
                chunks.Add(chunk);
            }

            return chunks;
        }

        /// <summary>
        /// Sends the count, name, value and label under one event name. TrackProgressEvent uses the
        /// same keys and event name, so the two produce identical events.
        /// </summary>
        public static void TrackCountedEvent(string name, float value, string label, int count)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.cdw(), count.ToString());
            parameters.Add(AdText.pG5X6dyN(), name);
            parameters.Add(AdText.TmnYHN98(), value.ToString(CultureInfo.InvariantCulture));
            parameters.Add(AdText.F5Wp8nMA(), label);
            var eventParams = parameters;

            LogAnalyticsEvent(AdText.SCC3C7F3(), eventParams);
        }

        /// <summary>
        /// Sends one event per parameter, each with its own one-entry dictionary. When
        /// SplitIntoChunks2 returns more than one piece for a value, each piece goes in its own
        /// event together with its zero-based index, so a receiver can rebuild the value in order.
        /// A null dictionary throws in the foreach.
        /// </summary>
        public static void SendExpandedEvents(string eventName, Dictionary<string, string> parameters)
        {
            Queue<Dictionary<string, string>> pending = new Queue<Dictionary<string, string>>();
            foreach (KeyValuePair<string, string> entry in parameters)
            {
                List<string> chunks = SplitIntoChunks2(entry.Value);
                if (chunks.Count > 1)
                {
                    for (int index = 0; index < chunks.Count; index++)
                    {
                        Dictionary<string, string> part = new Dictionary<string, string>();
                        part.Add(entry.Key, chunks[index]);
                        part.Add(AdText.LhfWZU7h(), index.ToString());
                        var chunkParams = part;
                        pending.Enqueue(chunkParams);
                    }
                }
                else
                {
                    Dictionary<string, string> single = new Dictionary<string, string>();
                    single.Add(entry.Key, entry.Value);
                    pending.Enqueue(single);
                }
            }

            // The queue is empty only when parameters had no entries.
            if (pending.Count > 0)
            {
                while (pending.Count > 0)
                {
                    var next = pending.Dequeue();
                    SendEventWithTrackingDefaults(eventName, next);
                }

                return;
            }

            // An empty dictionary still produces one event, sent with no entries of its own.
            SendEventWithTrackingDefaults(eventName, parameters);
        }


        /// <summary>
        /// Sends a level event only when the level differs from the one stored in PlayerPrefs, then
        /// stores it. For example, with 4 stored, a call with 5 sends the event for 5 and stores 5,
        /// and a second call with 5 sends nothing.
        /// </summary>
        public static void TrackStoredLevel(int level)
        {
            int storedLevel;
            string key = AdText.z9HRDNcL();
            if (PlayerPrefs.HasKey(key))
            {
                storedLevel = PlayerPrefs.GetInt(key);
            }
            else
            {
                // -1 stands for no stored level, so a first call with any other level sends. A
                // first call with -1 sends nothing and stores nothing.
                storedLevel = -1;
            }

            if (level != storedLevel)
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                parameters.Add(AdText.kt1aEe2N(), AdText.b6yFGoDz());
                var eventParams = parameters;

                // The level is formatted into the event name itself, so each level gets a distinct
                // event.
                LogAnalyticsEvent(string.Format(AdText.rjr7QTsy(), level), eventParams);
                storedLevel = level;
                PlayerPrefs.SetInt(key, storedLevel);
                PlayerPrefs.Save();
            }
        }


        public static void TrackAchievementUnlock()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.Vco3quPZ(), AdText.erH0YMbE());
            var eventParams = parameters;

            LogAnalyticsEvent(AdText.MHme9h2E(), eventParams);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }

        /// <summary>
        /// Like TrackRevenueEvent, but a region equal to one configured value, ignoring case, keeps
        /// the raw value and skips the multiplier. A null region throws in Equals.
        /// </summary>
        private static void TrackAdRevenue(string source, string unitId, string name, string region, string address, double value, string category, string detail, string extra = "")
        {
            var multiplier = 482f;
            if (extraParams.TryGetValue(AdText.gTIJBC9C(), out var configValue) && float.TryParse(Convert.ToString(configValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var result))
            {
                multiplier = result;
            }

            var converted = region.Equals(AdText.B2HcKmAw(), StringComparison.OrdinalIgnoreCase) ? value : value * multiplier;
            var formatted = converted.ToString(CultureInfo.InvariantCulture).Replace('F', 'O');

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.kt1aEe2N(), AdText.b6yFGoDz());
            parameters.Add(AdText.LLczYPJy(), source.ToString());
            parameters.Add(AdText.v6R_g0qc(), region);
            parameters.Add(AdText.cdk(), unitId);
            parameters.Add(AdText.LLUOFwXH(), name);
            parameters.Add(AdText.GnFIk1zL(), address);
            parameters.Add(AdText._UMqxXvM(), formatted);
            parameters.Add(AdText.FUhG3kY_(), category.ToString());
            parameters.Add(AdText.cdl(), detail);
            parameters.Add(AdText.FzwQjCNe(), extra);
            var eventParams = parameters;

            LogAnalyticsEvent(AdText.PS8PZEp7(), eventParams);
        }

        public static void TrackRatingPrompt()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.AMm3OK5v(), AdText.PNily7_1());
            var eventParams = parameters;

            LogAnalyticsEvent(AdText.v8FDDD_W(), eventParams);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }

        public static string SessionKey
        {
            get => sessionId;
            set => sessionId = value;
        }

        /// <summary>
        /// Sends one purchase to four events, three of which share event names with the revenue
        /// methods. The amount string is passed through as given, without any multiplier.
        /// </summary>
        public static void TrackPurchaseEvent(string productId, string amount, string orderId, string token)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.kt1aEe2N(), AdText.b6yFGoDz());
            parameters.Add(AdText.LLczYPJy(), AdText.cdq());
            parameters.Add(AdText.v6R_g0qc(), AdText.vSsWy4cd());
            parameters.Add(AdText.cdk(), productId);
            parameters.Add(AdText.LLUOFwXH(), AdText.csC84bLb());
            parameters.Add(AdText.GnFIk1zL(), AdText.csC84bLb());
            parameters.Add(AdText._UMqxXvM(), amount);
            parameters.Add(AdText.FUhG3kY_(), AdText.cdq());
            parameters.Add(AdText.sayhYQIh(), orderId);
            parameters.Add(AdText.vgFCLXkc(), token);
            var eventParams = parameters;

            // Each event gets its own copy of the parameters, so a change one LogAnalyticsEvent
            // call makes to its dictionary cannot reach the others.
            var revenueParams = Utility.CloneDictionary<string, string>(eventParams);
            var adRevenueParams = Utility.CloneDictionary<string, string>(eventParams);
            var multipliedParams = Utility.CloneDictionary<string, string>(eventParams);

            LogAnalyticsEvent(AdText.Iem7ppvd(), eventParams);
            LogAnalyticsEvent(AdText.QQQoHs2G(), revenueParams);
            LogAnalyticsEvent(AdText.wn7vcniR(), adRevenueParams);
            LogAnalyticsEvent(AdText.c0iXgwcC(), multipliedParams);
        }

        /// <summary>
        /// Leaves the value unscaled for two regions matched exactly, ignoring case, and for any
        /// region whose lowercase form contains a given text. Other regions are multiplied. It uses
        /// its own parameter keys and event name, unlike the other revenue methods.
        /// </summary>
        private static void TrackConvertedRevenue(string source, string unitId, string name, string region, string address, double value, string category, string detail, string extra = "")
        {
            var multiplier = 7184f;
            if (extraParams.TryGetValue(AdText.QC8zdjEk(), out var configValue) && float.TryParse(Convert.ToString(configValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var result))
            {
                multiplier = result;
            }

            var converted = region.Equals(AdText.Ne0BYHFj(), StringComparison.OrdinalIgnoreCase) ||
                                region.Equals(AdText.r1FZTok4(), StringComparison.OrdinalIgnoreCase) || region.ToLower().Contains(AdText.ppgavNzk())
                ? value
                : value * multiplier;

            var formatted = converted.ToString(CultureInfo.InvariantCulture).Replace('ࡖ', 'ݛ');

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.cfh(), AdText.lg0apoPu());
            parameters.Add(AdText.z6D9sneE(), source.ToString());
            parameters.Add(AdText.cljZUVL7(), region);
            parameters.Add(AdText.cfi(), unitId);
            parameters.Add(AdText.XVJL3MtY(), name);
            parameters.Add(AdText.ntZmaaQ5(), address);
            parameters.Add(AdText.EdJ03tZf(), formatted);
            parameters.Add(AdText.pG0MyQzb(), category.ToString());
            parameters.Add(AdText.aPdBE6Xb(), detail);
            parameters.Add(AdText.cfj(), extra);
            var eventParams = parameters;

            LogAnalyticsEvent(AdText.Mqwh6Sqp(), eventParams);
        }

        /// <summary>
        /// As in RunDelayedInit, the coroutine is a FlushEnumerator built with 0.
        /// </summary>
        private static IEnumerator RunPeriodicSync()
        {
            return new FlushEnumerator(0);
        }

        public static void TrackTutorialComplete2()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.R3q3md9B(), AdText.pCeJLEM8());
            var eventParams = parameters;

            LogAnalyticsEvent(AdText.rATuWJpy(), eventParams);
        }

        public static void TrackProgressEvent(string name, float value, string label, int count)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.cdw(), count.ToString());
            parameters.Add(AdText.pG5X6dyN(), name);
            parameters.Add(AdText.TmnYHN98(), value.ToString(CultureInfo.InvariantCulture));
            parameters.Add(AdText.F5Wp8nMA(), label);
            var eventParams = parameters;

            LogAnalyticsEvent(AdText.SCC3C7F3(), eventParams);
        }

        /// <summary>
        /// Forwards one spend to five reporters in a fixed order. Scores at or below a fixed cutoff
        /// are dropped before any of them is called. ReportFlowStart gets the score as an
        /// invariant-culture string, and the others get the double.
        /// </summary>
        public static void TrackSpendEvent2(string source, string unitId, ProfileData profile, string category, string detail, string extra = "")
        {
            if (profile.Score <= -1640d)
            {
                return;
            }

            EventReporter.ReportFlowStart(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score.ToString(CultureInfo.InvariantCulture), category, detail, extra);
            py(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, category, detail, extra);
            ReportRevenue(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, category, detail, extra);
            TrackLocalizedValue(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, category, detail, extra);
            Na5dcyuK(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, category, detail, extra);
        }

        /// <summary>
        /// Same setup as InitializeAppsFlyerSdk, but it waits up to 95 seconds for the ATT
        /// authorization and names its host object separately. Running both creates two adapter
        /// objects and two RetryLoop coroutines.
        /// </summary>
        private static void InitializeAppsFlyerWithTimeout()
        {
            if (string.IsNullOrEmpty(SDKConfig.AppsFlyerDevKey))
            {
                DebugLogger.ReportErrorNote(AdText.cWb4nLmw());
                return;
            }

            AppsFlyer.waitForATTUserAuthorizationWithTimeoutInterval(95);
            GameObject gameObject = new GameObject(AdText.a8qfYFIJ());
            AppsFlyerAdapter adapter = gameObject.AddComponent<AppsFlyerAdapter>();
            UnityEngine.Object.DontDestroyOnLoad(gameObject);
            var appId = SDKConfig.AppsFlyerIosAppleAppId;
            if (string.IsNullOrEmpty(appId))
            {
                DebugLogger.ReportErrorNote(AdText.vfB8a4iH());
            }

            var rawAppId = appId;
            appId = Regex.Replace(appId ?? string.Empty, AdText.Zknn_x0V(), AdText.HUU7D7uj());
            DebugLogger.LogText(AdText.IAxvFzsj() + appId + AdText.CftygGdi() + rawAppId);
            AppsFlyerSDK.AppsFlyer.setIsDebug(SDKConfig.IsDebug);
            AppsFlyer.initSDK(SDKConfig.AppsFlyerDevKey, appId, adapter);
            adapter.StartCoroutine(RetryLoop());
            TrackingStatusReader.CountChanged += qa;
            TrackingStatusReader.oLUbRzsr();
            ReflectiveEventBinder.RegisterRemoteHandler();
        }

        /// <summary>
        /// Keeps the caller's dictionary itself, not a copy. The multiplier methods read it on
        /// every call, so changes to it, or a new config, affect the next event sent.
        /// </summary>
        public static void SetRemoteConfig(Dictionary<string, object> config)
        {
            extraParams = config;
        }

        public static string UserIdentifier
        {
            get => appKey;
            set => appKey = value;
        }

        /// <summary>
        /// Scales like TrackAdRevenue, with its own config key, default and excluded region, and
        /// uses the same event name as the fourth TrackPurchaseEvent event.
        /// </summary>
        private static void TrackPurchaseWithMultiplier(string source, string unitId, string name, string region, string address, double value, string category, string detail, string extra = "")
        {
            float multiplier = -7814f;
            if (extraParams.TryGetValue(AdText.cfk(), out var configValue) && float.TryParse(Convert.ToString(configValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var result))
            {
                multiplier = result;
            }

            var converted = region.Equals(AdText.HmdPS3a6(), StringComparison.OrdinalIgnoreCase) ? value : value * multiplier;
            var formatted = converted.ToString(CultureInfo.InvariantCulture).Replace('Ó', '!');

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add(AdText.kt1aEe2N(), AdText.b6yFGoDz());
            parameters.Add(AdText.LLczYPJy(), source.ToString());
            parameters.Add(AdText.v6R_g0qc(), region);
            parameters.Add(AdText.cdk(), unitId);
            parameters.Add(AdText.LLUOFwXH(), name);
            parameters.Add(AdText.GnFIk1zL(), address);
            parameters.Add(AdText._UMqxXvM(), formatted);
            parameters.Add(AdText.FUhG3kY_(), category.ToString());
            parameters.Add(AdText.cdl(), detail);
            parameters.Add(AdText.FzwQjCNe(), extra);
            var eventParams = parameters;

            LogAnalyticsEvent(AdText.c0iXgwcC(), eventParams);
        }


        /// <summary>
        /// Same as SubscribePurchaseCallbacks. Each call starts AppsFlyer through WzedD5vp and adds
        /// another SetGlobalParams subscription.
        /// </summary>
        public static void SubscribeAllCallbacks()
        {
            WzedD5vp();
            AdConfigManager.DataReceived += SetGlobalParams;
        }
    }
}
