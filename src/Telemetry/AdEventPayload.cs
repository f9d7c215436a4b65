/*
 * Builds the JSON telemetry bodies that Newtonsoft.Json serializes: AdEventPayload for ad events
 * and EventPayload for generic coded events. Both constructors first capture a DeviceInfo snapshot
 * from AnalyticsClient, AdText, Application and SystemInfo. They then fill the event part, take a
 * timestamp, and compute Sign from the Android ID and that timestamp only, so event fields play no
 * part in the signature. The JsonProperty attributes fix the wire names, so renaming a C# field
 * leaves the output unchanged, while editing an attribute changes it.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Newtonsoft.Json;
namespace Telemetry
{
   [Serializable]
public class AdEventPayload
	{
        /// <summary>
        /// 玩家数据
        /// </summary>    
        [JsonProperty("hehe1")]
		public DeviceInfo UserData;
		/// <summary>
		///事件数据
		/// </summary>
		[JsonProperty("mama2")]
		public AdEventData EvtData;
		/// <summary>
		/// 时间戳 
		/// </summary>
		[JsonProperty("titi3")]
		public string TimeStamp;
		/// <summary>
		///签名验证 
		/// </summary>
		[JsonProperty("toto4")]
		public string Sign;
		/// <summary>
		/// The four arguments are copied into EvtData as given, with no checks, so a null argument
		/// stays null in the payload.
		/// </summary>
		public AdEventPayload(string placement,
                              string adName,
                              string adId,
                              string itemId)
		{
			// Device values are read anew for every payload, so each object reflects the device
			// state at the moment it was constructed.
			UserData = new DeviceInfo {
				AndroidId = AnalyticsClient.GetAndroidId(),
				PackageName = Application.identifier,    //包名
				AppVersion = AnalyticsClient.GetVersionCode().ToString(),      //App版本号
				AppVersionName = Application.version,   //App版本名字
				AndroidVersion = AnalyticsClient.GetOsVersion(),     //Android系统版本号
				AndroidVersionName = SystemInfo.operatingSystem,  //Android系统版本名字
				PhoneBrand = SystemInfo.deviceModel,      //厂商
				PhoneModel = SystemInfo.deviceName,     //型号
				AdId = AdText.GetAdId(),
				NetWorkType = AnalyticsClient.GetNetworkName(),      //网络类型
				UserID=AnalyticsClient.GetUserId()
			};
			EvtData = new AdEventData {
				Placement = placement,
				AdName = adName,   //具体广告类型
				AdId =  adId,    //广告位 Id
				ItemId = itemId
			};
			// The timestamp must be set before Sign, because CreateSign reads TimeStamp and
			// UserData.AndroidId; swapping these two lines would sign a null timestamp.
			TimeStamp = AnalyticsClient.GetTimestamp();
			Sign = AnalyticsClient.CreateSign(UserData.AndroidId,TimeStamp);
		}
	}
	[Serializable]
	public class AdEventData
	{
		[JsonProperty("Dwg1Md")]
		public string Placement;
		/// <summary>
		///具体广告类型
		/// </summary>
		[JsonProperty("DwgCamp2")]
		public string AdName;
		/// <summary>
		///广告位Id
		/// </summary>
		[JsonProperty("DwgCamp3Id")]
		public string AdId;
		[JsonProperty("DwgA4id")]
		public string ItemId;
	}
	[Serializable]
	public class EventPayload
	{
        /// <summary>
        /// 玩家数据
        /// </summary>    
        [JsonProperty("hehe1")]
		public DeviceInfo UserData;
		/// <summary>
		///事件数据
		/// </summary>
		[JsonProperty("mama2")]
		public EventFields EvtData;
		/// <summary>
		/// 时间戳 
		/// </summary>
		[JsonProperty("titi3")]
		public string TimeStamp;
		/// <summary>
		///签名验证 
		/// </summary>
		[JsonProperty("toto4")]
		public string Sign;
		/// <summary>
		/// evtData[0] becomes Code, and evtData[1], if given, must be a JSON object whose pairs are
		/// flattened into Param1 through Param8. Any further arguments are ignored, and with no
		/// arguments Code and every Param stay null.
		/// </summary>
		public EventPayload(params string[] evtData)
		{
			UserData = new DeviceInfo {
				AndroidId = AnalyticsClient.GetAndroidId(),
				PackageName = Application.identifier,    //包名
				AppVersion = AnalyticsClient.GetVersionCode().ToString(),      //App版本号
				AppVersionName = Application.version,   //App版本名字
				AndroidVersion = AnalyticsClient.GetOsVersion(),     //Android系统版本号
				AndroidVersionName = SystemInfo.operatingSystem,  //Android系统版本名字
				PhoneBrand = SystemInfo.deviceModel,      //厂商
				PhoneModel = SystemInfo.deviceName,     //型号
				AdId = AdText.GetAdId(),
				NetWorkType = AnalyticsClient.GetNetworkName(),      //网络类型
				UserID=AnalyticsClient.GetUserId()
			};
			EvtData = new EventFields();
			if (evtData.Length > 0) {
				EvtData.Code = evtData[0];
				if (evtData.Length > 1) {
					// Malformed JSON makes this call throw out of the constructor, while the
					// literal text null yields a null dictionary, which the next check skips.
					Dictionary<string,string> jsonData = JsonConvert.DeserializeObject<Dictionary<string,string>>(evtData[1]);
					if (jsonData is not null) {
						int index = 0;
						// Pairs fill the slots in the dictionary's enumeration order, and any pair
						// past the eighth is dropped. For example, {"level":"3","mode":"hard"}
						// fills Param1 with level, separator, 3 and Param2 with mode, separator,
						// hard, while Param3 to Param8 stay null.
						foreach(KeyValuePair<string,string> kv in jsonData)
							{
							// The separator comes from AdText.GetSeparator() and is placed between
							// key and value with no escaping, so a key or value that contains it
							// can't be split back apart unambiguously.
							string item = kv.Key + AdText.GetSeparator() + kv.Value;
							if (index == 0) {
								EvtData.Param1 = item;
							}
							if (index == 1) {
								EvtData.Param2 = item;
							}
							if (index == 2) {
								EvtData.Param3 = item;
							}
							if (index == 3) {
								EvtData.Param4 = item;
							}
							if (index == 4) {
								EvtData.Param5 = item;
							}
							if (index == 5) {
								EvtData.Param6 = item;
							}
							if (index == 6) {
								EvtData.Param7 = item;
							}
							if (index == 7) {
								EvtData.Param8 = item;
							}
							index++;
						}
					}
				}
			}
			TimeStamp = AnalyticsClient.GetTimestamp();
			Sign = AnalyticsClient.CreateSign(UserData.AndroidId,TimeStamp);
		}
	}
	/// <summary>
	/// The same device record is shared by both payload types, and only their constructors fill it.
	/// </summary>
	[Serializable]
	public class DeviceInfo
	{
		[JsonProperty("dwgidaid")]
		public string AndroidId;
		/// <summary>
		///包名
		/// </summary>
		[JsonProperty("dwgidpkgs")]
		public string PackageName;
		/// <summary>
		///App版本号
		/// </summary>
		[JsonProperty("dwgappv")]
		public string AppVersion;
		/// <summary>
		///App版本名字
		/// </summary>
		[JsonProperty("dwgappvn")]
		public string AppVersionName;
		/// <summary>
		///Android系统版本号
		/// </summary>
		[JsonProperty("dwgsssv")]
		public string AndroidVersion;
		/// <summary>
		///Android系统版本名字
		/// </summary>
		[JsonProperty("dwgsssvn")]
		public string AndroidVersionName;
		/// <summary>
		///厂商
		/// </summary>
		[JsonProperty("dwgrrm1")]
		public string PhoneBrand;
		/// <summary>
		///型号
		/// </summary>
		[JsonProperty("dwgmll2")]
		public string PhoneModel;
		/// <summary>
		/// This AdId holds the device-level value from AdText.GetAdId(), unlike AdEventData.AdId,
		/// which carries the ad slot id passed to AdEventPayload.
		/// </summary>
		[JsonProperty("dwgAid3")]
		public string AdId;
		/// <summary>
		///网络类型
		/// </summary>
		[JsonProperty("dwgNttp4")]
		public string NetWorkType;
		/// <summary>
		///用户Id
		/// </summary>
		[JsonProperty("dwguidd5")]
		public string UserID;
	}
	/// <summary>
	/// Holds one event code plus eight string slots that EventPayload fills by position from its
	/// JSON argument.
	/// </summary>
	[Serializable]
	public class EventFields
	{
		/// <summary>
		///上报事件码
		/// </summary>
		[JsonProperty("dcC1")]
		public string Code;
		/// <summary>
		///上报业务参数1
		/// </summary>
		[JsonProperty("dppM1")]
		public string Param1;
		/// <summary>
		///上报业务参数2
		/// </summary>
		[JsonProperty("dpp2M")]
		public string Param2;
		/// <summary>
		///上报业务参数3
		/// </summary>
		[JsonProperty("dp3pM")]
		public string Param3;
		/// <summary>
		///上报业务参数4
		/// </summary>
		[JsonProperty("dppM4")]
		public string Param4;
		/// <summary>
		///上报业务参数5
		/// </summary>
		[JsonProperty("d5ppM")]
		public string Param5;
		/// <summary>
		///上报业务参数6
		/// </summary>
		[JsonProperty("dpp6M")]
		public string Param6;
		/// <summary>
		///上报业务参数7
		/// </summary>
		[JsonProperty("dppM7")]
		public string Param7;
		/// <summary>
		///上报业务参数8
		/// </summary>
		[JsonProperty("d8ppM")]
		public string Param8;
	}
}
