/*
 * Sends analytics traffic as JSON POST bodies and keeps a few identifiers in PlayerPrefs between
 * sessions. Each Send method serializes a report object, logs it, and hands a PostRequest
 * coroutine to IEnumeratorTool.zmOcItgk, choosing the config, event or session URL and a response
 * callback. A successful config response is scanned by ApplyConfigResponse, which writes a
 * matching value under storedIdKey. ResolveStoredOrDefaultId and ResolveStoredOrCachedId read that
 * key back later. EnsureInitialized sends the config request at most once per run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Networking;

namespace AdSdk
{
    /// <summary>
    /// All members are static, so the URLs, the stored-id key and the initialized flag are shared
    /// by every caller in the process.
    /// </summary>
    public class AnalyticsReporter
    {
        /// <summary>
        /// PlayerPrefs key written by ApplyConfigResponse and read by the two ResolveStoredOr
        /// methods.
        /// </summary>
        private static readonly string storedIdKey = LocalizedStrings.Messages.Z1eALoIY();
        /// <summary>
        /// Also used as the prefix of every hash built by HashConcatenated.
        /// </summary>
        private static readonly string baseUrl = LocalizedStrings.Messages.i8cuxh0L();
        private static readonly string configUrl = LocalizedStrings.Messages.v5Ip2u68();
        private static readonly string eventUrl = LocalizedStrings.Messages.crw();
        private static readonly string sessionUrl = LocalizedStrings.Messages.crx();
        /// <summary>
        /// Guards EnsureInitialized; nothing in this class resets it.
        /// </summary>
        private static bool initialized = false;

        /// <summary>
        /// Joins the inputs with no separator, so ("ab", "c") and ("a", "bc") produce the same hash
        /// input.
        /// </summary>
        public static string HashConcatenated(string first, string second)
        {
            return IntegrityChecker.ComputeMd5Hex(baseUrl + first + second);
        }

        /// <summary>
        /// The dictionary is serialized to one JSON string and sent as the second element of the
        /// event array, after the event name.
        /// </summary>
        public static void SendDictionaryEvent(string eventName, Dictionary<string, string> parameters)
        {
            string json = JsonConvert.SerializeObject(parameters);
            SendEventArrayEighth(new string[] { eventName, json });
        }

        public static string HashPairSixth(string first, string second) => HashConcatenated(first, second);

        public static int ReturnZeroF7ja() => Telemetry.AnalyticsClient.GetVersionCode();

        /// <summary>
        /// Convert.ToInt64 rounds the double millisecond count, so 1.5 seconds after the epoch
        /// gives "1500".
        /// </summary>
        public static string EpochMillisFromYear1970()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds).ToString();
        }

        public static string GetSessionUrl()
        {
            return sessionUrl;
        }

        public static string GetEventUrl()
        {
            return eventUrl;
        }

        public static string GetConfigUrl()
        {
            return configUrl;
        }

        public static string GetBaseUrl()
        {
            return baseUrl;
        }

        /// <summary>
        /// Returns a usable stored id if one exists; otherwise it falls back to a default and
        /// persists it, unless it equals the excluded value checked before the write.
        /// </summary>
        public static string ResolveStoredDeviceId()
        {
            string id = LocalizedStrings.Messages.IZvJouNo();
            if (PlayerPrefs.HasKey(LocalizedStrings.Messages._BoKM83S()))
            {
                id = PlayerPrefs.GetString(LocalizedStrings.Messages.MxDIqmTl());
                // A stored value that is empty or equals the sentinel does not end the method
                // early; it carries on to the fallback steps below.
                if (!string.IsNullOrEmpty(id) && !id.Equals(LocalizedStrings.Messages.CvfW0r7O()))
                {
                    return id;
                }
            }
            if (string.IsNullOrEmpty(id))
            {
                id = LocalizedStrings.Messages.hPF7NQp8();
            }
            if (!string.IsNullOrEmpty(id) && !id.Equals(LocalizedStrings.Messages.UUumF9Ut()))
            {
                PlayerPrefs.SetString(LocalizedStrings.Messages.crv(), id);
            }
            return id;
        }

        public static string ResolveStoredUserId()
        {
            string id = LocalizedStrings.Messages.WeAIugnm();
            if (PlayerPrefs.HasKey(LocalizedStrings.Messages.M1bpPi0W()))
            {
                id = PlayerPrefs.GetString(LocalizedStrings.Messages.M1bpPi0W());
                if (!string.IsNullOrEmpty(id) && !id.Equals(LocalizedStrings.Messages.CJ0S35xK()))
                {
                    return id;
                }
            }
            // Reached when the key is missing (id is still the default) or the stored value was
            // empty or the sentinel.
            if (string.IsNullOrEmpty(id))
            {
                id = LocalizedStrings.Messages.CJ0S35xK();
            }
            if (!string.IsNullOrEmpty(id) && !id.Equals(LocalizedStrings.Messages.CJ0S35xK()))
            {
                PlayerPrefs.SetString(LocalizedStrings.Messages.M1bpPi0W(), id);
            }
            return id;
        }

        /// <summary>
        /// Same flow as ResolveStoredDeviceId: return a stored non-sentinel value, otherwise fall
        /// back and persist when allowed.
        /// </summary>
        public static string ResolveStoredUserIdAlt()
        {
            string id = LocalizedStrings.Messages.cry();
            if (PlayerPrefs.HasKey(LocalizedStrings.Messages.ccJStM4J()))
            {
                id = PlayerPrefs.GetString(LocalizedStrings.Messages.aUgVr59U());
                if (!string.IsNullOrEmpty(id) && !id.Equals(LocalizedStrings.Messages.crz()))
                {
                    return id;
                }
            }
            if (string.IsNullOrEmpty(id))
            {
                id = LocalizedStrings.Messages.IRwxlrPE();
            }
            if (!string.IsNullOrEmpty(id) && !id.Equals(LocalizedStrings.Messages.b7kQJFTm()))
            {
                PlayerPrefs.SetString(LocalizedStrings.Messages.KEZpwdf7(), id);
            }
            return id;
        }

        /// <summary>
        /// Returns whatever ApplyConfigResponse last stored, even an empty string, and the default
        /// only when the key was never written.
        /// </summary>
        public static string ResolveStoredOrDefaultId()
        {
            if (PlayerPrefs.HasKey(storedIdKey))
            {
                return PlayerPrefs.GetString(storedIdKey);
            }
            return LocalizedStrings.Messages.WeAIugnm();
        }

        /// <summary>
        /// Same lookup as ResolveStoredOrDefaultId, but with a different fallback when the key is
        /// absent.
        /// </summary>
        public static string ResolveStoredOrCachedId()
        {
            if (PlayerPrefs.HasKey(storedIdKey))
            {
                return PlayerPrefs.GetString(storedIdKey);
            }
            return LocalizedStrings.Messages.csa();
        }

        /// <summary>
        /// Carrier data and local network each map to their own value. NotReachable, or any other
        /// state, gets the third value.
        /// </summary>
        public static string ResolveNetworkType()
        {
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                return LocalizedStrings.Messages.cni();
            }
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                return LocalizedStrings.Messages.Th6a779L();
            }
            return LocalizedStrings.Messages.CJ0S35xK();
        }

        public static string ResolveEndpoint()
        {
            return LocalizedStrings.Messages.aPJ8v8NT();
        }

        public static string GetNetworkFlag()
        {
            return LocalizedStrings.Messages.fig3jfaT();
        }

        public static string GetNetworkFlagFourth()
        {
            return LocalizedStrings.Messages.MxkgqcKv();
        }

        public static string GetDeviceIdForDefault()
        {
            return LocalizedStrings.Messages.WeAIugnm();
        }

        public static string GetDeviceIdFromEndpoint()
        {
            return LocalizedStrings.Messages.KRHzU_Bp();
        }

        /// <summary>
        /// The flag is set before the request is sent, so a failed config request is not retried by
        /// later calls.
        /// </summary>
        public static void EnsureInitialized()
        {
            if (!initialized)
            {
                initialized = true;
                SendConfigRequest();
            }
        }

        /// <summary>
        /// Sends the same empty report to the same URL with the same callback as SendConfigRequest;
        /// only the log prefix differs.
        /// </summary>
        public static void SendSessionStart()
        {
            string json = JsonConvert.SerializeObject(new ParamEventReport(Array.Empty<string>()));
            AdLogger.cfq(LocalizedStrings.Messages.j1GPDQgi() + json);
            IEnumeratorTool.zmOcItgk(PostRequest(configUrl, json, ApplyConfigResponse));
        }

        public static void SendConfigRequest()
        {
            string json = JsonConvert.SerializeObject(new ParamEventReport(Array.Empty<string>()));
            AdLogger.cfq(LocalizedStrings.Messages.AwqT7eZA() + json);
            IEnumeratorTool.zmOcItgk(PostRequest(configUrl, json, ApplyConfigResponse));
        }

        /// <summary>
        /// Unlike the event senders, this posts a four-field EventReport to the session URL.
        /// </summary>
        public static void SendUserRecord(string first, string second, string third, string fourth)
        {
            string json = JsonConvert.SerializeObject(new EventReport(first, second, third, fourth));
            AdLogger.cfq(LocalizedStrings.Messages.tRWiq2Kf() + json);
            IEnumeratorTool.zmOcItgk(PostRequest(sessionUrl, json, LogUserResponse));
        }

        public static void SendEventArray(params string[] evtDatas)
        {
            string json = JsonConvert.SerializeObject(new ParamEventReport(evtDatas));
            AdLogger.cfq(LocalizedStrings.Messages.fenWhiRV() + json);
            IEnumeratorTool.zmOcItgk(PostRequest(eventUrl, json, LogEventResponse));
        }

        public static void SendEventArraySixth(params string[] evtDatas)
        {
            string json = JsonConvert.SerializeObject(new ParamEventReport(evtDatas));
            AdLogger.cfq(LocalizedStrings.Messages.OPfN4pZG() + json);
            IEnumeratorTool.zmOcItgk(PostRequest(eventUrl, json, LogEventResponse));
        }

        public static void SendEventArrayEighth(params string[] evtDatas)
        {
            string json = JsonConvert.SerializeObject(new ParamEventReport(evtDatas));
            AdLogger.cfq(LocalizedStrings.Messages.vd2q4FOE() + json);
            IEnumeratorTool.zmOcItgk(PostRequest(eventUrl, json, LogEventResponse));
        }

        /// <summary>
        /// Coroutine: the request runs across frames and the callback fires once the request
        /// finishes. The using block disposes the request after the callback returns, so callbacks
        /// must copy any data they need.
        /// </summary>
        private static IEnumerator PostRequest(string url, string body, Action<bool, string> callback = null)
        {
            using (UnityWebRequest request = new UnityWebRequest(url, LocalizedStrings.Messages.V4NEO6iB()))
            {
                // The body is sent as raw UTF-8 bytes, and the response is buffered so
                // downloadHandler.text can be read below.
                byte[] payload = Encoding.UTF8.GetBytes(body);
                request.uploadHandler = new UploadHandlerRaw(payload);
                request.downloadHandler = new DownloadHandlerBuffer();
                request.SetRequestHeader(LocalizedStrings.Messages.aKBDWzh3(), LocalizedStrings.Messages.HKoHZwrb());
                yield return request.SendWebRequest();
                // Only connection and protocol errors count as failure. Any other result,
                // including DataProcessingError, reaches the callback as success with the buffered
                // text.
                if (request.result == UnityWebRequest.Result.ConnectionError || request.result == UnityWebRequest.Result.ProtocolError)
                {
                    AdLogger.cfq(LocalizedStrings.Messages.rHEsl_J3() + request.error);
                    callback?.Invoke(false, request.error);
                }
                else
                {
                    AdLogger.cfq(LocalizedStrings.Messages.AkutIPJR() + request.downloadHandler.text);
                    callback?.Invoke(true, request.downloadHandler.text);
                }
            }
        }

        /// <summary>
        /// The text must be a JSON object, because JObject.Parse is applied to it directly.
        /// </summary>
        private static void ApplyConfigResponse(bool success, string text)
        {
            if (success)
            {
                AdLogger.cfq(LocalizedStrings.Messages.JBoSn1i_());
                foreach (KeyValuePair<string, JToken> property in JObject.Parse(text))
                {
                    AdLogger.cfq(string.Format(LocalizedStrings.Messages.crn(), property.Key, property.Value));
                    // Only properties whose value has children are scanned; each one is read as a
                    // string-to-string map.
                    if (property.Value.HasValues)
                    {
                        foreach (KeyValuePair<string, string> entry in property.Value.ToObject<Dictionary<string, string>>())
                        {
                            if (Regex.IsMatch(entry.Value, LocalizedStrings.Messages.oDM9nRfh()))
                            {
                                AdLogger.cfq(LocalizedStrings.Messages.w1KarNI3() + entry.Value);
                                PlayerPrefs.SetString(storedIdKey, entry.Value);
                                // This break leaves only the inner loop. A match under a later
                                // top-level property overwrites the stored value, so the last
                                // matching property wins.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Failures and the response body are ignored; only success is logged.
        /// </summary>
        private static void LogEventResponse(bool success, string text)
        {
            if (success)
            {
                AdLogger.cfq(LocalizedStrings.Messages.cro());
            }
        }

        /// <summary>
        /// Same behavior as LogEventResponse, and it logs the same message.
        /// </summary>
        private static void LogUserResponse(bool success, string text)
        {
            if (success)
            {
                AdLogger.cfq(LocalizedStrings.Messages.cro());
            }
        }
    }
}
