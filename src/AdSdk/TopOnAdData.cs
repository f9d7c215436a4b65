/*
 * Holds one ad callback payload as a flat record with no behaviour of its own: Newtonsoft.Json
 * fills each property from the snake_case key named in its JsonProperty attribute. A key missing
 * from the JSON leaves its property at the type default, so numbers read as 0 and strings and
 * ExtInfo read as null. Callers must tell an absent value from a real zero themselves.
 * Serializable marks the class for runtime serializers as well.
 */
using System;
using Newtonsoft.Json;

namespace AdSdk
{
///广告数据类
///到原广告平台对应的js字段
[Serializable]
[OPS.Obfuscator.Attribute.DoNotObfuscateClassAttribute]
public class TopOnAdData
{
    
    #region 回调参数
/// <summary>
    /// Max cpm，美元
    /// </summary>
    [JsonProperty("publisher_revenue")]
    public double PublisherRevenue { get;set;}

    /// <summary>
    /// Stored as a non-nullable Int32, so a JSON null for scenario_reward_number makes
    /// Newtonsoft.Json throw rather than yield 0.
    /// </summary>
    [JsonProperty("scenario_reward_number")]
    public Int32 ScenarioRewardNumber { get;set;}

    /// <summary>
    /// The raw placement_type number is kept as it is; no enum maps it here.
    /// </summary>
    [JsonProperty("placement_type")]
    public Int32 PlacementType { get;set;}

    /// <summary>
    /// 激励视频场景名称
    /// </summary>
    [JsonProperty("scenario_reward_name")]
    public String ScenarioRewardName { get;set;}

    /// <summary>
    /// 国家码，ISO标准
    /// </summary>
    [JsonProperty("country")]
    public String Country { get;set;}

    /// <summary>
    /// SSP版位ID
    /// </summary>
    [JsonProperty("adunit_id")]
    public String AdunitId { get;set;}

    /// <summary>
    /// 自定义参数
    /// </summary>
    [JsonProperty("reward_custom_data")]
    public String RewardCustomData { get;set;}

    /// <summary>
    /// 广告加载唯一标识，如要上报code位, 必须要传递本参数
    /// </summary>
    [JsonProperty("req_id")]
    public String ReqId { get;set;}

    /// <summary>
    /// The nested ext_info object is deserialized into an ExtInfo instance; when the key is absent
    /// this stays null, so check it before reading its members.
    /// </summary>
    [JsonProperty("ext_info")]
    public ExtInfo ExtInfo { get;set;}

    /// <summary>
    /// Max cpm，人民币分
    /// </summary>
    [JsonProperty("publisher_revenue_cny")]
    public double PublisherRevenueCny { get;set;}

    /// <summary>
    /// 聚合后广告流量的分桶ID（用于区分不同的聚合广告策略）
    /// </summary>
    [JsonProperty("segment_id")]
    public Int32 SegmentId { get;set;}

    /// <summary>
    /// 网络平台ID（Vosaco后台ID）
    /// </summary>
    [JsonProperty("network_placement_id")]
    public String NetworkPlacementId { get;set;}

    /// <summary>
    /// 网络平台名称
    /// </summary>
    [JsonProperty("network_name")]
    public String NetworkName { get;set;}

    /// <summary>
    /// Admob:Waterfall, AdX:Bidding
    /// </summary>
    [JsonProperty("network_type")]
    public String NetworkType { get;set;}

    /// <summary>
    /// 三方测试ID
    /// </summary>
    [JsonProperty("abtest_id")]
    public Int64 AbtestId { get;set;}

    /// <summary>
    /// 广告源透传
    /// </summary>
    [JsonProperty("ad_source_custom_ext")]
    public string AdSourceCustomExt { get;set;}

    /// <summary>
    /// 广告源网络平台ID
    /// </summary>
    [JsonProperty("network_firm_id")]
    public Int32 NetworkFirmId { get;set;}

    /// <summary>
    /// The numeric ad_source_type code is kept unconverted.
    /// </summary>
    [JsonProperty("ad_source_type")]
    public Int32 AdSourceType { get;set;}

    /// <summary>
    /// Kept as one raw string; any parameters inside it are not parsed by this class.
    /// </summary>
    [JsonProperty("url_tag_params")]
    public String UrlTagParams { get;set;}

    /// <summary>
    /// Non-nullable like the other Int32 fields, so a missing s_id reads as 0.
    /// </summary>
    [JsonProperty("s_id")]
    public Int32 SId { get;set;}

    /// <summary>
    /// 三方竞价ID平台ID(由server提供)
    /// </summary>
    [JsonProperty("tp_bid_id")]
    public String TpBidId { get;set;}

    /// <summary>
    /// The bid_type number is copied verbatim.
    /// </summary>
    [JsonProperty("bid_type")]
    public Int32 BidType { get;set;}

    /// <summary>
    /// 当前OC渠道广告位eCpm,货币符号(不能是“¥”)
    /// </summary>
    [JsonProperty("currency")]
    public String Currency { get;set;}

    /// <summary>
    /// Held as an integer level, separate from the double revenue fields.
    /// </summary>
    [JsonProperty("ecpm_level")]
    public Int32 EcpmLevel { get;set;}

    /// <summary>
    /// 精度类型值
    /// </summary>
    [JsonProperty("precision")]
    public String Precision { get;set;}

    /// <summary>
    /// 版位价格，单周期计费为比价单价，替代竞价场景的ecpm_publishre_ratio
    /// </summary>
    [JsonProperty("bid_floor")]
    public double BidFloor { get;set;}

    /// <summary>
    /// The format is kept as free text and not validated.
    /// </summary>
    [JsonProperty("adunit_format")]
    public String AdunitFormat { get;set;}

    /// <summary>
    /// 广告源准入价格 USD
    /// </summary>
    [JsonProperty("adsource_price")]
    public double AdsourcePrice { get;set;}

    /// <summary>
    /// 广告源ID
    /// </summary>
    [JsonProperty("adsource_id")]
    public String AdsourceId { get;set;}

    /// <summary>
    /// Companion to AdsourcePrice for the CNY amount; double keeps fractional values such as 12.5.
    /// </summary>
    [JsonProperty("adsource_price_cny")]
    public double AdsourcePriceCny { get;set;}

    /// <summary>
    /// 广告源在该次广告中的加载顺序，source_id按adsource_index生序排列到一组
    /// </summary>
    [JsonProperty("adsource_index")]
    public Int32 AdsourceIndex { get;set;}

    /// <summary>
    /// The header-bidding flag is held as an Int32, so compare it against numbers rather than true
    /// or false.
    /// </summary>
    [JsonProperty("adsource_isheaderbidding")]
    public Int32 AdsourceIsHeaderBidding { get;set;}

    #endregion

}
}
