/*
 * Holds static helpers for a TopOn ad setup. The Apply*Config methods copy an app id, an app key
 * and rewarded and interstitial unit ids into SDKConfig.Instance, pass a daily limit to
 * DailyLimiter, and update the enabled flag and channel list kept in static fields. The Parse
 * methods read a JSON array of TopOnAdData and return the entry with the highest PublisherRevenue,
 * logging through AdLogger. Read and Save methods keep doubles as strings in EncryptedDataStore
 * under keys from LocalizedStrings.Messages; reads fall back to UnsetRate, and the Format methods
 * turn that value into a message and divide any other value by 1000. All fields are static, so
 * every caller shares one flag and one list, and a later Apply call overwrites what an earlier one
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using GoogleMobileAds.Common;

namespace AdSdk{


/// <summary>
/// Has no instance state; every member is static, so calls from anywhere share the fields below.
/// </summary>
public class TopOnAdBridge
{
    /// <summary>
    /// Upper-cased, de-duplicated channel names. Each Apply*Config call that finds its channel key
    /// replaces the whole list instead of merging into it; until then the list is empty.
    /// </summary>
    private static List<string> channelFilter = new List<string>();
    /// <summary>
    /// Starts true. SetEnabled, the IsEnabled setter and every Apply*Config method that finds its
    /// enabled key all write this same field.
    /// </summary>
    private static bool isEnabled = true;
    /// <summary>
    /// Sentinel returned by BaseRate and every Get*Rate method, and by the Read methods when
    /// nothing parses. The Format methods test for it with exact equality, so a value that differs
    /// even slightly is divided by 1000 instead.
    /// </summary>
    private static readonly double UnsetRate = 9998d;

    /// <summary>
    /// Reads the key from LocalizedStrings.Messages.kAExPPJ9(), which SaveCountRate and
    /// SaveStepRate write. ReadLowRate, ReadSpanRate, ReadPeakRate and ReadTroughRate read that
    /// same key, so all five return the same number.
    /// </summary>
    public static double ReadSavedRate()
    {
        double result;
        // BaseRate.ToString() is the default, so a missing key parses back to 9998. TryParse and
        // the ToString in the Save methods both use the current culture, so a stored value reads
        // back unchanged only while the culture stays the same.
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.kAExPPJ9(), BaseRate.ToString()), out result))
        {
            return result;
        }
        // Reached when the stored text is not a number, for example "abc", which gives 9998.
        return BaseRate;
    }

    /// <summary>
    /// BaseRate is the sentinel through a property; the Read and Format methods refer to it rather
    /// than to UnsetRate.
    /// </summary>
    public static double BaseRate => UnsetRate;

    public static double GetBaseRate() => UnsetRate;

    /// <summary>
    /// Writes the Go5QUdIN key, which ReadLastRate, ReadPendingRate and ReadBatchRate read.
    /// SaveCurrentRate and SaveCloseRate write that key too, so the last of the three to run sets
    /// the stored value.
    /// </summary>
    public static void SaveBaseRate(double value)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.Go5QUdIN(), value.ToString());
    }

    /// <summary>
    /// Picks the ad with the highest PublisherRevenue from a JSON array of TopOnAdData. Returns
    /// null for null or empty input, an empty array, or any exception raised inside the try block.
    /// Nine other Parse methods below have the same body and differ only in the log messages they
    /// use.
    /// </summary>
    public static TopOnAdData ParseBestAdFromJson(string jsonString)
    {
        // Returns before any logging, so empty input leaves no trace in the log.
        if (string.IsNullOrEmpty(jsonString))
        {
            return null;
        }
        // The indented copy is used only for the log line below; deserialization reads the
        // original string. Malformed JSON makes JToken.Parse throw here, outside the try block, so
        // that exception reaches the caller and is not caught below.
        var formatted = JToken.Parse(jsonString).ToString(Formatting.Indented);
        AdLogger.cfq(LocalizedStrings.Messages.dnk() + formatted);

        try
        {
            // The top-level JSON must be an array. A single object makes DeserializeObject throw,
            // which the catch below turns into a null result.
            var adDataList = JsonConvert.DeserializeObject<List<TopOnAdData>>(jsonString);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.tep6gFzz(), adDataList.Count));

            if (adDataList != null && adDataList.Count > 0)
            {
                // OrderByDescending is a stable sort, so on a tie the earliest entry wins.
                // Revenues [0.2, 0.5, 0.5] return the entry at index 1.
                var bestAd = adDataList.OrderByDescending(ad => ad.PublisherRevenue).FirstOrDefault();

                if (bestAd != null)
                {
                    AdLogger.cfq(string.Format(LocalizedStrings.Messages.gLOGEPZd(), bestAd.NetworkName, bestAd.PublisherRevenue));
                    return bestAd;
                }
            }
        }
        catch (Exception ex)
        {
            // Logs only ex.Message, with no stack trace, then falls through to the final return
            // null.
            AdLogger.QfQYL2nx(LocalizedStrings.Messages.vfHidayo() + ex.Message);
        }

        // Reached for "[]", where the list is empty and no ad is chosen.
        return null;
    }

    public static double ReadCachedRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.HAXm6VQt(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    public static double GetDefaultRate() => UnsetRate;

    public static void SaveDefaultRate(double value)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.dmz(), value.ToString());
    }

    public static double ReadStoredRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.__BvLvSe(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// Shows the sentinel as the lkg94pwm message, as FormatRevenueText and FormatMetricText do;
    /// any other value is divided by 1000.
    /// </summary>
    public static string FormatRateText(double micros)
    {
        // double.Equals is exact, so 9998 matches but 9998.0001 does not.
        if (micros.Equals(BaseRate))
        {
            return LocalizedStrings.Messages.lkg94pwm();
        }
        // MillisToSeconds divides by 1000 and the invariant culture always gives a dot decimal:
        // 2500 gives "2.5", 0 gives "0", and -1500 gives "-1.5".
        return MillisToSeconds(micros).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Writes the dnc key. SavePeakRate, SaveOpenRate, SaveBatchRate and SaveTotalRate write the
    /// same key; ReadPriorRate, ReadOpenRate, ReadTrailRate and ReadTotalRate read it.
    /// </summary>
    public static void SaveLastRate(double value)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.dnc(), value.ToString());
    }

    /// <summary>
    /// Has the same effect as the IsEnabled setter; a later Apply*Config call that finds its
    /// enabled key overwrites it.
    /// </summary>
    public static void SetEnabled(bool enabled)
    {
        isEnabled = enabled;
    }

    /// <summary>
    /// Divides by a fixed nonzero constant, so it never divides by zero. For example -14086 gives 2
    /// and 7043 gives -1; NaN and infinities pass through.
    /// </summary>
    public static double ScaleRateNeg7043(double value) {
        return value / -7043.0;
    }

    /// <summary>
    /// Copies values from a config dictionary into shared state. Each block runs only when the
    /// dictionary has that key, so an absent key leaves the earlier value in place. The other
    /// Apply*Config methods follow the same steps with their own key sets.
    /// </summary>
    public static void ApplyRemoteConfig(Dictionary<string, object> dict)
    {
        // TopOn 的 Appid
        object appId;
        // ZIosm6k0 reports through its bool result whether the key was found, and hands back the
        // value through the out parameter.
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.dng(), out appId))
        {
            var appId1 = appId.ToString();
            // A blank string is skipped, so an empty config entry cannot clear an app id set
            // earlier.
            if (!string.IsNullOrEmpty(appId1))
            {
                SDKConfig.Instance.toponAppId = appId1;
            }
        }

        // TopOn 的 AppKey
        object appkey;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.xetZ2NlI(), out appkey))
        {
            var appkey1 = appkey.ToString();
            if (!string.IsNullOrEmpty(appkey1))
            {
                SDKConfig.Instance.toponAppkey = appkey1;
            }
        }

        // TopOn 的 Rewarded Video 展示位 ID
        object toponVideo;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.E6JrgtOp(), out toponVideo))
        {
            var toponVideoCode = toponVideo.ToString();
            if (!string.IsNullOrEmpty(toponVideoCode))
            {
                SDKConfig.Instance.toponVideoUnitId = toponVideoCode;
            }
        }

        // TopOn 的 Interstitial 展示位 ID
        object toponInter;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.t5mH4TDr(), out toponInter))
        {
            var toponInterCode = toponInter.ToString();
            if (!string.IsNullOrEmpty(toponInterCode))
            {
                SDKConfig.Instance.toponInterUnitId = toponInterCode;
            }
        }

        // The limit goes into a single DailyLimiter entry that every Apply*Config method writes.
        object limit;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.dnh(), out limit))
        {
            var numStr = limit.ToString();
            int num;
            // int.TryParse uses the current culture and allows surrounding spaces and a sign. " 3
            // " gives 3 and "-1" gives -1, while "5.0", "" and values beyond Int32 fail.
            if (int.TryParse(numStr, out num))
            {
                // The limiter key is AppStrings.SettingFive followed by AppStrings.SettingEight;
                // every Apply method joins them the same way, so they all set the same limit.
                DailyLimiter.SetLimit1(AppStrings.SettingFive + AppStrings.SettingEight, num);
            }
            else
            {
                // On a failed parse the text is logged and the limit stays as it was.
                AdLogger.cfq(LocalizedStrings.Messages.AmJysR9O() + numStr);
            }
        }

        object enabled;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.IRax1w7b(), out enabled))
        {
            // The value is turned into a string and compared in an ordinal, case-sensitive way.
            // Only an exact match enables; any other text, including a different casing, disables.
            // A missing key leaves the flag as it was.
            IsEnabled = enabled.ToString().Equals(LocalizedStrings.Messages.Aj8DfCQP());
        }

        object channels;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.XYGfqmLH(), out channels))
        {
            // The string is first changed by the Replace call, then split on ASCII and full-width
            // commas and semicolons with empty entries dropped, then upper-cased and de-duplicated
            // in first-seen order. For example "abc;Def，abc,," becomes ["ABC", "DEF"]. The split
            // does not trim spaces, and ToUpper uses the current culture.
            channelFilter = channels.ToString().Replace(LocalizedStrings.Messages.Jot0bzvE(), LocalizedStrings.Messages.rjiyGu3g()).Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries).Select(str => str.ToUpper()).Distinct().ToList();
        }
    }

    /// <summary>
    /// Reads the Go5QUdIN key, which SaveBaseRate, SaveCurrentRate and SaveCloseRate write.
    /// ReadPendingRate and ReadBatchRate read the same key.
    /// </summary>
    public static double ReadLastRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.Go5QUdIN(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// This and the other Get*Rate methods ignore all state and return the sentinel.
    /// </summary>
    public static double GetFallbackRate() => UnsetRate;

    public static double GetMinimumRate() => UnsetRate;

    public static double GetMaximumRate() => UnsetRate;

    /// <summary>
    /// Writes the Go5QUdIN key, the same key used by SaveBaseRate and SaveCloseRate.
    /// </summary>
    public static void SaveCurrentRate(double value)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.Go5QUdIN(), value.ToString());
    }

    /// <summary>
    /// Divides by a fixed constant; -10320 gives 2 and 5160 gives -1.
    /// </summary>
    public static double ScaleRateNeg5160(double value) {
        return value / -5160.0;
    }

    /// <summary>
    /// Writes the gpib0jOV key, which SaveTargetRate, SaveTrailRate and SaveSeedRate also write.
    /// </summary>
    public static void SavePendingRate(double value)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.gpib0jOV(), value.ToString());
    }

    /// <summary>
    /// Same steps as ParseBestAdFromJson, with the same dnk, tep6gFzz, gLOGEPZd and vfHidayo log
    /// messages.
    /// </summary>
    public static TopOnAdData ParseTopAdFromJson(string jsonString)
    {
        if (string.IsNullOrEmpty(jsonString))
        {
            return null;
        }
        var formatted = JToken.Parse(jsonString).ToString(Formatting.Indented);
        AdLogger.cfq(LocalizedStrings.Messages.dnk() + formatted);

        try
        {
            var adDataList = JsonConvert.DeserializeObject<List<TopOnAdData>>(jsonString);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.tep6gFzz(), adDataList.Count));

            if (adDataList != null && adDataList.Count > 0)
            {
                // With revenues [0.1, 0.9, 0.4] the entry at index 1 is returned.
                var bestAd = adDataList.OrderByDescending(ad => ad.PublisherRevenue).FirstOrDefault();

                if (bestAd != null)
                {
                    AdLogger.cfq(string.Format(LocalizedStrings.Messages.gLOGEPZd(), bestAd.NetworkName, bestAd.PublisherRevenue));
                    return bestAd;
                }
            }
        }
        catch (Exception ex)
        {
            AdLogger.QfQYL2nx(LocalizedStrings.Messages.vfHidayo() + ex.Message);
        }

        return null;
    }

    /// <summary>
    /// Returns the sentinel, like the other Get*Rate methods.
    /// </summary>
    public static double GetCeilingRate() => UnsetRate;

    /// <summary>
    /// Gives direct read and write access to the shared static flag, with no other side effect.
    /// </summary>
    public static bool IsEnabled
    {
        get { return isEnabled; }
        set { isEnabled = value; }
    }

    /// <summary>
    /// Shows the sentinel as the dna message, as FormatValueText, FormatAmountText, FormatLabelText
    /// and FormatDisplayText do.
    /// </summary>
    public static string FormatPriceText(double micros)
    {
        if (micros.Equals(BaseRate))
        {
            return LocalizedStrings.Messages.dna();
        }
        return MillisToSeconds(micros).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Writes the dnc key, the same key as SaveLastRate.
    /// </summary>
    public static void SavePeakRate(double value)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.dnc(), value.ToString());
    }

    /// <summary>
    /// Writes the gpib0jOV key, the same key as SavePendingRate.
    /// </summary>
    public static void SaveTargetRate(double a)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.gpib0jOV(), a.ToString());
    }

    /// <summary>
    /// Shows the sentinel as the wQct47oK message, as FormatTotalText and FormatSizeText do; 750
    /// gives "0.75".
    /// </summary>
    public static string FormatScoreText(double micros)
    {
        if (micros.Equals(BaseRate))
        {
            return LocalizedStrings.Messages.wQct47oK();
        }
        return MillisToSeconds(micros).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Writes the CV6E78Hv key, which none of the other Save methods here use.
    /// </summary>
    public static void SaveSpanRate(double value)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.CV6E78Hv(), value.ToString());
    }

    /// <summary>
    /// Same steps as ParseBestAdFromJson, with the same log messages.
    /// </summary>
    public static TopOnAdData ParseHighestAd(string jsonString)
    {
        if (string.IsNullOrEmpty(jsonString))
        {
            return null;
        }
        var formatted = JToken.Parse(jsonString).ToString(Formatting.Indented);
        AdLogger.cfq(LocalizedStrings.Messages.dnk() + formatted);

        try
        {
            var adDataList = JsonConvert.DeserializeObject<List<TopOnAdData>>(jsonString);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.tep6gFzz(), adDataList.Count));

            if (adDataList != null && adDataList.Count > 0)
            {
                var bestAd = adDataList.OrderByDescending(ad => ad.PublisherRevenue).FirstOrDefault();

                if (bestAd != null)
                {
                    AdLogger.cfq(string.Format(LocalizedStrings.Messages.gLOGEPZd(), bestAd.NetworkName, bestAd.PublisherRevenue));
                    return bestAd;
                }
            }
        }
        catch (Exception ex)
        {
            AdLogger.QfQYL2nx(LocalizedStrings.Messages.vfHidayo() + ex.Message);
        }

        return null;
    }

    /// <summary>
    /// Returns the sentinel, like the other Get*Rate methods.
    /// </summary>
    public static double GetFloorRate() => UnsetRate;

    /// <summary>
    /// Writes the kAExPPJ9 key, which ReadSavedRate, ReadLowRate, ReadSpanRate, ReadPeakRate and
    /// ReadTroughRate read.
    /// </summary>
    public static void SaveCountRate(double value)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.kAExPPJ9(), value.ToString());
    }

    /// <summary>
    /// Same steps as ParseBestAdFromJson, with the same log messages.
    /// </summary>
    public static TopOnAdData ParseRevenueAd(string jsonString)
    {
        if (string.IsNullOrEmpty(jsonString))
        {
            return null;
        }
        var formatted = JToken.Parse(jsonString).ToString(Formatting.Indented);
        AdLogger.cfq(LocalizedStrings.Messages.dnk() + formatted);

        try
        {
            var adDataList = JsonConvert.DeserializeObject<List<TopOnAdData>>(jsonString);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.tep6gFzz(), adDataList.Count));

            if (adDataList != null && adDataList.Count > 0)
            {
                var bestAd = adDataList.OrderByDescending(ad => ad.PublisherRevenue).FirstOrDefault();

                if (bestAd != null)
                {
                    AdLogger.cfq(string.Format(LocalizedStrings.Messages.gLOGEPZd(), bestAd.NetworkName, bestAd.PublisherRevenue));
                    return bestAd;
                }
            }
        }
        catch (Exception ex)
        {
            AdLogger.QfQYL2nx(LocalizedStrings.Messages.vfHidayo() + ex.Message);
        }

        return null;
    }

    /// <summary>
    /// Same selection steps as ParseBestAdFromJson, but it logs with the johqvQr0, dnj, bvLmLyk0
    /// and UEyf47HG messages, as ParseLeadingAd, ParseTopRevenueAd and ParseTopPaidAd do.
    /// </summary>
    public static TopOnAdData ParseMaxRevenueAd(string jsonString)
    {
        if (string.IsNullOrEmpty(jsonString))
        {
            return null;
        }
        var formatted = JToken.Parse(jsonString).ToString(Formatting.Indented);
        // Malformed JSON throws here, before the try block, and the exception reaches the caller.
        AdLogger.cfq(LocalizedStrings.Messages.johqvQr0() + formatted);

        try
        {
            var adDataList = JsonConvert.DeserializeObject<List<TopOnAdData>>(jsonString);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.dnj(), adDataList.Count));

            if (adDataList != null && adDataList.Count > 0)
            {
                // Stable descending order, so the first of any tied top entries is chosen.
                var bestAd = adDataList.OrderByDescending(ad => ad.PublisherRevenue).FirstOrDefault();

                if (bestAd != null)
                {
                    AdLogger.cfq(string.Format(LocalizedStrings.Messages.bvLmLyk0(), bestAd.NetworkName, bestAd.PublisherRevenue));
                    return bestAd;
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception inside the try block is logged by message only and the method returns
            // null.
            AdLogger.QfQYL2nx(LocalizedStrings.Messages.UEyf47HG() + ex.Message);
        }

        return null;
    }

    /// <summary>
    /// Uses the dna message for the sentinel; 1000 gives "1".
    /// </summary>
    public static string FormatValueText(double micros)
    {
        if (micros.Equals(BaseRate))
        {
            return LocalizedStrings.Messages.dna();
        }
        return MillisToSeconds(micros).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Returns the sentinel, like the other Get*Rate methods.
    /// </summary>
    public static double GetStartRate() => UnsetRate;

    /// <summary>
    /// Writes the gpib0jOV key, the same key as SavePendingRate and SaveSeedRate.
    /// </summary>
    public static void SaveTrailRate(double a)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.gpib0jOV(), a.ToString());
    }

    /// <summary>
    /// Same steps and log messages as ParseMaxRevenueAd.
    /// </summary>
    public static TopOnAdData ParseLeadingAd(string jsonString)
    {
        if (string.IsNullOrEmpty(jsonString))
        {
            return null;
        }
        var formatted = JToken.Parse(jsonString).ToString(Formatting.Indented);
        AdLogger.cfq(LocalizedStrings.Messages.johqvQr0() + formatted);

        try
        {
            var adDataList = JsonConvert.DeserializeObject<List<TopOnAdData>>(jsonString);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.dnj(), adDataList.Count));

            if (adDataList != null && adDataList.Count > 0)
            {
                var bestAd = adDataList.OrderByDescending(ad => ad.PublisherRevenue).FirstOrDefault();

                if (bestAd != null)
                {
                    AdLogger.cfq(string.Format(LocalizedStrings.Messages.bvLmLyk0(), bestAd.NetworkName, bestAd.PublisherRevenue));
                    return bestAd;
                }
            }
        }
        catch (Exception ex)
        {
            AdLogger.QfQYL2nx(LocalizedStrings.Messages.UEyf47HG() + ex.Message);
        }

        return null;
    }

    /// <summary>
    /// Divides by a fixed constant; 12136 gives 2.
    /// </summary>
    public static double ScaleRate6068(double value) {
        return value / 6068.0;
    }

    /// <summary>
    /// Same steps and log messages as ParseBestAdFromJson.
    /// </summary>
    public static TopOnAdData ParseBestRevenueAd(string jsonString)
    {
        if (string.IsNullOrEmpty(jsonString))
        {
            return null;
        }
        var formatted = JToken.Parse(jsonString).ToString(Formatting.Indented);
        AdLogger.cfq(LocalizedStrings.Messages.dnk() + formatted);

        try
        {
            var adDataList = JsonConvert.DeserializeObject<List<TopOnAdData>>(jsonString);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.tep6gFzz(), adDataList.Count));

            if (adDataList != null && adDataList.Count > 0)
            {
                var bestAd = adDataList.OrderByDescending(ad => ad.PublisherRevenue).FirstOrDefault();

                if (bestAd != null)
                {
                    AdLogger.cfq(string.Format(LocalizedStrings.Messages.gLOGEPZd(), bestAd.NetworkName, bestAd.PublisherRevenue));
                    return bestAd;
                }
            }
        }
        catch (Exception ex)
        {
            AdLogger.QfQYL2nx(LocalizedStrings.Messages.vfHidayo() + ex.Message);
        }

        return null;
    }

    /// <summary>
    /// Returns the sentinel, like the other Get*Rate methods.
    /// </summary>
    public static double GetReferenceRate() => UnsetRate;

    /// <summary>
    /// The only Format method that shows the sentinel as the h2sZO0_e message; any other value is
    /// divided by 1000.
    /// </summary>
    public static string FormatLevelText(double micros)
    {
        if (micros.Equals(BaseRate))
        {
            return LocalizedStrings.Messages.h2sZO0_e();
        }
        return MillisToSeconds(micros).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Writes the dnc key, the same key as SaveLastRate and SaveTotalRate.
    /// </summary>
    public static void SaveOpenRate(double value)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.dnc(), value.ToString());
    }

    /// <summary>
    /// Writes the Go5QUdIN key, which ReadCloseRate does not read: that method reads __BvLvSe.
    /// </summary>
    public static void SaveCloseRate(double value)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.Go5QUdIN(), value.ToString());
    }

    /// <summary>
    /// Reads the Go5QUdIN key and returns the same value as ReadLastRate and ReadBatchRate.
    /// </summary>
    public static double ReadPendingRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.Go5QUdIN(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// Uses the lkg94pwm message for the sentinel, as FormatRateText does.
    /// </summary>
    public static string FormatRevenueText(double micros)
    {
        if (micros.Equals(BaseRate))
        {
            return LocalizedStrings.Messages.lkg94pwm();
        }
        return MillisToSeconds(micros).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Writes the _n7KLwIi key, which SaveFloorRate also writes.
    /// </summary>
    public static void SaveLowRate(double value)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages._n7KLwIi(), value.ToString());
    }

    /// <summary>
    /// Reads the dnc key, which SaveLastRate, SavePeakRate, SaveOpenRate, SaveBatchRate and
    /// SaveTotalRate write.
    /// </summary>
    public static double ReadPriorRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.dnc(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// Reads the LzzSJkSe key, as ReadCountRate does; falls back to 9998 when the text does not
    /// parse.
    /// </summary>
    public static double ReadHighRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.LzzSJkSe(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// Uses the dna message for the sentinel.
    /// </summary>
    public static string FormatAmountText(double micros)
    {
        if (micros.Equals(BaseRate))
        {
            return LocalizedStrings.Messages.dna();
        }
        return MillisToSeconds(micros).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Writes the dmz key, the same key as SaveDefaultRate.
    /// </summary>
    public static void SavePriorRate(double a)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.dmz(), a.ToString());
    }

    /// <summary>
    /// Uses the wQct47oK message for the sentinel.
    /// </summary>
    public static string FormatTotalText(double micros)
    {
        if (micros.Equals(BaseRate))
        {
            return LocalizedStrings.Messages.wQct47oK();
        }
        return MillisToSeconds(micros).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Reads the kAExPPJ9 key, shared with ReadSavedRate and written by SaveCountRate and
    /// SaveStepRate.
    /// </summary>
    public static double ReadLowRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.kAExPPJ9(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// Calls the same key lookups, in the same order, as ApplyDefaultConfig, so for the same
    /// dictionary both leave the same state.
    /// </summary>
    public static void ApplyInitConfig(Dictionary<string, object> dict)
    {
        // TopOn 的 Appid
        object appId;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.Ln_iWo4T(), out appId))
        {
            var appId1 = appId.ToString();
            if (!string.IsNullOrEmpty(appId1))
            {
                SDKConfig.Instance.toponAppId = appId1;
            }
        }

        // TopOn 的 AppKey
        object appkey;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.FHPFCh35(), out appkey))
        {
            var appkey1 = appkey.ToString();
            if (!string.IsNullOrEmpty(appkey1))
            {
                SDKConfig.Instance.toponAppkey = appkey1;
            }
        }

        // TopOn 的 Rewarded Video 展示位 ID
        object toponVideo;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.dni(), out toponVideo))
        {
            var toponVideoCode = toponVideo.ToString();
            if (!string.IsNullOrEmpty(toponVideoCode))
            {
                SDKConfig.Instance.toponVideoUnitId = toponVideoCode;
            }
        }

        // TopOn 的 Interstitial 展示位 ID
        object toponInter;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.vIrIDEPY(), out toponInter))
        {
            var toponInterCode = toponInter.ToString();
            if (!string.IsNullOrEmpty(toponInterCode))
            {
                SDKConfig.Instance.toponInterUnitId = toponInterCode;
            }
        }

        object limit;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.P5FcFmg7(), out limit))
        {
            var numStr = limit.ToString();
            int num;
            if (int.TryParse(numStr, out num))
            {
                DailyLimiter.SetLimit1(AppStrings.SettingFive + AppStrings.SettingEight, num);
            }
            else
            {
                AdLogger.cfq(LocalizedStrings.Messages.jSMXODXt() + numStr);
            }
        }

        object enabled;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.BNoy4qT_(), out enabled))
        {
            // Ordinal, case-sensitive match against MnGWlH_P; any other value disables.
            IsEnabled = enabled.ToString().Equals(LocalizedStrings.Messages.MnGWlH_P());
        }

        object channels;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.a6gQbpR0(), out channels))
        {
            // Same splitting, upper-casing and de-duplication as the other Apply methods; the
            // whole list is replaced.
            channelFilter = channels.ToString().Replace(LocalizedStrings.Messages.NFGLbeg0(), LocalizedStrings.Messages.H2DaxJTR()).Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries).Select(str => str.ToUpper()).Distinct().ToList();
        }
    }

    /// <summary>
    /// Divides by a fixed constant; 7360 gives 2.
    /// </summary>
    public static double ScaleRate3680(double value) {
        return value / 3680.0;
    }

    /// <summary>
    /// Returns the sentinel, like the other Get*Rate methods.
    /// </summary>
    public static double GetThresholdRate() => UnsetRate;

    /// <summary>
    /// Reads the __BvLvSe key, as ReadStoredRate, ReadLeadRate, ReadSeedRate and ReadCloseRate do.
    /// </summary>
    public static double ReadMidRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.__BvLvSe(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// Writes the dnc key, shared with SaveLastRate, SavePeakRate, SaveOpenRate and SaveTotalRate.
    /// </summary>
    public static void SaveBatchRate(double value)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.dnc(), value.ToString());
    }

    /// <summary>
    /// Returns the sentinel, like the other Get*Rate methods.
    /// </summary>
    public static double GetCappedRate() => UnsetRate;

    /// <summary>
    /// Reads the dnc key, the same value ReadPriorRate and ReadTotalRate return.
    /// </summary>
    public static double ReadOpenRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.dnc(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// Same steps as ApplyRemoteConfig, using the hs3qdhXD to jfCC9dXD key set; a key it finds
    /// overwrites what an earlier Apply call set.
    /// </summary>
    public static void ApplyStartupConfig(Dictionary<string, object> dict)
    {
        // TopOn 的 Appid
        object appId;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.hs3qdhXD(), out appId))
        {
            var appId1 = appId.ToString();
            if (!string.IsNullOrEmpty(appId1))
            {
                SDKConfig.Instance.toponAppId = appId1;
            }
        }

        // TopOn 的 AppKey
        object appkey;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.qsMuXvRl(), out appkey))
        {
            var appkey1 = appkey.ToString();
            if (!string.IsNullOrEmpty(appkey1))
            {
                SDKConfig.Instance.toponAppkey = appkey1;
            }
        }

        // TopOn 的 Rewarded Video 展示位 ID
        object toponVideo;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.dnd(), out toponVideo))
        {
            var toponVideoCode = toponVideo.ToString();
            if (!string.IsNullOrEmpty(toponVideoCode))
            {
                SDKConfig.Instance.toponVideoUnitId = toponVideoCode;
            }
        }

        // TopOn 的 Interstitial 展示位 ID
        object toponInter;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.msEf9xwg(), out toponInter))
        {
            var toponInterCode = toponInter.ToString();
            if (!string.IsNullOrEmpty(toponInterCode))
            {
                SDKConfig.Instance.toponInterUnitId = toponInterCode;
            }
        }

        object limit;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.ggl8bO38(), out limit))
        {
            var numStr = limit.ToString();
            int num;
            if (int.TryParse(numStr, out num))
            {
                // Writes the same shared limiter key as the other Apply methods.
                DailyLimiter.SetLimit1(AppStrings.SettingFive + AppStrings.SettingEight, num);
            }
            else
            {
                AdLogger.cfq(LocalizedStrings.Messages.rOkH7kOl() + numStr);
            }
        }

        object enabled;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.dne(), out enabled))
        {
            IsEnabled = enabled.ToString().Equals(LocalizedStrings.Messages.rygwg3Dt());
        }

        object channels;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.jfCC9dXD(), out channels))
        {
            // Replaces channelFilter completely; "x,X" gives ["X"].
            channelFilter = channels.ToString().Replace(LocalizedStrings.Messages.hAt_KSWZ(), LocalizedStrings.Messages.dnf()).Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries).Select(str => str.ToUpper()).Distinct().ToList();
        }
    }

    /// <summary>
    /// Same steps and log messages as ParseMaxRevenueAd.
    /// </summary>
    public static TopOnAdData ParseTopRevenueAd(string jsonString)
    {
        if (string.IsNullOrEmpty(jsonString))
        {
            return null;
        }
        var formatted = JToken.Parse(jsonString).ToString(Formatting.Indented);
        AdLogger.cfq(LocalizedStrings.Messages.johqvQr0() + formatted);

        try
        {
            var adDataList = JsonConvert.DeserializeObject<List<TopOnAdData>>(jsonString);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.dnj(), adDataList.Count));

            if (adDataList != null && adDataList.Count > 0)
            {
                var bestAd = adDataList.OrderByDescending(ad => ad.PublisherRevenue).FirstOrDefault();

                if (bestAd != null)
                {
                    AdLogger.cfq(string.Format(LocalizedStrings.Messages.bvLmLyk0(), bestAd.NetworkName, bestAd.PublisherRevenue));
                    return bestAd;
                }
            }
        }
        catch (Exception ex)
        {
            AdLogger.QfQYL2nx(LocalizedStrings.Messages.UEyf47HG() + ex.Message);
        }

        return null;
    }

    /// <summary>
    /// Uses the dna message for the sentinel.
    /// </summary>
    public static string FormatLabelText(double micros)
    {
        if (micros.Equals(BaseRate))
        {
            return LocalizedStrings.Messages.dna();
        }
        return MillisToSeconds(micros).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Uses the wQct47oK message for the sentinel.
    /// </summary>
    public static string FormatSizeText(double micros)
    {
        if (micros.Equals(BaseRate))
        {
            return LocalizedStrings.Messages.wQct47oK();
        }
        return MillisToSeconds(micros).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Same steps as ApplyRemoteConfig, with single-letter locals and its own key set.
    /// </summary>
    public static void ApplyServerConfig(Dictionary<string, object> a)
    {
        object b;
        if (DictionaryExtensions.ZIosm6k0(a, LocalizedStrings.Messages.dHjprqRG(), out b))
        {
            var appidStr = b.ToString();
            if (!string.IsNullOrEmpty(appidStr))
            {
                SDKConfig.Instance.toponAppId = appidStr;
            }
        }

        object c;
        if (DictionaryExtensions.ZIosm6k0(a, LocalizedStrings.Messages.cPq4APfR(), out c))
        {
            var appkeyStr = c.ToString();
            if (!string.IsNullOrEmpty(appkeyStr))
            {
                SDKConfig.Instance.toponAppkey = appkeyStr;
            }
        }

        object d;
        if (DictionaryExtensions.ZIosm6k0(a, LocalizedStrings.Messages.IOEq2agY(), out d))
        {
            var videoStr = d.ToString();
            if (!string.IsNullOrEmpty(videoStr))
            {
                SDKConfig.Instance.toponVideoUnitId = videoStr;
            }
        }

        object e;
        if (DictionaryExtensions.ZIosm6k0(a, LocalizedStrings.Messages.bjgS93rf(), out e))
        {
            var interStr = e.ToString();
            if (!string.IsNullOrEmpty(interStr))
            {
                SDKConfig.Instance.toponInterUnitId = interStr;
            }
        }

        object f;
        if (DictionaryExtensions.ZIosm6k0(a, LocalizedStrings.Messages.CD5xpUGo(), out f))
        {
            var numStr = f.ToString();
            int num;
            if (int.TryParse(numStr, out num))
            {

                // Writes the same shared limiter entry as the other Apply methods.
                DailyLimiter.SetLimit1(AppStrings.SettingFive + AppStrings.SettingEight, num);
            }
            else
            {
                AdLogger.cfq(LocalizedStrings.Messages.bMaeU2f2() + numStr);
            }
        }

        object g;
        if (DictionaryExtensions.ZIosm6k0(a, LocalizedStrings.Messages.NJxZLGzm(), out g))
        {
            // Only an exact ordinal match against GFp5wzgY sets the flag to true.
            IsEnabled = g.ToString().Equals(LocalizedStrings.Messages.GFp5wzgY());
        }

        object h;
        if (DictionaryExtensions.ZIosm6k0(a, LocalizedStrings.Messages.km7hW9c9(), out h))
        {
            // Same channel parsing as the other Apply methods; the previous list is discarded.
            channelFilter = h.ToString().Replace(LocalizedStrings.Messages.E7rACl9T(), LocalizedStrings.Messages.HGM1WzsB()).Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries).Select(str => str.ToUpper()).Distinct().ToList();
        }
    }

    /// <summary>
    /// Reads the kAExPPJ9 key, so it returns the same value as ReadSavedRate.
    /// </summary>
    public static double ReadSpanRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.kAExPPJ9(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// Uses the dna message for the sentinel.
    /// </summary>
    public static string FormatDisplayText(double micros)
    {
        if (micros.Equals(BaseRate))
        {
            return LocalizedStrings.Messages.dna();
        }
        return MillisToSeconds(micros).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Reads the LzzSJkSe key, so it returns the same value as ReadHighRate.
    /// </summary>
    public static double ReadCountRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.LzzSJkSe(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// Divides by a fixed constant; -14236 gives 2.
    /// </summary>
    public static double ScaleRateNeg7118(double value) {
        return value / -7118.0;
    }

    /// <summary>
    /// Same steps as ApplyRemoteConfig, using the CFb6a8zC to WeAIugnm key set.
    /// </summary>
    public static void ApplyAppConfig(Dictionary<string, object> dict)
    {
        // TopOn 的 Appid
        object appId;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.CFb6a8zC(), out appId))
        {
            var appId1 = appId.ToString();
            if (!string.IsNullOrEmpty(appId1))
            {
                SDKConfig.Instance.toponAppId = appId1;
            }
        }

        // TopOn 的 AppKey
        object appkey;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.rIqL4UHz(), out appkey))
        {
            var appkey1 = appkey.ToString();
            if (!string.IsNullOrEmpty(appkey1))
            {
                SDKConfig.Instance.toponAppkey = appkey1;
            }
        }

        // TopOn 的 Rewarded Video 展示位 ID
        object toponVideo;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.cko(), out toponVideo))
        {
            var toponVideoCode = toponVideo.ToString();
            if (!string.IsNullOrEmpty(toponVideoCode))
            {
                SDKConfig.Instance.toponVideoUnitId = toponVideoCode;
            }
        }

        // TopOn 的 Interstitial 展示位 ID
        object toponInter;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages._I9QYUAB(), out toponInter))
        {
            var toponInterCode = toponInter.ToString();
            if (!string.IsNullOrEmpty(toponInterCode))
            {
                SDKConfig.Instance.toponInterUnitId = toponInterCode;
            }
        }

        object limit;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.OHqmj8St(), out limit))
        {
            var numStr = limit.ToString();
            int num;
            if (int.TryParse(numStr, out num))
            {
                DailyLimiter.SetLimit1(AppStrings.SettingFive + AppStrings.SettingEight, num);
            }
            else
            {
                AdLogger.cfq(LocalizedStrings.Messages.mwQKB_90() + numStr);
            }
        }

        object enabled;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.Apf29nBF(), out enabled))
        {
            IsEnabled = enabled.ToString().Equals(LocalizedStrings.Messages.i8vKB2Ii());
        }

        // 渠道过滤
        object channels;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.QmYOhBy7(), out channels))
        {
            // Splitting drops empty pieces, so ",,;" gives an empty list.
            channelFilter = channels.ToString().Replace(LocalizedStrings.Messages.MZK4MmF9(), LocalizedStrings.Messages.WeAIugnm()).Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries).Select(str => str.ToUpper()).Distinct().ToList();
        }
    }

    /// <summary>
    /// Writes the OiUbmhhI key, which no other Save method here uses.
    /// </summary>
    public static void SaveLeadRate(double value)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.OiUbmhhI(), value.ToString());
    }

    /// <summary>
    /// Reads the dnc key, the same value as ReadPriorRate and ReadOpenRate.
    /// </summary>
    public static double ReadTrailRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.dnc(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// Every Format*Text method calls this after its sentinel check; 1500 gives 1.5 and 1 gives
    /// 0.001.
    /// </summary>
    public static double MillisToSeconds(double millis)
    {
        return millis / 1000.0;
    }

    /// <summary>
    /// Writes the kAExPPJ9 key, the same key as SaveCountRate.
    /// </summary>
    public static void SaveStepRate(double value)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.kAExPPJ9(), value.ToString());
    }

    /// <summary>
    /// Writes the gpib0jOV key, shared with SavePendingRate, SaveTargetRate and SaveTrailRate.
    /// </summary>
    public static void SaveSeedRate(double a)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.gpib0jOV(), a.ToString());
    }

    /// <summary>
    /// Reads the __BvLvSe key, the same as ReadSeedRate.
    /// </summary>
    public static double ReadLeadRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.__BvLvSe(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// Has the same body as ReadLeadRate, reading the __BvLvSe key.
    /// </summary>
    public static double ReadSeedRate() {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.__BvLvSe(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// Same steps and log messages as ParseMaxRevenueAd.
    /// </summary>
    public static TopOnAdData ParseTopPaidAd(string jsonString)
    {
        if (string.IsNullOrEmpty(jsonString))
        {
            return null;
        }
        var formatted = JToken.Parse(jsonString).ToString(Formatting.Indented);
        AdLogger.cfq(LocalizedStrings.Messages.johqvQr0() + formatted);

        try
        {
            var adDataList = JsonConvert.DeserializeObject<List<TopOnAdData>>(jsonString);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.dnj(), adDataList.Count));

            if (adDataList != null && adDataList.Count > 0)
            {
                var bestAd = adDataList.OrderByDescending(ad => ad.PublisherRevenue).FirstOrDefault();

                if (bestAd != null)
                {
                    AdLogger.cfq(string.Format(LocalizedStrings.Messages.bvLmLyk0(), bestAd.NetworkName, bestAd.PublisherRevenue));
                    return bestAd;
                }
            }
        }
        catch (Exception ex)
        {
            AdLogger.QfQYL2nx(LocalizedStrings.Messages.UEyf47HG() + ex.Message);
        }

        return null;
    }

    /// <summary>
    /// Calls the same key lookups as ApplyInitConfig, so calling either one gives the same result
    /// for a given dictionary.
    /// </summary>
    public static void ApplyDefaultConfig(Dictionary<string, object> dict)
    {
        // TopOn 的 Appid
        object appId;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.Ln_iWo4T(), out appId))
        {
            var appId1 = appId.ToString();
            if (!string.IsNullOrEmpty(appId1))
            {
                SDKConfig.Instance.toponAppId = appId1;
            }
        }

        // TopOn 的 AppKey
        object appkey;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.FHPFCh35(), out appkey))
        {
            var appkey1 = appkey.ToString();
            if (!string.IsNullOrEmpty(appkey1))
            {
                SDKConfig.Instance.toponAppkey = appkey1;
            }
        }

        // TopOn 的 Rewarded Video 展示位 ID
        object toponVideo;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.dni(), out toponVideo))
        {
            var toponVideoCode = toponVideo.ToString();
            if (!string.IsNullOrEmpty(toponVideoCode))
            {
                SDKConfig.Instance.toponVideoUnitId = toponVideoCode;
            }
        }

        // TopOn 的 Interstitial 展示位 ID
        object toponInter;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.vIrIDEPY(), out toponInter))
        {
            var toponInterCode = toponInter.ToString();
            if (!string.IsNullOrEmpty(toponInterCode))
            {
                SDKConfig.Instance.toponInterUnitId = toponInterCode;
            }
        }

        object limit;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.P5FcFmg7(), out limit))
        {
            var numStr = limit.ToString();
            int num;
            if (int.TryParse(numStr, out num))
            {
                DailyLimiter.SetLimit1(AppStrings.SettingFive + AppStrings.SettingEight, num);
            }
            else
            {
                AdLogger.cfq(LocalizedStrings.Messages.jSMXODXt() + numStr);
            }
        }

        object enabled;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.BNoy4qT_(), out enabled))
        {
            IsEnabled = enabled.ToString().Equals(LocalizedStrings.Messages.MnGWlH_P());
        }

        object channels;
        if (DictionaryExtensions.ZIosm6k0(dict, LocalizedStrings.Messages.a6gQbpR0(), out channels))
        {
            channelFilter = channels.ToString().Replace(LocalizedStrings.Messages.NFGLbeg0(), LocalizedStrings.Messages.H2DaxJTR()).Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries).Select(str => str.ToUpper()).Distinct().ToList();
        }
    }

    /// <summary>
    /// Reads the __BvLvSe key, not the Go5QUdIN key that SaveCloseRate writes.
    /// </summary>
    public static double ReadCloseRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.__BvLvSe(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// Returns the sentinel, like the other Get*Rate methods.
    /// </summary>
    public static double GetTargetRate() => UnsetRate;

    /// <summary>
    /// Reads the kAExPPJ9 key; SavePeakRate writes dnc instead.
    /// </summary>
    public static double ReadPeakRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.kAExPPJ9(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// Reads the kAExPPJ9 key, the same value as ReadPeakRate.
    /// </summary>
    public static double ReadTroughRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.kAExPPJ9(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// Uses the lkg94pwm message for the sentinel.
    /// </summary>
    public static string FormatMetricText(double micros)
    {
        if (micros.Equals(BaseRate))
        {
            return LocalizedStrings.Messages.lkg94pwm();
        }
        return MillisToSeconds(micros).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Returns the sentinel, like the other Get*Rate methods.
    /// </summary>
    public static double GetRawRate() => UnsetRate;

    /// <summary>
    /// Reads the dnc key, which SaveTotalRate writes along with four other Save methods.
    /// </summary>
    public static double ReadTotalRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.dnc(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// Writes the dnc key; ReadTotalRate returns the value only if it parses, otherwise 9998.
    /// </summary>
    public static void SaveTotalRate(double value)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages.dnc(), value.ToString());
    }

    /// <summary>
    /// Same selection steps as ParseBestAdFromJson, but it logs with its own PwapbKCV, O8px4jZE,
    /// w8N0IoWa and fsB5Qig1 messages.
    /// </summary>
    public static TopOnAdData ParseMostValuableAd(string jsonString)
    {
        if (string.IsNullOrEmpty(jsonString))
        {
            return null;
        }
        var formatted = JToken.Parse(jsonString).ToString(Formatting.Indented);
        AdLogger.cfq(LocalizedStrings.Messages.PwapbKCV() + formatted);

        try
        {
            var adDataList = JsonConvert.DeserializeObject<List<TopOnAdData>>(jsonString);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.O8px4jZE(), adDataList.Count));

            if (adDataList != null && adDataList.Count > 0)
            {
                // The first of any tied top-revenue entries is chosen because the sort is stable.
                var bestAd = adDataList.OrderByDescending(ad => ad.PublisherRevenue).FirstOrDefault();

                if (bestAd != null)
                {
                    AdLogger.cfq(string.Format(LocalizedStrings.Messages.w8N0IoWa(), bestAd.NetworkName, bestAd.PublisherRevenue));
                    return bestAd;
                }
            }
        }
        catch (Exception ex)
        {
            AdLogger.QfQYL2nx(LocalizedStrings.Messages.fsB5Qig1() + ex.Message);
        }

        return null;
    }

    /// <summary>
    /// Writes the _n7KLwIi key, the same key as SaveLowRate.
    /// </summary>
    public static void SaveFloorRate(double value)
    {
        EncryptedDataStore.SetStringValue(LocalizedStrings.Messages._n7KLwIi(), value.ToString());
    }

    /// <summary>
    /// Returns the sentinel, like the other Get*Rate methods.
    /// </summary>
    public static double GetNominalRate() => UnsetRate;

    /// <summary>
    /// Reads the Go5QUdIN key, the same value as ReadLastRate and ReadPendingRate.
    /// </summary>
    public static double ReadBatchRate()
    {
        double result;
        if (double.TryParse(EncryptedDataStore.GetString(LocalizedStrings.Messages.Go5QUdIN(), BaseRate.ToString()), out result))
        {
            return result;
        }
        return BaseRate;
    }

    /// <summary>
    /// Divides by a fixed constant; 16750 gives 2.
    /// </summary>
    public static double ScaleRate8375(double value)
    {
        return value / 8375.0;
    }
}
}
