/*
 * Part of SdkManager: subscribes and unsubscribes listeners on static events, sends HTTP-style
 * requests through SendRequest, and reads JSON replies. Each request method passes SendRequest a
 * URL, a success callback taking a string, a failure callback, a request name and an optional
 * parameter dictionary. HandleResponse and HandleReply judge a reply text the same way: empty text
 * fails; a zero code ends in success only when the request name equals paymentUrl; otherwise a
 * non-null data value succeeds and anything else fails. The methods share static state:
 * currentUrl, lastCallback, pendingActions, hasLoadedOnce, initResponse, isInitialized and
 * onReady. CompleteInit runs under syncLock.
 */
using System.Linq;

namespace AdSdk
{
    public partial class SdkManager
    {
        /// <summary>
        /// C# event semantics apply: adding the same delegate twice makes it run twice per raise.
        /// </summary>
        public static void AddInitialized(System.Action listener)
        {
            Initialized += listener;
        }

        /// <summary>
        /// Rewrites the list in place: each entry becomes NormalizeUrl's result, and entries that
        /// normalize to null or empty are removed. A null or empty list returns before anything is
        /// logged.
        /// </summary>
        public static void NormalizeUrlList(System.Collections.Generic.List<string> urls)
        {
            if (urls == null || urls.Count == 0)
            {
                return;
            }

            // Walks backwards so RemoveAt only shifts entries already visited. With three entries
            // where index 1 normalizes to empty, index 2 is handled first, then index 1 is
            // removed, and index 0 keeps its position for the last step.
            for (int index = urls.Count - 1; index >= 0; index--)
            {
                string rawUrl = urls[index];
                string normalized = NormalizeUrl(rawUrl);

                if (string.IsNullOrEmpty(normalized))
                {
                    urls.RemoveAt(index);
                    AdLogger.cfq(LocalizedStrings.Messages.Tvtxq8ne() + rawUrl);
                    continue;
                }

                urls[index] = normalized;
                // String != compares values, so only an entry whose text actually changed is
                // logged with its old and new form.
                if (rawUrl != normalized)
                {
                    AdLogger.cfq(LocalizedStrings.Messages.cxg() + rawUrl + LocalizedStrings.Messages.zuWAa7aw() + normalized);
                }
            }
        }

        /// <summary>
        /// Passes the callback unchanged to LoadRevenueRecords; any filtering or timing belongs to
        /// that method.
        /// </summary>
        public static void RequestChannels(System.Action<System.Collections.Generic.List<AdRevenueRecord>> callback)
        {
            LoadRevenueRecords(callback);
        }

        /// <summary>
        /// A null or empty URL fails at once: the callback gets false, then the error is logged,
        /// and currentUrl and lastCallback keep their earlier values.
        /// </summary>
        public static void StartInitFromUrl(string url, System.Action<bool, string> callback)
        {
            if (string.IsNullOrEmpty(url))
            {
                callback?.Invoke(false, LocalizedStrings.Messages.d45QQEKq());
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.pq5XJZlh());
                return;
            }

            // Both fields are set before the request starts, so they hold this call's URL and
            // callback while the request is in flight. RegisterCacheKeys later reads currentUrl.
            currentUrl = url;
            lastCallback = callback;
            // On success the callback gets true and the raw result string; on failure it gets
            // false and the same message text that is also passed as the request name. Passing
            // null sends no parameter dictionary.
            SendRequest(url, (result) =>
            {
                callback?.Invoke(true, result);
            }, () =>
            {
                callback?.Invoke(false, LocalizedStrings.Messages.dxg37HzO());
            }, LocalizedStrings.Messages.dxg37HzO(), null);
        }

        /// <summary>
        /// Takes the same steps, with the same message strings, as StartInitFromUrl.
        /// </summary>
        public static void ReplayInitFromUrl(string url, System.Action<bool, string> callback)
        {
            if (string.IsNullOrEmpty(url))
            {
                callback?.Invoke(false, LocalizedStrings.Messages.d45QQEKq());
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.pq5XJZlh());
                return;
            }

            currentUrl = url;
            lastCallback = callback;
            SendRequest(url, (result) =>
            {
                callback?.Invoke(true, result);
            }, () =>
            {
                callback?.Invoke(false, LocalizedStrings.Messages.dxg37HzO());
            }, LocalizedStrings.Messages.dxg37HzO(), null);
        }

        public static event System.Action Initialized;

        /// <summary>
        /// Fetches initUrl and routes the result to OnInitConfigLoaded or OnInitConfigFailed.
        /// ReloadInitConfig is identical, and LoadInitConfigRetry differs only in its request name.
        /// </summary>
        public static void LoadInitConfig()
        {
            SendRequest(
                initUrl,
                OnInitConfigLoaded,
                OnInitConfigFailed,
                LocalizedStrings.Messages.Z2NolFyQ(),
                null
            );
        }

        /// <summary>
        /// Decides success or failure for one reply and reports the request name, elapsed time and
        /// an outcome text to AnalyticsBridge.sb on every path. Each path calls at most one of
        /// onSuccess and onFailure, and a null callback is skipped.
        /// </summary>
        private static void HandleResponse(string responseText, System.Action<string> onSuccess, System.Action onFailure, string requestName, float elapsed)
        {
            string label = LocalizedStrings.Messages.xSmwEoU7();

            // Null or empty text fails before any parsing, and a fixed text is passed to
            // AnalyticsBridge.sb.
            if (string.IsNullOrEmpty(responseText))
            {
                AdLogger.cfq(LocalizedStrings.Messages.irSlwP0F() + requestName);
                onFailure?.Invoke();

                AnalyticsBridge.sb(requestName, elapsed, LocalizedStrings.Messages.cwx(), 1);
                return;
            }

            // Malformed JSON makes DeserializeObject throw. The exception is not caught here, so
            // neither callback runs. The JSON literal null yields a null dictionary and takes the
            // final else branch.
            var response = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(responseText);
            if (response != null)
            {
                // 1. 检查 code 和 success（成功体）
                if (response.TryGetValue(LocalizedStrings.Messages.Ot9GyOO1(), out object code) &&
                    int.TryParse(code.ToString(), out int parsedCode) && parsedCode == 0)
                {
                    AdLogger.cfq(LocalizedStrings.Messages.we6MAx3W());
                    // A code of 0, whether it arrives as a number or as the string "0", leads to
                    // success only when requestName equals paymentUrl; onSuccess then gets "0".
                    // For any other request name, code 0 is only logged and the data check below
                    // still decides the result.
                    if (requestName.Equals(paymentUrl))
                    {
                        onSuccess?.Invoke(code.ToString());
                        AnalyticsBridge.sb(requestName, elapsed, code.ToString(), 1);
                        return;
                    }
                }

                // A nonzero or missing code does not fail by itself: for example, code 5 with a
                // non-null data value still calls onSuccess. A JSON object value stringifies as
                // indented JSON text, and a JSON string stringifies as its own text.
                if (response.TryGetValue(LocalizedStrings.Messages.QmuDKuLo(), out object dataObj))
                {
                    if (dataObj != null)
                    {
                        onSuccess?.Invoke(dataObj.ToString());
                        AnalyticsBridge.sb(requestName, elapsed, dataObj.ToString(), 1);
                        return;
                    }

                    // The key is present but holds JSON null, so the reply fails with a label that
                    // names the request.
                    label = LocalizedStrings.Messages.aqRBjHN0() + requestName;
                }
                else
                {
                    label = LocalizedStrings.Messages.dQZe3vgg() + requestName;
                }
            }
            else
            {
                label = LocalizedStrings.Messages.seeGATKH() + requestName;
            }

            // The label set by the branch above is logged, passed to onFailure's path, and sent as
            // the outcome text.
            AdLogger.huYmzeAm(label);
            onFailure?.Invoke();

            AnalyticsBridge.sb(requestName, elapsed, label, 1);
        }

        /// <summary>
        /// Logs a fixed message and then calls ScheduleRetry, with no limit in this method.
        /// </summary>
        private static void HandleFailure()
        {
            AdLogger.huYmzeAm(LocalizedStrings.Messages.JQJxVc8E());
            ScheduleRetry();
        }

        /// <summary>
        /// Fetches bootstrapUrl with the bootstrap handlers. ReloadBootstrap differs only in its
        /// request name.
        /// </summary>
        public static void LoadBootstrap()
        {
            SendRequest(
                bootstrapUrl,
                OnBootstrapLoaded,
                OnBootstrapFailed,
                LocalizedStrings.Messages.e2wYHCeW(),
                null
            );
        }

        // ========== 取消注册 ==========
        public static void RemoveProgressListener(System.Action<int> listener)
        {
            // Removing a delegate that was never added leaves the event unchanged.
            // RemoveProgressHandler does exactly the same.
            RetryCountChanged -= listener;
        }

        /// <summary>
        /// Sets isDebug and isPrintLog together from one key. If the dictionary is null or the key
        /// is missing, both settings keep their current values.
        /// </summary>
        private static void ApplyDebugSetting(string json)
        {
            var config = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(json);

            if (config != null && config.TryGetValue(LocalizedStrings.Messages.cnPyon10(), out object isDebug))
            {
                // Equals is an exact ordinal match. A JSON boolean arrives as bool and stringifies
                // as "True" or "False", while a JSON string keeps its own text, so whether a reply
                // matches depends on that form. A JSON null value makes ToString throw.
                bool debugEnabled = isDebug.ToString().Equals(LocalizedStrings.Messages.U36BC0Le());
                SDKConfig.Instance.isDebug = debugEnabled;
                SDKConfig.Instance.isPrintLog = debugEnabled;
            }
        }

        /// <summary>
        /// Fetches retryUrl, with ReportErrorFromTitle on success and LogHwMessage on failure.
        /// RetryLoadConfig is identical.
        /// </summary>
        private static void LoadRetryConfig()
        {
            SendRequest(retryUrl, ReportErrorFromTitle, LogHwMessage, LocalizedStrings.Messages.Sqq52SmK(), null);
        }

        public static void ReloadInitConfig()
        {
            SendRequest(
                initUrl,
                OnInitConfigLoaded,
                OnInitConfigFailed,
                LocalizedStrings.Messages.Z2NolFyQ(),
                null
            );
        }

        /// <summary>
        /// The callback only learns success or failure; the success text is discarded. The enum's
        /// ToString gives the member name, or the number when the value is undefined.
        /// </summary>
        public static void SubmitPayment(string productId, PaymentTypeCode paymentType, string currency, string price, string level, string period, System.Action<bool> callback)
        {
            var pubParameters = new System.Collections.Generic.Dictionary<string, object>
            {
                { LocalizedStrings.Messages.DqFQPoDd(), MobileData.qa() },
                { LocalizedStrings.Messages.cwr(), MobileData.JPXa9uhQ },
                { LocalizedStrings.Messages.YQYgWMol(), productId },
                { LocalizedStrings.Messages.jq8Qfh1M(), paymentType.ToString() },
                { LocalizedStrings.Messages.it2kwGoF(), currency },
                { LocalizedStrings.Messages.rnHXC044(), price },
                { LocalizedStrings.Messages.Tn6Cxp_n(), level },
                { LocalizedStrings.Messages.cws(), period },
            };

            // Logs the full serialized parameter set, including price and currency.
            AdLogger.cfq(LocalizedStrings.Messages.odSWReP3() + Newtonsoft.Json.JsonConvert.SerializeObject(pubParameters));

            // paymentUrl is both the target and the request name. That is the name the
            // requestName.Equals(paymentUrl) check in HandleResponse and HandleReply compares
            // against, so code 0 alone can count as success for it.
            SendRequest(
                paymentUrl,
                (entity) => callback?.Invoke(true),
                () => callback?.Invoke(false),
                paymentUrl,
                pubParameters
            );
        }

        /// <summary>
        /// On success the response string is turned into a dictionary for the callback; malformed
        /// text throws inside that lambda. On failure only OnUserInfoFailed runs, and the callback
        /// is not invoked. The request name is the same one the init config requests use.
        /// </summary>
        public static void FetchUserInfo(System.Action<System.Collections.Generic.Dictionary<string, object>> callback)
        {
            SendRequest(
                userInfoUrl,
                (response) => callback?.Invoke(Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(response)),
                OnUserInfoFailed,
                LocalizedStrings.Messages.Z2NolFyQ(),
                null
            );
        }

        // ========== 取消注册事件 ==========
        public static void RemoveDictListener(System.Action<System.Collections.Generic.Dictionary<string, object>> listener)
        {
            DataReceived -= listener;
        }

        /// <summary>
        /// Sends one parameter taken from MobileData.qa(). Success passes the entity string
        /// through, and failure passes a fixed English message. RebindDevice is identical;
        /// BindDeviceRetry differs only in its key and log strings.
        /// </summary>
        public static void BindDevice(System.Action<bool, string> callback)
        {
            System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>
            {
                { LocalizedStrings.Messages.G7z2UEOm(), MobileData.qa() },
            };
            AdLogger.cfq(LocalizedStrings.Messages.rmEXCV4c() + Newtonsoft.Json.JsonConvert.SerializeObject(parameters));

            SendRequest(
                bindUrl,
                (entity) => callback?.Invoke(true, entity),
                () => callback?.Invoke(false, "Failed to execute API request"),
                bindUrl,
                parameters
            );
        }

        // ========== 取消注册 ==========
        public static void RemoveInitListener(System.Action<InitResponse> listener)
        {
            InitCompleted -= listener;
        }

        public static void AddReadyListener(System.Action listener)
        {
            Ready += listener;
        }

        /// <summary>
        /// Works like StartInitFromUrl but uses different message strings for the empty-URL and
        /// failure cases.
        /// </summary>
        public static void StartInitAlt(string url, System.Action<bool, string> callback)
        {
            if (string.IsNullOrEmpty(url))
            {
                callback?.Invoke(false, LocalizedStrings.Messages.cwf());
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.a4dK97a8());
                return;
            }

            currentUrl = url;
            lastCallback = callback;
            SendRequest(url, (result) =>
            {
                callback?.Invoke(true, result);
            }, () =>
            {
                callback?.Invoke(false, LocalizedStrings.Messages.cwg());
            }, LocalizedStrings.Messages.cwg(), null);
        }

        /// <summary>
        /// Follows the same decision path as HandleResponse, with its own key and label strings.
        /// Code 0 succeeds with "0" only for paymentUrl, and otherwise a non-null data value
        /// succeeds.
        /// </summary>
        private static void HandleReply(string responseText, System.Action<string> onSuccess, System.Action onFailure, string requestName, float elapsed)
        {
            string label = LocalizedStrings.Messages.pfWZPx7e();

            if (string.IsNullOrEmpty(responseText))
            {
                AdLogger.cfq(LocalizedStrings.Messages.tCGVel8i() + requestName);
                onFailure?.Invoke();

                AnalyticsBridge.sb(requestName, elapsed, LocalizedStrings.Messages.Wft63hgK(), 1);
                return;
            }

            var response = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(responseText);
            if (response != null)
            {
                // 1. 检查 code 和 success（成功体）
                if (response.TryGetValue(LocalizedStrings.Messages.cvx(), out object code) &&
                    int.TryParse(code.ToString(), out int parsedCode) && parsedCode == 0)
                {
                    AdLogger.cfq(LocalizedStrings.Messages.TdTMm0PR());
                    if (requestName.Equals(paymentUrl))
                    {
                        onSuccess?.Invoke(code.ToString());
                        AnalyticsBridge.sb(requestName, elapsed, code.ToString(), 1);
                        return;
                    }
                }

                if (response.TryGetValue(LocalizedStrings.Messages.zGTG6Yxd(), out object dataObj))
                {
                    if (dataObj != null)
                    {
                        onSuccess?.Invoke(dataObj.ToString());
                        AnalyticsBridge.sb(requestName, elapsed, dataObj.ToString(), 1);
                        return;
                    }

                    label = LocalizedStrings.Messages.cvy() + requestName;
                }
                else
                {
                    label = LocalizedStrings.Messages.YGXWxeAe() + requestName;
                }
            }
            else
            {
                label = LocalizedStrings.Messages.hI8VYK8Y() + requestName;
            }

            AdLogger.huYmzeAm(label);
            onFailure?.Invoke();

            AnalyticsBridge.sb(requestName, elapsed, label, 1);
        }

        public static void RemoveReadyListener(System.Action listener)
        {
            Ready -= listener;
        }

        // ========== 注册事件 ==========
        public static void AddDictListener(System.Action<System.Collections.Generic.Dictionary<string, object>> listener)
        {
            DataReceived += listener;
        }

        // ========== 注册事件 ==========
        public static void AddProgressListener(System.Action<int> listener)
        {
            RetryCountChanged += listener;
        }

        /// <summary>
        /// Clearing the field after the call lets each queued action run once. If an action throws,
        /// the clearing step is skipped and the actions stay queued.
        /// </summary>
        private static void FlushPending()
        {
            pendingActions?.Invoke();
            pendingActions = null;
        }

        public static event System.Action Closed;

        /// <summary>
        /// Returns false when there is no init response or its channel list is null or empty.
        /// </summary>
        public static bool IsChannelEnabled(string channel)
        {
            if (initResponse?.Channels == null || initResponse.Channels.Count == 0)
                return false;

            // A null or empty channel falls back to defaultChannel. Both sides are lowercased, so
            // the match ignores case: "GP" matches a stored "gp".
            string target = string.IsNullOrEmpty(channel) ? defaultChannel : channel;
            string targetLower = target.ToLowerInvariant();
            bool result = initResponse.Channels.Any(ch => ch.ToLowerInvariant() == targetLower);
            // The log includes the whole serialized init response along with the result.
            AdLogger.cfq(LocalizedStrings.Messages.cwq() + channel + LocalizedStrings.Messages.lYIe_YL0() + targetLower + LocalizedStrings.Messages.omQ2Gerx() +  string.Format(LocalizedStrings.Messages.gBtTwbCJ(), Newtonsoft.Json.JsonConvert.SerializeObject(initResponse), result));
            return result;
        }

        /// <summary>
        /// A missing key calls onMissing. If onFound throws, the error is logged and onMissing is
        /// also called, so both callbacks can run for the same key.
        /// </summary>
        private static void TryGetCached(string key, System.Action<object> onFound, System.Action onMissing)
        {
            if (!cachedValues.TryGetValue(key, out object value))
            {
                onMissing?.Invoke();
                return;
            }

            try
            {
                onFound?.Invoke(value);
            }
            catch (System.Exception ex)
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.cwk() + key + LocalizedStrings.Messages.b_DLA22W() + ex.Message);
                onMissing?.Invoke();
            }
        }

        /// <summary>
        /// Behaves the same as NormalizeUrlList, including the backward walk and in-place removal;
        /// only the log strings differ.
        /// </summary>
        public static void NormalizeUrlBatch(System.Collections.Generic.List<string> urls)
        {
            if (urls == null || urls.Count == 0)
            {
                return;
            }

            for (int index = urls.Count - 1; index >= 0; index--)
            {
                string rawUrl = urls[index];
                string normalized = NormalizeUrl(rawUrl);

                if (string.IsNullOrEmpty(normalized))
                {
                    urls.RemoveAt(index);
                    AdLogger.cfq(LocalizedStrings.Messages.cxf() + rawUrl);
                    continue;
                }

                urls[index] = normalized;
                if (rawUrl != normalized)
                {
                    AdLogger.cfq(LocalizedStrings.Messages.f3cutdXD() + rawUrl + LocalizedStrings.Messages.NEXNhrtA() + normalized);
                }
            }
        }

        /// <summary>
        /// Has an empty body. CompleteInit calls it when runNoop stays true.
        /// </summary>
        public static void Noop()
        {
        }

        public static void RebindDevice(System.Action<bool, string> callback)
        {
            System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>
            {
                { LocalizedStrings.Messages.G7z2UEOm(), MobileData.qa() },
            };
            AdLogger.cfq(LocalizedStrings.Messages.rmEXCV4c() + Newtonsoft.Json.JsonConvert.SerializeObject(parameters));

            SendRequest(
                bindUrl,
                (entity) => callback?.Invoke(true, entity),
                () => callback?.Invoke(false, "Failed to execute API request"),
                bindUrl,
                parameters
            );
        }

        // ========== 注册监听器 ==========
        public static void RegisterReadyCallback(System.Action callback)
        {
            // Forwards the callback unchanged to QueueReadyCallback.
            QueueReadyCallback(callback);
        }

        // ========== 注册事件 ==========
        public static void AddAdLoadedListener(System.Action<AdSourceData> listener)
        {
            AdLoaded += listener;
        }

        /// <summary>
        /// Works like ApplyDebugSetting, with a different key and comparison string; both flags
        /// again receive the same value.
        /// </summary>
        private static void ApplyLogSetting(string json)
        {
            var config = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(json);

            if (config != null && config.TryGetValue(LocalizedStrings.Messages.w5ul1FFK(), out object isDebug))
            {
                bool debugEnabled = isDebug.ToString().Equals(LocalizedStrings.Messages.FVLBObB3());
                SDKConfig.Instance.isDebug = debugEnabled;
                SDKConfig.Instance.isPrintLog = debugEnabled;
            }
        }

        private static void RetryLoadConfig()
        {
            SendRequest(retryUrl, ReportErrorFromTitle, LogHwMessage, LocalizedStrings.Messages.Sqq52SmK(), null);
        }

        public static void LoadInitConfigRetry()
        {
            SendRequest(
                initUrl,
                OnInitConfigLoaded,
                OnInitConfigFailed,
                LocalizedStrings.Messages.cwl(),
                null
            );
        }

        // ========== 取消注册事件 ==========
        public static void RemoveDataHandler(System.Action<System.Collections.Generic.Dictionary<string, object>> listener)
        {
            DataReceived -= listener;
        }

        public static void FetchChannels(System.Action<System.Collections.Generic.List<AdRevenueRecord>> callback)
        {
            LoadRevenueRecords(callback);
        }

        public static void RemoveProgressHandler(System.Action<int> listener)
        {
            RetryCountChanged -= listener;
        }

        /// <summary>
        /// Null or empty input returns string.Empty. Other text is trimmed before the regex runs,
        /// so outer whitespace is removed whatever the pattern is.
        /// </summary>
        private static string CleanText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            return System.Text.RegularExpressions.Regex.Replace(text.Trim(), LocalizedStrings.Messages.Oeg0vTcM(), LocalizedStrings.Messages.TWvcTgW5());
        }

        /// <summary>
        /// Applies the config list, runs the pending actions and caches the JSON. Then, on the
        /// first call only, it starts LoadAdConfig.
        /// </summary>
        private static void ProcessConfigJson(string json)
        {
            var json_1 = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(json);

            if (json_1 != null && json_1.TryGetValue(LocalizedStrings.Messages.AkAmOhlv(), out object configList))
            {

                AdLogger.cfq(string.Format(LocalizedStrings.Messages.ETRazNDR(), configList));

                // 将 JToken 转换为 List<Dictionary<string, object>>
                var configs = ((Newtonsoft.Json.Linq.JArray)configList).ToObject<System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>>();


                if (configs != null)
                {
                    try
                    {
                        // 直接使用Dictionary数据解析
                        ApplyConfigList(configs);

                        pendingActions?.Invoke();
                        pendingActions = null;


                        // The whole original JSON text is stored, not just the extracted list.
                        EncryptedDataStore.SetStringValue(cacheKey, json);
                    }
                    catch (System.Exception ex)
                    {
                        AdLogger.QfQYL2nx(string.Format(LocalizedStrings.Messages.cwo(), ex));
                    }
                }
            }
            else
            {
                AdLogger.cfq(LocalizedStrings.Messages.B_RWlNPb());
            }

            // This runs whether or not the key was found or applying it failed. Only an exception
            // that escapes earlier prevents it.
            if (!hasLoadedOnce)
            {
                hasLoadedOnce = true;
                LoadAdConfig();
            }
        }

        public static void ReloadBootstrap()
        {
            SendRequest(
                bootstrapUrl,
                OnBootstrapLoaded,
                OnBootstrapFailed,
                LocalizedStrings.Messages.EpeTm3j2(),
                null
            );
        }

        public static event System.Action<InitResponse> InitCompleted;

        /// <summary>
        /// Raises Ready before any handler is registered, then pairs six URLs with success and
        /// missing handlers. currentUrl is whatever the last StartInit* call stored.
        /// </summary>
        private static void RegisterCacheKeys()
        {
            Ready?.Invoke();

            RegisterCacheHandler(userInfoUrl, RaiseFirstFromSource, ForwardOkHandler);
            RegisterCacheHandler(configUrl, ApplyListFromSource, FireCompletedEvent);
            RegisterCacheHandler(bootstrapUrl, ReportFailureFromSymbol, OnBootstrapCacheMissing);
            RegisterCacheHandler(statsUrl, ApplyIntFromRecord, OnStatsCacheMissing);
            RegisterCacheHandler(currentUrl, RaiseSuccessFromHandle, OnCurrentCacheMissing);
            RegisterCacheHandler(retryUrl, ReportErrorFromPayload, OnRetryCacheMissing);
        }

        public static void RemoveReadyHandler(System.Action listener)
        {
            Ready -= listener;
        }

        /// <summary>
        /// Removes two properties from every entry in each item's nested array and returns the
        /// result as indented JSON. Removing a property that is absent does nothing. An item that
        /// is not an object makes the cast throw, and a missing nested key makes the foreach throw.
        /// </summary>
        private static string StripJsonFields(string json)
        {
            var items = (Newtonsoft.Json.Linq.JArray)Newtonsoft.Json.Linq.JArray.Parse(json).DeepClone();
            foreach (Newtonsoft.Json.Linq.JToken item in items)
            {
                var entries = (Newtonsoft.Json.Linq.JArray)((Newtonsoft.Json.Linq.JObject)item)[LocalizedStrings.Messages.Og0duIdD()];
                foreach (Newtonsoft.Json.Linq.JObject entry in entries)
                {
                    entry.Remove(LocalizedStrings.Messages.DN3EZgHX());
                    entry.Remove(LocalizedStrings.Messages.vh6Bi8B8());
                }
            }

            return items.ToString();
        }

        public static void BindDeviceRetry(System.Action<bool, string> callback)
        {
            System.Collections.Generic.Dictionary<string, object> parameters = new System.Collections.Generic.Dictionary<string, object>
            {
                { LocalizedStrings.Messages.uAGmRCcs(), MobileData.qa() },
            };
            AdLogger.cfq(LocalizedStrings.Messages.hDwxVPiQ() + Newtonsoft.Json.JsonConvert.SerializeObject(parameters));

            SendRequest(
                bindUrl,
                (entity) => callback?.Invoke(true, entity),
                () => callback?.Invoke(false, "Failed to execute API request"),
                bindUrl,
                parameters
            );
        }

        /// <summary>
        /// Everything runs inside syncLock, so other threads that lock it wait until the listeners
        /// and callbacks have finished. The Monitor lock is re-entrant, so nested calls on the same
        /// thread do not block.
        /// </summary>
        private static void CompleteInit()
        {
            lock (syncLock)
            {
                isInitialized = true;
                // Both calls may receive null when there is no init response.
                ApplyChannels(initResponse?.Channels);
                InitCompleted?.Invoke(initResponse);

                if (onReady != null)
                {
                    AdLogger.cfq(LocalizedStrings.Messages.axKBAcOv());
                    // onReady runs once and is then cleared. If it throws, it stays set and the
                    // steps below are skipped.
                    onReady.Invoke();
                    onReady = null;
                }

                bool runNoop = true;
                bool hasChannels = initResponse?.Channels != null && initResponse.Channels.Count > 0;
                int? mustAfCallback = initResponse?.MustAfCallback;

                // With non-empty channels, Noop is skipped. With no channels and MustAfCallback 0,
                // RequestAttribution runs and Noop still runs. With 1, Noop is skipped. With null
                // or any other value, runNoop is true because null != 1.
                if (hasChannels)
                {
                    runNoop = false;
                }
                else if (mustAfCallback == 0)
                {
                    AdLogger.cfq(LocalizedStrings.Messages.cvr());
                    RequestAttribution();
                }
                else
                {
                    runNoop = mustAfCallback != 1;
                }

                if (runNoop)
                {
                    Noop();
                }
            }
        }
    }
}
