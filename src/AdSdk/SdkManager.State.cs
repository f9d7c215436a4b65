using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityTimer;
using Messages = AdSdk.LocalizedStrings.Messages;

namespace AdSdk
{
    /// <summary>
    /// The state of SdkManager (neither SdkManager.cs nor SdkManager.Listeners.cs holds it): the
    /// server paths, the request sender, the loaded config and the handlers the two files pass
    /// around.
    /// </summary>
    public partial class SdkManager
    {
        // Server paths. They are not absolute, so each request goes to the SDK's own server; the
        // cache handlers also use them as the keys of the channel data.
        private static string initUrl = "init";
        private static string currentRefreshUrl = "refresh";
        private static string bootstrapUrl = "bootstrap";
        private static string configUrl = "config";
        private static string statsUrl = "stats";
        private static string retryUrl = "retry";
        private static string userInfoUrl = "user-info";
        private static string paymentUrl = "payment";
        private static string bindUrl = "bind";
        private static string cacheKey = "sdk-channel-data";
        private static string defaultChannel = string.Empty;
        private const float RetryDelay = 15f;

        private static readonly object syncLock = new object();
        private static InitResponse initResponse = new InitResponse();
        private static readonly Dictionary<string, object> cachedValues = new Dictionary<string, object>();
        private static List<AdRevenueRecord> revenueRecords;
        private static string currentUrl;
        private static string sessionToken;
        private static Action pendingActions;
        private static Action onReady;
        private static Action<bool, string> lastCallback;
        private static bool hasLoadedOnce;
        private static bool isInitialized;
        private static bool isFetching;
        private static Timer retryTimer;

        public static event Action<Dictionary<string, object>> DataReceived;
        public static event Action Ready;
        public static event Action<int> RetryCountChanged;
        public static event Action<AdSourceData> AdLoaded;
        public static event Action<List<AdRevenueRecord>> CampaignsLoaded;

        public static string AppVersion => Application.version;

        public static string scrJ4MlX => AppVersion;

        /// <summary>
        /// Sends an event to the server; its answer reaches the callback as RequestRemoteData
        /// gives it (true and the answer's data, or false).
        /// </summary>
        public static void SendEvent(string eventName, Action<bool, string> callback)
        {
            RequestRemoteData(eventName, callback);
        }

        /// <summary>
        /// Sends the body as JSON (a GET when there is none) and hands the answer text, or null
        /// when the request failed, to HandleRequestResult with the time the request took.
        /// </summary>
        private static void SendRequest(string url, Action<string> onSuccess, Action onFailure, string timeKey, Dictionary<string, object> body)
        {
            IEnumeratorTool.zmOcItgk(RequestRoutine(url, onSuccess, onFailure, timeKey, body));
        }

        private static IEnumerator RequestRoutine(string url, Action<string> onSuccess, Action onFailure, string timeKey, Dictionary<string, object> body)
        {
            float startTime = Time.realtimeSinceStartup;
            using (UnityWebRequest request = body == null ? UnityWebRequest.Get(url) : new UnityWebRequest(url, UnityWebRequest.kHttpVerbPOST))
            {
                if (body != null)
                {
                    request.uploadHandler = new UploadHandlerRaw(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body)));
                    request.downloadHandler = new DownloadHandlerBuffer();
                }
                yield return request.SendWebRequest();
                string response = request.result == UnityWebRequest.Result.Success ? request.downloadHandler.text : null;
                HandleRequestResult(response, onSuccess, onFailure, timeKey, Time.realtimeSinceStartup - startTime);
            }
        }

        private static void OnInitConfigLoaded(string response)
        {
            ParseChannelConfig(response);
        }

        /// <summary>
        /// Init goes on with the channels it already has, and the channel data falls back to the
        /// cached payload.
        /// </summary>
        private static void OnInitConfigFailed()
        {
            LogInitFailure();
            ContinueInit();
        }

        /// <summary>
        /// Loads the channel data once per init; the refresh methods clear both flags to run it
        /// again.
        /// </summary>
        private static void ContinueInit()
        {
            if (isInitialized || isFetching)
            {
                return;
            }
            isFetching = true;
            LoadBootstrap();
        }

        private static void OnBootstrapLoaded(string payload)
        {
            ProcessCachedPayload(payload);
        }

        /// <summary>
        /// Without an answer the payload cached by the last good one is applied; with none cached
        /// an empty payload still takes init through its first-load step.
        /// </summary>
        private static void OnBootstrapFailed()
        {
            ProcessCachedPayload(EncryptedDataStore.GetString(cacheKey, "{}"));
        }

        private static void OnAdConfigReceived(string payload)
        {
            OnBootstrapLoaded(payload);
        }

        private static void OnAdConfigFailed()
        {
            OnBootstrapFailed();
        }

        private static void OnFirstDataLoaded()
        {
            CompleteInit();
            Initialized?.Invoke();
        }

        private static void LoadAdConfig()
        {
            OnFirstDataLoaded();
        }

        /// <summary>
        /// Keeps every value of the channel entries by its key (a later entry replaces an earlier
        /// one), then hands the known keys to their handlers.
        /// </summary>
        private static void ApplyChannelData(List<Dictionary<string, object>> channels)
        {
            foreach (Dictionary<string, object> channel in channels)
            {
                foreach (KeyValuePair<string, object> entry in channel)
                {
                    cachedValues[entry.Key] = entry.Value;
                }
            }
            RegisterCacheKeys();
        }

        private static void ApplyConfigList(List<Dictionary<string, object>> configs)
        {
            ApplyChannelData(configs);
        }

        /// <summary>
        /// A null key (no URL requested yet) counts as missing.
        /// </summary>
        private static void RegisterCacheHandler(string key, Action<object> onFound, Action onMissing)
        {
            if (key == null)
            {
                onMissing?.Invoke();
                return;
            }
            TryGetCachedValue(key, onFound, onMissing);
        }

        /// <summary>
        /// Listeners get the first entry of the list, or null when the value is no list.
        /// </summary>
        private static void RaiseFirstFromSource(object source)
        {
            List<Dictionary<string, object>> pages = (source as JArray)?.ToObject<List<Dictionary<string, object>>>();
            DataReceived?.Invoke(pages?[0]);
        }

        private static void ApplyListFromSource(object source)
        {
            revenueRecords = (source as JArray)?.ToObject<List<AdRevenueRecord>>();
            CampaignsLoaded?.Invoke(revenueRecords);
        }

        private static void FireCompletedEvent()
        {
            Closed?.Invoke();
        }

        private static void ReportFailureFromSymbol(object source)
        {
            ParseAdSource(source?.ToString());
        }

        private static void ApplyIntFromRecord(object record)
        {
            if (record != null && int.TryParse(record.ToString(), out int count))
            {
                RetryCountChanged?.Invoke(count);
            }
        }

        private static void RaiseSuccessFromHandle(object handle)
        {
            lastCallback?.Invoke(true, handle as string);
        }

        private static void ReportErrorFromPayload(object payload)
        {
            ApplyDebugSetting(payload?.ToString());
        }

        private static void ReportErrorFromTitle(string json)
        {
            ApplyDebugSetting2(json);
        }

        // Nothing to apply when a key is absent or a request failed (HandleRequestResult has
        // logged it).
        private static readonly Action ForwardOkHandler = NoOp;
        private static readonly Action OnBootstrapCacheMissing = NoOp;
        private static readonly Action OnStatsCacheMissing = NoOp;
        private static readonly Action OnCurrentCacheMissing = NoOp;
        private static readonly Action OnRetryCacheMissing = NoOp;
        private static readonly Action LogHwMessage = NoOp;
        private static readonly Action OnUserInfoFailed = NoOp;

        private static void RetryInit()
        {
            ScheduleRetry();
        }

        private static void ScheduleRetry()
        {
            retryTimer = Timer.Register(RetryDelay, CancelRetryTimer);
        }

        private static void InitAdChannels()
        {
            LoadBootstrap();
        }

        /// <summary>
        /// Runs now once the channel data has been applied, else with the pending actions.
        /// </summary>
        private static void AwaitPayChannel(Action callback)
        {
            if (isInitialized)
            {
                callback?.Invoke();
                return;
            }
            pendingActions += callback;
        }

        private static void QueueReadyCallback(Action callback)
        {
            lock (syncLock)
            {
                if (isInitialized)
                {
                    callback?.Invoke();
                    return;
                }
                onReady += callback;
            }
        }

        private static void AddChannelsListener(Action<List<AdRevenueRecord>> callback)
        {
            CampaignsLoaded += callback;
        }

        private static void LoadRevenueRecords(Action<List<AdRevenueRecord>> callback)
        {
            if (revenueRecords != null)
            {
                callback?.Invoke(revenueRecords);
                return;
            }
            AddChannelsListener(callback);
        }

        private static string NormalizeUrl(string url)
        {
            return CollapseWhitespace(url);
        }

        private static void ApplyChannels(List<string> channels)
        {
            NormalizeUrlList(channels);
        }

        private static void RequestAttribution()
        {
            AnalyticsBridge.StartWithConversionListener();
        }

        private static class CallbackTargets
        {
            internal static readonly Action<string> OnInitConfigReceived = OnInitConfigLoaded;
            internal static readonly Action OnInitConfigFailed = SdkManager.OnInitConfigFailed;
        }

        private sealed class PaymentReportState
        {
            public Action<bool> resultCallback;

            public void OnSuccess(string result)
            {
                resultCallback?.Invoke(true);
            }

            public void OnFailure()
            {
                resultCallback?.Invoke(false);
            }
        }

        private sealed class ConfigLoadState
        {
            public Action<bool, string> ResultCallback;

            public void EmitSuccessWithId(string result)
            {
                ResultCallback?.Invoke(true, result);
            }

            public void RaiseFailureWithWeaTwo()
            {
                ResultCallback?.Invoke(false, Messages.dxg37HzO());
            }
        }
    }
}
