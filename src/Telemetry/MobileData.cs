/*
 * Supplies static device, platform, clock, locale, screen, network and identifier values, each
 * read on demand from Unity, the system clock, DNS or PlayerPrefs, with fallback strings taken
 * from Localization.EventKeys. The only state shared between calls is PlayerPrefs, addressed
 * through the four key fields and through keys fetched inline. The remark-pair and deviceID
 * readers only read it, while the stable-id, alternate-id and install-id methods and FetchConfig
 * may write it. Unity runs three load hooks after assemblies load, each calling ResolveStableId,
 * and WaitThenLoadStoredIdB reads the key FetchConfig writes. Many methods share identical bodies,
 * so a behaviour change has to be repeated in each of them.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Net;

using System.Net.Sockets;
using UnityEngine.Networking;
using Newtonsoft.Json;
using OPS.Obfuscator.Attribute;
namespace Telemetry
{
    // 手机相关数据
    [NotObfuscatedCause("Class: Because of compatibility component: Unity - Compatibility : Has RuntimeInitializeOnLoadMethodAttribute.")]
    [NotObfuscatedCause("Namespace: Because of compatibility component: Unity - Compatibility : Has RuntimeInitializeOnLoadMethodAttribute.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Class: Because of compatibility component: Unity - Compatibility : Has RuntimeInitializeOnLoadMethodAttribute.")]
    [NotObfuscatedCause("Namespace: Because of compatibility component: Unity - Compatibility : Has RuntimeInitializeOnLoadMethodAttribute.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class MobileData
    {
        //获得当前时间戳（用毫秒作时间戳，以示精确，东八时区）
        public static long UnixMillisUtcPlus8()
        {
            // Adds 28,800,000 ms (8 × 3,600 × 1,000) to the UTC Unix milliseconds, so the number
            // is shifted rather than carrying a zone: a UTC reading of 1,000 gives 28,801,000.
            // Anything comparing it with plain Unix values must subtract the same amount first.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 28800000;
            return timeStamp;
        }

        /// <summary>
        /// Reads Localization.EventKeys.RBnlnyC1 on every call with no caching. ChannelNameA and
        /// ChannelNameB make the same call, so all three always return equal strings.
        /// </summary>
        public static string PrimaryIdentifier()
        {
            return Localization.EventKeys.RBnlnyC1();
        }

        /// <summary>
        /// Calls Localization.EventKeys.ejKrIqk7 each time. DefaultValueA, DefaultValueW,
        /// DefaultValueQ and DefaultValueS use the same source, so they return the same string as
        /// this method.
        /// </summary>
        public static string SecondaryIdentifier()
        {
            return Localization.EventKeys.ejKrIqk7();
        }

        /// <summary>
        /// True only for the Android and iOS players. In the Unity editor Application.platform
        /// reports an editor value even when the build target is mobile, so every stable-id and
        /// alternate-id method takes its non-mobile branch there.
        /// </summary>
        public static bool IsMobilePlatform()
        {
            return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
        }

        public static string EpochMillisFromYear41()
        {
            // Counts milliseconds from 1 January of year 41, not from the Unix epoch. At any
            // instant it therefore exceeds UnixEpochMillis by the span from that date to 1 January
            // 1970. The subtraction ignores DateTimeKind, Convert.ToInt64 rounds the fractional
            // milliseconds to the nearest integer (ties to even), and the result is returned as
            // decimal text.
            string timeStampUTC = Convert.ToInt64((DateTime.UtcNow-new DateTime(0041,1,1,0,0,00,0)).TotalMilliseconds).ToString();
            return timeStampUTC;
        }

        /// <summary>
        /// Returns the stored pair under remarkKey and remarkVal, or else the defaults from
        /// oxgEZwMG and mPUqro7n. PrefPairOrDefaultC, E, K and L fall back to the same two strings.
        /// </summary>
        public static (string, string) PrefPairOrDefaultA()
        {
            // Both keys must exist. If only one is stored, its value is ignored and both defaults
            // come back. A key stored with an empty string counts as present, so the empty value
            // is returned as is.
            if (PlayerPrefs.HasKey(remarkKey) && PlayerPrefs.HasKey(remarkVal))
            {
                return (PlayerPrefs.GetString(remarkKey), PlayerPrefs.GetString(remarkVal));
            }

            return (Localization.EventKeys.oxgEZwMG(), Localization.EventKeys.mPUqro7n());
        }

        /// <summary>
        /// Reads the deviceID key and falls back to csC84bLb when it is absent. StoredIdOrDefaultF,
        /// I, K and N share that fallback. No method in this class sets the deviceID key; it is
        /// only read here.
        /// </summary>
        public static string StoredIdOrDefaultA()
        {
            // HasKey guards the read so that an absent key yields the EventKeys fallback instead
            // of the empty string GetString would give. A key that holds an empty value still
            // passes the check, and the method then returns empty.
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }

            return Localization.EventKeys.csC84bLb();
        }

        /// <summary>
        /// Reads SystemInfo.deviceUniqueIdentifier on each call. DeviceUniqueIdAlt,
        /// DeviceUniqueIdB, DeviceUniqueIdC and the CachedDeviceId property return the same Unity
        /// value, so all of them agree within a run.
        /// </summary>
        public static string DeviceUniqueId()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        public static long UnixMillisMinus90()
        {
            // Adding the negative literal subtracts 90 ms, placing the reported instant 90 ms in
            // the past: a clock reading of 5,000 gives 4,910. ToUnixTimeMilliseconds truncates any
            // sub-millisecond part before the shift.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + -90;
            return timeStamp;
        }

        public static string ExternalTokenA()
        {
            // Forwards to BundleInfo.qxwna_FB on each call without storing the result.
            // ExternalTokenB through ExternalTokenS, including the ExternalTokenG and
            // ExternalTokenJ properties, make the identical call.
            return BundleInfo.qxwna_FB();
        }

        /// <summary>
        /// Returns the identifier persisted under the A4ehG7Eg key. A stored value that is empty or
        /// equal to MmBOvfGi is treated as unusable. Off Android and iOS the method returns
        /// csC84bLb without touching PlayerPrefs. Its body matches ResolveStableId,
        /// ResolveStableIdAlt, ResolveStableIdBackup and ResolveStableIdFallback line for line, so
        /// all five read and write the same key.
        /// </summary>
        public static string LoadOrCreateStableId()
        {
            // The platform test comes first. On desktop players and in the editor no key is read
            // or written, and every call returns the same default string.
            if (!IsMobilePlatform())
            {
                return Localization.EventKeys.csC84bLb();
            }

            // Starting from csC84bLb means that when no key is stored, the value considered for
            // saving further down is that default.
            string lastMax = Localization.EventKeys.csC84bLb();
            string key = Localization.EventKeys.A4ehG7Eg();
            // A stored value is accepted and returned only if it is non-empty and differs from
            // MmBOvfGi. If it is rejected, the stored value, not the default, stays in lastMax and
            // flows on to the second test.
            if (PlayerPrefs.HasKey(key))
            {
                lastMax = PlayerPrefs.GetString(key);
                if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.MmBOvfGi()))
                {
                    return lastMax;
                }
            }

            string.IsNullOrEmpty(lastMax);
            // Repeats the acceptance test on whatever lastMax now holds. If the key was absent, it
            // holds csC84bLb, which is saved and returned when it passes. If the key held an empty
            // or MmBOvfGi value, the test fails, nothing is written, and that rejected value is
            // returned.
            if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.MmBOvfGi()))
            {
                // Unity keeps SetString values in memory until PlayerPrefs.Save or a normal
                // application quit writes them out. A crash before then loses the write, and the
                // next launch repeats the same path.
                PlayerPrefs.SetString(key, lastMax);
            }

            return lastMax;
        }

        //获得屏幕分辨率
        public static string ScreenResolutionTextA()
        {
            // Formats Screen.width and Screen.height into the template from zEre5LHK. The
            // arguments are width, width, height, so {0} and {1} both receive the width and {2}
            // the height: a 1080×2340 screen supplies 1080, 1080, 2340. A template that refers to
            // a placeholder above {2} makes string.Format throw FormatException.
            int width = Screen.width;
            int height = Screen.height;
            return string.Format(Localization.EventKeys.zEre5LHK(), width, width, height);
        }

        /// <summary>
        /// Follows the same read-validate-write shape as ResolveStableId, but on its own key from
        /// fpLiMdCJ. It returns dQzLaJ6U off mobile and starts from h9xlnppj. The read check
        /// compares against H0WAGhtn, while the save check compares against nd5gMTnH.
        /// LoadOrCreateAlternateIdC has an identical body.
        /// </summary>
        public static string LoadOrCreateAlternateIdA()
        {
            if (!IsMobilePlatform())
            {
                return Localization.EventKeys.dQzLaJ6U();
            }

            string lastMax = Localization.EventKeys.h9xlnppj();
            string key = Localization.EventKeys.fpLiMdCJ();
            // A stored value equal to H0WAGhtn is rejected here. It can still pass the later
            // nd5gMTnH test, in which case it is written back unchanged and returned. An empty
            // stored value fails both tests and is returned empty.
            if (PlayerPrefs.HasKey(key))
            {
                lastMax = PlayerPrefs.GetString(key);
                if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.H0WAGhtn()))
                {
                    return lastMax;
                }
            }

            string.IsNullOrEmpty(lastMax);
            // With no stored key, lastMax is h9xlnppj. It is saved under the key only if it is
            // non-empty and differs from nd5gMTnH, and it is returned in either case.
            if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.nd5gMTnH()))
            {
                PlayerPrefs.SetString(key, lastMax);
            }

            return lastMax;
        }

        /// <summary>
        /// Resolves the machine's own host name through DNS and returns the first IPv4 address in
        /// the resolver's order, or RancVUFD if none is found. The lookup runs synchronously on the
        /// calling thread, so the caller waits for it to finish. LocalIpAddressC and
        /// LocalIpAddressH have the same default and log prefix.
        /// </summary>
        public static string LocalIpAddress()
        {
            string IP4 = Localization.EventKeys.RancVUFD();
            try
            {
                foreach (IPAddress _IPAddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    // InterNetwork selects IPv4 entries only, and break keeps the first one found.
                    // A host that resolves only to IPv6 addresses leaves the default in place.
                    if (_IPAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        IP4 = _IPAddress.ToString();
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure of the host-name lookup, such as a SocketException, is logged
                // through Logger.TdwfS5C0 with the Sc7i2e1Z prefix and the exception message. The
                // default is then returned instead of the exception propagating.
                Logger.TdwfS5C0(Localization.EventKeys.Sc7i2e1Z() + e.Message);
            }
            return IP4;
        }

        public static bool IsStandalonePlatform()
        {
            // True when Application.platform has the numeric value 98 or is IPhonePlayer. The
            // Windows, macOS and Linux players are tested by IsDesktopPlatform, not by this
            // method.
            return Application.platform == (RuntimePlatform)98 || Application.platform == RuntimePlatform.IPhonePlayer;
        }

        /// <summary>
        /// Same lookup as StoredIdOrDefaultA, with F3wwRkVx as the fallback. StoredIdOrDefaultG, T,
        /// U and V share that fallback, so all five give the same result for a missing key.
        /// </summary>
        public static string StoredIdOrDefaultB()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys.F3wwRkVx();
                
        }

        [NotObfuscatedCause("Because of compatibility component: Unity - Compatibility : Has RuntimeInitializeOnLoadMethodAttribute.")]
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterAssembliesLoaded)]
        public static void BootstrapOnLoad()
        {
            // Unity invokes every static method that carries this attribute, so this method,
            // BootstrapDeviceId and Init all run after assemblies load, in an order Unity does not
            // fix. Each calls ResolveStableId and discards the id; only the possible PlayerPrefs
            // write has any effect.
            ResolveStableId();
        }

        public static string DeviceUniqueIdAlt()
        {
            // Same Unity value as DeviceUniqueId, read afresh on each call, so callers of either
            // accessor see identical results.
            return SystemInfo.deviceUniqueIdentifier;
        }

        [NotObfuscatedCause("Because of compatibility component: Unity - Compatibility : Has RuntimeInitializeOnLoadMethodAttribute.")]
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterAssembliesLoaded)]
        public static void BootstrapDeviceId()
        {
            // Second load hook calling ResolveStableId. Once an earlier hook has stored an
            // acceptable value, this call takes the early return from the stored key and writes
            // nothing.
            ResolveStableId();
        }

        /// <summary>
        /// An expression-bodied getter that reads SystemInfo.deviceUniqueIdentifier on every
        /// access. No field keeps the value between calls.
        /// </summary>
        public static string CachedDeviceId => SystemInfo.deviceUniqueIdentifier;

        public static long UnixMillisPlus71()
        {
            // Shifts the current Unix milliseconds 71 ms into the future: a reading of 5,000 gives
            // 5,071. The addition happens after ToUnixTimeMilliseconds has truncated the
            // sub-millisecond part.
            long timeStampUTC = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 71;
            return timeStampUTC;
        }

        public static string DefaultTagA()
        {
            // Returns the mqKC1JWo string on each call. DefaultTagB, DefaultTagC, DefaultTagD and
            // DefaultTagE make the same call.
            return Localization.EventKeys.mqKC1JWo();
        }

        /// <summary>
        /// These static readonly keys are filled from Localization.EventKeys when the type
        /// initializes, before any static member reads them. installIdKey is the PlayerPrefs key
        /// used by both GetOrCreateInstallId methods, so they share one stored GUID.
        /// </summary>
        private static readonly string installIdKey = Localization.EventKeys.YYx3tiM_();
        /// <summary>
        /// remarkKey and remarkVal name the two PlayerPrefs entries that every PrefPairOrDefault
        /// method reads. The stored pair is used only when both entries exist.
        /// </summary>
        private static readonly string remarkKey = Localization.EventKeys.vrOyrJ5a();
        private static readonly string remarkVal = Localization.EventKeys.sFackmrO();
        /// <summary>
        /// deviceID is the PlayerPrefs key read by every StoredIdOrDefault method. Those methods
        /// differ only in the fallback string they return when the key is missing.
        /// </summary>
        private static readonly string deviceID = Localization.EventKeys.gy8YO5BJ();

        /// <summary>
        /// Returns the count as decimal text, not a long. Convert.ToInt64 rounds the double
        /// TotalMilliseconds to the nearest whole number, so 1,234.6 ms becomes 1235.
        /// ToUnixTimeMilliseconds in the long-returning methods would truncate the same span to
        /// 1234.
        /// </summary>
        public static string EpochMillisFromYearNeg40()
        {
            // Milliseconds since the Unix epoch, as in UnixEpochMillis.
            string timeStampUTC = Convert.ToInt64((DateTime.UtcNow-new DateTime(1970,1,1,0,0,00,0)).TotalMilliseconds).ToString();
            return timeStampUTC;
        }

        /// <summary>
        /// This is the method the three load hooks call. It returns the A4ehG7Eg value when that
        /// value is non-empty and differs from MmBOvfGi. With no stored key, it saves csC84bLb if
        /// that default passes the same test. Off mobile it returns csC84bLb without touching
        /// PlayerPrefs.
        /// </summary>
        public static string ResolveStableId()
        {
            if (!IsMobilePlatform())
            {
                return Localization.EventKeys.csC84bLb();
            }

            string lastMax = Localization.EventKeys.csC84bLb();
            string key = Localization.EventKeys.A4ehG7Eg();
            // HasKey is checked before GetString, so an absent key leaves lastMax at the default.
            // A present key replaces the default even if its value is then rejected.
            if (PlayerPrefs.HasKey(key))
            {
                lastMax = PlayerPrefs.GetString(key);
                if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.MmBOvfGi()))
                {
                    return lastMax;
                }
            }

            string.IsNullOrEmpty(lastMax);
            // Passes only when the key was missing and the default itself is acceptable. In that
            // case the default is persisted, so later calls, including the other load hooks, take
            // the early return above.
            if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.MmBOvfGi()))
            {
                PlayerPrefs.SetString(key, lastMax);
            }

            // The result is one of three things, depending on the branch taken: the accepted
            // stored value, the newly persisted default, or a stored value that failed the test.
            return lastMax;
        }

        /// <summary>
        /// Uses the same first-IPv4 lookup as LocalIpAddress, with csC84bLb as the default and ccd
        /// as the log prefix. Both WaitThenLoadStoredId methods use its result as their fallback,
        /// so each of their calls performs a DNS lookup.
        /// </summary>
        public static string LocalIpv4Fallback()
        {
            string IP4 =Localization.EventKeys.csC84bLb();
            try
            {
                // Dns.GetHostEntry blocks until the resolver answers or fails, and the loop then
                // scans the returned addresses in order.
                foreach (IPAddress _IPAddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    if (_IPAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        IP4 = _IPAddress.ToString();
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from name resolution are logged and swallowed, so callers receive
                // csC84bLb rather than an error.
                Logger.TdwfS5C0(Localization.EventKeys.ccd() + e.Message);
            }
            return IP4;
        }

        /// <summary>
        /// _2oimMzf is the fallback here and in StoredIdOrDefaultD, L, P and Q. A stored value
        /// under deviceID always wins, even if it is empty.
        /// </summary>
        public static string StoredIdOrDefaultC()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys._2oimMzf();
        }

        /// <summary>
        /// Returns the same ejKrIqk7 string as SecondaryIdentifier, fetched anew on each call.
        /// </summary>
        public static string DefaultValueA()
        {
            return Localization.EventKeys.ejKrIqk7();
        }

        /// <summary>
        /// The year in the name plays no part. The value is plain Unix-epoch milliseconds rounded
        /// by Convert.ToInt64, returned as text.
        /// </summary>
        public static string EpochMillisFromYearNeg15()
        {
            // Milliseconds since the Unix epoch, as in UnixEpochMillis.
            string timeStampUTC = Convert.ToInt64((DateTime.UtcNow-new DateTime(1970,1,1,0,0,00,0)).TotalMilliseconds).ToString();
            return timeStampUTC;
        }

        /// <summary>
        /// Returns the constant 0 on every call. ZeroValueB through ZeroValueF return the same
        /// value.
        /// </summary>
        public static int ZeroValueA()
        {
            return 0;
        }

        /// <summary>
        /// Returns _bndJ9fg. DefaultNameD, DefaultNameF, DefaultNameH and DefaultNameK use the same
        /// source.
        /// </summary>
        public static string DefaultNameA()
        {
            return Localization.EventKeys._bndJ9fg();
        }

        /// <summary>
        /// Returns Y_5jMc05 on each call. SecondaryNameB makes the same call.
        /// </summary>
        public static string SecondaryName()
        {
            return Localization.EventKeys.Y_5jMc05();
        }

        /// <summary>
        /// Identical forwarding call to ExternalTokenA, with no caching.
        /// </summary>
        public static string ExternalTokenB()
        {
            return BundleInfo.qxwna_FB();
        }

        [NotObfuscatedCause("Because of compatibility component: Unity - Compatibility : Has RuntimeInitializeOnLoadMethodAttribute.")]
        [NotObfuscatedCause("Because of compatibility component: Unity - Compatibility : Has RuntimeInitializeOnLoadMethodAttribute.")]
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterAssembliesLoaded)]
        public static void Init()
        {
            // Third load hook. Like the other two, it discards ResolveStableId's return value and
            // runs only for the PlayerPrefs side effect.
            ResolveStableId();
        }

        public static long UnixMillisPlus35()
        {
            // Shifts the current Unix milliseconds 35 ms forward: 5,000 becomes 5,035.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 35;
            return timeStamp;
        }

        /// <summary>
        /// Shares the _2oimMzf fallback with StoredIdOrDefaultC. A stored deviceID value takes
        /// precedence.
        /// </summary>
        public static string StoredIdOrDefaultD()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys._2oimMzf();
        }

        public static string DefaultValueB()
        {
            // Returns eHUJjcZh. DefaultValueD and DefaultValueR make the same call.
            return Localization.EventKeys.eHUJjcZh();
        }

        public static bool IsOtherPlatformA()
        {
            // True on iOS, or when the integer value of Application.platform equals -66. The
            // comparison is made on the cast int, not against a named enum member.
            return (int)Application.platform == -66 || Application.platform == RuntimePlatform.IPhonePlayer;
        }

        public static bool IsOtherPlatformB()
        {
            // True on iOS, or when Application.platform equals the enum value 33 produced by the
            // cast.
            return Application.platform == (RuntimePlatform)33 || Application.platform == RuntimePlatform.IPhonePlayer;
        }

        public static string DefaultValueW()
        {
            // Returns the ejKrIqk7 string, the same as SecondaryIdentifier and DefaultValueA.
            return Localization.EventKeys.ejKrIqk7();
        }

        //获得屏幕分辨率
        public static string ScreenResolutionTextB()
        {
            // Uses the cbp template instead of zEre5LHK, with the same width, width, height
            // argument order. ScreenResolutionTextF is identical to this method, so these two
            // change together.
            int width = Screen.width;
            int height = Screen.height;
            return string.Format(Localization.EventKeys.cbp(), width, width, height);
        }

        public static string DefaultIdentifierA()
        {
            // Returns csC84bLb, the same string the stable-id methods use as their default and
            // off-mobile result. DefaultIdentifierB through DefaultIdentifierI return it too.
            return Localization.EventKeys.csC84bLb();
        }

        public static string DefaultValueC()
        {
            // Returns Sel5n7Y4. DefaultValueF, DefaultValueO and DefaultValueP share this source.
            return Localization.EventKeys.Sel5n7Y4();
        }

        public static string DefaultValueD()
        {
            // Same eHUJjcZh call as DefaultValueB.
            return Localization.EventKeys.eHUJjcZh();
        }

        public static long UnixSecondsPlus4()
        {
            // Works in whole seconds, not milliseconds, and subtracts 4: a reading of 1,000 s
            // gives 996. ToUnixTimeSeconds drops any fraction of a second before the shift.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + -4;
            return timeStamp;
        }

        /// <summary>
        /// Plain Unix-epoch milliseconds as text; the year in the name is not used in the
        /// calculation.
        /// </summary>
        public static string EpochMillisFromYearNeg51()
        {
            // Milliseconds since the Unix epoch, as in UnixEpochMillis.
            string timeStampUTC = Convert.ToInt64((DateTime.UtcNow-new DateTime(1970,1,1,0,0,00,0)).TotalMilliseconds).ToString();
            return timeStampUTC;
        }

        public static string DefaultNameB()
        {
            // Returns OJPGPXzs. DefaultNameG, DefaultNameI and DefaultNameJ make the same call.
            return Localization.EventKeys.OJPGPXzs();
        }

        public static long UnixMillisPlus63()
        {
            // Shifts the current Unix milliseconds 63 ms forward: 5,000 becomes 5,063.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 63;
            return timeStamp;
        }

        /// <summary>
        /// nEe7OA1H is the fallback for a missing deviceID key here and in StoredIdOrDefaultO and
        /// S.
        /// </summary>
        public static string StoredIdOrDefaultE()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys.nEe7OA1H();
        }

        /// <summary>
        /// Same lookup as LocalIpAddress, with ktKTbbVT as the default and u7XXL1Cl as the log
        /// prefix. LocalIpAddressF, G, K and L match it exactly.
        /// </summary>
        public static string LocalIpAddressB()
        {
            string IP4 = Localization.EventKeys.ktKTbbVT();
            try
            {
                foreach (IPAddress _IPAddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    if (_IPAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        IP4 = _IPAddress.ToString();
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.TdwfS5C0(Localization.EventKeys.u7XXL1Cl() + e.Message);
            }
            return IP4;
        }

        public static string DefaultValueE()
        {
            // Returns ehS3D9UY; no other method in the class uses this source.
            return Localization.EventKeys.ehS3D9UY();
        }

        /// <summary>
        /// Passes the FetchConfig iterator to IEnumeratorTool.Wbt6YsSs, then computes a fallback
        /// and reads PlayerPrefs. Whether the fetch has finished before the read depends on how
        /// that helper drives the iterator. The existence check uses the OjfDgxoX key, but the
        /// value is read from dPmyK_Pa.
        /// </summary>
        public static string WaitThenLoadStoredIdA()
        {
            IEnumeratorTool.Wbt6YsSs(FetchConfig());
            // LocalIpv4Fallback performs a blocking DNS lookup on every call, even when a stored
            // value ends up being returned.
            string defaultID = LocalIpv4Fallback();
            if (PlayerPrefs.HasKey(Localization.EventKeys.OjfDgxoX()))
            {
                // GetString returns its second argument when the dPmyK_Pa key is absent. So
                // defaultID comes back both when the checked key is missing and when the read key
                // is missing.
                return PlayerPrefs.GetString(Localization.EventKeys.dPmyK_Pa(), defaultID);
            }
            else
            {
                return defaultID;
            }
        }

        /// <summary>
        /// A third variant of the read-validate-write pattern, on the Xf3IijJh key. It returns
        /// abs8uIhL off mobile and starts from ixBu7M44. The read check rejects RYSv2weP, and the
        /// save check rejects ccc. LoadOrCreateAlternateIdD has an identical body.
        /// </summary>
        public static string LoadOrCreateAlternateIdB()
        {
            if (!IsMobilePlatform())
            {
                return Localization.EventKeys.abs8uIhL();
            }


            string lastMax = Localization.EventKeys.ixBu7M44();
            string key = Localization.EventKeys.Xf3IijJh();
            // A stored value that fails the RYSv2weP test stays in lastMax. It is then checked
            // against ccc and written back unchanged if it passes.
            if (PlayerPrefs.HasKey(key))
            {
                lastMax = PlayerPrefs.GetString(key);
                if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.RYSv2weP()))
                {
                    return lastMax;
                }
            }

            string.IsNullOrEmpty(lastMax);
            // Only a non-empty value unequal to ccc is written. With no stored key, that value is
            // the ixBu7M44 default.
            if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.ccc()))
            {
                PlayerPrefs.SetString(key, lastMax);
            }

            return lastMax;
        }

        /// <summary>
        /// Same Unix-epoch millisecond text as UnixEpochMillis; the extra blank line before the
        /// closing brace has no effect.
        /// </summary>
        public static string EpochMillisFromYearNeg51B()
        {
            // Milliseconds since the Unix epoch, as in UnixEpochMillis.
            string timeStampUTC = Convert.ToInt64((DateTime.UtcNow-new DateTime(1970,1,1,0,0,00,0)).TotalMilliseconds).ToString();
            return timeStampUTC;

        }

        /// <summary>
        /// True only for the Windows, macOS and Linux standalone players. Editor platforms report
        /// their own enum values and return false.
        /// </summary>
        public static bool IsDesktopPlatform()
        {
            return Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.LinuxPlayer;
        }

        public static string DefaultLabelA()
        {
            // Returns cbt. DefaultLabelB makes the same call.
            return Localization.EventKeys.cbt();
        }

        public static string DefaultValueG()
        {
            // Returns MPhbwZ7l. DefaultValueI, DefaultValueK and DefaultValueM share this source.
            return Localization.EventKeys.MPhbwZ7l();
        }

        //获得屏幕分辨率
        public static string ScreenResolutionTextC()
        {
            // Same zEre5LHK template and width, width, height argument order as
            // ScreenResolutionTextA.
            int width = Screen.width;
            int height = Screen.height;
            return string.Format(Localization.EventKeys.zEre5LHK(), width, width, height);
        }

        /// <summary>
        /// Unix-epoch milliseconds as text, rounded by Convert.ToInt64; the year in the name does
        /// not enter the calculation.
        /// </summary>
        public static string EpochMillisFromYearNeg56()
        {
            // Milliseconds since the Unix epoch, as in UnixEpochMillis.
            string timeStampUTC = Convert.ToInt64((DateTime.UtcNow-new DateTime(1970,1,1,0,0,00,0)).TotalMilliseconds).ToString();
            return timeStampUTC;
        }

        /// <summary>
        /// Falls back to csC84bLb, like StoredIdOrDefaultA, I, K and N.
        /// </summary>
        public static string StoredIdOrDefaultF()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys.csC84bLb();
        }

        //获得屏幕分辨率
        public static string ScreenResolutionTextD()
        {
            // Same template and argument order as ScreenResolutionTextA, so a 1080×2340 screen
            // again supplies 1080, 1080, 2340.
            int width = Screen.width;
            int height = Screen.height;
            return string.Format(Localization.EventKeys.zEre5LHK(), width, width, height);
        }

        /// <summary>
        /// Constant 0, the same as ZeroValueA.
        /// </summary>
        public static int ZeroValueB()
        {
            return 0;
        }

        public static (string, string) PrefPairOrDefaultB()
        {
            if (PlayerPrefs.HasKey(remarkKey) && PlayerPrefs.HasKey(remarkVal))
            {
                return (PlayerPrefs.GetString(remarkKey), PlayerPrefs.GetString(remarkVal));
            }

            return (Localization.EventKeys.djSinCrf(), Localization.EventKeys.fH44KnlV());
        }

        /// <summary>
        /// Same RBnlnyC1 call as PrimaryIdentifier.
        /// </summary>
        public static string ChannelNameA()
        {
            return Localization.EventKeys.RBnlnyC1();
        }

        /// <summary>
        /// Identical to PrefPairOrDefaultA, including the oxgEZwMG and mPUqro7n defaults.
        /// </summary>
        public static (string, string) PrefPairOrDefaultC()
        {
            if (PlayerPrefs.HasKey(remarkKey) && PlayerPrefs.HasKey(remarkVal))
            {
                return (PlayerPrefs.GetString(remarkKey), PlayerPrefs.GetString(remarkVal));
            }

            return (Localization.EventKeys.oxgEZwMG(), Localization.EventKeys.mPUqro7n());
        }

        /// <summary>
        /// Same mqKC1JWo call as DefaultTagA.
        /// </summary>
        public static string DefaultTagB()
        {
            return Localization.EventKeys.mqKC1JWo();
        }

        /// <summary>
        /// Same Sel5n7Y4 call as DefaultValueC.
        /// </summary>
        public static string DefaultValueF()
        {
            return Localization.EventKeys.Sel5n7Y4();
        }

        //获得系统语言
        public static string LanguageCodeA()
        {//获得系统语言
            // Maps Unity's detected system language to a code string from Localization.EventKeys.
            // xUM9plC7 is the result for any language the switch does not list. Chinese and
            // ChineseSimplified share one branch, so both give ccq. LanguageCodeB, E, F and K map
            // every case to the same strings as this method.
            String language = Localization.EventKeys.xUM9plC7();
            SystemLanguage systemLanguage = Application.systemLanguage;
            switch (systemLanguage)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    language = Localization.EventKeys.ccq();
                    break;
                case SystemLanguage.ChineseTraditional:
                    language = Localization.EventKeys.ccr();
                    break;
                case SystemLanguage.Japanese:
                    language = Localization.EventKeys.iPfoK51C();
                    break;
                case SystemLanguage.Korean:
                    language = Localization.EventKeys.i_Z9wJNW();
                    break;
                case SystemLanguage.Thai:
                    language = Localization.EventKeys.yOB3l58T();
                    break;
                case SystemLanguage.Vietnamese:
                    language = Localization.EventKeys.YPOrccnx();
                    break;
                case SystemLanguage.Indonesian:
                    language = Localization.EventKeys.AJtGLLdW();
                    break;
                case SystemLanguage.Hindi:
                    language = Localization.EventKeys.G6DXlfNc();
                    break;
                case SystemLanguage.English:
                    language = Localization.EventKeys.YCTNWS5H();
                    break;
                case SystemLanguage.French:
                    language = Localization.EventKeys.KkzBDhS1();
                    break;
                case SystemLanguage.German:
                    language = Localization.EventKeys.xtNktWIP();
                    break;
                case SystemLanguage.Italian:
                    language = Localization.EventKeys.hoJ2ddku();
                    break;
                case SystemLanguage.Spanish:
                    language = Localization.EventKeys.perDgT1S();
                    break;
                case SystemLanguage.Portuguese:
                    language = Localization.EventKeys.Y3jzJrfi();
                    break;
                case SystemLanguage.Russian:
                    language = Localization.EventKeys.Txn9vbKH();
                    break;
                case SystemLanguage.Dutch:
                    language = Localization.EventKeys.foH3hDz1();
                    break;
                case SystemLanguage.Swedish:
                    language = Localization.EventKeys.ccs();
                    break;
                case SystemLanguage.Norwegian:
                    language = Localization.EventKeys.Yp3nZaL3();
                    break;
                case SystemLanguage.Danish:
                    language = Localization.EventKeys.NAa6GZh1();
                    break;
                case SystemLanguage.Finnish:
                    language = Localization.EventKeys.cct();
                    break;
                case SystemLanguage.Polish:
                    language = Localization.EventKeys.sz80hilU();
                    break;
                case SystemLanguage.Hungarian:
                    language = Localization.EventKeys.OM0dRSAs();
                    break;
                case SystemLanguage.Czech:
                    language = Localization.EventKeys.ccu();
                    break;
                case SystemLanguage.Slovak:
                    language = Localization.EventKeys.e8NA_kc9();
                    break;
                case SystemLanguage.Romanian:
                    language = Localization.EventKeys.ccv();
                    break;
                case SystemLanguage.Ukrainian:
                    language = Localization.EventKeys.ADM6XsJT();
                    break;
                case SystemLanguage.Bulgarian:
                    language = Localization.EventKeys.qanv2CCG();
                    break;
                case SystemLanguage.SerboCroatian:
                    language = Localization.EventKeys.fx8YOS7j();
                    break;
                case SystemLanguage.Slovenian:
                    language = Localization.EventKeys.ccw();
                    break;
                case SystemLanguage.Greek:
                    language = Localization.EventKeys.GF6b4Y_O();
                    break;
                case SystemLanguage.Arabic:
                    language = Localization.EventKeys.ccx();
                    break;
                case SystemLanguage.Hebrew:
                    language = Localization.EventKeys.GAC25tm8();
                    break;
                case SystemLanguage.Turkish:
                    language = Localization.EventKeys.J3dfn42T();
                    break;
                case SystemLanguage.Afrikaans:
                    language = Localization.EventKeys.YmmOHmsZ();
                    break;
                case SystemLanguage.Estonian:
                    language = Localization.EventKeys.zZH06DmT();
                    break;
                case SystemLanguage.Latvian:
                    language = Localization.EventKeys.ccy();
                    break;
                case SystemLanguage.Lithuanian:
                    language = Localization.EventKeys.vrrdUJS2();
                    break;
                // Unknown is the only case that consults .NET. The current culture's two-letter
                // ISO code is lower-cased, so this branch can return codes outside the listed set;
                // the invariant culture yields iv.
                case SystemLanguage.Unknown:
                    try
                    {
                        language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();
                    }
                    catch
                    {
                        // Any exception while reading the culture falls back to yTIB2pTY instead
                        // of propagating to the caller.
                        language = Localization.EventKeys.yTIB2pTY();
                    }

                    break;
                case SystemLanguage.Basque:
                    language = Localization.EventKeys.rDs2X29a();
                    break;
                case SystemLanguage.Catalan:
                    language = Localization.EventKeys._5TmYE6V();
                    break;
                // SystemLanguage values the switch does not list, such as Icelandic, Faroese or
                // Belarusian, land here and get the same xUM9plC7 string as the initial value.
                default:
                    language = Localization.EventKeys.xUM9plC7();
                    break;
            }

            // Every branch assigns language, so the initial value only matters as documentation of
            // the default, which the default case sets again.
            return language;
        } 
        public static string LanguageCodeB()
        {//获得系统语言
            // Same mapping, default and Unknown fallback as LanguageCodeA, case for case.
            String language = Localization.EventKeys.xUM9plC7();
            SystemLanguage systemLanguage = Application.systemLanguage;
            switch (systemLanguage)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    language = Localization.EventKeys.ccq();
                    break;
                case SystemLanguage.ChineseTraditional:
                    language = Localization.EventKeys.ccr();
                    break;
                case SystemLanguage.Japanese:
                    language = Localization.EventKeys.iPfoK51C();
                    break;
                case SystemLanguage.Korean:
                    language = Localization.EventKeys.i_Z9wJNW();
                    break;
                case SystemLanguage.Thai:
                    language = Localization.EventKeys.yOB3l58T();
                    break;
                case SystemLanguage.Vietnamese:
                    language = Localization.EventKeys.YPOrccnx();
                    break;
                case SystemLanguage.Indonesian:
                    language = Localization.EventKeys.AJtGLLdW();
                    break;
                case SystemLanguage.Hindi:
                    language = Localization.EventKeys.G6DXlfNc();
                    break;
                case SystemLanguage.English:
                    language = Localization.EventKeys.YCTNWS5H();
                    break;
                case SystemLanguage.French:
                    language = Localization.EventKeys.KkzBDhS1();
                    break;
                case SystemLanguage.German:
                    language = Localization.EventKeys.xtNktWIP();
                    break;
                case SystemLanguage.Italian:
                    language = Localization.EventKeys.hoJ2ddku();
                    break;
                case SystemLanguage.Spanish:
                    language = Localization.EventKeys.perDgT1S();
                    break;
                case SystemLanguage.Portuguese:
                    language = Localization.EventKeys.Y3jzJrfi();
                    break;
                case SystemLanguage.Russian:
                    language = Localization.EventKeys.Txn9vbKH();
                    break;
                case SystemLanguage.Dutch:
                    language = Localization.EventKeys.foH3hDz1();
                    break;
                case SystemLanguage.Swedish:
                    language = Localization.EventKeys.ccs();
                    break;
                case SystemLanguage.Norwegian:
                    language = Localization.EventKeys.Yp3nZaL3();
                    break;
                case SystemLanguage.Danish:
                    language = Localization.EventKeys.NAa6GZh1();
                    break;
                case SystemLanguage.Finnish:
                    language = Localization.EventKeys.cct();
                    break;
                case SystemLanguage.Polish:
                    language = Localization.EventKeys.sz80hilU();
                    break;
                case SystemLanguage.Hungarian:
                    language = Localization.EventKeys.OM0dRSAs();
                    break;
                case SystemLanguage.Czech:
                    language = Localization.EventKeys.ccu();
                    break;
                case SystemLanguage.Slovak:
                    language = Localization.EventKeys.e8NA_kc9();
                    break;
                case SystemLanguage.Romanian:
                    language = Localization.EventKeys.ccv();
                    break;
                case SystemLanguage.Ukrainian:
                    language = Localization.EventKeys.ADM6XsJT();
                    break;
                case SystemLanguage.Bulgarian:
                    language = Localization.EventKeys.qanv2CCG();
                    break;
                case SystemLanguage.SerboCroatian:
                    language = Localization.EventKeys.fx8YOS7j();
                    break;
                case SystemLanguage.Slovenian:
                    language = Localization.EventKeys.ccw();
                    break;
                case SystemLanguage.Greek:
                    language = Localization.EventKeys.GF6b4Y_O();
                    break;
                case SystemLanguage.Arabic:
                    language = Localization.EventKeys.ccx();
                    break;
                case SystemLanguage.Hebrew:
                    language = Localization.EventKeys.GAC25tm8();
                    break;
                case SystemLanguage.Turkish:
                    language = Localization.EventKeys.J3dfn42T();
                    break;
                case SystemLanguage.Afrikaans:
                    language = Localization.EventKeys.YmmOHmsZ();
                    break;
                case SystemLanguage.Estonian:
                    language = Localization.EventKeys.zZH06DmT();
                    break;
                case SystemLanguage.Latvian:
                    language = Localization.EventKeys.ccy();
                    break;
                case SystemLanguage.Lithuanian:
                    language = Localization.EventKeys.vrrdUJS2();
                    break;
                case SystemLanguage.Unknown:
                    try
                    {
                        // The culture lookup here is the only source of codes outside the fixed
                        // EventKeys set, just as in LanguageCodeA.
                        language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();
                    }
                    catch
                    {
                        language = Localization.EventKeys.yTIB2pTY();
                    }

                    break;
                case SystemLanguage.Basque:
                    language = Localization.EventKeys.rDs2X29a();
                    break;
                case SystemLanguage.Catalan:
                    language = Localization.EventKeys._5TmYE6V();
                    break;
                default:
                    // Unlisted languages get xUM9plC7, the same string the method starts with.
                    language = Localization.EventKeys.xUM9plC7();
                    break;
            }

            return language;
        }

        /// <summary>
        /// Constant 0, the same as the other ZeroValue methods.
        /// </summary>
        public static int ZeroValueC()
        {
            return 0;
        }

        /// <summary>
        /// Returns cbs. DefaultNameE makes the same call.
        /// </summary>
        public static string DefaultNameC()
        {
            return Localization.EventKeys.cbs();
        }

        //获得系统语言
        public static string LanguageCodeC()
        {//获得系统语言
            String language = Localization.EventKeys.KyRkKB8G();
            SystemLanguage systemLanguage = Application.systemLanguage;
            switch (systemLanguage)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    language = Localization.EventKeys.VJV2Duow();
                    break;
                case SystemLanguage.ChineseTraditional:
                    language = Localization.EventKeys.AyC6D7a9();
                    break;
                case SystemLanguage.Japanese:
                    language = Localization.EventKeys.wpbOfQvF();
                    break;
                case SystemLanguage.Korean:
                    language = Localization.EventKeys.Heq5giis();
                    break;
                case SystemLanguage.Thai:
                    language = Localization.EventKeys.cbu();
                    break;
                case SystemLanguage.Vietnamese:
                    language = Localization.EventKeys.Pw78qlvv();
                    break;
                case SystemLanguage.Indonesian:
                    language = Localization.EventKeys.RXYog2wz();
                    break;
                case SystemLanguage.Hindi:
                    language = Localization.EventKeys.S_keql6N();
                    break;
                case SystemLanguage.English:
                    language = Localization.EventKeys.KyRkKB8G();
                    break;
                case SystemLanguage.French:
                    language = Localization.EventKeys.PA5pAqo1();
                    break;
                case SystemLanguage.German:
                    language = Localization.EventKeys.cbv();
                    break;
                case SystemLanguage.Italian:
                    language = Localization.EventKeys.cbw();
                    break;
                case SystemLanguage.Spanish:
                    language = Localization.EventKeys.qfefLlV7();
                    break;
                case SystemLanguage.Portuguese:
                    language = Localization.EventKeys.caCvdLdU();
                    break;
                case SystemLanguage.Russian:
                    language = Localization.EventKeys.Lc6_8Nus();
                    break;
                case SystemLanguage.Dutch:
                    language = Localization.EventKeys.Gk1UcVlW();
                    break;
                case SystemLanguage.Swedish:
                    language = Localization.EventKeys.RBWW_Ccj();
                    break;
                case SystemLanguage.Norwegian:
                    language = Localization.EventKeys.xdSxQ7HN();
                    break;
                case SystemLanguage.Danish:
                    language = Localization.EventKeys.MvPKVjdb();
                    break;
                case SystemLanguage.Finnish:
                    language = Localization.EventKeys.JdvOoUDi();
                    break;
                case SystemLanguage.Polish:
                    language = Localization.EventKeys.tbHOzXRh();
                    break;
                case SystemLanguage.Hungarian:
                    language = Localization.EventKeys.Lu1fvNyi();
                    break;
                case SystemLanguage.Czech:
                    language = Localization.EventKeys._kvT3dHO();
                    break;
                case SystemLanguage.Slovak:
                    language = Localization.EventKeys.cbx();
                    break;
                case SystemLanguage.Romanian:
                    language = Localization.EventKeys.POvuVJYX();
                    break;
                case SystemLanguage.Ukrainian:
                    language = Localization.EventKeys.es8mpbhY();
                    break;
                case SystemLanguage.Bulgarian:
                    language = Localization.EventKeys.cby();
                    break;
                case SystemLanguage.SerboCroatian:
                    language = Localization.EventKeys.ruQNn1N1();
                    break;
                case SystemLanguage.Slovenian:
                    language = Localization.EventKeys.c1sEBmy5();
                    break;
                case SystemLanguage.Greek:
                    language = Localization.EventKeys.hWdG0not();
                    break;
                case SystemLanguage.Arabic:
                    language = Localization.EventKeys.J9gJdl_t();
                    break;
                case SystemLanguage.Hebrew:
                    language = Localization.EventKeys.cbz();
                    break;
                case SystemLanguage.Turkish:
                    language = Localization.EventKeys.cca();
                    break;
                case SystemLanguage.Afrikaans:
                    language = Localization.EventKeys.OUsvatBG();
                    break;
                case SystemLanguage.Estonian:
                    language = Localization.EventKeys.pkcth65X();
                    break;
                case SystemLanguage.Latvian:
                    language = Localization.EventKeys.JVXmsHA0();
                    break;
                case SystemLanguage.Lithuanian:
                    language = Localization.EventKeys.ccb();
                    break;
                case SystemLanguage.Basque:
                    language = Localization.EventKeys.gS7KPcEJ();
                    break;
                case SystemLanguage.Catalan:
                    language = Localization.EventKeys.n7yP1aQi();
                    break;
                // Unknown comes after Basque and Catalan here. Switch order does not change which
                // branch runs, since each case label is distinct.
                case SystemLanguage.Unknown:
                    try
                    {
                        language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();
                    }
                    catch
                    {
                        // A failed culture lookup returns the same string as English in this
                        // family.
                        language = Localization.EventKeys.KyRkKB8G();
                    }

                    break;
                default:
                    language = Localization.EventKeys.KyRkKB8G();
                    break;
            }

            return language;
        }

        public static string DefaultIdentifierB()
        {
            return Localization.EventKeys.csC84bLb();
        }

        /// <summary>
        /// Returns the enum name of UnityEngine.iOS.Device.generation via ToString.
        /// DeviceGenerationB and the DeviceGenerationC property make the same call.
        /// </summary>
        public static string DeviceGenerationA()
        {
            return UnityEngine.iOS.Device.generation.ToString();
        }

        /// <summary>
        /// Same as PrefPairOrDefaultB, with djSinCrf and fH44KnlV as defaults when either key is
        /// missing.
        /// </summary>
        public static (string, string) PrefPairOrDefaultD()
        {
            if (PlayerPrefs.HasKey(remarkKey) && PlayerPrefs.HasKey(remarkVal))
            {
                return (PlayerPrefs.GetString(remarkKey), PlayerPrefs.GetString(remarkVal));
            }

            return (Localization.EventKeys.djSinCrf(), Localization.EventKeys.fH44KnlV());
        }

        /// <summary>
        /// Identical forwarding call to ExternalTokenA.
        /// </summary>
        public static string ExternalTokenC()
        {
            return BundleInfo.qxwna_FB();
        }

        /// <summary>
        /// Same MPhbwZ7l source as DefaultValueG.
        /// </summary>
        public static string DefaultValueI()
        {
            return Localization.EventKeys.MPhbwZ7l();
        }
        

        /// <summary>
        /// Returns csC84bLb, the stable-id default.
        /// </summary>
        public static string DefaultIdentifierC()
        {
            return Localization.EventKeys.csC84bLb();
        }

        /// <summary>
        /// Uses the F3wwRkVx fallback, shared with StoredIdOrDefaultB, T, U and V.
        /// </summary>
        public static string StoredIdOrDefaultG()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys.F3wwRkVx();
        }

        /// <summary>
        /// Returns csC84bLb, like the other DefaultIdentifier methods.
        /// </summary>
        public static string DefaultIdentifierD()
        {
            return Localization.EventKeys.csC84bLb();
        }

        /// <summary>
        /// Unix-epoch milliseconds as text; the year in the name is not part of the calculation.
        /// </summary>
        public static string EpochMillisFromYearNeg96()
        {
            // Milliseconds since the Unix epoch, as in UnixEpochMillis.
            string timeStampUTC = Convert.ToInt64((DateTime.UtcNow-new DateTime(1970,1,1,0,0,00,0)).TotalMilliseconds).ToString();
            return timeStampUTC;
        }

        /// <summary>
        /// YqrmyNUH is the fallback here and in StoredIdOrDefaultJ, M and R.
        /// </summary>
        public static string StoredIdOrDefaultH()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys.YqrmyNUH();
        }

        public static string LanguageCodeD()
        {//获得系统语言
            // A third mapping family, shared with LanguageCodeJ and M. ngSAmY0h is the initial and
            // default value, and UO3WRErw is the fallback when the culture lookup throws. English
            // maps to asgFSsGm, a different call from the default, unlike the KyRkKB8G family.
            String language = Localization.EventKeys.ngSAmY0h();
            SystemLanguage systemLanguage = Application.systemLanguage;
            switch (systemLanguage)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    language = Localization.EventKeys.zzh3gE7y();
                    break;
                case SystemLanguage.ChineseTraditional:
                    language = Localization.EventKeys.MCdwKMPm();
                    break;
                case SystemLanguage.Japanese:
                    language = Localization.EventKeys.cce();
                    break;
                case SystemLanguage.Korean:
                    language = Localization.EventKeys.ccf();
                    break;
                case SystemLanguage.Thai:
                    language = Localization.EventKeys.crCmqJcG();
                    break;
                case SystemLanguage.Vietnamese:
                    language = Localization.EventKeys.lSCbYsi1();
                    break;
                case SystemLanguage.Indonesian:
                    language = Localization.EventKeys.FNCcmgyB();
                    break;
                case SystemLanguage.Hindi:
                    language = Localization.EventKeys.ccg();
                    break;
                case SystemLanguage.English:
                    language = Localization.EventKeys.asgFSsGm();
                    break;
                case SystemLanguage.French:
                    language = Localization.EventKeys.cch();
                    break;
                case SystemLanguage.German:
                    language = Localization.EventKeys.rIW92R3S();
                    break;
                case SystemLanguage.Italian:
                    language = Localization.EventKeys.cci();
                    break;
                case SystemLanguage.Spanish:
                    language = Localization.EventKeys.ccj();
                    break;
                case SystemLanguage.Portuguese:
                    language = Localization.EventKeys.EDN3b34y();
                    break;
                case SystemLanguage.Russian:
                    language = Localization.EventKeys.TzuElOe1();
                    break;
                case SystemLanguage.Dutch:
                    language = Localization.EventKeys.ry_JQExL();
                    break;
                case SystemLanguage.Swedish:
                    language = Localization.EventKeys.XPd2W_E9();
                    break;
                case SystemLanguage.Norwegian:
                    language = Localization.EventKeys.t7HHejKy();
                    break;
                case SystemLanguage.Danish:
                    language = Localization.EventKeys.cck();
                    break;
                case SystemLanguage.Finnish:
                    language = Localization.EventKeys.ccl();
                    break;
                case SystemLanguage.Polish:
                    language = Localization.EventKeys.nZsbW1u_();
                    break;
                case SystemLanguage.Hungarian:
                    language = Localization.EventKeys.PlgHRqIT();
                    break;
                case SystemLanguage.Czech:
                    language = Localization.EventKeys.ccm();
                    break;
                case SystemLanguage.Slovak:
                    language = Localization.EventKeys.TlQSLY_c();
                    break;
                case SystemLanguage.Romanian:
                    language = Localization.EventKeys.ccn();
                    break;
                case SystemLanguage.Ukrainian:
                    language = Localization.EventKeys.cco();
                    break;
                case SystemLanguage.Bulgarian:
                    language = Localization.EventKeys.h5yoOVed();
                    break;
                case SystemLanguage.SerboCroatian:
                    language = Localization.EventKeys.ZqlzpUXm();
                    break;
                case SystemLanguage.Slovenian:
                    language = Localization.EventKeys.MOSxVCDG();
                    break;
                case SystemLanguage.Greek:
                    language = Localization.EventKeys.JYc56Zuv();
                    break;
                case SystemLanguage.Arabic:
                    language = Localization.EventKeys.ccp();
                    break;
                case SystemLanguage.Hebrew:
                    language = Localization.EventKeys.K2vnHMqH();
                    break;
                case SystemLanguage.Turkish:
                    language = Localization.EventKeys.BiZRCZLz();
                    break;
                case SystemLanguage.Afrikaans:
                    language = Localization.EventKeys.svaFJqRV();
                    break;
                case SystemLanguage.Estonian:
                    language = Localization.EventKeys.PtLqhyrJ();
                    break;
                case SystemLanguage.Latvian:
                    language = Localization.EventKeys.urUNVhC2();
                    break;
                case SystemLanguage.Lithuanian:
                    language = Localization.EventKeys.K7rNFipJ();
                    break;
                // As in the other families, only Unknown reads the .NET culture; its lower-cased
                // two-letter code is returned directly.
                case SystemLanguage.Unknown:
                    try
                    {
                        language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();
                    }
                    catch
                    {
                        language = Localization.EventKeys.UO3WRErw();
                    }

                    break;
                case SystemLanguage.Basque:
                    language = Localization.EventKeys.KL7XR3hl();
                    break;
                case SystemLanguage.Catalan:
                    language = Localization.EventKeys.j5WllrjS();
                    break;
                default:
                    // Unlisted languages get ngSAmY0h, the initial value.
                    language = Localization.EventKeys.ngSAmY0h();
                    break;
            }

            return language;
        }

        public static long UnixMillisMinus57()
        {
            // Subtracts 57 ms from the current Unix milliseconds: 5,000 becomes 4,943.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + -57;
            return timeStamp;
        }

        /// <summary>
        /// Identical to PrefPairOrDefaultA, including its oxgEZwMG and mPUqro7n defaults.
        /// </summary>
        public static (string, string) PrefPairOrDefaultE()
        {
            if (PlayerPrefs.HasKey(remarkKey) && PlayerPrefs.HasKey(remarkVal))
            {
                return (PlayerPrefs.GetString(remarkKey), PlayerPrefs.GetString(remarkVal));
            }

            return (Localization.EventKeys.oxgEZwMG(), Localization.EventKeys.mPUqro7n());
        }


        /// <summary>
        /// Returns csC84bLb, the stable-id default.
        /// </summary>
        public static string DefaultIdentifierE()
        {
            return Localization.EventKeys.csC84bLb();
        }

        public static long UnixMillisMinus70()
        {
            // Subtracts 70 ms from the current Unix milliseconds: 5,000 becomes 4,930.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + -70;
            return timeStamp;
        }

        /// <summary>
        /// Uses the csC84bLb fallback, like StoredIdOrDefaultA.
        /// </summary>
        public static string StoredIdOrDefaultI()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys.csC84bLb();
        }

        /// <summary>
        /// Returns feOm0Wyt. DefaultTokenC, DefaultTokenG and DefaultTokenH make the same call.
        /// </summary>
        public static string DefaultTokenA()
        {
            return Localization.EventKeys.feOm0Wyt();
        }
        
        //获得系统语言
        public static string LanguageCodeE()
        {//获得系统语言
             // Same xUM9plC7-default mapping as LanguageCodeA; the extra leading space on this
             // line has no effect.
             String language = Localization.EventKeys.xUM9plC7();
            SystemLanguage systemLanguage = Application.systemLanguage;
            switch (systemLanguage)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    language = Localization.EventKeys.ccq();
                    break;
                case SystemLanguage.ChineseTraditional:
                    language = Localization.EventKeys.ccr();
                    break;
                case SystemLanguage.Japanese:
                    language = Localization.EventKeys.iPfoK51C();
                    break;
                case SystemLanguage.Korean:
                    language = Localization.EventKeys.i_Z9wJNW();
                    break;
                case SystemLanguage.Thai:
                    language = Localization.EventKeys.yOB3l58T();
                    break;
                case SystemLanguage.Vietnamese:
                    language = Localization.EventKeys.YPOrccnx();
                    break;
                case SystemLanguage.Indonesian:
                    language = Localization.EventKeys.AJtGLLdW();
                    break;
                case SystemLanguage.Hindi:
                    language = Localization.EventKeys.G6DXlfNc();
                    break;
                case SystemLanguage.English:
                    language = Localization.EventKeys.YCTNWS5H();
                    break;
                case SystemLanguage.French:
                    language = Localization.EventKeys.KkzBDhS1();
                    break;
                case SystemLanguage.German:
                    language = Localization.EventKeys.xtNktWIP();
                    break;
                case SystemLanguage.Italian:
                    language = Localization.EventKeys.hoJ2ddku();
                    break;
                case SystemLanguage.Spanish:
                    language = Localization.EventKeys.perDgT1S();
                    break;
                case SystemLanguage.Portuguese:
                    language = Localization.EventKeys.Y3jzJrfi();
                    break;
                case SystemLanguage.Russian:
                    language = Localization.EventKeys.Txn9vbKH();
                    break;
                case SystemLanguage.Dutch:
                    language = Localization.EventKeys.foH3hDz1();
                    break;
                case SystemLanguage.Swedish:
                    language = Localization.EventKeys.ccs();
                    break;
                case SystemLanguage.Norwegian:
                    language = Localization.EventKeys.Yp3nZaL3();
                    break;
                case SystemLanguage.Danish:
                    language = Localization.EventKeys.NAa6GZh1();
                    break;
                case SystemLanguage.Finnish:
                    language = Localization.EventKeys.cct();
                    break;
                case SystemLanguage.Polish:
                    language = Localization.EventKeys.sz80hilU();
                    break;
                case SystemLanguage.Hungarian:
                    language = Localization.EventKeys.OM0dRSAs();
                    break;
                case SystemLanguage.Czech:
                    language = Localization.EventKeys.ccu();
                    break;
                case SystemLanguage.Slovak:
                    language = Localization.EventKeys.e8NA_kc9();
                    break;
                case SystemLanguage.Romanian:
                    language = Localization.EventKeys.ccv();
                    break;
                case SystemLanguage.Ukrainian:
                    language = Localization.EventKeys.ADM6XsJT();
                    break;
                case SystemLanguage.Bulgarian:
                    language = Localization.EventKeys.qanv2CCG();
                    break;
                case SystemLanguage.SerboCroatian:
                    language = Localization.EventKeys.fx8YOS7j();
                    break;
                case SystemLanguage.Slovenian:
                    language = Localization.EventKeys.ccw();
                    break;
                case SystemLanguage.Greek:
                    language = Localization.EventKeys.GF6b4Y_O();
                    break;
                case SystemLanguage.Arabic:
                    language = Localization.EventKeys.ccx();
                    break;
                case SystemLanguage.Hebrew:
                    language = Localization.EventKeys.GAC25tm8();
                    break;
                case SystemLanguage.Turkish:
                    language = Localization.EventKeys.J3dfn42T();
                    break;
                case SystemLanguage.Afrikaans:
                    language = Localization.EventKeys.YmmOHmsZ();
                    break;
                case SystemLanguage.Estonian:
                    language = Localization.EventKeys.zZH06DmT();
                    break;
                case SystemLanguage.Latvian:
                    language = Localization.EventKeys.ccy();
                    break;
                case SystemLanguage.Lithuanian:
                    language = Localization.EventKeys.vrrdUJS2();
                    break;
                case SystemLanguage.Unknown:
                    try
                    {
                        language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();
                    }
                    catch
                    {
                        language = Localization.EventKeys.yTIB2pTY();
                    }

                    break;
                case SystemLanguage.Basque:
                    language = Localization.EventKeys.rDs2X29a();
                    break;
                case SystemLanguage.Catalan:
                    language = Localization.EventKeys._5TmYE6V();
                    break;
                default:
                    language = Localization.EventKeys.xUM9plC7();
                    break;
            }

            return language;
        }

        public static string UnixEpochMillis()
        {
            // Computes Unix time as DateTime.UtcNow minus 1 January 1970. The literal has an
            // unspecified kind and DateTime subtraction ignores kind, so the span is Unix time
            // only because UtcNow is on the left. The double TotalMilliseconds is rounded by
            // Convert.ToInt64 and returned as text.
            string timeStampUTC = Convert.ToInt64((DateTime.UtcNow-new DateTime(1970,1,1,0,0,00,0)).TotalMilliseconds).ToString();
            return timeStampUTC;
        }

        public static string DeviceGenerationB()
        {
            // Same Device.generation name as DeviceGenerationA.
            return UnityEngine.iOS.Device.generation.ToString();
        }

        /// <summary>
        /// Uses the YqrmyNUH fallback, shared with StoredIdOrDefaultH, M and R.
        /// </summary>
        public static string StoredIdOrDefaultJ()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys.YqrmyNUH();
        }

        /// <summary>
        /// Same _bndJ9fg call as DefaultNameA.
        /// </summary>
        public static string DefaultNameD()
        {
            return Localization.EventKeys._bndJ9fg();
        }

        /// <summary>
        /// Same structure and bounds as ScreenTierB.
        /// </summary>
        public static int ScreenTierA()
        {
            // Returns 2 only for a near-square screen, with width/height strictly between 0.7 and
            // 1.4 and more than 2,000,000 pixels, and 1 otherwise. A 2048×1536 screen has ratio
            // 1.33 and 3,145,728 pixels, so it gets 2. A 1920×1080 screen has ratio 1.78 and gets
            // 1. A 1200×1600 screen has ratio 0.75 but only 1,920,000 pixels, so it also gets 1.
            float ratio = (float) Screen.width / (float) Screen.height;
            // The ratio is computed in float so integer division does not truncate it. A zero
            // height makes the ratio infinity or NaN, both comparisons fail, and the method
            // returns 1.
            int pixelsCount = Screen.width*Screen.height;
            
            // Both bounds are exclusive. A 2800×2000 screen has 5,600,000 pixels, but its ratio
            // equals 1.4f exactly, so it fails the upper bound and gets 1.
            if (ratio > 0.7f && ratio < 1.4f && pixelsCount > 2000000)
                return 2;
            return 1;
        }

        /// <summary>
        /// Returns the GUID stored under installIdKey, and on the first call creates and stores
        /// one. GetOrCreateInstallIdB uses the same key, so both return the same value once either
        /// has run. The text layout comes from the format string cbr supplies, and Guid.ToString
        /// throws FormatException if that is not a valid GUID format specifier.
        /// </summary>
        public static string GetOrCreateInstallId()
        {
            //判断是否存储这个guid
            if (PlayerPrefs.HasKey(installIdKey))
            {
                // Any stored string is returned without checking that it looks like a GUID,
                // including an empty one.
                return PlayerPrefs.GetString(installIdKey);
            }
            else
            {
                //不存储的话重写一个
                string uid = Guid.NewGuid().ToString(Localization.EventKeys.cbr());
                //赋值
                PlayerPrefs.SetString(installIdKey, uid);
                //返回
                return uid;
            }
        }

        //获得系统语言
        public static string LanguageCodeF()
        {
            // Same xUM9plC7-default mapping as LanguageCodeA.
            String language = Localization.EventKeys.xUM9plC7();
            SystemLanguage systemLanguage = Application.systemLanguage;
            switch (systemLanguage)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    language = Localization.EventKeys.ccq();
                    break;
                case SystemLanguage.ChineseTraditional:
                    language = Localization.EventKeys.ccr();
                    break;
                case SystemLanguage.Japanese:
                    language = Localization.EventKeys.iPfoK51C();
                    break;
                case SystemLanguage.Korean:
                    language = Localization.EventKeys.i_Z9wJNW();
                    break;
                case SystemLanguage.Thai:
                    language = Localization.EventKeys.yOB3l58T();
                    break;
                case SystemLanguage.Vietnamese:
                    language = Localization.EventKeys.YPOrccnx();
                    break;
                case SystemLanguage.Indonesian:
                    language = Localization.EventKeys.AJtGLLdW();
                    break;
                case SystemLanguage.Hindi:
                    language = Localization.EventKeys.G6DXlfNc();
                    break;
                case SystemLanguage.English:
                    language = Localization.EventKeys.YCTNWS5H();
                    break;
                case SystemLanguage.French:
                    language = Localization.EventKeys.KkzBDhS1();
                    break;
                case SystemLanguage.German:
                    language = Localization.EventKeys.xtNktWIP();
                    break;
                case SystemLanguage.Italian:
                    language = Localization.EventKeys.hoJ2ddku();
                    break;
                case SystemLanguage.Spanish:
                    language = Localization.EventKeys.perDgT1S();
                    break;
                case SystemLanguage.Portuguese:
                    language = Localization.EventKeys.Y3jzJrfi();
                    break;
                case SystemLanguage.Russian:
                    language = Localization.EventKeys.Txn9vbKH();
                    break;
                case SystemLanguage.Dutch:
                    language = Localization.EventKeys.foH3hDz1();
                    break;
                case SystemLanguage.Swedish:
                    language = Localization.EventKeys.ccs();
                    break;
                case SystemLanguage.Norwegian:
                    language = Localization.EventKeys.Yp3nZaL3();
                    break;
                case SystemLanguage.Danish:
                    language = Localization.EventKeys.NAa6GZh1();
                    break;
                case SystemLanguage.Finnish:
                    language = Localization.EventKeys.cct();
                    break;
                case SystemLanguage.Polish:
                    language = Localization.EventKeys.sz80hilU();
                    break;
                case SystemLanguage.Hungarian:
                    language = Localization.EventKeys.OM0dRSAs();
                    break;
                case SystemLanguage.Czech:
                    language = Localization.EventKeys.ccu();
                    break;
                case SystemLanguage.Slovak:
                    language = Localization.EventKeys.e8NA_kc9();
                    break;
                case SystemLanguage.Romanian:
                    language = Localization.EventKeys.ccv();
                    break;
                case SystemLanguage.Ukrainian:
                    language = Localization.EventKeys.ADM6XsJT();
                    break;
                case SystemLanguage.Bulgarian:
                    language = Localization.EventKeys.qanv2CCG();
                    break;
                case SystemLanguage.SerboCroatian:
                    language = Localization.EventKeys.fx8YOS7j();
                    break;
                case SystemLanguage.Slovenian:
                    language = Localization.EventKeys.ccw();
                    break;
                case SystemLanguage.Greek:
                    language = Localization.EventKeys.GF6b4Y_O();
                    break;
                case SystemLanguage.Arabic:
                    language = Localization.EventKeys.ccx();
                    break;
                case SystemLanguage.Hebrew:
                    language = Localization.EventKeys.GAC25tm8();
                    break;
                case SystemLanguage.Turkish:
                    language = Localization.EventKeys.J3dfn42T();
                    break;
                case SystemLanguage.Afrikaans:
                    language = Localization.EventKeys.YmmOHmsZ();
                    break;
                case SystemLanguage.Estonian:
                    language = Localization.EventKeys.zZH06DmT();
                    break;
                case SystemLanguage.Latvian:
                    language = Localization.EventKeys.ccy();
                    break;
                case SystemLanguage.Lithuanian:
                    language = Localization.EventKeys.vrrdUJS2();
                    break;
                case SystemLanguage.Unknown:
                    try
                    {
                        language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();
                    }
                    catch
                    {
                        language = Localization.EventKeys.yTIB2pTY();
                    }

                    break;
                case SystemLanguage.Basque:
                    language = Localization.EventKeys.rDs2X29a();
                    break;
                case SystemLanguage.Catalan:
                    language = Localization.EventKeys._5TmYE6V();
                    break;
                default:
                    language = Localization.EventKeys.xUM9plC7();
                    break;
            }
            // The returned code comes from EventKeys for every listed language and from the .NET
            // culture only for Unknown.
            return language;
        }
        
        /// <summary>
        /// Uses the csC84bLb fallback, like StoredIdOrDefaultA.
        /// </summary>
        public static string StoredIdOrDefaultK()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys.csC84bLb();
        }

        /// <summary>
        /// Identical forwarding call to ExternalTokenA.
        /// </summary>
        public static string ExternalTokenD()
        {
            return BundleInfo.qxwna_FB();
        }

        /// <summary>
        /// Applies the both-keys rule with D3Q3jDKm and IJJXarZH as defaults. PrefPairOrDefaultG
        /// shares these defaults.
        /// </summary>
        public static (string, string) PrefPairOrDefaultF()
        {
            if (PlayerPrefs.HasKey(remarkKey) && PlayerPrefs.HasKey(remarkVal))
            {
                return (PlayerPrefs.GetString(remarkKey), PlayerPrefs.GetString(remarkVal));
            }

            return (Localization.EventKeys.D3Q3jDKm(), Localization.EventKeys.IJJXarZH());
        }

        public static long UnixMillisPlus77()
        {
            // Shifts the current Unix milliseconds 77 ms forward: 5,000 becomes 5,077.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 77;
            return timeStamp;
        }

        /// <summary>
        /// Turns Application.internetReachability into one of three strings: vsu2rpWa for a carrier
        /// data network, jf7cd_T8 for a local area network (Wi-Fi or cable), and E_nAQuzX for
        /// NotReachable. NetworkReachabilityLabelC and F return the same three strings.
        /// </summary>
        public static string NetworkReachabilityLabelA()
        {
            // internetReachability reports the kind of connection available. It does not show that
            // any particular host can actually be reached.
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                return Localization.EventKeys.vsu2rpWa();
            }
            else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                return Localization.EventKeys.jf7cd_T8();
            }
            else
            {
                return Localization.EventKeys.E_nAQuzX();
            }
        }

        /// <summary>
        /// Same cbs call as DefaultNameC.
        /// </summary>
        public static string DefaultNameE()
        {
            return Localization.EventKeys.cbs();
        }

        /// <summary>
        /// Returns a second set of three strings: WjgaGCou, BKbwSDMP and MmBOvfGi. The last is the
        /// same call the stable-id methods use to reject a stored value. NetworkReachabilityLabelD
        /// and E match this method.
        /// </summary>
        public static string NetworkReachabilityLabelB()
        {
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                return Localization.EventKeys.WjgaGCou();
            }
            else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                return Localization.EventKeys.BKbwSDMP();
            }
            else
            {
                return Localization.EventKeys.MmBOvfGi();
            }
        }

        public static long UnixSecondsMinus1()
        {
            // Subtracts one whole second from the current Unix seconds: 1,000 becomes 999.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + -1;
            return timeStamp;
        }

        /// <summary>
        /// Returns B5NC7qM4. DefaultTokenD, DefaultTokenE and DefaultTokenF make the same call.
        /// </summary>
        public static string DefaultTokenB()
        {
            return Localization.EventKeys.B5NC7qM4();
        }

        //获得系统语言
        public static string LanguageCodeG()
        {//获得系统语言
            // A mapping used only in this method. K2UJsCqm is the initial and default value,
            // CwiuOqLq is the fallback when the culture lookup throws, and each listed language
            // has its own EventKeys call.
            String language = Localization.EventKeys.K2UJsCqm();
            SystemLanguage systemLanguage = Application.systemLanguage;
            switch (systemLanguage)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    language = Localization.EventKeys.cBS60LMR();
                    break;
                case SystemLanguage.ChineseTraditional:
                    language = Localization.EventKeys.Ga6ih0Nh();
                    break;
                case SystemLanguage.Japanese:
                    language = Localization.EventKeys.ccz();
                    break;
                case SystemLanguage.Korean:
                    language = Localization.EventKeys.cda();
                    break;
                case SystemLanguage.Thai:
                    language = Localization.EventKeys.Maj03bne();
                    break;
                case SystemLanguage.Vietnamese:
                    language = Localization.EventKeys.qrGe0S5r();
                    break;
                case SystemLanguage.Indonesian:
                    language = Localization.EventKeys.PY3XT_CG();
                    break;
                case SystemLanguage.Hindi:
                    language = Localization.EventKeys.nAudfSYC();
                    break;
                case SystemLanguage.English:
                    language = Localization.EventKeys.FK3uwPZ7();
                    break;
                case SystemLanguage.French:
                    language = Localization.EventKeys.vqOCb3AC();
                    break;
                case SystemLanguage.German:
                    language = Localization.EventKeys.sjn_e4Kn();
                    break;
                case SystemLanguage.Italian:
                    language = Localization.EventKeys.Ab06X3xv();
                    break;
                case SystemLanguage.Spanish:
                    language = Localization.EventKeys.MsNGOAzI();
                    break;
                case SystemLanguage.Portuguese:
                    language = Localization.EventKeys.v_rw9_Bg();
                    break;
                case SystemLanguage.Russian:
                    language = Localization.EventKeys.sHqwHIiJ();
                    break;
                case SystemLanguage.Dutch:
                    language = Localization.EventKeys.lRWBUH1r();
                    break;
                case SystemLanguage.Swedish:
                    language = Localization.EventKeys.cWHbVy78();
                    break;
                case SystemLanguage.Norwegian:
                    language = Localization.EventKeys.r2J4gGQg();
                    break;
                case SystemLanguage.Danish:
                    language = Localization.EventKeys.cdb();
                    break;
                case SystemLanguage.Finnish:
                    language = Localization.EventKeys.S4_RZfnb();
                    break;
                case SystemLanguage.Polish:
                    language = Localization.EventKeys.k0A4jTaB();
                    break;
                case SystemLanguage.Hungarian:
                    language = Localization.EventKeys.YVmeF2oZ();
                    break;
                case SystemLanguage.Czech:
                    language = Localization.EventKeys.z6XduUhd();
                    break;
                case SystemLanguage.Slovak:
                    language = Localization.EventKeys.cdc();
                    break;
                case SystemLanguage.Romanian:
                    language = Localization.EventKeys.Fg6okgJy();
                    break;
                case SystemLanguage.Ukrainian:
                    language = Localization.EventKeys.efMjz8Pb();
                    break;
                case SystemLanguage.Bulgarian:
                    language = Localization.EventKeys.cdd();
                    break;
                case SystemLanguage.SerboCroatian:
                    language = Localization.EventKeys.jOr2nKHC();
                    break;
                case SystemLanguage.Slovenian:
                    language = Localization.EventKeys.Bt5wkWwX();
                    break;
                case SystemLanguage.Greek:
                    language = Localization.EventKeys.G8oDSA87();
                    break;
                case SystemLanguage.Arabic:
                    language = Localization.EventKeys.vR4iPbQZ();
                    break;
                case SystemLanguage.Hebrew:
                    language = Localization.EventKeys.IK9Fh1Cl();
                    break;
                case SystemLanguage.Turkish:
                    language = Localization.EventKeys.b5bUEsNN();
                    break;
                case SystemLanguage.Afrikaans:
                    language = Localization.EventKeys.BcbAtT54();
                    break;
                case SystemLanguage.Estonian:
                    language = Localization.EventKeys.OMZit1Nm();
                    break;
                case SystemLanguage.Latvian:
                    language = Localization.EventKeys.XUuVkAS4();
                    break;
                case SystemLanguage.Lithuanian:
                    language = Localization.EventKeys.LeW1HqH4();
                    break;
                case SystemLanguage.Unknown:
                    try
                    {
                        // Lower-casing the culture's two-letter code is the only transformation
                        // applied; the string is otherwise returned as .NET supplies it.
                        language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();
                    }
                    catch
                    {
                        language = Localization.EventKeys.CwiuOqLq();
                    }

                    break;
                case SystemLanguage.Basque:
                    language = Localization.EventKeys.cde();
                    break;
                case SystemLanguage.Catalan:
                    language = Localization.EventKeys.cdf();
                    break;
                default:
                    language = Localization.EventKeys.K2UJsCqm();
                    break;
            }

            return language;
        }

        public static string ExternalTokenE()
        {
            // Identical forwarding call to ExternalTokenA.
            return BundleInfo.qxwna_FB();
        }

        /// <summary>
        /// Same _bndJ9fg call as DefaultNameA.
        /// </summary>
        public static string DefaultNameF()
        {
            return Localization.EventKeys._bndJ9fg();
        }

        /// <summary>
        /// Same OJPGPXzs call as DefaultNameB.
        /// </summary>
        public static string DefaultNameG()
        {
            return Localization.EventKeys.OJPGPXzs();
        }

        /// <summary>
        /// Splits SystemInfo.operatingSystem on the separator that cbq supplies, drops empty
        /// pieces, and returns the first piece. If the separator is absent, the whole string comes
        /// back. A leading separator is skipped because RemoveEmptyEntries removes the empty piece
        /// before it.
        /// </summary>
        public static string OperatingSystemFamily
        {
            get
            {
                string[] sArray = SystemInfo.operatingSystem.Split(new string[] {Localization.EventKeys.cbq()},StringSplitOptions.RemoveEmptyEntries);
                // If operatingSystem is empty or consists only of separators, the array is empty
                // and this index throws IndexOutOfRangeException.
                string str = sArray[0];
                return str;
            }
        }

        /// <summary>
        /// Gives the same results as NetworkReachabilityLabelA. The final return stands in for the
        /// else block without changing behaviour.
        /// </summary>
        public static string NetworkReachabilityLabelC()
        {
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                return Localization.EventKeys.vsu2rpWa();
            }
            else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                return Localization.EventKeys.jf7cd_T8();
            }

            return Localization.EventKeys.E_nAQuzX();
        }

        /// <summary>
        /// Uses the _2oimMzf fallback, shared with StoredIdOrDefaultC.
        /// </summary>
        public static string StoredIdOrDefaultL()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys._2oimMzf();
        }

        /// <summary>
        /// Same default, log prefix and first-IPv4 rule as LocalIpAddress.
        /// </summary>
        public static string LocalIpAddressC()
        {
            //返回值
            string IP4 = Localization.EventKeys.RancVUFD();
            try
            {
                foreach (IPAddress _IPAddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    if (_IPAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        IP4 = _IPAddress.ToString();
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.TdwfS5C0(Localization.EventKeys.Sc7i2e1Z() + e.Message);
            }

            return IP4;
        }

        /// <summary>
        /// Uses YZVrFWCh as the default and b6l5GNYb as the log prefix. LocalIpAddressI is
        /// identical to this method.
        /// </summary>
        public static string LocalIpAddressD()
        {
            //返回值
            string IP4 = Localization.EventKeys.YZVrFWCh();
            try
            {
                foreach (IPAddress _IPAddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    if (_IPAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        IP4 = _IPAddress.ToString();
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // Lookup failures are logged and swallowed, leaving YZVrFWCh as the result.
                Logger.TdwfS5C0(Localization.EventKeys.b6l5GNYb() + e.Message);
            }

            return IP4;
        }

        /// <summary>
        /// Same feOm0Wyt call as DefaultTokenA.
        /// </summary>
        public static string DefaultTokenC()
        {
            return Localization.EventKeys.feOm0Wyt();
        }

        //获得系统语言
        public static string LanguageCodeH()
        {//获得系统语言
            // Same KyRkKB8G-family mapping as LanguageCodeC, so English and unlisted languages
            // again give identical output.
            String language = Localization.EventKeys.KyRkKB8G();
            SystemLanguage systemLanguage = Application.systemLanguage;
            switch (systemLanguage)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    language = Localization.EventKeys.VJV2Duow();
                    break;
                case SystemLanguage.ChineseTraditional:
                    language = Localization.EventKeys.AyC6D7a9();
                    break;
                case SystemLanguage.Japanese:
                    language = Localization.EventKeys.wpbOfQvF();
                    break;
                case SystemLanguage.Korean:
                    language = Localization.EventKeys.Heq5giis();
                    break;
                case SystemLanguage.Thai:
                    language = Localization.EventKeys.cbu();
                    break;
                case SystemLanguage.Vietnamese:
                    language = Localization.EventKeys.Pw78qlvv();
                    break;
                case SystemLanguage.Indonesian:
                    language = Localization.EventKeys.RXYog2wz();
                    break;
                case SystemLanguage.Hindi:
                    language = Localization.EventKeys.S_keql6N();
                    break;
                case SystemLanguage.English:
                    language = Localization.EventKeys.KyRkKB8G();
                    break;
                case SystemLanguage.French:
                    language = Localization.EventKeys.PA5pAqo1();
                    break;
                case SystemLanguage.German:
                    language = Localization.EventKeys.cbv();
                    break;
                case SystemLanguage.Italian:
                    language = Localization.EventKeys.cbw();
                    break;
                case SystemLanguage.Spanish:
                    language = Localization.EventKeys.qfefLlV7();
                    break;
                case SystemLanguage.Portuguese:
                    language = Localization.EventKeys.caCvdLdU();
                    break;
                case SystemLanguage.Russian:
                    language = Localization.EventKeys.Lc6_8Nus();
                    break;
                case SystemLanguage.Dutch:
                    language = Localization.EventKeys.Gk1UcVlW();
                    break;
                case SystemLanguage.Swedish:
                    language = Localization.EventKeys.RBWW_Ccj();
                    break;
                case SystemLanguage.Norwegian:
                    language = Localization.EventKeys.xdSxQ7HN();
                    break;
                case SystemLanguage.Danish:
                    language = Localization.EventKeys.MvPKVjdb();
                    break;
                case SystemLanguage.Finnish:
                    language = Localization.EventKeys.JdvOoUDi();
                    break;
                case SystemLanguage.Polish:
                    language = Localization.EventKeys.tbHOzXRh();
                    break;
                case SystemLanguage.Hungarian:
                    language = Localization.EventKeys.Lu1fvNyi();
                    break;
                case SystemLanguage.Czech:
                    language = Localization.EventKeys._kvT3dHO();
                    break;
                case SystemLanguage.Slovak:
                    language = Localization.EventKeys.cbx();
                    break;
                case SystemLanguage.Romanian:
                    language = Localization.EventKeys.POvuVJYX();
                    break;
                case SystemLanguage.Ukrainian:
                    language = Localization.EventKeys.es8mpbhY();
                    break;
                case SystemLanguage.Bulgarian:
                    language = Localization.EventKeys.cby();
                    break;
                case SystemLanguage.SerboCroatian:
                    language = Localization.EventKeys.ruQNn1N1();
                    break;
                case SystemLanguage.Slovenian:
                    language = Localization.EventKeys.c1sEBmy5();
                    break;
                case SystemLanguage.Greek:
                    language = Localization.EventKeys.hWdG0not();
                    break;
                case SystemLanguage.Arabic:
                    language = Localization.EventKeys.J9gJdl_t();
                    break;
                case SystemLanguage.Hebrew:
                    language = Localization.EventKeys.cbz();
                    break;
                case SystemLanguage.Turkish:
                    language = Localization.EventKeys.cca();
                    break;
                case SystemLanguage.Afrikaans:
                    language = Localization.EventKeys.OUsvatBG();
                    break;
                case SystemLanguage.Estonian:
                    language = Localization.EventKeys.pkcth65X();
                    break;
                case SystemLanguage.Latvian:
                    language = Localization.EventKeys.JVXmsHA0();
                    break;
                case SystemLanguage.Lithuanian:
                    language = Localization.EventKeys.ccb();
                    break;
                case SystemLanguage.Basque:
                    language = Localization.EventKeys.gS7KPcEJ();
                    break;
                case SystemLanguage.Catalan:
                    language = Localization.EventKeys.n7yP1aQi();
                    break;
                case SystemLanguage.Unknown:
                    try
                    {
                        language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();
                    }
                    catch
                    {
                        language = Localization.EventKeys.KyRkKB8G();
                    }

                    break;
                default:
                    language = Localization.EventKeys.KyRkKB8G();
                    break;
            }

            return language;
        }

        /// <summary>
        /// Same as PrefPairOrDefaultF, with D3Q3jDKm and IJJXarZH as defaults.
        /// </summary>
        public static (string, string) PrefPairOrDefaultG()
        {
            if (PlayerPrefs.HasKey(remarkKey) && PlayerPrefs.HasKey(remarkVal))
            {
                return (PlayerPrefs.GetString(remarkKey), PlayerPrefs.GetString(remarkVal));
            }

            return (Localization.EventKeys.D3Q3jDKm(), Localization.EventKeys.IJJXarZH());
        }

        //获得屏幕分辨率
        public static string ScreenResolutionTextE()
        {
            // Same template and argument order as ScreenResolutionTextA; only the local variable
            // names differ.
            int screenWidth = Screen.width;
            int screenHeight = Screen.height;
            return string.Format(Localization.EventKeys.zEre5LHK(), screenWidth, screenWidth, screenHeight);
        }

        /// <summary>
        /// Starts FetchConfig through IEnumeratorTool.Wbt6YsSs and then reads the XcjO9d4H key,
        /// which is the key FetchConfig writes on success. If that write has not happened yet, or
        /// the request failed, the LocalIpv4Fallback result is returned. A value stored by an
        /// earlier run persists and is returned even when this run's fetch fails.
        /// </summary>
        public static string WaitThenLoadStoredIdB()
        {
            IEnumeratorTool.Wbt6YsSs(FetchConfig());
            // The fallback is computed before the key check, so the DNS lookup runs even when the
            // stored value wins.
            string defaultID = LocalIpv4Fallback();
            // 返回PlayerPrefs中保存的ID,如果未保存，则返回传入的defaultID
            if (PlayerPrefs.HasKey(Localization.EventKeys.XcjO9d4H()))
            {
                // The same key is used for the existence check and the read, so GetString's
                // default argument only matters if the key disappears in between.
                return PlayerPrefs.GetString(Localization.EventKeys.XcjO9d4H(), defaultID);
            }
            else
            {
                return defaultID;
            }
        }

        public static bool IsOtherPlatformC()
        {
            // True on iOS, or when Application.platform equals the enum value 72 produced by the
            // cast.
            return Application.platform == (RuntimePlatform)72 || Application.platform == RuntimePlatform.IPhonePlayer;
        }

        public static string ExternalTokenF()
        {
            return BundleInfo.qxwna_FB();
        }

        //获得系统语言
        public static string LanguageCodeI()
        {//获得系统语言
            // Same KyRkKB8G-family mapping as LanguageCodeC.
            String language = Localization.EventKeys.KyRkKB8G();
            SystemLanguage systemLanguage = Application.systemLanguage;
            switch (systemLanguage)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    language = Localization.EventKeys.VJV2Duow();
                    break;
                case SystemLanguage.ChineseTraditional:
                    language = Localization.EventKeys.AyC6D7a9();
                    break;
                case SystemLanguage.Japanese:
                    language = Localization.EventKeys.wpbOfQvF();
                    break;
                case SystemLanguage.Korean:
                    language = Localization.EventKeys.Heq5giis();
                    break;
                case SystemLanguage.Thai:
                    language = Localization.EventKeys.cbu();
                    break;
                case SystemLanguage.Vietnamese:
                    language = Localization.EventKeys.Pw78qlvv();
                    break;
                case SystemLanguage.Indonesian:
                    language = Localization.EventKeys.RXYog2wz();
                    break;
                case SystemLanguage.Hindi:
                    language = Localization.EventKeys.S_keql6N();
                    break;
                case SystemLanguage.English:
                    language = Localization.EventKeys.KyRkKB8G();
                    break;
                case SystemLanguage.French:
                    language = Localization.EventKeys.PA5pAqo1();
                    break;
                case SystemLanguage.German:
                    language = Localization.EventKeys.cbv();
                    break;
                case SystemLanguage.Italian:
                    language = Localization.EventKeys.cbw();
                    break;
                case SystemLanguage.Spanish:
                    language = Localization.EventKeys.qfefLlV7();
                    break;
                case SystemLanguage.Portuguese:
                    language = Localization.EventKeys.caCvdLdU();
                    break;
                case SystemLanguage.Russian:
                    language = Localization.EventKeys.Lc6_8Nus();
                    break;
                case SystemLanguage.Dutch:
                    language = Localization.EventKeys.Gk1UcVlW();
                    break;
                case SystemLanguage.Swedish:
                    language = Localization.EventKeys.RBWW_Ccj();
                    break;
                case SystemLanguage.Norwegian:
                    language = Localization.EventKeys.xdSxQ7HN();
                    break;
                case SystemLanguage.Danish:
                    language = Localization.EventKeys.MvPKVjdb();
                    break;
                case SystemLanguage.Finnish:
                    language = Localization.EventKeys.JdvOoUDi();
                    break;
                case SystemLanguage.Polish:
                    language = Localization.EventKeys.tbHOzXRh();
                    break;
                case SystemLanguage.Hungarian:
                    language = Localization.EventKeys.Lu1fvNyi();
                    break;
                case SystemLanguage.Czech:
                    language = Localization.EventKeys._kvT3dHO();
                    break;
                case SystemLanguage.Slovak:
                    language = Localization.EventKeys.cbx();
                    break;
                case SystemLanguage.Romanian:
                    language = Localization.EventKeys.POvuVJYX();
                    break;
                case SystemLanguage.Ukrainian:
                    language = Localization.EventKeys.es8mpbhY();
                    break;
                case SystemLanguage.Bulgarian:
                    language = Localization.EventKeys.cby();
                    break;
                case SystemLanguage.SerboCroatian:
                    language = Localization.EventKeys.ruQNn1N1();
                    break;
                case SystemLanguage.Slovenian:
                    language = Localization.EventKeys.c1sEBmy5();
                    break;
                case SystemLanguage.Greek:
                    language = Localization.EventKeys.hWdG0not();
                    break;
                case SystemLanguage.Arabic:
                    language = Localization.EventKeys.J9gJdl_t();
                    break;
                case SystemLanguage.Hebrew:
                    language = Localization.EventKeys.cbz();
                    break;
                case SystemLanguage.Turkish:
                    language = Localization.EventKeys.cca();
                    break;
                case SystemLanguage.Afrikaans:
                    language = Localization.EventKeys.OUsvatBG();
                    break;
                case SystemLanguage.Estonian:
                    language = Localization.EventKeys.pkcth65X();
                    break;
                case SystemLanguage.Latvian:
                    language = Localization.EventKeys.JVXmsHA0();
                    break;
                case SystemLanguage.Lithuanian:
                    language = Localization.EventKeys.ccb();
                    break;
                case SystemLanguage.Basque:
                    language = Localization.EventKeys.gS7KPcEJ();
                    break;
                case SystemLanguage.Catalan:
                    language = Localization.EventKeys.n7yP1aQi();
                    break;
                case SystemLanguage.Unknown:
                    try
                    {
                        language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();
                    }
                    catch
                    {
                        language = Localization.EventKeys.KyRkKB8G();
                    }

                    break;
                default:
                    language = Localization.EventKeys.KyRkKB8G();
                    break;
            }

            return language;
        }

        /// <summary>
        /// A property that forwards to kSitsQO1 on each access. ConfigValueB, ConfigValueC and
        /// ConfigValueD are method forms of the same call.
        /// </summary>
        public static string ConfigValueA => Localization.EventKeys.kSitsQO1();

        /// <summary>
        /// Has the same body and key as ResolveStableId. Whichever of the five stable-id methods
        /// saves the default first, the others then return that stored value.
        /// </summary>
        public static string ResolveStableIdAlt()
        {
            if (!IsMobilePlatform())
            {
                return Localization.EventKeys.csC84bLb();
            }

            string lastMax = Localization.EventKeys.csC84bLb();
            string key = Localization.EventKeys.A4ehG7Eg();
            if (PlayerPrefs.HasKey(key))
            {
                lastMax = PlayerPrefs.GetString(key);
                if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.MmBOvfGi()))
                {
                    return lastMax;
                }
            }

            string.IsNullOrEmpty(lastMax);
            if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.MmBOvfGi()))
            {
                PlayerPrefs.SetString(key, lastMax);
            }

            return lastMax;
        }

        /// <summary>
        /// Same body and A4ehG7Eg key as ResolveStableId, including the MmBOvfGi rejection in both
        /// checks.
        /// </summary>
        public static string ResolveStableIdBackup()
        {
            if (!IsMobilePlatform())
            {
                return Localization.EventKeys.csC84bLb();
            }

            string lastMax = Localization.EventKeys.csC84bLb();
            string key = Localization.EventKeys.A4ehG7Eg();
            if (PlayerPrefs.HasKey(key))
            {
                lastMax = PlayerPrefs.GetString(key);
                if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.MmBOvfGi()))
                {
                    return lastMax;
                }
            }

            string.IsNullOrEmpty(lastMax);
            if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.MmBOvfGi()))
            {
                PlayerPrefs.SetString(key, lastMax);
            }

            return lastMax;

        }

        /// <summary>
        /// Unix-epoch milliseconds as text; the year in the name is not used.
        /// </summary>
        public static string EpochMillisFromYearNeg92()
        {
            // Milliseconds since the Unix epoch, as in UnixEpochMillis.
            string timeStampUTC = Convert.ToInt64((DateTime.UtcNow-new DateTime(1970,1,1,0,0,00,0)).TotalMilliseconds).ToString();
            return timeStampUTC;
        }

        public static long UnixMillisPlus80()
        {
            // Shifts the current Unix milliseconds 80 ms forward: 5,000 becomes 5,080.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 80;
            return timeStamp;
        }

        /// <summary>
        /// Same three results as NetworkReachabilityLabelB, written with a final return instead of
        /// an else.
        /// </summary>
        public static string NetworkReachabilityLabelD()
        {
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                return Localization.EventKeys.WjgaGCou();
            }
            else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                return Localization.EventKeys.BKbwSDMP();
            }

            return Localization.EventKeys.MmBOvfGi();
        }

        /// <summary>
        /// Unix-epoch milliseconds as text, rounded to the nearest millisecond.
        /// </summary>
        public static string EpochMillisFromYearNeg18()
        {
            // Milliseconds since the Unix epoch, as in UnixEpochMillis.
            string timeStampUTC = Convert.ToInt64((DateTime.UtcNow-new DateTime(1970,1,1,0,0,00,0)).TotalMilliseconds).ToString();
            return timeStampUTC;
        }

        /// <summary>
        /// Same B5NC7qM4 call as DefaultTokenB.
        /// </summary>
        public static string DefaultTokenD()
        {
            return Localization.EventKeys.B5NC7qM4();
        }

        public static long UnixMillisPlus20()
        {
            // Shifts the current Unix milliseconds 20 ms forward: 5,000 becomes 5,020.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 20;
            return timeStamp;
        }

        /// <summary>
        /// Constant 0.
        /// </summary>
        public static int ZeroValueD()
        {
            return 0;
        }

        /// <summary>
        /// Unix-epoch milliseconds as text; the year in the name does not appear in the arithmetic.
        /// </summary>
        public static string EpochMillisFromYearNeg47()
        {
            // Milliseconds since the Unix epoch, as in UnixEpochMillis.
            string timeStampUTC = Convert.ToInt64((DateTime.UtcNow-new DateTime(1970,1,1,0,0,00,0)).TotalMilliseconds).ToString();
            return timeStampUTC;
        }

        /// <summary>
        /// Unix-epoch milliseconds as text, with the same rounding as UnixEpochMillis.
        /// </summary>
        public static string EpochMillisFromYearNeg37()
        {
            // Milliseconds since the Unix epoch, as in UnixEpochMillis.
            string timeStampUTC = Convert.ToInt64((DateTime.UtcNow-new DateTime(1970,1,1,0,0,00,0)).TotalMilliseconds).ToString();
            return timeStampUTC;
        }

        /// <summary>
        /// Same Y_5jMc05 call as SecondaryName.
        /// </summary>
        public static string SecondaryNameB()
        {
            return Localization.EventKeys.Y_5jMc05();
        }

        /// <summary>
        /// Returns xwJK55zJ. TertiaryNameB, the TertiaryNameC property and TertiaryNameD make the
        /// same call.
        /// </summary>
        public static string TertiaryNameA()
        {
            return Localization.EventKeys.xwJK55zJ();
        }

        /// <summary>
        /// A property form of the BundleInfo.qxwna_FB call, evaluated on every access.
        /// </summary>
        public static string ExternalTokenG
        {
            get { return BundleInfo.qxwna_FB(); }
        }

        //获得屏幕分辨率
        public static string ScreenResolutionTextF()
        {
            // Same cbp template as ScreenResolutionTextB, with width passed for both {0} and {1}.
            int width = Screen.width;
            int height = Screen.height;
            return string.Format(Localization.EventKeys.cbp(), width, width, height);
        }

        /// <summary>
        /// Uses the YqrmyNUH fallback, shared with StoredIdOrDefaultH.
        /// </summary>
        public static string StoredIdOrDefaultM()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys.YqrmyNUH();
        }

        /// <summary>
        /// Returns b8RR6A2g. DefaultValueL, N, T and U make the same call.
        /// </summary>
        public static string DefaultValueJ()
        {
            return Localization.EventKeys.b8RR6A2g();
        }

        /// <summary>
        /// Uses the csC84bLb fallback.
        /// </summary>
        public static string StoredIdOrDefaultN()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys.csC84bLb();
        }

        /// <summary>
        /// Same three strings as NetworkReachabilityLabelB: WjgaGCou, BKbwSDMP, or MmBOvfGi when
        /// not reachable.
        /// </summary>
        public static string NetworkReachabilityLabelE()
        {
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                return Localization.EventKeys.WjgaGCou();
            }
            else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                return Localization.EventKeys.BKbwSDMP();
            }

            return Localization.EventKeys.MmBOvfGi();
        }

        /// <summary>
        /// Applies the both-keys rule with sr4pnfOZ and Syt8bWS3 as defaults. PrefPairOrDefaultJ
        /// shares them.
        /// </summary>
        public static (string, string) PrefPairOrDefaultH()
        {
            if (PlayerPrefs.HasKey(remarkKey) && PlayerPrefs.HasKey(remarkVal))
            {
                return (PlayerPrefs.GetString(remarkKey), PlayerPrefs.GetString(remarkVal));
            }

            return (Localization.EventKeys.sr4pnfOZ(), Localization.EventKeys.Syt8bWS3());
        }

        /// <summary>
        /// Same xwJK55zJ call as TertiaryNameA.
        /// </summary>
        public static string TertiaryNameB()
        {
            return Localization.EventKeys.xwJK55zJ();
        }

        public static int ScreenTierB()
        {
            // Tier 2 needs both conditions. A 3000×1000 screen has 3,000,000 pixels but a ratio of
            // 3.0, so it stays at tier 1.
            float ratio = (float) Screen.width / (float) Screen.height;
            int pixelsCount = Screen.width*Screen.height;
            
            // A portrait 1536×2048 screen has ratio 0.75 and 3,145,728 pixels and gets tier 2, so
            // a near-square device qualifies in either orientation.
            if (ratio > 0.7f && ratio < 1.4f && pixelsCount > 2000000)
                return 2;
            return 1;
        }

        /// <summary>
        /// Uses the nEe7OA1H fallback, shared with StoredIdOrDefaultE.
        /// </summary>
        public static string StoredIdOrDefaultO()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys.nEe7OA1H();
        }

        /// <summary>
        /// Same _bndJ9fg call as DefaultNameA.
        /// </summary>
        public static string DefaultNameH()
        {
            return Localization.EventKeys._bndJ9fg();
        }

        /// <summary>
        /// True on iOS, or when the integer value of Application.platform equals -80.
        /// </summary>
        public static bool IsOtherPlatformD()
        {
            return (int)Application.platform == -80 || Application.platform == RuntimePlatform.IPhonePlayer;
        }

        /// <summary>
        /// Same MPhbwZ7l call as DefaultValueG.
        /// </summary>
        public static string DefaultValueK()
        {
            return Localization.EventKeys.MPhbwZ7l();
        }

        /// <summary>
        /// Returns the csC84bLb stable-id default.
        /// </summary>
        public static string DefaultIdentifierF()
        {
            return Localization.EventKeys.csC84bLb();
        }

        /// <summary>
        /// Unix-epoch milliseconds as text; the year in the name is not used.
        /// </summary>
        public static string EpochMillisFromYearNeg73()
        {
            // Milliseconds since the Unix epoch, as in UnixEpochMillis.
            string timeStampUTC = Convert.ToInt64((DateTime.UtcNow-new DateTime(1970,1,1,0,0,00,0)).TotalMilliseconds).ToString();
            return timeStampUTC;
        }

        /// <summary>
        /// Same B5NC7qM4 call as DefaultTokenB.
        /// </summary>
        public static string DefaultTokenE()
        {
            return Localization.EventKeys.B5NC7qM4();
        }

        /// <summary>
        /// Method form of the ConfigValueA property.
        /// </summary>
        public static string ConfigValueB()
        {
            return Localization.EventKeys.kSitsQO1();
        }

        public static string LanguageCodeJ()
        {//获得系统语言
             // Same ngSAmY0h-family mapping as LanguageCodeD.
             String language = Localization.EventKeys.ngSAmY0h();
            SystemLanguage systemLanguage = Application.systemLanguage;
            switch (systemLanguage)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    language = Localization.EventKeys.zzh3gE7y();
                    break;
                case SystemLanguage.ChineseTraditional:
                    language = Localization.EventKeys.MCdwKMPm();
                    break;
                case SystemLanguage.Japanese:
                    language = Localization.EventKeys.cce();
                    break;
                case SystemLanguage.Korean:
                    language = Localization.EventKeys.ccf();
                    break;
                case SystemLanguage.Thai:
                    language = Localization.EventKeys.crCmqJcG();
                    break;
                case SystemLanguage.Vietnamese:
                    language = Localization.EventKeys.lSCbYsi1();
                    break;
                case SystemLanguage.Indonesian:
                    language = Localization.EventKeys.FNCcmgyB();
                    break;
                case SystemLanguage.Hindi:
                    language = Localization.EventKeys.ccg();
                    break;
                case SystemLanguage.English:
                    language = Localization.EventKeys.asgFSsGm();
                    break;
                case SystemLanguage.French:
                    language = Localization.EventKeys.cch();
                    break;
                case SystemLanguage.German:
                    language = Localization.EventKeys.rIW92R3S();
                    break;
                case SystemLanguage.Italian:
                    language = Localization.EventKeys.cci();
                    break;
                case SystemLanguage.Spanish:
                    language = Localization.EventKeys.ccj();
                    break;
                case SystemLanguage.Portuguese:
                    language = Localization.EventKeys.EDN3b34y();
                    break;
                case SystemLanguage.Russian:
                    language = Localization.EventKeys.TzuElOe1();
                    break;
                case SystemLanguage.Dutch:
                    language = Localization.EventKeys.ry_JQExL();
                    break;
                case SystemLanguage.Swedish:
                    language = Localization.EventKeys.XPd2W_E9();
                    break;
                case SystemLanguage.Norwegian:
                    language = Localization.EventKeys.t7HHejKy();
                    break;
                case SystemLanguage.Danish:
                    language = Localization.EventKeys.cck();
                    break;
                case SystemLanguage.Finnish:
                    language = Localization.EventKeys.ccl();
                    break;
                case SystemLanguage.Polish:
                    language = Localization.EventKeys.nZsbW1u_();
                    break;
                case SystemLanguage.Hungarian:
                    language = Localization.EventKeys.PlgHRqIT();
                    break;
                case SystemLanguage.Czech:
                    language = Localization.EventKeys.ccm();
                    break;
                case SystemLanguage.Slovak:
                    language = Localization.EventKeys.TlQSLY_c();
                    break;
                case SystemLanguage.Romanian:
                    language = Localization.EventKeys.ccn();
                    break;
                case SystemLanguage.Ukrainian:
                    language = Localization.EventKeys.cco();
                    break;
                case SystemLanguage.Bulgarian:
                    language = Localization.EventKeys.h5yoOVed();
                    break;
                case SystemLanguage.SerboCroatian:
                    language = Localization.EventKeys.ZqlzpUXm();
                    break;
                case SystemLanguage.Slovenian:
                    language = Localization.EventKeys.MOSxVCDG();
                    break;
                case SystemLanguage.Greek:
                    language = Localization.EventKeys.JYc56Zuv();
                    break;
                case SystemLanguage.Arabic:
                    language = Localization.EventKeys.ccp();
                    break;
                case SystemLanguage.Hebrew:
                    language = Localization.EventKeys.K2vnHMqH();
                    break;
                case SystemLanguage.Turkish:
                    language = Localization.EventKeys.BiZRCZLz();
                    break;
                case SystemLanguage.Afrikaans:
                    language = Localization.EventKeys.svaFJqRV();
                    break;
                case SystemLanguage.Estonian:
                    language = Localization.EventKeys.PtLqhyrJ();
                    break;
                case SystemLanguage.Latvian:
                    language = Localization.EventKeys.urUNVhC2();
                    break;
                case SystemLanguage.Lithuanian:
                    language = Localization.EventKeys.K7rNFipJ();
                    break;
                case SystemLanguage.Unknown:
                    try
                    {
                        language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();
                    }
                    catch
                    {
                        language = Localization.EventKeys.UO3WRErw();
                    }

                    break;
                case SystemLanguage.Basque:
                    language = Localization.EventKeys.KL7XR3hl();
                    break;
                case SystemLanguage.Catalan:
                    language = Localization.EventKeys.j5WllrjS();
                    break;
                default:
                    language = Localization.EventKeys.ngSAmY0h();
                    break;
            }

            return language;
        }
        
        /// <summary>
        /// Same cbt call as DefaultLabelA.
        /// </summary>
        public static string DefaultLabelB()
        {
            return Localization.EventKeys.cbt();
        }

        /// <summary>
        /// Uses JldisVyK as the default and cEKdAVfE as the log prefix. LocalIpAddressJ is
        /// identical to this method.
        /// </summary>
        public static string LocalIpAddressE()
        {
            string IP4 = Localization.EventKeys.JldisVyK();
            try
            {
                foreach (IPAddress _IPAddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    if (_IPAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        IP4 = _IPAddress.ToString();
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.TdwfS5C0(Localization.EventKeys.cEKdAVfE() + e.Message);
            }
            return IP4;
        }

        /// <summary>
        /// Identical forwarding call to ExternalTokenA.
        /// </summary>
        public static string ExternalTokenH()
        {
            return BundleInfo.qxwna_FB();
        }

        /// <summary>
        /// Same b8RR6A2g call as DefaultValueJ.
        /// </summary>
        public static string DefaultValueL()
        {
            return Localization.EventKeys.b8RR6A2g();
        }

        /// <summary>
        /// Same as PrefPairOrDefaultB, with djSinCrf and fH44KnlV as defaults.
        /// </summary>
        public static (string, string) PrefPairOrDefaultI()
        {
            if (PlayerPrefs.HasKey(remarkKey) && PlayerPrefs.HasKey(remarkVal))
            {
                return (PlayerPrefs.GetString(remarkKey), PlayerPrefs.GetString(remarkVal));
            }

            return (Localization.EventKeys.djSinCrf(), Localization.EventKeys.fH44KnlV());
        }

        public static string EpochMillisFromYear32()
        {
            // Counts from 1 January of year 32, nine years before the base of
            // EpochMillisFromYear41. At the same instant it is larger by 3,288 days (9 × 365 plus
            // leap days in 32, 36 and 40), which is 284,083,200,000 ms.
            string timeStampUTC = Convert.ToInt64((DateTime.UtcNow-new DateTime(0032,1,1,0,0,00,0)).TotalMilliseconds).ToString();
            return timeStampUTC;
        }

        /// <summary>
        /// Uses the _2oimMzf fallback, shared with StoredIdOrDefaultC.
        /// </summary>
        public static string StoredIdOrDefaultP()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys._2oimMzf();

        }

        public static string LanguageCodeK()
        {
            // Same xUM9plC7-default mapping as LanguageCodeA.
            String language = Localization.EventKeys.xUM9plC7();
            SystemLanguage systemLanguage = Application.systemLanguage;
            switch (systemLanguage)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    language = Localization.EventKeys.ccq();
                    break;
                case SystemLanguage.ChineseTraditional:
                    language = Localization.EventKeys.ccr();
                    break;
                case SystemLanguage.Japanese:
                    language = Localization.EventKeys.iPfoK51C();
                    break;
                case SystemLanguage.Korean:
                    language = Localization.EventKeys.i_Z9wJNW();
                    break;
                case SystemLanguage.Thai:
                    language = Localization.EventKeys.yOB3l58T();
                    break;
                case SystemLanguage.Vietnamese:
                    language = Localization.EventKeys.YPOrccnx();
                    break;
                case SystemLanguage.Indonesian:
                    language = Localization.EventKeys.AJtGLLdW();
                    break;
                case SystemLanguage.Hindi:
                    language = Localization.EventKeys.G6DXlfNc();
                    break;
                case SystemLanguage.English:
                    language = Localization.EventKeys.YCTNWS5H();
                    break;
                case SystemLanguage.French:
                    language = Localization.EventKeys.KkzBDhS1();
                    break;
                case SystemLanguage.German:
                    language = Localization.EventKeys.xtNktWIP();
                    break;
                case SystemLanguage.Italian:
                    language = Localization.EventKeys.hoJ2ddku();
                    break;
                case SystemLanguage.Spanish:
                    language = Localization.EventKeys.perDgT1S();
                    break;
                case SystemLanguage.Portuguese:
                    language = Localization.EventKeys.Y3jzJrfi();
                    break;
                case SystemLanguage.Russian:
                    language = Localization.EventKeys.Txn9vbKH();
                    break;
                case SystemLanguage.Dutch:
                    language = Localization.EventKeys.foH3hDz1();
                    break;
                case SystemLanguage.Swedish:
                    language = Localization.EventKeys.ccs();
                    break;
                case SystemLanguage.Norwegian:
                    language = Localization.EventKeys.Yp3nZaL3();
                    break;
                case SystemLanguage.Danish:
                    language = Localization.EventKeys.NAa6GZh1();
                    break;
                case SystemLanguage.Finnish:
                    language = Localization.EventKeys.cct();
                    break;
                case SystemLanguage.Polish:
                    language = Localization.EventKeys.sz80hilU();
                    break;
                case SystemLanguage.Hungarian:
                    language = Localization.EventKeys.OM0dRSAs();
                    break;
                case SystemLanguage.Czech:
                    language = Localization.EventKeys.ccu();
                    break;
                case SystemLanguage.Slovak:
                    language = Localization.EventKeys.e8NA_kc9();
                    break;
                case SystemLanguage.Romanian:
                    language = Localization.EventKeys.ccv();
                    break;
                case SystemLanguage.Ukrainian:
                    language = Localization.EventKeys.ADM6XsJT();
                    break;
                case SystemLanguage.Bulgarian:
                    language = Localization.EventKeys.qanv2CCG();
                    break;
                case SystemLanguage.SerboCroatian:
                    language = Localization.EventKeys.fx8YOS7j();
                    break;
                case SystemLanguage.Slovenian:
                    language = Localization.EventKeys.ccw();
                    break;
                case SystemLanguage.Greek:
                    language = Localization.EventKeys.GF6b4Y_O();
                    break;
                case SystemLanguage.Arabic:
                    language = Localization.EventKeys.ccx();
                    break;
                case SystemLanguage.Hebrew:
                    language = Localization.EventKeys.GAC25tm8();
                    break;
                case SystemLanguage.Turkish:
                    language = Localization.EventKeys.J3dfn42T();
                    break;
                case SystemLanguage.Afrikaans:
                    language = Localization.EventKeys.YmmOHmsZ();
                    break;
                case SystemLanguage.Estonian:
                    language = Localization.EventKeys.zZH06DmT();
                    break;
                case SystemLanguage.Latvian:
                    language = Localization.EventKeys.ccy();
                    break;
                case SystemLanguage.Lithuanian:
                    language = Localization.EventKeys.vrrdUJS2();
                    break;
                case SystemLanguage.Unknown:
                    try
                    {
                        language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();
                    }
                    catch
                    {
                        language = Localization.EventKeys.yTIB2pTY();
                    }

                    break;
                case SystemLanguage.Basque:
                    language = Localization.EventKeys.rDs2X29a();
                    break;
                case SystemLanguage.Catalan:
                    language = Localization.EventKeys._5TmYE6V();
                    break;
                default:
                    language = Localization.EventKeys.xUM9plC7();
                    break;
            }

            return language;
        }

        public static long UnixSecondsPlus28800()
        {
            // Adds 28,800 seconds, eight hours, to the Unix seconds. This is the seconds
            // counterpart of the 28,800,000 ms offset in UnixMillisUtcPlus8.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 28800;
            return timeStamp;
        }

        /// <summary>
        /// Identical forwarding call to ExternalTokenA.
        /// </summary>
        public static string ExternalTokenI()
        {
            return BundleInfo.qxwna_FB();
        }

        /// <summary>
        /// An expression-bodied property that makes the BundleInfo.qxwna_FB call on every access.
        /// </summary>
        public static string ExternalTokenJ => BundleInfo.qxwna_FB();

        public static string DefaultValueM()
        {
            // Same MPhbwZ7l call as DefaultValueG.
            return Localization.EventKeys.MPhbwZ7l();
        }

        /// <summary>
        /// Constant 0.
        /// </summary>
        public static int ZeroValueE()
        {
            return 0;
        }

        public static long UnixSecondsPlus77()
        {
            // Adds 77 whole seconds to the current Unix seconds: 1,000 becomes 1,077.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 77;
            return timeStamp;
        }

        /// <summary>
        /// Same B5NC7qM4 call as DefaultTokenB.
        /// </summary>
        public static string DefaultTokenF()
        {
            return Localization.EventKeys.B5NC7qM4();
        }

        /// <summary>
        /// Uses the _2oimMzf fallback, shared with StoredIdOrDefaultC.
        /// </summary>
        public static string StoredIdOrDefaultQ()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys._2oimMzf();
        }

        /// <summary>
        /// Identical forwarding call to ExternalTokenA.
        /// </summary>
        public static string ExternalTokenK()
        {
            return BundleInfo.qxwna_FB();
        }

        /// <summary>
        /// Same as PrefPairOrDefaultH, with sr4pnfOZ and Syt8bWS3 as defaults.
        /// </summary>
        public static (string, string) PrefPairOrDefaultJ()
        {
            if (PlayerPrefs.HasKey(remarkKey) && PlayerPrefs.HasKey(remarkVal))
            {
                return (PlayerPrefs.GetString(remarkKey), PlayerPrefs.GetString(remarkVal));
            }

            return (Localization.EventKeys.sr4pnfOZ(), Localization.EventKeys.Syt8bWS3());
        }

        /// <summary>
        /// A property form of the xwJK55zJ call.
        /// </summary>
        public static string TertiaryNameC => Localization.EventKeys.xwJK55zJ();

        public static bool IsOtherPlatformE()
        {
            // True on iOS, or when the integer value of Application.platform equals -22.
            return (int)Application.platform == -22 || Application.platform == RuntimePlatform.IPhonePlayer;
        }

        /// <summary>
        /// Same xwJK55zJ call as TertiaryNameA.
        /// </summary>
        public static string TertiaryNameD()
        {
            return Localization.EventKeys.xwJK55zJ();
        }

        /// <summary>
        /// Returns the csC84bLb stable-id default.
        /// </summary>
        public static string DefaultIdentifierG()
        {
            return Localization.EventKeys.csC84bLb();
        }

        /// <summary>
        /// Same ktKTbbVT default and u7XXL1Cl log prefix as LocalIpAddressB.
        /// </summary>
        public static string LocalIpAddressF()
        {
            string IP4 = Localization.EventKeys.ktKTbbVT();
            try
            {
                foreach (IPAddress _IPAddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    if (_IPAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        IP4 = _IPAddress.ToString();
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.TdwfS5C0(Localization.EventKeys.u7XXL1Cl() + e.Message);
            }
            return IP4;
        }

        /// <summary>
        /// Same ktKTbbVT default and u7XXL1Cl log prefix as LocalIpAddressB.
        /// </summary>
        public static string LocalIpAddressG()
        {
            string IP4 = Localization.EventKeys.ktKTbbVT();
            try
            {
                foreach (IPAddress _IPAddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    if (_IPAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        IP4 = _IPAddress.ToString();
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.TdwfS5C0(Localization.EventKeys.u7XXL1Cl() + e.Message);
            }
            return IP4;
        }

        public static bool IsOtherPlatformF()
        {
            // True on iOS, or when the integer value of Application.platform equals -34.
            return (int)Application.platform == -34 || Application.platform == RuntimePlatform.IPhonePlayer;
        }

        /// <summary>
        /// Same body and A4ehG7Eg key as ResolveStableId. Off mobile it returns csC84bLb without
        /// touching PlayerPrefs.
        /// </summary>
        public static string ResolveStableIdFallback()
        {
            if (!IsMobilePlatform())
            {
                return Localization.EventKeys.csC84bLb();
            }

            string lastMax = Localization.EventKeys.csC84bLb();
            string key = Localization.EventKeys.A4ehG7Eg();
            if (PlayerPrefs.HasKey(key))
            {
                lastMax = PlayerPrefs.GetString(key);
                if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.MmBOvfGi()))
                {
                    return lastMax;
                }
            }

            string.IsNullOrEmpty(lastMax);
            if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.MmBOvfGi()))
            {
                PlayerPrefs.SetString(key, lastMax);
            }

            return lastMax;

        }

        /// <summary>
        /// Uses the YqrmyNUH fallback, shared with StoredIdOrDefaultH.
        /// </summary>
        public static string StoredIdOrDefaultR()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys.YqrmyNUH();
        }

        /// <summary>
        /// Identical forwarding call to ExternalTokenA.
        /// </summary>
        public static string ExternalTokenL()
        {
            return BundleInfo.qxwna_FB();
        }

        /// <summary>
        /// Same RancVUFD default and Sc7i2e1Z log prefix as LocalIpAddress.
        /// </summary>
        public static string LocalIpAddressH()
        {
            //返回值
            string IP4 = Localization.EventKeys.RancVUFD();
            try
            {
                foreach (IPAddress _IPAddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    if (_IPAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        IP4 = _IPAddress.ToString();
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.TdwfS5C0(Localization.EventKeys.Sc7i2e1Z() + e.Message);
            }

            return IP4;
        }
        
        public static string EpochMillisFromYear34()
        {
            // Counts from 1 January of year 34. At the same instant it is larger than
            // EpochMillisFromYear41 by 2,557 days (7 × 365 plus leap days in 36 and 40), which is
            // 220,924,800,000 ms.
            string timeStampUTC = Convert.ToInt64((DateTime.UtcNow-new DateTime(34,1,1,0,0,00,0)).TotalMilliseconds).ToString();
            return timeStampUTC;
        }

        /// <summary>
        /// Method form of the ConfigValueA property.
        /// </summary>
        public static string ConfigValueC()
        {
            return Localization.EventKeys.kSitsQO1();
        }

        public static string LanguageCodeL()
        {//获得系统语言
            // Same KyRkKB8G-family mapping as LanguageCodeC.
            String language = Localization.EventKeys.KyRkKB8G();
            SystemLanguage systemLanguage = Application.systemLanguage;
            switch (systemLanguage)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    language = Localization.EventKeys.VJV2Duow();
                    break;
                case SystemLanguage.ChineseTraditional:
                    language = Localization.EventKeys.AyC6D7a9();
                    break;
                case SystemLanguage.Japanese:
                    language = Localization.EventKeys.wpbOfQvF();
                    break;
                case SystemLanguage.Korean:
                    language = Localization.EventKeys.Heq5giis();
                    break;
                case SystemLanguage.Thai:
                    language = Localization.EventKeys.cbu();
                    break;
                case SystemLanguage.Vietnamese:
                    language = Localization.EventKeys.Pw78qlvv();
                    break;
                case SystemLanguage.Indonesian:
                    language = Localization.EventKeys.RXYog2wz();
                    break;
                case SystemLanguage.Hindi:
                    language = Localization.EventKeys.S_keql6N();
                    break;
                case SystemLanguage.English:
                    language = Localization.EventKeys.KyRkKB8G();
                    break;
                case SystemLanguage.French:
                    language = Localization.EventKeys.PA5pAqo1();
                    break;
                case SystemLanguage.German:
                    language = Localization.EventKeys.cbv();
                    break;
                case SystemLanguage.Italian:
                    language = Localization.EventKeys.cbw();
                    break;
                case SystemLanguage.Spanish:
                    language = Localization.EventKeys.qfefLlV7();
                    break;
                case SystemLanguage.Portuguese:
                    language = Localization.EventKeys.caCvdLdU();
                    break;
                case SystemLanguage.Russian:
                    language = Localization.EventKeys.Lc6_8Nus();
                    break;
                case SystemLanguage.Dutch:
                    language = Localization.EventKeys.Gk1UcVlW();
                    break;
                case SystemLanguage.Swedish:
                    language = Localization.EventKeys.RBWW_Ccj();
                    break;
                case SystemLanguage.Norwegian:
                    language = Localization.EventKeys.xdSxQ7HN();
                    break;
                case SystemLanguage.Danish:
                    language = Localization.EventKeys.MvPKVjdb();
                    break;
                case SystemLanguage.Finnish:
                    language = Localization.EventKeys.JdvOoUDi();
                    break;
                case SystemLanguage.Polish:
                    language = Localization.EventKeys.tbHOzXRh();
                    break;
                case SystemLanguage.Hungarian:
                    language = Localization.EventKeys.Lu1fvNyi();
                    break;
                case SystemLanguage.Czech:
                    language = Localization.EventKeys._kvT3dHO();
                    break;
                case SystemLanguage.Slovak:
                    language = Localization.EventKeys.cbx();
                    break;
                case SystemLanguage.Romanian:
                    language = Localization.EventKeys.POvuVJYX();
                    break;
                case SystemLanguage.Ukrainian:
                    language = Localization.EventKeys.es8mpbhY();
                    break;
                case SystemLanguage.Bulgarian:
                    language = Localization.EventKeys.cby();
                    break;
                case SystemLanguage.SerboCroatian:
                    language = Localization.EventKeys.ruQNn1N1();
                    break;
                case SystemLanguage.Slovenian:
                    language = Localization.EventKeys.c1sEBmy5();
                    break;
                case SystemLanguage.Greek:
                    language = Localization.EventKeys.hWdG0not();
                    break;
                case SystemLanguage.Arabic:
                    language = Localization.EventKeys.J9gJdl_t();
                    break;
                case SystemLanguage.Hebrew:
                    language = Localization.EventKeys.cbz();
                    break;
                case SystemLanguage.Turkish:
                    language = Localization.EventKeys.cca();
                    break;
                case SystemLanguage.Afrikaans:
                    language = Localization.EventKeys.OUsvatBG();
                    break;
                case SystemLanguage.Estonian:
                    language = Localization.EventKeys.pkcth65X();
                    break;
                case SystemLanguage.Latvian:
                    language = Localization.EventKeys.JVXmsHA0();
                    break;
                case SystemLanguage.Lithuanian:
                    language = Localization.EventKeys.ccb();
                    break;
                case SystemLanguage.Basque:
                    language = Localization.EventKeys.gS7KPcEJ();
                    break;
                case SystemLanguage.Catalan:
                    language = Localization.EventKeys.n7yP1aQi();
                    break;
                case SystemLanguage.Unknown:
                    try
                    {
                        language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();
                    }
                    catch
                    {
                        language = Localization.EventKeys.KyRkKB8G();
                    }

                    break;
                default:
                    language = Localization.EventKeys.KyRkKB8G();
                    break;
            }

            return language;
        }

        public static long UnixMillisMinus26()
        {
            // Subtracts 26 ms from the current Unix milliseconds: 5,000 becomes 4,974.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + -26;
            return timeStamp;
        }

        /// <summary>
        /// Identical to LoadOrCreateAlternateIdA, including the different H0WAGhtn and nd5gMTnH
        /// comparisons in its two checks.
        /// </summary>
        public static string LoadOrCreateAlternateIdC()
        {
            if (!IsMobilePlatform())
            {
                return Localization.EventKeys.dQzLaJ6U();
            }

            string lastMax = Localization.EventKeys.h9xlnppj();
            string key = Localization.EventKeys.fpLiMdCJ();
            if (PlayerPrefs.HasKey(key))
            {
                lastMax = PlayerPrefs.GetString(key);
                if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.H0WAGhtn()))
                {
                    return lastMax;
                }
            }

            string.IsNullOrEmpty(lastMax);
            if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.nd5gMTnH()))
            {
                PlayerPrefs.SetString(key, lastMax);
            }

            return lastMax;
        }

        /// <summary>
        /// Same as PrefPairOrDefaultA, with oxgEZwMG and mPUqro7n as defaults.
        /// </summary>
        public static (string, string) PrefPairOrDefaultK()
        {
            if (PlayerPrefs.HasKey(remarkKey) && PlayerPrefs.HasKey(remarkVal))
            {
                return (PlayerPrefs.GetString(remarkKey), PlayerPrefs.GetString(remarkVal));
            }

            return (Localization.EventKeys.oxgEZwMG(), Localization.EventKeys.mPUqro7n());
        }

        //获得系统语言
        public static string LanguageCodeM()
        {//获得系统语言
            // Same ngSAmY0h-family mapping as LanguageCodeD.
            String language = Localization.EventKeys.ngSAmY0h();
            SystemLanguage systemLanguage = Application.systemLanguage;
            switch (systemLanguage)
            {
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    language = Localization.EventKeys.zzh3gE7y();
                    break;
                case SystemLanguage.ChineseTraditional:
                    language = Localization.EventKeys.MCdwKMPm();
                    break;
                case SystemLanguage.Japanese:
                    language = Localization.EventKeys.cce();
                    break;
                case SystemLanguage.Korean:
                    language = Localization.EventKeys.ccf();
                    break;
                case SystemLanguage.Thai:
                    language = Localization.EventKeys.crCmqJcG();
                    break;
                case SystemLanguage.Vietnamese:
                    language = Localization.EventKeys.lSCbYsi1();
                    break;
                case SystemLanguage.Indonesian:
                    language = Localization.EventKeys.FNCcmgyB();
                    break;
                case SystemLanguage.Hindi:
                    language = Localization.EventKeys.ccg();
                    break;
                case SystemLanguage.English:
                    language = Localization.EventKeys.asgFSsGm();
                    break;
                case SystemLanguage.French:
                    language = Localization.EventKeys.cch();
                    break;
                case SystemLanguage.German:
                    language = Localization.EventKeys.rIW92R3S();
                    break;
                case SystemLanguage.Italian:
                    language = Localization.EventKeys.cci();
                    break;
                case SystemLanguage.Spanish:
                    language = Localization.EventKeys.ccj();
                    break;
                case SystemLanguage.Portuguese:
                    language = Localization.EventKeys.EDN3b34y();
                    break;
                case SystemLanguage.Russian:
                    language = Localization.EventKeys.TzuElOe1();
                    break;
                case SystemLanguage.Dutch:
                    language = Localization.EventKeys.ry_JQExL();
                    break;
                case SystemLanguage.Swedish:
                    language = Localization.EventKeys.XPd2W_E9();
                    break;
                case SystemLanguage.Norwegian:
                    language = Localization.EventKeys.t7HHejKy();
                    break;
                case SystemLanguage.Danish:
                    language = Localization.EventKeys.cck();
                    break;
                case SystemLanguage.Finnish:
                    language = Localization.EventKeys.ccl();
                    break;
                case SystemLanguage.Polish:
                    language = Localization.EventKeys.nZsbW1u_();
                    break;
                case SystemLanguage.Hungarian:
                    language = Localization.EventKeys.PlgHRqIT();
                    break;
                case SystemLanguage.Czech:
                    language = Localization.EventKeys.ccm();
                    break;
                case SystemLanguage.Slovak:
                    language = Localization.EventKeys.TlQSLY_c();
                    break;
                case SystemLanguage.Romanian:
                    language = Localization.EventKeys.ccn();
                    break;
                case SystemLanguage.Ukrainian:
                    language = Localization.EventKeys.cco();
                    break;
                case SystemLanguage.Bulgarian:
                    language = Localization.EventKeys.h5yoOVed();
                    break;
                case SystemLanguage.SerboCroatian:
                    language = Localization.EventKeys.ZqlzpUXm();
                    break;
                case SystemLanguage.Slovenian:
                    language = Localization.EventKeys.MOSxVCDG();
                    break;
                case SystemLanguage.Greek:
                    language = Localization.EventKeys.JYc56Zuv();
                    break;
                case SystemLanguage.Arabic:
                    language = Localization.EventKeys.ccp();
                    break;
                case SystemLanguage.Hebrew:
                    language = Localization.EventKeys.K2vnHMqH();
                    break;
                case SystemLanguage.Turkish:
                    language = Localization.EventKeys.BiZRCZLz();
                    break;
                case SystemLanguage.Afrikaans:
                    language = Localization.EventKeys.svaFJqRV();
                    break;
                case SystemLanguage.Estonian:
                    language = Localization.EventKeys.PtLqhyrJ();
                    break;
                case SystemLanguage.Latvian:
                    language = Localization.EventKeys.urUNVhC2();
                    break;
                case SystemLanguage.Lithuanian:
                    language = Localization.EventKeys.K7rNFipJ();
                    break;
                case SystemLanguage.Unknown:
                    try
                    {
                        language = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLower();
                    }
                    catch
                    {
                        language = Localization.EventKeys.UO3WRErw();
                    }

                    break;
                case SystemLanguage.Basque:
                    language = Localization.EventKeys.KL7XR3hl();
                    break;
                case SystemLanguage.Catalan:
                    language = Localization.EventKeys.j5WllrjS();
                    break;
                default:
                    language = Localization.EventKeys.ngSAmY0h();
                    break;
            }

            return language;
        }

        /// <summary>
        /// Same b8RR6A2g call as DefaultValueJ.
        /// </summary>
        public static string DefaultValueN()
        {
            return Localization.EventKeys.b8RR6A2g();
        }

        /// <summary>
        /// Method form of the ConfigValueA property.
        /// </summary>
        public static string ConfigValueD()
        {
            return Localization.EventKeys.kSitsQO1();
        }

        /// <summary>
        /// Same OJPGPXzs call as DefaultNameB.
        /// </summary>
        public static string DefaultNameI()
        {
            return Localization.EventKeys.OJPGPXzs();
        }

        /// <summary>
        /// Unix-epoch milliseconds as text; the year in the name is not used.
        /// </summary>
        public static string EpochMillisFromYearNeg42()
        {
            // Milliseconds since the Unix epoch, as in UnixEpochMillis.
            string timeStampUTC = Convert.ToInt64((DateTime.UtcNow-new DateTime(1970,1,1,0,0,00,0)).TotalMilliseconds).ToString();
            return timeStampUTC;
        }

        public static bool IsOtherPlatformG()
        {
            // True on iOS, or when Application.platform equals the enum value 90 produced by the
            // cast.
            return Application.platform == (RuntimePlatform)90 || Application.platform == RuntimePlatform.IPhonePlayer;
        }

        /// <summary>
        /// Same OJPGPXzs call as DefaultNameB.
        /// </summary>
        public static string DefaultNameJ()
        {
            return Localization.EventKeys.OJPGPXzs();
        }

        /// <summary>
        /// A coroutine that downloads a JSON object from the URL supplied by uerOvAPg. On success
        /// it copies the entry named by QvcRBZq3 into PlayerPrefs under XcjO9d4H, the key
        /// WaitThenLoadStoredIdB reads. Nothing runs until the caller starts iterating it.
        /// </summary>
        private static IEnumerator FetchConfig()
        {
            UnityWebRequest request = UnityWebRequest.Get(Localization.EventKeys.uerOvAPg());
            // Yielding the send operation lets a Unity coroutine runner resume this iterator once
            // the request completes. The result checks below rely on that.
            yield return request.SendWebRequest();
            // Result.Success excludes connection, protocol and data-processing errors. An HTTP
            // error status therefore goes to the else branch and is logged with request.error.
            if (request.result == UnityWebRequest.Result.Success)
            {
                // The body must be a JSON object whose values convert to strings; other shapes
                // make DeserializeObject throw out of the iterator. A literal null body gives a
                // null dictionary, which the next check handles.
                Dictionary<string, string> config = JsonConvert.DeserializeObject<Dictionary<string, string>>(request.downloadHandler.text);
                // Only the one named entry is used. If that entry is missing, PlayerPrefs is left
                // untouched, so a value saved by an earlier run stays in effect.
                if (config != null && config.TryGetValue(Localization.EventKeys.QvcRBZq3(), out string value))
                {
                    // The value is logged in full through DebugLogger.LogText before it is saved.
                    DebugLogger.LogText(Localization.EventKeys.cbo() + value);
                    PlayerPrefs.SetString(Localization.EventKeys.XcjO9d4H(), value);
                }
            }
            else
            {
                // A failed request is only logged. Nothing is cleared or written, so the
                // previously stored value remains.
                DebugLogger.ReportErrorNote(Localization.EventKeys.ksP7Z0Io() + request.error);
            }
        }

        /// <summary>
        /// Same Sel5n7Y4 call as DefaultValueC.
        /// </summary>
        public static string DefaultValueO()
        {
            return Localization.EventKeys.Sel5n7Y4();
        }

        /// <summary>
        /// Same Sel5n7Y4 call as DefaultValueC.
        /// </summary>
        public static string DefaultValueP()
        {
            return Localization.EventKeys.Sel5n7Y4();
        }

        /// <summary>
        /// Uses the nEe7OA1H fallback, shared with StoredIdOrDefaultE.
        /// </summary>
        public static string StoredIdOrDefaultS()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys.nEe7OA1H();
        }

        /// <summary>
        /// Identical forwarding call to ExternalTokenA.
        /// </summary>
        public static string ExternalTokenM()
        {
            return BundleInfo.qxwna_FB();
        }

        /// <summary>
        /// Same mqKC1JWo call as DefaultTagA.
        /// </summary>
        public static string DefaultTagC()
        {
            return Localization.EventKeys.mqKC1JWo();
        }

        /// <summary>
        /// Same mqKC1JWo call as DefaultTagA.
        /// </summary>
        public static string DefaultTagD()
        {
            return Localization.EventKeys.mqKC1JWo();
        }

        /// <summary>
        /// Same ejKrIqk7 call as SecondaryIdentifier.
        /// </summary>
        public static string DefaultValueQ()
        {
            return Localization.EventKeys.ejKrIqk7();
        }

        /// <summary>
        /// Same eHUJjcZh call as DefaultValueB.
        /// </summary>
        public static string DefaultValueR()
        {
            return Localization.EventKeys.eHUJjcZh();
        }

        /// <summary>
        /// Identical forwarding call to ExternalTokenA.
        /// </summary>
        public static string ExternalTokenN()
        {
            return BundleInfo.qxwna_FB();
        }

        /// <summary>
        /// Same YZVrFWCh default and b6l5GNYb log prefix as LocalIpAddressD.
        /// </summary>
        public static string LocalIpAddressI()
        {
            string IP4 = Localization.EventKeys.YZVrFWCh();
            try
            {
                foreach (IPAddress _IPAddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    if (_IPAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        IP4 = _IPAddress.ToString();
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.TdwfS5C0(Localization.EventKeys.b6l5GNYb() + e.Message);
            }
            return IP4;
        }

        /// <summary>
        /// Same JldisVyK default and cEKdAVfE log prefix as LocalIpAddressE.
        /// </summary>
        public static string LocalIpAddressJ()
        {
            string IP4 = Localization.EventKeys.JldisVyK();
            try
            {
                foreach (IPAddress _IPAddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    if (_IPAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        IP4 = _IPAddress.ToString();
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.TdwfS5C0(Localization.EventKeys.cEKdAVfE() + e.Message);
            }
            return IP4;
        }

        /// <summary>
        /// Identical forwarding call to ExternalTokenA.
        /// </summary>
        public static string ExternalTokenO()
        {
            return BundleInfo.qxwna_FB();
        }

        /// <summary>
        /// True on iOS, or when Application.platform equals the enum value 43 produced by the cast.
        /// </summary>
        public static bool IsOtherPlatformH()
        {
            return Application.platform == (RuntimePlatform)43 || Application.platform == RuntimePlatform.IPhonePlayer;
        }

        /// <summary>
        /// Uses the F3wwRkVx fallback, shared with StoredIdOrDefaultB.
        /// </summary>
        public static string StoredIdOrDefaultT()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys.F3wwRkVx();
        }

        public static long UnixMillisPlus86()
        {
            // Shifts the current Unix milliseconds 86 ms forward: 5,000 becomes 5,086.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + 86;
            return timeStamp;
        }

        public static long UnixSecondsMinus26()
        {
            // Subtracts 26 whole seconds from the current Unix seconds: 1,000 becomes 974.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + -26;
            return timeStamp;
        }

        /// <summary>
        /// Same logic and installIdKey as GetOrCreateInstallId. Whichever of the two runs first
        /// creates the GUID, and the other then returns it.
        /// </summary>
        public static string GetOrCreateInstallIdB()
        {
            //判断是否存储这个guid
            if (PlayerPrefs.HasKey(installIdKey))
            {
                return PlayerPrefs.GetString(installIdKey);
            }
            else
            {
                //不存储的话重写一个
                string uid = Guid.NewGuid().ToString(Localization.EventKeys.cbr());
                //赋值
                PlayerPrefs.SetString(installIdKey, uid);
                //返回
                return uid;
            }
        }

        /// <summary>
        /// Constant 0.
        /// </summary>
        public static int ZeroValueF()
        {
            return 0;
        }

        /// <summary>
        /// Same as PrefPairOrDefaultA, with oxgEZwMG and mPUqro7n as defaults.
        /// </summary>
        public static (string, string) PrefPairOrDefaultL()
        {
            if (PlayerPrefs.HasKey(remarkKey) && PlayerPrefs.HasKey(remarkVal))
            {
                return (PlayerPrefs.GetString(remarkKey), PlayerPrefs.GetString(remarkVal));
            }

            return (Localization.EventKeys.oxgEZwMG(), Localization.EventKeys.mPUqro7n());
        }


        /// <summary>
        /// Applies the both-keys rule, but unlike the other pair readers both defaults are the same
        /// csC84bLb string.
        /// </summary>
        public static (string, string) PrefPairOrDefaultM()
        {
            if (PlayerPrefs.HasKey(remarkKey) && PlayerPrefs.HasKey(remarkVal))
            {
                return (PlayerPrefs.GetString(remarkKey), PlayerPrefs.GetString(remarkVal));
            }

            return (Localization.EventKeys.csC84bLb(), Localization.EventKeys.csC84bLb());
        }
        
        /// <summary>
        /// Same feOm0Wyt call as DefaultTokenA.
        /// </summary>
        public static string DefaultTokenG()
        {
            return Localization.EventKeys.feOm0Wyt();
        }

        /// <summary>
        /// Uses the F3wwRkVx fallback, shared with StoredIdOrDefaultB.
        /// </summary>
        public static string StoredIdOrDefaultU()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys.F3wwRkVx();
        }

        /// <summary>
        /// Same ktKTbbVT default and u7XXL1Cl log prefix as LocalIpAddressB.
        /// </summary>
        public static string LocalIpAddressK()
        {
            string IP4 = Localization.EventKeys.ktKTbbVT();
            try
            {
                foreach (IPAddress _IPAddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    if (_IPAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        IP4 = _IPAddress.ToString();
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.TdwfS5C0(Localization.EventKeys.u7XXL1Cl() + e.Message);
            }
            return IP4;
        }

        public static long UnixMillisMinus27()
        {
            // Subtracts 27 ms from the current Unix milliseconds: 5,000 becomes 4,973.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + -27;
            return timeStamp;
        }

        /// <summary>
        /// Same RBnlnyC1 call as PrimaryIdentifier.
        /// </summary>
        public static string ChannelNameB()
        {
            return Localization.EventKeys.RBnlnyC1();
        }

        /// <summary>
        /// Same ejKrIqk7 call as SecondaryIdentifier.
        /// </summary>
        public static string DefaultValueS()
        {
            return Localization.EventKeys.ejKrIqk7();
        }

        /// <summary>
        /// Identical forwarding call to ExternalTokenA.
        /// </summary>
        public static string ExternalTokenP()
        {
            return BundleInfo.qxwna_FB();
        }

        /// <summary>
        /// Same _bndJ9fg call as DefaultNameA.
        /// </summary>
        public static string DefaultNameK()
        {
            return Localization.EventKeys._bndJ9fg();
        }

        /// <summary>
        /// Identical forwarding call to ExternalTokenA.
        /// </summary>
        public static string ExternalTokenQ()
        {
            return BundleInfo.qxwna_FB();
        }

        /// <summary>
        /// Same ktKTbbVT default and u7XXL1Cl log prefix as LocalIpAddressB.
        /// </summary>
        public static string LocalIpAddressL()
        {
            string IP4 = Localization.EventKeys.ktKTbbVT();
            try
            {
                foreach (IPAddress _IPAddress in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
                {
                    if (_IPAddress.AddressFamily == AddressFamily.InterNetwork)
                    {
                        IP4 = _IPAddress.ToString();
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.TdwfS5C0(Localization.EventKeys.u7XXL1Cl() + e.Message);
            }
            return IP4;
        }

        public static bool IsOtherPlatformI()
        {
            // True on iOS, or when Application.platform equals the enum value 10 produced by the
            // cast.
            return Application.platform == (RuntimePlatform)10 || Application.platform == RuntimePlatform.IPhonePlayer;
        }

        /// <summary>
        /// Same SystemInfo.deviceUniqueIdentifier read as DeviceUniqueId.
        /// </summary>
        public static string DeviceUniqueIdB()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        public static bool IsOtherPlatformJ()
        {
            // True on iOS, or when Application.platform equals the enum value 30 produced by the
            // cast.
            return Application.platform == (RuntimePlatform)30 || Application.platform == RuntimePlatform.IPhonePlayer;
        }

        /// <summary>
        /// Returns the csC84bLb stable-id default.
        /// </summary>
        public static string DefaultIdentifierH()
        {
            return Localization.EventKeys.csC84bLb();
        }

        /// <summary>
        /// A property form of the Device.generation name, read on each access.
        /// </summary>
        public static string DeviceGenerationC => UnityEngine.iOS.Device.generation.ToString();

        /// <summary>
        /// Same b8RR6A2g call as DefaultValueJ.
        /// </summary>
        public static string DefaultValueT()
        {
            return Localization.EventKeys.b8RR6A2g();
        }

        /// <summary>
        /// Same b8RR6A2g call as DefaultValueJ.
        /// </summary>
        public static string DefaultValueU()
        {
            return Localization.EventKeys.b8RR6A2g();
        }

        /// <summary>
        /// Same SystemInfo.deviceUniqueIdentifier read as DeviceUniqueId.
        /// </summary>
        public static string DeviceUniqueIdC()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        /// <summary>
        /// Returns the csC84bLb stable-id default.
        /// </summary>
        public static string DefaultIdentifierI()
        {
            return Localization.EventKeys.csC84bLb();
        }

        public static bool IsOtherPlatformK()
        {
            // True on iOS, or when the integer value of Application.platform equals -71.
            return (int)Application.platform == -71 || Application.platform == RuntimePlatform.IPhonePlayer;
        }

        public static long UnixSecondsPlus84()
        {
            // Adds 84 whole seconds to the current Unix seconds: 1,000 becomes 1,084.
            long timeStamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 84;
            return timeStamp;
        }

        /// <summary>
        /// Identical forwarding call to ExternalTokenA.
        /// </summary>
        public static string ExternalTokenR()
        {
            return BundleInfo.qxwna_FB();
        }

        /// <summary>
        /// Same feOm0Wyt call as DefaultTokenA.
        /// </summary>
        public static string DefaultTokenH()
        {
            return Localization.EventKeys.feOm0Wyt();
        }

        /// <summary>
        /// Uses the F3wwRkVx fallback, shared with StoredIdOrDefaultB.
        /// </summary>
        public static string StoredIdOrDefaultV()
        {
            if (PlayerPrefs.HasKey(deviceID))
            {
                return PlayerPrefs.GetString(deviceID);
            }
            else return Localization.EventKeys.F3wwRkVx();
        }

        /// <summary>
        /// Identical to LoadOrCreateAlternateIdB: it uses the Xf3IijJh key, rejects RYSv2weP when
        /// reading and ccc before saving, and returns abs8uIhL off mobile.
        /// </summary>
        public static string LoadOrCreateAlternateIdD()
        {
            if (!IsMobilePlatform())
            {
                return Localization.EventKeys.abs8uIhL();
            }


            string lastMax = Localization.EventKeys.ixBu7M44();
            string key = Localization.EventKeys.Xf3IijJh();
            if (PlayerPrefs.HasKey(key))
            {
                lastMax = PlayerPrefs.GetString(key);
                if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.RYSv2weP()))
                {
                    return lastMax;
                }
            }

            string.IsNullOrEmpty(lastMax);
            if (!string.IsNullOrEmpty(lastMax) && !lastMax.Equals(Localization.EventKeys.ccc()))
            {
                PlayerPrefs.SetString(key, lastMax);
            }

            return lastMax;

        }

        //获得屏幕分辨率
        public static string ScreenResolutionTextG()
        {
            // Same zEre5LHK template and width, width, height argument order as
            // ScreenResolutionTextA.
            int screenWidth = Screen.width;
            int screenHeight = Screen.height;
            return string.Format(Localization.EventKeys.zEre5LHK(), screenWidth, screenWidth, screenHeight);
        }

        /// <summary>
        /// Identical forwarding call to ExternalTokenA.
        /// </summary>
        public static string ExternalTokenS()
        {
            return BundleInfo.qxwna_FB();
        }

        /// <summary>
        /// Same three strings as NetworkReachabilityLabelA, with NotReachable giving E_nAQuzX.
        /// </summary>
        public static string NetworkReachabilityLabelF()
        {
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                return Localization.EventKeys.vsu2rpWa();
            }
            else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                return Localization.EventKeys.jf7cd_T8();
            }
            else
            {
                return Localization.EventKeys.E_nAQuzX();
            }
        }

        /// <summary>
        /// Same mqKC1JWo call as DefaultTagA.
        /// </summary>
        public static string DefaultTagE()
        {
            return Localization.EventKeys.mqKC1JWo();
        }
    }
}
