/*
 * Copies settings from configuration dictionaries into shared SDK settings and then starts the ad
 * SDK, giving the caller a rewarded ad object and an interstitial ad object once the SDK reports
 * success. The Apply methods must run before an Initialize method, because initialization reads
 * IsDebugMode, the allowed-channel list and the SDKConfig values they set. The Initialize methods
 * share static state: isInitialized blocks a second start, pendingCallback holds the caller's
 * delegate until the listener delivers and clears it, and initStartTime feeds the elapsed-time
 * report. The Format helpers divide a number by 1000 and print it in invariant culture, or return
 * a fixed string when the input equals the 9998 sentinel.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AnyThinkAds.Api;
using UnityEngine;

namespace Telemetry {
    public class TopOnAdapter {
        /// <summary>
        /// Receives the SDK's init result. An instance is created in each Initialize method and
        /// passed to ATSDKAPI.initSDK.
        /// </summary>
        private class TopOnInitListener : ATSDKInitListener {
            public void initSuccess() {
                DebugLogger.LogText($"{b.AdText.Nze0ACzi()}");
                // Both ad wrappers get this same record, which carries both unit ids: the
                // interstitial id in Description and the video id in Source.
                ReportRecord loadConfig = new ReportRecord {
                    Description = SDKConfig.ToponInterUnitId,
                    Source = SDKConfig.ToponVideoUnitId,
                };
                RewardInfo rewardedAd = new RewardInfo();
                rewardedAd.nqtxx6zk(loadConfig);
                // The handler captures the wrapper, so each time the event fires, the wrapper's
                // current mtIgJLxD result goes to ReportAdEvent.
                rewardedAd.zoghWVwq += () => ReportAdEvent(rewardedAd.mtIgJLxD());
                InterstitialAdWrapper interstitialAd = new InterstitialAdWrapper();
                interstitialAd.nqtxx6zk(loadConfig);
                interstitialAd.Ef6NopCg += () => ReportAdEvent(interstitialAd.mtIgJLxD());
                // The null-conditional call skips delivery when no delegate is stored. Clearing
                // the field afterwards means a later success callback still builds wrappers but
                // hands them to no one.
                pendingCallback?.Invoke(rewardedAd, interstitialAd);
                pendingCallback = null;
                // Elapsed time is the span from initStartTime, set by the Initialize method that
                // started the SDK, to the current realtime clock.
                EventTracker.SendProgressEvent(Lf972Raw.ClientVersion, initStartTime, Time.realtimeSinceStartup);
            }

            /// <summary>
            /// A failure is only logged. isInitialized stays true and pendingCallback keeps its
            /// delegate, so later Initialize calls return early and the delegate is never invoked.
            /// </summary>
            public void initFail(string message) {
                DebugLogger.ReportErrorNote($"{b.AdText.jRFfmJaO()}{message}");
            }
        }

        /// <summary>
        /// Realtime clock reading taken when initialization starts. It is read back in initSuccess.
        /// </summary>
        static float initStartTime;
        /// <summary>
        /// Delegate saved by an Initialize method and consumed once in initSuccess.
        /// </summary>
        static System.Action<RewardInfo, InterstitialAdWrapper> pendingCallback;

        /// <summary>
        /// Returns the fixed string only on an exact match with the sentinel. Any other value is
        /// divided by 1000, so 2500 gives "2.5" and 9998.5 gives "9.9985".
        /// </summary>
        public static string FormatPrice(double value) {
            if (value.Equals(NoValue)) {
                return b.AdText.KjO9p7LK();
            }
            return MillisToSeconds(value).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Plain division by 1136. For example, 2272 returns 2 and 0 returns 0.
        /// </summary>
        public static double DivideByRateOne(double value) {
            return value / 1136.0d;
        }
        /// <summary>
        /// Division by -4512, so the sign flips. For example, 9024 returns -2.
        /// </summary>
        public static double DivideByNegativeRateOne(double value) {
            return value / -4512.0d;
        }
        /// <summary>
        /// Each key is optional, and a missing key leaves the earlier value in place. Empty id
        /// strings are ignored, so an id cannot be cleared from here. The steps run in a fixed
        /// order, and later keys are handled even when earlier ones are absent or invalid.
        /// </summary>
        public static void ApplyRemoteConfig(Dictionary<string, object> config) {
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.qumWJ5gl(), out object appIdValue)) {
                string appId = appIdValue.ToString();
                if (!string.IsNullOrEmpty(appId)) {
                    SDKConfig.Instance.toponAppId = appId;
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.ErLVIM4k(), out object appKeyValue)) {
                string appKey = appKeyValue.ToString();
                if (!string.IsNullOrEmpty(appKey)) {
                    SDKConfig.Instance.toponAppkey = appKey;
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.ICTjtKjV(), out object videoUnitValue)) {
                string videoUnitId = videoUnitValue.ToString();
                if (!string.IsNullOrEmpty(videoUnitId)) {
                    SDKConfig.Instance.toponVideoUnitId = videoUnitId;
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.W_01hoET(), out object interUnitValue)) {
                string interUnitId = interUnitValue.ToString();
                if (!string.IsNullOrEmpty(interUnitId)) {
                    SDKConfig.Instance.toponInterUnitId = interUnitId;
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.liThfezZ(), out object capValue)) {
                string capText = capValue.ToString();
                // The cap is stored under ClientVersion and ContentType joined into one key. Text
                // that does not parse as an int, such as "5.0", is logged and the cap is left
                // unchanged.
                if (int.TryParse(capText, out int cap)) {
                    DailyQuotaStore.SetCap($"{Lf972Raw.ClientVersion}{Lf972Raw.ContentType}", cap);
                } else {
                    DebugLogger.LogText($"{b.AdText.PekhMBx8()}{capText}");
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.SSsEQ83_(), out object enabledValue)) {
                // Any value other than an exact, case-sensitive match with the comparison string
                // sets the flag to false. That blocks every Initialize method.
                IsDebugMode = enabledValue.ToString().Equals(b.AdText.b6yFGoDz());
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.bze(), out object channelsValue)) {
                // The parsed list replaces the old one entirely. After the Replace step, the text
                // "a;b，A" splits on ASCII or full-width commas and semicolons, drops empty pieces,
                // upper-cases and removes duplicates, which leaves ["A","B"]. If nothing remains,
                // all channels are allowed.
                allowedChannels = channelsValue.ToString().Replace(b.AdText.iG_Rh4k_(), b.AdText.csC84bLb())
                                   .Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries)
                                   .Select(channel => channel.ToUpper())
                                   .Distinct().ToList();
            }
        }
        /// <summary>
        /// An empty list means no restriction. Otherwise the external token is upper-cased and
        /// matched against the list, which was also upper-cased, so "ab" matches an entry "AB".
        /// Each branch logs its decision before returning.
        /// </summary>
        static bool IsChannelAllowed() {
            string token = MobileData.ExternalTokenG;
            if (allowedChannels is { Count: 0 }) {
                DebugLogger.LogText(b.AdText.ypHVxPqO());
                return true;
            }
            string channel = token.ToUpper();
            if (allowedChannels.Contains(channel)) {
                DebugLogger.LogText($"{b.AdText.daj()}{channel}{b.AdText.fFFk9fmY()}");
                return true;
            }
            DebugLogger.LogText($"{b.AdText.daj()}{channel}{b.AdText.fCYSDcMC()}");
            return false;
        }
        /// <summary>
        /// Starts empty, so every channel is allowed until configuration supplies a list.
        /// </summary>
        static List<string> allowedChannels = new List<string>();
        /// <summary>
        /// Returns the same 9998 sentinel as NoValue and the other sentinel getters.
        /// </summary>
        public static double GetNoValueMarker() {
            return noValueSentinel;
        }
        /// <summary>
        /// Same as FormatPrice except for the string returned for the sentinel.
        /// </summary>
        public static string FormatRevenue(double value) {
            if (value.Equals(NoValue)) {
                return b.AdText.dal();
            }
            return MillisToSeconds(value).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Runs the same steps in the same order as ApplyRemoteConfig, writing the same SDKConfig
        /// fields, cap key, flag and channel list.
        /// </summary>
        public static void ApplyInitConfig(Dictionary<string, object> config) {
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.qumWJ5gl(), out object appIdValue)) {
                string appId = appIdValue.ToString();
                if (!string.IsNullOrEmpty(appId)) {
                    SDKConfig.Instance.toponAppId = appId;
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.ErLVIM4k(), out object appKeyValue)) {
                string appKey = appKeyValue.ToString();
                if (!string.IsNullOrEmpty(appKey)) {
                    SDKConfig.Instance.toponAppkey = appKey;
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.ICTjtKjV(), out object videoUnitValue)) {
                string videoUnitId = videoUnitValue.ToString();
                if (!string.IsNullOrEmpty(videoUnitId)) {
                    SDKConfig.Instance.toponVideoUnitId = videoUnitId;
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.W_01hoET(), out object interUnitValue)) {
                string interUnitId = interUnitValue.ToString();
                if (!string.IsNullOrEmpty(interUnitId)) {
                    SDKConfig.Instance.toponInterUnitId = interUnitId;
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.liThfezZ(), out object capValue)) {
                string capText = capValue.ToString();
                if (int.TryParse(capText, out int cap)) {
                    DailyQuotaStore.SetCap($"{Lf972Raw.ClientVersion}{Lf972Raw.ContentType}", cap);
                } else {
                    DebugLogger.LogText($"{b.AdText.PekhMBx8()}{capText}");
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.SSsEQ83_(), out object enabledValue)) {
                IsDebugMode = enabledValue.ToString().Equals(b.AdText.b6yFGoDz());
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.bze(), out object channelsValue)) {
                allowedChannels = channelsValue.ToString().Replace(b.AdText.iG_Rh4k_(), b.AdText.csC84bLb())
                                   .Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries)
                                   .Select(channel => channel.ToUpper())
                                   .Distinct().ToList();
            }
        }
        /// <summary>
        /// Defaults to true, so initialization is allowed unless configuration sets the flag to
        /// false.
        /// </summary>
        static bool isDebugMode = true;
        /// <summary>
        /// Set once an Initialize method passes its checks. Nothing in this class resets it.
        /// </summary>
        static bool isInitialized = false;
        public static bool GetDebugModeFlag() {
            return isDebugMode;
        }
        /// <summary>
        /// Converts through MillisToSeconds, so 1500 gives "1.5". The sentinel input 9998 gives the
        /// fixed string instead of "9.998".
        /// </summary>
        public static string FormatSeconds(double milliseconds) {
            if (milliseconds.Equals(NoValue)) {
                return b.AdText.a0McegvN();
            }
            return MillisToSeconds(milliseconds).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Shared by every Format method. Division by 1000 turns 250 into 0.25.
        /// </summary>
        public static double MillisToSeconds(double value) {
            return value / 1000.0d;
        }
        /// <summary>
        /// Same steps and targets as ApplyRemoteConfig.
        /// </summary>
        public static void ApplyDebugConfig(Dictionary<string, object> config) {
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.qumWJ5gl(), out object appIdValue)) {
                string appId = appIdValue.ToString();
                if (!string.IsNullOrEmpty(appId)) {
                    SDKConfig.Instance.toponAppId = appId;
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.ErLVIM4k(), out object appKeyValue)) {
                string appKey = appKeyValue.ToString();
                if (!string.IsNullOrEmpty(appKey)) {
                    SDKConfig.Instance.toponAppkey = appKey;
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.ICTjtKjV(), out object videoUnitValue)) {
                string videoUnitId = videoUnitValue.ToString();
                if (!string.IsNullOrEmpty(videoUnitId)) {
                    SDKConfig.Instance.toponVideoUnitId = videoUnitId;
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.W_01hoET(), out object interUnitValue)) {
                string interUnitId = interUnitValue.ToString();
                if (!string.IsNullOrEmpty(interUnitId)) {
                    SDKConfig.Instance.toponInterUnitId = interUnitId;
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.liThfezZ(), out object capValue)) {
                string capText = capValue.ToString();
                if (int.TryParse(capText, out int cap)) {
                    DailyQuotaStore.SetCap($"{Lf972Raw.ClientVersion}{Lf972Raw.ContentType}", cap);
                } else {
                    DebugLogger.LogText($"{b.AdText.PekhMBx8()}{capText}");
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.SSsEQ83_(), out object enabledValue)) {
                IsDebugMode = enabledValue.ToString().Equals(b.AdText.b6yFGoDz());
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.bze(), out object channelsValue)) {
                allowedChannels = channelsValue.ToString().Replace(b.AdText.iG_Rh4k_(), b.AdText.csC84bLb())
                                   .Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries)
                                   .Select(channel => channel.ToUpper())
                                   .Distinct().ToList();
            }
        }
        /// <summary>
        /// Another accessor for the 9998 sentinel.
        /// </summary>
        public static double GetNoValueSentinel() {
            return noValueSentinel;
        }
        /// <summary>
        /// Division by -352. For example, 704 returns -2.
        /// </summary>
        public static double DivideByNegativeRateTwo(double value) {
            return value / -352.0d;
        }
        /// <summary>
        /// Same conversion and sentinel string as FormatSeconds.
        /// </summary>
        public static string FormatDuration(double milliseconds) {
            if (milliseconds.Equals(NoValue)) {
                return b.AdText.a0McegvN();
            }
            return MillisToSeconds(milliseconds).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Checks run in order: already initialized, IsDebugMode false (logged with its value),
        /// then channel not allowed. Any early return leaves onReady unsaved. Only a call that
        /// passes all three stores the delegate and starts the SDK.
        /// </summary>
        public static void InitializeSdk(System.Action<RewardInfo, InterstitialAdWrapper> onReady) {
            if (isInitialized) {
                DebugLogger.WarnEntry(b.AdText.pNeNxmN3());
                return;
            }
            if (!IsDebugMode) {
                DebugLogger.WarnEntry(string.Format(b.AdText.H58eJD64(), IsDebugMode));
                return;
            }
            if (!IsChannelAllowed()) {
                DebugLogger.WarnEntry(b.AdText.ZUYDGUQj());
                return;
            }
            // The flag is set before the SDK call, so a second call made while the SDK is still
            // starting is rejected rather than starting it again.
            isInitialized = true;
            pendingCallback = onReady;
            DebugLogger.LogText($"{b.AdText.dam()}{SDKConfig.ToponAppId}");
            // SDK log output follows SDKConfig.IsDebug, which is separate from the IsDebugMode
            // flag checked above.
            ATSDKAPI.setLogDebug(SDKConfig.IsDebug);
            ATSDKAPI.initSDK(SDKConfig.ToponAppId, SDKConfig.ToponAppkey, new TopOnInitListener());
            // The start time is read after initSDK returns.
            initStartTime = Time.realtimeSinceStartup;
        }
        public static string FormatEcpm(double value) {
            if (value.Equals(NoValue)) {
                return b.AdText.KjO9p7LK();
            }
            return MillisToSeconds(value).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Same guards and steps as InitializeSdk. It is not asynchronous beyond the SDK's own
        /// callback.
        /// </summary>
        public static void InitializeSdkAsync(System.Action<RewardInfo, InterstitialAdWrapper> onReady) {
            if (isInitialized) {
                DebugLogger.WarnEntry(b.AdText.pNeNxmN3());
                return;
            }
            if (!IsDebugMode) {
                DebugLogger.WarnEntry(string.Format(b.AdText.H58eJD64(), IsDebugMode));
                return;
            }
            if (!IsChannelAllowed()) {
                DebugLogger.WarnEntry(b.AdText.ZUYDGUQj());
                return;
            }
            isInitialized = true;
            pendingCallback = onReady;
            DebugLogger.LogText($"{b.AdText.dam()}{SDKConfig.ToponAppId}");
            ATSDKAPI.setLogDebug(SDKConfig.IsDebug);
            ATSDKAPI.initSDK(SDKConfig.ToponAppId, SDKConfig.ToponAppkey, new TopOnInitListener());
            initStartTime = Time.realtimeSinceStartup;
        }
        /// <summary>
        /// Value treated as "no value" by every Format method and returned by NoValue and the
        /// getters.
        /// </summary>
        static readonly double noValueSentinel = 9998.0d;
        /// <summary>
        /// Same guards and steps as InitializeSdk.
        /// </summary>
        public static void InitializeSdkSafe(System.Action<RewardInfo, InterstitialAdWrapper> onReady) {
            if (isInitialized) {
                DebugLogger.WarnEntry(b.AdText.pNeNxmN3());
                return;
            }
            if (!IsDebugMode) {
                DebugLogger.WarnEntry(string.Format(b.AdText.H58eJD64(), IsDebugMode));
                return;
            }
            if (!IsChannelAllowed()) {
                DebugLogger.WarnEntry(b.AdText.ZUYDGUQj());
                return;
            }
            isInitialized = true;
            pendingCallback = onReady;
            DebugLogger.LogText($"{b.AdText.dam()}{SDKConfig.ToponAppId}");
            ATSDKAPI.setLogDebug(SDKConfig.IsDebug);
            ATSDKAPI.initSDK(SDKConfig.ToponAppId, SDKConfig.ToponAppkey, new TopOnInitListener());
            initStartTime = Time.realtimeSinceStartup;
        }
        /// <summary>
        /// Same conversion and sentinel string as FormatPrice.
        /// </summary>
        public static string FormatCpm(double value) {
            if (value.Equals(NoValue)) {
                return b.AdText.KjO9p7LK();
            }
            return MillisToSeconds(value).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Used by both ad wrappers' event handlers to pass their records to AdEventTracker.
        /// </summary>
        static void ReportAdEvent(RecordData record) {
            AdEventTracker.IYWbRKNh(record);
        }
        /// <summary>
        /// Also divides by 1000, so 500 gives "0.5". It has its own sentinel string.
        /// </summary>
        public static string FormatRatio(double value) {
            if (value.Equals(NoValue)) {
                return b.AdText.lI6utdaB();
            }
            return MillisToSeconds(value).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Same guards and steps as InitializeSdk.
        /// </summary>
        public static void InitializeSdkWithCallback(System.Action<RewardInfo, InterstitialAdWrapper> onReady) {
            if (isInitialized) {
                DebugLogger.WarnEntry(b.AdText.pNeNxmN3());
                return;
            }
            if (!IsDebugMode) {
                DebugLogger.WarnEntry(string.Format(b.AdText.H58eJD64(), IsDebugMode));
                return;
            }
            if (!IsChannelAllowed()) {
                DebugLogger.WarnEntry(b.AdText.ZUYDGUQj());
                return;
            }
            isInitialized = true;
            pendingCallback = onReady;
            DebugLogger.LogText($"{b.AdText.dam()}{SDKConfig.ToponAppId}");
            ATSDKAPI.setLogDebug(SDKConfig.IsDebug);
            ATSDKAPI.initSDK(SDKConfig.ToponAppId, SDKConfig.ToponAppkey, new TopOnInitListener());
            initStartTime = Time.realtimeSinceStartup;
        }
        public static double GetNoValueConstant() {
            return noValueSentinel;
        }
        /// <summary>
        /// The Format methods compare against this property with exact double equality.
        /// </summary>
        public static double NoValue => noValueSentinel;

        /// <summary>
        /// Backed by isDebugMode. The Apply methods write it and the Initialize methods require it
        /// to be true.
        /// </summary>
        public static bool IsDebugMode {
            get => isDebugMode;
            set => isDebugMode = value;
        }

        /// <summary>
        /// Same steps and targets as ApplyRemoteConfig.
        /// </summary>
        public static void ApplyAdConfig(Dictionary<string, object> config) {
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.qumWJ5gl(), out object appIdValue)) {
                string appId = appIdValue.ToString();
                if (!string.IsNullOrEmpty(appId)) {
                    SDKConfig.Instance.toponAppId = appId;
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.ErLVIM4k(), out object appKeyValue)) {
                string appKey = appKeyValue.ToString();
                if (!string.IsNullOrEmpty(appKey)) {
                    SDKConfig.Instance.toponAppkey = appKey;
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.ICTjtKjV(), out object videoUnitValue)) {
                string videoUnitId = videoUnitValue.ToString();
                if (!string.IsNullOrEmpty(videoUnitId)) {
                    SDKConfig.Instance.toponVideoUnitId = videoUnitId;
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.W_01hoET(), out object interUnitValue)) {
                string interUnitId = interUnitValue.ToString();
                if (!string.IsNullOrEmpty(interUnitId)) {
                    SDKConfig.Instance.toponInterUnitId = interUnitId;
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.liThfezZ(), out object capValue)) {
                string capText = capValue.ToString();
                if (int.TryParse(capText, out int cap)) {
                    DailyQuotaStore.SetCap($"{Lf972Raw.ClientVersion}{Lf972Raw.ContentType}", cap);
                } else {
                    DebugLogger.LogText($"{b.AdText.PekhMBx8()}{capText}");
                }
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.SSsEQ83_(), out object enabledValue)) {
                IsDebugMode = enabledValue.ToString().Equals(b.AdText.b6yFGoDz());
            }
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.bze(), out object channelsValue)) {
                allowedChannels = channelsValue.ToString().Replace(b.AdText.iG_Rh4k_(), b.AdText.csC84bLb())
                                   .Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries)
                                   .Select(channel => channel.ToUpper())
                                   .Distinct().ToList();
            }
        }
        /// <summary>
        /// Divides by 1000 like the other helpers. FormatByteCount shares its sentinel string.
        /// </summary>
        public static string FormatSize(double value) {
            if (value.Equals(NoValue)) {
                return b.AdText.ulvkFi3v();
            }
            return MillisToSeconds(value).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Same result as FormatPrice for every input.
        /// </summary>
        public static string FormatBid(double value) {
            if (value.Equals(NoValue)) {
                return b.AdText.KjO9p7LK();
            }
            return MillisToSeconds(value).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Same conversion and sentinel string as FormatSeconds. 120 gives "0.12".
        /// </summary>
        public static string FormatLatency(double milliseconds) {
            if (milliseconds.Equals(NoValue)) {
                return b.AdText.a0McegvN();
            }
            return MillisToSeconds(milliseconds).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Same conversion and sentinel string as FormatSeconds.
        /// </summary>
        public static string FormatTimeout(double milliseconds) {
            if (milliseconds.Equals(NoValue)) {
                return b.AdText.a0McegvN();
            }
            return MillisToSeconds(milliseconds).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Same conversion and sentinel string as FormatSeconds.
        /// </summary>
        public static string FormatElapsed(double milliseconds) {
            if (milliseconds.Equals(NoValue)) {
                return b.AdText.a0McegvN();
            }
            return MillisToSeconds(milliseconds).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Returns the 9998 sentinel.
        /// </summary>
        public static double GetNoValueLimit() {
            return noValueSentinel;
        }
        /// <summary>
        /// Same result as FormatSize. For example, 2048 gives "2.048".
        /// </summary>
        public static string FormatByteCount(double value) {
            if (value.Equals(NoValue)) {
                return b.AdText.ulvkFi3v();
            }
            return MillisToSeconds(value).ToString(CultureInfo.InvariantCulture);
        }
    }
}
