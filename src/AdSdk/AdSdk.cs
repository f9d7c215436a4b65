/*
 * Defines JSON-mapped types for ad revenue records and per-network ad unit settings, plus strings
 * resolved once from LocalizedStrings.Messages. AdConfigResponse holds a list of AdUnitConfig
 * entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace AdSdk
{
    public class AdRevenueRecord
    {
        [JsonProperty("arpu")]
        public float arpu;

        [JsonProperty("country")]
        public string country;

        [JsonProperty("networkNameStr")]
        public string networkNameStr;

        /// <summary>
        /// Every Format method and ToString passes arpu, country and networkNameStr in that order,
        /// so format indexes 0, 1 and 2 map to them; any higher index makes string.Format throw a
        /// FormatException.
        /// </summary>
        public virtual string FormatSummary()
        {
            return string.Format(LocalizedStrings.Messages.ci6rm3F0(), arpu, country, networkNameStr);
        }

        /// <summary>
        /// Shares its format source with ToString, while FormatSummary, FormatBrief and FormatLine
        /// share the other one.
        /// </summary>
        public virtual string FormatDetails()
        {
            return string.Format(LocalizedStrings.Messages.badPu4EN(), arpu, country, networkNameStr);
        }

        public virtual string FormatBrief()
        {
            return string.Format(LocalizedStrings.Messages.ci6rm3F0(), arpu, country, networkNameStr);
        }

        public virtual string FormatLine()
        {
            return string.Format(LocalizedStrings.Messages.ci6rm3F0(), arpu, country, networkNameStr);
        }

        public override string ToString()
        {
            return string.Format(LocalizedStrings.Messages.badPu4EN(), arpu, country, networkNameStr);
        }
    }

    public class AdUnitConfig
    {
        [JsonProperty("networkNameStr")]
        public string networkNameStr;
        [JsonProperty("appID")]
        public string appID;
        [JsonProperty("videoID")]
        public string videoID;
        [JsonProperty("insID")]
        public string insID;
        [JsonProperty("nativeID")]
        public string nativeID;
        /// <summary>
        /// Stays 0 when the JSON has no maxDisplay key, because Json.NET keeps the initializer's
        /// value.
        /// </summary>
        [JsonProperty("maxDisplay")]
        public int maxDisplay = 0;
        /// <summary>
        /// The JSON key, not the field name, decides the mapping, so renaming this field keeps
        /// "videoID_1".
        /// </summary>
        [JsonProperty("videoID_1")]
        public string videoId1;
        [JsonProperty("videoID_2")]
        public string videoId2;
        [JsonProperty("insID_1")]
        public string InsIdPrimary;
        [JsonProperty("insID_2")]
        public string InsIdSecondary;
        [JsonProperty("token")]
        public string token;
    }

    public class AdConfigResponse
    {
        /// <summary>
        /// Without JsonProperty, Json.NET matches this by name; it stays null if the key is absent.
        /// </summary>
        public List<AdUnitConfig> AdUnits;
    }

    public class AppStrings
    {
        /// <summary>
        /// Each value is fetched once, when the class is first used, and never refreshed.
        /// </summary>
        public static readonly string SettingOne = LocalizedStrings.Messages.XThFBkyc();
        public static readonly string SettingTwo = LocalizedStrings.Messages.zTehOYCd();
        public static readonly string SettingThree = LocalizedStrings.Messages.mKpbdCdA();
        public static readonly string SettingFour = LocalizedStrings.Messages.n0fj1rrP();
        public static readonly string SettingFive = LocalizedStrings.Messages.a0VUQdkL();
        public static readonly string SettingSix = LocalizedStrings.Messages.cOHSVNOV();
        public static readonly string SettingSeven = LocalizedStrings.Messages.kjVyJKul();
        public static readonly string SettingEight = LocalizedStrings.Messages.gO4CqJAD();
    }
}
