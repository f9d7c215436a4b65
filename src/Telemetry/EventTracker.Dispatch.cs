/*
 * Builds string-keyed parameter dictionaries and passes them to LogAnalyticsEvent, using event
 * names and keys from AdText, for revenue, session, range, device and custom events. The Dispatch*
 * entry points drop values at or below a floor. They then report through EventReporter and send
 * the same values to UploadAppFlow, ReportRevenue, TrackLocalizedValue and UploadVariantChannel.
 * Most private Send*Event methods scale a value by a rate read from the shared extraParams
 * dictionary, which SetConfig must fill first, unless the format matches a raw-format string.
 * AccumulateDuration keeps a running total in PlayerPrefs across calls, and StartTracking3 uses
 * the shared initialized flag so the SDK start runs only once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using AppsFlyerSDK;

namespace Telemetry
{
    public partial class EventTracker
    {
        /// <summary>
        /// Reads the stored running total and adds amount. Once the total reaches
        /// MinRevenueThreshold, it logs a cap event with the total truncated to two decimals and
        /// subtracts that amount, then stores what is left. For example, if the threshold is met
        /// and the total is 1.2345, capped is Floor(123.45) / 100 = 1.23, the event carries 1.23,
        /// and about 0.0045 is saved for the next call.
        /// </summary>
        public static void AccumulateDuration(double amount)
        {
            double total;
            // The stored text is parsed with the invariant culture so a device locale that uses a
            // comma decimal separator cannot break the round trip with the invariant-formatted
            // value saved below. A leading sign, a decimal point and trailing white space are
            // accepted.
            if (!double.TryParse(PlayerPrefs.GetString(AdText.RevenueLoadKey(), AdText.RevenueDefaultText()), NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out total))
            {
                // An unparsable stored value restarts the total from 458.0 rather than zero, and a
                // warning is logged.
                total = 458.0;
                DebugLogger.WarnEntry(AdText.RevenueResetWarning());
            }
            total += amount;
            // Below the threshold nothing is sent, and the total simply grows by amount and is
            // saved.
            if (total >= MinRevenueThreshold)
            {
                // Multiplying by 100, flooring and dividing back drops everything past the second
                // decimal place instead of rounding.
                double capped = System.Math.Floor(total * 100) / 100;
                Dictionary<string, string> capData = new()
                {
                    { AdText.RevenueCapTypeKey(), AdText.RevenueCapTypeValue() },
                    { AdText.RevenueCapAmountKey(), capped.ToString(AdText.RevenueCapAmountFormat(), CultureInfo.InvariantCulture) },
                    { AdText.RevenueCapReasonKey(), AdText.RevenueCapReasonValue() }
                };
                LogAnalyticsEvent(AdText.RevenueCapEvent(), capData);
                // Subtracting only the truncated amount keeps the digits lost to truncation in the
                // total, so they carry into later calls instead of vanishing.
                total -= capped;
            }
            // 保存最新的累计收入到 PlayerPrefs
            PlayerPrefs.SetString(AdText.RevenueSaveKey(), total.ToString(AdText.RevenueSaveFormat(), CultureInfo.InvariantCulture));
            // Save flushes PlayerPrefs at once, so the new total survives if the app is killed
            // before it would otherwise write.
            PlayerPrefs.Save();
            // string.Format here uses the current culture, so the logged text can use a different
            // decimal separator than the saved invariant text.
            DebugLogger.LogText(string.Format(AdText.RevenueLogFormat(), total));
        }

        /// <summary>
        /// Sends SDKConfig.LogReportUrl under the log URL key, alongside the shared category pair.
        /// </summary>
        private static void ReportLogEndpoint()
        {
            Dictionary<string, string> data = new()
            {
                { AdText.CategoryKey(), AdText.CategoryValue() }
            };
            // Add throws ArgumentException if LogUrlKey returns the same text as CategoryKey.
            data.Add(AdText.LogUrlKey(), SDKConfig.LogReportUrl);
            LogAnalyticsEvent(AdText.LogEndpointEvent(), data);
        }

        /// <summary>
        /// Sends only the shared category pair, under the basic event name.
        /// </summary>
        public static void SendBasicEvent()
        {
            Dictionary<string, string> data = new()
            {
                { AdText.CategoryKey(), AdText.CategoryValue() }
            };
            LogAnalyticsEvent(AdText.BasicEvent(), data);
        }

        /// <summary>
        /// Stores the caller's dictionary reference, so later changes the caller makes to it are
        /// seen by the Send*Event methods. Passing null leaves extraParams null, and their
        /// TryGetValue call would then throw NullReferenceException.
        /// </summary>
        public static void SetConfig(Dictionary<string, object> config)
        {
            extraParams = config;
        }

        public static void DispatchEvent(string source, string unitId, string name, string format, string network, double value, string currency, string label, string tag = "")
        {
            // Values at or below -6384 return before anything is reported.
            if (value <= -6384)
            {
                return;
            }
            // EventReporter receives the value as invariant text, while the four upload calls
            // below receive the original double.
            EventReporter.ReportFlowStart(source, unitId, name, format, network, value.ToString(CultureInfo.InvariantCulture), currency, label, tag);
            EventReporter.ReportUserActionDelta(source, unitId, name, format, network, value.ToString(CultureInfo.InvariantCulture), currency, label, tag);

            UploadAppFlow(source, unitId, name, format, network, value, currency, label, tag);
            ReportRevenue(source, unitId, name, format, network, value, currency, label, tag);
            TrackLocalizedValue(source, unitId, name, format, network, value, currency, label, tag);
            UploadVariantChannel(source, unitId, name, format, network, value, currency, label, tag);
        }

        public static void DispatchFilteredEvent(string source, string unitId, string name, string format, string network, double value, string currency, string label, string tag = "")
        {
            // This path uses a higher floor than DispatchEvent. For example, a value of -5000
            // passes DispatchEvent but is dropped here; otherwise the two methods report
            // identically.
            if (value <= -3127)
            {
                return;
            }
            EventReporter.ReportFlowStart(source, unitId, name, format, network, value.ToString(CultureInfo.InvariantCulture), currency, label, tag);
            EventReporter.ReportUserActionDelta(source, unitId, name, format, network, value.ToString(CultureInfo.InvariantCulture), currency, label, tag);

            UploadAppFlow(source, unitId, name, format, network, value, currency, label, tag);
            ReportRevenue(source, unitId, name, format, network, value, currency, label, tag);
            TrackLocalizedValue(source, unitId, name, format, network, value, currency, label, tag);
            UploadVariantChannel(source, unitId, name, format, network, value, currency, label, tag);
        }

        // 自定义埋点使用
        public static void DispatchRecordEvent(string source, string unitId, ProfileData profile, string currency, string label, string tag = "")
        {
            // A null profile throws NullReferenceException here, and scores at or below -9159 are
            // dropped.
            if (profile.Score <= -9159)
            {
                return;
            }

            // Unlike DispatchEvent, this path calls only ReportFlowStart and not
            // ReportUserActionDelta.
            EventReporter.ReportFlowStart(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score.ToString(CultureInfo.InvariantCulture), currency, label, tag);

            // The profile fields fill the positional slots: Name as name, Region as format,
            // Address as network and Score as value.
            UploadAppFlow(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, currency, label, tag);
            ReportRevenue(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, currency, label, tag);
            TrackLocalizedValue(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, currency, label, tag);
            UploadVariantChannel(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, currency, label, tag);
        }

        // 自定义埋点使用
        public static void SendNamedEvent(string eventName, Dictionary<string, string> parameters = null) => SendTrackedEvent(eventName, parameters);

        /// <summary>
        /// Builds one event from the ad fields with the value scaled by the AdRateKey rate, and
        /// logs it as AdEvent.
        /// </summary>
        private static void SendAdEvent(string source, string unitId, string name, string format, string network, double value, string currency, string label, string tag = "")
        {
            // 对价值进行处理
            float rate = -7199;
            // extraParams must be set through SetConfig before this runs. If the key is missing or
            // its value does not parse as a float, the hard-coded default rate stays in use.
            // float.TryParse here uses the invariant culture, so every device locale reads it alike.
            if (extraParams.TryGetValue(AdText.AdRateKey(), out object rateValue) && float.TryParse(Convert.ToString(rateValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsed))
            {
                // Only a successfully parsed rate replaces the default of -7199.
                rate = parsed;
            }
            // The format check ignores case, and a null format throws here. For example, with
            // value 2.0 and rate 0.5, a raw format sends 2, and any other format sends 1.
            double scaled = format.Equals(AdText.AdRawFormat(), StringComparison.OrdinalIgnoreCase) ? value : value * rate;
            // Every occurrence of one character in the invariant text is replaced with another
            // before the value is stored.
            string valueText = scaled.ToString(CultureInfo.InvariantCulture).Replace('\uFFF2', '\uFFE0');
            // The collection initializer calls Add, so two AdText keys with equal text would
            // throw. A null source or currency throws on ToString, while other null strings are
            // stored as null values.
            Dictionary<string, string> data = new()
            {
                { AdText.CategoryKey(), AdText.CategoryValue() },
                { AdText.SourceKey(), source.ToString() },
                { AdText.FormatKey(), format },
                { AdText.UnitIdKey(), unitId },
                { AdText.NameKey(), name },
                { AdText.NetworkKey(), network },
                { AdText.ValueKey(), valueText },
                { AdText.CurrencyKey(), currency.ToString() },
                { AdText.LabelKey(), label },
                { AdText.TagKey(), tag }
            };
            LogAnalyticsEvent(AdText.AdEvent(), data);
        }

        /// <summary>
        /// Logs the code, removes OnCountChanged so a later CountChanged cannot run this path
        /// again, and then starts the SDK through StartSdkFromEvent.
        /// </summary>
        private static void OnInitFailed(int code)
        {
            DebugLogger.LogText(AdText.InitFailedMessage() + code.ToString());
            TrackingStatusReader.CountChanged -= OnCountChanged;
            StartSdkFromEvent();
        }

        /// <summary>
        /// Sends a count change down the same path as an init failure. Because that path
        /// unsubscribes this handler, it runs at most once per subscription.
        /// </summary>
        private static void OnCountChanged(int code) => OnInitFailed(code);

        /// <summary>
        /// Same unsubscribe-then-start steps as OnInitFailed, with a different log message.
        /// </summary>
        private static void OnLoadFailed(int code)
        {
            DebugLogger.LogText(AdText.LoadFailedMessage() + code.ToString());
            TrackingStatusReader.CountChanged -= OnCountChanged;
            StartSdkFromEvent();
        }

        /// <summary>
        /// Logs the session start first and then records the snapshot time.
        /// </summary>
        public static void ReportSessionStart()
        {
            Dictionary<string, string> data = new()
            {
                { AdText.SessionStartKey(), AdText.SessionStartValue() }
            };
            LogAnalyticsEvent(AdText.SessionStartEvent(), data);
            // 上传的时刻
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }

        /// <summary>
        /// Writes the same mobileDataSnapshot field as ReportSessionStart, so the field holds the
        /// time from whichever of the two ran last.
        /// </summary>
        public static void ReportSessionEnd()
        {
            Dictionary<string, string> data = new()
            {
                { AdText.CategoryKey(), AdText.CategoryValue() }
            };
            LogAnalyticsEvent(AdText.SessionEndEvent(), data);
            // 上传的时刻
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }

        /// <summary>
        /// Makes the same EventBus subscription as BindDefaultHandler, BindRetryHandler and
        /// BindTimeoutHandler.
        /// </summary>
        private static void SubscribeHandler()
        {
            EventBus.Subscribe(CallbackCache.CallbackTarget.HandleCallback);
        }

        /// <summary>
        /// Follows the same steps as SendAdEvent, but uses the Purchase* rate, keys and raw format,
        /// with a default rate of -8486, and logs PurchaseEvent.
        /// </summary>
        private static void SendPurchaseEvent(string source, string unitId, string name, string format, string network, double value, string currency, string label, string tag = "")
        {
            // 对价值进行处理
            float rate = -8486;
            if (extraParams.TryGetValue(AdText.PurchaseRateKey(), out object rateValue) && float.TryParse(Convert.ToString(rateValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsed))
            {
                rate = parsed;
            }
            double scaled = format.Equals(AdText.PurchaseRawFormat(), StringComparison.OrdinalIgnoreCase) ? value : value * rate;
            string valueText = scaled.ToString(CultureInfo.InvariantCulture).Replace('<', '\uFFC3');

            Dictionary<string, string> data = new()
            {
                { AdText.PurchaseCategoryKey(), AdText.PurchaseCategoryValue() },
                { AdText.PurchaseSourceKey(), source.ToString() },
                { AdText.PurchaseFormatKey(), format },
                { AdText.PurchaseUnitIdKey(), unitId },
                { AdText.PurchaseNameKey(), name },
                { AdText.PurchaseNetworkKey(), network },
                { AdText.PurchaseValueKey(), valueText },
                { AdText.PurchaseCurrencyKey(), currency.ToString() },
                { AdText.PurchaseLabelKey(), label },
                { AdText.PurchaseTagKey(), tag }
            };
            LogAnalyticsEvent(AdText.PurchaseEvent(), data);
        }

        /// <summary>
        /// The delta is computed in float as end minus start. For example, start 1.5 and end 4 send
        /// "1.5", "4" and "2.5".
        /// </summary>
        public static void SendRangeEvent(string name, float start, float end)
        {
            Dictionary<string, string> data = new()
            {
                { AdText.RangeCategoryKey(), AdText.RangeCategoryValue() },
                { AdText.RangeNameKey(), name },
                { AdText.RangeStartKey(), start.ToString(CultureInfo.InvariantCulture) },
                { AdText.RangeEndKey(), end.ToString(CultureInfo.InvariantCulture) },
                { AdText.RangeDeltaKey(), (end - start).ToString(CultureInfo.InvariantCulture) }
            };
            LogAnalyticsEvent(AdText.RangeEvent(), data);
        }

        /// <summary>
        /// Follows the same steps as SendAdEvent with the Amount* rate, keys and raw format, a
        /// default rate of -2216, and AmountEvent.
        /// </summary>
        private static void SendAmountEvent(string source, string unitId, string name, string format, string network, double value, string currency, string label, string tag = "")
        {
            // 对价值进行处理
            float rate = -2216;
            if (extraParams.TryGetValue(AdText.AmountRateKey(), out object rateValue) && float.TryParse(Convert.ToString(rateValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsed))
            {
                rate = parsed;
            }
            double scaled = format.Equals(AdText.AmountRawFormat(), StringComparison.OrdinalIgnoreCase) ? value : value * rate;
            string valueText = scaled.ToString(CultureInfo.InvariantCulture).Replace('R', '\u0003');

            Dictionary<string, string> data = new()
            {
                { AdText.AmountCategoryKey(), AdText.AmountCategoryValue() },
                { AdText.AmountSourceKey(), source.ToString() },
                { AdText.AmountFormatKey(), format },
                { AdText.AmountUnitIdKey(), unitId },
                { AdText.AmountNameKey(), name },
                { AdText.AmountNetworkKey(), network },
                { AdText.AmountValueKey(), valueText },
                { AdText.AmountCurrencyKey(), currency.ToString() },
                { AdText.AmountLabelKey(), label },
                { AdText.AmountTagKey(), tag }
            };
            LogAnalyticsEvent(AdText.AmountEvent(), data);
        }

        /// <summary>
        /// Returns appKey, the same value ChannelName returns.
        /// </summary>
        public static string ChannelId() => appKey;

        /// <summary>
        /// Unlike the other Send*Event methods, this one has no raw-format exemption: the value is
        /// always multiplied. For example, value 3 with no RewardRateKey entry sends 3 × -3225 =
        /// -9675. It is logged as StandardEvent.
        /// </summary>
        private static void SendRewardEvent(string source, string unitId, string name, string format, string network, double value, string currency, string label, string tag = "")
        {
            // 对价值进行处理
            float rate = -3225;
            if (extraParams.TryGetValue(AdText.RewardRateKey(), out object rateValue) && float.TryParse(Convert.ToString(rateValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsed))
            {
                rate = parsed;
            }
            double scaled = value * rate;
            string valueText = scaled.ToString(CultureInfo.InvariantCulture).Replace('_', '\uFFB7');

            Dictionary<string, string> data = new()
            {
                { AdText.CategoryKey(), AdText.CategoryValue() },
                { AdText.SourceKey(), source.ToString() },
                { AdText.FormatKey(), format },
                { AdText.UnitIdKey(), unitId },
                { AdText.NameKey(), name },
                { AdText.NetworkKey(), network },
                { AdText.ValueKey(), valueText },
                { AdText.CurrencyKey(), currency.ToString() },
                { AdText.LabelKey(), label },
                { AdText.TagKey(), tag }
            };
            LogAnalyticsEvent(AdText.StandardEvent(), data);
        }

        /// <summary>
        /// The value stays unscaled if the format equals either raw format, ignoring case, or if
        /// its lowercased text contains LevelRawFormatPart. Otherwise it is multiplied by the rate,
        /// which defaults to 5441. It is logged as LevelEvent.
        /// </summary>
        private static void SendLevelEvent(string source, string unitId, string name, string format, string network, double value, string currency, string label, string tag = "")
        {
            // 对价值进行处理
            float rate = 5441;
            if (extraParams.TryGetValue(AdText.LevelRateKey(), out object rateValue) && float.TryParse(Convert.ToString(rateValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsed))
            {
                rate = parsed;
            }
            // ToLower uses the current culture, so the Contains check can behave differently on
            // some device locales than the ordinal Equals checks.
            double scaled = format.Equals(AdText.LevelRawFormatA(), StringComparison.OrdinalIgnoreCase) || format.Equals(AdText.LevelRawFormatB(), StringComparison.OrdinalIgnoreCase) || format.ToLower().Contains(AdText.LevelRawFormatPart()) ? value : value * rate;
            string valueText = scaled.ToString(CultureInfo.InvariantCulture).Replace('\uFFA5', '>');

            Dictionary<string, string> data = new()
            {
                { AdText.LevelCategoryKey(), AdText.LevelCategoryValue() },
                { AdText.LevelSourceKey(), source.ToString() },
                { AdText.LevelFormatKey(), format },
                { AdText.LevelUnitIdKey(), unitId },
                { AdText.LevelNameKey(), name },
                { AdText.LevelNetworkKey(), network },
                { AdText.LevelValueKey(), valueText },
                { AdText.LevelCurrencyKey(), currency.ToString() },
                { AdText.LevelLabelKey(), label },
                { AdText.LevelTagKey(), tag }
            };
            LogAnalyticsEvent(AdText.LevelEvent(), data);
        }

        /// <summary>
        /// Sends a single app-launch pair with no guard, so each call logs another launch event.
        /// </summary>
        public static void ReportAppLaunch()
        {
            Dictionary<string, string> data = new()
            {
                { AdText.AppLaunchKey(), AdText.AppLaunchValue() }
            };
            LogAnalyticsEvent(AdText.AppLaunchEvent(), data);
        }

        /// <summary>
        /// The name is stored under CurrencyKey. The start, end and float delta are written with
        /// the invariant culture, as in SendRangeEvent.
        /// </summary>
        public static void SendProgressEvent(string name, float start, float end)
        {
            Dictionary<string, string> data = new()
            {
                { AdText.CategoryKey(), AdText.CategoryValue() },
                { AdText.CurrencyKey(), name },
                { AdText.ProgressStartKey(), start.ToString(CultureInfo.InvariantCulture) },
                { AdText.ProgressEndKey(), end.ToString(CultureInfo.InvariantCulture) },
                { AdText.ProgressDeltaKey(), (end - start).ToString(CultureInfo.InvariantCulture) }
            };
            LogAnalyticsEvent(AdText.ProgressEvent(), data);
        }

        /// <summary>
        /// Only id is kept. The three tag arguments are ignored, exactly as in SetSessionKey.
        /// </summary>
        public static void SetSessionIdWithTag(string id, string first, string second, string third)
        {
            sessionId = id;
        }

        private static void BindDefaultHandler()
        {
            EventBus.Subscribe(CallbackCache.CallbackTarget.HandleCallback);
        }

        public static void SetSessionKey(string id, string first, string second, string third)
        {
            sessionId = id;
        }

        public static void SendCurrencyEvent(string name, float start, float end)
        {
            Dictionary<string, string> data = new()
            {
                { AdText.CurrencyCategoryKey(), AdText.CurrencyCategoryValue() },
                { AdText.CurrencyNameKey(), name },
                { AdText.CurrencyStartKey(), start.ToString(CultureInfo.InvariantCulture) },
                { AdText.CurrencyEndKey(), end.ToString(CultureInfo.InvariantCulture) },
                { AdText.CurrencyDeltaKey(), (end - start).ToString(CultureInfo.InvariantCulture) }
            };
            LogAnalyticsEvent(AdText.CurrencyEvent(), data);
        }

        /// <summary>
        /// Behaves like OnInitFailed, including logging InitFailedMessage.
        /// </summary>
        private static void OnSyncFailed(int code)
        {
            DebugLogger.LogText(AdText.InitFailedMessage() + code.ToString());
            TrackingStatusReader.CountChanged -= OnCountChanged;
            StartSdkFromEvent();
        }

        public static string ChannelName() => appKey;

        /// <summary>
        /// Runs the SDK start path once. The initialized flag is set before AppsFlyer.startSDK, so
        /// a re-entrant or repeated call returns early.
        /// </summary>
        private static void StartTracking3()
        {
            if (initialized)
            {
                return;
            }
            initialized = true;
            DebugLogger.LogText(AdText.SdkStartMessage());
            AppsFlyer.startSDK();
            // startupTime is recorded right after the SDK starts; ReportSessionDuration5 measures
            // elapsed time from it.
            startupTime = Time.realtimeSinceStartup;
            ReportLaunchEvent();
            RegisterHandlers();
            ReportSdkConfig();
        }

        public static string SessionId() => sessionId;

        /// <summary>
        /// Builds one device record and logs it under four event names. Three copies are made with
        /// Utility.CloneDictionary before any event is logged, so each LogAnalyticsEvent call
        /// receives its own dictionary object.
        /// </summary>
        public static void SendDeviceEvent(string unitId, string valueText, string firstDetail, string secondDetail)
        {
            Dictionary<string, string> data = new()
            {
                { AdText.CategoryKey(), AdText.CategoryValue() },
                { AdText.SourceKey(), AdText.DeviceSourceValue() },
                { AdText.FormatKey(), AdText.DeviceFormatValue() },
                { AdText.UnitIdKey(), unitId },
                { AdText.NameKey(), AdText.EmptyFieldValue() },
                { AdText.NetworkKey(), AdText.EmptyFieldValue() },
                { AdText.ValueKey(), valueText },
                { AdText.CurrencyKey(), AdText.DeviceSourceValue() },
                { AdText.FirstDetailKey(), firstDetail },
                { AdText.SecondDetailKey(), secondDetail }
            };
            Dictionary<string, string> standardData = Utility.CloneDictionary<string, string>(data);
            Dictionary<string, string> releaseData = Utility.CloneDictionary<string, string>(data);
            Dictionary<string, string> externalData = Utility.CloneDictionary<string, string>(data);

            LogAnalyticsEvent(AdText.AppFlowEvent(), data);
            LogAnalyticsEvent(AdText.StandardEvent(), standardData);
            LogAnalyticsEvent(AdText.ReleaseEvent(), releaseData);
            LogAnalyticsEvent(AdText.ExternalEvent(), externalData);
        }

        // 自定义埋点使用 携带自定义属性
        public static void SendKeyedEvent(string eventName, Dictionary<string, string> parameters = null) => SendTrackedEvent(eventName, parameters);

        /// <summary>
        /// Unlike SendNamedEvent, SendKeyedEvent and SendTaggedEvent, this goes through
        /// SendEventWithTrackingDefaults, and parameters has no default value.
        /// </summary>
        public static void ForwardEvent(string eventName, Dictionary<string, string> parameters) => SendEventWithTrackingDefaults(eventName, parameters);

        private static void BindRetryHandler()
        {
            EventBus.Subscribe(CallbackCache.CallbackTarget.HandleCallback);
        }

        public static void DispatchChargeEvent(string source, string unitId, ProfileData profile, string currency, string label, string tag = "")
        {
            // The floor here is zero, so zero and negative scores are dropped, unlike the negative
            // floors of the other Dispatch methods.
            if (profile.Score <= 0)
            {
                return;
            }

            EventReporter.ReportFlowStart(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score.ToString(CultureInfo.InvariantCulture), currency, label, tag);

            UploadAppFlow(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, currency, label, tag);
            ReportRevenue(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, currency, label, tag);
            TrackLocalizedValue(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, currency, label, tag);
            UploadVariantChannel(source, unitId, profile.Name, profile.Region, profile.Address, profile.Score, currency, label, tag);
        }

        private static void BindTimeoutHandler()
        {
            EventBus.Subscribe(CallbackCache.CallbackTarget.HandleCallback);
        }

        public static void SendTaggedEvent(string eventName, Dictionary<string, string> parameters = null) => SendTrackedEvent(eventName, parameters);

        /// <summary>
        /// Splits long text into pieces for sending. Text of 82 characters or fewer, including null
        /// or empty text, comes back as a single item unchanged. Longer text is cut into
        /// 56-character pieces with a shorter last piece; for example, 100 characters give ceil(100
        /// / 56) = 2 pieces of 56 and 44, and 83 characters give 56 and 27.
        /// </summary>
        public static List<string> SplitText(string text)
        {
            List<string> parts = new();
            if (string.IsNullOrEmpty(text) || text.Length <= 82)
            {
                parts.Add(text);
                return parts;
            }
            // The division uses a double literal, so Ceiling rounds up a partial last piece
            // instead of integer division dropping it.
            int count = (int)System.Math.Ceiling(text.Length / 56d);
            for (int i = 0; i < count; i++)
            {
                int offset = i * 56;
                int remaining = text.Length - offset;
                int length = System.Math.Min(56, remaining);
                string part = text.Substring(offset, length);
                parts.Add(part);
            }
            return parts;
        }

        /// <summary>
        /// Uses the same raw-format test as SendLevelEvent, with the Score* strings and a default
        /// rate of -7570, and logs the result as ReleaseEvent.
        /// </summary>
        private static void SendScoreEvent(string source, string unitId, string name, string format, string network, double value, string currency, string label, string tag = "")
        {
            // 对价值进行处理
            float rate = -7570;
            if (extraParams.TryGetValue(AdText.ScoreRateKey(), out object rateValue) && float.TryParse(Convert.ToString(rateValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsed))
            {
                rate = parsed;
            }
            double scaled = format.Equals(AdText.ScoreRawFormatA(), StringComparison.OrdinalIgnoreCase) || format.Equals(AdText.ScoreRawFormatB(), StringComparison.OrdinalIgnoreCase) || format.ToLower().Contains(AdText.ScoreRawFormatPart()) ? value : value * rate;
            string valueText = scaled.ToString(CultureInfo.InvariantCulture).Replace('@', 'V');
            Dictionary<string, string> data = new()
            {
                { AdText.CategoryKey(), AdText.CategoryValue() },
                { AdText.SourceKey(), source.ToString() },
                { AdText.FormatKey(), format },
                { AdText.UnitIdKey(), unitId },
                { AdText.NameKey(), name },
                { AdText.NetworkKey(), network },
                { AdText.ValueKey(), valueText },
                { AdText.CurrencyKey(), currency.ToString() },
                { AdText.LabelKey(), label },
                { AdText.TagKey(), tag }
            };
            LogAnalyticsEvent(AdText.ReleaseEvent(), data);
        }

        /// <summary>
        /// Sends seconds elapsed since StartTracking3 recorded startupTime, together with the
        /// current sessionId. For example, startupTime 12.5 and a current realtime of 72.5 send
        /// "60".
        /// </summary>
        public static void ReportSessionDuration5()
        {
            if (sessionReported)
            {
                return;
            }
            Dictionary<string, string> data = new()
            {
                { AdText.SessionDurationKey(), (Time.realtimeSinceStartup - startupTime).ToString(CultureInfo.InvariantCulture) },
                { AdText.SessionIdKey(), sessionId }
            };
            LogAnalyticsEvent(AdText.SessionDurationEvent(), data);
            // The flag is set only after the event is logged, so if LogAnalyticsEvent throws, a
            // later call tries again; once set, every later call returns early.
            sessionReported = true;
        }

        /// <summary>
        /// Has no guard flag, unlike ReportSessionDuration5, so each call sends another install
        /// event.
        /// </summary>
        public static void ReportInstallEvent2()
        {
            Dictionary<string, string> data = new()
            {
                { AdText.InstallKey(), AdText.InstallValue() }
            };
            LogAnalyticsEvent(AdText.InstallEvent(), data);
        }
    }
}
