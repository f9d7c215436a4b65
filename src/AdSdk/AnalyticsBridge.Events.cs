/*
 * Builds analytics events for ad revenue, purchases, sessions and progress, and sends them to the
 * AppsFlyer SDK; it also sets up and starts that SDK. Most senders fill a string dictionary and
 * pass it to kahdzoLm, which hands it to wgIGDGTg. The dispatch helpers instead add shared
 * properties, log the payload as JSON and call AppsFlyer.sendEvent directly. Revenue senders scale
 * the revenue by a coefficient read from conversionData, and OnRemoteConfigReceived replaces that
 * dictionary whenever SdkManager raises DataReceived. Setup methods create the adapter and call
 * initSDK; the start methods share the isStarted flag so that startSDK and the session clock are
 * set up once.
 */
using AppsFlyerAdapter = Telemetry.AppsFlyerAdapter;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using UnityEngine;
using AppsFlyerSDK;

namespace AdSdk
{
    public partial class AnalyticsBridge
    {
        /// <summary>
        /// Scales the impression revenue by a coefficient, formats it and sends it with the ad
        /// context under one fixed event name. With a remote coefficient of 2 and a revenue of
        /// 0.25, the property carries "0.5".
        /// </summary>
        private static void SendRevenueEvent(string eventName, string advtype, string tag, string ad_network,
            string adUnitId, double _impression_revenue, string expert_switch, string buttonid,
            string test_event_code = "")
        {
            // This default is kept when conversionData lacks the key or its value does not parse,
            // because a failed TryParse leaves the default untouched.
            float RevenueCoefficient = -8826f;
            // The value is read with the invariant culture, so a remote value such as "1.5"
            // parses the same on every device locale.
            if (conversionData.TryGetValue(LocalizedStrings.Messages.DsDttvmP(), out object value)
                && float.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float valueResult))
            {
                RevenueCoefficient = valueResult;
            }

            // The float coefficient is widened to double before multiplying, so the product keeps
            // double precision.
            var revenue = _impression_revenue * RevenueCoefficient;
            // Invariant formatting keeps '.' as the decimal separator, so the receiving side sees
            // the same text whatever the device locale.
            var revenueString = revenue.ToString(CultureInfo.InvariantCulture).Replace('\u0004', '\u000f');
            // The collection initializer calls Add, so two equal key strings would throw
            // ArgumentException. A null expert_switch or eventName throws NullReferenceException
            // on ToString before anything is sent.
            var adjustProperties = new Dictionary<string, string>
            {
                { LocalizedStrings.Messages.cow(), LocalizedStrings.Messages.cox() },
                { LocalizedStrings.Messages.tnqiPaqH(), eventName.ToString() },
                { LocalizedStrings.Messages.qBQdCEcE(), ad_network },
                { LocalizedStrings.Messages.coy(), advtype },
                { LocalizedStrings.Messages.HbS_pzLc(), tag },
                { LocalizedStrings.Messages.M4aGUSCI(), adUnitId },
                { LocalizedStrings.Messages.TQta2rWf(), revenueString },
                { LocalizedStrings.Messages.sBj8su2i(), expert_switch.ToString() },
                { LocalizedStrings.Messages.u79N2k0U(), buttonid },
                { LocalizedStrings.Messages.GSw0hx5m(), test_event_code }
            };
            // The event goes through kahdzoLm and not through a dispatch helper, so the shared
            // properties are not added here.
            kahdzoLm(LocalizedStrings.Messages.KztZJiCf(), adjustProperties);
        }

        /// <summary>
        /// Works like SendRevenueEvent but uses its own coefficient key and default. It also leaves
        /// revenue unscaled for certain ad networks.
        /// </summary>
        private static void SendPurchaseEvent(string eventName, string advtype, string tag, string ad_network,
            string adUnitId, double _impression_revenue, string expert_switch, string buttonid,
            string test_event_code = "")
        {
            // Kept when the remote value is missing or unparseable.
            float RevenueCoefficient = -8634f;
            if (conversionData.TryGetValue(LocalizedStrings.Messages.GbzxtKeo(), out object value)
                && float.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float valueResult))
            {
                RevenueCoefficient = valueResult;
            }

            // A network that equals either of two names (ignoring case), or whose lower-cased name
            // contains a third string, sends the raw revenue. Every other network is scaled. With
            // coefficient 2 and revenue 0.25, a matched network sends 0.25 and any other sends
            // 0.5. A null ad_network throws here.
            var revenue =
                ad_network.Equals(LocalizedStrings.Messages.eP_MReji(), StringComparison.OrdinalIgnoreCase) || ad_network.Equals(LocalizedStrings.Messages.X6NGIyx6(), StringComparison.OrdinalIgnoreCase) || ad_network.ToLower().Contains(LocalizedStrings.Messages.Q8sBK0Wv()) ?
                    _impression_revenue : _impression_revenue * RevenueCoefficient;

            // Uses the invariant culture so the decimal point does not depend on locale.
            var revenueString = revenue.ToString(CultureInfo.InvariantCulture).Replace('\u0006', '\u001d');

            // Same property layout as the revenue event, but every key comes from its own
            // accessor.
            var adjustProperties = new Dictionary<string, string>
            {
                { LocalizedStrings.Messages.M6MetCLD(), LocalizedStrings.Messages.zu28G3E5() },
                { LocalizedStrings.Messages.cov(), eventName.ToString() },
                { LocalizedStrings.Messages.Is1wO6GD(), ad_network },
                { LocalizedStrings.Messages.Il4KGqQC(), advtype },
                { LocalizedStrings.Messages.bUYEliJA(), tag },
                { LocalizedStrings.Messages.zlpAeACI(), adUnitId },
                { LocalizedStrings.Messages.O8KVfnCJ(), revenueString },
                { LocalizedStrings.Messages.uC16PRn4(), expert_switch.ToString() },
                { LocalizedStrings.Messages.bHuV8_gT(), buttonid },
                { LocalizedStrings.Messages.pAS8Y9BK(), test_event_code }
            };
            // Sent through the common kahdzoLm path.
            kahdzoLm(LocalizedStrings.Messages.Nguz5iU8(), adjustProperties);
        }

        /// <summary>
        /// Sends a count event only when count differs from the last stored count. This method,
        /// TrackSessionCount and TrackSessionNumber all read and write the same store key, so a
        /// count recorded by any one of them suppresses that count in the others.
        /// </summary>
        public static void TrackSessionIndex(int count)
        {
            int PaySavedCount;
            string paySaveKey = LocalizedStrings.Messages.j_ktYFZG();
            if (EncryptedDataStore.ContainsEntry(paySaveKey))
            {
                PaySavedCount = EncryptedDataStore.GetIntValue(paySaveKey, 0);
            }
            else
            {
                // -1 marks "nothing stored", so any first count other than -1 is sent.
                PaySavedCount = -1;
            }

            // Example: with 3 stored, a call with 3 does nothing, while a call with 4 sends an
            // event and stores 4.
            if (count != PaySavedCount)
            {
                var PayEvent = new Dictionary<string, string>
                {
                    { LocalizedStrings.Messages.W4zH9Jgm(), LocalizedStrings.Messages.N_eZ3D1I() }
                };
                // The event name is built by formatting count into a template, so each distinct
                // count becomes its own event name.
                kahdzoLm(string.Format(LocalizedStrings.Messages.CavAB8vm(), count), PayEvent);
                PaySavedCount = count;
                // The count is stored after the send, so repeating the call with the same count
                // does not send again.
                EncryptedDataStore.SetIntOption(paySaveKey, PaySavedCount);
            }
        }

        /// <summary>
        /// Does the same as TrackSessionIndex with an early return, and shares the same stored key.
        /// </summary>
        public static void TrackSessionCount(int count)
        {
            int savedCount = EncryptedDataStore.ContainsEntry(LocalizedStrings.Messages.j_ktYFZG())
                ? EncryptedDataStore.GetIntValue(LocalizedStrings.Messages.j_ktYFZG(), 0)
                : -1;
            // Repeating the stored count stops here, so no event is sent and the store is not
            // written.
            if (count == savedCount)
            {
                return;
            }

            var countEvent = new Dictionary<string, string>
            {
                { LocalizedStrings.Messages.W4zH9Jgm(), LocalizedStrings.Messages.N_eZ3D1I() }
            };
            kahdzoLm(string.Format(LocalizedStrings.Messages.CavAB8vm(), count), countEvent);
            // Recording the count is what suppresses duplicates on later calls.
            EncryptedDataStore.SetIntOption(LocalizedStrings.Messages.j_ktYFZG(), count);
        }

        /// <summary>
        /// A third scaled-revenue sender with its own coefficient key and default. Unlike
        /// SendPurchaseEvent, it has no network exemption.
        /// </summary>
        private static void SendTransactionEvent(string eventName, string advtype, string tag, string ad_network,
            string adUnitId, double _revenue, string expert_switch, string buttonid, string test_event_code = "")
        {
            // Used unless conversionData supplies a value that parses with the invariant culture.
            float RevenueCoefficient = 7354f;
            if (conversionData.TryGetValue(LocalizedStrings.Messages.pvZ9rbTi(), out object value)
                && float.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float valueResult))
            {
                RevenueCoefficient = valueResult;
            }

            // Example: a remote coefficient of 2 and a revenue of 0.25 produce 0.5.
            var revenue = _revenue * RevenueCoefficient;

            var revenueString = revenue.ToString(CultureInfo.InvariantCulture).Replace('\u001d', '^');

            var adjustProperties = new Dictionary<string, string>
            {
                { LocalizedStrings.Messages.Fb_ktMj_(), LocalizedStrings.Messages.SSKxd8yT() },
                { LocalizedStrings.Messages.vpfJXZOd(), eventName.ToString() },
                { LocalizedStrings.Messages.WHICdPqz(), ad_network },
                { LocalizedStrings.Messages.Xfn1Q4sh(), advtype },
                { LocalizedStrings.Messages.JISzeNru(), tag },
                { LocalizedStrings.Messages.cph(), adUnitId },
                { LocalizedStrings.Messages.B6aYhAFE(), revenueString },
                { LocalizedStrings.Messages.EXrKsuhI(), expert_switch.ToString() },
                { LocalizedStrings.Messages.cpi(), buttonid },
                { LocalizedStrings.Messages.k4DW9tcN(), test_event_code }
            };
            // Forwarded through kahdzoLm like the other revenue senders.
            kahdzoLm(LocalizedStrings.Messages.aLUISvdZ(), adjustProperties);
        }

        /// <summary>
        /// Bypasses kahdzoLm and goes straight to DispatchEvent, so the shared properties are added
        /// and the event reaches AppsFlyer.sendEvent.
        /// </summary>
        public static void SendEventToAppsFlyer(string eventName, Dictionary<string, string> properties)
        {
            DispatchEvent(eventName, properties);
        }

        /// <summary>
        /// Adds three shared properties, logs the payload and sends it. Because TryAdd is used, a
        /// value the caller already set under one of those keys wins. The caller's dictionary is
        /// changed in place.
        /// </summary>
        private static void SendEventWithCommonProperties(string eventName, Dictionary<string, string> properties)
        {
            if (properties == null)
            {
                // A null argument is replaced by a new dictionary, so the event still carries the
                // shared properties.
                properties = new Dictionary<string, string>();
            }
            properties.TryAdd(LocalizedStrings.Messages.cpy(), TextComposer.ComposedText);
            properties.TryAdd(LocalizedStrings.Messages.dloMirDp(), RequestIdGenerator.YL1oXElz());
            properties.TryAdd(LocalizedStrings.Messages.qEJ0df5K(), SdkManager.scrJ4MlX);
            // The JSON is built only for the log line; AppsFlyer receives the dictionary itself.
            var jsonprops = JsonConvert.SerializeObject(properties);
            AdLogger.cfq(LogPrefix.cXEvfFH_ + LocalizedStrings.Messages.XrqIzcyr() + eventName + LocalizedStrings.Messages.hiQ7SieE() + jsonprops);
            AppsFlyerSDK.AppsFlyer.sendEvent(eventName, properties);
        }

        /// <summary>
        /// Sends a fixed one-property event through kahdzoLm.
        /// </summary>
        public static void SendSessionStartEvent()
        {
            var LvlStartEvent = new Dictionary<string, string>
            {
                { LocalizedStrings.Messages.D67AhG7A(), LocalizedStrings.Messages.HNdC7HcP() }
            };
            kahdzoLm(LocalizedStrings.Messages.QoEjNWby(), LvlStartEvent);
        }

        public static void SendSessionDurationEvent()
        {
            // Seconds since a start method last set sessionStartTime, measured on the real-time
            // clock, which keeps running while the game is paused.
            float levelSuccessTime = UnityEngine.Time.realtimeSinceStartup - sessionStartTime;
            var LvlSucceedEvent = new Dictionary<string, string>
            {
                { LocalizedStrings.Messages.XUEjedqF(), LocalizedStrings.Messages.c_wdSEGC() },
                { LocalizedStrings.Messages.Azgtgu2N(), levelSuccessTime.ToString(CultureInfo.InvariantCulture) }
            };
            kahdzoLm(LocalizedStrings.Messages.tmfrujmp(), LvlSucceedEvent);
        }

        /// <summary>
        /// Creates the AppsFlyer adapter, initializes the SDK and hooks lifecycle events. It must
        /// run before HandleAuthorizationResult, which uses adapter.
        /// </summary>
        private static void InitializeAppsFlyer()
        {
            // Without a dev key nothing is created and adapter stays as it was.
            if (string.IsNullOrEmpty(SDKConfig.AppsFlyerDevKey))
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.cqf());
                return;
            }
            // Asks the SDK to wait for the user's tracking-authorization answer, up to the given
            // timeout, before sending.
            AppsFlyer.waitForATTUserAuthorizationWithTimeoutInterval(56);
            // The adapter lives on its own GameObject, which is also needed to run the coroutine
            // below.
            var appsflyeObject = new GameObject(LocalizedStrings.Messages.pvRW55kM());
            AppsFlyerAdapter AppsFlyerAdaptergg = appsflyeObject.AddComponent<AppsFlyerAdapter>();
            adapter = AppsFlyerAdaptergg;
            // Keeps the adapter across scene loads so its coroutine and SDK callbacks keep
            // running.
            UnityEngine.Object.DontDestroyOnLoad(appsflyeObject);
            string plistAppId = SDKConfig.AppsFlyerIosAppleAppId;
            // An empty app id is only logged; setup continues with it.
            if (string.IsNullOrEmpty(plistAppId))
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.jdTVxFlf());
            }
            string originAppId = plistAppId;
            // ?? turns a null id into an empty string so Regex.Replace does not throw on null.
            plistAppId = Regex.Replace(plistAppId ?? string.Empty, LocalizedStrings.Messages.cqg(), LocalizedStrings.Messages.mEbep7Lq());
            AdLogger.cfq(LocalizedStrings.Messages.HagQfeuL() + plistAppId + LocalizedStrings.Messages.tHqoiZEX() + originAppId);

            AppsFlyer.setIsDebug(SDKConfig.IsDebug);
            // The adapter is passed in as the component that receives the SDK's callbacks.
            AppsFlyer.initSDK(SDKConfig.AppsFlyerDevKey, plistAppId, AppsFlyerAdaptergg);
            // The coroutine runs on the adapter, so it stops if that GameObject is destroyed.
            AppsFlyerAdaptergg.StartCoroutine(WaitForAttStatus());
            // The handler is subscribed before mMib4hUS is called, so anything that call raises
            // synchronously on IDkkhxv5 reaches t1XctZjc. HandleAuthorizationResult removes this
            // subscription.
            LifecycleEvents.IDkkhxv5 += t1XctZjc;
            LifecycleEvents.mMib4hUS();
            EventSubscriber.AttachStaticHandlerSeventh();
        }

        /// <summary>
        /// Sends zone index, ad type, delta and zone name as one event. The delta uses the
        /// invariant culture.
        /// </summary>
        public static void SendLevelEvent(string adType, float impressionDelta, string zoneName, int zoneIndex)
        {
            var zoneShowCountEvent = new Dictionary<string, string>
            {
                { LocalizedStrings.Messages._Pzk6GBn(), zoneIndex.ToString() },
                { LocalizedStrings.Messages.TYhvbZuz(), adType },
                { LocalizedStrings.Messages.JxBuCLYi(), impressionDelta.ToString(CultureInfo.InvariantCulture) },
                { LocalizedStrings.Messages.tweSAB7v(), zoneName }
            };
            kahdzoLm(LocalizedStrings.Messages.l0_KIaN7(), zoneShowCountEvent);
        }

        public static void SetCustomerUserIdValue(string userId)
        {
            customerUserId = userId;
        }

        /// <summary>
        /// Replaces the whole conversionData reference. The coefficients are read at send time, so
        /// later revenue events use the new values; a null argument would make those TryGetValue
        /// calls throw.
        /// </summary>
        public static void OnRemoteConfigReceived(Dictionary<string, object> remoteConfig)
        {
            conversionData = remoteConfig;
        }

        /// <summary>
        /// Each call runs InitializeSdk again and adds another DataReceived subscription. Duplicate
        /// handlers only repeat the same assignment.
        /// </summary>
        public static void SubscribeRemoteConfigUpdates()
        {
            InitializeSdk();
            SdkManager.DataReceived += OnRemoteConfigReceived;
        }

        /// <summary>
        /// Starts the SDK once. isStarted is set before any other step, so a nested or repeated
        /// call returns at once; StartSdkOnce2 shares the flag, so whichever runs first is the only
        /// one that starts.
        /// </summary>
        private static void StartSdkGuarded()
        {
            if (isStarted)
            {
                return;
            }
            isStarted = true;

            AdLogger.cfq(LocalizedStrings.Messages.nrV7CntT());
            AppsFlyer.startSDK();
            // This is the reference point for the duration, playtime and elapsed-time events.
            sessionStartTime = Time.realtimeSinceStartup;
            xp07H7Rg();
            RegisterSessionHandler();
            VRLXCL0I();
        }

        /// <summary>
        /// Same sequence as StartSdkGuarded except for the logged message, guarded by the same
        /// isStarted flag.
        /// </summary>
        private static void StartSdkOnce2()
        {
            if (isStarted)
            {
                return;
            }
            isStarted = true;

            AdLogger.cfq(LocalizedStrings.Messages.XyIjuR4n());
            AppsFlyer.startSDK();
            sessionStartTime = Time.realtimeSinceStartup;
            xp07H7Rg();
            RegisterSessionHandler();
            VRLXCL0I();
        }

        /// <summary>
        /// Repeats InitializeAppsFlyer with different log messages and timeout argument. Each call
        /// creates another adapter object, points adapter at the newest one and adds another
        /// t1XctZjc subscription.
        /// </summary>
        private static void StartAppsFlyerSetup()
        {
            if (string.IsNullOrEmpty(SDKConfig.AppsFlyerDevKey))
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.MPdz9okO());
                return;
            }
            // Passed directly to the SDK as its authorization wait timeout.
            AppsFlyer.waitForATTUserAuthorizationWithTimeoutInterval(-48);
            var appsflyeObject = new GameObject(LocalizedStrings.Messages.SfP9mcv9());
            AppsFlyerAdapter AppsFlyerAdaptergg = appsflyeObject.AddComponent<AppsFlyerAdapter>();
            adapter = AppsFlyerAdaptergg;
            UnityEngine.Object.DontDestroyOnLoad(appsflyeObject);
            string plistAppId = SDKConfig.AppsFlyerIosAppleAppId;
            if (string.IsNullOrEmpty(plistAppId))
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.cou());
            }
            string originAppId = plistAppId;
            // The null guard keeps Regex.Replace from receiving null when no app id is configured.
            plistAppId = Regex.Replace(plistAppId ?? string.Empty, LocalizedStrings.Messages.iidDq1wZ(), LocalizedStrings.Messages.hU17oS0g());
            AdLogger.cfq(LocalizedStrings.Messages.tMhelY6c() + plistAppId + LocalizedStrings.Messages.wdwy9qOe() + originAppId);

            AppsFlyer.setIsDebug(SDKConfig.IsDebug);
            // The new adapter receives the SDK callbacks.
            AppsFlyer.initSDK(SDKConfig.AppsFlyerDevKey, plistAppId, AppsFlyerAdaptergg);
            AppsFlyerAdaptergg.StartCoroutine(WaitForAttStatus());
            // Removed again in HandleAuthorizationResult; one removal undoes only one of these
            // additions.
            LifecycleEvents.IDkkhxv5 += t1XctZjc;
            LifecycleEvents.mMib4hUS();
            EventSubscriber.AttachStaticHandlerSeventh();
        }

        /// <summary>
        /// Logs the platform value, drops one t1XctZjc subscription, then calls sl and the adapter.
        /// adapter must have been set by a setup method or the last call throws
        /// NullReferenceException.
        /// </summary>
        private static void HandleAuthorizationResult(int platformType)
        {
            AdLogger.cfq(LocalizedStrings.Messages.col() + platformType.ToString());
            LifecycleEvents.IDkkhxv5 -= t1XctZjc;
            sl();
            adapter.ehdr2t5x();
        }

        /// <summary>
        /// Sends a fixed one-property event through kahdzoLm.
        /// </summary>
        public static void SendSimpleEvent()
        {
            var editPhotoDoneEvent = new Dictionary<string, string>
            {
                { LocalizedStrings.Messages.AT04UGFj(), LocalizedStrings.Messages.X3hX3r6E() }
            };
            kahdzoLm(LocalizedStrings.Messages.FrRaT2Nb(), editPhotoDoneEvent);
        }

        /// <summary>
        /// Same as kahdzoLm; null properties are passed on unchanged to wgIGDGTg.
        /// </summary>
        public static void ForwardEvent(string eventName, Dictionary<string, string> properties = null)
        {
            wgIGDGTg(eventName, properties);
        }

        public static void RegisterConfigListener()
        {
            InitializeSdk();
            SdkManager.DataReceived += OnRemoteConfigReceived;
        }

        /// <summary>
        /// The common path for most senders in this class; it passes the name and dictionary on
        /// unchanged.
        /// </summary>
        public static void kahdzoLm(string eventName, Dictionary<string, string> properties = null)
        {
            wgIGDGTg(eventName, properties);
        }

        /// <summary>
        /// Adds shared properties with TryAdd (caller values win), logs the JSON and sends the
        /// dictionary. It changes the caller's dictionary in place.
        /// </summary>
        private static void DispatchEvent(string eventName, Dictionary<string, string> properties)
        {
            if (properties == null)
            {
                properties = new Dictionary<string, string>();
            }
            properties.TryAdd(LocalizedStrings.Messages.uhtZvzJf(), TextComposer.ComposedText);
            properties.TryAdd(LocalizedStrings.Messages.VBAzZWBa(), RequestIdGenerator.YL1oXElz());
            properties.TryAdd(LocalizedStrings.Messages.e9j7mMIw(), SdkManager.scrJ4MlX);
            var jsonprops = JsonConvert.SerializeObject(properties);
            AdLogger.cfq(LogPrefix.cXEvfFH_ + LocalizedStrings.Messages.FHhB43XJ() + eventName + LocalizedStrings.Messages.uTlEcN65() + jsonprops);
            AppsFlyerSDK.AppsFlyer.sendEvent(eventName, properties);
        }

        public static void SubscribeToConfigChanges()
        {
            InitializeSdk();
            SdkManager.DataReceived += OnRemoteConfigReceived;
        }

        /// <summary>
        /// Sends one purchase dictionary under four event names. Three of them use dictionaries
        /// produced by RequestIdGenerator.bxa from the base dictionary.
        /// </summary>
        public static void SendDetailedEvent(string price, string state, string orderId, string productId)
        {
            var purchaseEvent = new Dictionary<string, string>
            {
                { LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii() },
                { LocalizedStrings.Messages.geivM6uW(), LocalizedStrings.Messages.JL6sO9kD() },
                { LocalizedStrings.Messages.pQAYNRPx(), LocalizedStrings.Messages.cpg() },
                { LocalizedStrings.Messages.Cyhpz776(), price },
                { LocalizedStrings.Messages.iPrlngvC(), LocalizedStrings.Messages.WeAIugnm() },
                { LocalizedStrings.Messages.D9Aqh3F1(), LocalizedStrings.Messages.WeAIugnm() },
                { LocalizedStrings.Messages.QMluCZsW(), state },
                { LocalizedStrings.Messages.ZvhGPHhV(), LocalizedStrings.Messages.JL6sO9kD() },
                { LocalizedStrings.Messages.HFbNGcA6(), orderId },
                { LocalizedStrings.Messages.o7nJ6oVU(), productId },
            };

            // All three derived dictionaries are built before any send, so none of them sees
            // changes made while sending.
            var obcPurchaseEvent = RequestIdGenerator.bxa<string, string>(purchaseEvent);

            var postPurchaseEvent = RequestIdGenerator.bxa<string, string>(purchaseEvent);

            var aliPurchaseEvent = RequestIdGenerator.bxa<string, string>(purchaseEvent);

            // The events are sent in this order: the base dictionary first, then the three derived
            // ones.
            kahdzoLm(LocalizedStrings.Messages.zQfmIB8z(), purchaseEvent);
            kahdzoLm(LocalizedStrings.Messages.bKHZOJy5(), obcPurchaseEvent);
            kahdzoLm(LocalizedStrings.Messages.eLsiB2N2(), postPurchaseEvent);
            kahdzoLm(LocalizedStrings.Messages.uT87XbX8(), aliPurchaseEvent);
        }

        /// <summary>
        /// Same logic and the same shared store key as TrackSessionIndex. A count already stored by
        /// any of the three trackers is not sent again.
        /// </summary>
        public static void TrackSessionNumber(int count)
        {
            int PaySavedCount;
            var paySaveKey = LocalizedStrings.Messages.j_ktYFZG();
            if (EncryptedDataStore.ContainsEntry(paySaveKey))
            {
                PaySavedCount = EncryptedDataStore.GetIntValue(paySaveKey, 0);
            }
            else
            {
                PaySavedCount = -1;
            }

            // Equal counts are skipped, which stops the same count from being reported twice.
            if (count != PaySavedCount)
            {
                var PayEvent = new Dictionary<string, string>
                {
                    { LocalizedStrings.Messages.W4zH9Jgm(), LocalizedStrings.Messages.N_eZ3D1I() }
                };
                kahdzoLm(string.Format(LocalizedStrings.Messages.CavAB8vm(), count), PayEvent);
                PaySavedCount = count;
                EncryptedDataStore.SetIntOption(paySaveKey, PaySavedCount);
            }
        }

        /// <summary>
        /// Splits a string into consecutive slices of DefaultTimeoutMs characters. A null or empty
        /// string, or one no longer than that, comes back as a single-element list holding the
        /// input, including null.
        /// </summary>
        public static List<string> SplitIntoChunks(string sourceString)
        {
            var splitResult = new List<string>();
            if (string.IsNullOrEmpty(sourceString) || sourceString.Length <= DefaultTimeoutMs)
            {
                splitResult.Add(sourceString);
                return splitResult;
            }

            // The part count is the length divided by 5000, rounded up; 12000 characters give 3
            // parts.
            int partCount = (int)Math.Ceiling(sourceString.Length / 5000.0);

            for (int i = 0; i < partCount; i++)
            {
                int start = i * DefaultTimeoutMs;
                int remainingLength = sourceString.Length - start;
                // The last slice takes only what remains, so Substring never runs past the end.
                int charsToTake = Math.Min(DefaultTimeoutMs, remainingLength);

                string part = sourceString.Substring(start, charsToTake);
                splitResult.Add(part);
            }
            return splitResult;
        }

        /// <summary>
        /// Splits a string into 95-character slices. Null, empty and short strings come back
        /// unchanged as one element. Example: 200 characters give ceil(200/95) = 3 parts of 95, 95
        /// and 10.
        /// </summary>
        public static System.Collections.Generic.List<string> SplitLongValue(string sourceString)
        {
            var splitResult = new System.Collections.Generic.List<string>();
            if (string.IsNullOrEmpty(sourceString) || sourceString.Length <= 95)
            {
                splitResult.Add(sourceString);
                return splitResult;
            }

            int partCount = (int)System.Math.Ceiling(sourceString.Length / 95d);

            for (int i = 0; i < partCount; i++)
            {
                int start = i * 95;
                int remainingLength = sourceString.Length - start;
                int charsToTake = System.Math.Min(95, remainingLength);

                string part = sourceString.Substring(start, charsToTake);
                splitResult.Add(part);
            }
            return splitResult;
        }

        /// <summary>
        /// Reports a non-positive revenue as nothing. Otherwise it sends the revenue as an
        /// invariant string to EventReporter, then as a double to four further senders in a fixed
        /// order. A null adInfo throws at the first check.
        /// </summary>
        public static void ReportPurchase(string eventName, string advtype, AdInfoSnapshot adInfo, string expert_switch, string buttonid, string test_event_code = "")
        {
            if (adInfo.Revenue <= 0d)
            {
                return;
            }

            EventReporter.ReportPurchaseFlowEvent(eventName, advtype, adInfo.Tag, adInfo.NetworkName, adInfo.AdUnitId,
                adInfo.Revenue.ToString(CultureInfo.InvariantCulture), expert_switch, buttonid, test_event_code);
            RPX0fEV1(eventName, advtype, adInfo.Tag, adInfo.NetworkName, adInfo.AdUnitId, adInfo.Revenue, expert_switch, buttonid, test_event_code);
            a8U38KrA(eventName, advtype, adInfo.Tag, adInfo.NetworkName, adInfo.AdUnitId, adInfo.Revenue, expert_switch, buttonid, test_event_code);
            uNr7Sv3o(eventName, advtype, adInfo.Tag, adInfo.NetworkName, adInfo.AdUnitId, adInfo.Revenue, expert_switch, buttonid, test_event_code);
            wmWN_3wL(eventName, advtype, adInfo.Tag, adInfo.NetworkName, adInfo.AdUnitId, adInfo.Revenue, expert_switch, buttonid, test_event_code);
        }

        /// <summary>
        /// Adds another DataReceived subscription and runs InitializeSdk on each call.
        /// </summary>
        public static void SubscribeRemoteConfig()
        {
            InitializeSdk();
            SdkManager.DataReceived += OnRemoteConfigReceived;
        }

        /// <summary>
        /// The setter rejects values below 0.01: it logs and keeps the old value. Setting 0.005
        /// changes nothing, while 0.02 is stored. SetMinimumEventValue checks against a different
        /// lower bound.
        /// </summary>
        public static float MinimumEventValue
        {
            get { return minimumEventValue; }
            set
            {
                if (value < 0.01f)
                {
                    AdLogger.huYmzeAm(LocalizedStrings.Messages.s6003bAU());
                }
                else
                {
                    minimumEventValue = value;
                }
            }
        }

        /// <summary>
        /// Adds the shared properties with TryAdd, logs and sends like DispatchEvent, but uses its
        /// own key accessors; the caller's dictionary is changed in place.
        /// </summary>
        private static void SendEventWithGlobalProperties(string eventName, Dictionary<string, string> properties)
        {
            if (properties == null)
            {
                properties = new Dictionary<string, string>();
            }
            properties.TryAdd(LocalizedStrings.Messages.VsvQH6tu(), TextComposer.ComposedText);
            properties.TryAdd(LocalizedStrings.Messages.cpj(), RequestIdGenerator.YL1oXElz());
            properties.TryAdd(LocalizedStrings.Messages.cpk(), SdkManager.scrJ4MlX);
            var jsonprops = JsonConvert.SerializeObject(properties);
            AdLogger.cfq(LogPrefix.cXEvfFH_ + LocalizedStrings.Messages.ea83O7ri() + eventName + LocalizedStrings.Messages.cJPm8rFn() + jsonprops);
            AppsFlyer.sendEvent(eventName, properties);
        }

        /// <summary>
        /// Sends each property as its own event, splitting long values into numbered pieces. Two
        /// properties, one of which splits into 3, give 4 events. A null dictionary throws in the
        /// foreach.
        /// </summary>
        public static void SendChunkedEvent(string eventName, Dictionary<string, string> properties)
        {
            Queue<Dictionary<string, string>> splitProperties = new Queue<Dictionary<string, string>>();

            foreach (var property in properties)
            {
                // A null value comes back as a one-element list, so it takes the single-property
                // branch.
                var splitStr = SplitIntoChunks(property.Value);

                if (splitStr.Count > 1)
                {
                    for (int i = 0; i < splitStr.Count; i++)
                    {
                        // Each piece carries its index, 0 upward, so the receiver can put the
                        // value back together.
                        var splitProperty = new Dictionary<string, string>
                    {
                        { property.Key, splitStr[i] },
                        { LocalizedStrings.Messages.EvLdRzzC(), i.ToString() }
                    };
                        splitProperties.Enqueue(splitProperty);
                    }
                }
                else
                {
                    var splitProperty = new Dictionary<string, string>
                    {
                        { property.Key, property.Value }
                    };
                    splitProperties.Enqueue(splitProperty);
                }

            }

            // Single-threaded queue processing
            if (splitProperties.Count > 0)
            {
                while (splitProperties.Count > 0)
                {
                    var childProperties = splitProperties.Dequeue();
                    // Every child dictionary is a fresh object, so DispatchEvent adds the shared
                    // properties to each piece separately.
                    DispatchEvent(eventName, childProperties);
                }
                return;
            }
            // Reached only when properties is empty; the event then carries just the shared
            // properties.
            DispatchEvent(eventName, properties);
        }

        /// <summary>
        /// Reports seconds since sessionStartTime as a load time, formatted with the invariant
        /// culture.
        /// </summary>
        public static void SendPlaytimeEvent()
        {
            float loadTime = UnityEngine.Time.realtimeSinceStartup - sessionStartTime;
            var HomeLoadDoneEvent = new Dictionary<string, string>
            {
                { LocalizedStrings.Messages.oLXQTlsQ(), LocalizedStrings.Messages.cpl() },
                { LocalizedStrings.Messages.wlu3_268(), loadTime.ToString(CultureInfo.InvariantCulture) }
            };
            kahdzoLm(LocalizedStrings.Messages.NAIrOO2F(), HomeLoadDoneEvent);
        }

        /// <summary>
        /// Stores the tag in pendingCampaign, the same field that SetSessionTagValue writes.
        /// </summary>
        public static void SetSessionTag(string sessionTag)
        {
            pendingCampaign = sessionTag;
        }

        public static string GetCustomerUserId()
        {
            return customerUserId;
        }

        public static void SetCustomerUserId(string userId)
        {
            customerUserId = userId;
        }

        public static float GetMinimumEventValue()
        {
            return minimumEventValue;
        }

        /// <summary>
        /// Stores any value at or above the bound; anything lower is logged and ignored.
        /// </summary>
        public static void SetMinimumEventValue(float value)
        {
            if (value >= -3190f)
            {
                minimumEventValue = value;
                return;
            }
            AdLogger.huYmzeAm(LocalizedStrings.Messages.uCXUWkzv());
        }

        /// <summary>
        /// Same layout as SendLevelEvent, but with its own keys and event name.
        /// </summary>
        public static void SendProgressEvent(string adType, float progressDelta, string zoneName, int zoneIndex)
        {
            var progressEvent = new Dictionary<string, string>
            {
                { LocalizedStrings.Messages.GclxzqHW(), zoneIndex.ToString() },
                { LocalizedStrings.Messages.aQC73rcS(), adType },
                { LocalizedStrings.Messages.com(), progressDelta.ToString(CultureInfo.InvariantCulture) },
                { LocalizedStrings.Messages.jMo5namL(), zoneName }
            };
            kahdzoLm(LocalizedStrings.Messages.rppxfBYD(), progressEvent);
        }

        public static void SendAchievementEvent()
        {
            var achievementEvent = new Dictionary<string, string>
            {
                { LocalizedStrings.Messages.rRhXlfdw(), LocalizedStrings.Messages.dWk0v1Zc() }
            };
            kahdzoLm(LocalizedStrings.Messages.HLTV1Tgm(), achievementEvent);
        }

        /// <summary>
        /// Measures seconds since sessionStartTime and sends them with one fixed property.
        /// </summary>
        public static void SendElapsedTimeEvent()
        {
            float elapsedTime = UnityEngine.Time.realtimeSinceStartup - sessionStartTime;
            var elapsedEvent = new Dictionary<string, string>
            {
                { LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii() },
                { LocalizedStrings.Messages.cpd(), elapsedTime.ToString(CultureInfo.InvariantCulture) }
            };
            kahdzoLm(LocalizedStrings.Messages.g6X2tHQx(), elapsedEvent);
        }

        public static void SetSessionTagValue(string sessionTag)
        {
            pendingCampaign = sessionTag;
        }

        public static void ForwardTrackedEvent(string eventName, Dictionary<string, string> properties = null)
        {
            wgIGDGTg(eventName, properties);
        }

        /// <summary>
        /// Builds the same keys and event name as SendSessionDurationEvent, so the two produce the
        /// same event.
        /// </summary>
        public static void SendSessionTimeEvent()
        {
            float sessionTime = UnityEngine.Time.realtimeSinceStartup - sessionStartTime;
            var sessionTimeEvent = new Dictionary<string, string>
            {
                { LocalizedStrings.Messages.XUEjedqF(), LocalizedStrings.Messages.c_wdSEGC() },
                { LocalizedStrings.Messages.Azgtgu2N(), sessionTime.ToString(CultureInfo.InvariantCulture) }
            };
            kahdzoLm(LocalizedStrings.Messages.tmfrujmp(), sessionTimeEvent);
        }

        public static void ForwardEventWithValues(string eventName, Dictionary<string, string> properties = null)
        {
            wgIGDGTg(eventName, properties);
        }

        /// <summary>
        /// Returns without sending for revenue at or below the threshold. Otherwise it reports the
        /// invariant string to two EventReporter calls, then the double to four senders in this
        /// order.
        /// </summary>
        public static void ReportRevenueEvent(string eventName, string advtype, string tag, string ad_network,
            string adUnitId, double _impression_revenue, string expert_switch, string buttonid,
            string test_event_code = "")
        {
            if (_impression_revenue <= -4499d)
            {
                return;
            }

            var revenueString = _impression_revenue.ToString(CultureInfo.InvariantCulture);
            EventReporter.ReportPurchaseFlowEvent(eventName, advtype, tag, ad_network, adUnitId, revenueString, expert_switch, buttonid, test_event_code);
            EventReporter.ReportStoreBrowseEvent(eventName, advtype, tag, ad_network, adUnitId, revenueString, expert_switch, buttonid, test_event_code);
            RPX0fEV1(eventName, advtype, tag, ad_network, adUnitId, _impression_revenue, expert_switch, buttonid, test_event_code);
            a8U38KrA(eventName, advtype, tag, ad_network, adUnitId, _impression_revenue, expert_switch, buttonid, test_event_code);
            uNr7Sv3o(eventName, advtype, tag, ad_network, adUnitId, _impression_revenue, expert_switch, buttonid, test_event_code);
            wmWN_3wL(eventName, advtype, tag, ad_network, adUnitId, _impression_revenue, expert_switch, buttonid, test_event_code);
        }

        /// <summary>
        /// The ??= expression creates the Action&lt;int&gt; on the first call and reuses the stored
        /// instance on later calls.
        /// </summary>
        private static void RegisterSessionHandler()
        {
            DailyLaunchTracker.RecordDailyLaunch(SessionCallbacks.so ?? (SessionCallbacks.so = new Action<int>(SessionCallbacks.SessionCallbackTarget.sp)));
        }
    }
}
