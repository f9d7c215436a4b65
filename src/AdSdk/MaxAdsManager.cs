/*
 * Gates and starts the AppLovin MAX SDK and hands back four ad controllers once the SDK reports it
 * is ready. Remote config dictionaries are applied first: they set the video and interstitial unit
 * ids, a daily limit, the ads-enabled flag and a region whitelist. A BeginSdkInit call then checks
 * three things in order: the SDK is not yet initialized, the flag is true, and the device region
 * passes the whitelist. If all pass, it stores the caller's callback, subscribes to the SDK's
 * initialized event and starts the SDK. When the event arrives, OnSdkInitialized builds the
 * controllers and passes them to that stored callback once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AdSdk {
    /// <summary>
    /// All state and behaviour are static, so every caller shares one set of flags, one whitelist
    /// and one pending callback. The lettered method families are alternate entry points that share
    /// those fields.
    /// </summary>
    public class MaxAdsManager {
        /// <summary>
        /// Set to true only inside OnSdkInitialized, not when initialization starts. The
        /// BeginSdkInit guards therefore block a call only after the SDK has answered.
        /// </summary>
        private static bool isInitialized = false;

        /// <summary>
        /// Reads and writes the same field as the IsAdsEnabled and SetAdsEnabled methods. Setting
        /// it false through remote config or a setter makes every BeginSdkInit variant return
        /// early.
        /// </summary>
        public static bool IsTestMode {
            get { return adsEnabled; }
            set { adsEnabled = value; }
        }
        /// <summary>
        /// Upper-case region codes with no duplicates. The list is replaced as a whole by the
        /// whitelist step of each ApplyRemoteConfig body. An empty list means IsRegionAllowed lets
        /// every region through.
        /// </summary>
        private static List<string> allowedRegions = new List<string>();

        /// <summary>
        /// Starts true, so initialization is allowed until something turns it off. This is the
        /// backing field of IsTestMode.
        /// </summary>
        private static bool adsEnabled = true;

        /// <summary>
        /// Taken at the end of a BeginSdkInit call. OnSdkInitialized sends it, with the current
        /// time, to analytics as the start of the initialization interval.
        /// </summary>
        private static float initStartTime;

        /// <summary>
        /// IsAdsEnabledA through IsAdsEnabledN all return the same shared flag. Any of them
        /// reflects the latest write from remote config, IsTestMode or a SetAdsEnabled call.
        /// </summary>
        public static bool IsAdsEnabledA() { return adsEnabled; }
        public static bool IsAdsEnabledB() { return adsEnabled; }
        public static bool IsAdsEnabledC() { return adsEnabled; }
        public static bool IsAdsEnabledD() { return adsEnabled; }
        public static bool IsAdsEnabledE() { return adsEnabled; }
        public static bool IsAdsEnabledF() { return adsEnabled; }
        public static bool IsAdsEnabledG() { return adsEnabled; }
        public static bool IsAdsEnabledH() { return adsEnabled; }
        public static bool IsAdsEnabledI() { return adsEnabled; }
        public static bool IsAdsEnabledJ() { return adsEnabled; }
        public static bool IsAdsEnabledK() { return adsEnabled; }
        public static bool IsAdsEnabledL() { return adsEnabled; }
        public static bool IsAdsEnabledM() { return adsEnabled; }
        public static bool IsAdsEnabledN() { return adsEnabled; }

        /// <summary>
        /// SetAdsEnabledA through SetAdsEnabledE write the same flag that IsTestMode exposes. Call
        /// one before BeginSdkInit for the value to affect the gate.
        /// </summary>
        public static void SetAdsEnabledA(bool enabled) { adsEnabled = enabled; }
        public static void SetAdsEnabledB(bool enabled) { adsEnabled = enabled; }
        public static void SetAdsEnabledC(bool enabled) { adsEnabled = enabled; }
        public static void SetAdsEnabledD(bool enabled) { adsEnabled = enabled; }
        public static void SetAdsEnabledE(bool enabled) { adsEnabled = enabled; }

        /// <summary>
        /// Applies one remote config dictionary in five independent steps, and a step whose key is
        /// absent changes nothing. The last step rebuilds the whitelist: one substring is replaced,
        /// then the text is split on ASCII or full-width commas and semicolons, empty pieces are
        /// dropped, and pieces are upper-cased and de-duplicated. For example "us,jp；US" becomes
        /// ["US","JP"]. A value made only of separators yields an empty list, which opens all
        /// regions. Apply config before BeginSdkInit, since the gate reads these values at call
        /// time.
        /// </summary>
        public static void ApplyRemoteConfigD(Dictionary<string, object> config) {
            // An empty string is ignored, so a blank remote value cannot erase a unit id that is
            // already set.
            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.Mry5ZlKy(), out var obj2)) {
                if (!string.IsNullOrEmpty(obj2.ToString())) {
                    SDKConfig.Instance.videoUnitId = obj2.ToString();
                }
            }

            // Same rule as the video id: an empty string keeps the current interstitial unit id.
            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.W6QzibKV(), out var obj)) {
                if (!string.IsNullOrEmpty(obj.ToString())) {
                    SDKConfig.Instance.interUnitId = obj.ToString();
                }
            }

            // The limit is stored under a key built by joining two settings constants. The same
            // first constant is also the analytics label in OnSdkInitialized.
            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.uLrRr_Or(), out var obj2a)) {
                string ch = obj2a.ToString();
                // Only a whole number in int range is accepted: "5" sets 5, while "5.0", "abc" or
                // an overflowing value is logged with the raw text and the old limit stays.
                if (int.TryParse(ch, out var limit)) {
                    DailyLimiter.SetLimit1(AppStrings.SettingFour + AppStrings.SettingEight, limit);
                } else {
                    AdLogger.cfq(LocalizedStrings.Messages.EdS4hEY7() + ch);
                }
            }

            // The flag becomes true only on an exact, case-sensitive match with one expected
            // string. Any other value present under this key sets it false and so blocks
            // initialization.
            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.DhpstGCd(), out var obj23)) {
                IsTestMode = (obj23.ToString().Equals(LocalizedStrings.Messages.dbz()));
            }

            // 白名单列表
            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.fSHFUNxR(), out var obj4)) {
                // 解析白名单列表
                allowedRegions = obj4.ToString()
                    .Replace(LocalizedStrings.Messages.v8nlg4Je(), LocalizedStrings.Messages.dca())
                    .Split(new[] {',', ';', '，', '；', }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(item => item.ToUpper())
                    .Distinct()
                    .ToList();
            }
        }

        /// <summary>
        /// Forwards to ApplyRemoteConfigD, so it reads the same keys.
        /// </summary>
        public static void ApplyRemoteConfigE(Dictionary<string, object> config) {
            ApplyRemoteConfigD(config);
        }

        /// <summary>
        /// Forwards to ApplyRemoteConfigD.
        /// </summary>
        public static void ApplyRemoteConfigG(Dictionary<string, object> config) {
            ApplyRemoteConfigD(config);
        }

        /// <summary>
        /// Forwards to ApplyRemoteConfigD.
        /// </summary>
        public static void ApplyRemoteConfigM(Dictionary<string, object> config) {
            ApplyRemoteConfigD(config);
        }

        /// <summary>
        /// 初始化 - 官方流程
        /// InitSdk:
        /// - 初始化 MAX
        /// 	- 如果 初始化成功，加载广告
        /// </summary>
        public static void BeginSdkInitB(Action<AppOpenAdManager, BannerAdController, InterstitialAdController, RewardedAdAdapter2> callback) {
            // Once the SDK has reported success this returns before any state changes. A second
            // call made while the first is still pending passes the guard, because the flag is not
            // set until the SDK answers.
            if (isInitialized) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.dcd());
                return;
            }

            // Returns when the shared ads flag is false. It logs the flag's value through a format
            // string.
            if (!IsTestMode) {
                AdLogger.huYmzeAm(string.Format(LocalizedStrings.Messages.dce(), IsTestMode));
                return;
            }

            // Checked last, so a disabled or already-initialized state never reaches the region
            // log lines.
            if (!IsRegionAllowed()) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.s_ME4TWR());
                return;
            }

            // Overwrites any callback stored by an earlier call; only the most recent one receives
            // the controllers.
            initCallback = callback;
            // Subscribes before starting the SDK so the completion event has a handler. Each call
            // that reaches this line adds one more subscription.
            MaxSdkCallbacks.OnSdkInitializedEvent += MaxAdsManager.OnSdkInitialized;

            // Consent, verbose logging and the app key are passed to the bridge before
            // InitializeSdk5, so the SDK starts with these settings. Logging follows the debug
            // setting.
            AdBridge.SetHasUserConsent5();
            AdBridge.SetVerboseLogging5(SDKConfig.IsDebug);
            AdBridge.SetSdkKey5(SDKConfig.MaxAppKey);
            AdBridge.InitializeSdk5();

            // Taken after the bridge calls return. OnSdkInitialized measures the analytics
            // interval from this value.
            initStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// 初始化 - 官方流程
        /// InitSdk:
        /// - 初始化 MAX
        /// 	- 如果 初始化成功，加载广告
        /// </summary>
        public static void BeginSdkInitC(Action<AppOpenAdManager, BannerAdController, InterstitialAdController, RewardedAdAdapter2> callback) {
            // Same steps and log messages as BeginSdkInitB.
            if (isInitialized) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.dcd());
                return;
            }

            if (!IsTestMode) {
                AdLogger.huYmzeAm(string.Format(LocalizedStrings.Messages.dce(), IsTestMode));
                return;
            }

            if (!IsRegionAllowed()) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.s_ME4TWR());
                return;
            }

            initCallback = callback;
            MaxSdkCallbacks.OnSdkInitializedEvent += MaxAdsManager.OnSdkInitialized;

            AdBridge.SetHasUserConsent5();
            AdBridge.SetVerboseLogging5(SDKConfig.IsDebug);
            AdBridge.SetSdkKey5(SDKConfig.MaxAppKey);
            AdBridge.InitializeSdk5();

            initStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Forwards to BeginSdkInitB.
        /// </summary>
        public static void BeginSdkInitL(Action<AppOpenAdManager, BannerAdController, InterstitialAdController, RewardedAdAdapter2> callback) {
            BeginSdkInitB(callback);
        }

        /// <summary>
        /// Same five steps as ApplyRemoteConfigD, including the empty-string, integer-parse,
        /// exact-match and whitelist rules. Only the lookup keys and logged texts differ.
        /// </summary>
        public static void ApplyRemoteConfigB(Dictionary<string, object> config) {
            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.Xa9B0LFa(), out var obj2)) {
                if (!string.IsNullOrEmpty(obj2.ToString())) {
                    SDKConfig.Instance.videoUnitId = obj2.ToString();
                }
            }

            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.jGNCWJet(), out var obj)) {
                if (!string.IsNullOrEmpty(obj.ToString())) {
                    SDKConfig.Instance.interUnitId = obj.ToString();
                }
            }

            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.kG20w_k1(), out var obj2a)) {
                string ch = obj2a.ToString();
                if (int.TryParse(ch, out var limit)) {
                    DailyLimiter.SetLimit1(AppStrings.SettingFour + AppStrings.SettingEight, limit);
                } else {
                    AdLogger.cfq(LocalizedStrings.Messages.dcb() + ch);
                }
            }

            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.DCysKyPu(), out var obj23)) {
                IsTestMode = (obj23.ToString().Equals(LocalizedStrings.Messages.jDtNFQ3W()));
            }

            // 白名单列表
            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.yMFlIbcD(), out var obj4)) {
                // 解析白名单列表
                allowedRegions = obj4.ToString()
                    .Replace(LocalizedStrings.Messages.KkKEZEoZ(), LocalizedStrings.Messages.dcc())
                    .Split(new[] {',', ';', '，', '；', }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(item => item.ToUpper())
                    .Distinct()
                    .ToList();
            }
        }

        /// <summary>
        /// Forwards to ApplyRemoteConfigB.
        /// </summary>
        public static void ApplyRemoteConfigI(Dictionary<string, object> config) {
            ApplyRemoteConfigB(config);
        }

        /// <summary>
        /// Forwards to ApplyRemoteConfigB.
        /// </summary>
        public static void ApplyRemoteConfigL(Dictionary<string, object> config) {
            ApplyRemoteConfigB(config);
        }

        /// <summary>
        /// Same five steps as ApplyRemoteConfigD with its own set of lookup keys. Keys that are
        /// absent leave earlier values in place, so applying several variants in turn merges their
        /// effects.
        /// </summary>
        public static void ApplyRemoteConfigC(Dictionary<string, object> config) {
            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.TzhF1qAN(), out var obj2)) {
                if (!string.IsNullOrEmpty(obj2.ToString())) {
                    SDKConfig.Instance.videoUnitId = obj2.ToString();
                }
            }

            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.ujm7kxwO(), out var obj)) {
                if (!string.IsNullOrEmpty(obj.ToString())) {
                    SDKConfig.Instance.interUnitId = obj.ToString();
                }
            }

            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.tAeKahcP(), out var obj2a)) {
                string ch = obj2a.ToString();
                if (int.TryParse(ch, out var limit)) {
                    DailyLimiter.SetLimit1(AppStrings.SettingFour + AppStrings.SettingEight, limit);
                } else {
                    AdLogger.cfq(LocalizedStrings.Messages.SGgk6vE9() + ch);
                }
            }

            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.khdI3AHo(), out var obj23)) {
                IsTestMode = (obj23.ToString().Equals(LocalizedStrings.Messages.sW9hLPhf()));
            }

            // 白名单列表
            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.vX_47QZT(), out var obj4)) {
                // 解析白名单列表
                allowedRegions = obj4.ToString()
                    .Replace(LocalizedStrings.Messages.brnLVigc(), LocalizedStrings.Messages.fDDupY1T())
                    .Split(new[] {',', ';', '，', '；', }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(item => item.ToUpper())
                    .Distinct()
                    .ToList();
            }
        }

        /// <summary>
        /// Forwards to ApplyRemoteConfigC.
        /// </summary>
        public static void ApplyRemoteConfigA(Dictionary<string, object> config) {
            ApplyRemoteConfigC(config);
        }

        /// <summary>
        /// Forwards to ApplyRemoteConfigC.
        /// </summary>
        public static void ApplyRemoteConfigF(Dictionary<string, object> config) {
            ApplyRemoteConfigC(config);
        }

        /// <summary>
        /// Forwards to ApplyRemoteConfigC.
        /// </summary>
        public static void ApplyRemoteConfigJ(Dictionary<string, object> config) {
            ApplyRemoteConfigC(config);
        }

        /// <summary>
        /// Same five steps as ApplyRemoteConfigD with its own set of lookup keys.
        /// </summary>
        public static void ApplyRemoteConfigH(Dictionary<string, object> config) {
            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.cko(), out var obj2)) {
                if (!string.IsNullOrEmpty(obj2.ToString())) {
                    SDKConfig.Instance.videoUnitId = obj2.ToString();
                }
            }

            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages._I9QYUAB(), out var obj)) {
                if (!string.IsNullOrEmpty(obj.ToString())) {
                    SDKConfig.Instance.interUnitId = obj.ToString();
                }
            }

            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.OHqmj8St(), out var obj2a)) {
                string ch = obj2a.ToString();
                if (int.TryParse(ch, out var limit)) {
                    DailyLimiter.SetLimit1(AppStrings.SettingFour + AppStrings.SettingEight, limit);
                } else {
                    AdLogger.cfq(LocalizedStrings.Messages.mwQKB_90() + ch);
                }
            }

            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.Apf29nBF(), out var obj23)) {
                IsTestMode = (obj23.ToString().Equals(LocalizedStrings.Messages.i8vKB2Ii()));
            }

            // 白名单列表
            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.QmYOhBy7(), out var obj4)) {
                // 解析白名单列表
                allowedRegions = obj4.ToString()
                    .Replace(LocalizedStrings.Messages.MZK4MmF9(), LocalizedStrings.Messages.WeAIugnm())
                    .Split(new[] {',', ';', '，', '；', }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(item => item.ToUpper())
                    .Distinct()
                    .ToList();
            }
        }

        /// <summary>
        /// Forwards to ApplyRemoteConfigH.
        /// </summary>
        public static void ApplyRemoteConfigN(Dictionary<string, object> config) {
            ApplyRemoteConfigH(config);
        }

        /// <summary>
        /// Forwards to ApplyRemoteConfigH.
        /// </summary>
        public static void ApplyRemoteConfigO(Dictionary<string, object> config) {
            ApplyRemoteConfigH(config);
        }

        /// <summary>
        /// Same five steps as ApplyRemoteConfigD with its own set of lookup keys.
        /// </summary>
        public static void ApplyRemoteConfigK(Dictionary<string, object> config) {
            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.oZu3wWRG(), out var obj2)) {
                if (!string.IsNullOrEmpty(obj2.ToString())) {
                    SDKConfig.Instance.videoUnitId = obj2.ToString();
                }
            }

            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.FDWcFv_J(), out var obj)) {
                if (!string.IsNullOrEmpty(obj.ToString())) {
                    SDKConfig.Instance.interUnitId = obj.ToString();
                }
            }

            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.JzFz4LCp(), out var obj2a)) {
                string ch = obj2a.ToString();
                if (int.TryParse(ch, out var limit)) {
                    DailyLimiter.SetLimit1(AppStrings.SettingFour + AppStrings.SettingEight, limit);
                } else {
                    AdLogger.cfq(LocalizedStrings.Messages.uaeDrXT9() + ch);
                }
            }

            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.H6h5vWag(), out var obj23)) {
                IsTestMode = (obj23.ToString().Equals(LocalizedStrings.Messages.dch()));
            }

            // 白名单列表
            if (DictionaryExtensions.ZIosm6k0(config, LocalizedStrings.Messages.OLqOukH8(), out var obj4)) {
                // 解析白名单列表
                allowedRegions = obj4.ToString()
                    .Replace(LocalizedStrings.Messages.dci(), LocalizedStrings.Messages.SY2x4oVa())
                    .Split(new[] {',', ';', '，', '；', }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(item => item.ToUpper())
                    .Distinct()
                    .ToList();
            }
        }

        /// <summary>
        /// Handler for the SDK's initialized event that the BeginSdkInit methods subscribe. It sets
        /// the state, logs the SDK's result, builds the controllers and reports timing.
        /// </summary>
        private static void OnSdkInitialized(MaxSdkBase.SdkConfiguration sdkConfiguration) {
            // Set whether or not the configuration reports success. After this, every BeginSdkInit
            // variant returns at its first check.
            isInitialized = true;
            // AppLovin SDK is initialized, start loading ads
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.dby(), sdkConfiguration.IsSuccessfullyInitialized, sdkConfiguration.IsTestModeEnabled, sdkConfiguration.CountryCode,
                sdkConfiguration.ConsentDialogState, sdkConfiguration.ConsentFlowUserGeography));

            // Builds and hands out the controllers even if the logged IsSuccessfullyInitialized
            // value is false.
            CreateAdControllers();

            // 埋点：SDK初始化成功
            AnalyticsBridge.rp(AppStrings.SettingFour, initStartTime, global::TimeSource.T4aAPPiO);
        }

        /// <summary>
        /// Pending receiver for the four controllers. It is set by BeginSdkInit and cleared after
        /// its one invocation in CreateAdControllers.
        /// </summary>
        private static Action<AppOpenAdManager, BannerAdController, InterstitialAdController, RewardedAdAdapter2> initCallback;

        /// <summary>
        /// Builds all four ad controllers from one shared report of unit ids. It wires reporting on
        /// the two full-screen types and delivers the controllers to the pending callback.
        /// </summary>
        private static void CreateAdControllers() {
            // One object carries all four unit ids, and each controller receives the same instance
            // through ApplyConfig.
            AdEventReport report = new AdEventReport {
                            EventName = SDKConfig.SplashUnitID,
                            EventSource = SDKConfig.BannerUnitId,
                            EventDetail = SDKConfig.InterUnitId,
                            wFapg97f = SDKConfig.VideoUnitId,
            };

            // The app-open and banner controllers get configuration only; no events are hooked for
            // them here.
            AppOpenAdManager appOpenAd = new AppOpenAdManager();
            appOpenAd.ApplyConfig(report);

            BannerAdController bannerAd = new BannerAdController();
            bannerAd.ApplyConfig(report);

            InterstitialAdController interstitialAd = new InterstitialAdController();
            interstitialAd.ApplyConfig(report);
            // Each time the interstitial is hidden, its Snapshot is passed to Report. The handler
            // captures this controller instance.
            interstitialAd.OnHidden += delegate
                            {
                                MaxAdsManager.Report(interstitialAd.Snapshot());
                            };

            RewardedAdAdapter2 rewardedAd = new RewardedAdAdapter2();
            rewardedAd.ApplyConfig(report);
            // Same reporting hook for the rewarded ad, through its Hidden event.
            rewardedAd.Hidden += delegate
                                 {
                                     MaxAdsManager.Report(rewardedAd.Snapshot());
                                 };

            // If no callback is pending, the controllers are built but not handed to anyone.
            // Clearing the field afterwards means a later event cannot deliver them again.
            initCallback?.Invoke(appOpenAd, bannerAd, interstitialAd, rewardedAd);
            initCallback = null;
        }

        /// <summary>
        /// Passes a controller's snapshot straight to the logger.
        /// </summary>
        private static void Report(TextRecord record) {
            Logger.WrY0y0HA(record);
        }

        /// <summary>
        /// 初始化 - 官方流程
        /// InitSdk:
        /// - 初始化 MAX
        /// 	- 如果 初始化成功，加载广告
        /// </summary>
        public static void BeginSdkInitD(Action<AppOpenAdManager, BannerAdController, InterstitialAdController, RewardedAdAdapter2> callback) {
            // Same steps as BeginSdkInitB but logs a second set of messages, shared with K, H, M
            // and G.
            if (isInitialized) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.dcg());
                return;
            }

            if (!IsTestMode) {
                AdLogger.huYmzeAm(string.Format(LocalizedStrings.Messages.UuK9Ws4t(), IsTestMode));
                return;
            }

            if (!IsRegionAllowed()) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.Ru7Hbrrq());
                return;
            }

            initCallback = callback;
            MaxSdkCallbacks.OnSdkInitializedEvent += MaxAdsManager.OnSdkInitialized;

            AdBridge.SetHasUserConsent5();
            AdBridge.SetVerboseLogging5(SDKConfig.IsDebug);
            AdBridge.SetSdkKey5(SDKConfig.MaxAppKey);
            AdBridge.InitializeSdk5();

            initStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// 初始化 - 官方流程
        /// InitSdk:
        /// - 初始化 MAX
        /// 	- 如果 初始化成功，加载广告
        /// </summary>
        public static void BeginSdkInitK(Action<AppOpenAdManager, BannerAdController, InterstitialAdController, RewardedAdAdapter2> callback) {
            // Same as BeginSdkInitD.
            if (isInitialized) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.dcg());
                return;
            }

            if (!IsTestMode) {
                AdLogger.huYmzeAm(string.Format(LocalizedStrings.Messages.UuK9Ws4t(), IsTestMode));
                return;
            }

            if (!IsRegionAllowed()) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.Ru7Hbrrq());
                return;
            }

            initCallback = callback;
            MaxSdkCallbacks.OnSdkInitializedEvent += MaxAdsManager.OnSdkInitialized;

            AdBridge.SetHasUserConsent5();
            AdBridge.SetVerboseLogging5(SDKConfig.IsDebug);
            AdBridge.SetSdkKey5(SDKConfig.MaxAppKey);
            AdBridge.InitializeSdk5();

            initStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Returns true when the whitelist is empty or contains the device region in upper case.
        /// The uppercase step matches the uppercase entries written by the config parser. Example:
        /// whitelist ["US","JP"], region "jp" gives "JP" and passes, while region "de" gives "DE"
        /// and fails.
        /// </summary>
        private static bool IsRegionAllowed() {
            string region = MobileData.JPXa9uhQ;

            // An empty whitelist, whether never configured or parsed to nothing, permits every
            // region and logs that case.
            if (allowedRegions.Count == 0) {
                AdLogger.cfq(LocalizedStrings.Messages.lBUn0EFu());
                return true;
            }

            // Upper-casing here matches the uppercase entries, so the comparison ignores case
            // while Contains stays exact.
            string upperRegion = region.ToUpper();
            if (allowedRegions.Contains(upperRegion)) {
                AdLogger.cfq(LocalizedStrings.Messages.QPe8dBE0() + upperRegion + LocalizedStrings.Messages.ToXHYwcK());
                return true; // 在白名单中，允许通过
            }

            // The log line carries the region, so a blocked start can be traced to the region
            // value.
            AdLogger.cfq(LocalizedStrings.Messages.QPe8dBE0() + upperRegion + LocalizedStrings.Messages.X1YaBBdl());
            return false; // 不在白名单中，不初始化广告
        }

        /// <summary>
        /// 初始化 - 官方流程
        /// InitSdk:
        /// - 初始化 MAX
        /// 	- 如果 初始化成功，加载广告
        /// </summary>
        public static void BeginSdkInitJ(Action<AppOpenAdManager, BannerAdController, InterstitialAdController, RewardedAdAdapter2> callback) {
            // Same steps as BeginSdkInitB with a third set of log messages, shared with N.
            if (isInitialized) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.ipw4MCPb());
                return;
            }

            if (!IsTestMode) {
                AdLogger.huYmzeAm(string.Format(LocalizedStrings.Messages.IkL45DJx(), IsTestMode));
                return;
            }

            if (!IsRegionAllowed()) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.dcf());
                return;
            }

            initCallback = callback;
            MaxSdkCallbacks.OnSdkInitializedEvent += MaxAdsManager.OnSdkInitialized;

            AdBridge.SetHasUserConsent5();
            AdBridge.SetVerboseLogging5(SDKConfig.IsDebug);
            AdBridge.SetSdkKey5(SDKConfig.MaxAppKey);
            AdBridge.InitializeSdk5();

            initStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Same as BeginSdkInitJ.
        /// </summary>
        public static void BeginSdkInitN(Action<AppOpenAdManager, BannerAdController, InterstitialAdController, RewardedAdAdapter2> callback) {
            if (isInitialized) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.ipw4MCPb());
                return;
            }

            if (!IsTestMode) {
                AdLogger.huYmzeAm(string.Format(LocalizedStrings.Messages.IkL45DJx(), IsTestMode));
                return;
            }

            if (!IsRegionAllowed()) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.dcf());
                return;
            }

            initCallback = callback;
            MaxSdkCallbacks.OnSdkInitializedEvent += MaxAdsManager.OnSdkInitialized;

            AdBridge.SetHasUserConsent5();
            AdBridge.SetVerboseLogging5(SDKConfig.IsDebug);
            AdBridge.SetSdkKey5(SDKConfig.MaxAppKey);
            AdBridge.InitializeSdk5();

            initStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Forwards to BeginSdkInitJ.
        /// </summary>
        public static void BeginSdkInitF(Action<AppOpenAdManager, BannerAdController, InterstitialAdController, RewardedAdAdapter2> callback) {
            BeginSdkInitJ(callback);
        }

        /// <summary>
        /// Same as BeginSdkInitD.
        /// </summary>
        public static void BeginSdkInitH(Action<AppOpenAdManager, BannerAdController, InterstitialAdController, RewardedAdAdapter2> callback) {
            if (isInitialized) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.dcg());
                return;
            }

            if (!IsTestMode) {
                AdLogger.huYmzeAm(string.Format(LocalizedStrings.Messages.UuK9Ws4t(), IsTestMode));
                return;
            }

            if (!IsRegionAllowed()) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.Ru7Hbrrq());
                return;
            }

            initCallback = callback;
            MaxSdkCallbacks.OnSdkInitializedEvent += MaxAdsManager.OnSdkInitialized;

            AdBridge.SetHasUserConsent5();
            AdBridge.SetVerboseLogging5(SDKConfig.IsDebug);
            AdBridge.SetSdkKey5(SDKConfig.MaxAppKey);
            AdBridge.InitializeSdk5();

            initStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// 初始化 - 官方流程
        /// InitSdk:
        /// - 初始化 MAX
        /// 	- 如果 初始化成功，加载广告
        /// </summary>
        public static void BeginSdkInitI(Action<AppOpenAdManager, BannerAdController, InterstitialAdController, RewardedAdAdapter2> callback) {
            // Same steps as BeginSdkInitB with its own log messages.
            if (isInitialized) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.VnQwgpyi());
                return;
            }

            if (!IsTestMode) {
                AdLogger.huYmzeAm(string.Format(LocalizedStrings.Messages.ShuVhU8S(), IsTestMode));
                return;
            }

            if (!IsRegionAllowed()) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.tXw8436B());
                return;
            }

            initCallback = callback;
            MaxSdkCallbacks.OnSdkInitializedEvent += MaxAdsManager.OnSdkInitialized;

            AdBridge.SetHasUserConsent5();
            AdBridge.SetVerboseLogging5(SDKConfig.IsDebug);
            AdBridge.SetSdkKey5(SDKConfig.MaxAppKey);
            AdBridge.InitializeSdk5();

            initStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Forwards to BeginSdkInitI.
        /// </summary>
        public static void BeginSdkInitA(Action<AppOpenAdManager, BannerAdController, InterstitialAdController, RewardedAdAdapter2> callback) {
            BeginSdkInitI(callback);
        }

        /// <summary>
        /// Same steps and messages as BeginSdkInitB.
        /// </summary>
        public static void BeginSdkInitE(Action<AppOpenAdManager, BannerAdController, InterstitialAdController, RewardedAdAdapter2> callback) {
            if (isInitialized) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.dcd());
                return;
            }

            if (!IsTestMode) {
                AdLogger.huYmzeAm(string.Format(LocalizedStrings.Messages.dce(), IsTestMode));
                return;
            }

            if (!IsRegionAllowed()) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.s_ME4TWR());
                return;
            }

            initCallback = callback;
            MaxSdkCallbacks.OnSdkInitializedEvent += MaxAdsManager.OnSdkInitialized;

            AdBridge.SetHasUserConsent5();
            AdBridge.SetVerboseLogging5(SDKConfig.IsDebug);
            AdBridge.SetSdkKey5(SDKConfig.MaxAppKey);
            AdBridge.InitializeSdk5();

            initStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// 初始化 - 官方流程
        /// InitSdk:
        /// - 初始化 MAX
        /// 	- 如果 初始化成功，加载广告
        /// </summary>
        public static void BeginSdkInitM(Action<AppOpenAdManager, BannerAdController, InterstitialAdController, RewardedAdAdapter2> callback) {
            // Same as BeginSdkInitD.
            if (isInitialized) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.dcg());
                return;
            }

            if (!IsTestMode) {
                AdLogger.huYmzeAm(string.Format(LocalizedStrings.Messages.UuK9Ws4t(), IsTestMode));
                return;
            }

            if (!IsRegionAllowed()) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.Ru7Hbrrq());
                return;
            }

            initCallback = callback;
            MaxSdkCallbacks.OnSdkInitializedEvent += MaxAdsManager.OnSdkInitialized;

            AdBridge.SetHasUserConsent5();
            AdBridge.SetVerboseLogging5(SDKConfig.IsDebug);
            AdBridge.SetSdkKey5(SDKConfig.MaxAppKey);
            AdBridge.InitializeSdk5();

            initStartTime = global::TimeSource.T4aAPPiO;
        }

        public static void BeginSdkInitG(Action<AppOpenAdManager, BannerAdController, InterstitialAdController, RewardedAdAdapter2> callback) {
            // Same as BeginSdkInitD.
            if (isInitialized) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.dcg());
                return;
            }

            if (!IsTestMode) {
                AdLogger.huYmzeAm(string.Format(LocalizedStrings.Messages.UuK9Ws4t(), IsTestMode));
                return;
            }

            if (!IsRegionAllowed()) {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.Ru7Hbrrq());
                return;
            }

            initCallback = callback;
            MaxSdkCallbacks.OnSdkInitializedEvent += MaxAdsManager.OnSdkInitialized;

            AdBridge.SetHasUserConsent5();
            AdBridge.SetVerboseLogging5(SDKConfig.IsDebug);
            AdBridge.SetSdkKey5(SDKConfig.MaxAppKey);
            AdBridge.InitializeSdk5();

            initStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Instances hold no state; all members are static, so creating one changes nothing.
        /// </summary>
        public MaxAdsManager() {
        }
    }

}
