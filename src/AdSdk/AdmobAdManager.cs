/*
 * Starts the Google Mobile Ads SDK behind a set of gates and hands callers a splash ad, an
 * interstitial manager and a rewarded controller, each built from the unit IDs in SDKConfig. The
 * many public Load, Initialize and ApplyRemoteConfig wrappers only choose a set of localized
 * message strings and forward to InitializeCore, LoadSplashCore or one of two remote-config
 * appliers. Remote config writes the SDKConfig unit IDs, the shared daily limit, the feature flag
 * and the country list. InitializeCore then checks the flag, the country and the unit IDs before
 * calling MobileAds.Initialize, whose completion reaches DeliverInitializedAds and the stored
 * pendingCallback. All state is static and shared, and nothing here clears isInitialized, so the
 * SDK is started at most once; the Report methods separately persist timing values to
 * EncryptedDataStore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using Newtonsoft.Json;

namespace AdSdk
{
    public class AdmobAdManager
    {
        /// <summary>
        /// Base value 9999 meaning nothing recorded: ReadSplashTimeout and ReadInterstitialTimeout
        /// fall back to it, and FormatRevenue compares against it through SentinelValue.
        /// </summary>
        private static readonly double SentinelDefault = 9999d;
        /// <summary>
        /// Upper-cased, de-duplicated country codes from remote config; while the list is empty,
        /// IsCountryAllowed lets every country through.
        /// </summary>
        private static List<string> allowedCountries = new List<string>();
        /// <summary>
        /// Set right after MobileAds.Initialize is called, not when it completes, by both
        /// InitializeCore and LoadSplashCore; since nothing here resets it, only the first of those
        /// calls starts the SDK.
        /// </summary>
        private static bool isInitialized = false;
        /// <summary>
        /// Read and set only in InitializeCore's already-initialized branch, so that branch hands
        /// out ads once; the SDK-starting call does not set it, so the first later InitializeCore
        /// call also receives ads.
        /// </summary>
        private static bool callbackDelivered = false;
        private static bool featureEnabled = true;
        /// <summary>
        /// Callback of the call that started the SDK, held until DeliverInitializedAds runs it and
        /// then clears it.
        /// </summary>
        private static Action<SplashAd, InterstitialAdManager, RewardedAdController3> pendingCallback;
        /// <summary>
        /// TimeSource.T4aAPPiO reading taken just before initialization; DeliverInitializedAds
        /// passes it together with the completion-time reading to AnalyticsBridge.rp.
        /// </summary>
        private static float initStartTime;

        /// <summary>
        /// Returns the same value as SentinelGetter and GetBaseRevenue.
        /// </summary>
        public static double SentinelValue
        {
            get { return SentinelDefault; }
        }

        public static bool IsFeatureOn
        {
            get { return featureEnabled; }
            // Also written by ApplyRemoteConfigCore from the enabled key; InitializeCore is the
            // only gate that reads it.
            set { featureEnabled = value; }
        }

        public static void InitializeAds(Action<SplashAd, InterstitialAdManager, RewardedAdController3> callback)
        {
            // Same message set as InitializeAdsAlt, LoadSplashAdAlt and LoadRewardedAdC; the
            // strings change only what is logged, because every path runs the same InitializeCore
            // steps.
            InitializeCore(callback,
                LocalizedStrings.Messages._qO_KjAk(),
                LocalizedStrings.Messages.H1QyI3qH(),
                LocalizedStrings.Messages.aRXh72HP(),
                LocalizedStrings.Messages.ckt(),
                LocalizedStrings.Messages.cku());
        }

        public static void LogInitCount()
        {
            // The key AppStrings.SettingOne + AppStrings.SettingEight is used by every Increment3,
            // HasRemaining1 and SetLimit1 call in this class, so all the Log*Count methods bump
            // one counter, and its new value is formatted into the message.
            int count = DailyLimiter.Increment3(AppStrings.SettingOne + AppStrings.SettingEight);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.znTqDCGC(), count));
        }

        public static void ReportSplashLoadTime(double value)
        {
            // Stored as current-culture text; the rnvfrEvt key is also written by
            // ReportSplashDurationA and ReportSplashDurationD, so whichever runs last wins.
            EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.rnvfrEvt(), value.ToString());
        }

        internal static void OnSplashInitialized(InitializationStatus status)
        {
            // Differs from the other handlers that call DeliverInitializedAds only in its log
            // prefix, so any of them consumes the same pendingCallback.
            DeliverInitializedAds(LocalizedStrings.Messages.x7kdYATP(), status);
        }

        /// <summary>
        /// Admobスプラッシュ広告の初期化
        /// </summary>
        public static void LoadSplashAd(Action<SplashAd> callback)
        {
            // LoadSplashCore checks the splash unit ID before isInitialized, so the first message
            // is logged for a missing ID even after the SDK is up.
            LoadSplashCore(callback,
                LocalizedStrings.Messages.uvgxkxOU(),
                LocalizedStrings.Messages.evVKFomD(),
                LocalizedStrings.Messages.ckr());
        }

        public static void ApplyRemoteConfig(Dictionary<string, object> values)
        {
            ApplyPrimaryConfig(values);
        }

        public static bool IsWithinDailyQuota()
        {
            // Returns DailyLimiter's answer for the shared counter key unchanged; IsQuotaReached,
            // IsQuotaReachedAlt and IsQuotaReachedB make the identical call.
            return DailyLimiter.HasRemaining1(AppStrings.SettingOne + AppStrings.SettingEight);
        }

        public static void ReportInterstitialLoadTime(double value)
        {
            // The oHT7_gdq key is also written by ReportSplashDurationE.
            EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.oHT7_gdq(), value.ToString());
        }

        internal static void OnInitStatusLogged(InitializationStatus status)
        {
            // Completion handler that LoadSplashCore passes to the SDK: it only sends the adapter
            // status map as JSON and an analytics event, and builds no ads because LoadSplashCore
            // has already delivered its splash.
            AdLogger.cfq(LocalizedStrings.Messages.pWDFxrnf() + JsonConvert.SerializeObject(status.getAdapterStatusMap()));
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.gFzMRLiv(), null);
        }

        public static void LoadRewardedAd(Action<SplashAd, InterstitialAdManager, RewardedAdController3> callback)
        {
            InitializeCore(callback,
                LocalizedStrings.Messages.ckp(),
                LocalizedStrings.Messages.V2HLPX6J(),
                LocalizedStrings.Messages.PNtW7Zhh(),
                LocalizedStrings.Messages.ckw(),
                LocalizedStrings.Messages.Jrf4iKyD());
        }

        internal static void OnInitCompletedA(InitializationStatus status)
        {
            // OnInitCompletedA and OnInitCompletedC use the same prefix and the same event name.
            AdLogger.cfq(LocalizedStrings.Messages.ckv() + JsonConvert.SerializeObject(status.getAdapterStatusMap()));
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.J6QDgUAa(), null);
        }

        public static void LogInitCountB()
        {
            int count = DailyLimiter.Increment3(AppStrings.SettingOne + AppStrings.SettingEight);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.HaRcWjHz(), count));
        }

        public static void InitializeAdsAlt(Action<SplashAd, InterstitialAdManager, RewardedAdController3> callback)
        {
            InitializeCore(callback,
                LocalizedStrings.Messages._qO_KjAk(),
                LocalizedStrings.Messages.H1QyI3qH(),
                LocalizedStrings.Messages.aRXh72HP(),
                LocalizedStrings.Messages.ckt(),
                LocalizedStrings.Messages.cku());
        }

        public static void ReportRewardedLoadTime(double value)
        {
            EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.YjmtR6br(), value.ToString());
        }

        public static bool IsQuotaReached()
        {
            return DailyLimiter.HasRemaining1(AppStrings.SettingOne + AppStrings.SettingEight);
        }

        public static double ReadSplashTimeout()
        {
            // Reads with the sentinel's text as the default and parses in the current culture,
            // matching the value.ToString() writes of the Report methods; a stored "2.5" gives
            // 2.5, while a missing key or unparsable text gives 9999.
            return double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.cld(), SentinelValue.ToString()), out var value) ? value : SentinelValue;
        }

        public static bool IsQuotaReachedAlt()
        {
            return DailyLimiter.HasRemaining1(AppStrings.SettingOne + AppStrings.SettingEight);
        }

        public static void ApplyRemoteConfigAlt(Dictionary<string, object> values)
        {
            ApplySecondaryConfig(values);
        }

        private static void ForwardRecord(TextRecord record)
        {
            // Called from the close handlers that CreateInterstitial and CreateRewarded attach,
            // with the snapshot taken at close time.
            Logger.WrY0y0HA(record);
        }

        public static void ReportInterstitialDuration(double value)
        {
            // The npyLVuxR key is shared with ReportSplashDurationB and ReportSplashDurationC.
            EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.npyLVuxR(), value.ToString());
        }

        public static double SentinelGetter()
        {
            return SentinelDefault;
        }

        public static void LogSplashCount()
        {
            int count = DailyLimiter.Increment3(AppStrings.SettingOne + AppStrings.SettingEight);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.JRpXtdUo(), count));
        }

        public static void ApplyRemoteConfigB(Dictionary<string, object> values)
        {
            ApplySecondaryConfig(values);
        }

        public static double ReadInterstitialTimeout()
        {
            // Same fallback rule as ReadSplashTimeout, but keyed by WokrLfuM.
            return double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.WokrLfuM(), SentinelValue.ToString()), out var value) ? value : SentinelValue;
        }

        internal static void OnInitCompletedB(InitializationStatus status)
        {
            AdLogger.cfq(LocalizedStrings.Messages.cleaQeA2() + JsonConvert.SerializeObject(status.getAdapterStatusMap()));
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.Bq6YoPmV(), null);
        }

        public static void LoadInterstitialAd(Action<SplashAd, InterstitialAdManager, RewardedAdController3> callback)
        {
            InitializeCore(callback,
                LocalizedStrings.Messages.ccQNo0YD(),
                LocalizedStrings.Messages.lepDCGeL(),
                LocalizedStrings.Messages.ZcxiwtPc(),
                LocalizedStrings.Messages.dhpKAb10(),
                LocalizedStrings.Messages._xn3G_lK());
        }

        public static void LoadSplashAdAlt(Action<SplashAd, InterstitialAdManager, RewardedAdController3> callback)
        {
            InitializeCore(callback,
                LocalizedStrings.Messages._qO_KjAk(),
                LocalizedStrings.Messages.H1QyI3qH(),
                LocalizedStrings.Messages.aRXh72HP(),
                LocalizedStrings.Messages.ckt(),
                LocalizedStrings.Messages.cku());
        }

        public static void LoadRewardedAdAlt(Action<SplashAd, InterstitialAdManager, RewardedAdController3> callback)
        {
            InitializeCore(callback,
                LocalizedStrings.Messages.wOVoBsWM(),
                LocalizedStrings.Messages.HTqdoVx1(),
                LocalizedStrings.Messages.e8eGM80j(),
                LocalizedStrings.Messages.W1QiqNrY(),
                LocalizedStrings.Messages.xyK4uOPp());
        }

        internal static void OnSplashInitializedAlt(InitializationStatus status)
        {
            // This is the handler InitializeCore passes to MobileAds.Initialize, so in the flow
            // shown here this is where pendingCallback is delivered.
            DeliverInitializedAds(LocalizedStrings.Messages.CbtMX32y(), status);
        }

        internal static void OnInitCompletedC(InitializationStatus status)
        {
            AdLogger.cfq(LocalizedStrings.Messages.ckv() + JsonConvert.SerializeObject(status.getAdapterStatusMap()));
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.J6QDgUAa(), null);
        }

        internal static void OnSplashInitializedB(InitializationStatus status)
        {
            DeliverInitializedAds(LocalizedStrings.Messages.x7kdYATP(), status);
        }

        public static void ApplyRemoteConfigD(Dictionary<string, object> values)
        {
            ApplyPrimaryConfig(values);
        }

        public static void ReportSplashDurationA(double value)
        {
            EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.rnvfrEvt(), value.ToString());
        }

        public static void ReportSplashDurationB(double value)
        {
            EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.npyLVuxR(), value.ToString());
        }

        internal static void OnRewardedInitializedAlt(InitializationStatus status)
        {
            // Same YtS5ZKeP prefix as OnRewardedInitialized and OnSplashInitializedE, F and I.
            DeliverInitializedAds(LocalizedStrings.Messages.YtS5ZKeP(), status);
        }

        public static void ApplyRemoteConfigE(Dictionary<string, object> values)
        {
            ApplySecondaryConfig(values);
        }

        public static void LoadInterstitialAdC(Action<SplashAd, InterstitialAdManager, RewardedAdController3> callback)
        {
            InitializeCore(callback,
                LocalizedStrings.Messages.ccQNo0YD(),
                LocalizedStrings.Messages.lepDCGeL(),
                LocalizedStrings.Messages.ZcxiwtPc(),
                LocalizedStrings.Messages.dhpKAb10(),
                LocalizedStrings.Messages._xn3G_lK());
        }

        internal static void OnSplashInitializedC(InitializationStatus status)
        {
            DeliverInitializedAds(LocalizedStrings.Messages.CbtMX32y(), status);
        }

        internal static void OnRewardedInitialized(InitializationStatus status)
        {
            DeliverInitializedAds(LocalizedStrings.Messages.YtS5ZKeP(), status);
        }

        public static void ApplyRemoteConfigC(Dictionary<string, object> values)
        {
            ApplySecondaryConfig(values);
        }

        internal static void OnSplashInitializedD(InitializationStatus status)
        {
            DeliverInitializedAds(LocalizedStrings.Messages.auvZUpHN(), status);
        }

        internal static void OnSplashInitializedH(InitializationStatus status)
        {
            DeliverInitializedAds(LocalizedStrings.Messages.yViTIYCM(), status);
        }

        public static void LoadRewardedAdB(Action<SplashAd, InterstitialAdManager, RewardedAdController3> callback)
        {
            InitializeCore(callback,
                LocalizedStrings.Messages.ckp(),
                LocalizedStrings.Messages.V2HLPX6J(),
                LocalizedStrings.Messages.PNtW7Zhh(),
                LocalizedStrings.Messages.ckw(),
                LocalizedStrings.Messages.Jrf4iKyD());
        }

        public static void LoadRewardedAdG(Action<SplashAd, InterstitialAdManager, RewardedAdController3> callback)
        {
            InitializeCore(callback,
                LocalizedStrings.Messages.wOVoBsWM(),
                LocalizedStrings.Messages.HTqdoVx1(),
                LocalizedStrings.Messages.e8eGM80j(),
                LocalizedStrings.Messages.W1QiqNrY(),
                LocalizedStrings.Messages.xyK4uOPp());
        }

        public static void ApplyRemoteConfigG(Dictionary<string, object> values)
        {
            ApplyPrimaryConfig(values);
        }

        public static void ReportRewardedDurationD(double value)
        {
            EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.vozAk3mv(), value.ToString());
        }

        public static void LoadSplashAdB(Action<SplashAd> callback)
        {
            LoadSplashCore(callback,
                LocalizedStrings.Messages.K8IvYNi6(),
                LocalizedStrings.Messages.ckp(),
                LocalizedStrings.Messages.Fo9g9vFp());
        }

        internal static void OnSplashInitializedI(InitializationStatus status)
        {
            DeliverInitializedAds(LocalizedStrings.Messages.YtS5ZKeP(), status);
        }

        public static bool IsFeatureOnB()
        {
            return featureEnabled;
        }

        internal static void OnSplashInitializedG(InitializationStatus status)
        {
            DeliverInitializedAds(LocalizedStrings.Messages.CbtMX32y(), status);
        }

        public static void ReportRewardedDuration(double value)
        {
            EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.Fxjs32xt(), value.ToString());
        }

        public static void ReportSplashDurationC(double value)
        {
            EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.npyLVuxR(), value.ToString());
        }

        public static void ReportSplashDurationD(double value)
        {
            EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.rnvfrEvt(), value.ToString());
        }

        public static void LoadInterstitialAdB(Action<SplashAd, InterstitialAdManager, RewardedAdController3> callback)
        {
            InitializeCore(callback,
                LocalizedStrings.Messages.wOVoBsWM(),
                LocalizedStrings.Messages.HTqdoVx1(),
                LocalizedStrings.Messages.e8eGM80j(),
                LocalizedStrings.Messages.W1QiqNrY(),
                LocalizedStrings.Messages.xyK4uOPp());
        }

        public static void ReportInterstitialDurationB(double value)
        {
            // ETUYonmb is written the same way by ReportInterstitialDurationB, C and D, so only
            // the last value is kept.
            EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.ETUYonmb(), value.ToString());
        }

        public static void ReportInterstitialDurationC(double value)
        {
            EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.ETUYonmb(), value.ToString());
        }

        public static void ReportInterstitialDurationD(double value)
        {
            EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.ETUYonmb(), value.ToString());
        }

        public static void ReportRewardedDurationB(double value)
        {
            // The vozAk3mv key is shared with ReportRewardedDurationD.
            EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.vozAk3mv(), value.ToString());
        }

        public static void ApplyRemoteConfigF(Dictionary<string, object> values)
        {
            ApplySecondaryConfig(values);
        }

        public static void LoadRewardedAdD(Action<SplashAd, InterstitialAdManager, RewardedAdController3> callback)
        {
            InitializeCore(callback,
                LocalizedStrings.Messages.wOVoBsWM(),
                LocalizedStrings.Messages.HTqdoVx1(),
                LocalizedStrings.Messages.e8eGM80j(),
                LocalizedStrings.Messages.W1QiqNrY(),
                LocalizedStrings.Messages.xyK4uOPp());
        }

        public static void ReportSplashDurationE(double value)
        {
            EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.oHT7_gdq(), value.ToString());
        }

        public static void ReportRewardedDurationC(double value)
        {
            // The Fxjs32xt key is shared with ReportRewardedDuration.
            EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.Fxjs32xt(), value.ToString());
        }

        public static void LoadInterstitialAdD(Action<SplashAd, InterstitialAdManager, RewardedAdController3> callback)
        {
            InitializeCore(callback,
                LocalizedStrings.Messages.ccQNo0YD(),
                LocalizedStrings.Messages.lepDCGeL(),
                LocalizedStrings.Messages.ZcxiwtPc(),
                LocalizedStrings.Messages.dhpKAb10(),
                LocalizedStrings.Messages._xn3G_lK());
        }

        public static void LoadRewardedAdC(Action<SplashAd, InterstitialAdManager, RewardedAdController3> callback)
        {
            InitializeCore(callback,
                LocalizedStrings.Messages._qO_KjAk(),
                LocalizedStrings.Messages.H1QyI3qH(),
                LocalizedStrings.Messages.aRXh72HP(),
                LocalizedStrings.Messages.ckt(),
                LocalizedStrings.Messages.cku());
        }

        internal static void OnSplashInitializedE(InitializationStatus status)
        {
            DeliverInitializedAds(LocalizedStrings.Messages.YtS5ZKeP(), status);
        }

        public static void LogSplashCountB()
        {
            int count = DailyLimiter.Increment3(AppStrings.SettingOne + AppStrings.SettingEight);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.znTqDCGC(), count));
        }

        internal static void OnSplashInitializedF(InitializationStatus status)
        {
            DeliverInitializedAds(LocalizedStrings.Messages.YtS5ZKeP(), status);
        }

        public static bool IsFeatureOnAlt()
        {
            return featureEnabled;
        }

        public static double ToMegaUnits(double value)
        {
            // Divides by one million, for example 2,500,000 becomes 2.5.
            return value / 1000000d;
        }

        /// <summary>
        /// Revenue as invariant-culture text; the base value (SentinelValue, no paid event yet)
        /// gives a fixed text instead.
        /// </summary>
        public static string FormatRevenue(double value)
        {
            // Uses exact equality, so only exactly 9999 takes the fixed text; 9999.5 prints as
            // "9999.5" and 1234.5 as "1234.5" whatever the device culture.
            return value.Equals(SentinelValue) ? b.AdText.Gg9heIRf() : value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public static double GetBaseRevenue() { return SentinelDefault; }

        public static void ReportSplashDurationF(double value)
        {
            EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.clb(), value.ToString());
        }

        public static void LogRewardedCount()
        {
            int count = DailyLimiter.Increment3(AppStrings.SettingOne + AppStrings.SettingEight);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.dWxlyH08(), count));
        }

        public static bool IsQuotaReachedB()
        {
            return DailyLimiter.HasRemaining1(AppStrings.SettingOne + AppStrings.SettingEight);
        }

        /// <summary>
        /// Admob広告の初期化
        /// </summary>
        private static void InitializeCore(
            Action<SplashAd, InterstitialAdManager, RewardedAdController3> callback,
            string alreadyInitializedMessage,
            string deliveringMessage,
            string disabledFormat,
            string countryBlockedMessage,
            string missingUnitsMessage)
        {
            // Already-initialized path: builds the interstitial and rewarded managers from the
            // current SDKConfig and passes null for the splash. It also fires while the first
            // initialization is still pending, because isInitialized is set before the SDK
            // completes.
            if (isInitialized)
            {
                // 初期化済
                AdLogger.huYmzeAm(alreadyInitializedMessage);
                // Limits this delivery to once; later calls only log alreadyInitializedMessage and
                // return without invoking their callback.
                if (!callbackDelivered)
                {
                    callbackDelivered = true;
                    AdLogger.cfq(deliveringMessage);
                    AdEventReport config = CreateConfig();
                    InterstitialAdManager interstitial = CreateInterstitial(config);
                    RewardedAdController3 rewarded = CreateRewarded(config);
                    // Either manager is null when its unit ID is empty, so a callback must check
                    // each argument.
                    callback?.Invoke(null, interstitial, rewarded);
                }

                return;
            }

            // Runs the gates in order (feature flag, then country, then unit IDs); each logs and
            // returns without changing state, so a blocked call can succeed on retry after new
            // remote config arrives.
            if (!IsFeatureOn)
            {
                // disabledFormat is formatted with the flag itself, which at this point is always
                // False.
                AdLogger.huYmzeAm(string.Format(disabledFormat, IsFeatureOn));
                return;
            }

            if (!IsCountryAllowed())
            {
                AdLogger.huYmzeAm(countryBlockedMessage);
                return;
            }

            // Stops only when all three unit IDs are empty; if any one is present, initialization
            // goes ahead and the creators return null for the missing ones.
            if (string.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId) &&
                string.IsNullOrEmpty(SDKConfig.AdmobInterUnitId) &&
                string.IsNullOrEmpty(SDKConfig.AdmobVideoUnitId))
            {
                AdLogger.huYmzeAm(missingUnitsMessage);
                return;
            }

            initStartTime = global::TimeSource.T4aAPPiO;
            // Reaching this line requires isInitialized to be false, so the stored callback is set
            // at most once in this class.
            pendingCallback = callback;

            // Admobの初期化
            MobileAds.Initialize(status =>
                UnityMainThreadDispatcher.dph.m1Y89yBG(() => OnSplashInitializedAlt(status)));
            // Set straight after requesting initialization rather than in the completion handler,
            // so repeat calls during the wait take the already-initialized branch instead of
            // starting the SDK again.
            isInitialized = true;
        }

        private static void LoadSplashCore(Action<SplashAd> callback, string missingUnitMessage, string alreadyInitializedMessage, string startMessage)
        {
            // Checked before isInitialized, so a missing splash unit ID is reported whatever the
            // SDK state.
            if (string.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId))
            {
                AdLogger.huYmzeAm(missingUnitMessage);
                return;
            }

            // Unlike InitializeCore, an already-started SDK gives the caller nothing here: the
            // callback is not invoked.
            if (isInitialized)
            {
                AdLogger.huYmzeAm(alreadyInitializedMessage);
                return;
            }

            AdLogger.cfq(startMessage);

            // Admobの初期化
            MobileAds.Initialize(status =>
                UnityMainThreadDispatcher.dph.m1Y89yBG(() => OnInitStatusLogged(status)));
            // Once this is set, every later InitializeCore call takes its already-initialized
            // branch and never stores pendingCallback.
            isInitialized = true;

            // The splash ad is built and handed over synchronously, without waiting for the SDK's
            // completion, which only reaches OnInitStatusLogged.
            AdEventReport config = CreateConfig();
            var splash = new SplashAd();
            splash.ApplyConfig(config);
            splash.Reset();

            callback?.Invoke(splash);
        }

        private static void DeliverInitializedAds(string logPrefix, InitializationStatus status)
        {
            // The adapter status map is serialized as JSON and appended to the given prefix.
            AdLogger.cfq(logPrefix + JsonConvert.SerializeObject(status.getAdapterStatusMap()));
            AdEventReport config = CreateConfig();

            SplashAd splash = null;
            // A splash is built only when a splash unit ID exists; the other two follow the same
            // rule inside their creators, so any mix of nulls can reach the callback.
            if (!string.IsNullOrEmpty(config.EventName))
            {
                splash = new SplashAd();
                splash.ApplyConfig(config);
                splash.Reset();
            }

            InterstitialAdManager interstitial = CreateInterstitial(config);
            RewardedAdController3 rewarded = CreateRewarded(config);

            // Cleared after the call so a second completion cannot deliver twice; if the callback
            // throws, the clear and the timing call below do not run.
            pendingCallback?.Invoke(splash, interstitial, rewarded);
            pendingCallback = null;

            AnalyticsBridge.rp(AppStrings.SettingOne, initStartTime, global::TimeSource.T4aAPPiO);
        }

        private static AdEventReport CreateConfig()
        {
            // Copies the three unit IDs into a new object at call time, so later remote-config
            // changes to SDKConfig leave already-built ads alone. EventDetail carries the
            // interstitial ID, wFapg97f the video ID and EventName the splash ID.
            return new AdEventReport
            {
                EventDetail = SDKConfig.AdmobInterUnitId,
                wFapg97f = SDKConfig.AdmobVideoUnitId,
                EventName = SDKConfig.AdmobSplashUnitId
            };
        }

        private static InterstitialAdManager CreateInterstitial(AdEventReport config)
        {
            // An empty interstitial unit ID yields null instead of a manager.
            if (string.IsNullOrEmpty(config.EventDetail))
            {
                return null;
            }

            var interstitial = new InterstitialAdManager();
            interstitial.ApplyConfig(config);
            interstitial.Reset();
            // The lambda captures this instance, so each close passes a snapshot of this same
            // manager to ForwardRecord.
            interstitial.OnClosed += () => ForwardRecord(interstitial.Snapshot());
            return interstitial;
        }

        private static RewardedAdController3 CreateRewarded(AdEventReport config)
        {
            // Same rule for the video unit ID held in wFapg97f.
            if (string.IsNullOrEmpty(config.wFapg97f))
            {
                return null;
            }

            var rewarded = new RewardedAdController3();
            rewarded.ApplyConfig(config);
            rewarded.Reset();
            rewarded.OnAdClosed += () => ForwardRecord(rewarded.Snapshot());
            return rewarded;
        }

        private static void ApplyPrimaryConfig(Dictionary<string, object> values)
        {
            // The primary and secondary appliers share one algorithm and differ only in the key
            // names and messages they pass.
            ApplyRemoteConfigCore(values,
                LocalizedStrings.Messages.spKYfZ38(),
                LocalizedStrings.Messages.m1AHIlcU(),
                LocalizedStrings.Messages.cky(),
                LocalizedStrings.Messages.wcZ83QkO(),
                LocalizedStrings.Messages.HUVVkiHq(),
                LocalizedStrings.Messages.ckz(),
                LocalizedStrings.Messages.QY_Ey9R_(),
                LocalizedStrings.Messages.cla(),
                LocalizedStrings.Messages.JWLd5RCx(),
                LocalizedStrings.Messages.VqCry9_0());
        }

        private static void ApplySecondaryConfig(Dictionary<string, object> values)
        {
            ApplyRemoteConfigCore(values,
                LocalizedStrings.Messages.xwnTPGne(),
                LocalizedStrings.Messages.vF7G6f6t(),
                LocalizedStrings.Messages.CbfjiSV1(),
                LocalizedStrings.Messages.x9osYq7k(),
                LocalizedStrings.Messages.Tquv2X6S(),
                LocalizedStrings.Messages.y8TSJGOf(),
                LocalizedStrings.Messages.QfxrFF6x(),
                LocalizedStrings.Messages.GSwKgoSV(),
                LocalizedStrings.Messages.ckq(),
                LocalizedStrings.Messages.VDu6f7kY());
        }

        private static void ApplyRemoteConfigCore(
            Dictionary<string, object> values,
            string appIdKey,
            string videoUnitKey,
            string interUnitKey,
            string limitKey,
            string invalidLimitMessage,
            string enabledKey,
            string enabledValue,
            string countriesKey,
            string countriesRemove,
            string countriesReplacement)
        {
            // Every key is optional: a value is applied only when ZIosm6k0 returns true, so absent
            // keys leave the current SDKConfig, limit, flag and country list in place.
            if (DictionaryExtensions.ZIosm6k0(values, appIdKey, out var appId))
            {
                SDKConfig.AdmobAppId = appId.ToString();
            }

            if (DictionaryExtensions.ZIosm6k0(values, videoUnitKey, out var videoUnitId))
            {
                SDKConfig.AdmobVideoUnitId = videoUnitId.ToString();
            }

            if (DictionaryExtensions.ZIosm6k0(values, interUnitKey, out var interUnitId))
            {
                SDKConfig.AdmobInterUnitId = interUnitId.ToString();
            }

            if (DictionaryExtensions.ZIosm6k0(values, limitKey, out var limitValue))
            {
                string limitText = limitValue.ToString();
                // Integer text only: "5" sets a limit of 5 on the shared counter key, while "5.0"
                // or "abc" is logged after invalidLimitMessage and the old limit stays.
                if (int.TryParse(limitText, out int limit))
                {
                    DailyLimiter.SetLimit1(AppStrings.SettingOne + AppStrings.SettingEight, limit);
                }
                else
                {
                    AdLogger.cfq(invalidLimitMessage + limitText);
                }
            }

            if (DictionaryExtensions.ZIosm6k0(values, enabledKey, out var enabledFlag))
            {
                // Exact, case-sensitive string match: the flag turns on only when the text equals
                // enabledValue, and any other text turns it off.
                IsFeatureOn = enabledFlag.ToString().Equals(enabledValue);
            }

            if (DictionaryExtensions.ZIosm6k0(values, countriesKey, out var countries))
            {
                // After the Replace step, the text is split on ASCII and full-width commas and
                // semicolons, empty pieces are dropped, and codes are upper-cased and
                // de-duplicated. With nothing for Replace to change, "jp,US;;us" becomes JP and
                // US. Entries are not trimmed, so " us" stays " US". The new list replaces the old
                // one entirely.
                allowedCountries = countries.ToString()
                    .Replace(countriesRemove, countriesReplacement)
                    .Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(code => code.ToUpper())
                    .Distinct()
                    .ToList();
            }
        }

        /// <summary>
        /// 国が使用可能なリストにあるかを確認する
        /// </summary>
        /// <returns>使用可能な国かどうか</returns>
        private static bool IsCountryAllowed()
        {
            string country = MobileData.JPXa9uhQ;
            // An empty list allows every country; this is the state until remote config supplies a
            // list.
            if (allowedCountries.Count == 0)
            {
                AdLogger.cfq(LocalizedStrings.Messages.DwmPsd5T());
                return true;
            }

            // Upper-casing matches the list, which ApplyRemoteConfigCore stores upper-cased, so
            // "jp" matches "JP".
            string upperCountry = country.ToUpper();
            if (allowedCountries.Contains(upperCountry))
            {
                AdLogger.cfq(LocalizedStrings.Messages.clc() + upperCountry + LocalizedStrings.Messages.ToXHYwcK());
                return true;
            }
            // A country outside a non-empty list stops InitializeCore, which returns without
            // setting isInitialized.
            AdLogger.cfq(LocalizedStrings.Messages.clc() + upperCountry + LocalizedStrings.Messages.X1YaBBdl());
            return false;
        }
    }
}
