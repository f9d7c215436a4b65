/*
 * Captures the details of one ad from a MaxSdkBase.AdInfo into public fields, along with a tag
 * chosen by the caller. The empty constructor lets the fields be filled one by one instead.
 */
using System;

namespace AdSdk
{
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public class AdInfoSnapshot
    {
        /// <summary>
        /// The only field not taken from AdInfo; it holds whatever string the caller passed to the
        /// copying constructor.
        /// </summary>
        public string Tag;
        /// <summary>
        /// MediationAdUnitId
        /// </summary>
        public string AdUnitId;
        /// <summary>
        ///  广告形式
        /// </summary>
        public string AdFormat;
        /// <summary>
        ///  广告网络名称
        /// </summary>
        public string NetworkName;
        /// <summary>
        /// Taken from AdInfo.NetworkPlacement, and kept apart from the Placement field below.
        /// </summary>
        public string NetworkPlacement;
        /// <summary>
        /// 广告位
        /// </summary>
        public string Placement;
        /// <summary>
        /// 素材ID
        /// </summary>
        public string CreativeId;
        /// <summary>
        /// 广告收益
        /// </summary>
        public double Revenue;
        /// <summary>
        /// 收益精度
        /// </summary>
        public string RevenuePrecision;
        /// <summary>
        /// DSP 名称
        /// </summary>
        public string DspName;
        /// <summary>
        /// 瀑布流信息
        /// </summary>
        public MaxSdkBase.WaterfallInfo Waterfall;
        /// <summary>
        /// Leaves every string field and Waterfall null, and Revenue at 0.
        /// </summary>
        public AdInfoSnapshot()
        {

        }
        /// <summary>
        /// adInfo must not be null, because every assignment reads one of its properties; tag may
        /// be null and is stored as given.
        /// </summary>
        public AdInfoSnapshot(MaxSdkBase.AdInfo adInfo,string tag)
        {
            AdUnitId = adInfo.AdUnitIdentifier;
            AdFormat = adInfo.AdFormat;
            NetworkName = adInfo.NetworkName;
            NetworkPlacement = adInfo.NetworkPlacement;
            Placement = adInfo.Placement;
            CreativeId = adInfo.CreativeIdentifier;
            Revenue = adInfo.Revenue;
            RevenuePrecision = adInfo.RevenuePrecision;
            DspName = adInfo.DspName;
            // Stores the WaterfallInfo that AdInfo returns as is, with no copy made here.
            Waterfall = adInfo.WaterfallInfo;
            Tag = tag;
        }
    }
}
