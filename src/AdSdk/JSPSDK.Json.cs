/*
 * Builds the signed JSON payloads for event reports. Each payload holds a device and user block,
 * an event block, a timestamp and a signature. EventReport carries a fixed-shape ad event, while
 * ParamEventReport carries an event code plus up to eight "key/value" strings taken from a JSON
 * object. Both constructors fill the device block from Unity's Application and SystemInfo and from
 * AnalyticsReporter helpers. They set the timestamp after the data blocks and sign last from the
 * stored user id and that timestamp. JsonProperty attributes fix the serialized key names, so
 * renaming a C# field does not change the wire format.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;


namespace AdSdk
{

    /// <summary>
    /// 框架SDK数据结构
    /// </summary>
    [Serializable]
    public class EventReport
    {

        /// <summary>
        /// 用户数据
        /// </summary>
        [JsonProperty("hehe1")]
        public DeviceUserInfo UserData;


        /// <summary>
        /// 事件数据
        /// </summary>
        [JsonProperty("mama2")]
        public AdEventData EvtData;


        /// <summary>
        /// 时间戳
        /// </summary>
        [JsonProperty("titi3")]
        public string TimeStamp;

        /// <summary>
        /// 签名
        /// </summary>
        [JsonProperty("toto4")]
        public string Sign;

        /// <summary>
        /// Fills every field at construction, so a report is ready to serialize as soon as it
        /// exists. The four arguments go unchanged into the event block.
        /// </summary>
        public EventReport(string eventType, string campaignName, string campaignId, string extraId)
        {

            // The device block is rebuilt on every report, so values that change at runtime, such
            // as NetWorkType, reflect the moment of construction.
            UserData = new DeviceUserInfo
            {
                AndroidId = AnalyticsReporter.ResolveStoredUserId(),
                PackageName = Application.identifier,
                AppVersion = AnalyticsReporter.ReturnZeroF7ja().ToString(),
                AppVersionName = Application.version,
                AndroidVersion = AnalyticsReporter.GetDeviceIdForDefault(),
                AndroidVersionName = SystemInfo.operatingSystem,
                PhoneBrand = SystemInfo.deviceModel,
                PhoneModel = SystemInfo.deviceName,
                AdId = LocalizedStrings.Messages.AdIdValue(),
                NetWorkType = AnalyticsReporter.ResolveNetworkType(),
                UserID = AnalyticsReporter.ResolveStoredOrDefaultId()
            };

            // Stores the caller's values as given, with no checks; null arguments stay null in the
            // payload.
            EvtData = new AdEventData
            {
                EventType = eventType,
                AdName = campaignName,
                AdId = campaignId,
                ExtraId = extraId
            };

            // Must come before the signature line, because Sign is derived from this exact string.
            TimeStamp = AnalyticsReporter.EpochMillisFromYear1970();

            // Signs only the AndroidId and TimeStamp, which must both be assigned already. Editing
            // the event or device fields after construction leaves Sign unchanged.
            Sign = AnalyticsReporter.HashPairSixth(UserData.AndroidId, TimeStamp);
        }
    }




    /// <summary>
    /// The event block of EventReport. Its four fields map one-to-one to the EventReport
    /// constructor arguments.
    /// </summary>
    [Serializable]
    public class AdEventData
    {
        /// <summary>
        /// 日志类型
        /// </summary>
        [JsonProperty("Dwg1Md")]
        public string EventType;

        /// <summary>
        /// 广告系列名称
        /// </summary>
        [JsonProperty("DwgCamp2")]
        public string AdName;

        /// <summary>
        /// 广告系列Id
        /// </summary>
        [JsonProperty("DwgCamp3Id")]
        public string AdId;

        /// <summary>
        /// SDK事件Id
        /// </summary>
        [JsonProperty("DwgA4id")]
        public string ExtraId;
    }

    /// <summary>
    /// Shares the wire keys of EventReport for its four top-level fields, but its event block is an
    /// EventPayload instead of an AdEventData.
    /// </summary>
    [Serializable]
    public class ParamEventReport
    {

        /// <summary>
        /// 用户数据
        /// </summary>
        [JsonProperty("hehe1")]
        public DeviceUserInfo UserData;


        /// <summary>
        /// 事件数据
        /// </summary>
        [JsonProperty("mama2")]
        public EventPayload EvtData;


        /// <summary>
        /// 时间戳
        /// </summary>
        [JsonProperty("titi3")]
        public string TimeStamp;

        /// <summary>
        /// 签名
        /// </summary>
        [JsonProperty("toto4")]
        public string Sign;

        /// <summary>
        /// evtData[0] is the event code and evtData[1] is a JSON object of string pairs. Any
        /// further arguments are ignored.
        /// </summary>
        public ParamEventReport(params string[] evtData)
        {

            // Same device block as in EventReport, built the same way.
            UserData = new DeviceUserInfo
            {
                AndroidId = AnalyticsReporter.ResolveStoredUserId(),
                PackageName = Application.identifier,
                AppVersion = AnalyticsReporter.ReturnZeroF7ja().ToString(),
                AppVersionName = Application.version,
                AndroidVersion = AnalyticsReporter.GetDeviceIdForDefault(),
                AndroidVersionName = SystemInfo.operatingSystem,
                PhoneBrand = SystemInfo.deviceModel,
                PhoneModel = SystemInfo.deviceName,
                AdId = LocalizedStrings.Messages.AdIdValue(),
                NetWorkType = AnalyticsReporter.ResolveNetworkType(),
                UserID = AnalyticsReporter.ResolveStoredOrDefaultId()
            };

            // EvtData is always created, so with no arguments it serializes as an object whose
            // fields are all null.
            EvtData = new EventPayload();
            if (evtData.Length > 0)
            {
                EvtData.Code = evtData[0];

                // With only one argument, Code is set and all eight Param fields stay null.
                if (evtData.Length > 1)
                {
                    // Malformed JSON makes Json.NET throw here, and the exception leaves the
                    // constructor. A JSON literal null gives a null dictionary instead.
                    var eventDictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(evtData[1]);

                    if (eventDictionary != null)
                    {
                        // i counts entries in the dictionary's enumeration order and picks the
                        // Param slot: entry 0 goes to Param1, up to entry 7 in Param8. From the
                        // ninth entry on, i matches no branch and the entry is dropped.
                        var i = 0;
                        foreach (var item in eventDictionary)
                        {

                            // Joins key and value with the separator from LocalizedStrings. For
                            // example, ["lvl_up", "{\"lvl\":\"3\",\"mode\":\"hard\"}"] gives Code
                            // "lvl_up", Param1 "lvl" + separator + "3", Param2 "mode" + separator
                            // + "hard", and Param3 to Param8 null.
                            var kvStr = item.Key + LocalizedStrings.Messages.KeyValueSeparator() + item.Value;

                            if (i == 0)
                                EvtData.Param1 = kvStr;

                            if (i == 1)
                                EvtData.Param2 = kvStr;

                            if (i == 2)
                                EvtData.Param3 = kvStr;

                            if (i == 3)
                                EvtData.Param4 = kvStr;

                            if (i == 4)
                                EvtData.Param5 = kvStr;

                            if (i == 5)
                                EvtData.Param6 = kvStr;


                            if (i == 6)
                                EvtData.Param7 = kvStr;


                            if (i == 7)
                                EvtData.Param8 = kvStr;

                            i++;
                        }
                    }

                }


            }


            // Set after EvtData is built and before Sign, which depends on it.
            TimeStamp = AnalyticsReporter.EpochMillisFromYear1970();

            // As in EventReport, the signature covers only the user id and timestamp, not the
            // parsed parameters.
            Sign = AnalyticsReporter.HashPairSixth(UserData.AndroidId, TimeStamp);

        }
    }



    /// <summary>
    /// Device and user fields shared by both report types. Every value is stored as a string,
    /// including numeric ones converted with ToString.
    /// </summary>
    [Serializable]
    public class DeviceUserInfo
    {
        /// <summary>
        /// 安卓Id
        /// </summary>
        [JsonProperty("dwgidaid")]
        public string AndroidId;

        /// <summary>
        /// 包名
        /// </summary>
        [JsonProperty("dwgidpkgs")]
        public string PackageName;


        /// <summary>
        /// 版本号
        /// </summary>
        [JsonProperty("dwgappv")]
        public string AppVersion;

        /// <summary>
        /// 应用版本
        /// </summary>
        [JsonProperty("dwgappvn")]
        public string AppVersionName;

        /// <summary>
        /// Android版本
        /// </summary>
        [JsonProperty("dwgsssv")]
        public string AndroidVersion;

        /// <summary>
        /// Android系统版本
        /// </summary>
        [JsonProperty("dwgsssvn")]
        public string AndroidVersionName;


        /// <summary>
        /// 手机厂商
        /// </summary>
        [JsonProperty("dwgrrm1")]
        public string PhoneBrand;

        /// <summary>
        /// 手机型号
        /// </summary>
        [JsonProperty("dwgmll2")]
        public string PhoneModel;

        /// <summary>
        /// 广告主Id
        /// </summary>
        [JsonProperty("dwgAid3")]
        public string AdId;


        /// <summary>
        /// 网络类型
        /// </summary>
        [JsonProperty("dwgNttp4")]
        public string NetWorkType;



        /// <summary>
        /// 用户Id
        /// </summary>
        [JsonProperty("dwguidd5")]
        public string UserID;
    }

    /// <summary>
    /// Event block of ParamEventReport. Code holds the first constructor argument and Param1 to
    /// Param8 hold joined key/value strings in fill order, with unused slots left null.
    /// </summary>
    [Serializable]
    public class EventPayload
    {

        /// <summary>
        /// 事件类型
        /// </summary>
        [JsonProperty("dcC1")]
        public string Code;


        /// <summary>
        /// 事件参数1
        /// </summary>
        [JsonProperty("dppM1")]
        public string Param1;

        /// <summary>
        /// 事件参数2
        /// </summary>
        [JsonProperty("dpp2M")]
        public string Param2;

        /// <summary>
        /// 事件参数3
        /// </summary>
        [JsonProperty("dp3pM")]
        public string Param3;

        /// <summary>  
        /// 事件参数4 
        /// </summary>
        [JsonProperty("dppM4")]
        public string Param4;

        /// <summary>
        ///  事件参数5
        /// </summary>
        [JsonProperty("d5ppM")]
        public string Param5;


        /// <summary>
        /// 事件参数6
        /// </summary>
        [JsonProperty("dpp6M")]
        public string Param6;
       
        /// <summary>
        /// 事件参数7
        /// </summary>
        [JsonProperty("dppM7")]
        public string Param7;

        /// <summary>
        /// 事件参数8
        /// </summary>
        [JsonProperty("d8ppM")]
        public string Param8;

    }
}
