/*
 * Routes incoming hub messages to handlers and turns their loosely typed payloads into shared
 * static state and callbacks. RegisterHandlers passes each message name to abi together with
 * delegates that point at methods of one HubHandlers instance, so every handler runs against the
 * same static fields. The handlers cast or JSON-parse their payload, then update CurrentCount or
 * EventTracker.MinRevenueThreshold, or forward the result to initCallback, DataReceived or Closed.
 * Three removal methods take a handler off DataReceived, PagesReceived or ConfigReceived without
 * locking, using a compare-and-swap retry loop.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Newtonsoft.Json;

namespace Telemetry
{
    public partial class AdConfigManager
    {
        public static event Action<List<RevenueReport>> PagesReceived;
        public static event Action<AdConfig> ConfigReceived;

        /// <summary>
        /// Raises Started before any handler is registered. Each `??` assignment creates a delegate
        /// on the first call and stores it in a HubHandlers field, so later calls pass the same
        /// delegate objects to abi.
        /// </summary>
        private static void RegisterHandlers()
        {
            Started?.Invoke();
            abi(adUnitKey, HubHandlers.PagesHandler ?? (HubHandlers.PagesHandler = HubHandlers.Instance.ForwardFirstPage), HubHandlers.ReconnectHandler ?? (HubHandlers.ReconnectHandler = HubHandlers.Instance.ClearPagesHandler));
            abi(disconnectEventName, HubHandlers.CountHandler ?? (HubHandlers.CountHandler = HubHandlers.Instance.DoUcmDqW), HubHandlers.DisconnectHandler ?? (HubHandlers.DisconnectHandler = HubHandlers.Instance.CheckCountLimit));
            abi(DrigYH_J, HubHandlers.ErrorHandler ?? (HubHandlers.ErrorHandler = HubHandlers.Instance.ForwardErrorText), TUxgua0u);
            abi(CountKey, HubHandlers.ReadyHandler ?? (HubHandlers.ReadyHandler = HubHandlers.Instance.ApplyReadyCount), hauEyQ3g);
            abi(messageEventName, HubHandlers.MessageHandler ?? (HubHandlers.MessageHandler = HubHandlers.Instance.NotifyMessage), rl6PxYwl);
            abi(errorEventName, HubHandlers.SettingsHandler ?? (HubHandlers.SettingsHandler = HubHandlers.Instance.jlcdoFGd), eIlb8JiP);
        }

        [Serializable]
        [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
        [OPS.Obfuscator.Attribute.NotObfuscatedCause("Namespace: Is a nested class and has no namespace.")]
        private sealed partial class HubHandlers
        {
            /// <summary>
            /// The single object whose methods back every cached delegate; HubHandlers holds no
            /// instance state, so all handlers share the static fields of AdConfigManager.
            /// </summary>
            public static readonly HubHandlers Instance = new HubHandlers();
            public static Action<string> OnLoginStringHandler;
            public static Action OnLoginHandler;
            public static Action<string> OnMessageStringHandler;
            public static Action OnReconnectHandler;
            public static Action OnDisconnectHandler;
            public static Action OnReadyHandler;
            public static Action<string> OnErrorStringHandler;
            public static Action OnCloseHandler;
            /// <summary>
            /// These delegate fields are null until RegisterHandlers fills them, and each keeps its
            /// first assignment from then on.
            /// </summary>
            public static Action<object> PagesHandler;
            public static Action ReconnectHandler;
            public static Action<object> CountHandler;
            public static Action DisconnectHandler;
            public static Action<object> ErrorHandler;
            public static Action<object> ReadyHandler;
            public static Action<object> MessageHandler;
            public static Action<object> SettingsHandler;
            /// <summary>
            /// Reports success to initCallback with the given text; nothing happens if no callback
            /// is set.
            /// </summary>
            internal void NotifyConnectedMessage(string a)
            {
                initCallback?.Invoke(true, a);
            }
            /// <summary>
            /// A payload that is not a string becomes null through `as`, so the callback still
            /// reports success but with a null message rather than throwing.
            /// </summary>
            internal void NotifyMessageText(object value)
            {
                string message = value as string;
                initCallback?.Invoke(true, message);
            }
            internal void NotifyMessageObject(object value)
            {
                string message = value as string;
                initCallback?.Invoke(true, message);
            }
            /// <summary>
            /// A payload that is not a list of dictionaries gives null, and `?[0]` then passes null
            /// to DataReceived. An empty list throws on index 0, and only the first dictionary of a
            /// longer list is forwarded.
            /// </summary>
            internal void ForwardFirstPage(object pages)
            {
                var args = pages as List<Dictionary<string, object>>;
                AdConfigManager.DataReceived?.Invoke(args?[0]);
            }
            /// <summary>
            /// The count arrives as an object and goes through ToString before parsing, so a JSON
            /// number 30 becomes "30" and then 30. If the key is missing or not an integer,
            /// CurrentCount keeps its old value, but hauEyQ3g is called in every case.
            /// </summary>
            internal void ApplyCountPayload(object payload)
            {
                Dictionary<string, object> args = payload as Dictionary<string, object>;
                if (args!= null && args.TryGetValue(AdConfigManager.CountKey, out var regTimeObj) && int.TryParse(regTimeObj.ToString(), out int regTimeNum))
                {
                    AdConfigManager.CurrentCount = regTimeNum;
                    DebugLogger.LogText(string.Format(Localization.EventKeys.eNqFfNs0(), AdConfigManager.CurrentCount));
                }
                AdConfigManager.hauEyQ3g();
            }
            /// <summary>
            /// Reports failure to initCallback with a fixed localized message instead of any
            /// payload text.
            /// </summary>
            internal void NotifyFailureWithLastError()
            {
                AdConfigManager.initCallback?.Invoke(false, Localization.EventKeys.csC84bLb());
            }
            /// <summary>
            /// Same parsing as ApplyCountPayload; a parsed count overwrites CurrentCount, and
            /// hauEyQ3g runs whether or not parsing succeeded.
            /// </summary>
            internal void ApplyCountPayloadAlt(object payload)
            {
                Dictionary<string, object> args = payload as Dictionary<string, object>;
                if (args!= null && args.TryGetValue(AdConfigManager.CountKey, out var regTimeObj) && int.TryParse(regTimeObj.ToString(), out int regTimeNum))
                {
                    AdConfigManager.CurrentCount = regTimeNum;
                    DebugLogger.LogText(string.Format(Localization.EventKeys.eNqFfNs0(), AdConfigManager.CurrentCount));
                }
                AdConfigManager.hauEyQ3g();
            }
            internal void ClearPagesByName(string name)
            {
                AdConfigManager.RWjOyj3S(name);
            }
            /// <summary>
            /// Deserializes the raw JSON into a dictionary; malformed JSON makes JsonConvert throw,
            /// while the literal "null" gives null and takes the else branch. For example, a value
            /// of 1.5 under the looked-up key sets MinRevenueThreshold to 1.5. A key that is
            /// present but not numeric logs the raw text and leaves the threshold as it was,
            /// without reaching the else log.
            /// </summary>
            internal void ApplySpeedPayload(string a)
            {
                Dictionary<string, object> originalData = JsonConvert.DeserializeObject<Dictionary<string, object>>(a);

                if (originalData != null && originalData.TryGetValue(Localization.EventKeys.lsto47fL(), out object dataObj))
                {
                    DebugLogger.LogText(Localization.EventKeys.H4ojEvFX()+a);

                    if (float.TryParse(dataObj.ToString(), out float data))
                    {
                        DebugLogger.LogText(string.Format(Localization.EventKeys.j9eykbZS(), data));
                        EventTracker.MinRevenueThreshold = data;
                    }
                }
                else
                {
                    DebugLogger.LogText(Localization.EventKeys.pDQrkCT4());
                }
            }
            /// <summary>
            /// Forwards the payload as a success message; non-string payloads arrive as null.
            /// </summary>
            internal void NotifyMessage(object a)
            {
                string message = a as string;
                initCallback?.Invoke(true, message);
            }
            /// <summary>
            /// Same as ApplySpeedPayload: same key, same log texts and same target field.
            /// </summary>
            internal void ApplySpeedPayloadAlt(string a)
            {
                Dictionary<string, object> originalData = JsonConvert.DeserializeObject<Dictionary<string, object>>(a);

                if (originalData != null && originalData.TryGetValue(Localization.EventKeys.lsto47fL(), out object dataObj))
                {
                    DebugLogger.LogText(Localization.EventKeys.H4ojEvFX() + a);

                    if (float.TryParse(dataObj.ToString(), out float data))
                    {
                        DebugLogger.LogText(string.Format(Localization.EventKeys.j9eykbZS(), data));
                        EventTracker.MinRevenueThreshold = data;
                    }
                }
                else
                {
                    DebugLogger.LogText(Localization.EventKeys.pDQrkCT4());
                }
            }
            /// <summary>
            /// Same as ApplySpeedPayload; whichever of these handlers runs last sets
            /// MinRevenueThreshold.
            /// </summary>
            internal void ApplySpeedPayloadFallback(string a)
            {
                Dictionary<string, object> originalData = JsonConvert.DeserializeObject<Dictionary<string, object>>(a);

                if (originalData != null && originalData.TryGetValue(Localization.EventKeys.lsto47fL(), out object dataObj))
                {
                    DebugLogger.LogText(Localization.EventKeys.H4ojEvFX() + a);

                    if (float.TryParse(dataObj.ToString(), out float data))
                    {
                        DebugLogger.LogText(string.Format(Localization.EventKeys.j9eykbZS(), data));
                        EventTracker.MinRevenueThreshold = data;
                    }
                }
                else
                {
                    DebugLogger.LogText(Localization.EventKeys.pDQrkCT4());
                }
            }
            /// <summary>
            /// Reads DataReceived at call time and passes that delegate to SjGFOBtm, so handlers
            /// added afterwards are not included.
            /// </summary>
            internal void ClearPagesHandler()
            {
                AdConfigManager.SjGFOBtm(AdConfigManager.DataReceived);
            }
            /// <summary>
            /// Non-string payloads are passed on as null.
            /// </summary>
            internal void ForwardErrorText(object value)
            {
                AdConfigManager.pkMpNYyd(value as string);
            }
            /// <summary>
            /// Follows the same parse-then-assign steps as ApplySpeedPayload but looks up a
            /// different key. It writes the same EventTracker.MinRevenueThreshold, so it competes
            /// with those handlers for that field.
            /// </summary>
            internal void ApplyScalePayload(string json)
            {
                Dictionary<string, object> originalData = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);

                if (originalData != null && originalData.TryGetValue(Localization.EventKeys.EHiEJpAj(), out object dataObj))
                {
                    DebugLogger.LogText(Localization.EventKeys.cld()+json);

                    if (float.TryParse(dataObj.ToString(), out float data))
                    {
                        DebugLogger.LogText(string.Format(Localization.EventKeys.lx2BwyBH(), data));
                        EventTracker.MinRevenueThreshold = data;
                    }
                }
                else
                {
                    DebugLogger.LogText(Localization.EventKeys.cle());
                }
            }
            /// <summary>
            /// Another variant with its own key and log texts that also overwrites
            /// MinRevenueThreshold when the value parses as a float.
            /// </summary>
            internal void ApplyScalePayloadAlt(string json)
            {
                Dictionary<string, object> originalData = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);

                if (originalData != null && originalData.TryGetValue(Localization.EventKeys.fJLHBzbE(), out object dataObj))
                {
                    DebugLogger.LogText(Localization.EventKeys.xwBG8Xqk()+json);

                    if (float.TryParse(dataObj.ToString(), out float data))
                    {
                        DebugLogger.LogText(string.Format(Localization.EventKeys.iymT3CVx(), data));
                        EventTracker.MinRevenueThreshold = data;
                    }
                }
                else
                {
                    DebugLogger.LogText(Localization.EventKeys.VBi1orTg());
                }
            }
            /// <summary>
            /// Passes the current Closed delegate, read at call time, to nnNngIuX.
            /// </summary>
            internal void CheckCountLimit()
            {
                AdConfigManager.nnNngIuX(AdConfigManager.Closed);
            }
            /// <summary>
            /// Same as CheckCountLimit.
            /// </summary>
            internal void CheckCountLimitAlt()
            {
                AdConfigManager.nnNngIuX(AdConfigManager.Closed);
            }
            /// <summary>
            /// Same count parsing as ApplyCountPayload but logs with a different message; hauEyQ3g
            /// still runs when the key is absent.
            /// </summary>
            internal void ApplyReadyCount(object payload)
            {
                Dictionary<string, object> args = payload as Dictionary<string, object>;
                if (args!= null && args.TryGetValue(AdConfigManager.CountKey, out var regTimeObj) && int.TryParse(regTimeObj.ToString(), out int regTimeNum))
                {
                    AdConfigManager.CurrentCount = regTimeNum;
                    DebugLogger.LogText(string.Format(Localization.EventKeys.ZTyjnKTD(), AdConfigManager.CurrentCount));
                }
                AdConfigManager.hauEyQ3g();
            }
            /// <summary>
            /// A payload of the wrong type reaches hss0_Nrl as null. Closed is raised only after
            /// hss0_Nrl returns, so its subscribers run after that call has finished.
            /// </summary>
            internal void ReplacePagesAndNotify(object pages)
            {
                AdConfigManager.hss0_Nrl(pages as List<Dictionary<string, object>>);
                AdConfigManager.Closed?.Invoke();
            }


            /// <summary>
            /// Same failure report as NotifyFailureWithLastError.
            /// </summary>
            internal void NotifyFailureAlt()
            {
                AdConfigManager.initCallback?.Invoke(false, Localization.EventKeys.csC84bLb());
            }
        }

        /// <summary>
        /// Lock-free removal: it takes a snapshot, builds the delegate without the handler, and
        /// stores it only if DataReceived still equals the snapshot. If another thread changed the
        /// field in between, CompareExchange returns the newer value and the loop retries with it.
        /// Removing a handler that is not subscribed leaves the delegate unchanged, and removing
        /// the last one sets the field to null.
        /// </summary>
        public static void RemoveDataLoadedHandler(Action<Dictionary<string, object>> handler)
        {
            Action<Dictionary<string, object>> previous, current = DataReceived;
            do
            {
                previous = current;
                Action<Dictionary<string, object>> updated = (Action<Dictionary<string, object>>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref DataReceived, updated, previous);
            }while(current!= previous);
        }
        /// <summary>
        /// Same compare-and-swap loop for PagesReceived; when a handler was added more than once,
        /// Delegate.Remove drops only its last occurrence per call.
        /// </summary>
        public static void RemovePagesHandler(Action<List<RevenueReport>> handler)
        {
            Action<List<RevenueReport>> previous, current = PagesReceived;
            do
            {
                previous = current;
                Action<List<RevenueReport>> updated = (Action<List<RevenueReport>>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref PagesReceived, updated, previous);
            }while(current!= previous);
        }
        /// <summary>
        /// Same retry loop for ConfigReceived, so concurrent adds and removes on this event are not
        /// lost.
        /// </summary>
        public static void RemoveStatusHandler(Action<AdConfig> handler)
        {
            Action<AdConfig> previous, current = ConfigReceived;
            do
            {
                previous = current;
                Action<AdConfig> updated = (Action<AdConfig>)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref ConfigReceived, updated, previous);
            }while(current!= previous);
        }
    }
}
