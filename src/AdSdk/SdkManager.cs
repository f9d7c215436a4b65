/*
 * Fetches remote ad-channel configuration, applies channel payloads, sends payment reports and
 * turns raw request responses into success or failure callbacks, all through static members of
 * SdkManager. The fetch and refresh methods hand SendRequest a URL, success and failure handlers
 * and a time key. Channel-config parsing fills initResponse and then calls ContinueInit, including
 * after a parse error, so initialization moves on with whatever fields were set. The payload
 * processors pass the channel list to ApplyChannelData, run and clear pendingActions, cache the
 * payload under cacheKey, and use hasLoadedOnce so OnFirstDataLoaded runs at most once.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OPS.Obfuscator.Attribute;
using UnityTimer;
using Messages = AdSdk.LocalizedStrings.Messages;

namespace AdSdk
{
    public partial class SdkManager
    {
        /// <summary>
        /// Reads the channel list and two integer settings from a JSON object into initResponse,
        /// logs the channel list, then resumes initialization. Its logic matches
        /// ParseChannelConfigResponse, the handler the refresh methods use.
        /// </summary>
        private static void ParseChannelConfig(string response)
        {
            AdLogger.Log(Messages.ChannelRet() + response);
            // An empty response returns before ContinueInit, so unlike a parse error it does not
            // resume initialization from here.
            if (string.IsNullOrEmpty(response))
            {
                AdLogger.LogWarning(Messages.NoData());
                return;
            }
            try
            {
                JObject root = JObject.Parse(response);
                JToken channels = root[Messages.Chns()];
                if (channels != null)
                {
                    // An array value is copied as a list of strings; any other value becomes a
                    // one-item list, so a single string "a" yields ["a"].
                    initResponse.Channels = channels.Type == JTokenType.Array ? channels.ToObject<List<string>>() : new List<string> { channels.ToString() };
                }
                JToken meditation = root[Messages.MeditationAfKey()];
                if (meditation != null)
                {
                    // ToObject<int> throws when the value cannot become an int; the catch below
                    // then skips every later field, leaving its previous value in initResponse.
                    initResponse.MeditationAutoInit = meditation.ToObject<int>();
                    AdLogger.Log(string.Format(Messages.MeditationInfo(), initResponse.MeditationAutoInit));
                }
                JToken mustAfCallback = root[Messages.MustAfCallbackKey()];
                if (mustAfCallback != null)
                {
                    initResponse.MustAfCallback = mustAfCallback.ToObject<int>();
                    AdLogger.Log(string.Format(Messages.MustAfCallbackInfo(), initResponse.MustAfCallback));
                }
                // The warning branch also covers a response that lacked the channel key while
                // Channels was still null from before.
                if (initResponse != null && initResponse.Channels != null)
                {
                    AdLogger.Log(Messages.ChannelListInfo());
                    foreach (string channel in initResponse.Channels)
                    {
                        AdLogger.Log(Messages.Channel() + channel);
                    }
                }
                else
                {
                    AdLogger.LogWarning(Messages.NoChannel());
                }
            }
            catch (Exception ex)
            {
                AdLogger.LogWarning(Messages.JSonParseError() + ex.Message);
            }
            // Runs after both success and a caught exception, so a malformed response still lets
            // initialization continue with partial data.
            ContinueInit();
        }

        public static void FetchInitConfig()
        {
            SendRequest(initUrl, CallbackTargets.OnInitConfigReceived, CallbackTargets.OnInitConfigFailed, Messages.AdChannelTimeKey(), null);
        }

        public static void FetchRefreshConfig()
        {
            // Both flags are reset before the request goes out, so the state reads as not
            // initialized and not fetching while the refresh is pending.
            isInitialized = false;
            isFetching = false;
            // Success goes to ParseChannelConfigResponse and failure to OnConfigFetchFailed, and
            // both end in ContinueInit. RetryFetch does the same; RefreshConfig and
            // RefreshChannels differ only in using ConfigTimeKey.
            SendRequest(currentRefreshUrl, ParseChannelConfigResponse, OnConfigFetchFailed, Messages.RefreshTimeKey(), null);
        }

        public static string ReadSessionToken()
        {
            return sessionToken;
        }

        private static void LogAndRetry()
        {
            AdLogger.Log(Messages.RetryLog());
            RetryInit();
        }

        public static void FetchAdConfig()
        {
            SendRequest(bootstrapUrl, OnAdConfigReceived, OnAdConfigFailed, Messages.AdConfigTimeKey(), null);
        }

        /// <summary>
        /// Same as RegisterReadyAction: the callback is handed to AwaitPayChannel unchanged.
        /// </summary>
        public static void RegisterReadyCallback2(Action callback)
        {
            AwaitPayChannel(callback);
        }

        private static void LogInitFailure()
        {
            AdLogger.LogWarning(Messages.InitFailed());
        }

        /// <summary>
        /// Applies the channel list stored under AdChannelDataKey. ProcessPayload,
        /// ProcessRemotePayload and ProcessStoredPayload differ only in the key and log messages
        /// they use.
        /// </summary>
        private static void ProcessCachedPayload(string payload)
        {
            // Malformed JSON makes DeserializeObject throw outside the try below, so the exception
            // leaves this method and the first-load step at its end is skipped.
            Dictionary<string, object> data = JsonConvert.DeserializeObject<Dictionary<string, object>>(payload);
            if (null != data && data.TryGetValue(Messages.AdChannelDataKey(), out var channelData))
            {
                AdLogger.Log(string.Format(Messages.AdChannelDataInfo(), channelData));

                // Json.NET stores a nested array in a Dictionary<string, object> as a JArray; a
                // value of another kind makes this cast throw, also outside the try.
                List<Dictionary<string, object>> channels = ((JArray)channelData).ToObject<List<Dictionary<string, object>>>();
                if (channels != null)
                {
                    try
                    {
                        // Order matters: if ApplyChannelData throws, pendingActions are neither
                        // run nor cleared and the payload is not cached, so a bad payload never
                        // replaces the stored one.
                        ApplyChannelData(channels);
                        pendingActions?.Invoke();
                        pendingActions = null;
                        // The payload is cached only after it was applied without error.
                        EncryptedDataStore.SetStringValue(cacheKey, payload);
                    }
                    catch (Exception ex)
                    {
                        AdLogger.LogError(string.Format(Messages.AdChannelDataError(), ex));
                    }
                }
            }
            else
            {
                AdLogger.Log(Messages.AdChannelDataMissing());
            }
            // Runs once per process whether or not channel data was found or applied, so the
            // first-load hook also fires on a payload without the key.
            if (!hasLoadedOnce)
            {
                hasLoadedOnce = true;
                OnFirstDataLoaded();
            }
        }

        /// <summary>
        /// Same steps as ProcessCachedPayload, using AdChannelDataKey2 and its messages.
        /// </summary>
        private static void ProcessPayload(string payload)
        {
            Dictionary<string, object> data = JsonConvert.DeserializeObject<Dictionary<string, object>>(payload);
            if (null != data && data.TryGetValue(Messages.AdChannelDataKey2(), out var channelData))
            {
                AdLogger.Log(string.Format(Messages.AdChannelDataInfo2(), channelData));

                List<Dictionary<string, object>> channels = ((JArray)channelData).ToObject<List<Dictionary<string, object>>>();
                if (channels != null)
                {
                    try
                    {
                        ApplyChannelData(channels);
                        pendingActions?.Invoke();
                        pendingActions = null;
                        EncryptedDataStore.SetStringValue(cacheKey, payload);
                    }
                    catch (Exception ex)
                    {
                        AdLogger.LogError(string.Format(Messages.AdChannelDataError2(), ex));
                    }
                }
            }
            else
            {
                AdLogger.Log(Messages.AdChannelDataMissing2());
            }
            if (!hasLoadedOnce)
            {
                hasLoadedOnce = true;
                OnFirstDataLoaded();
            }
        }

        public static void RefreshConfig()
        {
            isInitialized = false;
            isFetching = false;
            SendRequest(currentRefreshUrl, ParseChannelConfigResponse, OnConfigFetchFailed, Messages.ConfigTimeKey(), null);
        }

        /// <summary>
        /// Sends eight fields, the device key, bundle ID and the payment details, as the request
        /// body. The result callback is wrapped in a PaymentReportState whose OnSuccess and
        /// OnFailure become the request handlers.
        /// </summary>
        public static void SendPaymentReport(string platform, PaymentTypeCode paymentType, string originalPrice, string currencyCode, string paymentCountry, string primaryCurrencyPrice, Action<bool> result)
        {
            PaymentReportState state = new PaymentReportState();
            state.resultCallback = result;
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add(Messages.Key(), MobileData.GetDeviceKey());
            dict.Add(Messages.BundleIdKey(), MobileData.BundleID);
            dict.Add(Messages.Platform(), platform);
            // The enum is sent by its member name, not its numeric value.
            dict.Add(Messages.PaymentType(), paymentType.ToString());
            dict.Add(Messages.OriginalPrice(), originalPrice);
            dict.Add(Messages.CurrencyCode(), currencyCode);
            dict.Add(Messages.PaymentCountry(), paymentCountry);
            dict.Add(Messages.PrimaryCurrencyPrice(), primaryCurrencyPrice);
            AdLogger.Log(Messages.EventConfigInfo() + JsonConvert.SerializeObject(dict));
            // paymentUrl is passed as the time key as well as the URL, which lets
            // HandleRequestResult treat a zero code as success for this request alone.
            SendRequest(paymentUrl, state.OnSuccess, state.OnFailure, paymentUrl, dict);
        }

        /// <summary>
        /// A missing key leaves the debug settings unchanged. Any value whose text differs from
        /// IsDebugModeValue turns both isDebug and isPrintLog off.
        /// </summary>
        private static void ApplyDebugSetting2(string json)
        {
            Dictionary<string, object> settings = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
            if (null != settings && settings.TryGetValue(Messages.IsDebugModeValueKey(), out var value))
            {
                bool isDebug = value.ToString().Equals(Messages.IsDebugModeValue());
                SDKConfig.Instance.isDebug = isDebug;
                SDKConfig.Instance.isPrintLog = isDebug;
            }
        }

        /// <summary>
        /// A response that is not a JSON object is handled the same way as a null result.
        /// </summary>
        private static Dictionary<string, object> ParseObjectOrNull(string response)
        {
            try
            {
                return JsonConvert.DeserializeObject<Dictionary<string, object>>(response);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Every call invokes exactly one of onSuccess or onFailure, when non-null, and records one
        /// TrackRequest with its outcome text. Checks run in order: empty response, non-object
        /// JSON, a zero code, then the sign field.
        /// </summary>
        private static void HandleRequestResult(string response, Action<string> onSuccess, Action onFailure, string timeKey, float elapsed)
        {
            string error = Messages.SignError();
            if (string.IsNullOrEmpty(response))
            {
                AdLogger.Log(Messages.SignInfo() + timeKey);
                onFailure?.Invoke();
                // An empty response skips parsing and is tracked with the Empty message instead of
                // an error text.
                AnalyticsBridge.TrackRequest(timeKey, elapsed, Messages.Empty(), 1);
                return;
            }
            Dictionary<string, object> result = ParseObjectOrNull(response);
            if (result != null)
            {
                // Both a numeric 0 and a string "0" pass, because the code is compared through its
                // text form.
                if (result.TryGetValue(Messages.Code(), out var code) && int.TryParse(code.ToString(), out int codeValue) && codeValue == 0)
                {
                    AdLogger.Log(Messages.SignSign());
                    // A zero code ends the request only when timeKey is paymentUrl, passing "0" to
                    // onSuccess. For any other key it falls through, so {code: 0, sign: "abc"}
                    // still yields "abc".
                    if (timeKey.Equals(paymentUrl))
                    {
                        onSuccess?.Invoke(code.ToString());
                        AnalyticsBridge.TrackRequest(timeKey, elapsed, code.ToString(), 1);
                        return;
                    }
                }
                if (result.TryGetValue(Messages.Sign(), out var sign))
                {
                    if (sign != null)
                    {
                        onSuccess?.Invoke(sign.ToString());
                        AnalyticsBridge.TrackRequest(timeKey, elapsed, sign.ToString(), 1);
                        return;
                    }
                    // A sign key holding JSON null is a failure with its own message, distinct
                    // from a missing key.
                    error = Messages.SignEmptyStr() + timeKey;
                }
                else
                {
                    error = Messages.SignKeyErr() + timeKey;
                }
            }
            else
            {
                error = Messages.SignDataErr() + timeKey;
            }
            AdLogger.LogWarning(error);
            onFailure?.Invoke();
            AnalyticsBridge.TrackRequest(timeKey, elapsed, error, 1);
        }

        /// <summary>
        /// Identical to RegisterCampaignsAction; both pass the callback to AddChannelsListener.
        /// </summary>
        public static void RegisterCampaignsCallback(Action<List<AdRevenueRecord>> callback)
        {
            AddChannelsListener(callback);
        }

        /// <summary>
        /// Null or empty input yields string.Empty. Otherwise the text is trimmed and every match
        /// of WhitespacePattern is replaced with WhitespaceReplacement.
        /// </summary>
        private static string CollapseWhitespace(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            return Regex.Replace(text.Trim(), Messages.WhitespacePattern(), Messages.WhitespaceReplacement());
        }

        public static void SubscribeCampaignsLoaded(Action<List<AdRevenueRecord>> handler)
        {
            // Subscribing the same handler twice means it is called twice per event.
            CampaignsLoaded += handler;
        }

        /// <summary>
        /// Same steps as ProcessCachedPayload, using AdChannelDataKey3 and its messages.
        /// </summary>
        private static void ProcessRemotePayload(string payload)
        {
            Dictionary<string, object> data = JsonConvert.DeserializeObject<Dictionary<string, object>>(payload);
            if (null != data && data.TryGetValue(Messages.AdChannelDataKey3(), out var channelData))
            {
                AdLogger.Log(string.Format(Messages.AdChannelDataInfo3(), channelData));

                List<Dictionary<string, object>> channels = ((JArray)channelData).ToObject<List<Dictionary<string, object>>>();
                if (channels != null)
                {
                    try
                    {
                        ApplyChannelData(channels);
                        pendingActions?.Invoke();
                        pendingActions = null;
                        EncryptedDataStore.SetStringValue(cacheKey, payload);
                    }
                    catch (Exception ex)
                    {
                        AdLogger.LogError(string.Format(Messages.AdChannelDataError3(), ex));
                    }
                }
            }
            else
            {
                AdLogger.Log(Messages.AdChannelDataMissing3());
            }
            if (!hasLoadedOnce)
            {
                hasLoadedOnce = true;
                OnFirstDataLoaded();
            }
        }

        public static void UnsubscribeDataReceived(Action<Dictionary<string, object>> handler)
        {
            // Removing a handler that was never added leaves the event unchanged.
            DataReceived -= handler;
        }

        /// <summary>
        /// Raises AdLoaded with the parsed ad source. Empty input and a null parse result raise
        /// nothing.
        /// </summary>
        private static void ParseAdSource(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                AdLogger.LogWarning(Messages.AdSourceEmpty());
                return;
            }
            try
            {
                AdSourceData adSource = AdSourceLoader.ParseAdSource(json);
                if (adSource != null)
                {
                    // The invoke is inside the try, so an exception thrown by an AdLoaded
                    // subscriber is logged as a parse warning as well.
                    AdLoaded?.Invoke(adSource);
                }
            }
            catch (Exception ex)
            {
                AdLogger.LogWarning(Messages.AdSourceParseError() + ex.Message);
            }
        }

        public static void RegisterReadyAction(Action callback)
        {
            AwaitPayChannel(callback);
        }

        private static void InvokePendingCallback()
        {
            // Clearing after the invoke means each queued action runs once. If an action throws,
            // the queue is not cleared.
            pendingActions?.Invoke();
            pendingActions = null;
        }

        private static void OnConfigFetchFailed()
        {
            AdLogger.LogWarning(Messages.ConfigFetchFailed());
            // A failed refresh still resumes initialization, with initResponse left as it was.
            ContinueInit();
        }

        /// <summary>
        /// Response handler passed to SendRequest by the refresh methods; same parsing and same
        /// ContinueInit rule as ParseChannelConfig.
        /// </summary>
        private static void ParseChannelConfigResponse(string response)
        {
            AdLogger.Log(Messages.ChannelRet() + response);
            if (string.IsNullOrEmpty(response))
            {
                AdLogger.LogWarning(Messages.NoData());
                return;
            }
            try
            {
                JObject root = JObject.Parse(response);
                JToken channels = root[Messages.Chns()];
                if (channels != null)
                {
                    List<string> channelList;
                    if (channels.Type == JTokenType.Array)
                    {
                        channelList = channels.ToObject<List<string>>();
                    }
                    else
                    {
                        channelList = new List<string> { channels.ToString() };
                    }
                    initResponse.Channels = channelList;
                }
                JToken meditation = root[Messages.MeditationAfKey()];
                if (meditation != null)
                {
                    initResponse.MeditationAutoInit = meditation.ToObject<int>();
                    AdLogger.Log(string.Format(Messages.MeditationInfo(), initResponse.MeditationAutoInit));
                }
                JToken mustAfCallback = root[Messages.MustAfCallbackKey()];
                if (mustAfCallback != null)
                {
                    initResponse.MustAfCallback = mustAfCallback.ToObject<int>();
                    AdLogger.Log(string.Format(Messages.MustAfCallbackInfo(), initResponse.MustAfCallback));
                }
                // True also when the response had no channel key but an earlier parse had set
                // Channels.
                bool hasChannels = initResponse != null && initResponse.Channels != null;
                if (!hasChannels)
                {
                    AdLogger.LogWarning(Messages.NoChannel());
                }
                else
                {
                    AdLogger.Log(Messages.ChannelListInfo());
                    foreach (string channel in initResponse.Channels)
                    {
                        AdLogger.Log(Messages.Channel() + channel);
                    }
                }
            }
            catch (Exception ex)
            {
                AdLogger.LogWarning(Messages.JSonParseError() + ex.Message);
            }
            ContinueInit();
        }

        /// <summary>
        /// Same steps as ProcessCachedPayload, using AdChannelDataKey4 and its messages.
        /// </summary>
        private static void ProcessStoredPayload(string payload)
        {
            Dictionary<string, object> data = JsonConvert.DeserializeObject<Dictionary<string, object>>(payload);
            if (null != data && data.TryGetValue(Messages.AdChannelDataKey4(), out var channelData))
            {
                AdLogger.Log(string.Format(Messages.AdChannelDataInfo4(), channelData));

                List<Dictionary<string, object>> channels = ((JArray)channelData).ToObject<List<Dictionary<string, object>>>();
                if (channels != null)
                {
                    try
                    {
                        ApplyChannelData(channels);
                        pendingActions?.Invoke();
                        pendingActions = null;
                        EncryptedDataStore.SetStringValue(cacheKey, payload);
                    }
                    catch (Exception ex)
                    {
                        AdLogger.LogError(string.Format(Messages.AdChannelDataError4(), ex));
                    }
                }
            }
            else
            {
                AdLogger.Log(Messages.AdChannelDataMissing4());
            }
            if (!hasLoadedOnce)
            {
                hasLoadedOnce = true;
                OnFirstDataLoaded();
            }
        }

        public static void RefreshChannels()
        {
            isInitialized = false;
            isFetching = false;
            SendRequest(currentRefreshUrl, ParseChannelConfigResponse, OnConfigFetchFailed, Messages.ConfigTimeKey(), null);
        }

        /// <summary>
        /// Returns the same field as ReadSessionToken.
        /// </summary>
        public static string ReadCurrentSession()
        {
            return sessionToken;
        }

        public static void RetryFetch()
        {
            isInitialized = false;
            isFetching = false;
            SendRequest(currentRefreshUrl, ParseChannelConfigResponse, OnConfigFetchFailed, Messages.RefreshTimeKey(), null);
        }

        /// <summary>
        /// Same as LogAndRetry: logs and calls RetryInit.
        /// </summary>
        private static void LogAndRetryLater()
        {
            AdLogger.Log(Messages.RetryLog());
            RetryInit();
        }

        /// <summary>
        /// Runs when the retry timer has elapsed. It cancels and forgets the stored timer, then
        /// restarts channel initialization with InitAdChannels.
        /// </summary>
        [NotObfuscatedCause("Because the method might be a method called through reflection.")]
        private static void CancelRetryTimer()
        {
            AdLogger.Log(Messages.RetryTimerElapsed());
            if (retryTimer != null)
            {
                Timer.Cancel(retryTimer);
                // Clearing the field means a timer that has already been handled is not cancelled
                // again, and a later retry sees no timer.
                retryTimer = null;
            }
            InitAdChannels();
        }

        public static void RegisterCampaignsAction(Action<List<AdRevenueRecord>> callback)
        {
            AddChannelsListener(callback);
        }

        /// <summary>
        /// Looks up key in cachedValues. A missing key calls onMissing. If onFound throws, the
        /// error is logged and onMissing runs too, so the fallback can follow a partly completed
        /// onFound. An exception from onMissing in the catch leaves this method.
        /// </summary>
        private static void TryGetCachedValue(string key, Action<object> onFound, Action onMissing)
        {
            if (!cachedValues.TryGetValue(key, out var value))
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
                AdLogger.LogError(Messages.CachedValueError() + key + Messages.CachedValueErrorSeparator() + ex.Message);
                onMissing?.Invoke();
            }
        }

        public static void NoOp()
        {
        }

        /// <summary>
        /// Same rule as ApplyDebugSetting2, read through IsDebugModeValueKey2 and
        /// IsDebugModeValue2.
        /// </summary>
        private static void ApplyDebugLogSetting(string json)
        {
            Dictionary<string, object> settings = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
            if (null == settings || !settings.TryGetValue(Messages.IsDebugModeValueKey2(), out var value))
            {
                return;
            }
            bool isDebug = value.ToString().Equals(Messages.IsDebugModeValue2());
            SDKConfig.Instance.isDebug = isDebug;
            SDKConfig.Instance.isPrintLog = isDebug;
        }

        public static void SendPaymentRecord(string platform, PaymentTypeCode paymentType, string originalPrice, string currencyCode, string paymentCountry, string primaryCurrencyPrice, Action<bool> result)
        {
            PaymentReportState state = new PaymentReportState();
            state.resultCallback = result;
            // Collection-initializer entries go through Dictionary.Add, which throws on a
            // duplicate key, so the eight message keys must differ.
            Dictionary<string, object> record = new Dictionary<string, object>
            {
                { Messages.Key2(), MobileData.GetDeviceKey() },
                { Messages.BundleIdKey2(), MobileData.BundleID },
                { Messages.Platform2(), platform },
                { Messages.PaymentType2(), paymentType.ToString() },
                { Messages.OriginalPrice2(), originalPrice },
                { Messages.CurrencyCode2(), currencyCode },
                { Messages.PaymentCountry2(), paymentCountry },
                { Messages.PrimaryCurrencyPrice2(), primaryCurrencyPrice },
            };
            AdLogger.Log(Messages.EventConfigInfo2() + JsonConvert.SerializeObject(record));
            // As in SendPaymentReport, paymentUrl doubles as the time key so a zero code counts as
            // success.
            SendRequest(paymentUrl, state.OnSuccess, state.OnFailure, paymentUrl, record);
        }

        /// <summary>
        /// Requests url and reports the outcome to callback through a ConfigLoadState.
        /// RequestRemoteConfig does the same with the branches in the other order.
        /// </summary>
        public static void RequestRemoteData(string url, Action<bool, string> callback)
        {
            ConfigLoadState state = new ConfigLoadState();
            state.ResultCallback = callback;
            if (string.IsNullOrEmpty(url))
            {
                // An empty or null URL reports failure at once, before the error log. No request
                // is sent and currentUrl and lastCallback keep their earlier values.
                state.ResultCallback?.Invoke(false, Messages.EmptyUrl());
                AdLogger.LogError(Messages.EmptyUrlLog());
                return;
            }
            currentUrl = url;
            // currentUrl and lastCallback are shared static fields, so a second call before the
            // first completes overwrites both.
            lastCallback = state.ResultCallback;
            SendRequest(url, state.EmitSuccessWithId, state.RaiseFailureWithWeaTwo, Messages.RemoteDataTimeKey(), null);
        }

        public static void RequestRemoteConfig(string url, Action<bool, string> callback)
        {
            ConfigLoadState state = new ConfigLoadState { ResultCallback = callback };
            if (!string.IsNullOrEmpty(url))
            {
                currentUrl = url;
                lastCallback = state.ResultCallback;
                SendRequest(url, state.EmitSuccessWithId, state.RaiseFailureWithWeaTwo, Messages.RemoteDataTimeKey(), null);
                return;
            }
            state.ResultCallback?.Invoke(false, Messages.EmptyUrl());
            AdLogger.LogError(Messages.EmptyUrlLog());
        }

        /// <summary>
        /// Same decision order and outcomes as HandleRequestResult, using the second set of
        /// messages; a zero code counts as success only for paymentUrl.
        /// </summary>
        private static void HandleReportResult(string response, Action<string> onSuccess, Action onFailure, string timeKey, float elapsed)
        {
            string failure = Messages.SignError2();
            if (string.IsNullOrEmpty(response))
            {
                AdLogger.Log(Messages.SignInfo2() + timeKey);
                onFailure?.Invoke();
                AnalyticsBridge.TrackRequest(timeKey, elapsed, Messages.Empty2(), 1);
                return;
            }
            Dictionary<string, object> parsed = ParseObjectOrNull(response);
            if (parsed == null)
            {
                failure = Messages.SignDataErr2() + timeKey;
            }
            else
            {
                if (parsed.TryGetValue(Messages.Code2(), out var code) && int.TryParse(code.ToString(), out int codeValue) && codeValue == 0)
                {
                    AdLogger.Log(Messages.SignSign2());
                    if (timeKey.Equals(paymentUrl))
                    {
                        onSuccess?.Invoke(code.ToString());
                        AnalyticsBridge.TrackRequest(timeKey, elapsed, code.ToString(), 1);
                        return;
                    }
                }
                // A missing sign key and a null sign both fail, with different messages appended
                // to timeKey.
                if (!parsed.TryGetValue(Messages.Sign2(), out var sign))
                {
                    failure = Messages.SignKeyErr2() + timeKey;
                }
                else if (sign != null)
                {
                    onSuccess?.Invoke(sign.ToString());
                    AnalyticsBridge.TrackRequest(timeKey, elapsed, sign.ToString(), 1);
                    return;
                }
                else
                {
                    failure = Messages.SignEmptyStr2() + timeKey;
                }
            }
            AdLogger.LogWarning(failure);
            onFailure?.Invoke();
            AnalyticsBridge.TrackRequest(timeKey, elapsed, failure, 1);
        }

        public static void UnsubscribeAdLoaded(Action<AdSourceData> handler)
        {
            // Removing a handler that was never added leaves AdLoaded unchanged.
            AdLoaded -= handler;
        }
    }
}
