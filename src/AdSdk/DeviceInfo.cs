/*
 * Gathers device, operating-system and network facts from Unity's SystemInfo, the
 * UnityEngine.iOS.Device API and host DNS, and returns them as strings through many static
 * getters. Several getters read the same source under different names. All separators, keys,
 * labels, default addresses and the lookup URL come from LocalizedStrings.Messages, while
 * placeholder and sentinel values come from the two Telemetry types aliased below. Each
 * stored-address getter first starts FetchStoredAddress, which asks a web service for an address
 * and saves it in PlayerPrefs, then works out the local IPv4 address and returns a PlayerPrefs
 * value with that address as fallback. The class has no fields, so PlayerPrefs is the only state
 * shared between calls.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using Newtonsoft.Json; 
using OPS.Obfuscator.Attribute;
using Placeholders = Telemetry.BundleInfo;
using PlatformDefaults = Telemetry.FallbackIdProvider;
using SdkLog = global::Logger;

namespace AdSdk{
	[NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
	public class DeviceInfo{
		/// <summary>
		/// Returns Placeholders.GetValue() unchanged, with no caching. GetFallbackValue,
		/// GetUnknownValue, DefaultValue, GetPlaceholderValue, GetEmptyValue, GetNullValue,
		/// GetNoneValue, GetBlankValue, GetDummyValue, GetUnsetValue and GetDefaultString read the
		/// same source, so their names do not mark different results.
		/// </summary>
		public static string GetDefaultValue()
		{
			string value = Placeholders.GetValue();
			return value;
		}
		public static string GetFallbackValue()
		{
			string value = Placeholders.GetValue();
			return value;
		}
		/// <summary>
		/// Splits SystemInfo.operatingSystem on the GetOsSeparatorA text and returns the first
		/// piece. If the separator were a single space, "Name 1.0" would give "Name". If the
		/// separator does not occur, the whole string comes back. If the string is empty or made
		/// only of separators, parts is empty and parts[0] throws IndexOutOfRangeException.
		/// </summary>
		public static string GetOsName()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			// RemoveEmptyEntries drops empty pieces, so a string that begins with the separator
			// yields the text after it rather than an empty string.
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorA() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		public static string GetUnknownValue()
		{
			string value = Placeholders.GetValue();
			return value;
		}
		public static string GetStoredAddressR()
		{
			// Starts the lookup before reading. FetchStoredAddress writes only after its request
			// completes, so the read below sees the fetched value only if that has already
			// happened. Otherwise it sees an earlier saved value or none.
			IEnumeratorTool.Run(FetchStoredAddress());
			// The local address is computed up front because it is both the GetString default and
			// the result when the key is missing. A DNS failure turns it into the
			// GetDefaultAddressB text.
			string localAddress = GetLocalIpv4Address();
			// Presence is tested with check key A but the value is read with read key A. If only
			// the check key exists, GetString returns localAddress.
			if (PlayerPrefs.HasKey(LocalizedStrings.Messages.GetAddressCheckKeyA()))
			{
				return PlayerPrefs.GetString(LocalizedStrings.Messages.GetAddressReadKeyA(), localAddress);
			}
			return localAddress;
		}
		/// <summary>
		/// Applies the GetOsName first-piece rule with GetOsSeparatorB, returning the text before
		/// the first B separator. GetOsRelease and GetOsShortName use this separator too and return
		/// the same text.
		/// </summary>
		public static string GetOsVersion()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorB() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		/// <summary>
		/// Returns message A from LocalizedStrings.Messages; GetTextB and GetTextC return the same
		/// message.
		/// </summary>
		public static string GetTextA()
		{
			string text = LocalizedStrings.Messages.GetMessageA();
			return text;
		}
		/// <summary>
		/// Same separator and first piece as GetOsName. GetOsProduct and GetOsArchitecture also
		/// split on separator A.
		/// </summary>
		public static string GetOsKernelName()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorA() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		/// <summary>
		/// First piece of SystemInfo.operatingSystem split on GetOsSeparatorC. GetOsSuffix,
		/// GetOsSeries, GetOsFlavor and GetOsTitle use the same separator and give the same result,
		/// including the empty-array exception.
		/// </summary>
		public static string GetOsFamilyName()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorC() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		/// <summary>
		/// Returns the enum name of UnityEngine.iOS.Device.generation via ToString.
		/// DeviceGeneration and GetDeviceGenerationB through GetDeviceGenerationI have the same
		/// body.
		/// </summary>
		public static string GetDeviceGeneration()
		{
			string value = UnityEngine.iOS.Device.generation.ToString();
			return value;
		}
		/// <summary>
		/// Same flow as GetStoredAddressR, but it tests check key B and reads read key B.
		/// GetStoredAddressC, D, E and G use this pair as well.
		/// </summary>
		public static string GetStoredAddressB()
		{
			IEnumeratorTool.Run(FetchStoredAddress());
			string localAddress = GetLocalIpv4Address();
			if (PlayerPrefs.HasKey(LocalizedStrings.Messages.GetAddressCheckKeyB()))
			{
				return PlayerPrefs.GetString(LocalizedStrings.Messages.GetAddressReadKeyB(), localAddress);
			}
			return localAddress;
		}
		/// <summary>
		/// Returns message B; GetTextL returns the same message.
		/// </summary>
		public static string GetTextD()
		{
			string value = LocalizedStrings.Messages.GetMessageB();
			return value;
		}
		/// <summary>
		/// Reads UnityEngine.iOS.Device.advertisingIdentifier on every get; nothing is cached here.
		/// </summary>
		public static string AdvertisingId
		{
			get
			{
				string id = UnityEngine.iOS.Device.advertisingIdentifier;
				return id;
			}
		}
		/// <summary>
		/// Check key B, read key B, local IPv4 fallback, as in GetStoredAddressB.
		/// </summary>
		public static string GetStoredAddressD()
		{
			IEnumeratorTool.Run(FetchStoredAddress());
			string localAddress = GetLocalIpv4Address();
			if (PlayerPrefs.HasKey(LocalizedStrings.Messages.GetAddressCheckKeyB()))
			{
				return PlayerPrefs.GetString(LocalizedStrings.Messages.GetAddressReadKeyB(), localAddress);
			}
			return localAddress;
		}
		/// <summary>
		/// Property form of the placeholder getters; each get calls Placeholders.GetValue() again.
		/// </summary>
		public static string DefaultValue
		{
			get
			{
				string value = Placeholders.GetValue();
				return value;
			}
		}
		/// <summary>
		/// Scans the addresses DNS returns for this machine's own host name and returns the first
		/// whose family equals the value 90 cast to AddressFamily. When none matches, the
		/// GetDefaultAddressA text is returned.
		/// </summary>
		public static string GetIpAddressFamilyA()
		{
			string net32Address = LocalizedStrings.Messages.GetDefaultAddressA();
			try
			{
				// GetHostEntry on the local host name is a synchronous DNS call, so it can block
				// and can throw SocketException. The catch below turns any such failure into a log
				// line plus the default.
				foreach (IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
				{
					if (address.AddressFamily == (AddressFamily)90)
					{
						net32Address = address.ToString();
						// break keeps the first match, so with several matching addresses the
						// earliest in AddressList wins.
						break;
					}
				}
			}
			catch (Exception exception)
			{
				// Only the exception message is logged. The caller gets the same default as in the
				// no-match case and cannot tell the two apart.
				SdkLog.Log(LocalizedStrings.Messages.GetAddressErrorPrefixA() + exception.Message);
			}
			return net32Address;
		}
		/// <summary>
		/// First piece of SystemInfo.operatingSystem split on GetOsSeparatorD. GetOsEdition,
		/// GetOsBuildTag, GetOsLabel and GetOsDisplayName use the same separator.
		/// </summary>
		public static string GetOsBuildName()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorD() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		/// <summary>
		/// The first entry whose family is AddressFamily.InterNetworkV6 wins. Otherwise the
		/// GetDefaultAddressA value is returned, and errors are logged, not thrown.
		/// </summary>
		public static string GetIpV6Address()
		{
			// GetIpAddressFamily23 runs this same InterNetworkV6 scan but falls back to
			// GetDefaultAddressB and logs with prefix D, so the two can disagree only when no IPv6
			// address is found.
			string net32Address = LocalizedStrings.Messages.GetDefaultAddressA();
			try
			{
				foreach (IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
				{
					if (address.AddressFamily == AddressFamily.InterNetworkV6)
					{
						net32Address = address.ToString();
						break;
					}
				}
			}
			catch (Exception exception)
			{
				SdkLog.Log(LocalizedStrings.Messages.GetAddressErrorPrefixA() + exception.Message);
			}
			return net32Address;
		}
		/// <summary>
		/// Returns message C; GetTextG, GetTextM and GetTextO return the same message.
		/// </summary>
		public static string GetTextE()
		{
			string value = LocalizedStrings.Messages.GetMessageC();
			return value;
		}
		/// <summary>
		/// Builds one report string by alternating label texts with SystemInfo values. The order
		/// is: model, name, device type, unique identifier, graphics id, name, type, vendor, vendor
		/// id, version and memory, then multithreading, shader level, max texture size, NPOT
		/// support, processor count, frequency and type, system memory and operating system.
		/// </summary>
		public static string GetDeviceSummary()
		{
			// Each string.Format gets one argument, so its format text may reference only {0}; a
			// higher index throws FormatException. GetLineEnd follows only the graphics name,
			// vendor and version, the processor type and the operating system; other values are
			// separated only by their own labels or formats.
			string summary = LocalizedStrings.Messages.GetSummaryModelLabel()+SystemInfo.deviceModel+LocalizedStrings.Messages.GetSummaryNameLabel() +SystemInfo.deviceName+LocalizedStrings.Messages.GetSummaryTypePrefix()+string.Format(LocalizedStrings.Messages.GetSummaryTypeFormat(), (object) SystemInfo.deviceType) + LocalizedStrings.Messages.GetSummaryIdLabel() +SystemInfo.deviceUniqueIdentifier+LocalizedStrings.Messages.GetSummaryIdSuffix()+string.Format(LocalizedStrings.Messages.GetGraphicsIdFormat(),(object) SystemInfo.graphicsDeviceID)+LocalizedStrings.Messages.GetGraphicsNameLabel()+SystemInfo.graphicsDeviceName+LocalizedStrings.Messages.GetLineEnd()+string.Format(LocalizedStrings.Messages.GetGraphicsTypeFormat(),(object) SystemInfo.graphicsDeviceType) + LocalizedStrings.Messages.GetGraphicsVendorLabel()+SystemInfo.graphicsDeviceVendor+LocalizedStrings.Messages.GetLineEnd()+string.Format(LocalizedStrings.Messages.GetGraphicsVendorIdFormat(),(object) SystemInfo.graphicsDeviceVendorID)+LocalizedStrings.Messages.GetGraphicsVersionLabel()+SystemInfo.graphicsDeviceVersion+LocalizedStrings.Messages.GetLineEnd()+string.Format(LocalizedStrings.Messages.GetGraphicsMemoryFormat(),(object) SystemInfo.graphicsMemorySize)+string.Format(LocalizedStrings.Messages.GetMultiThreadedFormat(), (object) SystemInfo.graphicsMultiThreaded)+string.Format(LocalizedStrings.Messages.GetShaderLevelFormat(), (object) SystemInfo.graphicsShaderLevel)+string.Format(LocalizedStrings.Messages.GetMaxTextureSizeFormat(),(object) SystemInfo.maxTextureSize)+string.Format(LocalizedStrings.Messages.GetNpotSupportFormat(), (object) SystemInfo.npotSupport)+string.Format(LocalizedStrings.Messages.GetProcessorCountFormat(),(object) SystemInfo.processorCount)+string.Format(LocalizedStrings.Messages.GetProcessorFrequencyFormat(),(object) SystemInfo.processorFrequency)+LocalizedStrings.Messages.GetProcessorTypeLabel()+SystemInfo.processorType+LocalizedStrings.Messages.GetLineEnd()+string.Format(LocalizedStrings.Messages.GetSystemMemoryFormat(), (object) SystemInfo.systemMemorySize)+LocalizedStrings.Messages.GetOperatingSystemLabel()+SystemInfo.operatingSystem+LocalizedStrings.Messages.GetLineEnd();
			return summary;
		}
		/// <summary>
		/// Passes through PlatformDefaults.GetSentinel() with no caching. GetSentinelB through
		/// GetSentinelH and SentinelValue do the same.
		/// </summary>
		public static string GetSentinelA()
		{
			string value = PlatformDefaults.GetSentinel();
			return value;
		}
		/// <summary>
		/// Separator D, first piece, as in GetOsBuildName.
		/// </summary>
		public static string GetOsEdition()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorD() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		/// <summary>
		/// Placeholder pass-through; see GetDefaultValue.
		/// </summary>
		public static string GetPlaceholderValue()
		{
			string value = Placeholders.GetValue();
			return value;
		}
		/// <summary>
		/// Reads SystemInfo.deviceUniqueIdentifier on each call. DeviceId and GetDeviceIdB through
		/// GetDeviceIdH return the same value.
		/// </summary>
		public static string GetDeviceId()
		{
			string id = UnityEngine.SystemInfo.deviceUniqueIdentifier;
			return id;
		}
		public static string GetSentinelB()
		{
			string value = PlatformDefaults.GetSentinel();
			return value;
		}
		/// <summary>
		/// Check key B, read key B, local IPv4 fallback.
		/// </summary>
		public static string GetStoredAddressE()
		{
			IEnumeratorTool.Run(FetchStoredAddress());
			string localAddress = GetLocalIpv4Address();
			if (PlayerPrefs.HasKey(LocalizedStrings.Messages.GetAddressCheckKeyB()))
			{
				return PlayerPrefs.GetString(LocalizedStrings.Messages.GetAddressReadKeyB(), localAddress);
			}
			return localAddress;
		}
		/// <summary>
		/// Property form of GetDeviceGeneration, read fresh on each get.
		/// </summary>
		public static string DeviceGeneration
		{
			get
			{
				string value = UnityEngine.iOS.Device.generation.ToString();
				return value;
			}
		}
		/// <summary>
		/// Same DNS scan as GetIpAddressFamilyA, matching AddressFamily.InterNetwork, with
		/// GetDefaultAddressB as fallback and prefix B in the log. GetIpV4AddressB and
		/// GetLocalIpv4Address have the same body.
		/// </summary>
		public static string GetIpV4Address()
		{
			string net32Address = LocalizedStrings.Messages.GetDefaultAddressB();
			try
			{
				foreach (IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
				{
					if (address.AddressFamily == AddressFamily.InterNetwork)
					{
						net32Address = address.ToString();
						break;
					}
				}
			}
			catch (Exception exception)
			{
				SdkLog.Log(LocalizedStrings.Messages.GetAddressErrorPrefixB() + exception.Message);
			}
			return net32Address;
		}
		/// <summary>
		/// Separator B, first piece, as in GetOsVersion.
		/// </summary>
		public static string GetOsRelease()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorB() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		public static string GetDeviceGenerationB()
		{
			string value = UnityEngine.iOS.Device.generation.ToString();
			return value;
		}
		/// <summary>
		/// Matches AddressFamily.Chaos, falling back to GetDefaultAddressC and logging with prefix
		/// C. When no resolved address has that family, the fallback text is what callers get.
		/// </summary>
		public static string GetIpAddressFamily5()
		{
			string net32Address = LocalizedStrings.Messages.GetDefaultAddressC();
			try
			{
				foreach (IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
				{
					if (address.AddressFamily == AddressFamily.Chaos)
					{
						net32Address = address.ToString();
						break;
					}
				}
			}
			catch (Exception exception)
			{
				SdkLog.Log(LocalizedStrings.Messages.GetAddressErrorPrefixC() + exception.Message);
			}
			return net32Address;
		}
		public static string GetDeviceGenerationC()
		{
			string value = UnityEngine.iOS.Device.generation.ToString();
			return value;
		}
		public static string GetSentinelC()
		{
			string value = PlatformDefaults.GetSentinel();
			return value;
		}
		/// <summary>
		/// Returns message A, like GetTextA.
		/// </summary>
		public static string GetTextB()
		{
			string text = LocalizedStrings.Messages.GetMessageA();
			return text;
		}
		public static string GetSentinelD()
		{
			string value = PlatformDefaults.GetSentinel();
			return value;
		}
		public static string GetEmptyValue()
		{
			string value = Placeholders.GetValue();
			return value;
		}
		public static string GetTextF()
		{
			string text = LocalizedStrings.Messages.GetMessageD();
			return text;
		}
		/// <summary>
		/// Check key B, read key B, local IPv4 fallback.
		/// </summary>
		public static string GetStoredAddressC()
		{
			IEnumeratorTool.Run(FetchStoredAddress());
			string localAddress = GetLocalIpv4Address();
			if (PlayerPrefs.HasKey(LocalizedStrings.Messages.GetAddressCheckKeyB()))
			{
				return PlayerPrefs.GetString(LocalizedStrings.Messages.GetAddressReadKeyB(), localAddress);
			}
			return localAddress;
		}
		public static string GetOsBuildTag()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorD() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		/// <summary>
		/// Lower-cases the BundleInfo value with the current culture and compares it ordinally with
		/// GetPlaceholderText; true means they differ. For example, "ABC" against "abc" gives
		/// false. Only the left side is lowered, so the test is case-insensitive only when the
		/// placeholder text is already lower case. A null value makes ToLower throw
		/// NullReferenceException.
		/// </summary>
		public static bool IsNotPlaceholderValue()
		{
			return !Placeholders.GetValue().ToLower().Equals(LocalizedStrings.Messages.GetPlaceholderText());
		}
		public static string GetOsLabel()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorD() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		/// <summary>
		/// Returns the key message; GetKeyTextB returns the same text.
		/// </summary>
		public static string GetKeyTextA()
		{
			string text = LocalizedStrings.Messages.GetKeyMessage();
			return text;
		}
		/// <summary>
		/// First piece of SystemInfo.operatingSystem split on GetOsSeparatorE. GetOsFullName and
		/// OsRevision use the same separator.
		/// </summary>
		public static string GetOsCodename()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorE() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		public static string GetOsFullName()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorE() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		/// <summary>
		/// Compares the family as an int with -41, falling back to GetDefaultAddressC and logging
		/// with prefix C.
		/// </summary>
		public static string GetIpAddressFamilyNeg41()
		{
			string net32Address = LocalizedStrings.Messages.GetDefaultAddressC();
			try
			{
				foreach (IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
				{
					if ((int)address.AddressFamily == -41)
					{
						net32Address = address.ToString();
						break;
					}
				}
			}
			catch (Exception exception)
			{
				SdkLog.Log(LocalizedStrings.Messages.GetAddressErrorPrefixC() + exception.Message);
			}
			return net32Address;
		}
		public static string GetDeviceGenerationD()
		{
			string value = UnityEngine.iOS.Device.generation.ToString();
			return value;
		}
		public static string GetTextG()
		{
			string value = LocalizedStrings.Messages.GetMessageC();
			return value;
		}
		/// <summary>
		/// Same body as GetIpV4Address: first InterNetwork address or GetDefaultAddressB.
		/// </summary>
		public static string GetIpV4AddressB()
		{
			string net32Address = LocalizedStrings.Messages.GetDefaultAddressB();
			try
			{
				foreach (IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
				{
					if (address.AddressFamily == AddressFamily.InterNetwork)
					{
						net32Address = address.ToString();
						break;
					}
				}
			}
			catch (Exception exception)
			{
				SdkLog.Log(LocalizedStrings.Messages.GetAddressErrorPrefixB() + exception.Message);
			}
			return net32Address;
		}
		/// <summary>
		/// Tests check key C and reads read key C; GetStoredAddressK uses the same pair.
		/// </summary>
		public static string GetStoredAddressL()
		{
			IEnumeratorTool.Run(FetchStoredAddress());
			string localAddress = GetLocalIpv4Address();
			if (PlayerPrefs.HasKey(LocalizedStrings.Messages.GetAddressCheckKeyC()))
			{
				return PlayerPrefs.GetString(LocalizedStrings.Messages.GetAddressReadKeyC(), localAddress);
			}
			return localAddress;
		}
		public static string GetStoredAddressM()
		{
			IEnumeratorTool.Run(FetchStoredAddress());
			string localAddress = GetLocalIpv4Address();
			if (PlayerPrefs.HasKey(LocalizedStrings.Messages.GetAddressCheckKeyA()))
			{
				return PlayerPrefs.GetString(LocalizedStrings.Messages.GetAddressReadKeyA(), localAddress);
			}
			return localAddress;
		}
		/// <summary>
		/// Returns message E; GetTextI, GetTextS, GetTextT and GetTextU return the same message.
		/// </summary>
		public static string GetTextH()
		{
			string text = LocalizedStrings.Messages.GetMessageE();
			return text;
		}
		public static string GetStoredAddressK()
		{
			IEnumeratorTool.Run(FetchStoredAddress());
			string localAddress = GetLocalIpv4Address();
			if (PlayerPrefs.HasKey(LocalizedStrings.Messages.GetAddressCheckKeyC()))
			{
				return PlayerPrefs.GetString(LocalizedStrings.Messages.GetAddressReadKeyC(), localAddress);
			}
			return localAddress;
		}
		public static string GetDeviceIdB()
		{
			string id = UnityEngine.SystemInfo.deviceUniqueIdentifier;
			return id;
		}
		public static string GetTextI()
		{
			string text = LocalizedStrings.Messages.GetMessageE();
			return text;
		}
		/// <summary>
		/// Returns message F; PrimaryText, GetTextN and GetTextR return the same message.
		/// </summary>
		public static string GetTextJ()
		{
			string text = LocalizedStrings.Messages.GetMessageF();
			return text;
		}
		/// <summary>
		/// Returns message D; GetTextF, GetTextQ and DefaultText return the same message.
		/// </summary>
		public static string GetTextK()
		{
			string text = LocalizedStrings.Messages.GetMessageD();
			return text;
		}
		public static string GetTextL()
		{
			string value = LocalizedStrings.Messages.GetMessageB();
			return value;
		}
		public static string GetSentinelE()
		{
			string value = PlatformDefaults.GetSentinel();
			return value;
		}
		public static string GetStoredAddressJ()
		{
			IEnumeratorTool.Run(FetchStoredAddress());
			string localAddress = GetLocalIpv4Address();
			if (PlayerPrefs.HasKey(LocalizedStrings.Messages.GetAddressCheckKeyA()))
			{
				return PlayerPrefs.GetString(LocalizedStrings.Messages.GetAddressReadKeyA(), localAddress);
			}
			return localAddress;
		}
		/// <summary>
		/// Compares the family as an int with -76, with GetDefaultAddressC as fallback and prefix C
		/// for logged errors.
		/// </summary>
		public static string GetIpAddressFamilyNeg76()
		{
			string net32Address = LocalizedStrings.Messages.GetDefaultAddressC();
			try
			{
				foreach (IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
				{
					if ((int)address.AddressFamily == -76)
					{
						net32Address = address.ToString();
						break;
					}
				}
			}
			catch (Exception exception)
			{
				SdkLog.Log(LocalizedStrings.Messages.GetAddressErrorPrefixC() + exception.Message);
			}
			return net32Address;
		}
		public static string DeviceId
		{
			get
			{
				string id = UnityEngine.SystemInfo.deviceUniqueIdentifier;
				return id;
			}
		}
		/// <summary>
		/// Property form of the separator-E split; an empty or separator-only operating-system
		/// string makes this getter throw.
		/// </summary>
		public static string OsRevision
		{
			get
			{
				string operatingSystem = SystemInfo.operatingSystem;
				string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorE() }, StringSplitOptions.RemoveEmptyEntries);


				return parts[0];
			}
		}
		public static string GetTextM()
		{
			string value = LocalizedStrings.Messages.GetMessageC();
			return value;
		}
		public static string GetDeviceGenerationE()
		{
			string value = UnityEngine.iOS.Device.generation.ToString();
			return value;
		}
		public static string PrimaryText
		{
			get
			{
				string text = LocalizedStrings.Messages.GetMessageF();
				return text;
			}
		}
		public static string SentinelValue
		{
			get
			{
				string value = PlatformDefaults.GetSentinel();
				return value;
			}
		}
		public static string GetSentinelF()
		{
			string value = PlatformDefaults.GetSentinel();
			return value;
		}
		/// <summary>
		/// Tests check key D and reads read key D; GetStoredAddressO and GetStoredAddressP use this
		/// pair too.
		/// </summary>
		public static string GetStoredAddressN()
		{
			IEnumeratorTool.Run(FetchStoredAddress());
			string localAddress = GetLocalIpv4Address();
			if (PlayerPrefs.HasKey(LocalizedStrings.Messages.GetAddressCheckKeyD()))
			{
				return PlayerPrefs.GetString(LocalizedStrings.Messages.GetAddressReadKeyD(), localAddress);
			}
			return localAddress;
		}
		/// <summary>
		/// This is the scan every stored-address getter calls. Its result feeds both the GetString
		/// default and the plain fallback, so each of those getters performs a DNS lookup on every
		/// call.
		/// </summary>
		public static string GetLocalIpv4Address()
		{
			string net32Address = LocalizedStrings.Messages.GetDefaultAddressB();
			try
			{
				foreach (IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
				{
					if (address.AddressFamily == AddressFamily.InterNetwork)
					{
						net32Address = address.ToString();
						break;
					}
				}
			}
			catch (Exception exception)
			{
				SdkLog.Log(LocalizedStrings.Messages.GetAddressErrorPrefixB() + exception.Message);
			}
			return net32Address;
		}
		public static string GetTextN()
		{
			string text = LocalizedStrings.Messages.GetMessageF();
			return text;
		}
		public static string GetDeviceGenerationF()
		{
			string value = UnityEngine.iOS.Device.generation.ToString();
			return value;
		}
		public static string GetTextO()
		{
			string value = LocalizedStrings.Messages.GetMessageC();
			return value;
		}
		/// <summary>
		/// Unlike the other stored-address getters, this one tests and reads GetStoredAddressKey,
		/// the key FetchStoredAddress writes. After one lookup has succeeded on this device, it
		/// returns the fetched address; until then it returns the local IPv4 address.
		/// GetStoredAddressQ has the same body.
		/// </summary>
		public static string GetStoredAddressF()
		{
			IEnumeratorTool.Run(FetchStoredAddress());
			string localAddress = GetLocalIpv4Address();
			if (PlayerPrefs.HasKey(LocalizedStrings.Messages.GetStoredAddressKey()))
			{
				return PlayerPrefs.GetString(LocalizedStrings.Messages.GetStoredAddressKey(), localAddress);
			}
			return localAddress;
		}
		public static string GetStoredAddressG()
		{
			IEnumeratorTool.Run(FetchStoredAddress());
			string localAddress = GetLocalIpv4Address();
			if (PlayerPrefs.HasKey(LocalizedStrings.Messages.GetAddressCheckKeyB()))
			{
				return PlayerPrefs.GetString(LocalizedStrings.Messages.GetAddressReadKeyB(), localAddress);
			}
			return localAddress;
		}
		public static string GetStoredAddressH()
		{
			IEnumeratorTool.Run(FetchStoredAddress());
			string localAddress = GetLocalIpv4Address();
			if (PlayerPrefs.HasKey(LocalizedStrings.Messages.GetAddressCheckKeyA()))
			{
				return PlayerPrefs.GetString(LocalizedStrings.Messages.GetAddressReadKeyA(), localAddress);
			}
			return localAddress;
		}
		/// <summary>
		/// Same comparison as IsNotPlaceholderValue; IsNotFallbackValue and IsNotEmptyValue are
		/// identical as well.
		/// </summary>
		public static bool IsNotDefaultFlag
		{
			get
			{
				return !Placeholders.GetValue().ToLower().Equals(LocalizedStrings.Messages.GetPlaceholderText());
			}
		}
		public static string GetNullValue()
		{
			string value = Placeholders.GetValue();
			return value;
		}
		public static string GetStoredAddressI()
		{
			IEnumeratorTool.Run(FetchStoredAddress());
			string localAddress = GetLocalIpv4Address();
			if (PlayerPrefs.HasKey(LocalizedStrings.Messages.GetAddressCheckKeyA()))
			{
				return PlayerPrefs.GetString(LocalizedStrings.Messages.GetAddressReadKeyA(), localAddress);
			}
			return localAddress;
		}
		public static bool IsNotFallbackValue()
		{
			return !Placeholders.GetValue().ToLower().Equals(LocalizedStrings.Messages.GetPlaceholderText());
		}
		public static string GetOsDisplayName()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorD() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		public static bool IsNotEmptyValue()
		{
			return !Placeholders.GetValue().ToLower().Equals(LocalizedStrings.Messages.GetPlaceholderText());
		}
		/// <summary>
		/// Returns message G; this is the only getter that reads it.
		/// </summary>
		public static string GetTextP()
		{
			string text = LocalizedStrings.Messages.GetMessageG();
			return text;
		}
		public static string GetTextQ()
		{
			string text = LocalizedStrings.Messages.GetMessageD();
			return text;
		}
		public static string GetDeviceGenerationG()
		{
			string value = UnityEngine.iOS.Device.generation.ToString();
			return value;
		}
		/// <summary>
		/// Reads the key FetchStoredAddress writes, as GetStoredAddressF does.
		/// </summary>
		public static string GetStoredAddressQ()
		{
			IEnumeratorTool.Run(FetchStoredAddress());
			string localAddress = GetLocalIpv4Address();
			if (PlayerPrefs.HasKey(LocalizedStrings.Messages.GetStoredAddressKey()))
			{
				return PlayerPrefs.GetString(LocalizedStrings.Messages.GetStoredAddressKey(), localAddress);
			}
			return localAddress;
		}
		public static string GetDeviceGenerationH()
		{
			string value = UnityEngine.iOS.Device.generation.ToString();
			return value;
		}
		public static string GetKeyTextB()
		{
			string text = LocalizedStrings.Messages.GetKeyMessage();
			return text;
		}
		public static string GetOsShortName()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorB() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		public static string GetNoneValue()
		{
			string value = Placeholders.GetValue();
			return value;
		}
		/// <summary>
		/// Compares the family as an int with 49, with GetDefaultAddressA as fallback and prefix A
		/// for logged errors.
		/// </summary>
		public static string GetIpAddressFamily49()
		{
			string net32Address = LocalizedStrings.Messages.GetDefaultAddressA();
			try
			{
				foreach (IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
				{
					if ((int)address.AddressFamily == 49)
					{
						net32Address = address.ToString();
						break;
					}
				}
			}
			catch (Exception exception)
			{
				SdkLog.Log(LocalizedStrings.Messages.GetAddressErrorPrefixA() + exception.Message);
			}
			return net32Address;
		}
		public static string GetSentinelG()
		{
			string value = PlatformDefaults.GetSentinel();
			return value;
		}
		public static string GetDeviceIdC()
		{
			string id = UnityEngine.SystemInfo.deviceUniqueIdentifier;
			return id;
		}
		/// <summary>
		/// Coroutine started by every stored-address getter through IEnumeratorTool.Run. It sends a
		/// GET to GetAddressLookupUrl, expects a JSON object with string values, and saves the
		/// entry named by GetAddressResponseKey into PlayerPrefs under GetStoredAddressKey. Its
		/// only output is that PlayerPrefs entry. Each getter call creates a new enumerator, so
		/// each run sends a new request.
		/// </summary>
		private static IEnumerator FetchStoredAddress()
		{
			// using disposes the request once the enumerator runs to its end or is disposed.
			using (UnityWebRequest request = UnityWebRequest.Get(LocalizedStrings.Messages.GetAddressLookupUrl()))
			{
				// Yielding the send operation suspends the coroutine until the request finishes;
				// the code below runs only after a response or a failure.
				yield return request.SendWebRequest();
				// Connection, protocol and data-processing errors all skip the save, leaving any
				// previously stored address in place.
				if (request.result == UnityWebRequest.Result.Success)
				{
					// A body of JSON null gives a null dictionary, which the next check handles. A
					// body that is not a JSON object, or whose values are nested objects or
					// arrays, makes DeserializeObject throw, and nothing here catches it.
					Dictionary<string, string> response = JsonConvert.DeserializeObject<Dictionary<string, string>>(request.downloadHandler.text);

					// Only a response containing the address key updates storage; without it the
					// old stored value stays.
					if (response != null && response.TryGetValue(LocalizedStrings.Messages.GetAddressResponseKey(), out string address))
					{
						// SetString updates PlayerPrefs in memory; Unity writes it to disk on a
						// normal quit or an explicit PlayerPrefs.Save.
						PlayerPrefs.SetString(LocalizedStrings.Messages.GetStoredAddressKey(),address);
					}
				}
			}
		}
		public static string GetDeviceGenerationI()
		{
			string value = UnityEngine.iOS.Device.generation.ToString();
			return value;
		}
		/// <summary>
		/// Compares the family as an int with 64, falling back to GetDefaultAddressA with prefix A
		/// for logged errors.
		/// </summary>
		public static string GetIpAddressFamily64()
		{
			string net32Address = LocalizedStrings.Messages.GetDefaultAddressA();
			try
			{
				foreach (IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
				{
					if ((int)address.AddressFamily == 64)
					{
						net32Address = address.ToString();
						break;
					}
				}
			}
			catch (Exception exception)
			{
				SdkLog.Log(LocalizedStrings.Messages.GetAddressErrorPrefixA() + exception.Message);
			}
			return net32Address;
		}
		public static string GetSentinelH()
		{
			string value = PlatformDefaults.GetSentinel();
			return value;
		}
		/// <summary>
		/// InterNetworkV6 scan with GetDefaultAddressB as fallback and prefix D; compare
		/// GetIpV6Address, which starts from GetDefaultAddressA.
		/// </summary>
		public static string GetIpAddressFamily23()
		{
			string net32Address = LocalizedStrings.Messages.GetDefaultAddressB();
			try
			{
				foreach (IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
				{
					if (address.AddressFamily == AddressFamily.InterNetworkV6)
					{
						net32Address = address.ToString();
						break;
					}
				}
			}
			catch (Exception exception)
			{
				SdkLog.Log(LocalizedStrings.Messages.GetAddressErrorPrefixD() + exception.Message);
			}
			return net32Address;
		}
		/// <summary>
		/// Separator C, first piece, as in GetOsFamilyName.
		/// </summary>
		public static string GetOsSuffix()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorC() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		public static string GetTextR()
		{
			string text = LocalizedStrings.Messages.GetMessageF();
			return text;
		}
		public static string GetDeviceIdD()
		{
			string id = UnityEngine.SystemInfo.deviceUniqueIdentifier;
			return id;
		}
		public static string GetOsProduct()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorA() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		public static string GetBlankValue()
		{
			string value = Placeholders.GetValue();
			return value;
		}
		public static string GetDeviceIdE()
		{
			string id = UnityEngine.SystemInfo.deviceUniqueIdentifier;
			return id;
		}
		public static string GetOsSeries()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorC() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		public static string GetDeviceIdF()
		{
			string id = UnityEngine.SystemInfo.deviceUniqueIdentifier;
			return id;
		}
		public static string GetOsFlavor()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorC() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		public static string GetDeviceIdG()
		{
			string id = UnityEngine.SystemInfo.deviceUniqueIdentifier;
			return id;
		}
		public static string GetDummyValue()
		{
			string value = Placeholders.GetValue();
			return value;
		}
		public static string GetUnsetValue()
		{
			string value = Placeholders.GetValue();
			return value;
		}
		public static string GetTextS()
		{
			string text = LocalizedStrings.Messages.GetMessageE();
			return text;
		}
		public static string GetDeviceIdH()
		{
			string id = UnityEngine.SystemInfo.deviceUniqueIdentifier;
			return id;
		}
		/// <summary>
		/// Check key D, read key D, local IPv4 fallback.
		/// </summary>
		public static string GetStoredAddressO()
		{
			IEnumeratorTool.Run(FetchStoredAddress());
			string localAddress = GetLocalIpv4Address();
			if (PlayerPrefs.HasKey(LocalizedStrings.Messages.GetAddressCheckKeyD()))
			{
				return PlayerPrefs.GetString(LocalizedStrings.Messages.GetAddressReadKeyD(), localAddress);
			}
			return localAddress;
		}
		public static string GetDefaultString()
		{
			string value = Placeholders.GetValue();
			return value;
		}
		public static string GetTextC()
		{
			string text = LocalizedStrings.Messages.GetMessageA();
			return text;
		}
		/// <summary>
		/// Matches AddressFamily.ImpLink, falling back to GetDefaultAddressC with prefix C for
		/// logged errors.
		/// </summary>
		public static string GetIpAddressFamily3()
		{
			string net32Address = LocalizedStrings.Messages.GetDefaultAddressC();
			try
			{
				foreach (IPAddress address in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
				{
					if (address.AddressFamily == AddressFamily.ImpLink)
					{
						net32Address = address.ToString();
						break;
					}
				}
			}
			catch (Exception exception)
			{
				SdkLog.Log(LocalizedStrings.Messages.GetAddressErrorPrefixC() + exception.Message);
			}
			return net32Address;
		}
		public static string GetStoredAddressP()
		{
			IEnumeratorTool.Run(FetchStoredAddress());
			string localAddress = GetLocalIpv4Address();
			if (PlayerPrefs.HasKey(LocalizedStrings.Messages.GetAddressCheckKeyD()))
			{
				return PlayerPrefs.GetString(LocalizedStrings.Messages.GetAddressReadKeyD(), localAddress);
			}
			return localAddress;
		}
		/// <summary>
		/// Produces the same string as GetDeviceSummary from the same pieces in the same order,
		/// laid out one piece per line. A change to either method must be copied to the other to
		/// keep their output equal.
		/// </summary>
		public static string GetDeviceSummaryParts()
		{
			// Like GetDeviceSummary, this string carries deviceName and deviceUniqueIdentifier
			// next to the hardware facts, and each string.Format format may reference only {0}.
			string summary = 
				LocalizedStrings.Messages.GetSummaryModelLabel()+
				SystemInfo.deviceModel+
				LocalizedStrings.Messages.GetSummaryNameLabel() +
				SystemInfo.deviceName+
				LocalizedStrings.Messages.GetSummaryTypePrefix()+
				string.Format(LocalizedStrings.Messages.GetSummaryTypeFormat(), 
				(object) SystemInfo.deviceType) + 
				LocalizedStrings.Messages.GetSummaryIdLabel() +
				SystemInfo.deviceUniqueIdentifier+
				LocalizedStrings.Messages.GetSummaryIdSuffix()+
				string.Format(LocalizedStrings.Messages.GetGraphicsIdFormat(),
				(object) SystemInfo.graphicsDeviceID)+
				LocalizedStrings.Messages.GetGraphicsNameLabel()+
				SystemInfo.graphicsDeviceName+
				LocalizedStrings.Messages.GetLineEnd()+
				string.Format(LocalizedStrings.Messages.GetGraphicsTypeFormat(),
				(object) SystemInfo.graphicsDeviceType) + 
				LocalizedStrings.Messages.GetGraphicsVendorLabel()+
				SystemInfo.graphicsDeviceVendor+
				LocalizedStrings.Messages.GetLineEnd()+
				string.Format(LocalizedStrings.Messages.GetGraphicsVendorIdFormat(),
				(object) SystemInfo.graphicsDeviceVendorID)+
				LocalizedStrings.Messages.GetGraphicsVersionLabel()+
				SystemInfo.graphicsDeviceVersion+
				LocalizedStrings.Messages.GetLineEnd()+
				string.Format(LocalizedStrings.Messages.GetGraphicsMemoryFormat(),
				(object) SystemInfo.graphicsMemorySize)+
				string.Format(LocalizedStrings.Messages.GetMultiThreadedFormat(), 
				(object) SystemInfo.graphicsMultiThreaded)+
				string.Format(LocalizedStrings.Messages.GetShaderLevelFormat(), 
				(object) SystemInfo.graphicsShaderLevel)+
				string.Format(LocalizedStrings.Messages.GetMaxTextureSizeFormat(),
				(object) SystemInfo.maxTextureSize)+
				string.Format(LocalizedStrings.Messages.GetNpotSupportFormat(), 
				(object) SystemInfo.npotSupport)+
				string.Format(LocalizedStrings.Messages.GetProcessorCountFormat(),
				(object) SystemInfo.processorCount)+
				string.Format(LocalizedStrings.Messages.GetProcessorFrequencyFormat(),
				(object) SystemInfo.processorFrequency)+
				LocalizedStrings.Messages.GetProcessorTypeLabel()+
				SystemInfo.processorType+
				LocalizedStrings.Messages.GetLineEnd()+
				string.Format(LocalizedStrings.Messages.GetSystemMemoryFormat(), 
				(object) SystemInfo.systemMemorySize)+
				LocalizedStrings.Messages.GetOperatingSystemLabel()+
				SystemInfo.operatingSystem+
				LocalizedStrings.Messages.GetLineEnd();
			return summary;
		}
		/// <summary>
		/// Separator A, first piece, as in GetOsName.
		/// </summary>
		public static string GetOsArchitecture()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorA() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		/// <summary>
		/// Property form of message D, read again on every get.
		/// </summary>
		public static string DefaultText
		{
			get
			{
				string text = LocalizedStrings.Messages.GetMessageD();
				return text;
			}
		}
		public static string GetTextT()
		{
			string text = LocalizedStrings.Messages.GetMessageE();
			return text;
		}
		/// <summary>
		/// Separator C, first piece, as in GetOsFamilyName.
		/// </summary>
		public static string GetOsTitle()
		{
			string operatingSystem = SystemInfo.operatingSystem;
			string[] parts = operatingSystem.Split(new string[] { LocalizedStrings.Messages.GetOsSeparatorC() }, StringSplitOptions.RemoveEmptyEntries);


			return parts[0];
		}
		/// <summary>
		/// Returns message E, like GetTextH.
		/// </summary>
		public static string GetTextU()
		{
			string text = LocalizedStrings.Messages.GetMessageE();
			return text;
		}
	}
}
