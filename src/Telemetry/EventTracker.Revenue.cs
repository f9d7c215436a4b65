/*
 * Turns ad revenue, purchases, session starts, value changes and launch-type signals into
 * string-keyed parameter maps, and passes most of them to LogAnalyticsEvent. The public Track*
 * entry points apply a threshold, then fan one amount out to EventReporter and to several senders,
 * each with its own rate key from extraParams and its own base-currency rule. Shared static state
 * ties the methods together. extraParams holds the rates, set by SetConfig2 or ApplyConfig.
 * initialized and startupTime are set once by the start methods, and sessionId with
 * sessionReported drive the one-shot session event. Assign the config before any revenue send and
 * start the SDK before any session event, so that rates resolve and elapsed time is measured from
 * the SDK start.
 */
using AppsFlyerSDK;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Telemetry
{
    public partial class EventTracker
    {
        /// <summary>
        /// Applies the RevenueRateKey multiplier to every currency, with no base-currency
        /// exemption, unlike SendScaledEvent and the other rate senders. When the key is missing,
        /// holds null (Convert.ToString gives an empty string) or does not parse, the rate stays 1
        /// and revenue passes through unchanged. Needs extraParams assigned and source and
        /// placement non-null, since TryGetValue and ToString are called on them.
        /// </summary>
        static void SendRevenueEvent(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "")
        {
            float num = 1f;
            // The configured value is read with the invariant culture, so it parses the same on
            // every device locale.
            if (extraParams.TryGetValue(AdText.RevenueRateKey(), out var value) && float.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var result))
            {
                num = result;
            }

            // The float rate is widened to double before multiplying, so a configured 0.1 is
            // really about 0.1000000015. Revenue 2 then prints with those extra digits, roughly
            // 0.2000000030, rather than 0.2.
            var num2 = revenue * (double)num;
            string value2 = num2.ToString(CultureInfo.InvariantCulture).Replace(',', '.');
            // The collection initializer calls Add for each pair, so every AdText key getter here
            // must return a distinct, non-null key, or building the map throws before anything is
            // logged.
            Dictionary<string, string> value3 = new Dictionary<string, string>
            {
                { AdText.PlatformKey(), AdText.PlatformValue() },
                { AdText.SourceKey(), source.ToString() },
                { AdText.CurrencyKey(), currency },
                { AdText.UnitIdKey(), unitId },
                { AdText.UnitNameKey(), unitName },
                { AdText.FormatKey(), format },
                { AdText.RevenueKey(), value2 },
                { AdText.LabelKey(), placement.ToString() },
                { AdText.PrecisionKey(), precision },
                { AdText.ExtraKey(), extra }
            };

            LogAnalyticsEvent(AdText.RevenueEventName(), value3);
        }

        /// <summary>
        /// Replaces the id that the session-start reporters send. It does not reset
        /// sessionReported, so once a session event has gone out, a new id is not reported by those
        /// methods.
        /// </summary>
        public static void SetSessionId4(string id, string source, string channel, string extra)
        {
            sessionId = id;
        }

        /// <summary>
        /// Starts the SDK once the tracking status reader raises its change event, logging the
        /// received value first.
        /// </summary>
        static void OnSignalReceived(int signal)
        {
            DebugLogger.LogText(AdText.SignalReceivedMessage() + signal);
            // Unsubscribes before starting, so later raises of CountChanged no longer reach this
            // handler and cannot trigger StartSdkFromEvent again.
            TrackingStatusReader.CountChanged -= OnSignalReceived;

            StartSdkFromEvent();
        }

        /// <summary>
        /// Plain static accessor over appKey, with no validation on set.
        /// </summary>
        public static string SavedValue
        {
            get { return appKey; }
            set { appKey = value; }
        }

        /// <summary>
        /// Prepares the SDK, then subscribes SetGlobalParams to config data. Each call adds another
        /// subscription, so calling this, or StartTracking4 (same body), twice makes
        /// SetGlobalParams run twice per DataReceived.
        /// </summary>
        public static void InitializeTracking()
        {
            PrepareSdk();
            AdConfigManager.DataReceived += SetGlobalParams;
        }

        /// <summary>
        /// Reports a purchase from a profile. Name, Region and Address fill the unitName, currency
        /// and format slots by position, and Score is the revenue amount.
        /// </summary>
        public static void TrackPurchase2(string source, string unitId, ProfileData profile, string placement, string precision, string extra = "")
        {
            // Scores of 2951 or less send nothing to any channel.
            if (profile.Score <= 2951)
            {
                return;
            }

            // EventReporter gets the score as an invariant-culture string first, then the four
            // typed senders get it as a number, in this fixed order.
            EventReporter.ReportFlowStart(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score.ToString(CultureInfo.InvariantCulture), placement, precision, extra);
            SendRevenueEvent(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, placement, precision, extra);
            ReportRevenue(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, placement, precision, extra);
            TrackLocalizedValue(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, placement, precision, extra);
            SendScaledEvent(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, placement, precision, extra);
        }

        /// <summary>
        /// Sends the session-start event at most once per run, because every session reporter
        /// shares the sessionReported flag.
        /// </summary>
        public static void ReportSessionStart3()
        {
            if (sessionReported)
            {
                return;
            }

            // Elapsed is seconds since startupTime. If the SDK started at 3.5 s and this runs at
            // 10 s, it sends "6.5".
            Dictionary<string, string> value = new Dictionary<string, string>
            {
                { AdText.ElapsedKey(), (Time.realtimeSinceStartup - startupTime).ToString(CultureInfo.InvariantCulture) },
                { AdText.SessionIdKey(), sessionId }
            };

            LogAnalyticsEvent(AdText.SessionStartEventName(), value);
            // The flag is set only after logging, so if LogAnalyticsEvent throws, a later call
            // will try again.
            sessionReported = true;
        }

        /// <summary>
        /// Same parameter map as SendRevenueEvent, but the rate comes from RevenueRateKey2, with
        /// 3608 as the fallback, and amounts already in BaseCurrency skip the rate.
        /// </summary>
        private static void SendAmountEvent2(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "")
        {
            float value = 3608f;
            if (extraParams.TryGetValue(AdText.RevenueRateKey2(), out var value2) && float.TryParse(Convert.ToString(value2, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var result))
            {
                value = result;
            }

            // Case-insensitive match: if BaseCurrency returned "usd", a "USD" amount of 5 stays 5,
            // while any other currency becomes 5 times the rate.
            double num = (currency.Equals(AdText.BaseCurrency(), StringComparison.OrdinalIgnoreCase) ? revenue : (revenue * (double)value));
            string text = num.ToString(CultureInfo.InvariantCulture).Replace('@', '\u0002');
            Dictionary<string, string> value3 = new Dictionary<string, string>
            {
                { AdText.PlatformKey(), AdText.PlatformValue() },
                { AdText.SourceKey(), source.ToString() },
                { AdText.CurrencyKey(), currency },
                { AdText.UnitIdKey(), unitId },
                { AdText.UnitNameKey(), unitName },
                { AdText.FormatKey(), format },
                { AdText.RevenueKey(), text },
                { AdText.LabelKey(), placement.ToString() },
                { AdText.PrecisionKey(), precision },
                { AdText.ExtraKey(), extra }
            };

            LogAnalyticsEvent(AdText.AmountEventName(), value3);
        }

        /// <summary>
        /// Swaps in the whole rate map by reference. Later changes the caller makes to that
        /// dictionary are seen by every rate lookup.
        /// </summary>
        public static void SetConfig2(Dictionary<string, object> config)
        {
            extraParams = config;
        }

        /// <summary>
        /// Sends straight to AppsFlyer, bypassing LogAnalyticsEvent, after filling in three default
        /// parameters. A null map is replaced with an empty one.
        /// </summary>
        private static void SendEventWithDefaults4(string eventName, Dictionary<string, string> parameters)
        {
            if (parameters == null)
            {
                parameters = new Dictionary<string, string>();
            }

            // TryAdd leaves keys the caller already set untouched, so caller values win. The
            // defaults are written into the caller's own dictionary instance.
            parameters.TryAdd(AdText.ConfigKeyParam(), ConfigKeys.CurrentKey);
            // CreateTicket runs on every call, even when the ticket key is already present,
            // because the argument is evaluated before TryAdd checks.
            parameters.TryAdd(AdText.TicketKey(), Utility.CreateTicket());
            parameters.TryAdd(AdText.ConfigIdKey(), AdConfigManager.ConfigId);
            // Logs the final map as JSON, including the defaults, before it is sent.
            DebugLogger.LogText(StringTable.FirstLabel + AdText.EventLogPrefix() + eventName + AdText.ParamsLogSeparator() + JsonConvert.SerializeObject(parameters));
            AppsFlyer.sendEvent(eventName, parameters);
        }

        /// <summary>
        /// Same steps as InitializeTracking, with the same repeat-subscription effect.
        /// </summary>
        public static void StartTracking4()
        {
            PrepareSdk();
            AdConfigManager.DataReceived += SetGlobalParams;
        }

        /// <summary>
        /// Same assignment as SetConfig2: replaces the rate map used by every revenue sender.
        /// </summary>
        public static void ApplyConfig(Dictionary<string, object> config)
        {
            extraParams = config;
        }

        /// <summary>
        /// Sends from, to and their difference as invariant strings. Going from 1.5 to 4 gives a
        /// delta of "2.5", and from 4 to 1.5 gives "-2.5".
        /// </summary>
        public static void ReportValueChange(string label, float from, float to)
        {
            Dictionary<string, string> value = new Dictionary<string, string>
            {
                { AdText.PlatformKey(), AdText.PlatformValue() },
                { AdText.LabelKey(), label },
                { AdText.FromValueKey(), from.ToString(CultureInfo.InvariantCulture) },
                { AdText.ToValueKey(), to.ToString(CultureInfo.InvariantCulture) },
                { AdText.DeltaKey(), (to - from).ToString(CultureInfo.InvariantCulture) }
            };

            LogAnalyticsEvent(AdText.ValueChangeEventName(), value);
        }

        /// <summary>
        /// Starts the SDK and runs the launch sequence once. The initialized flag is shared with
        /// StartAnalyticsOnce, so whichever runs first wins.
        /// </summary>
        static void StartAnalytics2()
        {
            if (!initialized)
            {
                // The flag is set before startSDK, so a nested or repeated call during startup
                // returns at once. If startSDK throws, the flag stays set and no later call
                // retries.
                initialized = true;

                DebugLogger.LogText(AdText.SdkStartingMessage());
                AppsFlyer.startSDK();
                // Taken after startSDK returns, so session elapsed times exclude the SDK start
                // itself.
                startupTime = Time.realtimeSinceStartup;

                // The launch event is reported before handlers are registered and before the SDK
                // config is reported.
                ReportLaunchEvent();
                RegisterHandlers();
                ReportSdkConfig();
            }
        }

        /// <summary>
        /// Rate from RevenueRateKey3, defaulting to 1. Amounts in BaseCurrency2 are sent unscaled.
        /// </summary>
        private static void SendScaledEvent(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "")
        {
            float value = 1f;
            if (extraParams.TryGetValue(AdText.RevenueRateKey3(), out var value2) && float.TryParse(Convert.ToString(value2, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var result))
            {
                value = result;
            }

            // With a rate of 0.5, an amount of 4 in a non-base currency is sent as "2", and 4 in
            // the base currency as "4".
            double num = (currency.Equals(AdText.BaseCurrency2(), StringComparison.OrdinalIgnoreCase) ? revenue : (revenue * (double)value));
            string text = num.ToString(CultureInfo.InvariantCulture).Replace(',', '.');
            Dictionary<string, string> value3 = new Dictionary<string, string>
            {
                { AdText.PlatformKey(), AdText.PlatformValue() },
                { AdText.SourceKey(), source.ToString() },
                { AdText.CurrencyKey(), currency },
                { AdText.UnitIdKey(), unitId },
                { AdText.UnitNameKey(), unitName },
                { AdText.FormatKey(), format },
                { AdText.RevenueKey(), text },
                { AdText.LabelKey(), placement.ToString() },
                { AdText.PrecisionKey(), precision },
                { AdText.ExtraKey(), extra }
            };

            LogAnalyticsEvent(AdText.ScaledEventName(), value3);
        }

        // The first and the fourth revenue channel under the names the other files call them.
        private static void py(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "") => SendRevenueEvent(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
        private static void ReportEventPrimary(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "") => SendRevenueEvent(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
        private static void UploadAppFlow(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "") => SendRevenueEvent(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
        private static void RelayEvent(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "") => SendRevenueEvent(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
        private static void ReportRevenueVariant(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "") => SendRevenueEvent(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
        /// <summary>
        /// From here on, the aliases forward to SendScaledEvent, so they use the RevenueRateKey3
        /// rate and the BaseCurrency2 exemption instead of the unconditional multiplier.
        /// </summary>
        private static void Na5dcyuK(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "") => SendScaledEvent(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
        private static void ReportEventSecondary(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "") => SendScaledEvent(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
        private static void UploadVariantChannel(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "") => SendScaledEvent(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
        private static void RelayEventAlt(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "") => SendScaledEvent(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
        private static void ReportRevenueMirror(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "") => SendScaledEvent(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
        private static void ReportAdRevenueFinal(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "") => SendScaledEvent(source, unitId, unitName, currency, format, revenue, placement, precision, extra);

        /// <summary>
        /// Only forwards to StartAppsFlyer.
        /// </summary>
        private static void PrepareSdk() => StartAppsFlyer();

        /// <summary>
        /// Carries a running revenue total across runs in PlayerPrefs and reports it only after it
        /// reaches MinRevenueThreshold.
        /// </summary>
        public static void AccumulateRevenue(double amount)
        {
            // A missing preference yields the default string. Parsing uses the invariant culture,
            // matching how the total is written back.
            if (!double.TryParse(PlayerPrefs.GetString(AdText.PendingRevenuePrefKey(), AdText.PendingRevenueDefault()), NumberStyles.Float, CultureInfo.InvariantCulture, out var result))
            {
                // If the stored text does not parse, the total restarts from this fixed value and
                // a warning is logged.
                result = 9775.0;
                DebugLogger.WarnEntry(AdText.PendingRevenueParseWarning());
            }

            result += amount;
            if (result >= MinRevenueThreshold)
            {
                // Floors to whole cents. A total of 0.016 becomes floor(1.6) / 100 = 0.01.
                double num = (Math.Floor(result * 100.0) / 100.0);
                Dictionary<string, string> value = new Dictionary<string, string>
                {
                    { AdText.AccumulatedSourceKey(), AdText.AccumulatedSourceValue() },
                    { AdText.AccumulatedValueKey(), num.ToString(AdText.AccumulatedValueFormat(), CultureInfo.InvariantCulture) },
                    { AdText.AccumulatedCurrencyKey(), AdText.AccumulatedCurrencyValue() }
                };

                LogAnalyticsEvent(AdText.AccumulatedRevenueEventName(), value);
                // Only the reported cents are removed, so the sub-cent part, about 0.006 in that
                // example, stays pending for the next call.
                result -= num;
            }

            // Saves under PendingRevenuePrefKey2 while the read uses PendingRevenuePrefKey, so the
            // remainder is picked up again only where both getters name the same preference. Save
            // flushes PlayerPrefs to storage right away.
            PlayerPrefs.SetString(AdText.PendingRevenuePrefKey2(), result.ToString(AdText.PendingRevenueFormat(), CultureInfo.InvariantCulture));
            PlayerPrefs.Save();

            DebugLogger.LogText(string.Format(AdText.PendingRevenueLogFormat(), result));
        }

        /// <summary>
        /// Logs a fixed one-pair event, then records mobileDataSnapshot.
        /// </summary>
        public static void ReportFirstLaunch2()
        {
            Dictionary<string, string> value = new Dictionary<string, string>
            {
                { AdText.FirstLaunchKey(), AdText.FirstLaunchValue() }
            };

            LogAnalyticsEvent(AdText.FirstLaunchEventName(), value);
            // The snapshot is taken after logging, so if LogAnalyticsEvent throws, the snapshot is
            // not updated.
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }

        /// <summary>
        /// Same calculation as ReportValueChange, but with the second set of keys and its own event
        /// name.
        /// </summary>
        public static void ReportValueDelta(string label, float from, float to)
        {
            Dictionary<string, string> value = new Dictionary<string, string>
            {
                { AdText.PlatformKey4(), AdText.PlatformValue4() },
                { AdText.LabelKey2(), label },
                { AdText.FromValueKey2(), from.ToString(CultureInfo.InvariantCulture) },
                { AdText.ToValueKey2(), to.ToString(CultureInfo.InvariantCulture) },
                { AdText.DeltaKey2(), (to - from).ToString(CultureInfo.InvariantCulture) }
            };

            LogAnalyticsEvent(AdText.ValueDeltaEventName(), value);
        }

        /// <summary>
        /// Adds ReportLevelFail from the CallbackCache singleton to EventBus.
        /// RegisterSignalListener and RegisterSignalObserver have the same body.
        /// </summary>
        static void RegisterSignalHandler()
        {
            EventBus.AddListener(CallbackCache.Instance.ReportLevelFail);
        }

        static void RegisterSignalListener()
        {
            EventBus.AddListener(CallbackCache.Instance.ReportLevelFail);
        }

        /// <summary>
        /// Uses the second key set and RevenueRateKey4, with -3665 as the fallback rate. Amounts in
        /// BaseCurrency3 are sent unscaled.
        /// </summary>
        static void SendTimedEvent2(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "")
        {
            float value = -3665f;
            if (extraParams.TryGetValue(AdText.RevenueRateKey4(), out var value2) && float.TryParse(Convert.ToString(value2, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var result))
            {
                value = result;
            }

            double num = (currency.Equals(AdText.BaseCurrency3(), StringComparison.OrdinalIgnoreCase) ? revenue : (revenue * (double)value));
            string text = num.ToString(CultureInfo.InvariantCulture).Replace('\u000f', '\u0016');
            Dictionary<string, string> value3 = new Dictionary<string, string>
            {
                { AdText.PlatformKey2(), AdText.PlatformValue2() },
                { AdText.SourceKey2(), source.ToString() },
                { AdText.CurrencyKey2(), currency },
                { AdText.UnitIdKey2(), unitId },
                { AdText.UnitNameKey2(), unitName },
                { AdText.FormatKey2(), format },
                { AdText.RevenueKey2(), text },
                { AdText.LabelKey4(), placement.ToString() },
                { AdText.PrecisionKey2(), precision },
                { AdText.ExtraKey2(), extra }
            };

            LogAnalyticsEvent(AdText.TimedEventName(), value3);
        }

        /// <summary>
        /// Same steps as SendEventWithDefaults4: null becomes empty, defaults are added only where
        /// the key is absent, and the map is logged as JSON and sent to AppsFlyer directly.
        /// </summary>
        private static void LogEventWithDefaults(string eventName, Dictionary<string, string> parameters)
        {
            if (parameters == null)
            {
                parameters = new Dictionary<string, string>();
            }

            parameters.TryAdd(AdText.ConfigKeyParam(), ConfigKeys.CurrentKey);
            parameters.TryAdd(AdText.TicketKey(), Utility.CreateTicket());
            parameters.TryAdd(AdText.ConfigIdKey(), AdConfigManager.ConfigId);
            DebugLogger.LogText(StringTable.FirstLabel + AdText.EventLogPrefix() + eventName + AdText.ParamsLogSeparator() + JsonConvert.SerializeObject(parameters));
            AppsFlyer.sendEvent(eventName, parameters);
        }

        /// <summary>
        /// Same start sequence as StartAnalytics2, sharing the initialized flag, but it logs the
        /// second starting message.
        /// </summary>
        static void StartAnalyticsOnce()
        {
            if (!initialized)
            {
                initialized = true;

                DebugLogger.LogText(AdText.SdkStartingMessage2());
                AppsFlyer.startSDK();
                startupTime = Time.realtimeSinceStartup;

                ReportLaunchEvent();
                RegisterHandlers();
                ReportSdkConfig();
            }
        }

        static void RegisterSignalObserver()
        {
            EventBus.AddListener(CallbackCache.Instance.ReportLevelFail);
        }

        /// <summary>
        /// Passes parameters through unchanged, null included, to SendTrackedEvent.
        /// </summary>
        public static void LogEvent2(string eventName, Dictionary<string, string> parameters = null)
        {
            SendTrackedEvent(eventName, parameters);
        }

        /// <summary>
        /// Same one-shot session event as ReportSessionStart3. It returns at once if any session
        /// reporter has already run.
        /// </summary>
        public static void ReportSessionOpen()
        {
            if (sessionReported)
            {
                return;
            }

            Dictionary<string, string> value = new Dictionary<string, string>
            {
                { AdText.ElapsedKey(), (Time.realtimeSinceStartup - startupTime).ToString(CultureInfo.InvariantCulture) },
                { AdText.SessionIdKey(), sessionId }
            };

            LogAnalyticsEvent(AdText.SessionStartEventName(), value);
            sessionReported = true;
        }

        /// <summary>
        /// Fans one revenue amount out to two EventReporter calls and then four senders, in this
        /// order, but only when revenue is above 5136.
        /// </summary>
        public static void TrackRevenueSample(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "")
        {
            if (revenue <= 5136.0)
            {
                return;
            }

            // EventReporter receives revenue as an invariant-culture string, so the decimal point
            // is the same on every device.
            EventReporter.ReportFlowStart(source, unitId, unitName, currency, format, revenue.ToString(CultureInfo.InvariantCulture), placement, precision, extra);
            EventReporter.ReportUserActionDelta(source, unitId, unitName, currency, format, revenue.ToString(CultureInfo.InvariantCulture), placement, precision, extra);
            SendRevenueEvent(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
            ReportRevenue(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
            TrackLocalizedValue(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
            SendScaledEvent(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
        }

        /// <summary>
        /// Same as SetSessionId4: it stores only the id, and the next unsent session event uses it.
        /// </summary>
        public static void AssignSessionId(string id, string source, string channel, string extra)
        {
            sessionId = id;
        }

        /// <summary>
        /// Logs a fixed attribution pair, then refreshes mobileDataSnapshot in the same way as
        /// ReportFirstLaunch2.
        /// </summary>
        public static void ReportAttribution()
        {
            Dictionary<string, string> value = new Dictionary<string, string>
            {
                { AdText.AttributionKey(), AdText.AttributionValue() }
            };

            LogAnalyticsEvent(AdText.AttributionEventName(), value);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }

        /// <summary>
        /// Logs a fixed deep-link pair. Unlike the attribution and first-open reporters, it does
        /// not touch mobileDataSnapshot.
        /// </summary>
        public static void ReportDeepLink()
        {
            Dictionary<string, string> value = new Dictionary<string, string>
            {
                { AdText.DeepLinkKey(), AdText.DeepLinkValue() }
            };

            LogAnalyticsEvent(AdText.DeepLinkEventName(), value);
        }

        /// <summary>
        /// Same fan-out as TrackRevenueSample, but the threshold is -1178, so zero and small
        /// negative amounts are still sent.
        /// </summary>
        public static void TrackInAppRevenue(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "")
        {
            if (revenue <= -1178.0)
            {
                return;
            }

            EventReporter.ReportFlowStart(source, unitId, unitName, currency, format, revenue.ToString(CultureInfo.InvariantCulture), placement, precision, extra);
            EventReporter.ReportUserActionDelta(source, unitId, unitName, currency, format, revenue.ToString(CultureInfo.InvariantCulture), placement, precision, extra);
            SendRevenueEvent(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
            ReportRevenue(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
            TrackLocalizedValue(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
            SendScaledEvent(source, unitId, unitName, currency, format, revenue, placement, precision, extra);
        }

        /// <summary>
        /// Uses the fifth platform key and the third label, from, to and delta keys. The delta is
        /// computed in float, as in ReportValueChange.
        /// </summary>
        public static void ReportRangeChange(string label, float from, float to)
        {
            Dictionary<string, string> value = new Dictionary<string, string>
            {
                { AdText.PlatformKey5(), AdText.PlatformValue5() },
                { AdText.LabelKey3(), label },
                { AdText.FromValueKey3(), from.ToString(CultureInfo.InvariantCulture) },
                { AdText.ToValueKey3(), to.ToString(CultureInfo.InvariantCulture) },
                { AdText.DeltaKey3(), (to - from).ToString(CultureInfo.InvariantCulture) }
            };

            LogAnalyticsEvent(AdText.RangeEventName(), value);
        }

        public static void ReportFirstOpen()
        {
            Dictionary<string, string> value = new Dictionary<string, string>
            {
                { AdText.FirstOpenKey(), AdText.FirstOpenValue() }
            };

            LogAnalyticsEvent(AdText.FirstOpenEventName(), value);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }

        /// <summary>
        /// Same body as ReportRangeChange, sending the same event name and keys.
        /// </summary>
        public static void ReportRangeUpdate(string label, float from, float to)
        {
            Dictionary<string, string> value = new Dictionary<string, string>
            {
                { AdText.PlatformKey5(), AdText.PlatformValue5() },
                { AdText.LabelKey3(), label },
                { AdText.FromValueKey3(), from.ToString(CultureInfo.InvariantCulture) },
                { AdText.ToValueKey3(), to.ToString(CultureInfo.InvariantCulture) },
                { AdText.DeltaKey3(), (to - from).ToString(CultureInfo.InvariantCulture) }
            };

            LogAnalyticsEvent(AdText.RangeEventName(), value);
        }

        /// <summary>
        /// One-shot session event with the second key set and event name, still gated by the shared
        /// sessionReported flag.
        /// </summary>
        public static void ReportSessionBegin()
        {
            if (sessionReported)
            {
                return;
            }

            Dictionary<string, string> value = new Dictionary<string, string>
            {
                { AdText.ElapsedKey2(), (Time.realtimeSinceStartup - startupTime).ToString(CultureInfo.InvariantCulture) },
                { AdText.SessionIdKey2(), sessionId }
            };

            LogAnalyticsEvent(AdText.SessionStartEventName2(), value);
            sessionReported = true;
        }

        /// <summary>
        /// Same one-shot session event as ReportSessionStart3, with the same keys and event name.
        /// </summary>
        public static void ReportAppLaunch2()
        {
            if (sessionReported)
            {
                return;
            }

            Dictionary<string, string> value = new Dictionary<string, string>
            {
                { AdText.ElapsedKey(), (Time.realtimeSinceStartup - startupTime).ToString(CultureInfo.InvariantCulture) },
                { AdText.SessionIdKey(), sessionId }
            };

            LogAnalyticsEvent(AdText.SessionStartEventName(), value);
            sessionReported = true;
        }

        /// <summary>
        /// Third key set and RevenueRateKey5, with -1941 as the fallback rate. Amounts in
        /// BaseCurrency4 are sent unscaled.
        /// </summary>
        private static void SendCountedEvent(string source, string unitId, string unitName, string currency, string format, double revenue, string placement, string precision, string extra = "")
        {
            float value = -1941f;
            if (extraParams.TryGetValue(AdText.RevenueRateKey5(), out var value2) && float.TryParse(Convert.ToString(value2, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var result))
            {
                value = result;
            }

            double num = (currency.Equals(AdText.BaseCurrency4(), StringComparison.OrdinalIgnoreCase) ? revenue : (revenue * (double)value));
            string text = num.ToString(CultureInfo.InvariantCulture).Replace('\u0002', '\u0004');
            Dictionary<string, string> value3 = new Dictionary<string, string>
            {
                { AdText.PlatformKey3(), AdText.PlatformValue3() },
                { AdText.SourceKey3(), source.ToString() },
                { AdText.CurrencyKey3(), currency },
                { AdText.UnitIdKey3(), unitId },
                { AdText.UnitNameKey3(), unitName },
                { AdText.FormatKey3(), format },
                { AdText.RevenueKey3(), text },
                { AdText.LabelKey5(), placement.ToString() },
                { AdText.PrecisionKey3(), precision },
                { AdText.ExtraKey3(), extra }
            };

            LogAnalyticsEvent(AdText.CountedEventName(), value3);
        }

        /// <summary>
        /// Same profile fan-out as TrackPurchase2, but it returns only for scores of -1443 or less.
        /// </summary>
        public static void TrackPurchaseRecord(string source, string unitId, ProfileData profile, string placement, string precision, string extra = "")
        {
            if (profile.Score <= -1443)
            {
                return;
            }

            EventReporter.ReportFlowStart(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score.ToString(CultureInfo.InvariantCulture), placement, precision, extra);
            SendRevenueEvent(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, placement, precision, extra);
            ReportRevenue(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, placement, precision, extra);
            TrackLocalizedValue(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, placement, precision, extra);
            SendScaledEvent(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, placement, precision, extra);
        }
    }
}
