/*
 * Keeps two static pools each of interstitial and rewarded ads. One pool is built when the
 * KwaiAdsMgr.Init callback reports success; the other is built from AdSourceData bundles by
 * LoadBundle. ApplyRemoteConfig writes the app id, unit id lists, country allow list, enabled flag
 * and daily limit. The init methods read some of these when they are called, and the init callback
 * reads the rest when it runs, so config must be applied first to take effect. While fewer than
 * three ads of a type are ready, revenue or price events from the ads reload bundle ads in
 * round-robin order. Bundle events reload at once; Kwai events reload after a 15 second timer. The
 * many same-bodied accessor, logging and threshold methods all read or write these same shared
 * static fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityTimer;
using Messages = AdSdk.LocalizedStrings.Messages;

namespace AdSdk
{
    public class KwaiAdManager
    {
        #region Fields

        /// <summary>
        /// Set by the init methods just before KwaiAdsMgr.Init. InitState.OnKwaiInitialized invokes
        /// it and then clears it on success; after a failed init it stays set.
        /// </summary>
        private static Action<List<IDownloadTask>, List<IConnectable>> pendingInitCallback;
        /// <summary>
        /// Non-null while a delayed interstitial reload is pending. The timer callback nulls it
        /// before loading, so at most one retry is queued at a time.
        /// </summary>
        private static Timer interstitialRetryTimer;
        /// <summary>
        /// Upper-case country codes filled by ApplyRemoteConfig. An empty list makes
        /// IsCountryAllowed admit every country.
        /// </summary>
        private static List<string> allowedCountries = new List<string>();
        /// <summary>
        /// Rewarded counterpart of interstitialRetryTimer, with the same one-pending-retry rule.
        /// </summary>
        private static Timer rewardRetryTimer;
        private static string customAppKey;
        /// <summary>
        /// Ads created on a successful init, appended after the init callback has run. The
        /// ready-count checks and the ScaledMax methods read these lists.
        /// </summary>
        private static List<IDownloadTask> kwaiInterstitials = new List<IDownloadTask>();
        private static List<IConnectable> kwaiRewardedAds = new List<IConnectable>();
        /// <summary>
        /// Ads built by LoadBundle. Each call appends without removing earlier ads, so loading the
        /// same source twice holds both sets. LoadNextInterstitial and LoadNextRewarded reload only
        /// these ads.
        /// </summary>
        private static List<IDownloadTask> bundleInterstitials = new List<IDownloadTask>();
        private static List<IConnectable> bundleRewardedAds = new List<IConnectable>();
        /// <summary>
        /// Round-robin positions into the bundle lists; each wraps to 0 after the last entry.
        /// </summary>
        private static int nextInterstitialIndex = 0;
        private static int nextRewardedIndex = 0;
        /// <summary>
        /// Set only in the success branch of the init callback, so after a failed init the init
        /// methods can be called again.
        /// </summary>
        private static bool isInitialized = false;
        /// <summary>
        /// Defaults to true, so ads stay on unless ApplyRemoteConfig or a setter turns them off.
        /// </summary>
        private static bool adsEnabled = true;

        #endregion

        #region Properties

        public static string CustomAppKey
        {
            get { return customAppKey; }
            set { customAppKey = value; }
        }

        public static bool AdsEnabled
        {
            get { return adsEnabled; }
            set { adsEnabled = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each Get/Read/Fetch/Load/Query method below returns the same field as the AdsEnabled
        /// property, and each Set/Apply/Store method overwrites it.
        /// </summary>
        public static bool GetAdsEnabled() { return adsEnabled; }

        public static bool ReadAdsEnabled() { return adsEnabled; }

        public static bool FetchAdsEnabled() { return adsEnabled; }

        public static bool LoadAdsEnabled() { return adsEnabled; }

        public static bool QueryAdsEnabled() { return adsEnabled; }

        public static void SetAdsEnabled(bool enabled) { adsEnabled = enabled; }

        public static void ApplyAdsEnabled(bool enabled) { adsEnabled = enabled; }

        public static void StoreAdsEnabled(bool enabled) { adsEnabled = enabled; }

        /// <summary>
        /// These methods read or overwrite the field behind CustomAppKey. The init methods use that
        /// key instead of Messages.DefaultAppKey() when it is non-empty.
        /// </summary>
        public static string ReadCustomAppKey() { return customAppKey; }

        public static void ApplyCustomAppKey(string key) { customAppKey = key; }

        public static void WriteCustomAppKey(string key) { customAppKey = key; }

        public static void StoreCustomAppKey(string key) { customAppKey = key; }

        public static void SaveCustomAppKey(string key) { customAppKey = key; }

        public static void PushCustomAppKey(string key) { customAppKey = key; }

        public static void SetCustomAppKeyValue(string key) { customAppKey = key; }

        /// <summary>
        /// Builds the key AppStrings.SettingThree plus SettingEight, the same key ApplyRemoteConfig
        /// sets the limit on, passes it to DailyLimiter.Increment3 and logs the returned count. The
        /// next four methods do the same and differ only in the format string.
        /// </summary>
        public static void LogStoredCount()
        {
            int count = DailyLimiter.Increment3(AppStrings.SettingThree + AppStrings.SettingEight);
            AdLogger.Info(string.Format(Messages.StoredCountFormat(), count));
        }

        public static void LogStoredTotal()
        {
            int count = DailyLimiter.Increment3(AppStrings.SettingThree + AppStrings.SettingEight);
            AdLogger.Info(string.Format(Messages.StoredCountFormat(), count));
        }

        public static void LogStoredItems()
        {
            int count = DailyLimiter.Increment3(AppStrings.SettingThree + AppStrings.SettingEight);
            AdLogger.Info(string.Format(Messages.StoredItemsFormat(), count));
        }

        public static void LogStoredValues()
        {
            int count = DailyLimiter.Increment3(AppStrings.SettingThree + AppStrings.SettingEight);
            AdLogger.Info(string.Format(Messages.StoredItemsFormat(), count));
        }

        public static void LogStoredEntries()
        {
            int count = DailyLimiter.Increment3(AppStrings.SettingThree + AppStrings.SettingEight);
            AdLogger.Info(string.Format(Messages.StoredEntriesFormat(), count));
        }

        /// <summary>
        /// Returns DailyLimiter.HasRemaining1 for that same combined key; the four methods after it
        /// have identical bodies.
        /// </summary>
        public static bool IsStoredCountSet() { return DailyLimiter.HasRemaining1(AppStrings.SettingThree + AppStrings.SettingEight); }

        public static bool IsStoredCountValid() { return DailyLimiter.HasRemaining1(AppStrings.SettingThree + AppStrings.SettingEight); }

        public static bool IsStoredCountReady() { return DailyLimiter.HasRemaining1(AppStrings.SettingThree + AppStrings.SettingEight); }

        public static bool IsStoredCountReady2() { return DailyLimiter.HasRemaining1(AppStrings.SettingThree + AppStrings.SettingEight); }

        public static bool IsStoredCountFlagged() { return DailyLimiter.HasRemaining1(AppStrings.SettingThree + AppStrings.SettingEight); }

        /// <summary>
        /// True when at least three rewarded ads are ready across the Kwai and bundle lists
        /// together. For example, two ready Kwai ads plus one ready bundle ad sum to 3 and return
        /// true, while a sum of 2 returns false. Every HasReward method through HasRewardPoolLevel
        /// has this body, and the rewarded revenue handlers use it to stop reloading.
        /// </summary>
        public static bool HasRewardStock() { return kwaiRewardedAds.Count(ad => ad.IsReady()) + bundleRewardedAds.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasRewardPool() { return kwaiRewardedAds.Count(ad => ad.IsReady()) + bundleRewardedAds.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasRewardCount() { return kwaiRewardedAds.Count(ad => ad.IsReady()) + bundleRewardedAds.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasRewardSupply() { return kwaiRewardedAds.Count(ad => ad.IsReady()) + bundleRewardedAds.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasRewardReserve() { return kwaiRewardedAds.Count(ad => ad.IsReady()) + bundleRewardedAds.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasRewardBuffer() { return kwaiRewardedAds.Count(ad => ad.IsReady()) + bundleRewardedAds.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasRewardCapacity() { return kwaiRewardedAds.Count(ad => ad.IsReady()) + bundleRewardedAds.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasRewardInventory() { return kwaiRewardedAds.Count(ad => ad.IsReady()) + bundleRewardedAds.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasRewardPoolReady() { return kwaiRewardedAds.Count(ad => ad.IsReady()) + bundleRewardedAds.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasRewardPoolAvailable() { return kwaiRewardedAds.Count(ad => ad.IsReady()) + bundleRewardedAds.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasRewardThreshold() { return kwaiRewardedAds.Count(ad => ad.IsReady()) + bundleRewardedAds.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasRewardQuorum() { return kwaiRewardedAds.Count(ad => ad.IsReady()) + bundleRewardedAds.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasRewardPoolCount() { return kwaiRewardedAds.Count(ad => ad.IsReady()) + bundleRewardedAds.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasRewardPoolFilled() { return kwaiRewardedAds.Count(ad => ad.IsReady()) + bundleRewardedAds.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasRewardPoolSize() { return kwaiRewardedAds.Count(ad => ad.IsReady()) + bundleRewardedAds.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasRewardPoolLevel() { return kwaiRewardedAds.Count(ad => ad.IsReady()) + bundleRewardedAds.Count(ad => ad.IsReady()) >= 3; }

        /// <summary>
        /// The same threshold for interstitials: it counts ready ads in kwaiInterstitials and
        /// bundleInterstitials and returns true at a sum of 3 or more. The four methods after it
        /// are identical.
        /// </summary>
        public static bool HasInterstitialReady() { return kwaiInterstitials.Count(ad => ad.IsReady()) + bundleInterstitials.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasEnoughInterstitialAds() { return kwaiInterstitials.Count(ad => ad.IsReady()) + bundleInterstitials.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasInterstitialStock() { return kwaiInterstitials.Count(ad => ad.IsReady()) + bundleInterstitials.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasInterstitialCount() { return kwaiInterstitials.Count(ad => ad.IsReady()) + bundleInterstitials.Count(ad => ad.IsReady()) >= 3; }

        public static bool HasInterstitialReserve() { return kwaiInterstitials.Count(ad => ad.IsReady()) + bundleInterstitials.Count(ad => ad.IsReady()) >= 3; }

        /// <summary>
        /// Multiplies the largest Snapshot().Amount among kwaiRewardedAds by a fixed factor; bundle
        /// rewarded ads are not considered. With a largest Amount of 0.5, this method returns
        /// 1241.5 and ScaledMaxRewardWeighted returns 500.
        /// </summary>
        public static double ScaledMaxRewardPositive() { return kwaiRewardedAds.Max(ad => ad.Snapshot().Amount) * 2483d; }

        public static double ScaledMaxRewardNegative() { return kwaiRewardedAds.Max(ad => ad.Snapshot().Amount) * -1910d; }

        public static double ScaledMaxRewardDoubled() { return kwaiRewardedAds.Max(ad => ad.Snapshot().Amount) * -3815d; }

        public static double ScaledMaxRewardNegativeB() { return kwaiRewardedAds.Max(ad => ad.Snapshot().Amount) * -9810d; }

        public static double ScaledMaxRewardTripled() { return kwaiRewardedAds.Max(ad => ad.Snapshot().Amount) * 8584d; }

        public static double ScaledMaxRewardWeighted() { return kwaiRewardedAds.Max(ad => ad.Snapshot().Amount) * 1000d; }

        public static double ScaledMaxRewardAdjusted() { return kwaiRewardedAds.Max(ad => ad.Snapshot().Amount) * -6094d; }

        public static double ScaledMaxRewardReduced() { return kwaiRewardedAds.Max(ad => ad.Snapshot().Amount) * -1931d; }

        public static double ScaledMaxRewardHalved() { return kwaiRewardedAds.Max(ad => ad.Snapshot().Amount) * -5490d; }

        /// <summary>
        /// The same pattern over kwaiInterstitials only, each method with its own factor. A largest
        /// Amount of 2 gives 2000 here.
        /// </summary>
        public static double ScaledMaxInterstitialBase() { return kwaiInterstitials.Max(ad => ad.Snapshot().Amount) * 1000d; }

        public static double ScaledMaxInterstitialBoost() { return kwaiInterstitials.Max(ad => ad.Snapshot().Amount) * 8416d; }

        public static double ScaledMaxInterstitialHigh() { return kwaiInterstitials.Max(ad => ad.Snapshot().Amount) * 6934d; }

        public static double ScaledMaxInterstitialTrim() { return kwaiInterstitials.Max(ad => ad.Snapshot().Amount) * 6980d; }

        /// <summary>
        /// Starts the Kwai SDK only after the guards pass: not already initialized, ads enabled,
        /// country allowed, running on Android, and an app id set. The result arrives later through
        /// InitState.OnKwaiInitialized, which builds the ads and hands them to onInitialized.
        /// </summary>
        public static void InitKwaiSdk(Action<List<IDownloadTask>, List<IConnectable>> onInitialized)
        {
            // A fresh InitState per call holds the lists its success callback fills. It is created
            // before the guards, so an early return simply drops it.
            InitState state = new InitState();
            // isInitialized turns true only inside the callback. A second call made before the
            // first callback arrives therefore passes this check and replaces pendingInitCallback.
            if (isInitialized)
            {
                AdLogger.Warn(Messages.AlreadyInitialized());
                return;
            }
            if (!AdsEnabled)
            {
                AdLogger.Warn(string.Format(Messages.AdsDisabledFormat(), AdsEnabled));
                return;
            }
            // Reads allowedCountries at call time, so ApplyRemoteConfig has to run before this for
            // its country list to apply.
            if (!IsCountryAllowed())
            {
                AdLogger.Warn(Messages.CountryNotAllowed());
                return;
            }
            // Init goes on only on Android (as in StartKwaiSdk); elsewhere it stops here without
            // logging. The callback is never stored or invoked.
            if (UnityEngine.Application.platform != UnityEngine.RuntimePlatform.Android)
            {
                return;
            }
            // SDKConfig.KwaiAppId is overwritten by ApplyRemoteConfig whenever its config carries
            // the app id key.
            if (string.IsNullOrEmpty(SDKConfig.KwaiAppId))
            {
                AdLogger.Error(Messages.MissingAppId());
                return;
            }
            // Kept in a static field rather than in state, because the callback reaches it through
            // pendingInitCallback and clears it after one use.
            pendingInitCallback = onInitialized;
            // A non-empty CustomAppKey replaces the default key; a null or empty one keeps
            // Messages.DefaultAppKey().
            string appKey = Messages.DefaultAppKey();
            if (!string.IsNullOrEmpty(CustomAppKey))
            {
                appKey = CustomAppKey;
            }
            state.Interstitials = new List<IDownloadTask>();
            state.RewardedAds = new List<IConnectable>();
            // state.OnKwaiInitialized belongs to this call's InitState, so the callback fills this
            // state's two lists.
            KwaiAdsMgr.Init(SDKConfig.KwaiAppId, appKey, SDKConfig.IsDebug, state.OnKwaiInitialized);
        }

        /// <summary>
        /// Runs the same guards and init steps as InitKwaiSdk, statement for statement.
        /// </summary>
        public static void StartKwaiSdk(Action<List<IDownloadTask>, List<IConnectable>> onInitialized)
        {
            InitState state = new InitState();
            if (isInitialized)
            {
                AdLogger.Warn(Messages.AlreadyInitialized());
                return;
            }
            if (!AdsEnabled)
            {
                AdLogger.Warn(string.Format(Messages.AdsDisabledFormat(), AdsEnabled));
                return;
            }
            if (!IsCountryAllowed())
            {
                AdLogger.Warn(Messages.CountryNotAllowed());
                return;
            }
            if (UnityEngine.Application.platform != UnityEngine.RuntimePlatform.Android)
            {
                return;
            }
            if (string.IsNullOrEmpty(SDKConfig.KwaiAppId))
            {
                AdLogger.Error(Messages.MissingAppId());
                return;
            }
            pendingInitCallback = onInitialized;
            string appKey = Messages.DefaultAppKey();
            if (!string.IsNullOrEmpty(CustomAppKey))
            {
                appKey = CustomAppKey;
            }
            state.Interstitials = new List<IDownloadTask>();
            state.RewardedAds = new List<IConnectable>();
            KwaiAdsMgr.Init(SDKConfig.KwaiAppId, appKey, SDKConfig.IsDebug, state.OnKwaiInitialized);
        }

        /// <summary>
        /// Copies settings from a key-value config into SDKConfig, DailyLimiter and this class's
        /// fields. A missing key leaves the app id, app key, daily limit, enabled flag or country
        /// list unchanged. Both unit id lists are replaced on every call, so a config without unit
        /// keys clears them.
        /// </summary>
        public static void ApplyRemoteConfig(Dictionary<string, object> config)
        {
            object appId;
            // Values are converted with ToString(), so any value type is accepted as long as its
            // text form is the id.
            if (DictionaryExtensions.TryGetEntry(config, Messages.AppIdKey(), out appId))
            {
                SDKConfig.KwaiAppId = appId.ToString();
            }
            object appKey;
            if (DictionaryExtensions.TryGetEntry(config, Messages.AppKeyKey(), out appKey))
            {
                CustomAppKey = appKey.ToString();
            }

            // The first key is added before the second, and empty strings are skipped, so the list
            // holds zero, one or two ids. In the init callback a position in this list sets the
            // load delay and decides whether that ad drives retries.
            List<string> videoUnitIds = new List<string>();
            object videoUnitFirst;
            if (DictionaryExtensions.TryGetEntry(config, Messages.VideoUnitKeyFirst(), out videoUnitFirst))
            {
                string unitId = videoUnitFirst.ToString();
                if (!string.IsNullOrEmpty(unitId))
                {
                    videoUnitIds.Add(unitId);
                }
            }
            object videoUnitSecond;
            if (DictionaryExtensions.TryGetEntry(config, Messages.VideoUnitKeySecond(), out videoUnitSecond))
            {
                string unitId = videoUnitSecond.ToString();
                if (!string.IsNullOrEmpty(unitId))
                {
                    videoUnitIds.Add(unitId);
                }
            }

            List<string> interUnitIds = new List<string>();
            object interUnitFirst;
            if (DictionaryExtensions.TryGetEntry(config, Messages.InterUnitKeyFirst(), out interUnitFirst))
            {
                string unitId = interUnitFirst.ToString();
                if (!string.IsNullOrEmpty(unitId))
                {
                    interUnitIds.Add(unitId);
                }
            }
            object interUnitSecond;
            if (DictionaryExtensions.TryGetEntry(config, Messages.InterUnitKeySecond(), out interUnitSecond))
            {
                string unitId = interUnitSecond.ToString();
                if (!string.IsNullOrEmpty(unitId))
                {
                    interUnitIds.Add(unitId);
                }
            }

            // Assigned whether or not any unit key was found.
            SDKConfig.KwaiVideoUnitId = videoUnitIds;
            SDKConfig.KwaiInterUnitId = interUnitIds;

            object dailyLimit;
            if (DictionaryExtensions.TryGetEntry(config, Messages.DailyLimitKey(), out dailyLimit))
            {
                string limitText = dailyLimit.ToString();
                int limit;
                // int.TryParse means "5" sets a limit of 5. Text such as "5.0" or "five" is only
                // logged, and the previous limit stays.
                if (int.TryParse(limitText, out limit))
                {
                    DailyLimiter.SetLimit1(AppStrings.SettingThree + AppStrings.SettingEight, limit);
                }
                else
                {
                    AdLogger.Info(Messages.InvalidDailyLimit() + limitText);
                }
            }

            object enabled;
            if (DictionaryExtensions.TryGetEntry(config, Messages.EnabledKey(), out enabled))
            {
                // string.Equals here is ordinal, so the text must match Messages.EnabledValue()
                // exactly, including case. Any other value turns ads off.
                AdsEnabled = enabled.ToString().Equals(Messages.EnabledValue());
            }

            object countries;
            if (DictionaryExtensions.TryGetEntry(config, Messages.CountriesKey(), out countries))
            {
                // Normalizes the list: one replacement via Messages, then a split on ASCII and
                // full-width commas and semicolons, dropping empty pieces, upper-casing and
                // removing duplicates. If the replacement leaves it unchanged, "us;BR,,us" becomes
                // US and BR. An empty value yields an empty list, which admits all countries.
                allowedCountries = countries.ToString()
                    .Replace(Messages.CountriesReplaceFrom(), Messages.CountriesReplaceTo())
                    .Split(new char[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(country => country.ToUpper())
                    .Distinct()
                    .ToList();
            }
        }

        /// <summary>
        /// Forwards to ApplyRemoteConfig with no other steps.
        /// </summary>
        public static void ApplyConfigPayload(Dictionary<string, object> config)
        {
            ApplyRemoteConfig(config);
        }

        /// <summary>
        /// Each public bundle method passes its own Messages strings to LoadBundle, and several
        /// methods share the same set. The network key among them selects which ad data LoadBundle
        /// reads from the source.
        /// </summary>
        public static void LoadAdBundle(AdSourceData source, Action<List<IDownloadTask>, List<IConnectable>> onLoaded)
        {
            LoadBundle(source, onLoaded, Messages.LoadBundleStart(), Messages.LoadBundleNetwork(), Messages.LoadBundleInterstitialCount(), Messages.LoadBundleRewardCount(), Messages.LoadBundleTotals());
        }

        public static void FetchAdBundle(AdSourceData source, Action<List<IDownloadTask>, List<IConnectable>> onLoaded)
        {
            LoadBundle(source, onLoaded, Messages.FetchBundleStart(), Messages.FetchBundleNetwork(), Messages.FetchBundleInterstitialCount(), Messages.FetchBundleRewardCount(), Messages.FetchBundleTotals());
        }

        public static void CollectAdBundle(AdSourceData source, Action<List<IDownloadTask>, List<IConnectable>> onLoaded)
        {
            LoadBundle(source, onLoaded, Messages.FetchBundleStart(), Messages.FetchBundleNetwork(), Messages.FetchBundleInterstitialCount(), Messages.FetchBundleRewardCount(), Messages.FetchBundleTotals());
        }

        public static void PrepareAdBundle(AdSourceData source, Action<List<IDownloadTask>, List<IConnectable>> onLoaded)
        {
            LoadBundle(source, onLoaded, Messages.PrepareBundleStart(), Messages.PrepareBundleNetwork(), Messages.PrepareBundleInterstitialCount(), Messages.PrepareBundleRewardCount(), Messages.PrepareBundleTotals());
        }

        public static void RefreshAdBundle(AdSourceData source, Action<List<IDownloadTask>, List<IConnectable>> onLoaded)
        {
            LoadBundle(source, onLoaded, Messages.PrepareBundleStart(), Messages.PrepareBundleNetwork(), Messages.PrepareBundleInterstitialCount(), Messages.PrepareBundleRewardCount(), Messages.PrepareBundleTotals());
        }

        public static void BuildAdBundle(AdSourceData source, Action<List<IDownloadTask>, List<IConnectable>> onLoaded)
        {
            LoadBundle(source, onLoaded, Messages.PrepareBundleStart(), Messages.PrepareBundleNetwork(), Messages.PrepareBundleInterstitialCount(), Messages.PrepareBundleRewardCount(), Messages.PrepareBundleTotals());
        }

        public static void GatherAdBundle(AdSourceData source, Action<List<IDownloadTask>, List<IConnectable>> onLoaded)
        {
            LoadBundle(source, onLoaded, Messages.PrepareBundleStart(), Messages.PrepareBundleNetwork(), Messages.PrepareBundleInterstitialCount(), Messages.PrepareBundleRewardCount(), Messages.PrepareBundleTotals());
        }

        public static void PullAdBundle(AdSourceData source, Action<List<IDownloadTask>, List<IConnectable>> onLoaded)
        {
            LoadBundle(source, onLoaded, Messages.PullBundleStart(), Messages.PullBundleNetwork(), Messages.PullBundleInterstitialCount(), Messages.PullBundleRewardCount(), Messages.PullBundleTotals());
        }

        public static void CacheAdBundle(AdSourceData source, Action<List<IDownloadTask>, List<IConnectable>> onLoaded)
        {
            LoadBundle(source, onLoaded, Messages.CacheBundleStart(), Messages.CacheBundleNetwork(), Messages.CacheBundleInterstitialCount(), Messages.CacheBundleRewardCount(), Messages.CacheBundleTotals());
        }

        public static void ReadAdBundle(AdSourceData source, Action<List<IDownloadTask>, List<IConnectable>> onLoaded)
        {
            LoadBundle(source, onLoaded, Messages.CacheBundleStart(), Messages.CacheBundleNetwork(), Messages.CacheBundleInterstitialCount(), Messages.CacheBundleRewardCount(), Messages.CacheBundleTotals());
        }

        /// <summary>
        /// Builds bundle ads from the source's data for one network key and the device country. It
        /// hands them to onLoaded, then appends them to the bundle pools that the round-robin
        /// reloads draw from.
        /// </summary>
        private static void LoadBundle(AdSourceData source, Action<List<IDownloadTask>, List<IConnectable>> onLoaded, string startMessage, string networkKey, string interstitialCountFormat, string rewardCountFormat, string totalsFormat)
        {
            string countryCode = MobileData.CountryCode;
            AdLogger.Info(startMessage + countryCode);
            AdTypeData adData;
            // When no data is found, the method returns without calling onLoaded, so the caller
            // gets no callback in that case.
            if (!source.TryGetNormalizedAdData(networkKey, countryCode, out adData))
            {
                return;
            }

            List<IDownloadTask> interstitials = new List<IDownloadTask>();
            if (adData.Interstitial != null)
            {
                foreach (KeyValuePair<string, float> entry in adData.Interstitial)
                {
                    AdController controller = new AdController();
                    // Each entry's key becomes the controller's EventDetail and its value the
                    // EventDuration; Reset is called after ApplyConfig.
                    controller.ApplyConfig(new AdEventReport { EventDetail = entry.Key, EventDuration = entry.Value });
                    controller.Reset();
                    // Price changes go to OnInterstitialPriceChanged, which reloads the next
                    // bundle interstitial while fewer than three are ready. controller is declared
                    // per iteration, so each dismissal lambda reports its own snapshot.
                    controller.OnPriceChanged += OnInterstitialPriceChanged;
                    controller.OnDismissed += () => ReportRecord(controller.Snapshot());
                    interstitials.Add(controller);
                }
                // Sorted ascending by Snapshot().Ratio within this batch only. Batches are
                // appended, so the whole bundle list is ordered per batch, not overall.
                interstitials.Sort((left, right) => left.Snapshot().Ratio.CompareTo(right.Snapshot().Ratio));
                AdLogger.Info(string.Format(interstitialCountFormat, interstitials.Count));
            }

            List<IConnectable> rewardedAds = new List<IConnectable>();
            if (adData.Reward != null)
            {
                foreach (KeyValuePair<string, float> entry in adData.Reward)
                {
                    RewardedAdAdapter adapter = new RewardedAdAdapter();
                    // Rewarded entries put the key into wFapg97f rather than EventDetail; the
                    // value still goes to EventDuration.
                    adapter.ApplyConfig(new AdEventReport { wFapg97f = entry.Key, EventDuration = entry.Value });
                    adapter.Reset();
                    adapter.RevenueChanged += OnRewardedRevenueChanged;
                    adapter.ClosedHandler += () => ReportRecord(adapter.Snapshot());
                    rewardedAds.Add(adapter);
                }
                // The same ascending per-batch sort by Snapshot().Ratio as for interstitials.
                rewardedAds.Sort((left, right) => left.Snapshot().Ratio.CompareTo(right.Snapshot().Ratio));
                AdLogger.Info(string.Format(rewardCountFormat, rewardedAds.Count));
            }

            // onLoaded receives only this call's new ads. It runs before they join the bundle
            // pools, so pool counts read inside the callback exclude them.
            if (onLoaded != null)
            {
                onLoaded(interstitials, rewardedAds);
            }
            bundleInterstitials.AddRange(interstitials);
            bundleRewardedAds.AddRange(rewardedAds);
            // The totals include ads from every earlier LoadBundle call.
            AdLogger.Info(string.Format(totalsFormat, bundleInterstitials.Count, bundleRewardedAds.Count));
        }

        /// <summary>
        /// Admits the device when the allow list is empty or contains the upper-cased country code.
        /// The match is exact against the upper-cased entries ApplyRemoteConfig stored.
        /// </summary>
        private static bool IsCountryAllowed()
        {
            string countryCode = MobileData.CountryCode;
            if (allowedCountries.Count == 0)
            {
                AdLogger.Info(Messages.CountryListEmpty());
                return true;
            }
            string upperCode = countryCode.ToUpper();
            if (allowedCountries.Contains(upperCode))
            {
                AdLogger.Info(Messages.CountryPrefix() + upperCode + Messages.CountryAllowedSuffix());
                return true;
            }
            AdLogger.Info(Messages.CountryPrefix() + upperCode + Messages.CountryBlockedSuffix());
            return false;
        }

        /// <summary>
        /// Subscribed only by the Kwai interstitial built from index 0. While fewer than three
        /// interstitials are ready and no retry is pending, it schedules LoadNextInterstitial with
        /// the reported unit id and revenue after 15 seconds. The timer is one-shot and runs on
        /// real time.
        /// </summary>
        private static void OnKwaiInterstitialRevenue(string unitId, double revenue)
        {
            AdLogger.Info(string.Format(Messages.InterstitialRetryFormat(), unitId, revenue));
            if (HasInterstitialReady())
            {
                AdLogger.Warn(Messages.InterstitialEnough());
                return;
            }
            if (interstitialRetryTimer != null)
            {
                AdLogger.Warn(Messages.InterstitialRetryPending());
                return;
            }
            interstitialRetryTimer = Timer.Register(15f, () =>
            {
                // Cleared before loading, so a revenue event after the timer fires can queue a new
                // retry.
                interstitialRetryTimer = null;
                LoadNextInterstitial(unitId, revenue);
            }, null, false, true, null);
        }

        /// <summary>
        /// Rewarded counterpart, subscribed only by the Kwai rewarded ad from index 0.
        /// HasRewardStock gates it, and rewardRetryTimer allows at most one pending retry.
        /// </summary>
        private static void OnKwaiRewardedRevenue(string unitId, double revenue)
        {
            AdLogger.Info(string.Format(Messages.RewardRetryFormat(), unitId, revenue));
            if (HasRewardStock())
            {
                AdLogger.Warn(Messages.RewardEnough());
                return;
            }
            if (rewardRetryTimer != null)
            {
                AdLogger.Warn(Messages.RewardRetryPending());
                return;
            }
            rewardRetryTimer = Timer.Register(15f, () =>
            {
                rewardRetryTimer = null;
                LoadNextRewarded(unitId, revenue);
            }, null, false, true, null);
        }

        /// <summary>
        /// Raised by bundle interstitials. Unlike the Kwai path, it reloads at once with no timer,
        /// as long as fewer than three interstitials are ready.
        /// </summary>
        private static void OnInterstitialPriceChanged(string unitId, double revenue)
        {
            if (HasInterstitialReady())
            {
                AdLogger.Warn(Messages.InterstitialEnough());
                return;
            }
            LoadNextInterstitial(unitId, revenue);
        }

        /// <summary>
        /// Rewarded counterpart for bundle adapters; it reloads at once while fewer than three
        /// rewarded ads are ready.
        /// </summary>
        private static void OnRewardedRevenueChanged(string unitId, double revenue)
        {
            if (HasRewardStock())
            {
                AdLogger.Warn(Messages.RewardEnough());
                return;
            }
            LoadNextRewarded(unitId, revenue);
        }

        /// <summary>
        /// Reloads the bundle interstitial at nextInterstitialIndex with the given revenue as its
        /// price, then advances the index with wraparound. With three entries and index 2, entry 2
        /// is used and the index becomes 3, which wraps to 0. An empty pool makes the Count check
        /// false, so nothing happens.
        /// </summary>
        private static void LoadNextInterstitial(string unitId, double revenue)
        {
            AdLogger.Info(string.Format(Messages.InterstitialLoadNextFormat(), unitId, revenue, bundleInterstitials.Count, nextInterstitialIndex));
            if (bundleInterstitials.Count > nextInterstitialIndex)
            {
                // bundleInterstitials is filled only by LoadBundle with AdController instances, so
                // this cast finds a controller for each of its entries.
                AdController controller = bundleInterstitials[nextInterstitialIndex] as AdController;
                if (controller != null)
                {
                    // An ad that is already ready is not reloaded, but the index still advances,
                    // so the next call moves on to another entry.
                    if (!controller.IsReady())
                    {
                        controller.SetPriceFromRaw(revenue);
                        controller.ResetAndReload();
                    }
                    nextInterstitialIndex++;
                    nextInterstitialIndex = nextInterstitialIndex >= bundleInterstitials.Count ? 0 : nextInterstitialIndex;
                }
            }
        }

        /// <summary>
        /// Rewarded counterpart: if the adapter at nextRewardedIndex is not ready, it sets the
        /// revenue and calls LoadAd. It then advances and wraps nextRewardedIndex the same way.
        /// </summary>
        private static void LoadNextRewarded(string unitId, double revenue)
        {
            AdLogger.Info(string.Format(Messages.RewardLoadNextFormat(), unitId, revenue, bundleRewardedAds.Count, nextRewardedIndex));
            if (bundleRewardedAds.Count > nextRewardedIndex)
            {
                // bundleRewardedAds holds only the RewardedAdAdapter instances LoadBundle adds, so
                // this cast succeeds for its entries.
                RewardedAdAdapter adapter = bundleRewardedAds[nextRewardedIndex] as RewardedAdAdapter;
                if (adapter != null)
                {
                    if (!adapter.IsReady())
                    {
                        adapter.SetRevenue(revenue);
                        adapter.LoadAd();
                    }
                    nextRewardedIndex++;
                    nextRewardedIndex = nextRewardedIndex >= bundleRewardedAds.Count ? 0 : nextRewardedIndex;
                }
            }
        }

        /// <summary>
        /// Shared close and dismiss handler for both pools; it passes the ad's snapshot to
        /// Logger.Report.
        /// </summary>
        private static void ReportRecord(TextRecord record)
        {
            Logger.Report(record);
        }

        /// <summary>
        /// Per-init holder for the lists built when KwaiAdsMgr reports its result. Its callback is
        /// the only code that sets isInitialized.
        /// </summary>
        private sealed class InitState
        {
            public List<IDownloadTask> Interstitials;
            public List<IConnectable> RewardedAds;

            /// <summary>
            /// On failure it only logs, leaving isInitialized false and pendingInitCallback set. On
            /// success it builds one ad per non-empty unit id, reading SDKConfig's lists as they
            /// stand when the callback runs, not when init was called.
            /// </summary>
            internal void OnKwaiInitialized(bool success, int code, string message)
            {
                AdLogger.Info(string.Format(Messages.KwaiInitResultFormat(), success, code, message));

                if (success)
                {
                    KwaiAdManager.isInitialized = true;

                    for (int index = 0; index < SDKConfig.KwaiInterUnitId.Count; index++)
                    {
                        string unitId = SDKConfig.KwaiInterUnitId[index];
                        if (!string.IsNullOrEmpty(unitId))
                        {
                            // The load delay grows with list position: 0 for index 0 and 10 for
                            // index 1. An empty id is skipped but still takes its index.
                            InterstitialSlotAd interstitialAd = new InterstitialSlotAd { LoadDelay = index * 10 };
                            interstitialAd.ApplyConfig(new AdEventReport { EventDetail = unitId });
                            interstitialAd.Reset();
                            // Only the ad at index 0 subscribes to the revenue retry handler. If
                            // the id at index 0 is empty, no Kwai interstitial subscribes at all.
                            if (index == 0)
                            {
                                interstitialAd.PriceLoadedCallback += KwaiAdManager.OnKwaiInterstitialRevenue;
                            }

                            // interstitialAd is declared inside the loop, so each closure reports
                            // its own ad's snapshot.
                            interstitialAd.ClosedCallback += () => KwaiAdManager.ReportRecord(interstitialAd.Snapshot());
                            Interstitials.Add(interstitialAd);
                        }
                    }

                    for (int index = 0; index < SDKConfig.KwaiVideoUnitId.Count; index++)
                    {
                        string unitId = SDKConfig.KwaiVideoUnitId[index];
                        if (!string.IsNullOrEmpty(unitId))
                        {
                            // Rewarded ads follow the same pattern: RetryDelay is the index times
                            // 10, and the unit id goes into wFapg97f.
                            RewardedVideoAdController rewardedAd = new RewardedVideoAdController { RetryDelay = index * 10 };
                            rewardedAd.ApplyConfig(new AdEventReport { wFapg97f = unitId });
                            rewardedAd.Reset();
                            if (index == 0)
                            {
                                rewardedAd.OnRevenueCallback += KwaiAdManager.OnKwaiRewardedRevenue;
                            }

                            rewardedAd.OnClosedCallback += () => KwaiAdManager.ReportRecord(rewardedAd.Snapshot());
                            RewardedAds.Add(rewardedAd);
                        }
                    }

                    // The callback runs before these ads join kwaiInterstitials and
                    // kwaiRewardedAds, so ready-count checks made inside it do not count them.
                    pendingInitCallback?.Invoke(Interstitials, RewardedAds);
                    pendingInitCallback = null;
                    kwaiInterstitials.AddRange(Interstitials);
                    kwaiRewardedAds.AddRange(RewardedAds);
                }
            }
        }

        #endregion
    }
}
