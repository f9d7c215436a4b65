/*
 * Builds JSON bodies for device info, event batches and a config request, then posts each through
 * the SendRequest coroutine, which is handed to IEnumeratorTool.Wbt6YsSs. It also derives a salted
 * MD5 signature, maps Unity reachability to a label, and reads or stores identifiers in
 * PlayerPrefs. In the shown code, the only write to SavedIdKey is in the config callback, so
 * GetSavedId returns the e_RTj7Lp fallback until a config call succeeds with a matching value. All
 * URLs, keys and labels come from Localization.EventKeys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Networking;
using IntegrityChecker = AdSdk.IntegrityChecker;


namespace Telemetry {
    public class AnalyticsClient {
        /// <summary>
        /// The request is handed off as an enumerator, so this returns before any response arrives.
        /// The callback only logs on success, and failures appear only in SendRequest's own log
        /// line.
        /// </summary>
        public static void ReportDeviceInfo(string value1, string value2, string value3, string value4) {
            String data = JsonConvert.SerializeObject(new AdEventPayload(value1, value2, value3, value4));
            DebugLogger.LogText(Localization.EventKeys.nD_neLFJ() + data);
            IEnumeratorTool.Wbt6YsSs(SendRequest(ReportUrl, data, (code, json) =>
            {
                if (code)
                {
                    DebugLogger.LogText(Localization.EventKeys.JHBC7544());
                }
            }));
        }
        /// <summary>
        /// Same flow as SendEventBatch; the two methods differ only in the log prefix key.
        /// </summary>
        public static void PostEvents(params string[] evtDatas) {
            String data = JsonConvert.SerializeObject(new EventPayload(evtDatas));
            DebugLogger.LogText(Localization.EventKeys.l077Aq8N() + data);
            IEnumeratorTool.Wbt6YsSs(SendRequest(EventUrl, data, (code, json) =>
            {
                if (code)
                {
                    DebugLogger.LogText(Localization.EventKeys.JHBC7544());
                }
            }));
        }
        /// <summary>
        /// The salt comes first, then value1 and value2 joined with no separator, so ("ab","c") and
        /// ("a","bc") give the same hash.
        /// </summary>
        public static string ComputeHash(string value1, string value2) {
            return IntegrityChecker.ComputeMd5Hex(HashSalt + value1 + value2);
        }
        /// <summary>
        /// NotReachable and any reachability value not tested here return the same MmBOvfGi label.
        /// </summary>
        public static string GetNetworkName() {
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) { return Localization.EventKeys.WjgaGCou(); }
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) { return Localization.EventKeys.BKbwSDMP(); }
            if (Application.internetReachability == NetworkReachability.NotReachable) { return Localization.EventKeys.MmBOvfGi(); }
            return Localization.EventKeys.MmBOvfGi();
        }
        public static string GetSavedId() {
            if (PlayerPrefs.HasKey(SavedIdKey))
            {
                return PlayerPrefs.GetString(SavedIdKey);
            }
            return Localization.EventKeys.e_RTj7Lp();
        }
        /// <summary>
        /// Posts an empty EventPayload to ConfigUrl. On success, each top-level property with
        /// children is read as a string dictionary, and the first value matching the YtWlu3Xl
        /// pattern is saved under SavedIdKey. The break only leaves the inner loop, so a match in a
        /// later property overwrites an earlier one.
        /// </summary>
        public static void InitializeConfig() {
            string data = JsonConvert.SerializeObject(new EventPayload());
            DebugLogger.LogText(Localization.EventKeys.hjVb6oTo() + data);
            IEnumeratorTool.Wbt6YsSs(SendRequest(ConfigUrl, data, (code, json) =>
            {
                if (code)
                {
                    DebugLogger.LogText(Localization.EventKeys.BEdgi2fM());
                    // JObject.Parse throws if the body is not a JSON object, and nothing in this
                    // callback catches it.
                    var jsonObject = JObject.Parse(json);
                    foreach (var kvp in jsonObject)
                    {
                        DebugLogger.LogText(string.Format(Localization.EventKeys.mg_nWHRX(), kvp.Key, kvp.Value));
                        // Scalar properties have no children and are only logged; arrays and
                        // objects pass this test and go to ToObject.
                        if (kvp.Value.HasValues)
                        {
                            foreach (var kvp2 in kvp.Value.ToObject<Dictionary<string, string>>())
                            {
                                if (Regex.IsMatch(kvp2.Value, Localization.EventKeys.YtWlu3Xl()))
                                {
                                    DebugLogger.LogText(Localization.EventKeys.MIARpmKv() + kvp2.Value);
                                    PlayerPrefs.SetString(SavedIdKey, kvp2.Value);
                                    break;
                                }
                            }
                                
                        }
                    }
                }
            }));
        }
        /// <summary>
        /// Both methods return GetOrCreateId's value, so calling either can write PlayerPrefs.
        /// </summary>
        public static string GetAndroidId() => GetOrCreateId();
        public static string M82Ji8eT() => GetOrCreateId();
        public static string GetUserId() => GetSavedId();
        /// <summary>
        /// The app's version code; the player gives none, so it is 0 (AdSdk's twin is
        /// AnalyticsReporter.ReturnZeroF7ja).
        /// </summary>
        public static int GetVersionCode() => 0;
        public static int alFaxJCP() => GetVersionCode();
        public static string GetOsVersion() => AdSdk.AnalyticsReporter.GetDeviceIdForDefault();
        public static string GetTimestamp() => MobileData.UnixEpochMillis();
        public static string CreateSign(string value1, string value2) => ComputeHash(value1, value2);
        /// <summary>
        /// A stored value under A4ehG7Eg is returned when it is non-empty and differs from the
        /// MmBOvfGi label. Otherwise the id starts from csC84bLb and falls back to MmBOvfGi if
        /// empty. It is persisted only when it is neither empty nor that label, so a missing id is
        /// never saved and is recomputed on each call.
        /// </summary>
        public static string GetOrCreateId() {
            string id_device = Localization.EventKeys.csC84bLb();
            if (PlayerPrefs.HasKey(Localization.EventKeys.A4ehG7Eg()))
            {
                id_device = PlayerPrefs.GetString(Localization.EventKeys.A4ehG7Eg());

                if (!string.IsNullOrEmpty(id_device) && !id_device.Equals(Localization.EventKeys.MmBOvfGi())) { return id_device; }
            }
            if (string.IsNullOrEmpty(id_device))
            {
                id_device = Localization.EventKeys.MmBOvfGi();
            }
            if (!string.IsNullOrEmpty(id_device) && !id_device.Equals(Localization.EventKeys.MmBOvfGi()))
            {
                PlayerPrefs.SetString(Localization.EventKeys.A4ehG7Eg(), id_device);
            }
            return id_device;

        }
        /// <summary>
        /// These static readonly fields are set from EventKeys once, when the class is first used,
        /// and are not changed afterward.
        /// </summary>
        private static readonly String SavedIdKey = Localization.EventKeys.UgSi3LYy();
        private static readonly String HashSalt = Localization.EventKeys.pDuaJCOM();
        private static readonly String ConfigUrl = Localization.EventKeys.SPlNPy8Q();
        internal static readonly String EventUrl = Localization.EventKeys.xk16MEgy();
        private static readonly String ReportUrl = Localization.EventKeys.Kmxl1JVY();
        /// <summary>
        /// The HTTP verb comes from chb(), and a single header name/value pair is set. The callback
        /// gets true plus the response text for any result other than ConnectionError or
        /// ProtocolError; otherwise it gets false plus the error text.
        /// </summary>
        internal static IEnumerator SendRequest(string url, string body, Action<bool, string> callback = null) {
            using (UnityWebRequest request = new UnityWebRequest(url, Localization.EventKeys.chb()))
            {
                byte[] bodyRaw = System.Text.Encoding.UTF8.GetBytes(body);
                request.uploadHandler = new UploadHandlerRaw(bodyRaw);
                request.downloadHandler = new DownloadHandlerBuffer();
                request.SetRequestHeader(Localization.EventKeys.Cc6Y4aCO(), Localization.EventKeys.gFlXDWl9());

                // Execution suspends here until the request completes. The using block disposes
                // the request only after the callback has run.
                yield return request.SendWebRequest();
                if (request.result == UnityWebRequest.Result.ConnectionError ||
                    request.result == UnityWebRequest.Result.ProtocolError)
                {
                    DebugLogger.LogText(Localization.EventKeys.UV7G0WI5() + request.error);
                    callback?.Invoke(false, request.error);
                }
                else
                {
                    DebugLogger.LogText(Localization.EventKeys.osNJ6G3J() + request.downloadHandler.text);
                    callback?.Invoke(true, request.downloadHandler.text);
                }
            }
        }
        /// <summary>
        /// Identical to PostEvents apart from the V_xBN7y4 log prefix; both post to EventUrl.
        /// </summary>
        public static void SendEventBatch(params string[] evtDatas) {
            String data = JsonConvert.SerializeObject(new EventPayload(evtDatas));
            DebugLogger.LogText(Localization.EventKeys.V_xBN7y4() + data);
            IEnumeratorTool.Wbt6YsSs(SendRequest(EventUrl, data, (code, json) =>
            {
                if (code)
                {
                    DebugLogger.LogText(Localization.EventKeys.JHBC7544());
                }
            }));
        }
    }
}
