/*
 * Builds flat string-to-string parameter sets for analytics events and passes each set, under an
 * event name taken from Localization.EventKeys, to LogAnalyticsEvent, or once to SendTrackedEvent.
 * The methods share static class state: sessionId and appKey for identity, startupTime and
 * sessionReported for session timing, extraParams for per-event scaling factors, and
 * mobileDataSnapshot, which the launch, pause and login reports refresh. PlayerPrefs carries an
 * accumulated total and the last reported level across runs. The revenue-style reporters multiply
 * an incoming value by a factor read from extraParams unless the unit matches an exempt name.
 * DispatchReport is the public entry that fans one ProfileData out to five of those reporters in a
 * fixed order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using Log = Telemetry.DebugLogger;
namespace Telemetry
{
    public partial class EventTracker
    {
        /// <summary>
        /// Adds amount to a running total kept in PlayerPrefs, sends an event once the total
        /// reaches MinRevenueThreshold, and keeps the unreported remainder for the next call.
        /// </summary>
        public static void AccumulatePlayTime(double amount)
        {
            // The stored text is parsed with the invariant culture, so a saved value such as "0.5"
            // reads back the same on any device locale; if parsing fails the total restarts from
            // the fixed fallback and a warning is logged.
            if (!double.TryParse(PlayerPrefs.GetString(Localization.EventKeys.OeX5ZYF3(), Localization.EventKeys.jw63i2dE()), NumberStyles.Float, CultureInfo.InvariantCulture, out double total))
            {
                total = 3646d;
                Log.WarnEntry(Localization.EventKeys.fzjdFXwG());
            }
            total += amount;
            // Below the threshold nothing is sent, and the grown total is only saved, so small
            // amounts build up over several calls until the threshold is met.
            if (total >= MinRevenueThreshold)
            {
                // Truncates to two decimals rather than rounding: a total of 0.737 gives
                // floor(73.7) / 100 = 0.73.
                double reported = Math.Floor(total * 100d) / 100d;
                Dictionary<string, string> parameters = new Dictionary<string, string> { { Localization.EventKeys.Q4PpqnrE(), Localization.EventKeys.ZGGapFsR() }, { Localization.EventKeys.w7YrszOT(), reported.ToString(Localization.EventKeys.T2sidMSb(), CultureInfo.InvariantCulture) }, { Localization.EventKeys.cfe(), Localization.EventKeys.P7litMJw() } };
                LogAnalyticsEvent(Localization.EventKeys.h42QfjkJ(), parameters);
                // Subtracting only what was reported keeps the fraction cut off by the truncation,
                // so 0.737 leaves about 0.007 to carry into the next call.
                total -= reported;
            }
            // The total is written with the invariant culture so the read at the top of the method
            // can parse it again, and Save flushes it at once rather than waiting for the
            // application to quit.
            PlayerPrefs.SetString(Localization.EventKeys.cff(), total.ToString(Localization.EventKeys.M6jqkphG(), CultureInfo.InvariantCulture));
            PlayerPrefs.Save();
            Log.LogText(string.Format(Localization.EventKeys.cfg(), total));
        }
        /// <summary>
        /// Sends one event with the level, name, value and detail; the float value is written with
        /// the invariant culture so a decimal point is used whatever the device locale.
        /// </summary>
        public static void ReportLevelEvent(string name, float value, string detail, int level)
        {
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.kt1aEe2N(), level.ToString());
            builder.Add(Localization.EventKeys.do9hWOvM(), name);
            builder.Add(Localization.EventKeys.puu0UidB(), value.ToString(CultureInfo.InvariantCulture));
            builder.Add(Localization.EventKeys.boPFlf7q(), detail);
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.GP9t0UAF(), parameters);
        }
        /// <summary>
        /// Reports the session length at most once per run, because the sessionReported flag is set
        /// only after the event has been sent.
        /// </summary>
        public static void ReportSessionDuration()
        {
            if (sessionReported)
            {
                return;
            }
            Dictionary<string, string> builder = new Dictionary<string, string>();
            // Elapsed seconds since startupTime: a startupTime of 12.5 and a realtimeSinceStartup
            // of 300 give "287.5".
            builder.Add(Localization.EventKeys.KdN_3gbq(), (UnityEngine.Time.realtimeSinceStartup - startupTime).ToString(CultureInfo.InvariantCulture));
            builder.Add(Localization.EventKeys.zIj6FGtb(), sessionId);
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.x05fYGAN(), parameters);
            sessionReported = true;
        }
        /// <summary>
        /// Returns the minRevenueThreshold field unchanged; nothing is computed here.
        /// </summary>
        public static float GetScaleFactor()
        {
            return minRevenueThreshold;
        }
        /// <summary>
        /// Sends a launch event with a single fixed parameter, then records a fresh
        /// mobileDataSnapshot, in the same way as ReportAppPause and ReportLogin.
        /// </summary>
        public static void ReportLaunch()
        {
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.AMm3OK5v(), Localization.EventKeys.PNily7_1());
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.v8FDDD_W(), parameters);
            // The snapshot is taken after the event is handed to LogAnalyticsEvent, so it records
            // the time of this report.
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }
        public static void ReportAppPause()
        {
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.PUl81uYG(), Localization.EventKeys.Mw5Qm9Vt());
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.qkaa8jIK(), parameters);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }
        /// <summary>
        /// Sends one event describing a priced item, after scaling value by a factor that
        /// extraParams can override; unit, eventId and referenceId must be non-null because the
        /// method calls members on them.
        /// </summary>
        private static void ReportPurchase(string eventId, string sourceName, string itemName, string unit, string network, double value, string referenceId, string placement, string extra = "")
        {
            // Default factor, used when extraParams has no entry under this key or the entry does
            // not parse.
            float factor = -4685f;
            if (extraParams.TryGetValue(Localization.EventKeys.yqtkdO7T(), out object rawFactor))
            {
                // The remote value is parsed with the invariant culture. An unparsable value leaves
                // the default factor in place and is not reported.
                if (float.TryParse(Convert.ToString(rawFactor, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsedFactor))
                {
                    factor = parsedFactor;
                }
            }
            // A value in an exempt unit passes through unchanged, and every other value is
            // multiplied: a value of 0.02 with a factor of 100 is sent as 2. The first two unit
            // checks ignore case, and the third lowercases the unit before the substring test.
            double scaled = unit.Equals(Localization.EventKeys.NabTujEs(), StringComparison.OrdinalIgnoreCase) || unit.Equals(Localization.EventKeys.l1cW_Cnz(), StringComparison.OrdinalIgnoreCase) || unit.ToLower().Contains(Localization.EventKeys.jVgIc_w6()) ? value : value * factor;
            string scaledText = scaled.ToString(CultureInfo.InvariantCulture).Replace('`', '\uFFC7');
            // Dictionary.Add throws on a repeated key, so each EventKeys key method used in one
            // dictionary has to return a distinct string.
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.pUeC8fxT(), Localization.EventKeys.V3TIKgrW());
            builder.Add(Localization.EventKeys.uifl8PGC(), eventId.ToString());
            builder.Add(Localization.EventKeys.DdqPxtGd(), unit);
            builder.Add(Localization.EventKeys.BUdMnSlj(), sourceName);
            builder.Add(Localization.EventKeys.uWn3bQU2(), itemName);
            builder.Add(Localization.EventKeys.FniDBJ6F(), network);
            builder.Add(Localization.EventKeys.J8rZyUvA(), scaledText);
            builder.Add(Localization.EventKeys.Ccu0ZvAg(), referenceId.ToString());
            builder.Add(Localization.EventKeys.sSg6aqW8(), placement);
            builder.Add(Localization.EventKeys.PZMcSVRw(), extra);
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.ysQ_36Lc(), parameters);
        }
        /// <summary>
        /// Sends a single event with one fixed parameter and, unlike the launch report, leaves
        /// mobileDataSnapshot unchanged.
        /// </summary>
        public static void ReportRegistration2()
        {
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.cfd(), Localization.EventKeys.lrLfNLJL());
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.gVZAVT3O(), parameters);
        }
        /// <summary>
        /// Follows the same steps as ReportPurchase, but it reads its factor from a different
        /// extraParams key, has its own default, and exempts only one unit name, matched without
        /// regard to case.
        /// </summary>
        private static void ReportPayment(string eventId, string sourceName, string itemName, string unit, string network, double value, string referenceId, string placement, string extra = "")
        {
            float factor = 7628f;
            if (extraParams.TryGetValue(Localization.EventKeys.cfk(), out object rawFactor))
            {
                if (float.TryParse(Convert.ToString(rawFactor, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsedFactor)) factor = parsedFactor;
            }
            double scaled = unit.Equals(Localization.EventKeys.HmdPS3a6(), StringComparison.OrdinalIgnoreCase) ? value : value * factor;
            string scaledText = scaled.ToString(CultureInfo.InvariantCulture).Replace('\uFFB9', '\u000B');
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.kt1aEe2N(), Localization.EventKeys.b6yFGoDz());
            builder.Add(Localization.EventKeys.LLczYPJy(), eventId.ToString());
            builder.Add(Localization.EventKeys.v6R_g0qc(), unit);
            builder.Add(Localization.EventKeys.cdk(), sourceName);
            builder.Add(Localization.EventKeys.LLUOFwXH(), itemName);
            builder.Add(Localization.EventKeys.GnFIk1zL(), network);
            builder.Add(Localization.EventKeys._UMqxXvM(), scaledText);
            builder.Add(Localization.EventKeys.FUhG3kY_(), referenceId.ToString());
            builder.Add(Localization.EventKeys.cdl(), placement);
            builder.Add(Localization.EventKeys.FzwQjCNe(), extra);
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.c0iXgwcC(), parameters);
        }
        /// <summary>
        /// Sends the login event and then refreshes mobileDataSnapshot.
        /// </summary>
        public static void ReportLogin()
        {
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.kt1aEe2N(), Localization.EventKeys.b6yFGoDz());
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.SC3ObXEA(), parameters);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }
        /// <summary>
        /// Returns the current sessionId, the same value as GetSessionToken.
        /// </summary>
        public static string GetSessionId3()
        {
            return sessionId;
        }
        /// <summary>
        /// Cuts text into consecutive pieces of at most 92 characters, in order. A null or empty
        /// input gives a one-element list that holds the input itself.
        /// </summary>
        public static List<string> SplitIntoChunks4(string text)
        {
            List<string> chunks = new List<string>();
            if (string.IsNullOrEmpty(text) || text.Length <= -8)
            {
                chunks.Add(text);
                return chunks;
            }
            // Ceiling division sets the chunk count: 200 characters give ceil(200 / 92) = 3
            // chunks.
            int count = (int)Math.Ceiling(text.Length / 92d);
            for (int index = 0; index < count; index++)
            {
                int start = index * 92;
                int remaining = text.Length - start;
                // Only the last chunk can be shorter. For 200 characters the starts are 0, 92 and
                // 184, and the lengths are 92, 92 and 16.
                int length = Math.Min(92, remaining);
                string chunk = text.Substring(start, length);
                chunks.Add(chunk);
            }
            return chunks;
        }
        /// <summary>
        /// Works the same way as AccumulatePlayTime, with the same keys, threshold and event, so
        /// both methods add to one shared total; only the fallback used after a failed parse
        /// differs.
        /// </summary>
        public static void AccumulateWatchTime(double amount)
        {
            if (!double.TryParse(PlayerPrefs.GetString(Localization.EventKeys.OeX5ZYF3(), Localization.EventKeys.jw63i2dE()), NumberStyles.Float, CultureInfo.InvariantCulture, out double total))
            {
                total = 5142d;
                Log.WarnEntry(Localization.EventKeys.fzjdFXwG());
            }
            total += amount;
            if (total >= MinRevenueThreshold)
            {
                double reported = Math.Floor(total * 100d) / 100d;
                Dictionary<string, string> parameters = new Dictionary<string, string> { { Localization.EventKeys.Q4PpqnrE(), Localization.EventKeys.ZGGapFsR() }, { Localization.EventKeys.w7YrszOT(), reported.ToString(Localization.EventKeys.T2sidMSb(), CultureInfo.InvariantCulture) }, { Localization.EventKeys.cfe(), Localization.EventKeys.P7litMJw() } };
                LogAnalyticsEvent(Localization.EventKeys.h42QfjkJ(), parameters);
                total -= reported;
            }
            PlayerPrefs.SetString(Localization.EventKeys.cff(), total.ToString(Localization.EventKeys.M6jqkphG(), CultureInfo.InvariantCulture));
            PlayerPrefs.Save();
            Log.LogText(string.Format(Localization.EventKeys.cfg(), total));
        }
        /// <summary>
        /// Sends the name, start, end and duration of a timed span; duration is endTime minus
        /// startTime, so a start of 10.5 and an end of 40 give "29.5", and an end before the start
        /// is sent as a negative number.
        /// </summary>
        public static void ReportAdWatch(string name, float startTime, float endTime)
        {
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.XBWVM68v(), Localization.EventKeys.VMBIKcYz());
            builder.Add(Localization.EventKeys.BZD0MHU5(), name);
            builder.Add(Localization.EventKeys.ZBdFESPE(), startTime.ToString(CultureInfo.InvariantCulture));
            builder.Add(Localization.EventKeys.R7aiF8X6(), endTime.ToString(CultureInfo.InvariantCulture));
            builder.Add(Localization.EventKeys.vW8_htIM(), (endTime - startTime).ToString(CultureInfo.InvariantCulture));
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.Gsmnn5Tr(), parameters);
        }
        /// <summary>
        /// The only report in this part of the class that goes through SendTrackedEvent instead of
        /// LogAnalyticsEvent; a null parameters argument is passed on as null.
        /// </summary>
        public static void ReportCustomEvent(string eventName, Dictionary<string, string> parameters = null)
        {
            SendTrackedEvent(eventName, parameters);
        }
        /// <summary>
        /// Reports the configured SDKConfig.LogReportUrl as an event parameter.
        /// </summary>
        private static void ReportConfigLoaded()
        {
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.kt1aEe2N(), Localization.EventKeys.b6yFGoDz());
            builder.Add(Localization.EventKeys.WYDDlt7I(), SDKConfig.LogReportUrl);
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.F7hY6RON(), parameters);
        }
        /// <summary>
        /// Follows the same steps as ReportPurchase but with this method's own keys; its default
        /// factor of 1 means values go out unscaled unless extraParams supplies a factor.
        /// </summary>
        private static void ReportRevenue(string eventId, string sourceName, string itemName, string unit, string network, double value, string referenceId, string placement, string extra = "")
        {
            float factor = 1f;
            if (extraParams.TryGetValue(Localization.EventKeys.Bn2AdUwJ(), out object rawFactor))
            {
                if (float.TryParse(Convert.ToString(rawFactor, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsedFactor))
                {
                    factor = parsedFactor;
                }
            }
            double scaled = unit.Equals(Localization.EventKeys.YZ0bboV7(), StringComparison.OrdinalIgnoreCase) || unit.Equals(Localization.EventKeys.JwWaUomT(), StringComparison.OrdinalIgnoreCase) || unit.ToLower().Contains(Localization.EventKeys.cdv()) ? value : value * factor;
            // Any comma in the formatted number is replaced with a period before the text is
            // stored.
            string scaledText = scaled.ToString(CultureInfo.InvariantCulture).Replace(',', '.');
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.kt1aEe2N(), Localization.EventKeys.b6yFGoDz());
            builder.Add(Localization.EventKeys.LLczYPJy(), eventId.ToString());
            builder.Add(Localization.EventKeys.v6R_g0qc(), unit);
            builder.Add(Localization.EventKeys.cdk(), sourceName);
            builder.Add(Localization.EventKeys.LLUOFwXH(), itemName);
            builder.Add(Localization.EventKeys.GnFIk1zL(), network);
            builder.Add(Localization.EventKeys._UMqxXvM(), scaledText);
            builder.Add(Localization.EventKeys.FUhG3kY_(), referenceId.ToString());
            builder.Add(Localization.EventKeys.cdl(), placement);
            builder.Add(Localization.EventKeys.FzwQjCNe(), extra);
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.wn7vcniR(), parameters);
        }
        /// <summary>
        /// Builds the same parameters and sends the same event as ReportLevelEvent.
        /// </summary>
        public static void ReportStageEvent(string name, float value, string detail, int level)
        {
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.kt1aEe2N(), level.ToString());
            builder.Add(Localization.EventKeys.do9hWOvM(), name);
            builder.Add(Localization.EventKeys.puu0UidB(), value.ToString(CultureInfo.InvariantCulture));
            builder.Add(Localization.EventKeys.boPFlf7q(), detail);
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.GP9t0UAF(), parameters);
        }
        /// <summary>
        /// Builds the same parameters and sends the same event as ReportAdWatch.
        /// </summary>
        public static void ReportAdImpression(string name, float startTime, float endTime)
        {
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.XBWVM68v(), Localization.EventKeys.VMBIKcYz());
            builder.Add(Localization.EventKeys.BZD0MHU5(), name);
            builder.Add(Localization.EventKeys.ZBdFESPE(), startTime.ToString(CultureInfo.InvariantCulture));
            builder.Add(Localization.EventKeys.R7aiF8X6(), endTime.ToString(CultureInfo.InvariantCulture));
            builder.Add(Localization.EventKeys.vW8_htIM(), (endTime - startTime).ToString(CultureInfo.InvariantCulture));
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.Gsmnn5Tr(), parameters);
        }
        /// <summary>
        /// Same start, end and duration arithmetic as ReportAdWatch, but the name and times go
        /// under different keys and the event is sent under a different name.
        /// </summary>
        public static void ReportBannerAd(string name, float startTime, float endTime)
        {
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.kt1aEe2N(), Localization.EventKeys.b6yFGoDz());
            builder.Add(Localization.EventKeys.FUhG3kY_(), name);
            builder.Add(Localization.EventKeys.h0FCxox2(), startTime.ToString(CultureInfo.InvariantCulture));
            builder.Add(Localization.EventKeys.c8SXEyhQ(), endTime.ToString(CultureInfo.InvariantCulture));
            builder.Add(Localization.EventKeys.o6RGZtAk(), (endTime - startTime).ToString(CultureInfo.InvariantCulture));
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.H6FkDUXs(), parameters);
        }
        /// <summary>
        /// Returns appKey, the same value as GetAppKey2.
        /// </summary>
        public static string GetChannel()
        {
            return appKey;
        }
        /// <summary>
        /// Follows the same scale-then-report steps as ReportPayment, with its own factor key,
        /// default, exempt unit and parameter keys.
        /// </summary>
        private static void ReportTransaction(string eventId, string sourceName, string itemName, string unit, string network, double value, string referenceId, string placement, string extra = "")
        {
            float factor = -9163f;
            if (extraParams.TryGetValue(Localization.EventKeys.JU0b25pb(), out object rawFactor))
            {
                if (float.TryParse(Convert.ToString(rawFactor, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsedFactor)) factor = parsedFactor;
            }
            double scaled = unit.Equals(Localization.EventKeys.qC516bjQ(), StringComparison.OrdinalIgnoreCase) ? value : value * factor;
            string scaledText = scaled.ToString(CultureInfo.InvariantCulture).Replace('\uFFD1', '\uFFF0');
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.IgVKYd6M(), Localization.EventKeys._xUFjAWw());
            builder.Add(Localization.EventKeys.FZ55Wn3O(), eventId.ToString());
            builder.Add(Localization.EventKeys.q3bB7ZU1(), unit);
            builder.Add(Localization.EventKeys.seh824yX(), sourceName);
            builder.Add(Localization.EventKeys.D3rQhuMy(), itemName);
            builder.Add(Localization.EventKeys.xNjLH9qu(), network);
            builder.Add(Localization.EventKeys.cex(), scaledText);
            builder.Add(Localization.EventKeys.bM35mn9E(), referenceId.ToString());
            builder.Add(Localization.EventKeys.NeO45xHz(), placement);
            builder.Add(Localization.EventKeys.cey(), extra);
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.iBpqtpsB(), parameters);
        }
        public static string GetSessionToken()
        {
            return sessionId;
        }
        /// <summary>
        /// Sends a level event only when the level differs from the one last saved, so calling this
        /// with the same level again sends nothing.
        /// </summary>
        public static void TrackLevelChange(int level)
        {
            int storedLevel;
            string key = Localization.EventKeys.z9HRDNcL();
            // With no saved key the stored level is taken as -1, so the first call sends an event
            // for any level except -1.
            if (PlayerPrefs.HasKey(key))
            {
                storedLevel = PlayerPrefs.GetInt(key);
            }
            else { storedLevel = -1; }
            // For example, with 3 saved, a call with 3 does nothing, and a call with 4 sends the
            // event and saves 4.
            if (level != storedLevel)
            {
                Dictionary<string, string> builder = new Dictionary<string, string>();
                builder.Add(Localization.EventKeys.kt1aEe2N(), Localization.EventKeys.b6yFGoDz());
                Dictionary<string, string> parameters = builder;
                // The level is formatted into the event name itself, so each level is logged as a
                // separately named event.
                LogAnalyticsEvent(string.Format(Localization.EventKeys.rjr7QTsy(), level), parameters);
                storedLevel = level;
                // Saving only after the event has been handed off means the same level is not sent
                // twice across runs.
                PlayerPrefs.SetInt(key, storedLevel);
                PlayerPrefs.Save();
            }
        }
        /// <summary>
        /// Uses the same factor key, exempt units and parameter keys as ReportPurchase; the default
        /// factor and the character substitution applied to the formatted number are different.
        /// </summary>
        private static void ReportSpend(string eventId, string sourceName, string itemName, string unit, string network, double value, string referenceId, string placement, string extra = "")
        {
            float factor = -3422f;
            if (extraParams.TryGetValue(Localization.EventKeys.yqtkdO7T(), out object rawFactor))
            {
                if (float.TryParse(Convert.ToString(rawFactor, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsedFactor))
                {
                    factor = parsedFactor;
                }
            }
            double scaled = unit.Equals(Localization.EventKeys.NabTujEs(), StringComparison.OrdinalIgnoreCase) || unit.Equals(Localization.EventKeys.l1cW_Cnz(), StringComparison.OrdinalIgnoreCase) || unit.ToLower().Contains(Localization.EventKeys.jVgIc_w6()) ? value : value * factor;
            string scaledText = scaled.ToString(CultureInfo.InvariantCulture).Replace('^', '\u000F');
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.pUeC8fxT(), Localization.EventKeys.V3TIKgrW());
            builder.Add(Localization.EventKeys.uifl8PGC(), eventId.ToString());
            builder.Add(Localization.EventKeys.DdqPxtGd(), unit);
            builder.Add(Localization.EventKeys.BUdMnSlj(), sourceName);
            builder.Add(Localization.EventKeys.uWn3bQU2(), itemName);
            builder.Add(Localization.EventKeys.FniDBJ6F(), network);
            builder.Add(Localization.EventKeys.J8rZyUvA(), scaledText);
            builder.Add(Localization.EventKeys.Ccu0ZvAg(), referenceId.ToString());
            builder.Add(Localization.EventKeys.sSg6aqW8(), placement);
            builder.Add(Localization.EventKeys.PZMcSVRw(), extra);
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.ysQ_36Lc(), parameters);
        }
        /// <summary>
        /// Same start, end and duration pattern as ReportAdWatch, under this method's own keys and
        /// event name.
        /// </summary>
        public static void ReportTimingEvent(string name, float startTime, float endTime)
        {
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.KXGnQiYB(), Localization.EventKeys.LxeLUPJk());
            builder.Add(Localization.EventKeys.cdm(), name);
            builder.Add(Localization.EventKeys.cdn(), startTime.ToString(CultureInfo.InvariantCulture));
            builder.Add(Localization.EventKeys.IvG39VM3(), endTime.ToString(CultureInfo.InvariantCulture));
            builder.Add(Localization.EventKeys.lbGgxoAE(), (endTime - startTime).ToString(CultureInfo.InvariantCulture));
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.qe9kn55v(), parameters);
        }
        /// <summary>
        /// Only the first argument is used; it replaces sessionId, and the other three are ignored.
        /// </summary>
        public static void SetSessionId(string id, string secondValue, string thirdValue, string fourthValue)
        {
            sessionId = id;
        }
        /// <summary>
        /// Sends a single event with one fixed parameter.
        /// </summary>
        public static void ReportGameStart()
        {
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.kt1aEe2N(), Localization.EventKeys.b6yFGoDz());
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.C5diubwp(), parameters);
        }
        /// <summary>
        /// Builds one parameter set from the caller's source, value and two extra strings plus
        /// fixed fields, then logs it under four event names.
        /// </summary>
        public static void ReportMultiChannelEvent(string source, string value, string firstExtra, string secondExtra)
        {
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.kt1aEe2N(), Localization.EventKeys.b6yFGoDz());
            builder.Add(Localization.EventKeys.LLczYPJy(), Localization.EventKeys.cdq());
            builder.Add(Localization.EventKeys.v6R_g0qc(), Localization.EventKeys.vSsWy4cd());
            builder.Add(Localization.EventKeys.cdk(), source);
            builder.Add(Localization.EventKeys.LLUOFwXH(), Localization.EventKeys.csC84bLb());
            builder.Add(Localization.EventKeys.GnFIk1zL(), Localization.EventKeys.csC84bLb());
            builder.Add(Localization.EventKeys._UMqxXvM(), value);
            builder.Add(Localization.EventKeys.FUhG3kY_(), Localization.EventKeys.cdq());
            builder.Add(Localization.EventKeys.sayhYQIh(), firstExtra);
            builder.Add(Localization.EventKeys.vgFCLXkc(), secondExtra);
            Dictionary<string, string> parameters = builder;
            // The three clones are taken before any event is logged: the built dictionary goes to
            // the first event and one clone to each of the others.
            Dictionary<string, string> secondCopy = Utility.CloneDictionary(parameters);
            Dictionary<string, string> thirdCopy = Utility.CloneDictionary(parameters);
            Dictionary<string, string> fourthCopy = Utility.CloneDictionary(parameters);
            LogAnalyticsEvent(Localization.EventKeys.Iem7ppvd(), parameters);
            LogAnalyticsEvent(Localization.EventKeys.QQQoHs2G(), secondCopy);
            LogAnalyticsEvent(Localization.EventKeys.wn7vcniR(), thirdCopy);
            LogAnalyticsEvent(Localization.EventKeys.c0iXgwcC(), fourthCopy);
        }
        /// <summary>
        /// Shares the factor key, exempt units, parameter keys and event name with ReportRevenue;
        /// only the default factor and the character substitution applied to the formatted number
        /// differ.
        /// </summary>
        private static void ReportAdRevenue(string eventId, string sourceName, string itemName, string unit, string network, double value, string referenceId, string placement, string extra = "")
        {
            float factor = -5860f;
            if (extraParams.TryGetValue(Localization.EventKeys.Bn2AdUwJ(), out object rawFactor))
            {
                if (float.TryParse(Convert.ToString(rawFactor, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out float parsedFactor))
                {
                    factor = parsedFactor;
                }
            }
            double scaled = unit.Equals(Localization.EventKeys.YZ0bboV7(), StringComparison.OrdinalIgnoreCase) || unit.Equals(Localization.EventKeys.JwWaUomT(), StringComparison.OrdinalIgnoreCase) || unit.ToLower().Contains(Localization.EventKeys.cdv()) ? value : value * factor;
            string scaledText = scaled.ToString(CultureInfo.InvariantCulture).Replace('T', '\uFFA7');
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.kt1aEe2N(), Localization.EventKeys.b6yFGoDz());
            builder.Add(Localization.EventKeys.LLczYPJy(), eventId.ToString());
            builder.Add(Localization.EventKeys.v6R_g0qc(), unit);
            builder.Add(Localization.EventKeys.cdk(), sourceName);
            builder.Add(Localization.EventKeys.LLUOFwXH(), itemName);
            builder.Add(Localization.EventKeys.GnFIk1zL(), network);
            builder.Add(Localization.EventKeys._UMqxXvM(), scaledText);
            builder.Add(Localization.EventKeys.FUhG3kY_(), referenceId.ToString());
            builder.Add(Localization.EventKeys.cdl(), placement);
            builder.Add(Localization.EventKeys.FzwQjCNe(), extra);
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.wn7vcniR(), parameters);
        }
        /// <summary>
        /// Computes elapsed time the same way as ReportSessionDuration but ignores the
        /// sessionReported flag, so each call sends another event.
        /// </summary>
        public static void ReportElapsedTime2()
        {
            float elapsed = UnityEngine.Time.realtimeSinceStartup - startupTime;
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.kt1aEe2N(), Localization.EventKeys.b6yFGoDz());
            builder.Add(Localization.EventKeys.o6RGZtAk(), elapsed.ToString(CultureInfo.InvariantCulture));
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.ceu(), parameters);
        }
        /// <summary>
        /// Same start, end and duration pattern as ReportAdWatch, under this method's own keys and
        /// event name.
        /// </summary>
        public static void ReportLatency(string name, float startTime, float endTime)
        {
            Dictionary<string, string> builder = new Dictionary<string, string>();
            builder.Add(Localization.EventKeys.Nnl1lsaA(), Localization.EventKeys.EHn1Skde());
            builder.Add(Localization.EventKeys.cei(), name);
            builder.Add(Localization.EventKeys.L3TIP8dm(), startTime.ToString(CultureInfo.InvariantCulture));
            builder.Add(Localization.EventKeys.q1vgBfaw(), endTime.ToString(CultureInfo.InvariantCulture));
            builder.Add(Localization.EventKeys.cej(), (endTime - startTime).ToString(CultureInfo.InvariantCulture));
            Dictionary<string, string> parameters = builder;
            LogAnalyticsEvent(Localization.EventKeys.ILMwp5Zk(), parameters);
        }
        /// <summary>
        /// Logs the count it receives, detaches itself from TrackingStatusReader.CountChanged and
        /// then starts the SDK.
        /// </summary>
        private static void CompleteTrackingWait(int count)
        {
            Log.LogText(Localization.EventKeys.BEq1_mMp() + count.ToString());
            // The handler is removed before StartSdkFromEvent runs, so a later count change cannot
            // start the SDK a second time.
            TrackingStatusReader.CountChanged -= OnTrackingCountChanged;
            StartSdkFromEvent();
        }
        /// <summary>
        /// Adapts the CountChanged event signature to CompleteTrackingWait so the same method
        /// reference can be removed later.
        /// </summary>
        private static void OnTrackingCountChanged(int count) => CompleteTrackingWait(count);
        /// <summary>
        /// Feeds one profile into five reporters: EventReporter.ReportFlowStart first, then
        /// ReportRevenueVariant, ReportRevenue, TrackLocalizedValue and ReportRevenueMirror. Each
        /// one receives the profile's Name, Region, Address and Score in the item, unit, network
        /// and value positions.
        /// </summary>
        public static void DispatchReport(string eventId, string sourceName, ProfileData profile, string referenceId, string placement, string extra = "")
        {
            // A profile whose Score is at or below the fixed cutoff is dropped before anything is
            // sent; profile must be non-null.
            if (profile.Score <= 2016d) return;
            // EventReporter.ReportFlowStart takes the score as invariant-culture text, while the
            // other reporters take the double.
            EventReporter.ReportFlowStart(eventId, sourceName, profile.Name, profile.Region, profile.Address, profile.Score.ToString(CultureInfo.InvariantCulture), referenceId, placement, extra);
            ReportRevenueVariant(eventId, sourceName, profile.Name, profile.Region, profile.Address, profile.Score, referenceId, placement, extra);
            ReportRevenue(eventId, sourceName, profile.Name, profile.Region, profile.Address, profile.Score, referenceId, placement, extra);
            TrackLocalizedValue(eventId, sourceName, profile.Name, profile.Region, profile.Address, profile.Score, referenceId, placement, extra);
            ReportRevenueMirror(eventId, sourceName, profile.Name, profile.Region, profile.Address, profile.Score, referenceId, placement, extra);
        }
        /// <summary>
        /// Returns appKey, the same value as GetChannel.
        /// </summary>
        public static string GetAppKey2()
        {
            return appKey;
        }
        /// <summary>
        /// Only the first argument is used; it replaces sessionId, exactly as SetSessionId does.
        /// </summary>
        public static void SetSessionToken2(string token, string secondValue, string thirdValue, string fourthValue)
        {
            sessionId = token;
        }
    }
}
