/*
 * Sends analytics events to AppsFlyer from an ad SDK. InitializeSdk sets up a persistent adapter
 * object, the ATT wait and lifecycle listeners, and the start methods then start AppsFlyer once
 * and begin session timing. Most reporting methods build a string dictionary whose keys come from
 * Messages and pass it to SendEvent2, while the purchase and ad revenue calls send one amount to
 * EventReporter and to four forwarders. The private revenue methods multiply the amount by a ratio
 * read from conversionData unless the network is exempt. Static state shared across calls includes
 * the start flag, the session start time, the mobile data snapshot and a running revenue total
 * kept in EncryptedDataStore.
 */
using AppsFlyerAdapter = Telemetry.AppsFlyerAdapter;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using AppsFlyerSDK;
using UnityEngine;
using VosacoSDK;
using Newtonsoft.Json;
using Messages = AdSdk.LocalizedStrings.Messages;

namespace AdSdk {
    public partial class AnalyticsBridge {

        /// <summary>
        /// Usage figure captured by ReportInstallAndSaveId and sent later by ReportDeviceState; it
        /// stays 0 until that capture runs.
        /// </summary>
        private static long mobileDataSnapshot;
        /// <summary>
        /// Value of Time.realtimeSinceStartup when the SDK started, used as the base for both
        /// session duration reports; it is 0 before either start method runs.
        /// </summary>
        private static float sessionStartTime;
        /// <summary>
        /// Adapter component created by InitializeSdk, which the error handlers release; it stays
        /// unset if initialization returned early.
        /// </summary>
        private static AppsFlyerAdapter adapter;
        public static Action<string> OnLog;
        /// <summary>
        /// Backing field for both CustomerUserId and ReadCustomerUserId; it is null until a value
        /// is assigned.
        /// </summary>
        private static string customerUserId;
        private const int DefaultTimeoutMs = 5000;

        public static string CustomerUserId {
            get {
                return customerUserId;
            }
            set {
                customerUserId = value;
            }
        }

        /// <summary>
        /// Needs a dev key: without one it logs an error and returns before creating the adapter,
        /// starting the coroutine or subscribing to lifecycle events.
        /// </summary>
        private static void InitializeSdk() {
            if (string.IsNullOrEmpty(SDKConfig.AppsFlyerDevKey)) {
                AdLogger.Error(Messages.DevKeyMissing());
                return;
            }
            //waiting a period of time before sending any subsequent in-app events.
            AppsFlyer.waitForATTUserAuthorizationWithTimeoutInterval(60);
            // The adapter component must exist before initSDK, because initSDK receives it, and
            // the ATT coroutine below runs on it.
            var adapterObject = new GameObject(Messages.AdapterObjectName());
            var appsFlyerAdapter = adapterObject.AddComponent<AppsFlyerAdapter>();
            adapter = appsFlyerAdapter;
            // Keeping the object across scene loads keeps the coroutine and the callback target
            // alive after a scene change.
            UnityEngine.Object.DontDestroyOnLoad(adapterObject);
            var appleAppID = SDKConfig.AppsFlyerIosAppleAppId;
            if (string.IsNullOrEmpty(appleAppID)) {
                AdLogger.Error(Messages.AppleAppIdMissing());
                // A missing app id becomes an empty string, so Regex.Replace below gets a non-null
                // input and initialization continues with a blank id.
                appleAppID = string.Empty;
            }

            var appleAppIdConvert = appleAppID;
            // Every match of the configured pattern is replaced by the blank value, and the
            // original id is kept for the log line.
            appleAppID = Regex.Replace(appleAppID, Messages.AppleAppIdPattern(), Messages.BlankValue());
            AdLogger.Info(Messages.AppleAppIdLabel() + appleAppID + Messages.OriginalAppIdLabel() + appleAppIdConvert);
            AppsFlyer.setIsDebug(SDKConfig.IsDebug);
            AppsFlyer.initSDK(SDKConfig.AppsFlyerDevKey, appleAppID, appsFlyerAdapter);
            appsFlyerAdapter.StartCoroutine(WaitForAttStatus());
            // Subscribing before Initialize means state changes raised during Initialize already
            // reach the handler.
            LifecycleEvents.StateChanged += OnLifecycleStateChanged;
            LifecycleEvents.Initialize();
            EventSubscriber.AttachStaticHandlerSeventh();
        }

        /// <summary>
        /// Adds the composed text, a fresh request id and the app version to the caller's
        /// dictionary before sending; because TryAdd is used, keys the caller already set are kept,
        /// and the caller's dictionary is changed in place.
        /// </summary>
        private static void SendTrackedEvent(string eventName, Dictionary<string, string> eventValues) {
            if (eventValues == null) {
                // A null argument is replaced so the three default fields can still be added.
                eventValues = new Dictionary<string, string>();
            }

            eventValues.TryAdd(Messages.ComposedTextKey(), TextComposer.ComposedText);
            eventValues.TryAdd(Messages.RequestIdKey(), RequestIdGenerator.Next());
            eventValues.TryAdd(Messages.AppVersionKey(), SdkManager.AppVersion);
            // The values are serialized to JSON only for the log line; AppsFlyer receives the
            // dictionary itself.
            AdLogger.Info(LogPrefix.Tag + Messages.SendEventLabel() + eventName + Messages.ValuesLabel() + JsonConvert.SerializeObject(eventValues));
            AppsFlyer.sendEvent(eventName, eventValues);
        }

        public static void SetConversionData(Dictionary<string, object> data) {
            // Replaces the whole lookup that the revenue methods read their ratio keys from.
            conversionData = data;
        }

        public static void SetCampaignInfo(string campaign, string mediaSource, string adSet, string adName) {
            // Records the campaign name in pendingCampaign.
            pendingCampaign = campaign;
        }

        /// <summary>
        /// Subscribes to remote config data even when InitializeSdk returned early because the dev
        /// key was missing.
        /// </summary>
        public static void StartWithConversionListener() {
            InitializeSdk();
            SdkManager.DataReceived += OnRemoteConfigReceived;
        }

        /// <summary>
        /// Unsubscribes from lifecycle changes before releasing, so no further state changes reach
        /// the handler during or after release.
        /// </summary>
        private static void HandleInitError(int code) {
            AdLogger.Info(Messages.LifecycleErrorLabel() + code.ToString());
            LifecycleEvents.StateChanged -= OnLifecycleStateChanged;
            ReleaseSdk();
            adapter.Release();
        }

        public static void WriteThreshold(float threshold) {
            // A threshold below 2074 is rejected with a warning and the current threshold stays
            // unchanged.
            if (threshold >= 2074f) {
                minimumEventValue = threshold;
                return;
            }
            AdLogger.Warning(Messages.ThresholdTooLow());
        }

        /// <summary>
        /// The ratio falls back to the default when the remote key is absent or does not parse.
        /// The value is read with the invariant culture, so it parses the same on every device
        /// locale. Exempt networks are reported at the raw value and all others are scaled. For
        /// example, value 0.5 with a ratio of 2 gives 1.
        /// </summary>
        private static void SendRevenueEvent2(string adPlatform, string mediationName, string adFormat, string networkName, string adUnitId, double value, string currencyCode, string placement, string instanceId = "") {
            // Default ratio, used when the remote value is missing or fails to parse.
            float ratio = -3266f;
            // Convert.ToString with the invariant culture turns a boxed number into text such as
            // "1.5". The value is parsed as a float, so "1.1" becomes about 1.1000000238 when it
            // is widened for the double multiplication.
            if (conversionData.TryGetValue(Messages.RatioKeyA(), out var ratioValue) && float.TryParse(Convert.ToString(ratioValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var parsedRatio)) {
                ratio = parsedRatio;
            }
            // The first two checks are exact matches that ignore case; the third lowercases the
            // name and checks for a fragment, so any name containing that fragment is also
            // reported unscaled.
            double revenue = networkName.Equals(Messages.ExemptNetworkA1(), StringComparison.OrdinalIgnoreCase)
                             || networkName.Equals(Messages.ExemptNetworkA2(), StringComparison.OrdinalIgnoreCase)
                             || networkName.ToLower().Contains(Messages.ExemptFragmentA())
                ? value
                : value * ratio;
            // The invariant culture keeps '.' as the decimal separator before the character
            // replacement is applied.
            string revenueText = revenue.ToString(CultureInfo.InvariantCulture).Replace('\uFFDF', '\uFFFA');
            var values = new Dictionary<string, string> {
                { Messages.KindKeyA(), Messages.KindValueA() },
                { Messages.PlatformKeyA(), adPlatform.ToString() },
                { Messages.NetworkKeyA(), networkName },
                { Messages.MediationKeyA(), mediationName },
                { Messages.FormatKeyA(), adFormat },
                { Messages.UnitIdKeyA(), adUnitId },
                { Messages.RevenueKeyA(), revenueText },
                { Messages.CurrencyKeyA(), currencyCode.ToString() },
                { Messages.PlacementKeyA(), placement },
                { Messages.InstanceKeyA(), instanceId },
            };
            SendEvent2(Messages.EventNameA(), values);
        }

        /// <summary>
        /// Sends one fixed key and value pair under the app open event name.
        /// </summary>
        public static void ReportAppOpenEvent() {
            var values = new Dictionary<string, string> {
                { Messages.AppOpenKey(), Messages.AppOpenValue() }
            };
            SendEvent2(Messages.AppOpenEventName(), values);
        }

        public static void SetPendingCampaign(string campaign, string mediaSource, string adSet, string adName) {
            pendingCampaign = campaign;
        }

        /// <summary>
        /// Sends the same payload and event name as ReportAppInstall.
        /// </summary>
        public static void ReportSessionStart() {
            var values = new Dictionary<string, string> {
                { Messages.EventTypeKey(), Messages.DefaultEventType() }
            };
            SendEvent2(Messages.StartEventName(), values);
        }

        /// <summary>
        /// Start, end and duration use the invariant culture. For example, start 1.5 and end 4 give
        /// a duration of "2.5" on every device locale.
        /// </summary>
        public static void ReportTimingEvent(string timingName, float startTime, float endTime) {
            var values = new Dictionary<string, string> {
                { Messages.TimingKindKey(), Messages.TimingKindValue() },
                { Messages.TimingNameKey(), timingName },
                { Messages.TimingStartKey(), startTime.ToString(CultureInfo.InvariantCulture) },
                { Messages.TimingEndKey(), endTime.ToString(CultureInfo.InvariantCulture) },
                { Messages.TimingDurationKey(), (endTime - startTime).ToString(CultureInfo.InvariantCulture) },
            };
            SendEvent2(Messages.TimingEventName(), values);
        }

        /// <summary>
        /// Same path as TrackEventWithValues, TrackEventBasic and TrackEventSimple: each of them
        /// hands the name and values straight to SendEventCore.
        /// </summary>
        public static void SendEvent(string eventName, Dictionary<string, string> eventValues = null) {
            SendEventCore(eventName, eventValues);
        }

        public static void TrackPurchase(string adPlatform, string mediationName, string adFormat, string networkName, string adUnitId, double value, string currencyCode, string placement, string instanceId = "") {
            // Zero and negative amounts are dropped before any reporter is called.
            if (value <= 0d) return;

            // The amount is passed as invariant text, so 1.5 reaches EventReporter as "1.5"
            // whatever the device locale.
            EventReporter.ReportPurchaseFlowEvent(adPlatform, mediationName, adFormat, networkName, adUnitId, value.ToString(CultureInfo.InvariantCulture), currencyCode, placement, instanceId);
            EventReporter.ReportStoreBrowseEvent(adPlatform, mediationName, adFormat, networkName, adUnitId, value.ToString(CultureInfo.InvariantCulture), currencyCode, placement, instanceId);
            // The four forwarders get the unchanged double amount, in a fixed order after the two
            // EventReporter calls.
            ForwardRevenueA(adPlatform, mediationName, adFormat, networkName, adUnitId, value, currencyCode, placement, instanceId);
            ForwardRevenueB(adPlatform, mediationName, adFormat, networkName, adUnitId, value, currencyCode, placement, instanceId);
            ForwardRevenueC(adPlatform, mediationName, adFormat, networkName, adUnitId, value, currencyCode, placement, instanceId);
            ForwardRevenueD(adPlatform, mediationName, adFormat, networkName, adUnitId, value, currencyCode, placement, instanceId);
        }

        public static void TrackEventWithValues(string eventName, Dictionary<string, string> eventValues = null) {
            SendEventCore(eventName, eventValues);
        }

        public static void TrackAdRevenue(string adPlatform, string mediationName, AdInfoSnapshot adInfo, string currencyCode, string placement, string instanceId = "") {
            // Revenue at or below 770 is ignored. Unlike TrackPurchase, only the purchase flow
            // report is made here, and the snapshot's Tag is passed as the ad format.
            if (adInfo.Revenue <= 770d) return;

            EventReporter.ReportPurchaseFlowEvent(adPlatform, mediationName, adInfo.Tag, adInfo.NetworkName, adInfo.AdUnitId, adInfo.Revenue.ToString(CultureInfo.InvariantCulture), currencyCode, placement, instanceId);
            ForwardRevenueA(adPlatform, mediationName, adInfo.Tag, adInfo.NetworkName, adInfo.AdUnitId, adInfo.Revenue, currencyCode, placement, instanceId);
            ForwardRevenueB(adPlatform, mediationName, adInfo.Tag, adInfo.NetworkName, adInfo.AdUnitId, adInfo.Revenue, currencyCode, placement, instanceId);
            ForwardRevenueC(adPlatform, mediationName, adInfo.Tag, adInfo.NetworkName, adInfo.AdUnitId, adInfo.Revenue, currencyCode, placement, instanceId);
            ForwardRevenueD(adPlatform, mediationName, adInfo.Tag, adInfo.NetworkName, adInfo.AdUnitId, adInfo.Revenue, currencyCode, placement, instanceId);
        }

        public static void ReportPushOpened() {
            var values = new Dictionary<string, string> {
                { Messages.PushKey(), Messages.PushValue() }
            };
            SendEvent2(Messages.PushEventName(), values);
        }

        /// <summary>
        /// Same setup as StartWithConversionListener: InitializeSdk followed by the remote config
        /// subscription.
        /// </summary>
        public static void StartTracking() {
            InitializeSdk();
            SdkManager.DataReceived += OnRemoteConfigReceived;
        }

        /// <summary>
        /// Adds the amount to a stored running total, sends a threshold event once the total
        /// reaches MinimumEventValue, and carries the unreported remainder forward.
        /// </summary>
        public static void AccumulateRevenue(double revenue) {
            // If the stored text is not a number, the total restarts at 0 and a warning is logged,
            // so earlier accumulation is lost.
            if (!double.TryParse(EncryptedDataStore.GetString(Messages.AccumulatedRevenueKey(), Messages.RevenueFormat()), NumberStyles.Float, CultureInfo.InvariantCulture, out var total)) {
                total = 0d;
                AdLogger.Warning(Messages.AccumulatedRevenueParseFailed());
            }
            total += revenue;
            if (total >= MinimumEventValue) {
                // Rounds down to whole hundredths. For example, a total of 1.237 reports 1.23 and
                // keeps about 0.007, which counts toward the next threshold.
                double reported = Math.Floor(total * 100d) / 100d;
                var values = new Dictionary<string, string> {
                    { Messages.ThresholdKindKey(), Messages.ThresholdKindValue() },
                    { Messages.RevenueKey(), reported.ToString(Messages.RevenueFormat(), CultureInfo.InvariantCulture) },
                    { Messages.ThresholdTypeKey(), Messages.DefaultEventType() },
                };
                SendEvent2(Messages.ThresholdEventName(), values);
                // Only the reported part is subtracted, so sub-cent amounts are not dropped
                // between calls.
                total -= reported;
            }
            // The total is written back on every call, whether or not an event was sent.
            EncryptedDataStore.SetStringValue(Messages.AccumulatedRevenueKey(), total.ToString(Messages.StoredRevenueFormat(), CultureInfo.InvariantCulture));
            AdLogger.Info(string.Format(Messages.AccumulatedRevenueLog(), total));
        }

        /// <summary>
        /// Sends the usage figure captured at install next to the current usage, so the two can be
        /// compared; the snapshot is 0 if ReportInstallAndSaveId has not run.
        /// </summary>
        public static void ReportDeviceState() {
            var values = new Dictionary<string, string> {
                { Messages.EventTypeKey(), Messages.DefaultEventType() },
                { Messages.MobileDataSnapshotKey(), mobileDataSnapshot.ToString() },
                { Messages.MobileDataCurrentKey(), MobileData.GetUsage().ToString() },
            };
            SendEvent2(Messages.DeviceStateEventName(), values);
        }

        /// <summary>
        /// Returns the same field as the CustomerUserId getter.
        /// </summary>
        public static string ReadCustomerUserId() {
            return customerUserId;
        }

        public static void TrackPaidPurchase(string adPlatform, string mediationName, string adFormat, string networkName, string adUnitId, double value, string currencyCode, string placement, string instanceId = "") {
            // Amounts at or below 5977 are ignored; otherwise the same reports are made as in
            // TrackPurchase.
            if (value <= 5977d) return;

            EventReporter.ReportPurchaseFlowEvent(adPlatform, mediationName, adFormat, networkName, adUnitId, value.ToString(CultureInfo.InvariantCulture), currencyCode, placement, instanceId);
            EventReporter.ReportStoreBrowseEvent(adPlatform, mediationName, adFormat, networkName, adUnitId, value.ToString(CultureInfo.InvariantCulture), currencyCode, placement, instanceId);
            ForwardRevenueA(adPlatform, mediationName, adFormat, networkName, adUnitId, value, currencyCode, placement, instanceId);
            ForwardRevenueB(adPlatform, mediationName, adFormat, networkName, adUnitId, value, currencyCode, placement, instanceId);
            ForwardRevenueC(adPlatform, mediationName, adFormat, networkName, adUnitId, value, currencyCode, placement, instanceId);
            ForwardRevenueD(adPlatform, mediationName, adFormat, networkName, adUnitId, value, currencyCode, placement, instanceId);
        }

        public static void TrackEventBasic(string eventName, Dictionary<string, string> eventValues = null) {
            SendEventCore(eventName, eventValues);
        }

        /// <summary>
        /// The caller's eventType goes into the type field instead of the default type used by the
        /// other reports.
        /// </summary>
        public static void ReportLevelEvent(string levelName, float score, string result, int eventType) {
            var values = new Dictionary<string, string> {
                { Messages.EventTypeKey(), eventType.ToString() },
                { Messages.LevelNameKey(), levelName },
                { Messages.LevelScoreKey(), score.ToString(CultureInfo.InvariantCulture) },
                { Messages.LevelResultKey(), result },
            };
            SendEvent2(Messages.LevelEventName(), values);
        }

        public static void ReportTutorialComplete() {
            var values = new Dictionary<string, string> {
                { Messages.EventTypeKey(), Messages.DefaultEventType() }
            };
            SendEvent2(Messages.TutorialCompleteEventName(), values);
        }

        /// <summary>
        /// Only one exempt network is checked, by exact match ignoring case; every other network is
        /// multiplied by the ratio. For example, value 0.5 with ratio 4 reports 2.
        /// </summary>
        private static void TrackRewardRevenue(string adPlatform, string mediationName, string adFormat, string networkName, string adUnitId, double value, string currencyCode, string placement, string instanceId = "") {
            // Fallback ratio, used when the key is missing or its value does not parse.
            float ratio = -6470f;
            if (conversionData.TryGetValue(Messages.RatioKeyB(), out var ratioValue) && float.TryParse(Convert.ToString(ratioValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var parsedRatio)) {
                ratio = parsedRatio;
            }
            double revenue = networkName.Equals(Messages.ExemptNetworkB(), StringComparison.OrdinalIgnoreCase) ? value : value * ratio;
            string revenueText = revenue.ToString(CultureInfo.InvariantCulture).Replace('\u0007', 'F');
            var values = new Dictionary<string, string> {
                { Messages.EventTypeKey(), Messages.DefaultEventType() },
                { Messages.PlatformKey(), adPlatform.ToString() },
                { Messages.NetworkKey(), networkName },
                { Messages.MediationKey(), mediationName },
                { Messages.FormatKey(), adFormat },
                { Messages.UnitIdKey(), adUnitId },
                { Messages.RevenueKey(), revenueText },
                { Messages.CurrencyKey(), currencyCode.ToString() },
                { Messages.PlacementKeyB(), placement },
                { Messages.InstanceKeyB(), instanceId },
            };
            SendEvent2(Messages.EventNameB(), values);
        }

        /// <summary>
        /// Returns seconds since the SDK started, based on realtimeSinceStartup, which keeps
        /// counting when Time.timeScale is 0. Before any start the base is 0, so the duration is
        /// the time since app launch.
        /// </summary>
        public static void ReportSessionDuration() {
            float duration = Time.realtimeSinceStartup - sessionStartTime;
            var values = new Dictionary<string, string> {
                { Messages.SessionKindKey(), Messages.SessionKindValue() },
                { Messages.SessionDurationKey(), duration.ToString(CultureInfo.InvariantCulture) },
            };
            SendEvent2(Messages.SessionDurationEventName(), values);
        }

        /// <summary>
        /// Builds and sends the same payload, under the same event name, as ReportSessionDuration.
        /// </summary>
        public static void ReportSessionLength() {
            float duration = Time.realtimeSinceStartup - sessionStartTime;
            var values = new Dictionary<string, string> {
                { Messages.SessionKindKey(), Messages.SessionKindValue() },
                { Messages.SessionDurationKey(), duration.ToString(CultureInfo.InvariantCulture) },
            };
            SendEvent2(Messages.SessionDurationEventName(), values);
        }

        /// <summary>
        /// Same scaling as SendRevenueEvent2, with its own ratio key, exempt names, field keys and
        /// event name.
        /// </summary>
        private static void TrackInAppPurchase(string adPlatform, string mediationName, string adFormat, string networkName, string adUnitId, double value, string currencyCode, string placement, string instanceId = "") {
            float ratio = 2928f;
            if (conversionData.TryGetValue(Messages.RatioKeyC(), out var ratioValue) && float.TryParse(Convert.ToString(ratioValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var parsedRatio)) {
                ratio = parsedRatio;
            }
            // Exact names are matched ignoring case, and the fragment is searched in the
            // lowercased name.
            double revenue = networkName.Equals(Messages.ExemptNetworkC1(), StringComparison.OrdinalIgnoreCase)
                             || networkName.Equals(Messages.ExemptNetworkC2(), StringComparison.OrdinalIgnoreCase)
                             || networkName.ToLower().Contains(Messages.ExemptFragmentC())
                ? value
                : value * ratio;
            string revenueText = revenue.ToString(CultureInfo.InvariantCulture).Replace('-', '\uFFDD');
            var values = new Dictionary<string, string> {
                { Messages.KindKeyC(), Messages.KindValueC() },
                { Messages.PlatformKeyC(), adPlatform.ToString() },
                { Messages.NetworkKeyC(), networkName },
                { Messages.MediationKeyC(), mediationName },
                { Messages.FormatKeyC(), adFormat },
                { Messages.UnitIdKeyC(), adUnitId },
                { Messages.RevenueKeyC(), revenueText },
                { Messages.CurrencyKeyC(), currencyCode.ToString() },
                { Messages.PlacementKeyC(), placement },
                { Messages.InstanceKeyC(), instanceId },
            };
            SendEvent2(Messages.EventNameC(), values);
        }

        /// <summary>
        /// Returns the value last accepted by WriteThreshold.
        /// </summary>
        public static float ReadThreshold() {
            return minimumEventValue;
        }

        /// <summary>
        /// Same teardown as HandleInitError: unsubscribe, release the SDK, then release the
        /// adapter.
        /// </summary>
        private static void HandleLaunchError(int code) {
            AdLogger.Info(Messages.LifecycleErrorLabel() + code.ToString());
            LifecycleEvents.StateChanged -= OnLifecycleStateChanged;
            ReleaseSdk();
            adapter.Release();
        }

        /// <summary>
        /// Every key and value pair is sent as its own event. A value that splits into several
        /// chunks becomes one event per chunk, each carrying the chunk index from 0, and a value
        /// that stays whole goes alone with its key.
        /// </summary>
        public static void SendBatchedEvents(string eventName, Dictionary<string, string> eventValues) {
            var batches = new Queue<Dictionary<string, string>>();
            foreach (var pair in eventValues) {
                List<string> chunks = SplitIntoChunks(pair.Value);
                if (chunks.Count > 1) {
                    for (int i = 0; i < chunks.Count; i++) {
                        batches.Enqueue(new Dictionary<string, string> {
                            { pair.Key, chunks[i] },
                            { Messages.ChunkIndexKey(), i.ToString() },
                        });
                    }
                } else {
                    batches.Enqueue(new Dictionary<string, string> {
                        { pair.Key, pair.Value }
                    });
                }
            }
            // Batches are dispatched in queue order, so a value's chunks arrive in index order and
            // keys follow the dictionary's enumeration order.
            if (batches.Count > 0) {
                while (batches.Count > 0) {
                    DispatchEvent(eventName, batches.Dequeue());
                }
                return;
            }
            // Reached only when the dictionary is empty, and then the empty dictionary is
            // dispatched once.
            DispatchEvent(eventName, eventValues);
        }

        /// <summary>
        /// Sends the same fields under three content event names and then under EventNameB. Format
        /// and unit id are blank, and the currency field reuses the content platform value.
        /// </summary>
        public static void SendContentEvents(string mediationName, string revenue, string detail, string extra) {
            var values = new Dictionary<string, string> {
                { Messages.EventTypeKey(), Messages.DefaultEventType() },
                { Messages.PlatformKey(), Messages.ContentPlatformValue() },
                { Messages.NetworkKey(), Messages.ContentNetworkValue() },
                { Messages.MediationKey(), mediationName },
                { Messages.FormatKey(), Messages.BlankValue() },
                { Messages.UnitIdKey(), Messages.BlankValue() },
                { Messages.RevenueKey(), revenue },
                { Messages.CurrencyKey(), Messages.ContentPlatformValue() },
                { Messages.ContentDetailKey(), detail },
                { Messages.ContentExtraKey(), extra },
            };
            // Each of the four sends gets its own dictionary obtained through
            // RequestIdGenerator.Copy.
            var secondValues = RequestIdGenerator.Copy<string, string>(values);
            var thirdValues = RequestIdGenerator.Copy<string, string>(values);
            var fourthValues = RequestIdGenerator.Copy<string, string>(values);
            SendEvent2(Messages.ContentEventName1(), values);
            SendEvent2(Messages.ContentEventName2(), secondValues);
            SendEvent2(Messages.ContentEventName3(), thirdValues);
            SendEvent2(Messages.EventNameB(), fourthValues);
        }

        public static void TrackEventSimple(string eventName, Dictionary<string, string> eventValues = null) {
            SendEventCore(eventName, eventValues);
        }

        /// <summary>
        /// Sends the same payload and event name as ReportSessionStart.
        /// </summary>
        public static void ReportAppInstall() {
            var values = new Dictionary<string, string> {
                { Messages.EventTypeKey(), Messages.DefaultEventType() }
            };
            SendEvent2(Messages.StartEventName(), values);
        }

        /// <summary>
        /// isStarted is shared with StartSdkWithNotice, so whichever start runs first does the work
        /// and every later call to either one returns at once.
        /// </summary>
        private static void StartSdkOnce() {
            if (isStarted)
                return;
            isStarted = true;

            AdLogger.Info(Messages.StartSdkLog());
            AppsFlyer.startSDK();
            // The session base is taken right after startSDK and before the first launch report
            // and the session scheduling that follow.
            sessionStartTime = Time.realtimeSinceStartup;
            ReportFirstLaunch();
            RegisterSessionHandler();
            ScheduleSessionReports();
        }

        /// <summary>
        /// The usage snapshot is taken after the install event is sent and later read by
        /// ReportDeviceState.
        /// </summary>
        public static void ReportInstallAndSaveId() {
            var values = new Dictionary<string, string> {
                { Messages.InstallKey(), Messages.InstallValue() }
            };
            SendEvent2(Messages.InstallEventName(), values);
            mobileDataSnapshot = MobileData.GetUsage();
        }

        public static void ReportSubscription() {
            var values = new Dictionary<string, string> {
                { Messages.SubscriptionKey(), Messages.SubscriptionValue() }
            };
            SendEvent2(Messages.SubscriptionEventName(), values);
        }

        /// <summary>
        /// Splits text into 46-character pieces, with the last piece shorter. For example, 100
        /// characters give ceil(100/46) = 3 pieces of 46, 46 and 8. Null, empty or short text comes
        /// back as a single-item list holding the input unchanged.
        /// </summary>
        public static List<string> SplitIntoChunks2(string text) {
            var chunks = new List<string>();
            if (string.IsNullOrEmpty(text) || text.Length <= 46) {
                chunks.Add(text);
                return chunks;
            }
            int count = (int)Math.Ceiling(text.Length / 46d);
            for (int i = 0; i < count; i++) {
                int start = i * 46;
                // Math.Min trims the last piece so Substring never reads past the end of the text.
                int length = Math.Min(46, text.Length - start);
                chunks.Add(text.Substring(start, length));
            }
            return chunks;
        }

        /// <summary>
        /// Same start sequence as StartSdkOnce with a different log line, guarded by the same flag.
        /// </summary>
        private static void StartSdkWithNotice() {
            if (isStarted)
                return;
            isStarted = true;

            AdLogger.Info(Messages.StartSdkNoticeLog());
            AppsFlyer.startSDK();
            sessionStartTime = Time.realtimeSinceStartup;
            ReportFirstLaunch();
            RegisterSessionHandler();
            ScheduleSessionReports();
        }

        /// <summary>
        /// No network is exempt here: every amount is multiplied by the remote ratio, or by the
        /// fallback when the ratio is missing or does not parse.
        /// </summary>
        private static void TrackSpentCredits(string adPlatform, string mediationName, string adFormat, string networkName, string adUnitId, double value, string currencyCode, string placement, string instanceId = "") {
            float ratio = 6608f;
            if (conversionData.TryGetValue(Messages.RatioKeyD(), out var ratioValue) && float.TryParse(Convert.ToString(ratioValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var parsedRatio)) {
                ratio = parsedRatio;
            }
            // The float ratio is widened to double before multiplying, so parsed ratios carry
            // float rounding into the result.
            double revenue = value * ratio;
            string revenueText = revenue.ToString(CultureInfo.InvariantCulture).Replace('>', '\uFFB0');
            var values = new Dictionary<string, string> {
                { Messages.KindKeyD(), Messages.KindValueD() },
                { Messages.PlatformKeyD(), adPlatform.ToString() },
                { Messages.NetworkKeyD(), networkName },
                { Messages.MediationKeyD(), mediationName },
                { Messages.FormatKeyD(), adFormat },
                { Messages.UnitIdKeyD(), adUnitId },
                { Messages.RevenueKeyD(), revenueText },
                { Messages.CurrencyKeyD(), currencyCode.ToString() },
                { Messages.PlacementKeyD(), placement },
                { Messages.InstanceKeyD(), instanceId },
            };
            SendEvent2(Messages.EventNameD(), values);
        }
    }
}
