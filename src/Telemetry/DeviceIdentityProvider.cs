/*
 * Collects device, network and app identifiers as static strings from several sources: Unity
 * SystemInfo, the iOS advertising identifier and device generation, the bundle id from BundleInfo,
 * fallback values from FallbackIdProvider, constants from AdText, and a local IP address resolved
 * through DNS. Many members return the same value under different names, so they can be used
 * interchangeably. The only shared state is one PlayerPrefs entry. FetchRemoteToken downloads a
 * JSON object and saves one field into it. The ResolveStoredHostAddress methods start that fetch,
 * then return the stored value if the key exists and the local IPv4 address otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.iOS;
using UnityEngine.Networking;

namespace Telemetry
{
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public class DeviceIdentityProvider
    {
        /// <summary>
        /// Returns Unity's per-device identifier unchanged; GetDeviceUniqueId02 to 07 and
        /// DeviceUniqueId return the same value.
        /// </summary>
        public static string GetDeviceUniqueId()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        /// <summary>
        /// Every GetFallbackId method, FallbackId, DeviceModel and its two aliases call the same
        /// FallbackIdProvider method, so they agree whenever that method returns a stable value.
        /// </summary>
        public static string GetFallbackId01()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        public static string ResolveHostAddress02()
        {
            // The default is assigned before the try block, so it survives both a DNS failure and
            // an address list with no IPv4 entry.
            string ipString = AdText.csC84bLb();
            try
            {
                // The host name is looked up through DNS. Any exception here or in the loop skips
                // straight to the log, keeping the default.
                var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                foreach (var ip in host.AddressList)
                {
                    // Only IPv4 is accepted, and the break keeps the first match rather than the
                    // last.
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ipString = ip.ToString();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is logged but not rethrown, so callers always receive a string.
                Logger.TdwfS5C0(AdText.ccd() + ex.Message);
            }
            return ipString;
        }

        /// <summary>
        /// Same lookup as ResolveHostAddress02 but starts from a different AdText default and log
        /// prefix; ResolveHostAddress09 matches this one exactly.
        /// </summary>
        public static string ResolveHostAddress03()
        {
            string ipString = AdText.ndm1WEv2();
            try
            {
                var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                foreach (var ip in host.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ipString = ip.ToString();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TdwfS5C0(AdText.RYAY_0af() + ex.Message);
            }
            return ipString;
        }

        /// <summary>
        /// idfa
        /// </summary>
        public static string AdvertisingId => Device.advertisingIdentifier;

        /// <summary>
        /// Returns a constant from AdText. GetStaticId02, 05, 08 and 09 return the same one, while
        /// GetStaticId03, 04, 06, 07 and StaticIdValue use a different AdText constant.
        /// </summary>
        public static string GetStaticId01()
        {
            return AdText.iG7zt2UE();
        }

        public static string GetStaticId02()
        {
            return AdText.iG7zt2UE();
        }

        public static string GetFallbackId02()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        /// <summary>
        /// 设备信息原始数据
        /// </summary>
        public static string BuildFullDeviceReport()
        {
            // Builds one string by alternating AdText labels with SystemInfo values in a fixed
            // order. Numeric and enum values are inserted through AdText format strings, each
            // given exactly one argument, so those formats may use only the {0} placeholder. A
            // reference to {1} or higher would throw FormatException here.
            return AdText.a74tfbpE()
                + SystemInfo.deviceModel + AdText.ctv()
                + SystemInfo.deviceName + AdText.SYJgkNDN()
                + string.Format(AdText.omtCYIqB(), SystemInfo.deviceType) + AdText.UwCKKKto()
                + SystemInfo.deviceUniqueIdentifier + AdText.ToOl3BOn()
                + string.Format(AdText.ZqdpkR9a(), SystemInfo.graphicsDeviceID) + AdText.OcYFCI60()
                + SystemInfo.graphicsDeviceName + AdText.NIbK37Pa()
                + string.Format(AdText.gYBf0ShR(), SystemInfo.graphicsDeviceType) + AdText.pYD2fmtV()
                + SystemInfo.graphicsDeviceVendor + AdText.NIbK37Pa()
                + string.Format(AdText.Hk3SBwtD(), SystemInfo.graphicsDeviceVendorID) + AdText.NERMrX5p()
                + SystemInfo.graphicsDeviceVersion + AdText.NIbK37Pa()
                + string.Format(AdText.iXS1tMtJ(), SystemInfo.graphicsMemorySize)
                + string.Format(AdText.QiJGcaLo(), SystemInfo.graphicsMultiThreaded)
                + string.Format(AdText.NzSHtQ9n(), SystemInfo.graphicsShaderLevel)
                + string.Format(AdText.zcSdJ2SD(), SystemInfo.maxTextureSize)
                + string.Format(AdText.ctw(), SystemInfo.npotSupport)
                + string.Format(AdText.hkKsOhO1(), SystemInfo.processorCount)
                + string.Format(AdText.ctx(), SystemInfo.processorFrequency)
                + AdText.ZF9AFMJ_()
                + SystemInfo.processorType + AdText.NIbK37Pa()
                + string.Format(AdText.TGPjRDce(), SystemInfo.systemMemorySize)
                + AdText.IfqYD7v9()
                + SystemInfo.operatingSystem + AdText.NIbK37Pa();
        }

        /// <summary>
        /// All three GetBundleId methods and BundleId return BundleInfo's value with no caching or
        /// case change.
        /// </summary>
        public static string GetBundleId01()
        {
            return BundleInfo.qxwna_FB();
        }

        public static string GetBundleId02()
        {
            return BundleInfo.qxwna_FB();
        }

        public static string GetAdvertisingId02()
        {
            return Device.advertisingIdentifier;
        }

        public static string GetFallbackId03()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        public static string GetBundleId03()
        {
            return BundleInfo.qxwna_FB();
        }

        /// <summary>
        /// Converts the iOS DeviceGeneration enum to its member name; DeviceGeneration and
        /// GetDeviceGeneration02 do the same.
        /// </summary>
        public static string GetDeviceGeneration01()
        {
            return Device.generation.ToString();
        }

        public static string FallbackId => FallbackIdProvider.aLA8G70x();

        public static string GetFallbackId04()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        public static string GetFallbackId05()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        /// <summary>
        /// Coroutine body with no return value: its only effect is writing the token into
        /// PlayerPrefs. Nothing is written when the request fails, the body does not parse into a
        /// dictionary, or the key is absent, so any earlier value is kept.
        /// </summary>
        private static IEnumerator FetchRemoteToken()
        {
            // The request URL comes from AdText.
            var tick_life_star_www = UnityWebRequest.Get(AdText.uerOvAPg());
            // Yielding the send operation suspends this enumerator until the request finishes,
            // provided whoever drives it honours the yielded operation.
            yield return tick_life_star_www.SendWebRequest();
            // Only a successful result is read; connection, protocol and HTTP errors all fall
            // through and leave the stored value alone.
            if (tick_life_star_www.result == UnityWebRequest.Result.Success)
            {
                var receivedData = tick_life_star_www.downloadHandler.text;
                // The body must be a flat JSON object whose values convert to strings. With
                // Newtonsoft.Json, an empty body gives null, which the next check handles, while
                // malformed JSON throws and ends the enumerator without storing anything.
                var data = JsonConvert.DeserializeObject<Dictionary<string, string>>(receivedData);

                if (data != null && data.TryGetValue(AdText.QvcRBZq3(), out var token))
                {
                    // The key written here is the same AdText key the ResolveStoredHostAddress
                    // methods check, and this write is what links them.
                    PlayerPrefs.SetString(AdText.XcjO9d4H(), token);
                }
            }
        }

        /// <summary>
        /// Prefers the remotely fetched token and falls back to the local IPv4 address from
        /// ResolveHostAddress02. ResolveStoredHostAddress02 and 03 are identical.
        /// </summary>
        public static string ResolveStoredHostAddress01()
        {
            // The fetch is handed to IEnumeratorTool. The check below reads whatever the key holds
            // at that moment, so a token saved by an earlier fetch can be returned here.
            IEnumeratorTool.Wbt6YsSs(FetchRemoteToken());
            string ID = ResolveHostAddress02();
            // HasKey is checked first, so the ID passed to GetString as its default only matters
            // if the key disappears between the two calls.
            if (PlayerPrefs.HasKey(AdText.XcjO9d4H()))
            {
                return PlayerPrefs.GetString(AdText.XcjO9d4H(), ID);
            }
            return ID;
        }

        public static string GetStaticId03()
        {
            return AdText.kSitsQO1();
        }

        public static string GetFallbackId06()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        /// <summary>
        /// Same IPv4 lookup as ResolveHostAddress02, with that method's default but a different
        /// AdText log prefix.
        /// </summary>
        public static string ResolveHostAddress08()
        {
            string ipString = AdText.csC84bLb();
            try
            {
                var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                foreach (var ip in host.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ipString = ip.ToString();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TdwfS5C0(AdText.cue() + ex.Message);
            }
            return ipString;
        }

        public static string ResolveHostAddress09()
        {
            string ipString = AdText.ndm1WEv2();
            try
            {
                var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                foreach (var ip in host.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ipString = ip.ToString();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TdwfS5C0(AdText.RYAY_0af() + ex.Message);
            }
            return ipString;
        }

        public static string StaticIdentifier => AdText.xwJK55zJ();

        /// <summary>
        /// True when the lower-cased bundle id differs from an AdText constant. For example,
        /// "Com.Sample.Game" becomes "com.sample.game" and is compared by exact string equality, so
        /// a match requires the constant itself to be lowercase. IsBundleIdMismatch03 uses the same
        /// constant.
        /// </summary>
        public static bool IsBundleIdMismatch01 => !BundleInfo.qxwna_FB().ToLower().Equals(AdText.LAgE7tgG());

        public static string GetAdvertisingId03()
        {
            return Device.advertisingIdentifier;
        }

        public static string GetDeviceUniqueId02()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        /// <summary>
        /// Same comparison as IsBundleIdMismatch01 but against a different AdText constant, so the
        /// two checks can disagree.
        /// </summary>
        public static bool IsBundleIdMismatch02()
        {
            return !BundleInfo.qxwna_FB().ToLower().Equals(AdText.y2S7nP50());
        }

        public static string GetFallbackId07()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        public static string GetFallbackId08()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        public static string GetStaticId04()
        {
            return AdText.kSitsQO1();
        }

        /// <summary>
        /// IPv4 lookup like ResolveHostAddress02, with its own AdText default and log prefix;
        /// ResolveHostAddress20, 21 and 26 are identical to this one.
        /// </summary>
        public static string ResolveHostAddress12()
        {
            string ipString = AdText.JcCleoWE();
            try
            {
                var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                foreach (var ip in host.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ipString = ip.ToString();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TdwfS5C0(AdText.Sjl3_cAq() + ex.Message);
            }
            return ipString;
        }

        public static string GetFallbackId09()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        public static string GetDeviceUniqueId03()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        public static string GetDeviceUniqueId04()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        /// <summary>
        /// 操作系统
        /// </summary>
        public static string GetOsName01()
        {
            // Splits the operating system string on an AdText separator; RemoveEmptyEntries drops
            // leading and repeated separators, so index 0 is the first non-empty piece.
            string[] splitOS = SystemInfo.operatingSystem.Split(new string[] { AdText.cub() }, StringSplitOptions.RemoveEmptyEntries);
            // This index requires the operating system string to contain at least one character
            // that is not part of the separator; otherwise the array is empty and indexing throws.
            return splitOS[0];
        }

        public static string GetStaticId05()
        {
            return AdText.iG7zt2UE();
        }

        public static string GetFallbackId10()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        public static string GetFallbackId11()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        public static string GetFallbackId12()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        public static string GetStaticId06()
        {
            return AdText.kSitsQO1();
        }

        public static string GetStaticId07()
        {
            return AdText.kSitsQO1();
        }

        public static string GetFallbackId13()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        public static string GetStaticId08()
        {
            return AdText.iG7zt2UE();
        }

        public static string GetAdvertisingId04()
        {
            return Device.advertisingIdentifier;
        }

        public static string GetFallbackId14()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        public static string BundleId => BundleInfo.qxwna_FB();

        /// <summary>
        /// Despite its name, returns the fallback id from FallbackIdProvider, not
        /// SystemInfo.deviceModel. SWDO5SpJ and DeviceDetail simply forward to it.
        /// </summary>
        public static string DeviceModel => FallbackIdProvider.aLA8G70x();
        public static string SWDO5SpJ => DeviceModel;
        public static string DeviceDetail => DeviceModel;

        public static bool IsBundleIdMismatch03()
        {
            return !BundleInfo.qxwna_FB().ToLower().Equals(AdText.LAgE7tgG());
        }

        public static string GetStaticId09()
        {
            return AdText.iG7zt2UE();
        }

        public static string GetFallbackId15()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        /// <summary>
        /// 操作系统
        /// </summary>
        public static string OsName
        {
            get
            {
                // Same first-piece rule as GetOsName01, but the separator comes from a different
                // AdText method, so the two can return different text.
                string[] splitOS = SystemInfo.operatingSystem.Split(new string[] { AdText.cbq() }, StringSplitOptions.RemoveEmptyEntries);
                return splitOS[0];
            }
        }

        public static string GetFallbackId16()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        public static string GetFallbackId17()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        public static string DeviceGeneration => Device.generation.ToString();

        public static string GetAdvertisingId05()
        {
            return Device.advertisingIdentifier;
        }

        public static string GetAdvertisingId06()
        {
            return Device.advertisingIdentifier;
        }

        public static string DeviceUniqueId => SystemInfo.deviceUniqueIdentifier;

        public static string StaticIdValue => AdText.kSitsQO1();

        public static string GetDeviceGeneration02()
        {
            return Device.generation.ToString();
        }

        public static string ResolveStoredHostAddress02()
        {
            IEnumeratorTool.Wbt6YsSs(FetchRemoteToken());
            string ID = ResolveHostAddress02();
            if (PlayerPrefs.HasKey(AdText.XcjO9d4H()))
            {
                return PlayerPrefs.GetString(AdText.XcjO9d4H(), ID);
            }
            return ID;
        }

        public static string GetFallbackId18()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        public static string GetFallbackId19()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        public static string ResolveHostAddress20()
        {
            string ipString = AdText.JcCleoWE();
            try
            {
                var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                foreach (var ip in host.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ipString = ip.ToString();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TdwfS5C0(AdText.Sjl3_cAq() + ex.Message);
            }
            return ipString;
        }

        public static string GetDeviceUniqueId05()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        public static string GetAdvertisingId07()
        {
            return Device.advertisingIdentifier;
        }

        public static string GetFallbackId20()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        public static string GetDeviceUniqueId06()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        public static string ResolveHostAddress21()
        {
            string ipString = AdText.JcCleoWE();
            try
            {
                var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                foreach (var ip in host.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ipString = ip.ToString();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TdwfS5C0(AdText.Sjl3_cAq() + ex.Message);
            }
            return ipString;
        }

        public static string GetFallbackId21()
        {
            return FallbackIdProvider.aLA8G70x();
        }

        public static string ResolveHostAddress23()
        {
            string ipString = AdText.csC84bLb();
            try
            {
                var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                foreach (var ip in host.AddressList)
                {
                    // InterNetworkV6 also matches link-local addresses, so the first listed IPv6
                    // address may be one of those.
                    if (ip.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        ipString = ip.ToString();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TdwfS5C0(AdText.cue() + ex.Message);
            }
            return ipString;
        }

        public static string GetDeviceUniqueId07()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        public static string ResolveStoredHostAddress03()
        {
            IEnumeratorTool.Wbt6YsSs(FetchRemoteToken());
            string ID = ResolveHostAddress02();
            if (PlayerPrefs.HasKey(AdText.XcjO9d4H()))
            {
                return PlayerPrefs.GetString(AdText.XcjO9d4H(), ID);
            }
            return ID;
        }

        public static string ResolveHostAddress26()
        {
            string ipString = AdText.JcCleoWE();
            try
            {
                var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
                foreach (var ip in host.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ipString = ip.ToString();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TdwfS5C0(AdText.Sjl3_cAq() + ex.Message);
            }
            return ipString;
        }
    }
}
