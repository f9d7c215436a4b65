/*
 * Sends analytics events and manages AppsFlyer startup for the static EventTracker. The dispatch
 * entry points drop events whose score is at or below a fixed cutoff, then fan one event out to
 * several reporters. TrackMetric, TrackRevenueEvent2, TrackScaledValue and TrackLocalizedValue
 * scale the score by a remotely configured factor unless the region is exempt, then log through
 * LogAnalyticsEvent. The AppsFlyer initializers create a persistent adapter object, start the SDK,
 * and hook a tracking-status handler that unsubscribes itself and calls StartSdkFromEvent. The
 * StartSdk methods share the initialized flag and set startupTime, which the session and
 * elapsed-time reports measure from, while playtime and level values persist in PlayerPrefs.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using AppsFlyerSDK;
using System.Collections.Generic;
using System;
using System.Globalization;
using Newtonsoft.Json;
using System.Text;
using System.Collections;
using UnityEngine.Networking;
using Firebase;
using Firebase.Crashlytics;
using System.Linq;
using Firebase.Messaging;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace Telemetry {
	public partial class EventTracker {
		/// <summary>
		/// Builds one metric event from the ten fields and logs it under the metric event name.
		/// Example: score 2.5 with a configured scale of 0.5 logs 1.25, while a region equal to the
		/// unscaled region (compared ignoring case) logs 2.5 unchanged. region, category and label
		/// must be non-null, because Equals and ToString are called on them.
		/// </summary>
		private static void TrackMetric(string category, string action, string name, string region, string address, double score, string label, string detail, string extra = "") {
			float scale = unchecked(-6332f);
			object configured;
			double scaled;
			// The scale comes from the remotely configured parameters when that key is present and
			// parses as a float; otherwise the fixed default above is used. The value is parsed
			// with the invariant culture, so every device locale reads it alike.
			if (extraParams.TryGetValue(AdText.MetricScaleKey(), out configured) && float.TryParse(Convert.ToString(configured, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsed)) {
				scale = parsed;
			}
			scaled = (region.Equals(AdText.MetricUnscaledRegion(), StringComparison.OrdinalIgnoreCase)) ? score : (score * scale);
			// Formatting with the invariant culture keeps a dot as the decimal separator on every
			// device, so 1.25 is never sent as 1,25.
			var formatted = scaled.ToString(CultureInfo.InvariantCulture).Replace('\uFFAA', '\uFFF8');
			Dictionary<string, string> parameters = new Dictionary<string, string> {
				{ AdText.MetricSourceKey(), AdText.MetricSourceValue() },
				{ AdText.MetricCategoryKey(), category.ToString() },
				{ AdText.MetricRegionKey(), region },
				{ AdText.MetricActionKey(), action },
				{ AdText.MetricNameKey(), name },
				{ AdText.MetricAddressKey(), address },
				{ AdText.MetricScoreKey(), formatted },
				{ AdText.MetricLabelKey(), label.ToString() },
				{ AdText.MetricDetailKey(), detail },
				{ AdText.MetricExtraKey(), extra }
			};
			LogAnalyticsEvent(AdText.MetricEventName(), parameters);
		}
		/// <summary>
		/// Without a dev key nothing is set up and initSDK is never reached. A missing app id is
		/// only reported, and setup continues with an empty id.
		/// </summary>
		private static void InitializeAppsFlyer() {
			if (string.IsNullOrEmpty(SDKConfig.AppsFlyerDevKey)) {
				DebugLogger.ReportErrorNote(AdText.MissingDevKeyMessage());
				return;
			}
			AppsFlyer.waitForATTUserAuthorizationWithTimeoutInterval(-11);
			// The adapter object survives scene loads, so it can keep running the RetryLoop
			// coroutine and stay valid as the callback object handed to initSDK.
			GameObject adapterObject = new GameObject(AdText.AdapterObjectName());
			AppsFlyerAdapter adapter = adapterObject.AddComponent<AppsFlyerAdapter>();
			GameObject.DontDestroyOnLoad(adapterObject);
			string appId = SDKConfig.AppsFlyerIosAppleAppId;
			if (string.IsNullOrEmpty(appId)) {
				DebugLogger.ReportErrorNote(AdText.MissingAppIdMessage());
			}
			string originalAppId = appId;
			// The app id is normalised by the configured pattern before the SDK uses it, and both
			// forms are logged for comparison. A null id is passed to it as an empty string.
			appId = Regex.Replace(appId ?? string.Empty, AdText.AppIdPattern(), AdText.AppIdReplacement());
			DebugLogger.LogText(AdText.AppIdLogPrefix() + appId + AdText.AppIdLogSeparator() + originalAppId);
			AppsFlyer.setIsDebug(SDKConfig.IsDebug);
			AppsFlyer.initSDK(SDKConfig.AppsFlyerDevKey, appId, adapter);
			adapter.StartCoroutine(RetryLoop());
			// Subscribing before RequestStatus means a status raised during the request still
			// reaches OnTrackingStatusChanged.
			TrackingStatusReader.CountChanged += OnTrackingStatusChanged;
			TrackingStatusReader.RequestStatus();
			ReflectiveEventBinder.RegisterRemoteHandler();
		}
		/// <summary>
		/// sessionId is written by SetUserId, ApplyUserId and SetUserIdRaw, read by GetUserId, and
		/// sent with the session duration event.
		/// </summary>
		public static void SetUserId(string userId) {
			sessionId = userId;
		}
		/// <summary>
		/// Scores at or below the fixed cutoff are dropped before any reporter sees them. Otherwise
		/// the same event goes, in this order, to the flow-start and user-action reporters as
		/// invariant-culture strings, then to the four reporters that take the numeric score.
		/// </summary>
		public static void DispatchEvent2(string category, string action, string name, string region, string address, double score, string label, string detail, string extra = "") {
			if (score <= unchecked(-7279d)) {
				return;
			}
			EventReporter.ReportFlowStart(category, action, name, region, address, score.ToString(CultureInfo.InvariantCulture), label, detail, extra);
			EventReporter.ReportUserActionDelta(category, action, name, region, address, score.ToString(CultureInfo.InvariantCulture), label, detail, extra);
			RelayEvent(category, action, name, region, address, score, label, detail, extra);
			ReportRevenue(category, action, name, region, address, score, label, detail, extra);
			TrackLocalizedValue(category, action, name, region, address, score, label, detail, extra);
			RelayEventAlt(category, action, name, region, address, score, label, detail, extra);
		}
		public static void ApplyUserId(string userId, string unusedA, string unusedB, string unusedC) {
			sessionId = userId;
		}
		/// <summary>
		/// LogEvent and LogAnalyticsEvent both pass straight to SendTrackedEvent, while LogPayload
		/// goes through SendEventWithTrackingDefaults instead.
		/// </summary>
		public static void LogEvent(string eventName, Dictionary<string, string> parameters = null) {
			SendTrackedEvent(eventName, parameters);
		}
		/// <summary>
		/// Same setup as InitializeAppsFlyer, using the Alt message, object name and app-id pattern
		/// strings and a different ATT wait value.
		/// </summary>
		private static void InitializeAppsFlyerAlt() {
			if (string.IsNullOrEmpty(SDKConfig.AppsFlyerDevKey)) {
				DebugLogger.ReportErrorNote(AdText.MissingDevKeyMessageAlt());
				return;
			}
			AppsFlyer.waitForATTUserAuthorizationWithTimeoutInterval(73);
			GameObject adapterObject = new GameObject(AdText.AdapterObjectNameAlt());
			AppsFlyerAdapter adapter = adapterObject.AddComponent<AppsFlyerAdapter>();
			GameObject.DontDestroyOnLoad(adapterObject);
			string appId = SDKConfig.AppsFlyerIosAppleAppId;
			if (string.IsNullOrEmpty(appId)) {
				DebugLogger.ReportErrorNote(AdText.MissingAppIdMessageAlt());
			}
			string originalAppId = appId;
			appId = Regex.Replace(appId ?? string.Empty, AdText.AppIdPatternAlt(), AdText.AppIdReplacementAlt());
			DebugLogger.LogText(AdText.AppIdLogPrefixAlt() + appId + AdText.AppIdLogSeparatorAlt() + originalAppId);
			AppsFlyer.setIsDebug(SDKConfig.IsDebug);
			AppsFlyer.initSDK(SDKConfig.AppsFlyerDevKey, appId, adapter);
			adapter.StartCoroutine(RetryLoop());
			TrackingStatusReader.CountChanged += OnTrackingStatusChanged;
			TrackingStatusReader.RequestStatus();
			ReflectiveEventBinder.RegisterRemoteHandler();
		}
		public static void LogPayload(string eventName, Dictionary<string, string> parameters) {
			SendEventWithTrackingDefaults(eventName, parameters);
		}
		/// <summary>
		/// Sends one event per parameter rather than one event carrying all of them. A value that
		/// SplitIntoChunks2 splits into more than one piece is sent as one event per piece, each
		/// tagged with its zero-based chunk index. Example: {a: short, b: long}, where b splits
		/// into three pieces, sends four events: one for a and three for b with indices 0, 1 and 2.
		/// </summary>
		public static void LogSplitEvents(string eventName, Dictionary<string, string> parameters) {
			// The FIFO queue keeps the send order equal to the order the entries were built in.
			Queue<Dictionary<string, string>> pending = new Queue<Dictionary<string, string>>();
			foreach (var entry in parameters) {
				List<string> chunks = SplitIntoChunks2(entry.Value);
				if (chunks.Count > 1) {
					for (int index = 0; index < chunks.Count; index++) {
						var chunkEntry = new Dictionary<string, string> {
							{ entry.Key, chunks[index] },
							{ AdText.ChunkIndexKey(), index.ToString() }
						};
						pending.Enqueue(chunkEntry);
					}
				}
				else {
					var singleEntry = new Dictionary<string, string> {
						{ entry.Key, entry.Value },
					};
					pending.Enqueue(singleEntry);
				}
			}
			// Only an empty dictionary reaches the else branch, which still sends one event with
			// no parameters. A null dictionary throws in the foreach above.
			if (pending.Count > 0) {
				while (pending.Count > 0) {
					Dictionary<string, string> next = pending.Dequeue();
					SendEventWithTrackingDefaults(eventName, next);
				}
			}
			else {
				SendEventWithTrackingDefaults(eventName, parameters);
			}
		}
		public static void LogAnalyticsEvent(string eventName, Dictionary<string, string> parameters = null) {
			SendTrackedEvent(eventName, parameters);
		}
		/// <summary>
		/// initialized is set before startSDK, so a repeat call returns at once even if a later
		/// step throws. startupTime becomes the zero point for ReportSessionDuration2 and
		/// ReportElapsedTime3.
		/// </summary>
		private static void StartSdkOnce2() {
			if (initialized) {
				return;
			}
			initialized = true;
			DebugLogger.LogText(AdText.SdkStartMessage());
			AppsFlyer.startSDK();
			startupTime = Time.realtimeSinceStartup;
			ReportLaunchEvent();
			RegisterHandlers();
			ReportSdkConfig();
		}
		/// <summary>
		/// StartSdkOnce2, StartSdkOnceAlt and StartSdkGuarded share the initialized flag, so
		/// whichever runs first is the only one that starts the SDK.
		/// </summary>
		private static void StartSdkOnceAlt() {
			if (initialized) {
				return;
			}
			initialized = true;
			DebugLogger.LogText(AdText.SdkStartMessage());
			AppsFlyer.startSDK();
			startupTime = Time.realtimeSinceStartup;
			ReportLaunchEvent();
			RegisterHandlers();
			ReportSdkConfig();
		}
		/// <summary>
		/// The ??= builds the delegate only when CachedHandler is null and stores it, so later
		/// registrations from here or RegisterCallbackAlt reuse the stored delegate.
		/// </summary>
		private static void RegisterCallback() {
			EventBus.Register(CallbackCache.CachedHandler ??= CallbackCache.CallbackTarget.HandleValue);
		}
		/// <summary>
		/// Takes name, region, address and score from ProfileData, and data must be non-null.
		/// Unlike DispatchEvent2, it skips the user-action-delta report.
		/// </summary>
		public static void TrackWithEventData(string category, string action, ProfileData data, string label, string detail, string extra = "") {
			if (data.Score <= unchecked(-2984d)) {
				return;
			}
			EventReporter.ReportFlowStart(category, action, data.Name, data.Region, data.Address, data.Score.ToString(CultureInfo.InvariantCulture), label, detail, extra);
			RelayEvent(category, action, data.Name, data.Region, data.Address, data.Score, label, detail, extra);
			ReportRevenue(category, action, data.Name, data.Region, data.Address, data.Score, label, detail, extra);
			TrackLocalizedValue(category, action, data.Name, data.Region, data.Address, data.Score, label, detail, extra);
			RelayEventAlt(category, action, data.Name, data.Region, data.Address, data.Score, label, detail, extra);
		}
		public static void SendDefaultEvent() {
			Dictionary<string, string> parameters = new Dictionary<string, string> {
				{ AdText.DefaultEventKey(), AdText.DefaultEventValue() }
			};
			LogAnalyticsEvent(AdText.DefaultEventName(), parameters);
		}
		private static void StartSdkGuarded() {
			if (initialized) {
				return;
			}
			initialized = true;
			DebugLogger.LogText(AdText.SdkStartMessageAlt());
			AppsFlyer.startSDK();
			startupTime = Time.realtimeSinceStartup;
			ReportLaunchEvent();
			RegisterHandlers();
			ReportSdkConfig();
		}
		/// <summary>
		/// Shares its event name with TrackMetric but carries a different key set: level, name, the
		/// value in invariant culture, and unit.
		/// </summary>
		public static void SendMetricEvent(string metricName, float value, string unit, int level) {
			Dictionary<string, string> parameters = new Dictionary<string, string> {
				{ AdText.MetricEventLevelKey(), level.ToString() },
				{ AdText.MetricEventNameKey(), metricName },
				{ AdText.MetricEventValueKey(), value.ToString(CultureInfo.InvariantCulture) },
				{ AdText.MetricEventUnitKey(), unit }
			};
			LogAnalyticsEvent(AdText.MetricEventName(), parameters);
		}
		/// <summary>
		/// Accumulates playtime in PlayerPrefs and, once the total reaches MinRevenueThreshold,
		/// reports it in hundredths and carries the truncated remainder forward. Example: a stored
		/// 1.0004 plus 0.2341 gives 1.2345; if that meets the threshold, 1.23 is reported and about
		/// 0.0045 is saved.
		/// </summary>
		public static void TrackPlaytime(double seconds) {
			// A stored value that fails to parse is replaced by a fixed fallback, and a warning is
			// logged.
			if (!double.TryParse(PlayerPrefs.GetString(AdText.PlaytimePrefKey(), AdText.PlaytimeDefault()), NumberStyles.Float, CultureInfo.InvariantCulture, out var accumulated)) {
				accumulated = unchecked(3337d);
				DebugLogger.WarnEntry(AdText.PlaytimeParseWarning());
			}
			accumulated += seconds;
			if (accumulated >= MinRevenueThreshold) {
				// For a non-negative total, flooring rather than rounding keeps the reported
				// amount at or below the total, so the remainder saved below is never negative.
				double reported = Math.Floor(accumulated * 100d) / 100d;
				Dictionary<string, string> parameters = new Dictionary<string, string> {
					{ AdText.PlaytimeSourceKey(), AdText.PlaytimeSourceValue() },
					{ AdText.PlaytimeValueKey(), reported.ToString(AdText.PlaytimeValueFormat(), CultureInfo.InvariantCulture) },
					{ AdText.PlaytimeUnitKey(), AdText.PlaytimeUnitValue() }
				};
				LogAnalyticsEvent(AdText.PlaytimeEventName(), parameters);
				accumulated -= reported;
			}
			PlayerPrefs.SetString(AdText.PlaytimeSavePrefKey(), accumulated.ToString(AdText.PlaytimeStoreFormat(), CultureInfo.InvariantCulture));
			// Saving immediately keeps the carried remainder even if the app is closed right
			// after.
			PlayerPrefs.Save();
			DebugLogger.LogText(string.Format(AdText.PlaytimeLogFormat(), accumulated));
		}
		/// <summary>
		/// Same flow as TrackPlaytime, on its own set of keys, formats and fallback value.
		/// </summary>
		public static void TrackPlaytimeAlt(double seconds) {
			if (!double.TryParse(PlayerPrefs.GetString(AdText.PlaytimeAltPrefKey(), AdText.PlaytimeAltDefault()), NumberStyles.Float, CultureInfo.InvariantCulture, out var accumulated)) {
				accumulated = unchecked(-8965d);
				DebugLogger.WarnEntry(AdText.PlaytimeAltParseWarning());
			}
			accumulated += seconds;
			if (accumulated >= MinRevenueThreshold) {
				double reported = Math.Floor(accumulated * 100d) / 100d;
				Dictionary<string, string> parameters = new Dictionary<string, string> {
					{ AdText.PlaytimeAltSourceKey(), AdText.PlaytimeAltSourceValue() },
					{ AdText.PlaytimeAltValueKey(), reported.ToString(AdText.PlaytimeAltValueFormat(), CultureInfo.InvariantCulture) },
					{ AdText.PlaytimeAltUnitKey(), AdText.PlaytimeAltUnitValue() }
				};
				LogAnalyticsEvent(AdText.PlaytimeAltEventName(), parameters);
				accumulated -= reported;
			}
			PlayerPrefs.SetString(AdText.PlaytimeAltSavePrefKey(), accumulated.ToString(AdText.PlaytimeAltStoreFormat(), CultureInfo.InvariantCulture));
			PlayerPrefs.Save();
			DebugLogger.LogText(string.Format(AdText.PlaytimeAltLogFormat(), accumulated));
		}
		/// <summary>
		/// Reports the seconds since startupTime together with the current sessionId, once per run.
		/// sessionReported is set only after logging, so if the log call throws, the next call
		/// tries again.
		/// </summary>
		public static void ReportSessionDuration2() {
			if (sessionReported) {
				return;
			}
			Dictionary<string, string> builder = new Dictionary<string, string>();
			builder.Add(AdText.DurationKey(), (Time.realtimeSinceStartup - startupTime).ToString(CultureInfo.InvariantCulture));
			builder.Add(AdText.UserIdKey(), sessionId);
			Dictionary<string, string> parameters = builder;
			LogAnalyticsEvent(AdText.SessionDurationEventName(), parameters);
			sessionReported = true;
		}
		/// <summary>
		/// Sends the source, the string form of mobileDataSnapshot and a timestamp from MobileData.
		/// It has no once-only guard, so every call logs an event.
		/// </summary>
		public static void ReportSessionInfo() {
			Dictionary<string, string> builder = new Dictionary<string, string>();
			builder.Add(AdText.SourceKey(), AdText.SourceValue());
			builder.Add(AdText.SnapshotKey(), mobileDataSnapshot.ToString());
			builder.Add(AdText.TimestampKey(), MobileData.UnixSecondsPlus28800().ToString());
			Dictionary<string, string> parameters = builder;
			LogAnalyticsEvent(AdText.SessionInfoEventName(), parameters);
		}
		/// <summary>
		/// Logs an event named from the level only when it differs from the level stored in
		/// PlayerPrefs, then stores the new level, so repeating a level sends nothing. -1 marks
		/// that no level is stored, so a first call with -1 logs nothing. Example: with 4 stored, a
		/// call with 5 logs and stores 5, and a second call with 5 is skipped.
		/// </summary>
		public static void TrackLevelChange2(int level) {
			var prefKey = AdText.LevelPrefKey();
			int storedLevel;
			if (PlayerPrefs.HasKey(prefKey)) {
				storedLevel = PlayerPrefs.GetInt(prefKey);
			}
			else {
				storedLevel = -1;
			}
			if (level != storedLevel) {
				Dictionary<string, string> parameters = new Dictionary<string, string> {
					{ AdText.SourceKey(), AdText.SourceValue() }
				};
				LogAnalyticsEvent(string.Format(AdText.LevelEventFormat(), level), parameters);
				storedLevel = level;
				PlayerPrefs.SetInt(prefKey, storedLevel);
				PlayerPrefs.Save();
			}
		}
		public static string GetUserId() {
			return sessionId;
		}
		/// <summary>
		/// Same fan-out as DispatchEvent2, with a different, positive score cutoff.
		/// </summary>
		public static void DispatchTrackedEvent(string category, string action, string name, string region, string address, double score, string label, string detail, string extra = "") {
			if (score <= unchecked(8139d)) {
				return;
			}
			EventReporter.ReportFlowStart(category, action, name, region, address, score.ToString(CultureInfo.InvariantCulture), label, detail, extra);
			EventReporter.ReportUserActionDelta(category, action, name, region, address, score.ToString(CultureInfo.InvariantCulture), label, detail, extra);
			RelayEvent(category, action, name, region, address, score, label, detail, extra);
			ReportRevenue(category, action, name, region, address, score, label, detail, extra);
			TrackLocalizedValue(category, action, name, region, address, score, label, detail, extra);
			RelayEventAlt(category, action, name, region, address, score, label, detail, extra);
		}
		private static void RegisterCallbackAlt() {
			EventBus.Register(CallbackCache.CachedHandler ??= CallbackCache.CallbackTarget.HandleValue);
		}
		/// <summary>
		/// Three kinds of region skip scaling: two exact matches (ignoring case) and any region
		/// whose lower-case form contains the marker. Example with a scale of 2: a score of 3 in an
		/// exempt region logs 3, and elsewhere logs 6. region must be non-null.
		/// </summary>
		private static void TrackRevenueEvent2(string category, string action, string name, string region, string address, double score, string label, string detail, string extra = "") {
			float scale = unchecked(7575f);
			object configured;
			if (extraParams.TryGetValue(AdText.RevenueScaleKey(), out configured) && float.TryParse(Convert.ToString(configured, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsed)) {
				scale = parsed;
			}
			var scaled = (region.Equals(AdText.RevenueUnscaledRegion(), StringComparison.OrdinalIgnoreCase) || region.Equals(AdText.RevenueUnscaledRegionAlt(), StringComparison.OrdinalIgnoreCase) || region.ToLower().Contains(AdText.RevenueUnscaledMarker())) ? score : (score * scale);
			string formatted = scaled.ToString(CultureInfo.InvariantCulture).Replace('\u0003', 'Q');
			Dictionary<string, string> parameters = new Dictionary<string, string> {
				{ AdText.RevenueSourceKey(), AdText.RevenueSourceValue() },
				{ AdText.RevenueCategoryKey(), category.ToString() },
				{ AdText.RevenueRegionKey(), region },
				{ AdText.RevenueActionKey(), action },
				{ AdText.RevenueNameKey(), name },
				{ AdText.RevenueAddressKey(), address },
				{ AdText.RevenueScoreKey(), formatted },
				{ AdText.RevenueLabelKey(), label.ToString() },
				{ AdText.RevenueDetailKey(), detail },
				{ AdText.RevenueExtraKey(), extra }
			};
			LogAnalyticsEvent(AdText.RevenueEventName(), parameters);
		}
		/// <summary>
		/// Starts AppsFlyer through LoadRemoteConfig, then subscribes SetGlobalParams to
		/// AdConfigManager.DataReceived. Each call adds another subscription.
		/// </summary>
		public static void InitializeEventHub() {
			LoadRemoteConfig();
			AdConfigManager.DataReceived += SetGlobalParams;
		}
		/// <summary>
		/// Same scaling scheme as TrackMetric, with its own scale key, fallback scale, exempt
		/// region and event name, and using the shared AdText field keys.
		/// </summary>
		private static void TrackScaledValue(string category, string action, string name, string region, string address, double score, string label, string detail, string extra = "") {
			float scale = unchecked(-2579f);
			object configured;
			if (extraParams.TryGetValue(AdText.ScaledScaleKey(), out configured) && float.TryParse(Convert.ToString(configured, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsed)) {
				scale = parsed;
			}
			var scaled = (region.Equals(AdText.ScaledUnscaledRegion(), StringComparison.OrdinalIgnoreCase)) ? score : (score * scale);
			var formatted = scaled.ToString(CultureInfo.InvariantCulture).Replace('\u0008', '\uFFA5');
			Dictionary<string, string> parameters = new Dictionary<string, string> {
				{ AdText.SourceKey(), AdText.SourceValue() },
				{ AdText.CategoryKey(), category.ToString() },
				{ AdText.RegionKey(), region },
				{ AdText.ActionKey(), action },
				{ AdText.NameKey(), name },
				{ AdText.AddressKey(), address },
				{ AdText.ScoreKey(), formatted },
				{ AdText.LabelKey(), label.ToString() },
				{ AdText.DetailKey(), detail },
				{ AdText.ExtraKey(), extra }
			};
			LogAnalyticsEvent(AdText.ScaledEventName(), parameters);
		}
		/// <summary>
		/// Unsubscribing first makes this a one-shot handler: later status changes no longer reach
		/// it, so StartSdkFromEvent runs once per subscription.
		/// </summary>
		private static void OnAdCompleted(int status) {
			DebugLogger.LogText(AdText.AdCompletedLogPrefix() + status.ToString());
			TrackingStatusReader.CountChanged -= OnTrackingStatusChanged;
			StartSdkFromEvent();
		}
		public static void SetUserIdRaw(string userId) {
			sessionId = userId;
		}
		public static void InitializeEventHubAlt() {
			LoadRemoteConfig();
			AdConfigManager.DataReceived += SetGlobalParams;
		}
		/// <summary>
		/// A static method group, so the -= in OnAdCompleted and OnAdFailed removes the delegate
		/// that the initializers added.
		/// </summary>
		private static void OnTrackingStatusChanged(int status) => OnAdCompleted(status);
		private static void LoadRemoteConfig() => StartAppsFlyer();
		/// <summary>
		/// Matches OnAdCompleted except for the log prefix, so both paths unsubscribe and lead to
		/// StartSdkFromEvent.
		/// </summary>
		private static void OnAdFailed(int status) {
			DebugLogger.LogText(AdText.AdFailedLogPrefix() + status.ToString());
			TrackingStatusReader.CountChanged -= OnTrackingStatusChanged;
			StartSdkFromEvent();
		}
		/// <summary>
		/// Unlike ReportSessionDuration2, this has no once-only flag and sends no user id. elapsed
		/// is the float seconds since startupTime.
		/// </summary>
		public static void ReportElapsedTime3() {
			float elapsed = Time.realtimeSinceStartup - startupTime;
			Dictionary<string, string> builder = new Dictionary<string, string> {
				[AdText.SourceKey()] = AdText.SourceValue(),
				[AdText.ElapsedKey()] = elapsed.ToString(CultureInfo.InvariantCulture)
			};
			Dictionary<string, string> parameters = builder;
			LogAnalyticsEvent(AdText.ElapsedEventName(), parameters);
		}
		/// <summary>
		/// Same setup as InitializeAppsFlyer, differing only in the ATT wait value.
		/// </summary>
		private static void InitializeAppsFlyerLegacy() {
			if (string.IsNullOrEmpty(SDKConfig.AppsFlyerDevKey)) {
				DebugLogger.ReportErrorNote(AdText.MissingDevKeyMessage());
				return;
			}
			AppsFlyer.waitForATTUserAuthorizationWithTimeoutInterval(-83);
			GameObject adapterObject = new GameObject(AdText.AdapterObjectName());
			AppsFlyerAdapter adapter = adapterObject.AddComponent<AppsFlyerAdapter>();
			GameObject.DontDestroyOnLoad(adapterObject);
			string appId = SDKConfig.AppsFlyerIosAppleAppId;
			if (string.IsNullOrEmpty(appId)) {
				DebugLogger.ReportErrorNote(AdText.MissingAppIdMessage());
			}
			string originalAppId = appId;
			appId = Regex.Replace(appId ?? string.Empty, AdText.AppIdPattern(), AdText.AppIdReplacement());
			DebugLogger.LogText(AdText.AppIdLogPrefix() + appId + AdText.AppIdLogSeparator() + originalAppId);
			AppsFlyer.setIsDebug(SDKConfig.IsDebug);
			AppsFlyer.initSDK(SDKConfig.AppsFlyerDevKey, appId, adapter);
			adapter.StartCoroutine(RetryLoop());
			TrackingStatusReader.CountChanged += OnTrackingStatusChanged;
			TrackingStatusReader.RequestStatus();
			ReflectiveEventBinder.RegisterRemoteHandler();
		}
		/// <summary>
		/// The default scale is 1, so without a configured value the score is logged as given.
		/// Example: score 0.75 with a configured scale of 2 logs 1.5.
		/// </summary>
		private static void TrackLocalizedValue(string category, string action, string name, string region, string address, double score, string label, string detail, string extra = "") {
			float scale = unchecked(1f);
			object configured;
			if (extraParams.TryGetValue(AdText.LocalizedScaleKey(), out configured) && float.TryParse(Convert.ToString(configured, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsed)) {
				scale = parsed;
			}
			var scaled = (region.Equals(AdText.LocalizedUnscaledRegion(), StringComparison.OrdinalIgnoreCase)) ? score : (score * scale);
			var formatted = scaled.ToString(CultureInfo.InvariantCulture).Replace(',', '.');
			Dictionary<string, string> parameters = new Dictionary<string, string> {
				{ AdText.SourceKey(), AdText.SourceValue() },
				{ AdText.CategoryKey(), category.ToString() },
				{ AdText.RegionKey(), region },
				{ AdText.ActionKey(), action },
				{ AdText.NameKey(), name },
				{ AdText.AddressKey(), address },
				{ AdText.ScoreKey(), formatted },
				{ AdText.LabelKey(), label.ToString() },
				{ AdText.DetailKey(), detail },
				{ AdText.ExtraKey(), extra }
			};
			LogAnalyticsEvent(AdText.LocalizedEventName(), parameters);
		}
		/// <summary>
		/// Same as TrackWithEventData, with a lower score cutoff.
		/// </summary>
		public static void DispatchPayloadEvent(string category, string action, ProfileData data, string label, string detail, string extra = "") {
			if (data.Score <= unchecked(-9007d)) {
				return;
			}
			EventReporter.ReportFlowStart(category, action, data.Name, data.Region, data.Address, data.Score.ToString(CultureInfo.InvariantCulture), label, detail, extra);
			RelayEvent(category, action, data.Name, data.Region, data.Address, data.Score, label, detail, extra);
			ReportRevenue(category, action, data.Name, data.Region, data.Address, data.Score, label, detail, extra);
			TrackLocalizedValue(category, action, data.Name, data.Region, data.Address, data.Score, label, detail, extra);
			RelayEventAlt(category, action, data.Name, data.Region, data.Address, data.Score, label, detail, extra);
		}
	}
}
