/*
 * Fetches remote advertising configuration, parses it into shared static state, and hands parts of
 * it to ad and platform components. BeginInitialize or BeginInitializeAlt builds a request from
 * device, app and tracker identifiers and passes ApplyConfigFromServer to Cri4WB6b as a callback.
 * The Apply*Config methods walk ABConfigData variables into configValues and then call WsMR7k_q.
 * ParseConfigResponse fills config.Channels and two integer flags, which IsChannelEnabled,
 * ShouldUseOverseasChannel and the CompleteInitialization methods read later. All state is static,
 * and the flags isInitialized, isReady and cacheLoaded are set but never cleared in these methods,
 * so each step they guard runs at most once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OPS.Obfuscator.Attribute;
using UnityEngine;

namespace Telemetry
{
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public partial class AdConfigManager
    {
        private static string ProductType;
        private static string platformName;

        private static Action<bool, string> initCallback;
        private static UnityTimer.Timer refreshTimer;

        /// <summary>
        /// Returned unchanged by ReadVersion.
        /// </summary>
        private static string version;

        /// <summary>
        /// Holds one caller's callback between FetchLocalData and the moment it runs.
        /// HandleDataResponse and InvokePendingCallback both null it after invoking, so a stored
        /// callback fires at most once, and a second FetchLocalData call before that replaces the
        /// first callback.
        /// </summary>
        private static Action pendingCallback;

        // 事件
        public static event Action<Dictionary<string, object>> DataReceived;
        public static event Action<int> ProgressChanged;

        private static Action analyticsCallback;

        /// <summary>
        /// One-shot start of the remote config request. isInitialized is set before any work, so a
        /// second call only logs and returns, even if the first request never completes.
        /// </summary>
        private static void BeginInitialize()
        {
            if (isInitialized) {
                DebugLogger.LogText(b.AdText.cmb());
                return;
            }

            isInitialized = true;
            // The request gathers seven values: the stable id, the two jmiOkxFW values, the app
            // version, the external token, the session key and the user identifier. Each is added
            // under its own key.
            string stableId = MobileData.ResolveStableId();
            string firstValue;
            string secondValue;

            // Both values are logged before they go into the request, so they appear in the log
            // even if the request is never sent.
            firstValue = jmiOkxFW.jcf6vNmb();
            secondValue = jmiOkxFW.TTBGk93V();

            DebugLogger.LogText(b.AdText.cmc() + firstValue);
            DebugLogger.LogText(b.AdText.cmd() + secondValue);

            Dictionary<string, object> requestParams = new Dictionary<string, object>();
            requestParams.Add(b.AdText.y_ClDEK2(), stableId);
            requestParams.Add(b.AdText.ZDtic8R5(), firstValue);
            requestParams.Add(b.AdText.nLCuGScg(), secondValue);
            requestParams.Add(b.AdText.WGAxb3Sg(), Application.version);
            requestParams.Add(b.AdText.sayhYQIh(), MobileData.ExternalTokenG);
            requestParams.Add(b.AdText.NukPa3ev(), EventTracker.SessionKey);
            requestParams.Add(b.AdText.kHr_7L8T(), EventTracker.UserIdentifier);
            // The JSON form of the parameters is logged, so these identifiers appear in the log
            // output.
            Dictionary<string, object> parameters = requestParams;
            DebugLogger.LogText(b.AdText.cme() + JsonConvert.SerializeObject(parameters) + b.AdText.sPGu5rRC());
            // ApplyConfigFromServer is passed in as the string handler, together with aco, so a
            // reply ends up in configValues.
            Cri4WB6b(b.AdText.Sk7jQu0y(), ApplyConfigFromServer, aco, b.AdText.W9N0Hb_E(), parameters);
        }

        /// <summary>
        /// Parses the channel list and two integer flags into config, then calls a3elq2aR. A null
        /// or empty response returns early, so a3elq2aR is skipped in that case. A parse or
        /// conversion error is only logged as a warning, and a3elq2aR still runs afterwards.
        /// </summary>
        private static void ParseConfigResponse(string response)
        {
            DebugLogger.LogText(b.AdText.WQSP5NHN() + response);

            if (string.IsNullOrEmpty(response))
            {
                DebugLogger.WarnEntry(b.AdText.ARJS1cxP());
                return;
            }

            try
            {
                // A malformed string throws here and goes to the catch block. Any fields already
                // assigned in config before the throw are kept.
                JObject json = JObject.Parse(response);

                // 解析热推渠道列表
                if (json[b.AdText.Ni5RXkpF()] != null)
                {
                    // 兼容性处理：先判断Type再调用ToObject
                    config.Channels = json[b.AdText.Ni5RXkpF()].Type == JTokenType.Array 
                        ? json[b.AdText.Ni5RXkpF()].ToObject<List<string>>() 
                        : new List<string> { json[b.AdText.Ni5RXkpF()].ToString() };
                }

                // 解析冥想相关配置
                if (json[b.AdText.Y0P1AoiC()] != null)
                {
                    // ToObject<int> converts the token to an integer. A value that cannot convert
                    // throws, and the catch block turns that into a warning.
                    config.MeditationAutoInit = json[b.AdText.Y0P1AoiC()].ToObject<int>();
                }

                if (json[b.AdText.clm()] != null)
                {
                    // Same conversion as MeditationAutoInit. When the key is absent, the earlier
                    // value of MustAfCallback is kept.
                    config.MustAfCallback = json[b.AdText.clm()].ToObject<int>();
                }

                // 输出解析结果
                if (config != null && config.Channels != null)
                {
                    // Only a non-null channel list leads to the summary log. Otherwise
                    // ReportErrorNote records that no channels were parsed.
                    DebugLogger.LogText(b.AdText.z5bHobbX());
                    foreach (string ch in config.Channels)
                    {
                        DebugLogger.LogText(b.AdText.C0NE4d2y() + ch);
                    }
                    DebugLogger.LogText(string.Format(b.AdText.h9KVl5wB(), config.MeditationAutoInit));
                    DebugLogger.LogText(string.Format(b.AdText.Zvclm1bk(), config.MustAfCallback));
                }
                else
                {
                    DebugLogger.ReportErrorNote(b.AdText.f27ippka());
                }
            }
            catch (Exception ex)
            {
                DebugLogger.WarnEntry(b.AdText.lz8Qajuo() + ex.Message);
            }

            // Reached after both success and a caught exception, so callers learn that parsing
            // finished even when it failed.
            a3elq2aR();
        }

        public static void UnsubscribeAdSource(Action<AdSourceData> handler)
        {
            fmK3V4FP -= handler;
        }

        /// <summary>
        /// Marks the manager ready exactly once. If SLsjgU5O accepts the current session key, it
        /// runs hauEyQ3g and records a session start, then returns before YCMMzjIl and iMcdIXtw.
        /// Otherwise it may raise YCMMzjIl and then always calls iMcdIXtw.
        /// </summary>
        private static void CompleteInitialization()
        {
            if (isReady)
            {
                return;
            }

            isReady = true;

            if (SLsjgU5O(EventTracker.SessionKey))
            {
                hauEyQ3g();
                EventTracker.TrackSessionStart();
                return;
            }

            // With a null config, config?.MeditationAutoInit is null, and null != 0 is true, so
            // YCMMzjIl still fires. It is skipped only when the flag was parsed as exactly 0.
            if (config?.MeditationAutoInit != 0)
            {
                // 冥想类直接触发回调
                YCMMzjIl?.Invoke();
            }

            iMcdIXtw();
        }

        /// <summary>
        /// Stores the raw JSON in Tu_Sr4_o, then reads six known variable keys from every
        /// ABConfigData into configValues. AssignGroupIdsToVariables runs before each group's
        /// variables are read. WsMR7k_q runs once after all groups.
        /// </summary>
        private static void ApplyCachedConfig(string configJson)
        {
            DebugLogger.LogText(b.AdText.XIgjshC6() + configJson);
            Tu_Sr4_o = configJson;
            foreach (ABConfigData abCfgData in g_DHdt57.tY_7SiuD(configJson))
            {
                abCfgData.AssignGroupIdsToVariables();
                foreach (VariableData variableData in abCfgData.variableDatas)
                {
                    // Checks use separate ifs rather than else-if, so every key comparison runs
                    // for every variable.
                    if (variableData.Key.Equals(adUnitKey))
                    {
                        Dictionary<string, object> value = variableData.GetValue();
                        DebugLogger.LogText(b.AdText.XfO3Gpck() + adUnitKey + b.AdText.wgdhKPZO() + JsonConvert.SerializeObject(value));
                        // An empty dictionary is not stored. A non-empty one is wrapped in a
                        // one-element list, so the adUnitKey entry has the same list shape as the
                        // disconnectEventName entry.
                        if (value.Count > 0)
                        {
                            // On a standard dictionary, TryAdd leaves an existing key untouched. A
                            // value already stored for this key by an earlier group or an earlier
                            // call is therefore kept, not replaced.
                            configValues.TryAdd(adUnitKey, new List<Dictionary<string, object>>{value});
                        }
                    }
                    if (variableData.Key.Equals(disconnectEventName))
                    {
                        List<Dictionary<string, object>> values = variableData.GetValues();
                        foreach (Dictionary<string, object> entry in values)
                        {
                            DebugLogger.LogText(b.AdText.mg7ef1tH() + disconnectEventName + b.AdText.BYGsNhlE() + JsonConvert.SerializeObject(entry));
                        }
                        // Each entry is logged even when the list is empty, but only a non-empty
                        // list is stored.
                        if (values.Count > 0)
                        {
                            configValues.TryAdd(variableData.Key, values);
                        }
                    }
                    if (variableData.Key.Equals(DrigYH_J))
                    {
                        DebugLogger.LogText(b.AdText.ULnUUBsW() + DrigYH_J + b.AdText.GPwunJZb() + variableData.Json);
                        if (!string.IsNullOrEmpty(variableData.Json))
                        {
                            // DrigYH_J, messageEventName and errorEventName are kept as raw JSON
                            // strings. A null or empty string is skipped.
                            configValues.TryAdd(variableData.Key, variableData.Json);
                        }
                    }
                    if (variableData.Key.Equals(CountKey))
                    {
                        DebugLogger.LogText(b.AdText.cnd() + CountKey + b.AdText.mHAWjs6_() + variableData.Json);
                        if (!string.IsNullOrEmpty(variableData.Json))
                        {
                            // Unlike the raw-string keys, CountKey is stored as a parsed
                            // dictionary. Malformed JSON throws here, and nothing in this method
                            // catches it.
                            Dictionary<string, object> parsed = JsonConvert.DeserializeObject<Dictionary<string, object>>(variableData.Json);
                            configValues.TryAdd(variableData.Key, parsed);
                        }
                    }
                    if (variableData.Key.Equals(messageEventName))
                    {
                        DebugLogger.LogText(b.AdText.wf64sbpu() + messageEventName + b.AdText.aEehEWmO() + variableData.Json);
                        if (!string.IsNullOrEmpty(variableData.Json))
                        {
                            configValues.TryAdd(variableData.Key, variableData.Json);
                        }
                    }
                    if (variableData.Key.Equals(errorEventName))
                    {
                        DebugLogger.LogText(b.AdText.GRV6oFrJ() + errorEventName + b.AdText.iv5ecGdY() + variableData.Json);
                        if (!string.IsNullOrEmpty(variableData.Json))
                        {
                            configValues.TryAdd(variableData.Key, variableData.Json);
                        }
                    }
                }
            }
            // The logged count includes entries left over from earlier calls, because configValues
            // is never cleared here.
            DebugLogger.LogText(string.Format(b.AdText.n8tvaM7X(), configValues.Count));
            WsMR7k_q();
        }

        /// <summary>
        /// Routes each entry to one component, chosen by a case-insensitive match of its type value
        /// (read under the b.AdText.cmw() key) against the Lf972Raw fields. For example, a type
        /// value that equals Lf972Raw.ServicePath apart from case goes to AdLoader.oEJntqSs.
        /// Entries without the key, or with a value that matches none of the fields, are skipped.
        /// Each comparison is a separate if, so an entry reaches every handler whose value it
        /// matches.
        /// </summary>
        private static void DispatchAdEvents(List<Dictionary<string, object>> dictionaryList)
        {
            foreach (Dictionary<string, object> entryAb in dictionaryList)
            {
                if (DictionaryKeyExtensions.HnisD_ZJ(entryAb, b.AdText.cmw(), out object tem))
                {
                    if (tem.ToString().Equals(Lf972Raw.ServiceHost, StringComparison.OrdinalIgnoreCase))
                    {
                        AdmobManager.ApplyRemoteConfigAlpha(entryAb);
                    }
                    if (tem.ToString().Equals(Lf972Raw.ServicePath, StringComparison.OrdinalIgnoreCase))
                    {
                        AdLoader.oEJntqSs(entryAb);
                    }
                    if (tem.ToString().Equals(Lf972Raw.ApiKey, StringComparison.OrdinalIgnoreCase))
                    {
                        NetUtil.OCFHsy3I(entryAb);
                    }
                    if (tem.ToString().Equals(Lf972Raw.PlatformName, StringComparison.OrdinalIgnoreCase))
                    {
                        NativeBridge.DispatchStartupArgs(entryAb);
                    }
                    if (tem.ToString().Equals(Lf972Raw.SdkName, StringComparison.OrdinalIgnoreCase))
                    {
                        AdSdkManager.ApplyConfigAlt(entryAb);
                    }
                    if (tem.ToString().Equals(Lf972Raw.ClientVersion, StringComparison.OrdinalIgnoreCase))
                    {
                        TopOnAdapter.ApplyDebugConfig(entryAb);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same steps as CompleteInitialization and shares its isReady flag, so
        /// whichever of the two runs first is the only one that acts.
        /// </summary>
        private static void CompleteInitializationRetry()
        {
            if (isReady)
            {
                return;
            }

            isReady = true;
            
            if (SLsjgU5O(EventTracker.SessionKey))
            {
                hauEyQ3g();
                EventTracker.TrackSessionStart();
                return;
            }
        
            if (config?.MeditationAutoInit != 0)
            {
                // 冥想类直接触发回调
                YCMMzjIl?.Invoke();
            }
        
            iMcdIXtw();
        }

        //获取SDK配置
        private static void FetchLocalData(Action callback)
        {
            pendingCallback = callback;
            Cri4WB6b(disconnectEventName, V9rdFfaP, joKKrxse, b.AdText.e_1uArqv(), null);
        }

        /// <summary>
        /// Expects a JSON object whose entry list sits under the b.AdText.ckq() key. It hands the
        /// list to hss0_Nrl, runs and clears pendingCallback, and caches the raw response in
        /// PlayerPrefs under cacheKey. Whatever the outcome, the first call also runs joKKrxse
        /// once.
        /// </summary>
        private static void HandleDataResponse(string responseJson)
        {
            // 统一使用 Json.NET 解析
            Dictionary<string, object> data = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseJson);
            
            if (data != null && data.TryGetValue(b.AdText.ckq(), out object entriesValue))
            {
                DebugLogger.LogText(string.Format(b.AdText.tGvGcPLG(), entriesValue));
                // When Json.NET deserializes into Dictionary<string, object>, a nested array stays
                // a JArray, so this cast requires the value to be a JSON array.
                List<Dictionary<string, object>> entries = ((JArray)entriesValue).ToObject<List<Dictionary<string, object>>>();
                if (entries != null)
                {
                    try
                    {
                        // The order matters: the callback and the PlayerPrefs write come after
                        // hss0_Nrl. If hss0_Nrl throws, the callback is kept for later and the
                        // previous cached response is not overwritten.
                        hss0_Nrl(entries);
                        pendingCallback?.Invoke();
                        pendingCallback = null;
                        // 保存到本地
                        PlayerPrefs.SetString(cacheKey, responseJson);
                    }
                    catch (Exception ex)
                    {
                        DebugLogger.ReportErrorNote(string.Format(b.AdText.UJxGKgSm(), ex));
                    }
                }
            }
            else
            {
                DebugLogger.LogText(b.AdText.cma());
            }

            // Runs on the first response whether or not it held entries. joKKrxse is also the
            // second handler passed in FetchLocalData.
            if (!cacheLoaded)
            {
                cacheLoaded = true;
                joKKrxse();
            }
        }

        public static void SubscribeAdSource(Action<AdSourceData> handler)
        {
            fmK3V4FP += handler;
        }

        /// <summary>
        /// Wraps the callback in a RequestCallbackHolder field and passes the holder's two methods
        /// to Cri4WB6b under queryKey. The only parameter sent is the external token.
        /// </summary>
        public static void RequestChannelList(Action<bool, string> callback)
        {
            RequestCallbackHolder holder = new RequestCallbackHolder() { SF4X1qYS = callback };
            Dictionary<string, object> requestParams = new Dictionary<string, object>
            {
                { b.AdText.q9lNXXsv(), MobileData.ExternalTokenG }
            };
            Dictionary<string, object> parameters = requestParams;
            DebugLogger.LogText(b.AdText.ti7xtvBI() + JsonConvert.SerializeObject(parameters));
            Cri4WB6b(queryKey, holder.Kzx160q9, holder.K6XNbr9r, queryKey, parameters);
        }

        /// <summary>
        /// Sets both isDebug and isPrintLog from one value, using an exact, case-sensitive string
        /// comparison. A missing key, or a response that deserializes to null, leaves both settings
        /// as they were.
        /// </summary>
        private static void ApplyDebugFlag(string responseJson)
        {
            Dictionary<string, object> data = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseJson);
            if (data != null && data.TryGetValue(b.AdText.nNgYxhM7(), out object flagValue))
            {
                bool enabled = flagValue.ToString().Equals(b.AdText.b6yFGoDz());
                SDKConfig.Instance.isDebug = enabled;
                SDKConfig.Instance.isPrintLog = enabled;
            }
        }

        public static void SubscribeGroups(Action<List<RevenueReport>> handler)
        {
            l1BiY44E += handler;
        }

        /// <summary>
        /// Same steps as ApplyCachedConfig, but each log line uses the p1wYoYlE prefix. This is the
        /// handler passed in the initial config request.
        /// </summary>
        private static void ApplyConfigFromServer(string configJson)
        {
            DebugLogger.LogText(b.AdText.uuHmyiCQ() + configJson);
            Tu_Sr4_o = configJson;
            foreach (ABConfigData abCfgData in g_DHdt57.tY_7SiuD(configJson))
            {
                abCfgData.AssignGroupIdsToVariables();
                foreach (VariableData variableData in abCfgData.variableDatas)
                {
                    if (variableData.Key.Equals(adUnitKey))
                    {
                        Dictionary<string, object> value = variableData.GetValue();
                        DebugLogger.LogText(b.AdText.p1wYoYlE() + adUnitKey + b.AdText.SMHhRtRZ() + JsonConvert.SerializeObject(value));
                        if (value.Count > 0)
                        {
                            configValues.TryAdd(adUnitKey, new List<Dictionary<string, object>>{value});
                        }
                    }
                    if (variableData.Key.Equals(disconnectEventName))
                    {
                        List<Dictionary<string, object>> values = variableData.GetValues();
                        foreach (Dictionary<string, object> entry in values)
                        {
                            DebugLogger.LogText(b.AdText.p1wYoYlE() + disconnectEventName + b.AdText.SMHhRtRZ() + JsonConvert.SerializeObject(entry));
                        }
                        if (values.Count > 0)
                        {
                            configValues.TryAdd(variableData.Key, values);
                        }
                    }
                    if (variableData.Key.Equals(DrigYH_J))
                    {
                        DebugLogger.LogText(b.AdText.p1wYoYlE() + DrigYH_J + b.AdText.eL8oX52i() + variableData.Json);
                        if (!string.IsNullOrEmpty(variableData.Json))
                        {
                            configValues.TryAdd(variableData.Key, variableData.Json);
                        }
                    }
                    if (variableData.Key.Equals(CountKey))
                    {
                        DebugLogger.LogText(b.AdText.p1wYoYlE() + CountKey + b.AdText.eL8oX52i() + variableData.Json);
                        if (!string.IsNullOrEmpty(variableData.Json))
                        {
                            Dictionary<string, object> parsed = JsonConvert.DeserializeObject<Dictionary<string, object>>(variableData.Json);
                            configValues.TryAdd(variableData.Key, parsed);
                        }
                    }
                    if (variableData.Key.Equals(messageEventName))
                    {
                        DebugLogger.LogText(b.AdText.p1wYoYlE() + messageEventName + b.AdText.eL8oX52i() + variableData.Json);
                        if (!string.IsNullOrEmpty(variableData.Json))
                        {
                            configValues.TryAdd(variableData.Key, variableData.Json);
                        }
                    }
                    if (variableData.Key.Equals(errorEventName))
                    {
                        DebugLogger.LogText(b.AdText.p1wYoYlE() + errorEventName + b.AdText.eL8oX52i() + variableData.Json);
                        if (!string.IsNullOrEmpty(variableData.Json))
                        {
                            configValues.TryAdd(variableData.Key, variableData.Json);
                        }
                    }
                }
            }
            DebugLogger.LogText(string.Format(b.AdText.hlCVM9Et(), configValues.Count));
            WsMR7k_q();
        }

        /// <summary>
        /// Same request as RequestChannelList, built with different parameter and log keys.
        /// </summary>
        public static void QueryChannels(Action<bool, string> callback)
        {
            RequestCallbackHolder holder = new RequestCallbackHolder() { SF4X1qYS = callback };
            Dictionary<string, object> requestParams = new Dictionary<string, object>
            {
                { b.AdText.thI1V3NZ(), MobileData.ExternalTokenG }
            };
            Dictionary<string, object> parameters = requestParams;
            DebugLogger.LogText(b.AdText.oxo7rlxM() + JsonConvert.SerializeObject(parameters));
            Cri4WB6b(queryKey, holder.Kzx160q9, holder.K6XNbr9r, queryKey, parameters);
        }

        /// <summary>
        /// Returns false at once when no channels are configured. Otherwise a null or empty channel
        /// falls back to defaultChannel and is lowercased before matcher.XmNsLBgq tests it against
        /// each configured entry. For example, an empty channel with defaultChannel "Abc" is tested
        /// as "abc". Any stops at the first match.
        /// </summary>
        public static bool IsChannelEnabled(string channel)
        {
            ChannelMatcher matcher = new ChannelMatcher();
            if (config?.Channels == null || config.Channels.Count == 0)
            {
                return false;
            }

            string resolvedChannel = string.IsNullOrEmpty(channel) ? defaultChannel : channel;
            matcher.EH2ZQA7j = resolvedChannel.ToLowerInvariant();

            bool matched = config.Channels.Any(matcher.XmNsLBgq);

            // The whole config is serialized into this log line on every call.
            DebugLogger.LogText(b.AdText.trcpgy5J() + channel + b.AdText.M9L923lY() + matcher.EH2ZQA7j + b.AdText.gKDIkLgr() + string.Format(b.AdText.U4wld5yM(), JsonConvert.SerializeObject(config), matched));

            return matched;
        }

        public static string ReadVersion()
        {
            return version;
        }

        /// <summary>
        /// Rewrites each channel in place with diGrpikj and removes entries that come back null or
        /// empty. It walks from the end, so RemoveAt only shifts entries that were already visited.
        /// For example, in [a, b, c], removing b moves c, which has already been handled. A null or
        /// empty list is left alone.
        /// </summary>
        public static void NormalizeChannels(List<string> channels)
        {
            if (channels == null || channels.Count == 0)
            {
                return;
            }

            for (int i = channels.Count - 1; i >= 0; i--)
            {
                string original = channels[i];
                string normalized = diGrpikj(original);
                if (string.IsNullOrEmpty(normalized))
                {
                    channels.RemoveAt(i);
                    DebugLogger.LogText(b.AdText.KkxiklMv() + original);
                }
                else
                {
                    channels[i] = normalized;
                    // Only entries that actually changed are logged. Removed entries get their own
                    // log line.
                    if (original != normalized)
                    {
                        DebugLogger.LogText(b.AdText.cls() + original + b.AdText.v23OLa7a() + normalized);
                    }
                }
            }
        }

        /// <summary>
        /// Same one-shot request as BeginInitialize. Both share isInitialized, so only the first of
        /// the two to run sends a request.
        /// </summary>
        private static void BeginInitializeAlt()
        {
            if (isInitialized) {
                DebugLogger.LogText(b.AdText.cmb());
                return;
            }

            isInitialized = true;
            string stableId = MobileData.ResolveStableId();
            string firstValue;
            string secondValue;

            firstValue = jmiOkxFW.jcf6vNmb();
            secondValue = jmiOkxFW.TTBGk93V();

            DebugLogger.LogText(b.AdText.cmc() + firstValue);
            DebugLogger.LogText(b.AdText.cmd() + secondValue);

            Dictionary<string, object> requestParams = new Dictionary<string, object>();
            requestParams.Add(b.AdText.y_ClDEK2(), stableId);
            requestParams.Add(b.AdText.ZDtic8R5(), firstValue);
            requestParams.Add(b.AdText.nLCuGScg(), secondValue);
            requestParams.Add(b.AdText.WGAxb3Sg(), Application.version);
            requestParams.Add(b.AdText.sayhYQIh(), MobileData.ExternalTokenG);
            requestParams.Add(b.AdText.NukPa3ev(), EventTracker.SessionKey);
            requestParams.Add(b.AdText.kHr_7L8T(), EventTracker.UserIdentifier);
            Dictionary<string, object> parameters = requestParams;
            DebugLogger.LogText(b.AdText.cme() + JsonConvert.SerializeObject(parameters) + b.AdText.sPGu5rRC());
            Cri4WB6b(b.AdText.Sk7jQu0y(), ApplyConfigFromServer, aco, b.AdText.W9N0Hb_E(), parameters);
        }

        /// <summary>
        /// 判断是否应该启用海外热推渠道
        /// </summary>
        /// <param name="channel">当前构建包填写的渠道值</param>
        /// <returns>true 表示使用海外渠道；false 使用 SDK</returns>
        public static bool ShouldUseOverseasChannel(string channel)
        {
            // Same logic as IsChannelEnabled, with different log text. A true result means the
            // configured channel list contains a match.
            ChannelMatcher matcher = new ChannelMatcher();
            if (config?.Channels == null || config.Channels.Count == 0)
            {
                return false;
            }

            string resolvedChannel = string.IsNullOrEmpty(channel) ? defaultChannel : channel;
            matcher.EH2ZQA7j = resolvedChannel.ToLowerInvariant();

            bool matched = config.Channels.Any(matcher.XmNsLBgq);

            DebugLogger.LogText(b.AdText.cmn() + channel + b.AdText.cmo() + matcher.EH2ZQA7j + b.AdText.RkCgAAnM() + string.Format(b.AdText.MwJHCJlS(), JsonConvert.SerializeObject(config), matched));

            return matched;
        }

        public static void UnsubscribeReady(Action handler)
        {
            YCMMzjIl -= handler;
        }

        public static void UnsubscribeDataReceived(Action<Dictionary<string, object>> handler)
        {
            DataReceived -= handler;
        }

        /// <summary>
        /// Same steps and log lines as ApplyCachedConfig.
        /// </summary>
        private static void ApplyLocalConfig(string configJson)
        {
            DebugLogger.LogText(b.AdText.XIgjshC6() + configJson);
            Tu_Sr4_o = configJson;
            foreach (ABConfigData abCfgData in g_DHdt57.tY_7SiuD(configJson))
            {
                abCfgData.AssignGroupIdsToVariables();
                foreach (VariableData variableData in abCfgData.variableDatas)
                {
                    if (variableData.Key.Equals(adUnitKey))
                    {
                        Dictionary<string, object> value = variableData.GetValue();
                        DebugLogger.LogText(b.AdText.XfO3Gpck() + adUnitKey + b.AdText.wgdhKPZO() + JsonConvert.SerializeObject(value));
                        if (value.Count > 0)
                        {
                            configValues.TryAdd(adUnitKey, new List<Dictionary<string, object>>{value});
                        }
                    }
                    if (variableData.Key.Equals(disconnectEventName))
                    {
                        List<Dictionary<string, object>> values = variableData.GetValues();
                        foreach (Dictionary<string, object> entry in values)
                        {
                            DebugLogger.LogText(b.AdText.mg7ef1tH() + disconnectEventName + b.AdText.BYGsNhlE() + JsonConvert.SerializeObject(entry));
                        }
                        if (values.Count > 0)
                        {
                            configValues.TryAdd(variableData.Key, values);
                        }
                    }
                    if (variableData.Key.Equals(DrigYH_J))
                    {
                        DebugLogger.LogText(b.AdText.ULnUUBsW() + DrigYH_J + b.AdText.GPwunJZb() + variableData.Json);
                        if (!string.IsNullOrEmpty(variableData.Json))
                        {
                            configValues.TryAdd(variableData.Key, variableData.Json);
                        }
                    }
                    if (variableData.Key.Equals(CountKey))
                    {
                        DebugLogger.LogText(b.AdText.cnd() + CountKey + b.AdText.mHAWjs6_() + variableData.Json);
                        if (!string.IsNullOrEmpty(variableData.Json))
                        {
                            Dictionary<string, object> parsed = JsonConvert.DeserializeObject<Dictionary<string, object>>(variableData.Json);
                            configValues.TryAdd(variableData.Key, parsed);
                        }
                    }
                    if (variableData.Key.Equals(messageEventName))
                    {
                        DebugLogger.LogText(b.AdText.wf64sbpu() + messageEventName + b.AdText.aEehEWmO() + variableData.Json);
                        if (!string.IsNullOrEmpty(variableData.Json))
                        {
                            configValues.TryAdd(variableData.Key, variableData.Json);
                        }
                    }
                    if (variableData.Key.Equals(errorEventName))
                    {
                        DebugLogger.LogText(b.AdText.GRV6oFrJ() + errorEventName + b.AdText.iv5ecGdY() + variableData.Json);
                        if (!string.IsNullOrEmpty(variableData.Json))
                        {
                            configValues.TryAdd(variableData.Key, variableData.Json);
                        }
                    }
                }
            }
            DebugLogger.LogText(string.Format(b.AdText.n8tvaM7X(), configValues.Count));
            WsMR7k_q();
        }

        /// <summary>
        /// Lets code run the stored FetchLocalData callback without a response. Clearing it
        /// afterwards keeps it from firing again.
        /// </summary>
        private static void InvokePendingCallback()
        {
            pendingCallback?.Invoke();
            pendingCallback = null;
        }
        
        /// <summary>
        /// Wraps the callback so that holder.Mmee9Auf can forward the result, and requests the
        /// adUnitKey data. HubHandlers.OnReadyHandler is filled on first use and reused afterwards,
        /// so every call passes the same delegate instance.
        /// </summary>
        public static void FetchConfigData(Action<Dictionary<string, object>> callback)
        {
            ConfigCallbackHolder holder = new ConfigCallbackHolder
            {
                OgMUuigy = callback
            };
            Cri4WB6b(adUnitKey, holder.Mmee9Auf,
                HubHandlers.OnReadyHandler ?? (HubHandlers.OnReadyHandler = HubHandlers.Instance.TgGc_iiM), b.AdText.S0Odm4FX(), null);
        }
    }
}
