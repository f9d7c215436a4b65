using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;
using UnityTimer;

namespace Telemetry
{
    /// <summary>
    /// The state of AdConfigManager (neither AdConfigManager.cs nor
    /// AdConfigManager.MessageHandlers.cs holds it): the server paths, the request sender, the start of the remote config, the facade's game-config and withdraw
    /// members, and the handlers the two files pass around under their own names.
    /// Start: LoadGameConfig asks for the channel list; once it is in (and attribution is resolved
    /// where the config says it must wait, OnAttributionResolved) init completes and sends the A/B
    /// config request; the A/B answer (or the cached one when the server fails, with a retry on
    /// refreshTimer) hands each remote value on, or fetches it from its own path when no A/B
    /// variable carries it.
    /// </summary>
    public partial class AdConfigManager
    {
        // Server paths. They are not absolute, so each request goes to the SDK's own server. The
        // paths of the remote values are also the keys of the A/B variables that can carry them.
        private static string channelUrl = "channels";
        private static string adUnitKey = "global-params";
        private static string disconnectEventName = "ad-networks";
        private static string DrigYH_J = "ad-source";
        private static string CountKey = "ios-param";
        private static string errorEventName = "revenue-settings";
        private static string queryKey = "channel-query";
        private static string arpuUrl = "arpu";
        private static string withdrawOrdersUrl = "withdraw/orders";
        private static string withdrawConfigsUrl = "withdraw/configs";
        private static string withdrawCreateUrl = "withdraw/create";
        /// <summary>The game config LoadGameConfig asks for: its path and A/B key (null: none).</summary>
        private static string messageEventName;
        private static string cacheKey = "ad-networks-cache";
        private static string abCacheKey = "ab-config-cache";
        private static string defaultChannel = string.Empty;
        private const float RetryDelay = 15f;

        private static AdConfig config = new AdConfig();
        private static readonly Dictionary<string, object> configValues = new Dictionary<string, object>();
        private static List<RevenueReport> arpuTable;
        private static bool isInitialized;
        private static bool isReady;
        private static bool cacheLoaded;
        private static bool channelsLoaded;
        private static bool attributionResolved;
        private static int CurrentCount;

        /// <summary>The A/B config last applied (its JSON); every analytics event carries it.</summary>
        public static string Tu_Sr4_o;

        public static string ConfigId => Tu_Sr4_o;

        public static string ConfigValue => Tu_Sr4_o;

        public static string ConfigVersion => Tu_Sr4_o;

        public static event Action Started;
        public static event Action Closed;
        private static event Action YCMMzjIl;
        private static event Action<AdSourceData> fmK3V4FP;

        private static event Action<List<RevenueReport>> l1BiY44E
        {
            add => PagesReceived += value;
            remove => PagesReceived -= value;
        }

        /// <summary>
        /// Starts the remote config and asks for the named game config, whose answer (or A/B
        /// value) reaches the callback; without a name the callback gets false.
        /// </summary>
        public static void LoadGameConfig(string gameConfigName, Action<bool, string> callback)
        {
            messageEventName = gameConfigName;
            initCallback = callback;
            Cri4WB6b(channelUrl, ParseConfigResponse, a3elq2aR, channelUrl, null);
            if (string.IsNullOrEmpty(gameConfigName))
            {
                HubHandlers.Instance.NotifyFailureWithLastError();
                return;
            }
            Cri4WB6b(gameConfigName, HubHandlers.OnLoginStringHandler ??= HubHandlers.Instance.NotifyConnectedMessage,
                HubHandlers.OnLoginHandler ??= HubHandlers.Instance.NotifyFailureWithLastError, gameConfigName, null);
        }

        /// <summary>
        /// The AppsFlyer conversion answer (true) or its failure (false): init that waits for it
        /// completes now.
        /// </summary>
        public static void OnAttributionResolved(bool success)
        {
            attributionResolved = true;
            if (channelsLoaded)
            {
                CompleteInitializationRetry();
            }
        }

        /// <summary>
        /// The channel list is in (or its request failed): init completes now, or once attribution
        /// is resolved when the config says it must wait for the AppsFlyer callback.
        /// </summary>
        private static void a3elq2aR()
        {
            channelsLoaded = true;
            if (config.MustAfCallback == 0 || attributionResolved)
            {
                CompleteInitialization();
            }
        }

        private static void iMcdIXtw()
        {
            BeginInitialize();
        }

        private static bool SLsjgU5O(string channel) => ShouldUseOverseasChannel(channel);

        /// <summary>The int the config gives the game (RegistIosParam).</summary>
        private static void hauEyQ3g()
        {
            ProgressChanged?.Invoke(CurrentCount);
        }

        /// <summary>
        /// The A/B request failed: the A/B config applied last time is used if none is applied
        /// yet, and the request is sent again when refreshTimer elapses.
        /// </summary>
        private static void aco()
        {
            if (Tu_Sr4_o == null)
            {
                ApplyCachedConfig(PlayerPrefs.GetString(abCacheKey, "[]"));
            }
            refreshTimer = Timer.Register(RetryDelay, RetryInitialize);
        }

        private static void RetryInitialize()
        {
            refreshTimer = null;
            isInitialized = false;
            BeginInitialize();
        }

        /// <summary>
        /// After an A/B config is applied: it is kept for the next start, and every remote value
        /// is handed on.
        /// </summary>
        private static void WsMR7k_q()
        {
            PlayerPrefs.SetString(abCacheKey, Tu_Sr4_o);
            PlayerPrefs.Save();
            RegisterHandlers();
        }

        /// <summary>
        /// Hands the value an A/B variable carries under this key to onFound; a key without one,
        /// or a value onFound fails on, goes to onMissing.
        /// </summary>
        private static void abi(string key, Action<object> onFound, Action onMissing)
        {
            if (key == null || !configValues.TryGetValue(key, out object value))
            {
                onMissing?.Invoke();
                return;
            }
            try
            {
                onFound?.Invoke(value);
            }
            catch (Exception ex)
            {
                DebugLogger.ReportErrorNote(key + " " + ex.Message);
                onMissing?.Invoke();
            }
        }

        /// <summary>Each ad-network entry reaches its manager, then the managers start.</summary>
        private static void hss0_Nrl(List<Dictionary<string, object>> entries)
        {
            if (entries != null)
            {
                DispatchAdEvents(entries);
            }
            ConfigReceived?.Invoke(config);
        }

        private static void V9rdFfaP(string responseJson) => HandleDataResponse(responseJson);

        /// <summary>
        /// After the first ad-network answer, or when its request failed: a failure before any
        /// answer applies the answer cached by the last good one; without one the managers start
        /// on their own settings.
        /// </summary>
        private static void joKKrxse()
        {
            if (cacheLoaded)
            {
                return;
            }
            string cached = PlayerPrefs.GetString(cacheKey, null);
            if (cached != null)
            {
                HandleDataResponse(cached);
                return;
            }
            cacheLoaded = true;
            hss0_Nrl(null);
        }

        private static void nnNngIuX(Action callback) => FetchLocalData(callback);

        private static void SjGFOBtm(Action<Dictionary<string, object>> callback) => FetchConfigData(callback);

        /// <summary>The price tiers of the bidding networks (JSON) reach the ad-source listeners.</summary>
        private static void pkMpNYyd(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return;
            }
            AdSourceData source = JsonConvert.DeserializeObject<AdSourceData>(json);
            if (source == null)
            {
                return;
            }
            source.InitNormalizedMap();
            fmK3V4FP?.Invoke(source);
        }

        private static void RWjOyj3S(string json) => ApplyDebugFlag(json);

        private static string diGrpikj(string channel) => string.IsNullOrEmpty(channel) ? string.Empty : channel.Trim();

        // The fallbacks of RegisterHandlers for values no A/B variable carries.
        private static void TUxgua0u()
        {
            Cri4WB6b(DrigYH_J, pkMpNYyd, HubHandlers.OnDisconnectHandler ??= HubHandlers.Instance.TgGc_iiM, DrigYH_J, null);
        }

        /// <summary>The game config was asked for by LoadGameConfig already.</summary>
        private static void rl6PxYwl()
        {
        }

        private static void eIlb8JiP()
        {
            Cri4WB6b(errorEventName, HubHandlers.OnErrorStringHandler ??= HubHandlers.Instance.ApplySpeedPayload,
                HubHandlers.OnCloseHandler ??= HubHandlers.Instance.TgGc_iiM, errorEventName, null);
        }

        /// <summary>
        /// Hands the ARPU table to the callback: at once once it is loaded, else when it arrives
        /// (the first call asks the server for it).
        /// </summary>
        public static void IMe1grjh(Action<List<RevenueReport>> callback)
        {
            if (arpuTable != null)
            {
                callback?.Invoke(arpuTable);
                return;
            }
            l1BiY44E += callback;
            Cri4WB6b(arpuUrl, ApplyArpuTable, HubHandlers.OnReadyHandler ??= HubHandlers.Instance.TgGc_iiM, arpuUrl, null);
        }

        private static void ApplyArpuTable(string json)
        {
            arpuTable = JsonConvert.DeserializeObject<List<RevenueReport>>(json);
            PagesReceived?.Invoke(arpuTable);
        }

        public static void GetWithdrawOrders(Action<bool, string> callback)
        {
            RequestUserData(withdrawOrdersUrl, callback);
        }

        public static void GetWithdrawConfigs(Action<bool, string> callback)
        {
            RequestUserData(withdrawConfigsUrl, callback);
        }

        /// <summary>
        /// Asks for the user's data at this path; its JSON (WithDrawOrder or WithDrawConfig list)
        /// or false reaches the callback.
        /// </summary>
        private static void RequestUserData(string url, Action<bool, string> callback)
        {
            RequestCallbackHolder holder = new RequestCallbackHolder { SF4X1qYS = callback };
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                { b.AdText.y_ClDEK2(), MobileData.ResolveStableId() }
            };
            Cri4WB6b(url, holder.Kzx160q9, holder.K6XNbr9r, url, parameters);
        }

        /// <summary>
        /// Sends the order; a zero code in the answer counts as success.
        /// </summary>
        public static void CreateWithdrawOrder(string sceneId, PaymentTypeCode paymentTypeCode, string paymentAccount, string accountType, string payeeName, string taxNo, Action<bool> callback)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                { b.AdText.y_ClDEK2(), MobileData.ResolveStableId() },
                { "sceneId", sceneId },
                { "paymentTypeCode", paymentTypeCode.ToString() },
                { "paymentAccount", paymentAccount },
                { "accountType", accountType },
                { "payeeName", payeeName },
                { "taxNo", taxNo },
            };
            Cri4WB6b(withdrawCreateUrl, result => callback?.Invoke(true), () => callback?.Invoke(false), withdrawCreateUrl, parameters);
        }

        /// <summary>
        /// Sends the body as JSON (a GET without one). The answer's data reaches onSuccess; a failed
        /// request, or an answer without data, reaches onFailure. Each request is reported with its
        /// name, the seconds it took and its result.
        /// </summary>
        private static void Cri4WB6b(string url, Action<string> onSuccess, Action onFailure, string requestName, Dictionary<string, object> body)
        {
            IEnumeratorTool.Run(SendRequest(url, onSuccess, onFailure, requestName, body));
        }

        private static IEnumerator SendRequest(string url, Action<string> onSuccess, Action onFailure, string requestName, Dictionary<string, object> body)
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
                HandleRequestResult(response, onSuccess, onFailure, requestName, Time.realtimeSinceStartup - startTime);
            }
        }

        /// <summary>
        /// The answer is {"code": n, "data": ...}: data that is present and not null is the result
        /// (its JSON text, or the text itself); the withdraw order succeeds on code 0 alone.
        /// </summary>
        private static void HandleRequestResult(string response, Action<string> onSuccess, Action onFailure, string requestName, float elapsed)
        {
            string result = null;
            try
            {
                Dictionary<string, object> answer = string.IsNullOrEmpty(response) ? null : JsonConvert.DeserializeObject<Dictionary<string, object>>(response);
                if (answer != null && requestName == withdrawCreateUrl && answer.TryGetValue("code", out object code) && int.TryParse(code?.ToString(), out int codeValue) && codeValue == 0)
                {
                    result = code.ToString();
                }
                else if (answer != null && answer.TryGetValue("data", out object data) && data != null)
                {
                    result = data.ToString();
                }
            }
            catch (JsonException ex)
            {
                DebugLogger.WarnEntry(requestName + " " + ex.Message);
            }
            EventTracker.ReportStageEvent(requestName, elapsed, result ?? response ?? string.Empty, 1);
            if (result == null)
            {
                DebugLogger.WarnEntry(requestName + " " + response);
                onFailure?.Invoke();
                return;
            }
            onSuccess?.Invoke(result);
        }

        private sealed partial class HubHandlers
        {
            /// <summary>The ad-network entries an A/B variable carries.</summary>
            internal void DoUcmDqW(object pages)
            {
                ReplacePagesAndNotify(pages);
            }

            /// <summary>The revenue settings an A/B variable carries (JSON text).</summary>
            internal void jlcdoFGd(object settings)
            {
                ApplySpeedPayload(settings as string);
            }

            /// <summary>A failed request of a value: the value stays as it was.</summary>
            internal void TgGc_iiM()
            {
            }
        }

        private sealed class RequestCallbackHolder
        {
            public Action<bool, string> SF4X1qYS;

            public void Kzx160q9(string result)
            {
                SF4X1qYS?.Invoke(true, result);
            }

            public void K6XNbr9r()
            {
                SF4X1qYS?.Invoke(false, Localization.EventKeys.csC84bLb());
            }
        }

        private sealed class ConfigCallbackHolder
        {
            public Action<Dictionary<string, object>> OgMUuigy;

            public void Mmee9Auf(string json)
            {
                OgMUuigy?.Invoke(JsonConvert.DeserializeObject<Dictionary<string, object>>(json));
            }
        }

        private sealed class ChannelMatcher
        {
            public string EH2ZQA7j;

            public bool XmNsLBgq(string channel)
            {
                return channel.ToLowerInvariant() == EH2ZQA7j;
            }
        }
    }
}
