/*
 * Holds the ad settings in static fields: the ids, secret key, channel code, region, an on/off
 * flag and a country allow-list. ApplyRemoteConfig fills them from a dictionary and must run
 * before InitializeAdSdk, unless the properties are set directly, or the credential checks stop
 * initialization early. InitializeAdSdk checks those settings, starts the Vosaco SDK and, if that
 * succeeds, creates a banner and an interstitial that share one report record and report their
 * close events. A daily quota, keyed by SdkName plus ContentType, is read by IsAdReady and used up
 * one step at a time by ShowSdkVersion.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using OPS.Obfuscator.Attribute;
using AD.VosacoSDK;
using SdkConstants = Telemetry.ServiceConfig;

namespace Telemetry
{
   
    [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public class AdSdkManager
    {

        /// <summary>
        /// Null until a successful initialization with a ChannelCode creates a banner; each later
        /// such initialization replaces it.
        /// </summary>
        public static BannerAd2 CurrentBanner
        {
            get
            {
                return currentBanner;
            }

            set
            {
                currentBanner = value;
            }
        }

        public static InterstitialAd3 CurrentInterstitial
        {
            get
            {
                return currentInterstitial;
            }
            set
            {
                currentInterstitial = value;
            }
        }

        public static string PublisherId
        {
            get
            {
                return publisherId;
            }
            set
            {
                publisherId = value;
            }
        }

        public static string AppId
        {
            get
            {
                return appId;
            }
            set
            {
                appId = value;
            }
        }

        public static string ClientId
        {
            get
            {
                return clientId;
            }
            set
            {
                clientId = value;
            }
        }

        public static string SecretKey
        {
            get
            {
                return secretKey;
            }
            set
            {
                secretKey = value;
            }
        }

        public static string ChannelCode
        {
            get
            {
                return channelCode;
            }
            set
            {
                channelCode = value;
            }
        }
        public static string Region
        {
            get
            {
                return region;
            }
            set
            {
                region = value;
            }
        }

        /// <summary>
        /// Works as the on/off switch: InitializeAdSdk goes on only while this is true. It starts
        /// true, and remote config sets it to false unless the enabled value's text exactly equals
        /// AdText.TrueValue().
        /// </summary>
        public static bool IsDebugMode
        {
            get
            {
                return isDebugMode;
            }
            set
            {
                isDebugMode = value;
            }
        }

        private static BannerAd2 currentBanner;
        private static InterstitialAd3 currentInterstitial;
        private static string publisherId;
        private static string clientId;
        private static string appId;
        private static string secretKey;
        private static string channelCode;
        private static string region;
        /// <summary>
        /// An empty list means no country restriction. Remote config replaces the whole list rather
        /// than adding to it.
        /// </summary>
        private static List<string> allowedCountries = new List<string> { };
        private static bool isDebugMode = true;

        #region method
        /// <summary>
        /// The checks run in a fixed order: enabled flag, country, then PublisherId, ClientId,
        /// AppId and SecretKey. The first one that fails logs a warning and returns without calling
        /// the SDK. Either callback may be null.
        /// </summary>
        public static void InitializeAdSdk(Action<BannerAd2> onBannerCreated, Action<InterstitialAd3> onInterstitialCreated)
        {
            if (!IsDebugMode)
            {
                DebugLogger.WarnEntry(String.Format(AdText.DisabledFormat(), IsDebugMode));
                return;
            }
            if (!IsCountryAllowed())
            {
                DebugLogger.WarnEntry(AdText.CountryNotAllowed());
                return;
            }
            if (String.IsNullOrEmpty(PublisherId))
            {
                DebugLogger.WarnEntry(AdText.PublisherIdMissing());
                return;
            }
            if (String.IsNullOrEmpty(ClientId))
            {
                DebugLogger.WarnEntry(AdText.ClientIdMissing());
                return;
            }
            if (String.IsNullOrEmpty(AppId))
            {
                DebugLogger.WarnEntry(AdText.AppIdMissing());
                return;
            }
            if (String.IsNullOrEmpty(SecretKey))
            {
                DebugLogger.WarnEntry(AdText.SecretKeyMissing());
                return;
            }
            // ChannelCode and Region are read inside this callback, so they take whatever values
            // they hold when the SDK reports back.
            VosacoAdSDK.Initialize(PublisherId, ClientId, SecretKey, AppId, (bool success, string message) =>
            {
                DebugLogger.LogText(String.Format(AdText.InitResultFormat(), success, message));
                if (success)
                {
                    // Both ad types are configured with this one record, where Description carries
                    // ChannelCode and Source carries Region.
                    ReportRecord record = new ReportRecord() { Description = ChannelCode, Source = Region };
                    // The banner needs only ChannelCode and the interstitial needs only Region, so
                    // either one can be created without the other.
                    if (!String.IsNullOrEmpty(ChannelCode))
                    {
                        BannerAd2 banner = new BannerAd2();
                        banner.Configure(record);
                        banner.Load();
                        // The callback runs before the Closed handler is attached and before
                        // CurrentBanner is updated, so inside it CurrentBanner still holds the
                        // previous banner.
                        onBannerCreated?.Invoke(banner);
                        // The lambda captures this banner, so its own record data goes to
                        // AdEventTracker when it closes.
                        banner.Closed += () => { TrackClose(banner.GetRecordData()); };
                        CurrentBanner = banner;
                    }
                    else
                    {
                        DebugLogger.WarnEntry(AdText.ChannelCodeMissing());
                    }

                    if (!String.IsNullOrEmpty(Region))
                    {
                        InterstitialAd3 interstitial = new InterstitialAd3();
                        interstitial.Configure(record);
                        interstitial.Load();
                        onInterstitialCreated?.Invoke(interstitial);
                        interstitial.Closed += () => { TrackClose(interstitial.GetRecordData()); };
                        CurrentInterstitial = interstitial;
                    }
                    else
                    {
                        DebugLogger.WarnEntry(AdText.RegionMissing());
                    }
                }
            });

        }

        private static void TrackClose(RecordData data)
        {
            AdEventTracker.Track(data);
        }

        public static void ApplyConfigAlt(Dictionary<string, System.Object> config) => ApplyRemoteConfig(config);

        /// <summary>
        /// Only keys that are present overwrite a setting, and missing keys leave the earlier value
        /// in place. Each value is turned into text with ToString and then passed through
        /// CleanValue.
        /// </summary>
        public static void ApplyRemoteConfig(Dictionary<string, System.Object> config)
        {
            if (DictionaryKeyExtensions.TryGetKey(config, AdText.AppIdKey(), out var appIdValue))
            {
                AppId = CleanValue(appIdValue.ToString());
            }
            if (DictionaryKeyExtensions.TryGetKey(config, AdText.SecretKeyKey(), out var secretKeyValue))
            {
                SecretKey = CleanValue(secretKeyValue.ToString());
            }
            if (DictionaryKeyExtensions.TryGetKey(config, AdText.PublisherIdKey(), out var publisherIdValue))
            {
                PublisherId = CleanValue(publisherIdValue.ToString());
            }
            if (DictionaryKeyExtensions.TryGetKey(config, AdText.ClientIdKey(), out var clientIdValue))
            {
                ClientId = CleanValue(clientIdValue.ToString());
            }
            if (DictionaryKeyExtensions.TryGetKey(config, AdText.ChannelCodeKey(), out var channelCodeValue))
            {
                ChannelCode = CleanValue(channelCodeValue.ToString());
            }
            if (DictionaryKeyExtensions.TryGetKey(config, AdText.RegionKey(), out var regionValue))
            {
                Region = CleanValue(regionValue.ToString());
            }
            if (DictionaryKeyExtensions.TryGetKey(config, AdText.DailyCapKey(), out var dailyCapValue))
            {
                string capText = CleanValue(dailyCapValue.ToString());
                // The cap is parsed after cleaning. For example "5" becomes SetCap(key, 5), while
                // text that is not a number leaves the stored cap unchanged and is only logged.
                if (Int32.TryParse(capText, out int cap))
                {
                    DailyQuotaStore.SetCap(SdkConstants.SdkName + SdkConstants.ContentType, cap);
                }
                else
                {
                    DebugLogger.LogText(AdText.InvalidDailyCap() + capText);
                }
            }
            if (DictionaryKeyExtensions.TryGetKey(config, AdText.EnabledKey(), out var enabledValue))
            {
                // Unlike the other settings, this value is not cleaned, so the text must match
                // AdText.TrueValue() exactly, including case.
                IsDebugMode = enabledValue.ToString().Equals(AdText.TrueValue());
            }
            if (DictionaryKeyExtensions.TryGetKey(config, AdText.CountriesKey(), out var countriesValue))
            {

                // Removes the noise text, splits on ASCII and full-width commas and semicolons,
                // drops empty parts, uppercases the codes and removes duplicates. For example
                // "us;GB，us" gives [US, GB]. A value that leaves no codes produces an empty list,
                // which turns off the country check.
                allowedCountries = countriesValue.ToString().Replace(AdText.CountryNoise(), AdText.Empty()).Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries).Select(code => code.ToUpper()).Distinct().ToList();
            }
        }

        /// <summary>
        /// Reports only whether the daily quota has uses left. It does not check whether any ad has
        /// been created or loaded.
        /// </summary>
        public static bool IsAdReady()
        {
            return DailyQuotaStore.HasRemainingUses(SdkConstants.SdkName + SdkConstants.ContentType);
        }
        /// <summary>
        /// Despite its name, this records one use against the daily quota and logs the count that
        /// RecordUse returns.
        /// </summary>
        public static void ShowSdkVersion()
        {
            int uses = DailyQuotaStore.RecordUse(SdkConstants.SdkName + SdkConstants.ContentType);
            DebugLogger.LogText(String.Format(AdText.UsesFormat(), uses));
        }
        #endregion

        /// <summary>
        /// Joins each label and value in a fixed order. A setting that is null adds nothing after
        /// its label.
        /// </summary>
        public static string BuildSettingsSummaryAlt11()
        {
            return AdText.SummaryAppId() + AppId + AdText.SummaryClientId() + ClientId + AdText.SummarySecretKey() + SecretKey + AdText.SummaryPublisherId() + PublisherId + AdText.SummaryChannelCode() + ChannelCode + AdText.SummaryRegion() + Region;
        }

        /// <summary>
        /// Removes every match of the pattern from the value.
        /// </summary>
        static string CleanValue(string value)
        {
            return Regex.Replace(value, AdText.CleanPattern(), AdText.Empty());
        }

        /// <summary>
        /// Returns true when the allow-list is empty, without looking at the user's code. Otherwise
        /// the user's code is uppercased and must exactly match a list entry, which remote config
        /// has already uppercased.
        /// </summary>
        static bool IsCountryAllowed()
        {
            var userCountryCode = MobileData.ExternalTokenG;

            if (allowedCountries.Count == 0)
            {
                DebugLogger.LogText(AdText.NoCountryLimit());
                return true;
            }

            var countryCode = userCountryCode.ToUpper();
            if (allowedCountries.Contains(countryCode))
            {
                DebugLogger.LogText(AdText.CountryPrefix() + countryCode + AdText.CountryAllowed());
                return true;
            }
            DebugLogger.LogText(AdText.CountryPrefix() + countryCode + AdText.CountryDenied());
            return false;
        }

    }

}
