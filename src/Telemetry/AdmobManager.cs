/*
 * Holds static ad settings and starts the Google Mobile Ads SDK at most once through its entry
 * points. The ApplyRemoteConfig* methods copy dictionary values into the SDKConfig unit IDs, a
 * quota cap, the adsEnabled flag and an uppercase region allow-list. The splash and full entry
 * points read those values at call time, so config has to be applied first. Both kinds share
 * initStarted: whichever runs first calls MobileAds.Initialize, and a later full call gets one
 * late interstitial and offer pair through lateAdsCreated. The remaining members query or record
 * quota uses, format a sentinel-aware number, divide by fixed constants, or read and write
 * adsEnabled.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;

namespace Telemetry
{
    /// <summary>
    /// Every member is static, so all callers share one set of flags, one region list and one
    /// pending callback for as long as the type stays loaded.
    /// </summary>
    public class AdmobManager
    {
        /// <summary>
        /// Read-only view of missingValue (9999). FormatValueOne, Two and Three compare their input
        /// against it with exact double equality.
        /// </summary>
        public static double MissingValue
        {
            get => missingValue;
        }

        /// <summary>
        /// Shares its backing field with every GetAdsEnabled* getter and every setter helper at the
        /// end of the class. The full entry points read it through this property on each call, so a
        /// change made before a call takes effect on that call.
        /// </summary>
        public static bool AdsEnabled
        {
            get => adsEnabled;
            set => adsEnabled = value;
        }

        /// <summary>
        /// Sentinel 9999 used as the missing-value marker by the FormatValue methods. Being static
        /// readonly, it is fixed once the type initializer has run.
        /// </summary>
        static readonly double missingValue = 9999;
        /// <summary>
        /// Uppercase region codes that may initialize ads. An empty list means no restriction, and
        /// IsRegionAllowed then returns true. Each ApplyRemoteConfig* call that finds the region
        /// key replaces the whole list instead of adding to it.
        /// </summary>
        static List<String> allowedRegions = new List<String>();
        /// <summary>
        /// Set by whichever splash or full entry point first reaches MobileAds.Initialize. Nothing
        /// in this class resets it, so the SDK is started at most once through these paths, and
        /// every later call takes a warning branch.
        /// </summary>
        static bool initStarted = false;
        /// <summary>
        /// Limits the late branch of the full entry points. The interstitial and offer units are
        /// built and handed out only on the first full call that arrives after initStarted is
        /// already true.
        /// </summary>
        static bool lateAdsCreated = false;
        /// <summary>
        /// Starts true, so ads are allowed until a remote config or one of the setters turns them
        /// off.
        /// </summary>
        static bool adsEnabled = true;

        /// <summary>
        /// Copies recognised keys from a remote config dictionary into shared settings. Each of the
        /// six settings is looked up on its own, and a missing key leaves the earlier value
        /// untouched. A partial dictionary therefore updates only what it contains, and no setting
        /// depends on another being present.
        /// </summary>
        public static void ApplyRemoteConfig(Dictionary<String, Object> config)
        {
            // HnisD_ZJ reports through its bool result whether the key was found and yields the
            // value through the out parameter. ToString then turns whatever object came back into
            // the stored ID text.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.COFfi1KG(), out var appId))
            {
                SDKConfig.AdmobAppId = appId.ToString();
            }

            // The video unit ID ends up as the Source of every ReportRecord built later, which
            // decides whether an OfferUnit is created.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.M_n9nGd_(), out var videoUnitId))
            {
                SDKConfig.AdmobVideoUnitId = videoUnitId.ToString();
            }

            // The interstitial unit ID ends up as the Description of every ReportRecord, which
            // decides whether an InterstitialAd is created.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.tbB3ay8K(), out var interUnitId))
            {
                SDKConfig.AdmobInterUnitId = interUnitId.ToString();
            }

            // The cap arrives as an object and is parsed from its string form. int.TryParse
            // accepts surrounding whitespace and an optional sign, so " 5 " becomes 5. Text such
            // as "5.0" or "five" fails, goes to the log branch, and leaves the cap unchanged.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.y6EJQgul(), out var capValue))
            {
                var capText = capValue.ToString();
                if (int.TryParse(capText, out var cap))
                {
                    // The cap is stored under the same combined key that every HasStoredFlag* and
                    // ReportStoredCount* method uses, so all of them work against this one limit.
                    DailyQuotaStore.SetCap(Lf972Raw.ServiceHost + Lf972Raw.ContentType, cap);
                }
                else
                {
                    // The raw text is appended to the message so that the rejected value shows in
                    // the log.
                    DebugLogger.LogText(b.AdText.bzi() + capText);
                }
            }

            // Equals is ordinal and case-sensitive here. Only an exact match with the expected
            // text enables ads. Any other value under this key, including a different casing, sets
            // AdsEnabled to false.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.bzj(), out var enabledValue))
            {
                AdsEnabled = enabledValue.ToString().Equals(b.AdText.SyFmU5_r());
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.bzk(), out var regionsValue))
            {
                // The text first has one substring replaced, then is split on ASCII and full-width
                // commas and semicolons. RemoveEmptyEntries drops gaps, ToUpper normalises case
                // using the current culture, and Distinct removes repeats. For example, an input
                // "us;ca,,us" that contains none of the replaced text gives [US, CA].
                allowedRegions = (regionsValue.ToString().Replace(b.AdText.Sjuy_oB1(), b.AdText.NTb4Djbc()).Split(new[] {',', ';', '，', '；'}, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList());
            }
        }

        /// <summary>
        /// Asks the quota store whether uses remain under the combined key built from
        /// Lf972Raw.ServiceHost and Lf972Raw.ContentType. Every HasStoredFlag* method has this same
        /// body, so at any moment they all return the same answer.
        /// </summary>
        public static bool HasStoredFlagSix() => DailyQuotaStore.HasRemainingUses(Lf972Raw.ServiceHost + Lf972Raw.ContentType);

        /// <summary>
        /// Same query and key as HasStoredFlagSix. The key is rebuilt on each call, so the lookup
        /// always reflects the current Lf972Raw values.
        /// </summary>
        public static bool HasStoredFlagTwo() => DailyQuotaStore.HasRemainingUses(Lf972Raw.ServiceHost + Lf972Raw.ContentType);

        /// <summary>
        /// Reads the same key that ReportStoredCount* passes to RecordUse and that
        /// ApplyRemoteConfig* passes to SetCap.
        /// </summary>
        public static bool HasStoredFlagSeven() => DailyQuotaStore.HasRemainingUses(Lf972Raw.ServiceHost + Lf972Raw.ContentType);

        /// <summary>
        /// Equivalent to every other HasStoredFlag* method; none of them keeps a separate count.
        /// </summary>
        public static bool HasStoredFlagFour() => DailyQuotaStore.HasRemainingUses(Lf972Raw.ServiceHost + Lf972Raw.ContentType);

        /// <summary>
        /// Same combined key and store call as HasStoredFlagSix.
        /// </summary>
        public static bool HasStoredFlagThree() => DailyQuotaStore.HasRemainingUses(Lf972Raw.ServiceHost + Lf972Raw.ContentType);
        
        /// <summary>
        /// Same combined key and store call as HasStoredFlagSix.
        /// </summary>
        public static bool HasStoredFlagFive() => DailyQuotaStore.HasRemainingUses(Lf972Raw.ServiceHost + Lf972Raw.ContentType);

        /// <summary>
        /// Same combined key and store call as HasStoredFlagSix.
        /// </summary>
        public static bool HasStoredFlagTwelve() => DailyQuotaStore.HasRemainingUses(Lf972Raw.ServiceHost + Lf972Raw.ContentType);

        /// <summary>
        /// Same combined key and store call as HasStoredFlagSix.
        /// </summary>
        public static bool HasStoredFlagTen() => DailyQuotaStore.HasRemainingUses(Lf972Raw.ServiceHost + Lf972Raw.ContentType);

        /// <summary>
        /// Same combined key and store call as HasStoredFlagSix.
        /// </summary>
        public static bool HasStoredFlagOne() => DailyQuotaStore.HasRemainingUses(Lf972Raw.ServiceHost + Lf972Raw.ContentType);

        /// <summary>
        /// Same combined key and store call as HasStoredFlagSix.
        /// </summary>
        public static bool HasStoredFlagEleven() => DailyQuotaStore.HasRemainingUses(Lf972Raw.ServiceHost + Lf972Raw.ContentType);

        /// <summary>
        /// Same combined key and store call as HasStoredFlagSix.
        /// </summary>
        public static bool HasStoredFlagEight() => DailyQuotaStore.HasRemainingUses(Lf972Raw.ServiceHost + Lf972Raw.ContentType);

        /// <summary>
        /// Returns the backing field directly, so it always agrees with the AdsEnabled getter and
        /// with GetAdsEnabledOne through Six.
        /// </summary>
        public static bool GetAdsEnabledSeven() => adsEnabled;

        /// <summary>
        /// Same combined key and store call as HasStoredFlagSix.
        /// </summary>
        public static bool HasStoredFlagNine() => DailyQuotaStore.HasRemainingUses(Lf972Raw.ServiceHost + Lf972Raw.ContentType);

        /// <summary>
        /// Applies the same six settings as ApplyRemoteConfig, but looks them up under its own set
        /// of key texts. ApplyRemoteConfigKappa, Mu, Nu and Xi use exactly these keys and behave
        /// the same.
        /// </summary>
        public static void ApplyRemoteConfigLambda(Dictionary<String, Object> config)
        {
            // The app ID is stored as text even if the config held a number; the value's own
            // ToString decides the exact characters.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.tDttVVlp(), out var appId))
            {
                SDKConfig.AdmobAppId = appId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.XjGkWsBA(), out var videoUnitId))
            {
                SDKConfig.AdmobVideoUnitId = videoUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.bzf(), out var interUnitId))
            {
                SDKConfig.AdmobInterUnitId = interUnitId.ToString();
            }

            // A failed parse only logs. It keeps whatever cap the store already had rather than
            // resetting it.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.Jlo72Xpg(), out var capValue))
            {
                var capText = capValue.ToString();
                if (int.TryParse(capText, out var cap))
                {
                    DailyQuotaStore.SetCap(Lf972Raw.ServiceHost + Lf972Raw.ContentType, cap);
                }
                else
                {
                    DebugLogger.LogText(b.AdText.gHodQ7hO() + capText);
                }
            }

            // When this key is present but its value does not match, ads are disabled even if they
            // were enabled before. Only a missing key keeps the earlier flag.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.N6GvUGIT(), out var enabledValue))
            {
                AdsEnabled = enabledValue.ToString().Equals(b.AdText.bzg());
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.siEKVO5z(), out var regionsValue))
            {
                // If splitting leaves no entries, the list becomes empty, which IsRegionAllowed
                // treats as allowing every region.
                allowedRegions = (regionsValue.ToString().Replace(b.AdText.mqzBuAGJ(), b.AdText.d4fU378p()).Split(new[] {',', ';', '，', '；'}, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList());
            }
        }

        /// <summary>
        /// Looks up the same keys as ApplyRemoteConfigLambda and has the same effect on SDKConfig,
        /// the quota cap, adsEnabled and allowedRegions.
        /// </summary>
        public static void ApplyRemoteConfigKappa(Dictionary<String, Object> config)
        {
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.tDttVVlp(), out var appId))
            {
                SDKConfig.AdmobAppId = appId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.XjGkWsBA(), out var videoUnitId))
            {
                SDKConfig.AdmobVideoUnitId = videoUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.bzf(), out var interUnitId))
            {
                SDKConfig.AdmobInterUnitId = interUnitId.ToString();
            }

            // When parsing fails, the log message names the rejected text and the stored cap is
            // left as it was.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.Jlo72Xpg(), out var capValue))
            {
                var capText = capValue.ToString();
                if (int.TryParse(capText, out var cap))
                {
                    DailyQuotaStore.SetCap(Lf972Raw.ServiceHost + Lf972Raw.ContentType, cap);
                }
                else
                {
                    DebugLogger.LogText(b.AdText.gHodQ7hO() + capText);
                }
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.N6GvUGIT(), out var enabledValue))
            {
                AdsEnabled = enabledValue.ToString().Equals(b.AdText.bzg());
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.siEKVO5z(), out var regionsValue))
            {
                // Because the list is rebuilt from scratch, regions from an earlier config are
                // dropped whenever this key is present.
                allowedRegions = (regionsValue.ToString().Replace(b.AdText.mqzBuAGJ(), b.AdText.d4fU378p()).Split(new[] {',', ';', '，', '；'}, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList());
            }
        }

        /// <summary>
        /// Same keys and steps as ApplyRemoteConfigLambda.
        /// </summary>
        public static void ApplyRemoteConfigMu(Dictionary<String, Object> config)
        {
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.tDttVVlp(), out var appId))
            {
                SDKConfig.AdmobAppId = appId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.XjGkWsBA(), out var videoUnitId))
            {
                SDKConfig.AdmobVideoUnitId = videoUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.bzf(), out var interUnitId))
            {
                SDKConfig.AdmobInterUnitId = interUnitId.ToString();
            }

            // When several of these methods run in sequence, the last one that finds a given key
            // decides that setting.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.Jlo72Xpg(), out var capValue))
            {
                var capText = capValue.ToString();
                if (int.TryParse(capText, out var cap))
                {
                    DailyQuotaStore.SetCap(Lf972Raw.ServiceHost + Lf972Raw.ContentType, cap);
                }
                else
                {
                    DebugLogger.LogText(b.AdText.gHodQ7hO() + capText);
                }
            }

            // The comparison text is the same one ApplyRemoteConfigLambda uses, so both methods
            // enable ads for the same values.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.N6GvUGIT(), out var enabledValue))
            {
                AdsEnabled = enabledValue.ToString().Equals(b.AdText.bzg());
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.siEKVO5z(), out var regionsValue))
            {
                allowedRegions = (regionsValue.ToString().Replace(b.AdText.mqzBuAGJ(), b.AdText.d4fU378p()).Split(new[] {',', ';', '，', '；'}, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList());
            }
        }

        /// <summary>
        /// Same keys and steps as ApplyRemoteConfigLambda.
        /// </summary>
        public static void ApplyRemoteConfigNu(Dictionary<String, Object> config)
        {
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.tDttVVlp(), out var appId))
            {
                SDKConfig.AdmobAppId = appId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.XjGkWsBA(), out var videoUnitId))
            {
                SDKConfig.AdmobVideoUnitId = videoUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.bzf(), out var interUnitId))
            {
                SDKConfig.AdmobInterUnitId = interUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.Jlo72Xpg(), out var capValue))
            {
                var capText = capValue.ToString();
                if (int.TryParse(capText, out var cap))
                {
                    // Negative text such as "-1" parses successfully and is passed to SetCap as
                    // is; only text that is not an integer is rejected here.
                    DailyQuotaStore.SetCap(Lf972Raw.ServiceHost + Lf972Raw.ContentType, cap);
                }
                else
                {
                    DebugLogger.LogText(b.AdText.gHodQ7hO() + capText);
                }
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.N6GvUGIT(), out var enabledValue))
            {
                AdsEnabled = enabledValue.ToString().Equals(b.AdText.bzg());
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.siEKVO5z(), out var regionsValue))
            {
                allowedRegions = (regionsValue.ToString().Replace(b.AdText.mqzBuAGJ(), b.AdText.d4fU378p()).Split(new[] {',', ';', '，', '；'}, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList());
            }
        }

        /// <summary>
        /// Same keys and steps as ApplyRemoteConfigLambda.
        /// </summary>
        public static void ApplyRemoteConfigXi(Dictionary<String, Object> config)
        {
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.tDttVVlp(), out var appId))
            {
                SDKConfig.AdmobAppId = appId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.XjGkWsBA(), out var videoUnitId))
            {
                SDKConfig.AdmobVideoUnitId = videoUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.bzf(), out var interUnitId))
            {
                SDKConfig.AdmobInterUnitId = interUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.Jlo72Xpg(), out var capValue))
            {
                var capText = capValue.ToString();
                if (int.TryParse(capText, out var cap))
                {
                    DailyQuotaStore.SetCap(Lf972Raw.ServiceHost + Lf972Raw.ContentType, cap);
                }
                else
                {
                    DebugLogger.LogText(b.AdText.gHodQ7hO() + capText);
                }
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.N6GvUGIT(), out var enabledValue))
            {
                AdsEnabled = enabledValue.ToString().Equals(b.AdText.bzg());
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.siEKVO5z(), out var regionsValue))
            {
                // Case is normalised before Distinct, so "us" and "US" collapse into one entry.
                allowedRegions = (regionsValue.ToString().Replace(b.AdText.mqzBuAGJ(), b.AdText.d4fU378p()).Split(new[] {',', ';', '，', '；'}, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList());
            }
        }

        /// <summary>
        /// Applies the same six settings under a third set of key texts. ApplyRemoteConfigBeta,
        /// Gamma and Delta read exactly these keys.
        /// </summary>
        public static void ApplyRemoteConfigAlpha(Dictionary<String, Object> config)
        {
            // The three unit IDs are written in the same order in every ApplyRemoteConfig* method,
            // and none of them writes AdmobSplashUnitId.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.qumWJ5gl(), out var appId))
            {
                SDKConfig.AdmobAppId = appId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.ICTjtKjV(), out var videoUnitId))
            {
                SDKConfig.AdmobVideoUnitId = videoUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.W_01hoET(), out var interUnitId))
            {
                SDKConfig.AdmobInterUnitId = interUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.liThfezZ(), out var capValue))
            {
                var capText = capValue.ToString();
                if (int.TryParse(capText, out var cap))
                {
                    DailyQuotaStore.SetCap(Lf972Raw.ServiceHost + Lf972Raw.ContentType, cap);
                }
                else
                {
                    DebugLogger.LogText(b.AdText.PekhMBx8() + capText);
                }
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.SSsEQ83_(), out var enabledValue))
            {
                // Only an exact, case-sensitive match with the expected text turns ads on; every
                // other value present under this key turns them off.
                AdsEnabled = enabledValue.ToString().Equals(b.AdText.b6yFGoDz());
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.bze(), out var regionsValue))
            {
                allowedRegions = (regionsValue.ToString().Replace(b.AdText.iG_Rh4k_(), b.AdText.csC84bLb()).Split(new[] {',', ';', '，', '；'}, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList());
            }
        }

        /// <summary>
        /// Same keys and steps as ApplyRemoteConfigAlpha.
        /// </summary>
        public static void ApplyRemoteConfigBeta(Dictionary<String, Object> config)
        {
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.qumWJ5gl(), out var appId))
            {
                SDKConfig.AdmobAppId = appId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.ICTjtKjV(), out var videoUnitId))
            {
                SDKConfig.AdmobVideoUnitId = videoUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.W_01hoET(), out var interUnitId))
            {
                SDKConfig.AdmobInterUnitId = interUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.liThfezZ(), out var capValue))
            {
                var capText = capValue.ToString();
                if (int.TryParse(capText, out var cap))
                {
                    // The cap goes to the same combined quota key as in every other
                    // ApplyRemoteConfig* method.
                    DailyQuotaStore.SetCap(Lf972Raw.ServiceHost + Lf972Raw.ContentType, cap);
                }
                else
                {
                    DebugLogger.LogText(b.AdText.PekhMBx8() + capText);
                }
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.SSsEQ83_(), out var enabledValue))
            {
                AdsEnabled = enabledValue.ToString().Equals(b.AdText.b6yFGoDz());
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.bze(), out var regionsValue))
            {
                allowedRegions = (regionsValue.ToString().Replace(b.AdText.iG_Rh4k_(), b.AdText.csC84bLb()).Split(new[] {',', ';', '，', '；'}, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList());
            }
        }

        /// <summary>
        /// Same keys and steps as ApplyRemoteConfigAlpha.
        /// </summary>
        public static void ApplyRemoteConfigGamma(Dictionary<String, Object> config)
        {
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.qumWJ5gl(), out var appId))
            {
                SDKConfig.AdmobAppId = appId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.ICTjtKjV(), out var videoUnitId))
            {
                SDKConfig.AdmobVideoUnitId = videoUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.W_01hoET(), out var interUnitId))
            {
                SDKConfig.AdmobInterUnitId = interUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.liThfezZ(), out var capValue))
            {
                var capText = capValue.ToString();
                if (int.TryParse(capText, out var cap))
                {
                    DailyQuotaStore.SetCap(Lf972Raw.ServiceHost + Lf972Raw.ContentType, cap);
                }
                else
                {
                    DebugLogger.LogText(b.AdText.PekhMBx8() + capText);
                }
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.SSsEQ83_(), out var enabledValue))
            {
                AdsEnabled = enabledValue.ToString().Equals(b.AdText.b6yFGoDz());
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.bze(), out var regionsValue))
            {
                // Full-width separators are split the same way as ASCII ones, so "US；CA" gives two
                // entries.
                allowedRegions = (regionsValue.ToString().Replace(b.AdText.iG_Rh4k_(), b.AdText.csC84bLb()).Split(new[] {',', ';', '，', '；'}, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList());
            }
        }

        /// <summary>
        /// Same keys and steps as ApplyRemoteConfigAlpha.
        /// </summary>
        public static void ApplyRemoteConfigDelta(Dictionary<String, Object> config)
        {
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.qumWJ5gl(), out var appId))
            {
                SDKConfig.AdmobAppId = appId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.ICTjtKjV(), out var videoUnitId))
            {
                SDKConfig.AdmobVideoUnitId = videoUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.W_01hoET(), out var interUnitId))
            {
                SDKConfig.AdmobInterUnitId = interUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.liThfezZ(), out var capValue))
            {
                var capText = capValue.ToString();
                if (int.TryParse(capText, out var cap))
                {
                    DailyQuotaStore.SetCap(Lf972Raw.ServiceHost + Lf972Raw.ContentType, cap);
                }
                else
                {
                    DebugLogger.LogText(b.AdText.PekhMBx8() + capText);
                }
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.SSsEQ83_(), out var enabledValue))
            {
                AdsEnabled = enabledValue.ToString().Equals(b.AdText.b6yFGoDz());
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.bze(), out var regionsValue))
            {
                allowedRegions = (regionsValue.ToString().Replace(b.AdText.iG_Rh4k_(), b.AdText.csC84bLb()).Split(new[] {',', ';', '，', '；'}, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList());
            }
        }

        /// <summary>
        /// Applies the same six settings under a fourth set of key texts. ApplyRemoteConfigZeta,
        /// Eta, Theta and Iota read exactly these keys.
        /// </summary>
        public static void ApplyRemoteConfigEpsilon(Dictionary<String, Object> config)
        {
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.nrVezPMB(), out var appId))
            {
                SDKConfig.AdmobAppId = appId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.u5zqLL9N(), out var videoUnitId))
            {
                SDKConfig.AdmobVideoUnitId = videoUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.mIx3CRsH(), out var interUnitId))
            {
                SDKConfig.AdmobInterUnitId = interUnitId.ToString();
            }

            // An integer that is too large for int fails TryParse and is logged instead of being
            // stored.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.hi3Lh1zE(), out var capValue))
            {
                var capText = capValue.ToString();
                if (int.TryParse(capText, out var cap))
                {
                    DailyQuotaStore.SetCap(Lf972Raw.ServiceHost + Lf972Raw.ContentType, cap);
                }
                else
                {
                    DebugLogger.LogText(b.AdText.FQKZjfbA() + capText);
                }
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.KyyKBkJD(), out var enabledValue))
            {
                // Setting AdsEnabled here has no effect on an SDK start that has already happened;
                // it only changes what the next full entry point decides.
                AdsEnabled = enabledValue.ToString().Equals(b.AdText.Qi5CK3JX());
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.mQbBrS9T(), out var regionsValue))
            {
                allowedRegions = (regionsValue.ToString().Replace(b.AdText.EAz_YYtB(), b.AdText.bzl()).Split(new[] {',', ';', '，', '；'}, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList());
            }
        }

        /// <summary>
        /// Same keys and steps as ApplyRemoteConfigEpsilon.
        /// </summary>
        public static void ApplyRemoteConfigZeta(Dictionary<String, Object> config)
        {
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.nrVezPMB(), out var appId))
            {
                SDKConfig.AdmobAppId = appId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.u5zqLL9N(), out var videoUnitId))
            {
                SDKConfig.AdmobVideoUnitId = videoUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.mIx3CRsH(), out var interUnitId))
            {
                SDKConfig.AdmobInterUnitId = interUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.hi3Lh1zE(), out var capValue))
            {
                var capText = capValue.ToString();
                if (int.TryParse(capText, out var cap))
                {
                    DailyQuotaStore.SetCap(Lf972Raw.ServiceHost + Lf972Raw.ContentType, cap);
                }
                else
                {
                    DebugLogger.LogText(b.AdText.FQKZjfbA() + capText);
                }
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.KyyKBkJD(), out var enabledValue))
            {
                AdsEnabled = enabledValue.ToString().Equals(b.AdText.Qi5CK3JX());
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.mQbBrS9T(), out var regionsValue))
            {
                allowedRegions = (regionsValue.ToString().Replace(b.AdText.EAz_YYtB(), b.AdText.bzl()).Split(new[] {',', ';', '，', '；'}, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList());
            }
        }

        /// <summary>
        /// Same keys and steps as ApplyRemoteConfigEpsilon.
        /// </summary>
        public static void ApplyRemoteConfigEta(Dictionary<String, Object> config)
        {
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.nrVezPMB(), out var appId))
            {
                SDKConfig.AdmobAppId = appId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.u5zqLL9N(), out var videoUnitId))
            {
                SDKConfig.AdmobVideoUnitId = videoUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.mIx3CRsH(), out var interUnitId))
            {
                SDKConfig.AdmobInterUnitId = interUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.hi3Lh1zE(), out var capValue))
            {
                var capText = capValue.ToString();
                if (int.TryParse(capText, out var cap))
                {
                    DailyQuotaStore.SetCap(Lf972Raw.ServiceHost + Lf972Raw.ContentType, cap);
                }
                else
                {
                    DebugLogger.LogText(b.AdText.FQKZjfbA() + capText);
                }
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.KyyKBkJD(), out var enabledValue))
            {
                AdsEnabled = enabledValue.ToString().Equals(b.AdText.Qi5CK3JX());
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.mQbBrS9T(), out var regionsValue))
            {
                allowedRegions = (regionsValue.ToString().Replace(b.AdText.EAz_YYtB(), b.AdText.bzl()).Split(new[] {',', ';', '，', '；'}, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList());
            }
        }

        /// <summary>
        /// Same keys and steps as ApplyRemoteConfigEpsilon.
        /// </summary>
        public static void ApplyRemoteConfigTheta(Dictionary<String, Object> config)
        {
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.nrVezPMB(), out var appId))
            {
                SDKConfig.AdmobAppId = appId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.u5zqLL9N(), out var videoUnitId))
            {
                SDKConfig.AdmobVideoUnitId = videoUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.mIx3CRsH(), out var interUnitId))
            {
                SDKConfig.AdmobInterUnitId = interUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.hi3Lh1zE(), out var capValue))
            {
                var capText = capValue.ToString();
                if (int.TryParse(capText, out var cap))
                {
                    DailyQuotaStore.SetCap(Lf972Raw.ServiceHost + Lf972Raw.ContentType, cap);
                }
                else
                {
                    DebugLogger.LogText(b.AdText.FQKZjfbA() + capText);
                }
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.KyyKBkJD(), out var enabledValue))
            {
                AdsEnabled = enabledValue.ToString().Equals(b.AdText.Qi5CK3JX());
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.mQbBrS9T(), out var regionsValue))
            {
                allowedRegions = (regionsValue.ToString().Replace(b.AdText.EAz_YYtB(), b.AdText.bzl()).Split(new[] {',', ';', '，', '；'}, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList());
            }
        }

        /// <summary>
        /// Same keys and steps as ApplyRemoteConfigEpsilon.
        /// </summary>
        public static void ApplyRemoteConfigIota(Dictionary<String, Object> config)
        {
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.nrVezPMB(), out var appId))
            {
                SDKConfig.AdmobAppId = appId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.u5zqLL9N(), out var videoUnitId))
            {
                SDKConfig.AdmobVideoUnitId = videoUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.mIx3CRsH(), out var interUnitId))
            {
                SDKConfig.AdmobInterUnitId = interUnitId.ToString();
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.hi3Lh1zE(), out var capValue))
            {
                var capText = capValue.ToString();
                if (int.TryParse(capText, out var cap))
                {
                    DailyQuotaStore.SetCap(Lf972Raw.ServiceHost + Lf972Raw.ContentType, cap);
                }
                else
                {
                    DebugLogger.LogText(b.AdText.FQKZjfbA() + capText);
                }
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.KyyKBkJD(), out var enabledValue))
            {
                AdsEnabled = enabledValue.ToString().Equals(b.AdText.Qi5CK3JX());
            }

            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.mQbBrS9T(), out var regionsValue))
            {
                // A new region list affects only IsRegionAllowed calls made afterwards, meaning
                // full entry points that have not yet started the SDK.
                allowedRegions = (regionsValue.ToString().Replace(b.AdText.EAz_YYtB(), b.AdText.bzl()).Split(new[] {',', ';', '，', '；'}, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList());
            }
        }

        /// <summary>
        /// Starts the SDK for the splash path and hands back an AppOpenAd straight away. It needs a
        /// splash unit ID and refuses to run once any entry point has started the SDK. Unlike the
        /// full entry points, it does not consult AdsEnabled or the region list, and it builds only
        /// the AppOpenAd.
        /// </summary>
        public static void DisplaySplashAd(Action<AppOpenAd> onSplashReady)
        {
            // No ApplyRemoteConfig* method writes AdmobSplashUnitId. Null or empty stops here with
            // initStarted still false, so a full entry point can still start the SDK later.
            if (String.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.WbANvabX());
                return;
            }

            // A second splash call, or one made after a full entry point, warns and returns
            // without invoking onSplashReady.
            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.bzh());
                return;
            }

            DebugLogger.LogText(b.AdText.F9ZQN9xJ());
            // OnSplashAdsInitialized only logs adapter status. It creates nothing and does not
            // touch pendingCallback.
            GoogleMobileAds.Api.MobileAds.Initialize(OnSplashAdsInitialized);
            // Set after Initialize, so later full entry points take their late branch and any
            // further splash call is refused.
            initStarted = true;

            // All three unit IDs go into the record: interstitial as Description, video as Source,
            // splash as Identifier. The other paths use the same layout.
            var record = new ReportRecord
            {
                Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
            };

            var splashAd = new AppOpenAd();
            // nqtxx6zk receives the record before BHhpOOSf is called. Every path in this class
            // keeps that order for AppOpenAd, InterstitialAd and OfferUnit.
            splashAd.nqtxx6zk(record);
            splashAd.BHhpOOSf();
            // The callback runs before this method returns, without waiting for the SDK completion
            // handler. A null callback is allowed, and the created ad is then not handed to anyone
            // by this method.
            onSplashReady?.Invoke(splashAd);
        }

        /// <summary>
        /// Same checks, messages and steps as DisplaySplashAd.
        /// </summary>
        public static void PreloadSplashAd(Action<AppOpenAd> onSplashReady)
        {
            // Same unit-ID check as DisplaySplashAd; nothing is logged as started if it fails.
            if (String.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.WbANvabX());
                return;
            }

            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.bzh());
                return;
            }

            DebugLogger.LogText(b.AdText.F9ZQN9xJ());
            // Only the first of the twenty splash and full entry points to pass its checks reaches
            // this call.
            GoogleMobileAds.Api.MobileAds.Initialize(OnSplashAdsInitialized);
            initStarted = true;

            var record = new ReportRecord
            {
                Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
            };

            var splashAd = new AppOpenAd();
            splashAd.nqtxx6zk(record);
            splashAd.BHhpOOSf();
            // The AppOpenAd is already configured and started by the time the callback sees it.
            onSplashReady?.Invoke(splashAd);
        }

        /// <summary>
        /// Same checks, messages and steps as DisplaySplashAd.
        /// </summary>
        public static void RequestSplashAd(Action<AppOpenAd> onSplashReady)
        {
            if (String.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.WbANvabX());
                return;
            }

            // Shares initStarted with every other entry point, so a call here after any of them
            // has started the SDK only warns.
            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.bzh());
                return;
            }

            DebugLogger.LogText(b.AdText.F9ZQN9xJ());
            // Registers the log-only splash completion handler, not OnAdsInitialized, so
            // pendingCallback stays untouched.
            GoogleMobileAds.Api.MobileAds.Initialize(OnSplashAdsInitialized);
            initStarted = true;

            var record = new ReportRecord
            {
                Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
            };

            var splashAd = new AppOpenAd();
            splashAd.nqtxx6zk(record);
            splashAd.BHhpOOSf();
            onSplashReady?.Invoke(splashAd);
        }

        /// <summary>
        /// Same checks, messages and steps as DisplaySplashAd.
        /// </summary>
        public static void FetchSplashAd(Action<AppOpenAd> onSplashReady)
        {
            if (String.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.WbANvabX());
                return;
            }

            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.bzh());
                return;
            }

            DebugLogger.LogText(b.AdText.F9ZQN9xJ());
            GoogleMobileAds.Api.MobileAds.Initialize(OnSplashAdsInitialized);
            // Because this flag is set, a later full entry point does not build a second
            // AppOpenAd.
            initStarted = true;

            var record = new ReportRecord
            {
                Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
            };

            var splashAd = new AppOpenAd();
            splashAd.nqtxx6zk(record);
            splashAd.BHhpOOSf();
            // The ad is returned synchronously; the SDK completion arrives separately through
            // OnSplashAdsInitialized.
            onSplashReady?.Invoke(splashAd);
        }

        /// <summary>
        /// Same checks, messages and steps as DisplaySplashAd.
        /// </summary>
        public static void LoadSplashAd(Action<AppOpenAd> onSplashReady)
        {
            if (String.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.WbANvabX());
                return;
            }

            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.bzh());
                return;
            }

            DebugLogger.LogText(b.AdText.F9ZQN9xJ());
            GoogleMobileAds.Api.MobileAds.Initialize(OnSplashAdsInitialized);
            initStarted = true;

            // The interstitial and video IDs are put into the record even though only the
            // AppOpenAd is built from it here.
            var record = new ReportRecord
            {
                Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
            };

            var splashAd = new AppOpenAd();
            splashAd.nqtxx6zk(record);
            splashAd.BHhpOOSf();
            onSplashReady?.Invoke(splashAd);
        }

        /// <summary>
        /// Same steps as DisplaySplashAd with a second set of log texts. InitializeSplashAd,
        /// StartSplashAd, OpenSplashAd and RunSplashAd use those same texts.
        /// </summary>
        public static void ShowSplashAd(Action<AppOpenAd> onSplashReady)
        {
            if (string.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.u04_whQf());
                return;
            }

            // The warning text used here is also the one ProcessAdsWithCallback,
            // ShowAdsWithCallback and DisplayAdsWithCallback log on their late branch.
            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.rD2Yq3ih());
                return;
            }

            DebugLogger.LogText(b.AdText.s7Kop9AM());
            GoogleMobileAds.Api.MobileAds.Initialize(OnSplashAdsInitialized);
            initStarted = true;

            var record = new ReportRecord
            {
                Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
            };

            var splashAd = new AppOpenAd();
            splashAd.nqtxx6zk(record);
            splashAd.BHhpOOSf();
            onSplashReady?.Invoke(splashAd);
        }

        /// <summary>
        /// Same checks, messages and steps as ShowSplashAd.
        /// </summary>
        public static void InitializeSplashAd(Action<AppOpenAd> onSplashReady)
        {
            if (string.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.u04_whQf());
                return;
            }

            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.rD2Yq3ih());
                return;
            }

            DebugLogger.LogText(b.AdText.s7Kop9AM());
            GoogleMobileAds.Api.MobileAds.Initialize(OnSplashAdsInitialized);
            // Set only after the two guards have passed, so a failed guard never blocks a later
            // entry point.
            initStarted = true;

            var record = new ReportRecord
            {
                Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
            };

            var splashAd = new AppOpenAd();
            splashAd.nqtxx6zk(record);
            splashAd.BHhpOOSf();
            onSplashReady?.Invoke(splashAd);
        }

        /// <summary>
        /// Same checks, messages and steps as ShowSplashAd.
        /// </summary>
        public static void StartSplashAd(Action<AppOpenAd> onSplashReady)
        {
            if (string.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.u04_whQf());
                return;
            }

            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.rD2Yq3ih());
                return;
            }

            DebugLogger.LogText(b.AdText.s7Kop9AM());
            GoogleMobileAds.Api.MobileAds.Initialize(OnSplashAdsInitialized);
            initStarted = true;

            var record = new ReportRecord
            {
                Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
            };

            var splashAd = new AppOpenAd();
            splashAd.nqtxx6zk(record);
            splashAd.BHhpOOSf();
            // onSplashReady receives the same instance that nqtxx6zk and BHhpOOSf were called on.
            onSplashReady?.Invoke(splashAd);
        }

        /// <summary>
        /// Same checks, messages and steps as ShowSplashAd.
        /// </summary>
        public static void OpenSplashAd(Action<AppOpenAd> onSplashReady)
        {
            if (string.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.u04_whQf());
                return;
            }

            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.rD2Yq3ih());
                return;
            }

            DebugLogger.LogText(b.AdText.s7Kop9AM());
            GoogleMobileAds.Api.MobileAds.Initialize(OnSplashAdsInitialized);
            initStarted = true;

            var record = new ReportRecord
            {
                Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
            };

            var splashAd = new AppOpenAd();
            splashAd.nqtxx6zk(record);
            splashAd.BHhpOOSf();
            onSplashReady?.Invoke(splashAd);
        }

        /// <summary>
        /// Same checks, messages and steps as ShowSplashAd.
        /// </summary>
        public static void RunSplashAd(Action<AppOpenAd> onSplashReady)
        {
            if (string.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.u04_whQf());
                return;
            }

            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.rD2Yq3ih());
                return;
            }

            DebugLogger.LogText(b.AdText.s7Kop9AM());
            // Completion is logged by OnSplashAdsInitialized; no progress event is sent on this
            // path.
            GoogleMobileAds.Api.MobileAds.Initialize(OnSplashAdsInitialized);
            initStarted = true;

            var record = new ReportRecord
            {
                Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
            };

            var splashAd = new AppOpenAd();
            splashAd.nqtxx6zk(record);
            splashAd.BHhpOOSf();
            onSplashReady?.Invoke(splashAd);
        }

        /// <summary>
        /// Full entry point. On the first call it checks the enabled flag, region and unit IDs,
        /// stores onAdsReady and starts the SDK; OnAdsInitialized later builds the units and calls
        /// it. On a call made after any entry point has started the SDK, it builds the interstitial
        /// and offer units once and returns them immediately.
        /// </summary>
        public static void InitializeAds(Action<AppOpenAd, InterstitialAd, OfferUnit> onAdsReady)
        {
            // Late branch, reached when a splash or full entry point has already called
            // MobileAds.Initialize. AdsEnabled and the region are not checked on this branch.
            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.q3mDFXgW());
                // Only the first late call across all ten full entry points gets units. After
                // that, this method just logs the warning and returns without calling onAdsReady.
                if (!lateAdsCreated)
                {
                    // Set before the units are built and the callback runs, so a call made from
                    // inside onAdsReady sees it and does not build a second pair.
                    lateAdsCreated = true;
                    DebugLogger.LogText(b.AdText.Yq7fxnaD());

                    var record = new ReportRecord
                    {
                        Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
                    };

                    // Each unit is created only when its ID is non-empty; otherwise its slot in
                    // the callback is null.
                    InterstitialAd interstitial = null;
                    if (!String.IsNullOrEmpty(record.Description))
                    {
                        interstitial = new InterstitialAd();
                        interstitial.nqtxx6zk(record);
                        interstitial.BHhpOOSf();
                        // The handler captures the local interstitial and passes the object
                        // returned by mtIgJLxD to TrackRecord each time m5nVmmtX fires.
                        interstitial.m5nVmmtX += () => { TrackRecord(interstitial.mtIgJLxD()); };
                    }

                    OfferUnit offer = null;
                    if (!String.IsNullOrEmpty(record.Source))
                    {
                        offer = new OfferUnit();
                        offer.nqtxx6zk(record);
                        offer.BHhpOOSf();
                        // The offer handler works the same way, but on the xbv31Y8b event.
                        offer.xbv31Y8b += () => { TrackRecord(offer.mtIgJLxD()); };
                    }

                    // The splash slot is always null on this branch; no AppOpenAd is built once
                    // initialization has begun.
                    onAdsReady?.Invoke(null, interstitial, offer);
                }

                return;
            }

            // The guards below run only before the SDK has been started. Returning early leaves
            // initStarted false, so a later call can try again after the config changes.
            if (!AdsEnabled)
            {
                // The formatted argument is always false, since this branch runs only when
                // AdsEnabled is false.
                DebugLogger.WarnEntry(String.Format(b.AdText.GnsPEJAv(), AdsEnabled));
                return;
            }

            // With an empty allow-list this check always passes.
            if (!IsRegionAllowed())
            {
                DebugLogger.WarnEntry(b.AdText._y0Fs4Ja());
                return;
            }

            // Refuses only when all three IDs are null or empty. With at least one set,
            // OnAdsInitialized builds what it can and passes null for the rest.
            if (String.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobInterUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobVideoUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.XPQtwRaa());
                return;
            }

            // realtimeSinceStartup counts seconds since the app started and ignores time scale.
            // OnAdsInitialized passes this value, together with the finish time, to
            // EventTracker.SendProgressEvent.
            initStartTime = UnityEngine.Time.realtimeSinceStartup;
            // Stored before Initialize because OnAdsInitialized reads pendingCallback. If the SDK
            // completed during the Initialize call, a later assignment would leave the handler
            // with nothing to call.
            pendingCallback = onAdsReady;
            GoogleMobileAds.Api.MobileAds.Initialize(OnAdsInitialized);
            // Once set, every later call to any entry point takes a warning branch.
            initStarted = true;
        }

        /// <summary>
        /// Same checks, messages and steps as InitializeAds.
        /// </summary>
        public static void LoadAdsWithCallback(Action<AppOpenAd, InterstitialAd, OfferUnit> onAdsReady)
        {
            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.q3mDFXgW());
                if (!lateAdsCreated)
                {
                    // Shares lateAdsCreated with InitializeAds, so a late pair built by either one
                    // blocks the other.
                    lateAdsCreated = true;
                    DebugLogger.LogText(b.AdText.Yq7fxnaD());

                    var record = new ReportRecord
                    {
                        Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
                    };

                    InterstitialAd interstitial = null;
                    if (!String.IsNullOrEmpty(record.Description))
                    {
                        interstitial = new InterstitialAd();
                        interstitial.nqtxx6zk(record);
                        interstitial.BHhpOOSf();
                        interstitial.m5nVmmtX += () => { TrackRecord(interstitial.mtIgJLxD()); };
                    }

                    OfferUnit offer = null;
                    if (!String.IsNullOrEmpty(record.Source))
                    {
                        offer = new OfferUnit();
                        offer.nqtxx6zk(record);
                        offer.BHhpOOSf();
                        offer.xbv31Y8b += () => { TrackRecord(offer.mtIgJLxD()); };
                    }

                    // The interstitial and offer are already configured, started and subscribed
                    // when they reach the callback.
                    onAdsReady?.Invoke(null, interstitial, offer);
                }

                return;
            }

            if (!AdsEnabled)
            {
                DebugLogger.WarnEntry(String.Format(b.AdText.GnsPEJAv(), AdsEnabled));
                return;
            }

            // Reads allowedRegions as it stands now, so region config applied after this call does
            // not undo a refusal made here.
            if (!IsRegionAllowed())
            {
                DebugLogger.WarnEntry(b.AdText._y0Fs4Ja());
                return;
            }

            if (String.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobInterUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobVideoUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.XPQtwRaa());
                return;
            }

            initStartTime = UnityEngine.Time.realtimeSinceStartup;
            pendingCallback = onAdsReady;
            GoogleMobileAds.Api.MobileAds.Initialize(OnAdsInitialized);
            initStarted = true;
        }

        /// <summary>
        /// Same checks, messages and steps as InitializeAds.
        /// </summary>
        public static void ExecuteAdsWithCallback(Action<AppOpenAd, InterstitialAd, OfferUnit> onAdsReady)
        {
            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.q3mDFXgW());
                if (!lateAdsCreated)
                {
                    lateAdsCreated = true;
                    DebugLogger.LogText(b.AdText.Yq7fxnaD());

                    var record = new ReportRecord
                    {
                        Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
                    };

                    InterstitialAd interstitial = null;
                    // The late branch reads the IDs from SDKConfig at the moment of this call, not
                    // from an earlier attempt.
                    if (!String.IsNullOrEmpty(record.Description))
                    {
                        interstitial = new InterstitialAd();
                        interstitial.nqtxx6zk(record);
                        interstitial.BHhpOOSf();
                        interstitial.m5nVmmtX += () => { TrackRecord(interstitial.mtIgJLxD()); };
                    }

                    OfferUnit offer = null;
                    if (!String.IsNullOrEmpty(record.Source))
                    {
                        offer = new OfferUnit();
                        offer.nqtxx6zk(record);
                        offer.BHhpOOSf();
                        offer.xbv31Y8b += () => { TrackRecord(offer.mtIgJLxD()); };
                    }

                    onAdsReady?.Invoke(null, interstitial, offer);
                }

                return;
            }

            if (!AdsEnabled)
            {
                DebugLogger.WarnEntry(String.Format(b.AdText.GnsPEJAv(), AdsEnabled));
                return;
            }

            if (!IsRegionAllowed())
            {
                DebugLogger.WarnEntry(b.AdText._y0Fs4Ja());
                return;
            }

            if (String.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobInterUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobVideoUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.XPQtwRaa());
                return;
            }

            // The start time is written only on a call that actually starts the SDK, so the timing
            // reported later belongs to this call.
            initStartTime = UnityEngine.Time.realtimeSinceStartup;
            pendingCallback = onAdsReady;
            GoogleMobileAds.Api.MobileAds.Initialize(OnAdsInitialized);
            initStarted = true;
        }

        /// <summary>
        /// Same checks, messages and steps as InitializeAds.
        /// </summary>
        public static void BeginAdsWithCallback(Action<AppOpenAd, InterstitialAd, OfferUnit> onAdsReady)
        {
            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.q3mDFXgW());
                if (!lateAdsCreated)
                {
                    lateAdsCreated = true;
                    DebugLogger.LogText(b.AdText.Yq7fxnaD());

                    var record = new ReportRecord
                    {
                        Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
                    };

                    InterstitialAd interstitial = null;
                    if (!String.IsNullOrEmpty(record.Description))
                    {
                        interstitial = new InterstitialAd();
                        interstitial.nqtxx6zk(record);
                        interstitial.BHhpOOSf();
                        interstitial.m5nVmmtX += () => { TrackRecord(interstitial.mtIgJLxD()); };
                    }

                    OfferUnit offer = null;
                    if (!String.IsNullOrEmpty(record.Source))
                    {
                        offer = new OfferUnit();
                        offer.nqtxx6zk(record);
                        offer.BHhpOOSf();
                        offer.xbv31Y8b += () => { TrackRecord(offer.mtIgJLxD()); };
                    }

                    // A null onAdsReady is allowed; the units are still built and subscribed, and
                    // lateAdsCreated still becomes true.
                    onAdsReady?.Invoke(null, interstitial, offer);
                }

                return;
            }

            if (!AdsEnabled)
            {
                DebugLogger.WarnEntry(String.Format(b.AdText.GnsPEJAv(), AdsEnabled));
                return;
            }

            if (!IsRegionAllowed())
            {
                DebugLogger.WarnEntry(b.AdText._y0Fs4Ja());
                return;
            }

            if (String.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobInterUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobVideoUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.XPQtwRaa());
                return;
            }

            initStartTime = UnityEngine.Time.realtimeSinceStartup;
            pendingCallback = onAdsReady;
            GoogleMobileAds.Api.MobileAds.Initialize(OnAdsInitialized);
            initStarted = true;
        }

        /// <summary>
        /// Same steps as InitializeAds with a second set of log texts. StartAdRequest and
        /// PrepareAdsWithCallback use those same texts.
        /// </summary>
        public static void RequestAdsWithCallback(Action<AppOpenAd, InterstitialAd, OfferUnit> onAdsReady)
        {
            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.AoeDqOVf());
                if (!lateAdsCreated)
                {
                    lateAdsCreated = true;
                    DebugLogger.LogText(b.AdText.WgBajKVA());

                    var record = new ReportRecord
                    {
                        Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
                    };

                    InterstitialAd interstitial = null;
                    if (!String.IsNullOrEmpty(record.Description))
                    {
                        interstitial = new InterstitialAd();
                        interstitial.nqtxx6zk(record);
                        interstitial.BHhpOOSf();
                        interstitial.m5nVmmtX += () => { TrackRecord(interstitial.mtIgJLxD()); };
                    }

                    OfferUnit offer = null;
                    if (!String.IsNullOrEmpty(record.Source))
                    {
                        offer = new OfferUnit();
                        offer.nqtxx6zk(record);
                        offer.BHhpOOSf();
                        offer.xbv31Y8b += () => { TrackRecord(offer.mtIgJLxD()); };
                    }

                    onAdsReady?.Invoke(null, interstitial, offer);
                }

                return;
            }

            // The value in the warning is always false, because this branch runs only when ads are
            // disabled.
            if (!AdsEnabled)
            {
                DebugLogger.WarnEntry(String.Format(b.AdText.L5viqIid(), AdsEnabled));
                return;
            }

            if (!IsRegionAllowed())
            {
                DebugLogger.WarnEntry(b.AdText.w9LFFyoV());
                return;
            }

            // The video ID alone is enough to pass this check, and only an OfferUnit is built in
            // that case.
            if (String.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobInterUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobVideoUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.bzd());
                return;
            }

            initStartTime = UnityEngine.Time.realtimeSinceStartup;
            pendingCallback = onAdsReady;
            GoogleMobileAds.Api.MobileAds.Initialize(OnAdsInitialized);
            initStarted = true;
        }

        /// <summary>
        /// Same checks, messages and steps as RequestAdsWithCallback.
        /// </summary>
        public static void StartAdRequest(Action<AppOpenAd, InterstitialAd, OfferUnit> onAdsReady)
        {
            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.AoeDqOVf());
                if (!lateAdsCreated)
                {
                    lateAdsCreated = true;
                    DebugLogger.LogText(b.AdText.WgBajKVA());

                    var record = new ReportRecord
                    {
                        Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
                    };

                    InterstitialAd interstitial = null;
                    if (!String.IsNullOrEmpty(record.Description))
                    {
                        interstitial = new InterstitialAd();
                        interstitial.nqtxx6zk(record);
                        interstitial.BHhpOOSf();
                        // Each lambda reads its captured variable when the event fires; the
                        // variable is assigned before the subscription and never reassigned.
                        interstitial.m5nVmmtX += () => { TrackRecord(interstitial.mtIgJLxD()); };
                    }

                    OfferUnit offer = null;
                    if (!String.IsNullOrEmpty(record.Source))
                    {
                        offer = new OfferUnit();
                        offer.nqtxx6zk(record);
                        offer.BHhpOOSf();
                        offer.xbv31Y8b += () => { TrackRecord(offer.mtIgJLxD()); };
                    }

                    onAdsReady?.Invoke(null, interstitial, offer);
                }

                return;
            }

            if (!AdsEnabled)
            {
                DebugLogger.WarnEntry(String.Format(b.AdText.L5viqIid(), AdsEnabled));
                return;
            }

            if (!IsRegionAllowed())
            {
                DebugLogger.WarnEntry(b.AdText.w9LFFyoV());
                return;
            }

            if (String.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobInterUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobVideoUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.bzd());
                return;
            }

            initStartTime = UnityEngine.Time.realtimeSinceStartup;
            pendingCallback = onAdsReady;
            // Registers OnAdsInitialized, which builds all three units, unlike the splash
            // completion handler.
            GoogleMobileAds.Api.MobileAds.Initialize(OnAdsInitialized);
            initStarted = true;
        }

        /// <summary>
        /// Same steps as InitializeAds with a third set of log texts. ShowAdsWithCallback and
        /// DisplayAdsWithCallback use those same texts.
        /// </summary>
        public static void ProcessAdsWithCallback(Action<AppOpenAd, InterstitialAd, OfferUnit> onAdsReady)
        {
            if (initStarted)
            {
                // Logs the same warning text that the ShowSplashAd group uses when initialization
                // has already started.
                DebugLogger.WarnEntry(b.AdText.rD2Yq3ih());
                if (!lateAdsCreated)
                {
                    lateAdsCreated = true;
                    DebugLogger.LogText(b.AdText.lhUJzuFB());

                    var record = new ReportRecord
                    {
                        Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
                    };

                    InterstitialAd interstitial = null;
                    if (!String.IsNullOrEmpty(record.Description))
                    {
                        interstitial = new InterstitialAd();
                        interstitial.nqtxx6zk(record);
                        interstitial.BHhpOOSf();
                        interstitial.m5nVmmtX += () => { TrackRecord(interstitial.mtIgJLxD()); };
                    }

                    OfferUnit offer = null;
                    if (!String.IsNullOrEmpty(record.Source))
                    {
                        offer = new OfferUnit();
                        offer.nqtxx6zk(record);
                        offer.BHhpOOSf();
                        offer.xbv31Y8b += () => { TrackRecord(offer.mtIgJLxD()); };
                    }

                    onAdsReady?.Invoke(null, interstitial, offer);
                }

                return;
            }

            if (!AdsEnabled)
            {
                DebugLogger.WarnEntry(String.Format(b.AdText.gMzkSvaH(), AdsEnabled));
                return;
            }

            if (!IsRegionAllowed())
            {
                DebugLogger.WarnEntry(b.AdText.H54kNwMd());
                return;
            }

            if (String.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobInterUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobVideoUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.LyduzFoh());
                return;
            }

            // This path alone sets initStartTime; the splash path does not.
            initStartTime = UnityEngine.Time.realtimeSinceStartup;
            pendingCallback = onAdsReady;
            GoogleMobileAds.Api.MobileAds.Initialize(OnAdsInitialized);
            initStarted = true;
        }

        /// <summary>
        /// Same checks, messages and steps as ProcessAdsWithCallback.
        /// </summary>
        public static void ShowAdsWithCallback(Action<AppOpenAd, InterstitialAd, OfferUnit> onAdsReady)
        {
            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.rD2Yq3ih());
                if (!lateAdsCreated)
                {
                    lateAdsCreated = true;
                    DebugLogger.LogText(b.AdText.lhUJzuFB());

                    var record = new ReportRecord
                    {
                        Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
                    };

                    InterstitialAd interstitial = null;
                    if (!String.IsNullOrEmpty(record.Description))
                    {
                        interstitial = new InterstitialAd();
                        interstitial.nqtxx6zk(record);
                        interstitial.BHhpOOSf();
                        interstitial.m5nVmmtX += () => { TrackRecord(interstitial.mtIgJLxD()); };
                    }

                    OfferUnit offer = null;
                    if (!String.IsNullOrEmpty(record.Source))
                    {
                        offer = new OfferUnit();
                        offer.nqtxx6zk(record);
                        offer.BHhpOOSf();
                        offer.xbv31Y8b += () => { TrackRecord(offer.mtIgJLxD()); };
                    }

                    onAdsReady?.Invoke(null, interstitial, offer);
                }

                return;
            }

            if (!AdsEnabled)
            {
                DebugLogger.WarnEntry(String.Format(b.AdText.gMzkSvaH(), AdsEnabled));
                return;
            }

            // The region list is consulted only on the path that starts the SDK, never on the late
            // branch.
            if (!IsRegionAllowed())
            {
                DebugLogger.WarnEntry(b.AdText.H54kNwMd());
                return;
            }

            if (String.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobInterUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobVideoUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.LyduzFoh());
                return;
            }

            initStartTime = UnityEngine.Time.realtimeSinceStartup;
            pendingCallback = onAdsReady;
            GoogleMobileAds.Api.MobileAds.Initialize(OnAdsInitialized);
            initStarted = true;
        }

        /// <summary>
        /// Same checks, messages and steps as ProcessAdsWithCallback.
        /// </summary>
        public static void DisplayAdsWithCallback(Action<AppOpenAd, InterstitialAd, OfferUnit> onAdsReady)
        {
            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.rD2Yq3ih());
                if (!lateAdsCreated)
                {
                    lateAdsCreated = true;
                    DebugLogger.LogText(b.AdText.lhUJzuFB());

                    var record = new ReportRecord
                    {
                        Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
                    };

                    InterstitialAd interstitial = null;
                    if (!String.IsNullOrEmpty(record.Description))
                    {
                        interstitial = new InterstitialAd();
                        interstitial.nqtxx6zk(record);
                        interstitial.BHhpOOSf();
                        interstitial.m5nVmmtX += () => { TrackRecord(interstitial.mtIgJLxD()); };
                    }

                    OfferUnit offer = null;
                    if (!String.IsNullOrEmpty(record.Source))
                    {
                        offer = new OfferUnit();
                        offer.nqtxx6zk(record);
                        offer.BHhpOOSf();
                        offer.xbv31Y8b += () => { TrackRecord(offer.mtIgJLxD()); };
                    }

                    // Callers must handle null in every slot: the splash slot is always null here,
                    // and the others are null when their IDs are empty.
                    onAdsReady?.Invoke(null, interstitial, offer);
                }

                return;
            }

            if (!AdsEnabled)
            {
                DebugLogger.WarnEntry(String.Format(b.AdText.gMzkSvaH(), AdsEnabled));
                return;
            }

            if (!IsRegionAllowed())
            {
                DebugLogger.WarnEntry(b.AdText.H54kNwMd());
                return;
            }

            if (String.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobInterUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobVideoUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.LyduzFoh());
                return;
            }

            initStartTime = UnityEngine.Time.realtimeSinceStartup;
            pendingCallback = onAdsReady;
            GoogleMobileAds.Api.MobileAds.Initialize(OnAdsInitialized);
            initStarted = true;
        }

        /// <summary>
        /// Same checks, messages and steps as RequestAdsWithCallback.
        /// </summary>
        public static void PrepareAdsWithCallback(Action<AppOpenAd, InterstitialAd, OfferUnit> onAdsReady)
        {
            if (initStarted)
            {
                DebugLogger.WarnEntry(b.AdText.AoeDqOVf());
                if (!lateAdsCreated)
                {
                    lateAdsCreated = true;
                    DebugLogger.LogText(b.AdText.WgBajKVA());

                    var record = new ReportRecord
                    {
                        Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
                    };

                    InterstitialAd interstitial = null;
                    if (!String.IsNullOrEmpty(record.Description))
                    {
                        interstitial = new InterstitialAd();
                        interstitial.nqtxx6zk(record);
                        interstitial.BHhpOOSf();
                        interstitial.m5nVmmtX += () => { TrackRecord(interstitial.mtIgJLxD()); };
                    }

                    OfferUnit offer = null;
                    if (!String.IsNullOrEmpty(record.Source))
                    {
                        offer = new OfferUnit();
                        offer.nqtxx6zk(record);
                        offer.BHhpOOSf();
                        offer.xbv31Y8b += () => { TrackRecord(offer.mtIgJLxD()); };
                    }

                    onAdsReady?.Invoke(null, interstitial, offer);
                }

                return;
            }

            if (!AdsEnabled)
            {
                DebugLogger.WarnEntry(String.Format(b.AdText.L5viqIid(), AdsEnabled));
                return;
            }

            if (!IsRegionAllowed())
            {
                DebugLogger.WarnEntry(b.AdText.w9LFFyoV());
                return;
            }

            if (String.IsNullOrEmpty(SDKConfig.AdmobSplashUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobInterUnitId) && String.IsNullOrEmpty(SDKConfig.AdmobVideoUnitId))
            {
                DebugLogger.WarnEntry(b.AdText.bzd());
                return;
            }

            initStartTime = UnityEngine.Time.realtimeSinceStartup;
            pendingCallback = onAdsReady;
            GoogleMobileAds.Api.MobileAds.Initialize(OnAdsInitialized);
            // The same flag guards all ten full and all ten splash entry points.
            initStarted = true;
        }

        /// <summary>
        /// Callback stored by the first full entry point that starts the SDK. OnAdsInitialized
        /// invokes it once and then clears it.
        /// </summary>
        private static System.Action<AppOpenAd, InterstitialAd, OfferUnit> pendingCallback;
        /// <summary>
        /// Start time in seconds since startup, written just before Initialize and read by
        /// OnAdsInitialized.
        /// </summary>
        private static float initStartTime;

        /// <summary>
        /// Compares MobileData.ExternalTokenG, uppercased, against allowedRegions. An empty list
        /// allows everything without the region being uppercased. Otherwise the match is exact, so
        /// "us" matches US but "USA" does not.
        /// </summary>
        private static bool IsRegionAllowed()
        {
            var region = MobileData.ExternalTokenG;
            // Being checked first, an empty list allows the call even when no region is known.
            if (allowedRegions.Count == 0)
            {
                DebugLogger.LogText(b.AdText.ucUl1N5f());
                return true;
            }

            // Uses the same culture-sensitive ToUpper as the list parsing, so both sides are
            // normalised the same way.
            var upperRegion = region.ToUpper();
            // Contains on List<string> uses ordinal, case-sensitive equality, so the uppercasing
            // on both sides is what makes the match case-insensitive.
            if (allowedRegions.Contains(upperRegion))
            {
                DebugLogger.LogText(b.AdText.zeepuph5() + upperRegion + b.AdText.fFFk9fmY());
                return true;
            }

            // The log states the region and the rejection; the caller then warns and returns
            // without starting the SDK.
            DebugLogger.LogText(b.AdText.zeepuph5() + upperRegion + b.AdText.fCYSDcMC());
            return false;
        }

        /// <summary>
        /// SDK completion handler for the full path. It logs adapter states, builds every unit
        /// whose ID is set, passes all three (null for missing ones) to the stored callback, and
        /// reports timing.
        /// </summary>
        private static void OnAdsInitialized(GoogleMobileAds.Api.InitializationStatus status)
        {
            // getAdapterStatusMap is serialised with Json.NET, so the per-adapter states appear as
            // one JSON string in the log.
            DebugLogger.LogText(b.AdText.MyyYFyjl() + JsonConvert.SerializeObject(status.getAdapterStatusMap()));

            // The IDs are read from SDKConfig at completion time, not when the entry point was
            // called, so changes made while the SDK was starting are picked up.
            var record = new ReportRecord
            {
                Description = SDKConfig.AdmobInterUnitId, Source = SDKConfig.AdmobVideoUnitId, Identifier = SDKConfig.AdmobSplashUnitId
            };

            AppOpenAd splashAd = null;

            // Unlike the late branch, this path also builds the AppOpenAd, and it registers no
            // tracking handler on it.
            if (!String.IsNullOrEmpty(record.Identifier))
            {
                splashAd = new AppOpenAd();
                splashAd.nqtxx6zk(record);
                splashAd.BHhpOOSf();
            }

            InterstitialAd interstitial = null;
            if (!String.IsNullOrEmpty(record.Description))
            {
                interstitial = new InterstitialAd();
                interstitial.nqtxx6zk(record);
                interstitial.BHhpOOSf();
                // Interstitial events go to TrackRecord in the same way as on the late branch.
                interstitial.m5nVmmtX += () => { TrackRecord(interstitial.mtIgJLxD()); };
            }

            OfferUnit offer = null;
            if (!String.IsNullOrEmpty(record.Source))
            {
                offer = new OfferUnit();
                offer.nqtxx6zk(record);
                offer.BHhpOOSf();
                // Offer events go to TrackRecord in the same way as on the late branch.
                offer.xbv31Y8b += () => { TrackRecord(offer.mtIgJLxD()); };
            }

            // For example, with only the interstitial ID set the call is (null, interstitial,
            // null). If no entry point stored a callback, the units are still built but not handed
            // out.
            pendingCallback?.Invoke(splashAd, interstitial, offer);
            // Cleared so that a repeated completion cannot call the caller twice, and so the
            // delegate is not kept alive.
            pendingCallback = null;

            // Passes Lf972Raw.ServiceHost alone, not the combined quota key, together with the
            // start and finish times in seconds.
            EventTracker.SendProgressEvent(Lf972Raw.ServiceHost, initStartTime, UnityEngine.Time.realtimeSinceStartup);
        }

        /// <summary>
        /// Splash path completion handler. It only logs the adapter map, since the splash ad was
        /// already created and handed out by the entry point.
        /// </summary>
        private static void OnSplashAdsInitialized(GoogleMobileAds.Api.InitializationStatus status)
        {
            DebugLogger.LogText(b.AdText.GNMoXUj1() + JsonConvert.SerializeObject(status.getAdapterStatusMap()));
        }

        /// <summary>
        /// Single forwarding point for every interstitial and offer event handler in this class.
        /// </summary>
        private static void TrackRecord(RecordData record)
        {
            AdEventTracker.IYWbRKNh(record);
        }

        /// <summary>
        /// Records one use under the combined quota key and logs the value RecordUse returns
        /// through a format text. Two through Eight do the same and differ only in which of two
        /// format texts they use.
        /// </summary>
        public static void ReportStoredCountOne()
        {
            var count = DailyQuotaStore.RecordUse(Lf972Raw.ServiceHost + Lf972Raw.ContentType);
            DebugLogger.LogText(String.Format(b.AdText.CMtMl7s2(), count));
        }

        /// <summary>
        /// Same recording step as ReportStoredCountOne, logged with the second format text.
        /// </summary>
        public static void ReportStoredCountTwo()
        {
            var count = DailyQuotaStore.RecordUse(Lf972Raw.ServiceHost + Lf972Raw.ContentType);
            DebugLogger.LogText(String.Format(b.AdText.EGFvTKNU(), count));
        }

        /// <summary>
        /// Same as ReportStoredCountTwo.
        /// </summary>
        public static void ReportStoredCountThree()
        {
            var count = DailyQuotaStore.RecordUse(Lf972Raw.ServiceHost + Lf972Raw.ContentType);
            DebugLogger.LogText(String.Format(b.AdText.EGFvTKNU(), count));
        }

        /// <summary>
        /// Same as ReportStoredCountOne.
        /// </summary>
        public static void ReportStoredCountFour()
        {
            var count = DailyQuotaStore.RecordUse(Lf972Raw.ServiceHost + Lf972Raw.ContentType);
            DebugLogger.LogText(String.Format(b.AdText.CMtMl7s2(), count));
        }

        /// <summary>
        /// Same as ReportStoredCountOne.
        /// </summary>
        public static void ReportStoredCountFive()
        {
            var count = DailyQuotaStore.RecordUse(Lf972Raw.ServiceHost + Lf972Raw.ContentType);
            DebugLogger.LogText(String.Format(b.AdText.CMtMl7s2(), count));
        }

        /// <summary>
        /// Same as ReportStoredCountTwo.
        /// </summary>
        public static void ReportStoredCountSix()
        {
            var count = DailyQuotaStore.RecordUse(Lf972Raw.ServiceHost + Lf972Raw.ContentType);
            DebugLogger.LogText(String.Format(b.AdText.EGFvTKNU(), count));
        }

        /// <summary>
        /// Same as ReportStoredCountTwo.
        /// </summary>
        public static void ReportStoredCountSeven()
        {
            var count = DailyQuotaStore.RecordUse(Lf972Raw.ServiceHost + Lf972Raw.ContentType);
            DebugLogger.LogText(String.Format(b.AdText.EGFvTKNU(), count));
        }

        /// <summary>
        /// Same as ReportStoredCountTwo. Each call records a use, so calling several of these
        /// methods for one event records several uses.
        /// </summary>
        public static void ReportStoredCountEight()
        {
            var count = DailyQuotaStore.RecordUse(Lf972Raw.ServiceHost + Lf972Raw.ContentType);
            DebugLogger.LogText(String.Format(b.AdText.EGFvTKNU(), count));
        }

        /// <summary>
        /// Returns a fixed text for the 9999 sentinel and otherwise the number in invariant
        /// culture. 12.5 prints as "12.5" even where the locale uses a comma decimal separator.
        /// </summary>
        public static string FormatValueOne(double value)
        {
            // double.Equals is exact: 9999.0 matches, while 9998.9999 does not and is printed as a
            // number.
            if (value.Equals(MissingValue))
            {
                return b.AdText.Gg9heIRf();
            }

            // The default invariant format adds no group separators, so 1234567 prints as
            // "1234567".
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Same as FormatValueOne, including the sentinel text.
        /// </summary>
        public static string FormatValueTwo(double value)
        {
            if (value.Equals(MissingValue))
            {
                return b.AdText.Gg9heIRf();
            }

            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Same check and formatting as FormatValueOne, but the sentinel maps to a different text.
        /// </summary>
        public static string FormatValueThree(double value)
        {
            if (value.Equals(MissingValue))
            {
                return b.AdText.a0McegvN();
            }

            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Plain division by a fixed constant: 11260 gives 2. No divisor in these methods is zero,
        /// so none of them throws, and NaN stays NaN.
        /// </summary>
        public static double ConvertValueOne(double value) => value / 5630d;

        /// <summary>
        /// 29829 gives 3.
        /// </summary>
        public static double ConvertValueTwo(double value) => value / 9943d;

        /// <summary>
        /// The divisor is negative, so the sign flips: 8610 gives -1 and -17220 gives 2.
        /// </summary>
        public static double ConvertValueThree(double value) => value / -8610d;

        /// <summary>
        /// 18286 gives 2.
        /// </summary>
        public static double ConvertValueFour(double value) => value / 9143d;

        /// <summary>
        /// 2074 gives 0.5.
        /// </summary>
        public static double ConvertValueFive(double value) => value / 4148d;

        /// <summary>
        /// Divides by one million: 2500000 gives 2.5.
        /// </summary>
        public static double ConvertValueSix(double value) => value / 1e+06;

        /// <summary>
        /// Each GetSentinelValue* returns the same 9999 as MissingValue, so passing the result to
        /// FormatValueOne yields the sentinel text.
        /// </summary>
        public static double GetSentinelValueOne() => missingValue;

        public static double GetSentinelValueTwo() => missingValue;

        public static double GetSentinelValueThree() => missingValue;

        public static double GetSentinelValueFour() => missingValue;

        public static double GetSentinelValueFive() => missingValue;

        public static double GetSentinelValueSix() => missingValue;

        public static double GetSentinelValueSeven() => missingValue;

        public static double GetSentinelValueEight() => missingValue;

        /// <summary>
        /// GetAdsEnabledOne through Six, like GetAdsEnabledSeven, read the same field as the
        /// AdsEnabled property.
        /// </summary>
        public static bool GetAdsEnabledOne() => adsEnabled;

        public static bool GetAdsEnabledTwo() => adsEnabled;

        public static bool GetAdsEnabledThree() => adsEnabled;

        public static bool GetAdsEnabledFour() => adsEnabled;

        public static bool GetAdsEnabledFive() => adsEnabled;

        public static bool GetAdsEnabledSix() => adsEnabled;

        /// <summary>
        /// Each of these six setters writes adsEnabled directly, with the same effect as the
        /// AdsEnabled setter. A value set here is overwritten by the next ApplyRemoteConfig* call
        /// that finds its enabled key.
        /// </summary>
        public static void StoreAdsEnabled(bool enabled) => adsEnabled = enabled;

        public static void SetAdsEnabledFlag(bool enabled) => adsEnabled = enabled;

        public static void ApplyAdsEnabledFlag(bool enabled) => adsEnabled = enabled;

        public static void AssignAdsEnabled(bool enabled) => adsEnabled = enabled;

        public static void UpdateAdsEnabled(bool enabled) => adsEnabled = enabled;

        /// <summary>
        /// Turning ads off after the SDK has started does not stop the late branch, which does not
        /// check this flag.
        /// </summary>
        public static void WriteAdsEnabled(bool enabled) => adsEnabled = enabled;
    }
}
