/*
 * Turns calls from game and SDK code into analytics events. Most public methods fill a new
 * string-to-string dictionary with a constant first entry and the caller's arguments under fixed
 * keys, then pass it with an event name to AnalyticsBridge.SendEvent2. Many first rewrite one
 * character of one argument with string.Replace. The metric methods add an end-minus-start value,
 * and the Build…Json methods return the dictionary as a JSON string instead of sending it. The
 * Queue…Report methods wrap a payload in a ReportDispatch whose EmitPrimaryReport bumps a
 * persisted counter and throttles sends once it passes 15.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using UnityEngine;
using AdSdk;
using Newtonsoft.Json;

namespace AdSdk {
    /// <summary>
    /// Every member is static, so callers never create an EventReporter. Apart from readonly key
    /// strings it declares no fields; the counters it changes live in EncryptedDataStore under the
    /// two private keys declared further down.
    /// </summary>
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public class EventReporter {

        /// <summary>
        /// Groups four readonly strings. Each one comes from a single LocalizedStrings.Messages
        /// call made when this nested class is initialized, and is reused for the rest of the
        /// process because nothing here assigns it again.
        /// </summary>
        [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
        [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Is a nested class and has no namespace.")]
        public static class EventKeys {

            /// <summary>
            /// An exception thrown inside any of these initializer calls surfaces as a
            /// TypeInitializationException on the first use of EventKeys, not at the call site that
            /// caused it.
            /// </summary>
            public static readonly string PrimaryKey = LocalizedStrings.Messages.m5ZZ2fG6();
            public static readonly string SecondaryKey = LocalizedStrings.Messages.cqj();
            public static readonly string TertiaryKey = LocalizedStrings.Messages.BEaYZ27R();
            public static readonly string QuaternaryKey = LocalizedStrings.Messages.GLKM3VVa();

        }

        /// <summary>
        /// Follows the same pattern as EventKeys with three strings, fixed after the first access
        /// to CategoryKeys.
        /// </summary>
        [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
        [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Is a nested class and has no namespace.")]
        public static class CategoryKeys {

            public static readonly string FirstCategory = LocalizedStrings.Messages.n0fj1rrP();
            public static readonly string SecondCategory = LocalizedStrings.Messages.a0VUQdkL();
            public static readonly string ThirdCategory = LocalizedStrings.Messages.NIQSTMJs();

        }

        /// <summary>
        /// Holds two more fixed strings. Each nested class has its own static initialization, so
        /// these are fetched independently of EventKeys and CategoryKeys.
        /// </summary>
        [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
        [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Is a nested class and has no namespace.")]
        public static class SessionKeys {

            public static readonly string SessionIdKey = LocalizedStrings.Messages.cqk();
            public static readonly string SessionStateKey = LocalizedStrings.Messages.IIfw7vn8();

        }

        /// <summary>
        /// Builds an eleven-entry dictionary and sends it under one event name. The entries are a
        /// constant first entry, then eventId, action, category, the rewritten detail, source,
        /// target, label, amount, note and extra. Dictionary.Add throws ArgumentException on a
        /// repeated key, so every key call here must return a distinct string. ReportStoreEvent,
        /// ReportAchievementEvent, ReportBattleEvent and ReportHeroEvent use the same key calls and
        /// event name and differ only in the character swap applied to detail.
        /// </summary>
        public static void ReportSessionDetailed(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            // Replace is called on detail before anything else, so a null detail throws
            // NullReferenceException and nothing is sent. Every occurrence of the first character
            // becomes the second, and a detail that lacks it passes through unchanged.
            string sanitized = detail.Replace('\uFFD2', '\uFFE2');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.pzKmclx4(), LocalizedStrings.Messages.qp7Ka1vQ());
            // Calling ToString() on a string returns the same text. It throws
            // NullReferenceException when eventId is null, so a null id stops the event before
            // SendEvent2.
            parameters.Add(LocalizedStrings.Messages.UUiastfq(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.J0m9Viph(), action);
            parameters.Add(LocalizedStrings.Messages.cqt(), category);
            parameters.Add(LocalizedStrings.Messages.H50VtPFJ(), sanitized);
            parameters.Add(LocalizedStrings.Messages.FXV7zZ8l(), source);
            parameters.Add(LocalizedStrings.Messages.BhBiGFGH(), target);
            parameters.Add(LocalizedStrings.Messages.xP4rCrXv(), label);
            parameters.Add(LocalizedStrings.Messages.RuF3F7tr(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.XiIyZMQG(), note);
            // extra defaults to an empty string, so a caller that omits it still sends this key,
            // with an empty value rather than a missing entry.
            parameters.Add(LocalizedStrings.Messages.PfZjEqoG(), extra);
            Dictionary<string, string> payload = parameters;
            // payload and parameters are the same object. This method keeps no reference to it
            // after the call, so the dictionary's further life depends only on SendEvent2.
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.cqu(), payload);
        }

        /// <summary>
        /// Wraps payload in a new ReportDispatch and passes its EmitPrimaryReport, as an Action, to
        /// m1Y89yBG on UnityMainThreadDispatcher.dph. This method touches no counter and sends
        /// nothing itself; that work is in EmitPrimaryReport. A null payload is accepted here and
        /// only throws later, when EmitPrimaryReport calls Payload.ToString().
        /// </summary>
        public static void QueueFirstReport(string payload) {
            // A fresh ReportDispatch per call gives each queued action its own Payload, so two
            // queued reports cannot overwrite each other's text.
            ReportDispatch dispatch = new ReportDispatch();
            dispatch.Payload = payload;
            UnityMainThreadDispatcher.dph.m1Y89yBG(new Action(dispatch.EmitPrimaryReport));
        }

        /// <summary>
        /// Uses the same eleven-slot layout as ReportSessionDetailed, but with a separate set of
        /// key calls and the CypGQY7Z event name. ReportLobbyEvent, ReportMenuEvent,
        /// ReportVoiceEvent and ReportMiniGameEvent use this same set and differ only in the swap
        /// applied to detail.
        /// </summary>
        public static void ReportPurchaseEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            // Only detail is rewritten. The replacement here is the letter W, so after the swap a
            // W that came from the first character cannot be told apart from one that was already
            // in detail.
            string sanitized = detail.Replace('\uFFEA', 'W');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.cqw(), LocalizedStrings.Messages.jjPM7Frg());
            parameters.Add(LocalizedStrings.Messages.HtH9FUge(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.lvw8YNAO(), action);
            parameters.Add(LocalizedStrings.Messages.gXSBnBAm(), category);
            parameters.Add(LocalizedStrings.Messages._njyvY1M(), sanitized);
            parameters.Add(LocalizedStrings.Messages.uA_KCPS6(), source);
            parameters.Add(LocalizedStrings.Messages.HzPR6qKi(), target);
            parameters.Add(LocalizedStrings.Messages.cqx(), label);
            parameters.Add(LocalizedStrings.Messages.y5ljtbNS(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.qaKuERzQ(), note);
            parameters.Add(LocalizedStrings.Messages.Ye1wwRtr(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.CypGQY7Z(), payload);
        }

        /// <summary>
        /// Builds an eight-entry variant with no amount, note or extra: a constant first entry,
        /// eventId, action, category, label, detail, the rewritten source and target.
        /// ReportBuildEvent, ReportRegionEvent, ReportRefundEvent and ReportShareEvent share these
        /// key calls and the iwtjhBLd event name.
        /// </summary>
        public static void ReportLevelEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            // Here source, not detail, goes through Replace, so source must be non-null. detail is
            // stored as given and may be null, because a Dictionary accepts null values.
            string sanitized = source.Replace('\uFFE1', 'U');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.bpro0hVc(), LocalizedStrings.Messages.BONQ6F8c());
            parameters.Add(LocalizedStrings.Messages.H4YM31ZP(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.cqn(), action);
            parameters.Add(LocalizedStrings.Messages.cqo(), category);
            parameters.Add(LocalizedStrings.Messages.ILThQ_6N(), label);
            parameters.Add(LocalizedStrings.Messages.USXzH9Wl(), detail);
            parameters.Add(LocalizedStrings.Messages.dmh4U90_(), sanitized);
            // target.ToString() makes a null target throw here, while label and detail are stored
            // without any check.
            parameters.Add(LocalizedStrings.Messages.cqp(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.iwtjhBLd(), payload);
        }

        /// <summary>
        /// Returns a string instead of sending anything. It builds seven entries (eventId,
        /// category, action, label, rewritten detail, a formatted flag and target) and lets
        /// Json.NET serialize them. The result is a JSON object whose property names are the key
        /// strings and whose values are JSON strings, with null written as null. No constant first
        /// entry is added. BuildEventJson uses the same key calls and the same format call.
        /// </summary>
        public static string BuildAnalyticsJson(string eventId, string category, string action, string label, string detail, bool isEnabled, string target) {
            string sanitized = detail.Replace('\uFFB1', '\uFFB7');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.y9lcAMSh(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.Ny5xNcYv(), category);
            parameters.Add(LocalizedStrings.Messages.phH7zm3N(), action);
            parameters.Add(LocalizedStrings.Messages.S1pqiXzr(), label);
            parameters.Add(LocalizedStrings.Messages.hrWhxU9u(), sanitized);
            // The bool becomes the int 1 or 0 before formatting; true passes 1 as the only format
            // argument. The format string comes from LocalizedStrings, and string.Format throws
            // FormatException if it refers to any argument index above 0.
            parameters.Add(LocalizedStrings.Messages.BZvoa9qF(), string.Format(LocalizedStrings.Messages.bxmUMe0z(), isEnabled ? 1 : 0));
            parameters.Add(LocalizedStrings.Messages.KWgBZe5w(), target.ToString());
            // Serialization runs on the calling thread, and the caller decides where the returned
            // text goes.
            return Newtonsoft.Json.JsonConvert.SerializeObject(parameters);
        }

        /// <summary>
        /// Builds a nine-entry event from the key set that starts with GclxzqHW: the i8vKB2Ii first
        /// value, eventId, action, category, label, detail, source, target and extra, sent as
        /// zoLCOi9I. ReportTutorialEvent, ReportQuestEvent, ReportChatEvent and ReportProgressEvent
        /// have identical bodies, so all five send the same shape under the same event name.
        /// </summary>
        public static void ReportUserEvent(string eventId, string category, string action, string label, string detail, string source, string target, string extra = "") {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            // label goes through ToString(), so a null label throws NullReferenceException here.
            // detail, source, target and extra are stored as passed, null included.
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), label.ToString());
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), detail);
            parameters.Add(LocalizedStrings.Messages.cor(), source);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), target);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.zoLCOi9I(), payload);
        }

        /// <summary>
        /// Builds five entries: the oIhWapcf first value, eventId, action, category and label, sent
        /// as nkTdofAR. ReportResultEvent, ReportPromptEvent and ReportAlertEvent build exactly the
        /// same dictionary. Only a null eventId makes it fail; null action, category or label are
        /// stored as null values.
        /// </summary>
        public static void ReportShortEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            // Uses the same first key as the i8vKB2Ii-based methods but a different value call, so
            // the first entry is what tells these events apart from those built with i8vKB2Ii.
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.oIhWapcf());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.deA3OdaZ(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.nkTdofAR(), payload);
        }

        /// <summary>
        /// Builds five entries with its own key set (cqr through JIVZLqk9) and sends them as
        /// F1_mGoUC. ReportCrashEvent and ReportFriendEvent have the same body, so for the same
        /// arguments the three produce events that cannot be told apart.
        /// </summary>
        public static void ReportErrorEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.cqr(), LocalizedStrings.Messages.Iqp0WkZN());
            parameters.Add(LocalizedStrings.Messages.cqs(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.xYJHm9ks(), action);
            parameters.Add(LocalizedStrings.Messages.EDymur_H(), category);
            parameters.Add(LocalizedStrings.Messages.JIVZLqk9(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.F1_mGoUC(), payload);
        }

        /// <summary>
        /// Builds ten entries from the GclxzqHW set, sent as MeocPeRu. They are the i8vKB2Ii first
        /// value, eventId, action, category, label, rewritten detail, source, target, note and
        /// extra. ReportMapEvent and ReportWeatherEvent use the same keys and event name and differ
        /// only in the swap on detail.
        /// </summary>
        public static void ReportSessionEvent(string eventId, string category, string action, string label, string detail, string source, string target, string note, string extra = "") {
            // Turns commas in detail into periods, so "3,75" is sent as "3.75" and a value written
            // with a decimal comma arrives with a dot. A null detail throws before any entry is
            // built.
            string sanitized = detail.Replace(',', '.');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.isNstq_d(), sanitized);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), source);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), target.ToString());
            parameters.Add(LocalizedStrings.Messages.cor(), note);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.MeocPeRu(), payload);
        }

        /// <summary>
        /// Has the same body as QueueFirstReport. Both hand over a ReportDispatch.EmitPrimaryReport
        /// action, so they share one persisted dispatch counter and one throttle.
        /// </summary>
        public static void QueueSecondReport(string payload) {
            ReportDispatch dispatch = new ReportDispatch();
            dispatch.Payload = payload;
            UnityMainThreadDispatcher.dph.m1Y89yBG(new Action(dispatch.EmitPrimaryReport));
        }

        /// <summary>
        /// Builds eleven entries under the NGO_eyso key set, sent as hQ5emt1A. Unlike the methods
        /// that rewrite detail, this one rewrites target and stores detail unchanged.
        /// ReportCurrencyEvent and ReportTrackingEvent share these keys and event name and also
        /// rewrite only target.
        /// </summary>
        public static void ReportEconomyEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            // target must be non-null because Replace is called on it. The rewritten copy goes
            // under nk_3K8L_, and the original target text is not stored at all.
            string sanitized = target.Replace('E', '\uFFDE');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.NGO_eyso(), LocalizedStrings.Messages.h1DMvAYD());
            parameters.Add(LocalizedStrings.Messages.zGTxJVd7(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.MccAjEKd(), action);
            parameters.Add(LocalizedStrings.Messages.kKKnvRKw(), category);
            parameters.Add(LocalizedStrings.Messages.crf(), label);
            parameters.Add(LocalizedStrings.Messages.ieCKqcO9(), detail);
            parameters.Add(LocalizedStrings.Messages.z4V2udfd(), source);
            parameters.Add(LocalizedStrings.Messages.nk_3K8L_(), sanitized);
            parameters.Add(LocalizedStrings.Messages.BB_OBuV5(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.ewB7erO_(), note);
            parameters.Add(LocalizedStrings.Messages.u3fspozV(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.hQ5emt1A(), payload);
        }

        /// <summary>
        /// Reads the count stored under AdvanceCounterKey, adds one and writes it back: a stored 4
        /// becomes 5, and with 0 returned as the fallback the stored value becomes 1. It sends no
        /// event. AdvanceCounterTwo through AdvanceCounterThirteen have this same body on the same
        /// key, so a call to any of them adds to one shared count.
        /// </summary>
        public static void AdvanceCounterOne() {
            // AdvanceCounterKey is declared much later in the class, but as a static field it is
            // initialized no later than this first access, so declaration order does not affect
            // the value read.
            int count = EncryptedDataStore.GetIntValue(AdvanceCounterKey, 0);
            count++;
            // The incremented value is written back at once, so the next call to any
            // AdvanceCounter method reads the new number.
            EncryptedDataStore.SetIntOption(AdvanceCounterKey, count);
        }

        /// <summary>
        /// Builds eleven entries from the GclxzqHW set with the oIhWapcf first value, sent as
        /// MeocPeRu. That is the same event name ReportSessionEvent uses, but with a different
        /// first value, field order and an added amount. ReportInventoryEvent,
        /// ReportOnboardingEvent, ReportCraftingEvent and ReportScoreEvent share this exact layout
        /// and differ only in the swap on detail.
        /// </summary>
        public static void ReportAdEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            // detail goes through Replace and must be non-null. Note that target goes under
            // D9Aqh3F1 and label under pQAYNRPx in this layout.
            string sanitized = detail.Replace('\uFFD1', '\uFFAF');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.oIhWapcf());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.isNstq_d(), sanitized);
            parameters.Add(LocalizedStrings.Messages.deA3OdaZ(), source);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), target);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.cor(), note);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.MeocPeRu(), payload);
        }

        /// <summary>
        /// Performs the same read, add one and write sequence as AdvanceCounterOne, on the same
        /// key.
        /// </summary>
        public static void AdvanceCounterTwo() {
            int count = EncryptedDataStore.GetIntValue(AdvanceCounterKey, 0);
            count++;
            EncryptedDataStore.SetIntOption(AdvanceCounterKey, count);
        }

        /// <summary>
        /// Builds five entries with the i8vKB2Ii first value, storing label under isNstq_d, and
        /// sends them as s4E3OIr9. ReportPingEvent builds the same dictionary under the same event
        /// name.
        /// </summary>
        public static void ReportTimingEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.isNstq_d(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.s4E3OIr9(), payload);
        }

        public static void ReportEmptyEventA(string eventId, string category, string action, string label, string detail, string source) { }

        /// <summary>
        /// Performs the same increment of the shared AdvanceCounterKey count as AdvanceCounterOne.
        /// </summary>
        public static void AdvanceCounterThree() {
            int count = EncryptedDataStore.GetIntValue(AdvanceCounterKey, 0);
            count++;
            EncryptedDataStore.SetIntOption(AdvanceCounterKey, count);
        }

        /// <summary>
        /// Uses the same keys, order and event name as ReportSessionDetailed. The only difference
        /// is the detail rewrite, which substitutes a line feed.
        /// </summary>
        public static void ReportStoreEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            // Each occurrence becomes '\n', so a one-line detail can reach SendEvent2 as several
            // lines of text.
            string sanitized = detail.Replace('\uFFD1', '\n');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.pzKmclx4(), LocalizedStrings.Messages.qp7Ka1vQ());
            parameters.Add(LocalizedStrings.Messages.UUiastfq(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.J0m9Viph(), action);
            parameters.Add(LocalizedStrings.Messages.cqt(), category);
            parameters.Add(LocalizedStrings.Messages.H50VtPFJ(), sanitized);
            parameters.Add(LocalizedStrings.Messages.FXV7zZ8l(), source);
            parameters.Add(LocalizedStrings.Messages.BhBiGFGH(), target);
            parameters.Add(LocalizedStrings.Messages.xP4rCrXv(), label);
            parameters.Add(LocalizedStrings.Messages.RuF3F7tr(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.XiIyZMQG(), note);
            parameters.Add(LocalizedStrings.Messages.PfZjEqoG(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.cqu(), payload);
        }

        /// <summary>
        /// Builds six entries describing a span: a constant first entry, name, start, end, end
        /// minus start, and tag, sent as WJh2cFmV. Floats are printed with the invariant culture,
        /// so start 1.5 and end 4.25 give "1.5", "4.25" and "2.75" on any device; under a German
        /// locale they would otherwise read "2,75". ReportVitalsMetrics is identical.
        /// </summary>
        public static void ReportFloatMetrics(string name, float start, float end, string tag) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.LlpbhJUw(), LocalizedStrings.Messages.cqv());
            parameters.Add(LocalizedStrings.Messages.V7rrGcOp(), name);
            // CultureInfo.InvariantCulture always uses '.' as the decimal separator, which keeps
            // these numbers parseable the same way wherever the app runs.
            parameters.Add(LocalizedStrings.Messages.PAKGYd2L(), start.ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.oKFGkCLe(), end.ToString(CultureInfo.InvariantCulture));
            // The difference is computed, not checked: start 5 and end 3 give "-2", and a NaN
            // start or end makes the difference NaN as well.
            parameters.Add(LocalizedStrings.Messages.e3EbAWtn(), (end - start).ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.vLHz4A71(), tag);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.WJh2cFmV(), payload);
        }

        /// <summary>
        /// Performs the same increment of the shared AdvanceCounterKey count as AdvanceCounterOne.
        /// </summary>
        public static void AdvanceCounterFour() {
            int count = EncryptedDataStore.GetIntValue(AdvanceCounterKey, 0);
            count++;
            EncryptedDataStore.SetIntOption(AdvanceCounterKey, count);
        }

        /// <summary>
        /// Builds five entries with the i8vKB2Ii first value and label under pQAYNRPx, sent as
        /// ehpDCKhw. ReportSignupEvent, ReportSessionLite, ReportHeartbeatEvent and
        /// ReportResumeEvent build the same dictionary under the same name, so the event alone does
        /// not record which of them was called.
        /// </summary>
        public static void ReportLoginEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.ehpDCKhw(), payload);
        }

        /// <summary>
        /// Has the same body as ReportLoginEvent, so any difference between the two events must
        /// come from the arguments the caller passes.
        /// </summary>
        public static void ReportSignupEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.ehpDCKhw(), payload);
        }

        /// <summary>
        /// Performs the same increment of the shared AdvanceCounterKey count as AdvanceCounterOne.
        /// </summary>
        public static void AdvanceCounterFive() {
            int count = EncryptedDataStore.GetIntValue(AdvanceCounterKey, 0);
            count++;
            EncryptedDataStore.SetIntOption(AdvanceCounterKey, count);
        }

        /// <summary>
        /// Builds eleven entries under the RWHuOJCX key set, sent as iOlaPQ4D. ReportCampaignEvent,
        /// ReportArenaEvent and ReportMissionEvent share this layout and differ only in which
        /// character of detail they swap.
        /// </summary>
        public static void ReportMatchEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            // The replacement is the control character U+0004, so the stored detail can contain a
            // non-printing character even when the input had none.
            string sanitized = detail.Replace('\uFFE3', '\u0004');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.RWHuOJCX(), LocalizedStrings.Messages.SzcQlxqQ());
            parameters.Add(LocalizedStrings.Messages.iYJmidED(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.jEjTICIz(), action);
            parameters.Add(LocalizedStrings.Messages.LEti8mJB(), category);
            parameters.Add(LocalizedStrings.Messages.crd(), sanitized);
            parameters.Add(LocalizedStrings.Messages.cre(), source);
            parameters.Add(LocalizedStrings.Messages.miAP39VA(), target);
            parameters.Add(LocalizedStrings.Messages.f7Q9uFS7(), label);
            parameters.Add(LocalizedStrings.Messages.QQ_Kc65d(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.v2B9ajK9(), note);
            parameters.Add(LocalizedStrings.Messages.H_0kar3l(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.iOlaPQ4D(), payload);
        }

        /// <summary>
        /// Uses the same span layout as ReportFloatMetrics under a separate key set and the
        /// YnH3fTpF event name. It sends name, start, end, their difference and tag, with every
        /// number printed in the invariant culture; start 2 and end 2.5 give "0.5".
        /// </summary>
        public static void ReportTimedMetrics(string name, float start, float end, string tag) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.gJDWyYUm(), LocalizedStrings.Messages.cqz());
            parameters.Add(LocalizedStrings.Messages.Sv4Zz_qZ(), name);
            parameters.Add(LocalizedStrings.Messages.cra(), start.ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.IQcqNrcV(), end.ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.crb(), (end - start).ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.KxN4vtUC(), tag);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.YnH3fTpF(), payload);
        }

        /// <summary>
        /// Returns a JSON string built from seven entries drawn from the GclxzqHW key set, with no
        /// constant first entry, and sends nothing. The flag is formatted through u2pf25SN, the
        /// same format call EmitPrimaryReport uses for its count.
        /// </summary>
        public static string BuildPaymentJson(string eventId, string category, string action, string label, string detail, bool isEnabled, string target) {
            // Turns commas in detail into periods, so "12,5" becomes "12.5". A null detail throws
            // NullReferenceException before the dictionary exists.
            string sanitized = detail.Replace(',', '.');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), category);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), action);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), label);
            parameters.Add(LocalizedStrings.Messages.isNstq_d(), sanitized);
            // Passes 1 for true and 0 for false as the only format argument.
            parameters.Add(LocalizedStrings.Messages.UwEsiw68(), string.Format(LocalizedStrings.Messages.u2pf25SN(), isEnabled ? 1 : 0));
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), target.ToString());
            return Newtonsoft.Json.JsonConvert.SerializeObject(parameters);
        }

        /// <summary>
        /// Builds a seven-entry JSON string with its own key set. BuildSummaryJson uses the same
        /// key and format calls and differs only in the detail swap.
        /// </summary>
        public static string BuildPurchaseJson(string eventId, string category, string action, string label, string detail, bool isEnabled, string target) {
            string sanitized = detail.Replace('\uFFFB', '\uFFF4');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.ryCbI09F(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.UZc7xsBE(), category);
            parameters.Add(LocalizedStrings.Messages.veH1dnt5(), action);
            parameters.Add(LocalizedStrings.Messages.oA8AnEKH(), label);
            parameters.Add(LocalizedStrings.Messages.qB5yiDPs(), sanitized);
            parameters.Add(LocalizedStrings.Messages.a6qTJMyb(), string.Format(LocalizedStrings.Messages.dMttVil1(), isEnabled ? 1 : 0));
            parameters.Add(LocalizedStrings.Messages.y_9x3SfD(), target.ToString());
            // Json.NET escapes quotes, backslashes and control characters inside values, so the
            // returned text stays valid JSON whatever detail contains.
            return Newtonsoft.Json.JsonConvert.SerializeObject(parameters);
        }

        /// <summary>
        /// Has the same body as ReportUserEvent: the same nine entries, the same null rules
        /// (eventId and label must be non-null) and the zoLCOi9I event name.
        /// </summary>
        public static void ReportTutorialEvent(string eventId, string category, string action, string label, string detail, string source, string target, string extra = "") {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), label.ToString());
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), detail);
            parameters.Add(LocalizedStrings.Messages.cor(), source);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), target);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.zoLCOi9I(), payload);
        }

        public static void ReportEmptyEventB(string eventId, string category, string action, string label, string detail, string source) { }

        /// <summary>
        /// Is another copy of the ReportUserEvent body and sends the same key set under the same
        /// event name.
        /// </summary>
        public static void ReportQuestEvent(string eventId, string category, string action, string label, string detail, string source, string target, string extra = "") {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), label.ToString());
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), detail);
            parameters.Add(LocalizedStrings.Messages.cor(), source);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), target);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.zoLCOi9I(), payload);
        }

        /// <summary>
        /// Builds a span metric under the J_arlpuW key set, sent as GFd3RjyY; start 0.25 and end 1
        /// give a difference of "0.75". ReportSpeedMetrics and ReportLatencyMetrics are identical.
        /// </summary>
        public static void ReportRatioMetrics(string name, float start, float end, string tag) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.J_arlpuW(), LocalizedStrings.Messages.u0IKa84D());
            parameters.Add(LocalizedStrings.Messages.Gi8jFNSf(), name);
            parameters.Add(LocalizedStrings.Messages.F6GMPHzH(), start.ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.kgNu5rzb(), end.ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.ykk5WvYa(), (end - start).ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.d3B7NfGZ(), tag);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.GFd3RjyY(), payload);
        }

        /// <summary>
        /// Adds one constant entry to the caller's own dictionary and sends that dictionary as
        /// PFRdKUhq. The caller's object is changed, so passing it to a second call throws
        /// ArgumentException because the key is already present. A null dictionary throws
        /// NullReferenceException. ReportBootstrapData and ReportBootstrapDataB have this same
        /// body.
        /// </summary>
        public static void ReportWithInitialData(Dictionary<string, string> parameters) {
            // The entry is added before sending, so it is part of the sent payload and stays in
            // the caller's dictionary afterwards.
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.PFRdKUhq(), parameters);
        }

        /// <summary>
        /// Builds ten entries from the GclxzqHW set with the i8vKB2Ii first value, sends them as
        /// zQfmIB8z, then passes target to QueueSeventhReport. One call therefore sends one event
        /// directly and queues one more through the path counted by DispatchCounterKey.
        /// ReportCollectionEvent and ReportPurchaseFlowEvent follow the same two steps with the
        /// same keys.
        /// </summary>
        public static void ReportSettingsEvent(string eventId, string category, string action, string label, string detail, string source, string target, string note, string extra = "") {
            // Replaces one character in source with the digit 4; the rewritten copy goes under
            // QMluCZsW and the original source is not stored.
            string sanitized = source.Replace('\uFFCE', '4');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), detail);
            parameters.Add(LocalizedStrings.Messages.QMluCZsW(), sanitized);
            // target is used twice: its text goes into this dictionary and, after the send, into
            // QueueSeventhReport. A null target throws here, before either report happens.
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), target.ToString());
            parameters.Add(LocalizedStrings.Messages.cor(), note);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.zQfmIB8z(), payload);
            // Runs only after SendEvent2 returns, so if SendEvent2 throws, the queued report is
            // never created.
            QueueSeventhReport(target);
        }

        /// <summary>
        /// Builds ten entries with the i8vKB2Ii first value, sent as Cvk1GM9t. ReportSocialEvent
        /// uses the same event name but has the oIhWapcf first value, an extra amount entry and a
        /// swap on target instead of source.
        /// </summary>
        public static void ReportRewardEvent(string eventId, string category, string action, string label, string detail, string source, string target, string note, string extra = "") {
            // Turns commas in source into periods, so "a,b" is sent as "a.b". A null source throws
            // before anything is sent.
            string sanitized = source.Replace(',', '.');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), detail);
            parameters.Add(LocalizedStrings.Messages.isNstq_d(), sanitized);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), target.ToString());
            parameters.Add(LocalizedStrings.Messages.cor(), note);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.Cvk1GM9t(), payload);
        }

        /// <summary>
        /// Builds eight entries under the crg key set, sent as K2kCikCO. ReportAvatarEvent and
        /// ReportEquipmentEvent use the same keys and event name and differ only in the source
        /// swap.
        /// </summary>
        public static void ReportInstallEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            // Replaces every lowercase a in source, so "data" keeps its d and t but loses both a
            // characters to the replacement.
            string sanitized = source.Replace('a', '\uFFE7');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.crg(), LocalizedStrings.Messages.dw3Sd9pB());
            parameters.Add(LocalizedStrings.Messages.oPUjWbX1(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.a4UkbmrM(), action);
            parameters.Add(LocalizedStrings.Messages.RYvBGI9r(), category);
            parameters.Add(LocalizedStrings.Messages.LfinhcOZ(), label);
            parameters.Add(LocalizedStrings.Messages.g51F_2pf(), detail);
            parameters.Add(LocalizedStrings.Messages.KFmndo6D(), sanitized);
            parameters.Add(LocalizedStrings.Messages.H8XaeBqk(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.K2kCikCO(), payload);
        }

        /// <summary>
        /// Builds eight entries with the i8vKB2Ii first value, sent as x955sI9S.
        /// ReportCheckoutEvent and ReportBannerEvent share the keys and event name and differ only
        /// in the source swap.
        /// </summary>
        public static void ReportConsentEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            // Replaces form-feed characters in source; a source without one passes through
            // unchanged.
            string sanitized = source.Replace('\f', '\uFFEF');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), detail);
            parameters.Add(LocalizedStrings.Messages.isNstq_d(), sanitized);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.x955sI9S(), payload);
        }

        /// <summary>
        /// Has the same body as QueueFirstReport. The payload text ends up under the ZvhGPHhV key
        /// of the dispatched event, but only if the throttle in EmitPrimaryReport lets that call
        /// through.
        /// </summary>
        public static void QueueThirdReport(string payload) {
            ReportDispatch dispatch = new ReportDispatch();
            dispatch.Payload = payload;
            UnityMainThreadDispatcher.dph.m1Y89yBG(new Action(dispatch.EmitPrimaryReport));
        }

        /// <summary>
        /// Has the same body as ReportErrorEvent: five entries under the cqr key set and the
        /// F1_mGoUC event name.
        /// </summary>
        public static void ReportCrashEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.cqr(), LocalizedStrings.Messages.Iqp0WkZN());
            parameters.Add(LocalizedStrings.Messages.cqs(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.xYJHm9ks(), action);
            parameters.Add(LocalizedStrings.Messages.EDymur_H(), category);
            parameters.Add(LocalizedStrings.Messages.JIVZLqk9(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.F1_mGoUC(), payload);
        }

        /// <summary>
        /// Has the same body as ReportUserEvent; a null eventId or label throws, and the other
        /// arguments may be null.
        /// </summary>
        public static void ReportChatEvent(string eventId, string category, string action, string label, string detail, string source, string target, string extra = "") {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), label.ToString());
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), detail);
            parameters.Add(LocalizedStrings.Messages.cor(), source);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), target);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.zoLCOi9I(), payload);
        }

        /// <summary>
        /// Performs the same increment of the shared AdvanceCounterKey count as AdvanceCounterOne.
        /// </summary>
        public static void AdvanceCounterSix() {
            int count = EncryptedDataStore.GetIntValue(AdvanceCounterKey, 0);
            count++;
            EncryptedDataStore.SetIntOption(AdvanceCounterKey, count);
        }

        /// <summary>
        /// Has the same body as QueueFirstReport and feeds the same dispatch counter.
        /// </summary>
        public static void QueueFourthReport(string payload) {
            ReportDispatch dispatch = new ReportDispatch();
            dispatch.Payload = payload;
            UnityMainThreadDispatcher.dph.m1Y89yBG(new Action(dispatch.EmitPrimaryReport));
        }

        /// <summary>
        /// Uses the same layout and event name as ReportAdEvent. The detail swap here starts from
        /// the control character U+0002.
        /// </summary>
        public static void ReportInventoryEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            string sanitized = detail.Replace('\u0002', '\uFFD1');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.oIhWapcf());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.isNstq_d(), sanitized);
            parameters.Add(LocalizedStrings.Messages.deA3OdaZ(), source);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), target);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.cor(), note);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.MeocPeRu(), payload);
        }

        /// <summary>
        /// Uses the same keys and event name as ReportEconomyEvent; only the swap on target
        /// differs.
        /// </summary>
        public static void ReportCurrencyEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            string sanitized = target.Replace('\uFFA3', '\uFFD3');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.NGO_eyso(), LocalizedStrings.Messages.h1DMvAYD());
            parameters.Add(LocalizedStrings.Messages.zGTxJVd7(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.MccAjEKd(), action);
            parameters.Add(LocalizedStrings.Messages.kKKnvRKw(), category);
            parameters.Add(LocalizedStrings.Messages.crf(), label);
            parameters.Add(LocalizedStrings.Messages.ieCKqcO9(), detail);
            parameters.Add(LocalizedStrings.Messages.z4V2udfd(), source);
            parameters.Add(LocalizedStrings.Messages.nk_3K8L_(), sanitized);
            parameters.Add(LocalizedStrings.Messages.BB_OBuV5(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.ewB7erO_(), note);
            parameters.Add(LocalizedStrings.Messages.u3fspozV(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.hQ5emt1A(), payload);
        }

        /// <summary>
        /// Builds the same five entries and ehpDCKhw event as ReportLoginEvent.
        /// </summary>
        public static void ReportSessionLite(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.ehpDCKhw(), payload);
        }

        /// <summary>
        /// Builds ten entries under the kgtbjCyK key set, sent as lFPR7bUD. ReportGiftEvent and
        /// ReportSubscriptionEvent share this layout and differ only in the source swap.
        /// </summary>
        public static void ReportFeatureEvent(string eventId, string category, string action, string label, string detail, string source, string target, string note, string extra = "") {
            // Replaces the control character U+0019 in source with the letter a.
            string sanitized = source.Replace('\u0019', 'a');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.kgtbjCyK(), LocalizedStrings.Messages.crh());
            parameters.Add(LocalizedStrings.Messages._c3QTGAc(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.yex91PLk(), action);
            parameters.Add(LocalizedStrings.Messages.cri(), category);
            parameters.Add(LocalizedStrings.Messages.NsGVioEO(), label);
            parameters.Add(LocalizedStrings.Messages.fBx1qsGs(), detail);
            parameters.Add(LocalizedStrings.Messages.crj(), sanitized);
            parameters.Add(LocalizedStrings.Messages.qcM_Mjtu(), target.ToString());
            parameters.Add(LocalizedStrings.Messages.YvXPl_UK(), note);
            parameters.Add(LocalizedStrings.Messages.l3xt0A43(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.lFPR7bUD(), payload);
        }

        /// <summary>
        /// Builds eleven entries with the oIhWapcf first value, sent as Cvk1GM9t like
        /// ReportRewardEvent. Here target is the argument rewritten, and the rewritten copy takes
        /// target's place in the payload.
        /// </summary>
        public static void ReportSocialEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            // Turns commas in target into periods, so "1,000" is sent as "1.000". A null target
            // throws before the dictionary is built.
            string sanitized = target.Replace(',', '.');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.oIhWapcf());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.deA3OdaZ(), label);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), detail);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), source);
            parameters.Add(LocalizedStrings.Messages.isNstq_d(), sanitized);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.cor(), note);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.Cvk1GM9t(), payload);
        }

        /// <summary>
        /// Has the same body as QueueFirstReport and feeds the same dispatch counter.
        /// </summary>
        public static void QueueFifthReport(string payload) {
            ReportDispatch dispatch = new ReportDispatch();
            dispatch.Payload = payload;
            UnityMainThreadDispatcher.dph.m1Y89yBG(new Action(dispatch.EmitPrimaryReport));
        }

        public static void ReportEmptyEventC(string eventId, string category, string action, string label, string detail, string source) { }

        /// <summary>
        /// Matches ReportSessionDetailed except that the escape character U+001B in detail becomes
        /// '&gt;'.
        /// </summary>
        public static void ReportAchievementEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            string sanitized = detail.Replace('\u001B', '>');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.pzKmclx4(), LocalizedStrings.Messages.qp7Ka1vQ());
            parameters.Add(LocalizedStrings.Messages.UUiastfq(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.J0m9Viph(), action);
            parameters.Add(LocalizedStrings.Messages.cqt(), category);
            parameters.Add(LocalizedStrings.Messages.H50VtPFJ(), sanitized);
            parameters.Add(LocalizedStrings.Messages.FXV7zZ8l(), source);
            parameters.Add(LocalizedStrings.Messages.BhBiGFGH(), target);
            parameters.Add(LocalizedStrings.Messages.xP4rCrXv(), label);
            parameters.Add(LocalizedStrings.Messages.RuF3F7tr(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.XiIyZMQG(), note);
            parameters.Add(LocalizedStrings.Messages.PfZjEqoG(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.cqu(), payload);
        }

        /// <summary>
        /// Performs the same increment of the shared AdvanceCounterKey count as AdvanceCounterOne.
        /// </summary>
        public static void AdvanceCounterSeven() {
            int count = EncryptedDataStore.GetIntValue(AdvanceCounterKey, 0);
            count++;
            EncryptedDataStore.SetIntOption(AdvanceCounterKey, count);
        }

        /// <summary>
        /// Has the same body as ReportWithInitialData: it adds to the caller's dictionary and sends
        /// it as PFRdKUhq, so reusing that dictionary makes Add throw.
        /// </summary>
        public static void ReportBootstrapData(Dictionary<string, string> parameters) {
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.PFRdKUhq(), parameters);
        }

        /// <summary>
        /// Builds the same five entries and ehpDCKhw event as ReportLoginEvent.
        /// </summary>
        public static void ReportHeartbeatEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.ehpDCKhw(), payload);
        }

        /// <summary>
        /// Builds eight entries under the crc key set, sent as T6kF5itZ. ReportDiagnosticsEvent,
        /// ReportPerfEvent and ReportRankEvent share the keys and event name. All four replace
        /// backspace characters in source, each with a different replacement.
        /// </summary>
        public static void ReportNetworkEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            string sanitized = source.Replace('\b', '\uFFF7');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.crc(), LocalizedStrings.Messages.SsTVRPkg());
            parameters.Add(LocalizedStrings.Messages.Qg2jtUp1(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.WHuDPcxC(), action);
            parameters.Add(LocalizedStrings.Messages.B9WggsVG(), category);
            parameters.Add(LocalizedStrings.Messages.q47Qvd0B(), label);
            parameters.Add(LocalizedStrings.Messages.bI6nG1Yt(), detail);
            parameters.Add(LocalizedStrings.Messages.vjhVF502(), sanitized);
            parameters.Add(LocalizedStrings.Messages.ZNdaN9TE(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.T6kF5itZ(), payload);
        }

        /// <summary>
        /// Builds the same five entries and s4E3OIr9 event as ReportTimingEvent, with label under
        /// isNstq_d.
        /// </summary>
        public static void ReportPingEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.isNstq_d(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.s4E3OIr9(), payload);
        }

        /// <summary>
        /// Uses the same layout as ReportNetworkEvent with a different replacement for backspace in
        /// source.
        /// </summary>
        public static void ReportDiagnosticsEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            string sanitized = source.Replace('\b', '\uFFEB');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.crc(), LocalizedStrings.Messages.SsTVRPkg());
            parameters.Add(LocalizedStrings.Messages.Qg2jtUp1(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.WHuDPcxC(), action);
            parameters.Add(LocalizedStrings.Messages.B9WggsVG(), category);
            parameters.Add(LocalizedStrings.Messages.q47Qvd0B(), label);
            parameters.Add(LocalizedStrings.Messages.bI6nG1Yt(), detail);
            parameters.Add(LocalizedStrings.Messages.vjhVF502(), sanitized);
            parameters.Add(LocalizedStrings.Messages.ZNdaN9TE(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.T6kF5itZ(), payload);
        }

        /// <summary>
        /// Matches ReportSessionDetailed except that every capital H in detail is replaced, so "HP"
        /// keeps only its P unchanged.
        /// </summary>
        public static void ReportBattleEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            string sanitized = detail.Replace('H', '\uFFC0');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.pzKmclx4(), LocalizedStrings.Messages.qp7Ka1vQ());
            parameters.Add(LocalizedStrings.Messages.UUiastfq(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.J0m9Viph(), action);
            parameters.Add(LocalizedStrings.Messages.cqt(), category);
            parameters.Add(LocalizedStrings.Messages.H50VtPFJ(), sanitized);
            parameters.Add(LocalizedStrings.Messages.FXV7zZ8l(), source);
            parameters.Add(LocalizedStrings.Messages.BhBiGFGH(), target);
            parameters.Add(LocalizedStrings.Messages.xP4rCrXv(), label);
            parameters.Add(LocalizedStrings.Messages.RuF3F7tr(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.XiIyZMQG(), note);
            parameters.Add(LocalizedStrings.Messages.PfZjEqoG(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.cqu(), payload);
        }

        /// <summary>
        /// Builds the same five entries and ehpDCKhw event as ReportLoginEvent.
        /// </summary>
        public static void ReportResumeEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.ehpDCKhw(), payload);
        }

        /// <summary>
        /// Uses the same layout as ReportNetworkEvent with yet another replacement for backspace in
        /// source.
        /// </summary>
        public static void ReportPerfEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            string sanitized = source.Replace('\b', '\uFFAD');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.crc(), LocalizedStrings.Messages.SsTVRPkg());
            parameters.Add(LocalizedStrings.Messages.Qg2jtUp1(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.WHuDPcxC(), action);
            parameters.Add(LocalizedStrings.Messages.B9WggsVG(), category);
            parameters.Add(LocalizedStrings.Messages.q47Qvd0B(), label);
            parameters.Add(LocalizedStrings.Messages.bI6nG1Yt(), detail);
            parameters.Add(LocalizedStrings.Messages.vjhVF502(), sanitized);
            parameters.Add(LocalizedStrings.Messages.ZNdaN9TE(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.T6kF5itZ(), payload);
        }

        /// <summary>
        /// Builds ten entries with the i8vKB2Ii first value, storing the rewritten source under
        /// QMluCZsW, and sends them as cqy. ReportTutorialStepEvent and ReportStoreBrowseEvent use
        /// the same keys and event name. ReportSettingsEvent shares these keys but uses a different
        /// event name and also queues a second report.
        /// </summary>
        public static void ReportLocaleEvent(string eventId, string category, string action, string label, string detail, string source, string target, string note, string extra = "") {
            string sanitized = source.Replace('\uFFED', 'Q');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), detail);
            parameters.Add(LocalizedStrings.Messages.QMluCZsW(), sanitized);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), target.ToString());
            parameters.Add(LocalizedStrings.Messages.cor(), note);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.cqy(), payload);
        }

        /// <summary>
        /// Builds eight entries under the DXjbSX6s key set, sent as jQN2Moxa. ReportAccountEvent,
        /// ReportProfileEvent, ReportTransferEvent and ReportWithdrawEvent share the keys and event
        /// name and differ only in the source swap.
        /// </summary>
        public static void ReportDeviceEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            string sanitized = source.Replace('\u0019', '\uFFD9');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.DXjbSX6s(), LocalizedStrings.Messages.SZYQGF79());
            parameters.Add(LocalizedStrings.Messages.dHrIIpO1(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.eCGF1IrW(), action);
            parameters.Add(LocalizedStrings.Messages.crk(), category);
            parameters.Add(LocalizedStrings.Messages.We7SFoiN(), label);
            parameters.Add(LocalizedStrings.Messages.SZyALD2U(), detail);
            parameters.Add(LocalizedStrings.Messages.UHJbgLUW(), sanitized);
            parameters.Add(LocalizedStrings.Messages.H59ewlso(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.jQN2Moxa(), payload);
        }

        /// <summary>
        /// Has the same body as ReportWithInitialData; the caller's dictionary gains the constant
        /// entry and keeps it after the send.
        /// </summary>
        public static void ReportBootstrapDataB(Dictionary<string, string> parameters) {
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.PFRdKUhq(), parameters);
        }

        /// <summary>
        /// Uses the same keys as ReportPurchaseEvent, but every space in detail becomes U+001C, so
        /// "level one" is sent with no space between the words.
        /// </summary>
        public static void ReportLobbyEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            string sanitized = detail.Replace(' ', '\u001C');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.cqw(), LocalizedStrings.Messages.jjPM7Frg());
            parameters.Add(LocalizedStrings.Messages.HtH9FUge(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.lvw8YNAO(), action);
            parameters.Add(LocalizedStrings.Messages.gXSBnBAm(), category);
            parameters.Add(LocalizedStrings.Messages._njyvY1M(), sanitized);
            parameters.Add(LocalizedStrings.Messages.uA_KCPS6(), source);
            parameters.Add(LocalizedStrings.Messages.HzPR6qKi(), target);
            parameters.Add(LocalizedStrings.Messages.cqx(), label);
            parameters.Add(LocalizedStrings.Messages.y5ljtbNS(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.qaKuERzQ(), note);
            parameters.Add(LocalizedStrings.Messages.Ye1wwRtr(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.CypGQY7Z(), payload);
        }

        public static void ReportEmptyEventD(string eventId, string category, string action, string label, string detail, string source) { }

        /// <summary>
        /// Builds a span metric under the X7L5j5bO key set, sent as D8fRuSGL; start 10 and end 12.5
        /// give "2.5". ReportLoadMetrics is identical.
        /// </summary>
        public static void ReportDurationMetrics(string name, float start, float end, string tag) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.X7L5j5bO(), LocalizedStrings.Messages.nkzNCOfR());
            parameters.Add(LocalizedStrings.Messages.xowi2LKo(), name);
            parameters.Add(LocalizedStrings.Messages.eSXaF6m_(), start.ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.r_KKrYMf(), end.ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.D0KXOT3S(), (end - start).ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.vXNmOvmi(), tag);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.D8fRuSGL(), payload);
        }

        /// <summary>
        /// Has the same body as ReportUserEvent, sending nine entries as zoLCOi9I.
        /// </summary>
        public static void ReportProgressEvent(string eventId, string category, string action, string label, string detail, string source, string target, string extra = "") {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), label.ToString());
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), detail);
            parameters.Add(LocalizedStrings.Messages.cor(), source);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), target);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.zoLCOi9I(), payload);
        }

        /// <summary>
        /// Matches ReportLevelEvent except that U+0014 in source becomes the digit 2.
        /// </summary>
        public static void ReportBuildEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            string sanitized = source.Replace('\u0014', '2');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.bpro0hVc(), LocalizedStrings.Messages.BONQ6F8c());
            parameters.Add(LocalizedStrings.Messages.H4YM31ZP(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.cqn(), action);
            parameters.Add(LocalizedStrings.Messages.cqo(), category);
            parameters.Add(LocalizedStrings.Messages.ILThQ_6N(), label);
            parameters.Add(LocalizedStrings.Messages.USXzH9Wl(), detail);
            parameters.Add(LocalizedStrings.Messages.dmh4U90_(), sanitized);
            parameters.Add(LocalizedStrings.Messages.cqp(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.iwtjhBLd(), payload);
        }

        /// <summary>
        /// Uses the same layout as ReportMatchEvent; here U+FFEC in detail becomes U+0004.
        /// </summary>
        public static void ReportCampaignEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            string sanitized = detail.Replace('\uFFEC', '\u0004');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.RWHuOJCX(), LocalizedStrings.Messages.SzcQlxqQ());
            parameters.Add(LocalizedStrings.Messages.iYJmidED(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.jEjTICIz(), action);
            parameters.Add(LocalizedStrings.Messages.LEti8mJB(), category);
            parameters.Add(LocalizedStrings.Messages.crd(), sanitized);
            parameters.Add(LocalizedStrings.Messages.cre(), source);
            parameters.Add(LocalizedStrings.Messages.miAP39VA(), target);
            parameters.Add(LocalizedStrings.Messages.f7Q9uFS7(), label);
            parameters.Add(LocalizedStrings.Messages.QQ_Kc65d(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.v2B9ajK9(), note);
            parameters.Add(LocalizedStrings.Messages.H_0kar3l(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.iOlaPQ4D(), payload);
        }

        /// <summary>
        /// Uses the same layout as ReportAdEvent; capital H in detail is replaced, so "Hit" changes
        /// only its first letter.
        /// </summary>
        public static void ReportOnboardingEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            string sanitized = detail.Replace('H', '\uFFAD');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.oIhWapcf());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.isNstq_d(), sanitized);
            parameters.Add(LocalizedStrings.Messages.deA3OdaZ(), source);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), target);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.cor(), note);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.MeocPeRu(), payload);
        }

        /// <summary>
        /// Uses the same keys and event name as ReportPurchaseEvent with its own swap on detail.
        /// </summary>
        public static void ReportMenuEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            string sanitized = detail.Replace('\uFFD8', '\uFFEB');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.cqw(), LocalizedStrings.Messages.jjPM7Frg());
            parameters.Add(LocalizedStrings.Messages.HtH9FUge(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.lvw8YNAO(), action);
            parameters.Add(LocalizedStrings.Messages.gXSBnBAm(), category);
            parameters.Add(LocalizedStrings.Messages._njyvY1M(), sanitized);
            parameters.Add(LocalizedStrings.Messages.uA_KCPS6(), source);
            parameters.Add(LocalizedStrings.Messages.HzPR6qKi(), target);
            parameters.Add(LocalizedStrings.Messages.cqx(), label);
            parameters.Add(LocalizedStrings.Messages.y5ljtbNS(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.qaKuERzQ(), note);
            parameters.Add(LocalizedStrings.Messages.Ye1wwRtr(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.CypGQY7Z(), payload);
        }

        /// <summary>
        /// Has the same body as ReportRatioMetrics, including the invariant-culture formatting of
        /// start, end and their difference.
        /// </summary>
        public static void ReportSpeedMetrics(string name, float start, float end, string tag) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.J_arlpuW(), LocalizedStrings.Messages.u0IKa84D());
            parameters.Add(LocalizedStrings.Messages.Gi8jFNSf(), name);
            parameters.Add(LocalizedStrings.Messages.F6GMPHzH(), start.ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.kgNu5rzb(), end.ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.ykk5WvYa(), (end - start).ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.d3B7NfGZ(), tag);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.GFd3RjyY(), payload);
        }

        /// <summary>
        /// Uses the same keys and event as ReportSessionEvent. Every '&lt;' in detail becomes ')',
        /// so "a&lt;b" is sent as "a)b".
        /// </summary>
        public static void ReportMapEvent(string eventId, string category, string action, string label, string detail, string source, string target, string note, string extra = "") {
            string sanitized = detail.Replace('<', ')');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.isNstq_d(), sanitized);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), source);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), target.ToString());
            parameters.Add(LocalizedStrings.Messages.cor(), note);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.MeocPeRu(), payload);
        }

        /// <summary>
        /// Uses the same layout as ReportLevelEvent; the control character U+0001 in source is
        /// replaced.
        /// </summary>
        public static void ReportRegionEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            string sanitized = source.Replace('\u0001', '\uFFE8');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.bpro0hVc(), LocalizedStrings.Messages.BONQ6F8c());
            parameters.Add(LocalizedStrings.Messages.H4YM31ZP(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.cqn(), action);
            parameters.Add(LocalizedStrings.Messages.cqo(), category);
            parameters.Add(LocalizedStrings.Messages.ILThQ_6N(), label);
            parameters.Add(LocalizedStrings.Messages.USXzH9Wl(), detail);
            parameters.Add(LocalizedStrings.Messages.dmh4U90_(), sanitized);
            parameters.Add(LocalizedStrings.Messages.cqp(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.iwtjhBLd(), payload);
        }

        /// <summary>
        /// Uses the same layout as ReportAdEvent, with commas in detail turned into periods: "7,5"
        /// becomes "7.5".
        /// </summary>
        public static void ReportScoreEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            string sanitized = detail.Replace(',', '.');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.oIhWapcf());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.isNstq_d(), sanitized);
            parameters.Add(LocalizedStrings.Messages.deA3OdaZ(), source);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), target);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.cor(), note);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.MeocPeRu(), payload);
        }

        /// <summary>
        /// Uses the same keys as ReportPurchaseEvent. Every digit 2 in detail becomes 6, so "1200"
        /// is sent as "1600".
        /// </summary>
        public static void ReportVoiceEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            string sanitized = detail.Replace('2', '6');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.cqw(), LocalizedStrings.Messages.jjPM7Frg());
            parameters.Add(LocalizedStrings.Messages.HtH9FUge(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.lvw8YNAO(), action);
            parameters.Add(LocalizedStrings.Messages.gXSBnBAm(), category);
            parameters.Add(LocalizedStrings.Messages._njyvY1M(), sanitized);
            parameters.Add(LocalizedStrings.Messages.uA_KCPS6(), source);
            parameters.Add(LocalizedStrings.Messages.HzPR6qKi(), target);
            parameters.Add(LocalizedStrings.Messages.cqx(), label);
            parameters.Add(LocalizedStrings.Messages.y5ljtbNS(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.qaKuERzQ(), note);
            parameters.Add(LocalizedStrings.Messages.Ye1wwRtr(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.CypGQY7Z(), payload);
        }

        /// <summary>
        /// Names the persisted count that EmitPrimaryReport increments on every dispatched action.
        /// It is separate from AdvanceCounterKey, so the AdvanceCounter methods never move the
        /// dispatch throttle.
        /// </summary>
        private static readonly string DispatchCounterKey = LocalizedStrings.Messages.ouix8bKB();
        /// <summary>
        /// Names the single count shared by every AdvanceCounter method; each call adds exactly one
        /// to it.
        /// </summary>
        private static readonly string AdvanceCounterKey = LocalizedStrings.Messages.x8WFQYdj();

        /// <summary>
        /// Uses the same keys as ReportPurchaseEvent; the control character U+001D in detail
        /// becomes ']'.
        /// </summary>
        public static void ReportMiniGameEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            string sanitized = detail.Replace('\u001D', ']');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.cqw(), LocalizedStrings.Messages.jjPM7Frg());
            parameters.Add(LocalizedStrings.Messages.HtH9FUge(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.lvw8YNAO(), action);
            parameters.Add(LocalizedStrings.Messages.gXSBnBAm(), category);
            parameters.Add(LocalizedStrings.Messages._njyvY1M(), sanitized);
            parameters.Add(LocalizedStrings.Messages.uA_KCPS6(), source);
            parameters.Add(LocalizedStrings.Messages.HzPR6qKi(), target);
            parameters.Add(LocalizedStrings.Messages.cqx(), label);
            parameters.Add(LocalizedStrings.Messages.y5ljtbNS(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.qaKuERzQ(), note);
            parameters.Add(LocalizedStrings.Messages.Ye1wwRtr(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.CypGQY7Z(), payload);
        }

        /// <summary>
        /// Uses the same keys and event as ReportLocaleEvent; every '!' in source becomes 'L', so
        /// "go!" is sent as "goL".
        /// </summary>
        public static void ReportTutorialStepEvent(string eventId, string category, string action, string label, string detail, string source, string target, string note, string extra = "") {
            string sanitized = source.Replace('!', 'L');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), detail);
            parameters.Add(LocalizedStrings.Messages.QMluCZsW(), sanitized);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), target.ToString());
            parameters.Add(LocalizedStrings.Messages.cor(), note);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.cqy(), payload);
        }

        /// <summary>
        /// Builds five entries under the NLBPJ8mw key set, sent as crm. ReportTicketEvent,
        /// ReportNoticeEvent and ReportReviewEvent have the same body.
        /// </summary>
        public static void ReportStatusEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.NLBPJ8mw(), LocalizedStrings.Messages.crl());
            parameters.Add(LocalizedStrings.Messages.TLcNPqHO(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.c2dybC39(), action);
            parameters.Add(LocalizedStrings.Messages.oud5cySx(), category);
            parameters.Add(LocalizedStrings.Messages.fVeNDk4w(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.crm(), payload);
        }

        /// <summary>
        /// Uses the same layout as ReportDeviceEvent; one character in source is swapped for
        /// another before storing.
        /// </summary>
        public static void ReportAccountEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            string sanitized = source.Replace('\uFFC1', '\uFFCF');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.DXjbSX6s(), LocalizedStrings.Messages.SZYQGF79());
            parameters.Add(LocalizedStrings.Messages.dHrIIpO1(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.eCGF1IrW(), action);
            parameters.Add(LocalizedStrings.Messages.crk(), category);
            parameters.Add(LocalizedStrings.Messages.We7SFoiN(), label);
            parameters.Add(LocalizedStrings.Messages.SZyALD2U(), detail);
            parameters.Add(LocalizedStrings.Messages.UHJbgLUW(), sanitized);
            parameters.Add(LocalizedStrings.Messages.H59ewlso(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.jQN2Moxa(), payload);
        }

        /// <summary>
        /// Uses the same keys and event as ReportSessionEvent. Every digit 4 in detail becomes the
        /// control character U+0010, so in "404" only the 0 remains a visible digit.
        /// </summary>
        public static void ReportWeatherEvent(string eventId, string category, string action, string label, string detail, string source, string target, string note, string extra = "") {
            string sanitized = detail.Replace('4', '\u0010');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.isNstq_d(), sanitized);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), source);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), target.ToString());
            parameters.Add(LocalizedStrings.Messages.cor(), note);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.MeocPeRu(), payload);
        }

        /// <summary>
        /// Uses the same layout as ReportNetworkEvent. Backspace in source becomes '#', turning an
        /// invisible control character into a visible one.
        /// </summary>
        public static void ReportRankEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            string sanitized = source.Replace('\b', '#');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.crc(), LocalizedStrings.Messages.SsTVRPkg());
            parameters.Add(LocalizedStrings.Messages.Qg2jtUp1(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.WHuDPcxC(), action);
            parameters.Add(LocalizedStrings.Messages.B9WggsVG(), category);
            parameters.Add(LocalizedStrings.Messages.q47Qvd0B(), label);
            parameters.Add(LocalizedStrings.Messages.bI6nG1Yt(), detail);
            parameters.Add(LocalizedStrings.Messages.vjhVF502(), sanitized);
            parameters.Add(LocalizedStrings.Messages.ZNdaN9TE(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.T6kF5itZ(), payload);
        }

        /// <summary>
        /// Builds the same five entries and crm event as ReportStatusEvent.
        /// </summary>
        public static void ReportTicketEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.NLBPJ8mw(), LocalizedStrings.Messages.crl());
            parameters.Add(LocalizedStrings.Messages.TLcNPqHO(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.c2dybC39(), action);
            parameters.Add(LocalizedStrings.Messages.oud5cySx(), category);
            parameters.Add(LocalizedStrings.Messages.fVeNDk4w(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.crm(), payload);
        }

        /// <summary>
        /// Performs the same increment of the shared AdvanceCounterKey count as AdvanceCounterOne.
        /// </summary>
        public static void AdvanceCounterEight() {
            int count = EncryptedDataStore.GetIntValue(AdvanceCounterKey, 0);
            count++;
            EncryptedDataStore.SetIntOption(AdvanceCounterKey, count);
        }

        /// <summary>
        /// Performs the same increment of the shared AdvanceCounterKey count as AdvanceCounterOne.
        /// </summary>
        public static void AdvanceCounterNine() {
            int count = EncryptedDataStore.GetIntValue(AdvanceCounterKey, 0);
            count++;
            EncryptedDataStore.SetIntOption(AdvanceCounterKey, count);
        }

        /// <summary>
        /// Performs the same increment of the shared AdvanceCounterKey count as AdvanceCounterOne.
        /// </summary>
        public static void AdvanceCounterTen() {
            int count = EncryptedDataStore.GetIntValue(AdvanceCounterKey, 0);
            count++;
            EncryptedDataStore.SetIntOption(AdvanceCounterKey, count);
        }

        /// <summary>
        /// Has the same body as ReportRatioMetrics: six entries sent as GFd3RjyY, with end minus
        /// start computed here.
        /// </summary>
        public static void ReportLatencyMetrics(string name, float start, float end, string tag) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.J_arlpuW(), LocalizedStrings.Messages.u0IKa84D());
            parameters.Add(LocalizedStrings.Messages.Gi8jFNSf(), name);
            parameters.Add(LocalizedStrings.Messages.F6GMPHzH(), start.ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.kgNu5rzb(), end.ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.ykk5WvYa(), (end - start).ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.d3B7NfGZ(), tag);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.GFd3RjyY(), payload);
        }

        public static void ReportEmptyEventE(string eventId, string category, string action, string label, string detail, string source) { }

        /// <summary>
        /// Uses the same layout as ReportDeviceEvent with its own source swap.
        /// </summary>
        public static void ReportProfileEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            string sanitized = source.Replace('\uFFF6', '\uFFF4');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.DXjbSX6s(), LocalizedStrings.Messages.SZYQGF79());
            parameters.Add(LocalizedStrings.Messages.dHrIIpO1(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.eCGF1IrW(), action);
            parameters.Add(LocalizedStrings.Messages.crk(), category);
            parameters.Add(LocalizedStrings.Messages.We7SFoiN(), label);
            parameters.Add(LocalizedStrings.Messages.SZyALD2U(), detail);
            parameters.Add(LocalizedStrings.Messages.UHJbgLUW(), sanitized);
            parameters.Add(LocalizedStrings.Messages.H59ewlso(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.jQN2Moxa(), payload);
        }

        /// <summary>
        /// Builds the same five entries and crm event as ReportStatusEvent.
        /// </summary>
        public static void ReportNoticeEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.NLBPJ8mw(), LocalizedStrings.Messages.crl());
            parameters.Add(LocalizedStrings.Messages.TLcNPqHO(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.c2dybC39(), action);
            parameters.Add(LocalizedStrings.Messages.oud5cySx(), category);
            parameters.Add(LocalizedStrings.Messages.fVeNDk4w(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.crm(), payload);
        }

        public static void ReportEmptyEventF(string eventId, string category, string action, string label, string detail, string source) { }

        public static void ReportEmptyEventG(string eventId, string category, string action, string label, string detail, string source) { }

        /// <summary>
        /// Uses the same layout as ReportFeatureEvent; every lowercase b in source is replaced, so
        /// "bob" keeps only its o.
        /// </summary>
        public static void ReportGiftEvent(string eventId, string category, string action, string label, string detail, string source, string target, string note, string extra = "") {
            string sanitized = source.Replace('b', '\uFFEA');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.kgtbjCyK(), LocalizedStrings.Messages.crh());
            parameters.Add(LocalizedStrings.Messages._c3QTGAc(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.yex91PLk(), action);
            parameters.Add(LocalizedStrings.Messages.cri(), category);
            parameters.Add(LocalizedStrings.Messages.NsGVioEO(), label);
            parameters.Add(LocalizedStrings.Messages.fBx1qsGs(), detail);
            parameters.Add(LocalizedStrings.Messages.crj(), sanitized);
            parameters.Add(LocalizedStrings.Messages.qcM_Mjtu(), target.ToString());
            parameters.Add(LocalizedStrings.Messages.YvXPl_UK(), note);
            parameters.Add(LocalizedStrings.Messages.l3xt0A43(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.lFPR7bUD(), payload);
        }

        /// <summary>
        /// Has the same body as ReportErrorEvent and sends as F1_mGoUC.
        /// </summary>
        public static void ReportFriendEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.cqr(), LocalizedStrings.Messages.Iqp0WkZN());
            parameters.Add(LocalizedStrings.Messages.cqs(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.xYJHm9ks(), action);
            parameters.Add(LocalizedStrings.Messages.EDymur_H(), category);
            parameters.Add(LocalizedStrings.Messages.JIVZLqk9(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.F1_mGoUC(), payload);
        }

        /// <summary>
        /// Has the same body as ReportDurationMetrics, sending as D8fRuSGL.
        /// </summary>
        public static void ReportLoadMetrics(string name, float start, float end, string tag) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.X7L5j5bO(), LocalizedStrings.Messages.nkzNCOfR());
            parameters.Add(LocalizedStrings.Messages.xowi2LKo(), name);
            parameters.Add(LocalizedStrings.Messages.eSXaF6m_(), start.ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.r_KKrYMf(), end.ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.D0KXOT3S(), (end - start).ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.vXNmOvmi(), tag);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.D8fRuSGL(), payload);
        }

        /// <summary>
        /// Builds five entries with its own key set (bQYJVp0d through k5I518I_) and sends them as
        /// ejFHRoWr. No argument is rewritten; only a null eventId throws.
        /// </summary>
        public static void ReportMailEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.bQYJVp0d(), LocalizedStrings.Messages.cb2MDpSt());
            parameters.Add(LocalizedStrings.Messages.cqq(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.UZBnGUph(), action);
            parameters.Add(LocalizedStrings.Messages.PqaZB04w(), category);
            parameters.Add(LocalizedStrings.Messages.k5I518I_(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.ejFHRoWr(), payload);
        }

        /// <summary>
        /// Uses the same layout as ReportFeatureEvent; every capital W in source is replaced.
        /// </summary>
        public static void ReportSubscriptionEvent(string eventId, string category, string action, string label, string detail, string source, string target, string note, string extra = "") {
            string sanitized = source.Replace('W', '\uFFD3');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.kgtbjCyK(), LocalizedStrings.Messages.crh());
            parameters.Add(LocalizedStrings.Messages._c3QTGAc(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.yex91PLk(), action);
            parameters.Add(LocalizedStrings.Messages.cri(), category);
            parameters.Add(LocalizedStrings.Messages.NsGVioEO(), label);
            parameters.Add(LocalizedStrings.Messages.fBx1qsGs(), detail);
            parameters.Add(LocalizedStrings.Messages.crj(), sanitized);
            parameters.Add(LocalizedStrings.Messages.qcM_Mjtu(), target.ToString());
            parameters.Add(LocalizedStrings.Messages.YvXPl_UK(), note);
            parameters.Add(LocalizedStrings.Messages.l3xt0A43(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.lFPR7bUD(), payload);
        }

        /// <summary>
        /// Uses the same layout as ReportEconomyEvent. Every capital F in target becomes the digit
        /// 0, so "FF" is sent as "00".
        /// </summary>
        public static void ReportTrackingEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            string sanitized = target.Replace('F', '0');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.NGO_eyso(), LocalizedStrings.Messages.h1DMvAYD());
            parameters.Add(LocalizedStrings.Messages.zGTxJVd7(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.MccAjEKd(), action);
            parameters.Add(LocalizedStrings.Messages.kKKnvRKw(), category);
            parameters.Add(LocalizedStrings.Messages.crf(), label);
            parameters.Add(LocalizedStrings.Messages.ieCKqcO9(), detail);
            parameters.Add(LocalizedStrings.Messages.z4V2udfd(), source);
            parameters.Add(LocalizedStrings.Messages.nk_3K8L_(), sanitized);
            parameters.Add(LocalizedStrings.Messages.BB_OBuV5(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.ewB7erO_(), note);
            parameters.Add(LocalizedStrings.Messages.u3fspozV(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.hQ5emt1A(), payload);
        }

        public static void ReportEmptyEventH(string eventId, string category, string action, string label, string detail, string source) { }

        /// <summary>
        /// Uses the same key and format calls as BuildPurchaseJson and returns the serialized text
        /// without sending it.
        /// </summary>
        public static string BuildSummaryJson(string eventId, string category, string action, string label, string detail, bool isEnabled, string target) {
            string sanitized = detail.Replace('\uFFF3', '\uFFA2');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.ryCbI09F(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.UZc7xsBE(), category);
            parameters.Add(LocalizedStrings.Messages.veH1dnt5(), action);
            parameters.Add(LocalizedStrings.Messages.oA8AnEKH(), label);
            parameters.Add(LocalizedStrings.Messages.qB5yiDPs(), sanitized);
            parameters.Add(LocalizedStrings.Messages.a6qTJMyb(), string.Format(LocalizedStrings.Messages.dMttVil1(), isEnabled ? 1 : 0));
            parameters.Add(LocalizedStrings.Messages.y_9x3SfD(), target.ToString());
            return Newtonsoft.Json.JsonConvert.SerializeObject(parameters);
        }

        /// <summary>
        /// Has the same body as ReportFloatMetrics, sending six entries as WJh2cFmV.
        /// </summary>
        public static void ReportVitalsMetrics(string name, float start, float end, string tag) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.LlpbhJUw(), LocalizedStrings.Messages.cqv());
            parameters.Add(LocalizedStrings.Messages.V7rrGcOp(), name);
            parameters.Add(LocalizedStrings.Messages.PAKGYd2L(), start.ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.oKFGkCLe(), end.ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.e3EbAWtn(), (end - start).ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.vLHz4A71(), tag);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.WJh2cFmV(), payload);
        }

        /// <summary>
        /// Builds the same five entries and nkTdofAR event as ReportShortEvent.
        /// </summary>
        public static void ReportResultEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.oIhWapcf());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.deA3OdaZ(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.nkTdofAR(), payload);
        }

        /// <summary>
        /// Uses the same layout as ReportAdEvent; every digit 9 in detail is replaced, so "99"
        /// keeps no visible 9.
        /// </summary>
        public static void ReportCraftingEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            string sanitized = detail.Replace('9', '\uFFF8');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.oIhWapcf());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.isNstq_d(), sanitized);
            parameters.Add(LocalizedStrings.Messages.deA3OdaZ(), source);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), target);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.cor(), note);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.MeocPeRu(), payload);
        }

        /// <summary>
        /// Uses the same layout as ReportMatchEvent. Every lowercase a in detail becomes U+0004, so
        /// "arena" changes its first and last letters.
        /// </summary>
        public static void ReportArenaEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            string sanitized = detail.Replace('a', '\u0004');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.RWHuOJCX(), LocalizedStrings.Messages.SzcQlxqQ());
            parameters.Add(LocalizedStrings.Messages.iYJmidED(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.jEjTICIz(), action);
            parameters.Add(LocalizedStrings.Messages.LEti8mJB(), category);
            parameters.Add(LocalizedStrings.Messages.crd(), sanitized);
            parameters.Add(LocalizedStrings.Messages.cre(), source);
            parameters.Add(LocalizedStrings.Messages.miAP39VA(), target);
            parameters.Add(LocalizedStrings.Messages.f7Q9uFS7(), label);
            parameters.Add(LocalizedStrings.Messages.QQ_Kc65d(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.v2B9ajK9(), note);
            parameters.Add(LocalizedStrings.Messages.H_0kar3l(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.iOlaPQ4D(), payload);
        }

        /// <summary>
        /// Uses the same layout as ReportConsentEvent, with commas in source turned into periods.
        /// </summary>
        public static void ReportCheckoutEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            string sanitized = source.Replace(',', '.');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), detail);
            parameters.Add(LocalizedStrings.Messages.isNstq_d(), sanitized);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.x955sI9S(), payload);
        }

        /// <summary>
        /// Builds the same five entries and nkTdofAR event as ReportShortEvent.
        /// </summary>
        public static void ReportPromptEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.oIhWapcf());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.deA3OdaZ(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.nkTdofAR(), payload);
        }

        public static void ReportEmptyEventI(string eventId, string category, string action, string label, string detail, string source) { }

        /// <summary>
        /// Builds a span metric on the GclxzqHW key set rather than a metrics key set, with the
        /// i8vKB2Ii first value, and sends it as z_VzdDcP. Start, end and their difference are
        /// still printed in the invariant culture.
        /// </summary>
        public static void ReportBandwidthMetrics(string name, float start, float end, string tag) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), name);
            parameters.Add(LocalizedStrings.Messages.xs29P8Wi(), start.ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.cpc(), end.ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.cpd(), (end - start).ToString(CultureInfo.InvariantCulture));
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), tag);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.z_VzdDcP(), payload);
        }

        /// <summary>
        /// Follows the same two steps as ReportSettingsEvent. Every '/' in source becomes '&lt;',
        /// so "a/b" is sent as "a&lt;b".
        /// </summary>
        public static void ReportCollectionEvent(string eventId, string category, string action, string label, string detail, string source, string target, string note, string extra = "") {
            string sanitized = source.Replace('/', '<');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), detail);
            parameters.Add(LocalizedStrings.Messages.QMluCZsW(), sanitized);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), target.ToString());
            parameters.Add(LocalizedStrings.Messages.cor(), note);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.zQfmIB8z(), payload);
            // QueueSeventhReport receives the original target, which is never rewritten in this
            // method.
            QueueSeventhReport(target);
        }

        /// <summary>
        /// Builds the same five entries and nkTdofAR event as ReportShortEvent.
        /// </summary>
        public static void ReportAlertEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.oIhWapcf());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.deA3OdaZ(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.nkTdofAR(), payload);
        }

        /// <summary>
        /// Has the same body as QueueFirstReport and feeds the same dispatch counter.
        /// </summary>
        public static void QueueSixthReport(string payload) {
            ReportDispatch dispatch = new ReportDispatch();
            dispatch.Payload = payload;
            UnityMainThreadDispatcher.dph.m1Y89yBG(new Action(dispatch.EmitPrimaryReport));
        }

        /// <summary>
        /// Uses the same layout as ReportInstallEvent; every capital R in source is replaced.
        /// </summary>
        public static void ReportAvatarEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            string sanitized = source.Replace('R', '\uFFE6');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.crg(), LocalizedStrings.Messages.dw3Sd9pB());
            parameters.Add(LocalizedStrings.Messages.oPUjWbX1(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.a4UkbmrM(), action);
            parameters.Add(LocalizedStrings.Messages.RYvBGI9r(), category);
            parameters.Add(LocalizedStrings.Messages.LfinhcOZ(), label);
            parameters.Add(LocalizedStrings.Messages.g51F_2pf(), detail);
            parameters.Add(LocalizedStrings.Messages.KFmndo6D(), sanitized);
            parameters.Add(LocalizedStrings.Messages.H8XaeBqk(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.K2kCikCO(), payload);
        }

        /// <summary>
        /// Uses the same layout as ReportInstallEvent with its own source swap.
        /// </summary>
        public static void ReportEquipmentEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            string sanitized = source.Replace('\uFFD8', '\uFFEA');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.crg(), LocalizedStrings.Messages.dw3Sd9pB());
            parameters.Add(LocalizedStrings.Messages.oPUjWbX1(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.a4UkbmrM(), action);
            parameters.Add(LocalizedStrings.Messages.RYvBGI9r(), category);
            parameters.Add(LocalizedStrings.Messages.LfinhcOZ(), label);
            parameters.Add(LocalizedStrings.Messages.g51F_2pf(), detail);
            parameters.Add(LocalizedStrings.Messages.KFmndo6D(), sanitized);
            parameters.Add(LocalizedStrings.Messages.H8XaeBqk(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.K2kCikCO(), payload);
        }

        /// <summary>
        /// Performs the same increment of the shared AdvanceCounterKey count as AdvanceCounterOne.
        /// </summary>
        public static void AdvanceCounterEleven() {
            int count = EncryptedDataStore.GetIntValue(AdvanceCounterKey, 0);
            count++;
            EncryptedDataStore.SetIntOption(AdvanceCounterKey, count);
        }

        public static void ReportEmptyEventJ(string eventId, string category, string action, string label, string detail, string source) { }

        public static void ReportEmptyEventK(string eventId, string category, string action, string label, string detail, string source) { }

        /// <summary>
        /// Matches ReportSessionDetailed except that U+FFFD in detail is swapped for another
        /// character.
        /// </summary>
        public static void ReportHeroEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            string sanitized = detail.Replace('\uFFFD', '\uFFF8');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.pzKmclx4(), LocalizedStrings.Messages.qp7Ka1vQ());
            parameters.Add(LocalizedStrings.Messages.UUiastfq(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.J0m9Viph(), action);
            parameters.Add(LocalizedStrings.Messages.cqt(), category);
            parameters.Add(LocalizedStrings.Messages.H50VtPFJ(), sanitized);
            parameters.Add(LocalizedStrings.Messages.FXV7zZ8l(), source);
            parameters.Add(LocalizedStrings.Messages.BhBiGFGH(), target);
            parameters.Add(LocalizedStrings.Messages.xP4rCrXv(), label);
            parameters.Add(LocalizedStrings.Messages.RuF3F7tr(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.XiIyZMQG(), note);
            parameters.Add(LocalizedStrings.Messages.PfZjEqoG(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.cqu(), payload);
        }

        /// <summary>
        /// Uses the same layout as ReportMatchEvent; here the swap on detail also yields U+0004.
        /// </summary>
        public static void ReportMissionEvent(string eventId, string category, string action, string label, string detail, string source, string target, string amount, string note, string extra = "") {
            string sanitized = detail.Replace('\uFFE8', '\u0004');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.RWHuOJCX(), LocalizedStrings.Messages.SzcQlxqQ());
            parameters.Add(LocalizedStrings.Messages.iYJmidED(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.jEjTICIz(), action);
            parameters.Add(LocalizedStrings.Messages.LEti8mJB(), category);
            parameters.Add(LocalizedStrings.Messages.crd(), sanitized);
            parameters.Add(LocalizedStrings.Messages.cre(), source);
            parameters.Add(LocalizedStrings.Messages.miAP39VA(), target);
            parameters.Add(LocalizedStrings.Messages.f7Q9uFS7(), label);
            parameters.Add(LocalizedStrings.Messages.QQ_Kc65d(), amount.ToString());
            parameters.Add(LocalizedStrings.Messages.v2B9ajK9(), note);
            parameters.Add(LocalizedStrings.Messages.H_0kar3l(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.iOlaPQ4D(), payload);
        }

        /// <summary>
        /// Uses the same keys and event as ReportLocaleEvent, with commas in source turned into
        /// periods.
        /// </summary>
        public static void ReportStoreBrowseEvent(string eventId, string category, string action, string label, string detail, string source, string target, string note, string extra = "") {
            string sanitized = source.Replace(',', '.');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), detail);
            parameters.Add(LocalizedStrings.Messages.QMluCZsW(), sanitized);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), target.ToString());
            parameters.Add(LocalizedStrings.Messages.cor(), note);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.cqy(), payload);
        }

        /// <summary>
        /// Uses the same key and format calls as BuildAnalyticsJson. The detail swap produces
        /// carriage returns, which Json.NET writes escaped in the returned text.
        /// </summary>
        public static string BuildEventJson(string eventId, string category, string action, string label, string detail, bool isEnabled, string target) {
            string sanitized = detail.Replace('\uFFA1', '\r');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.y9lcAMSh(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.Ny5xNcYv(), category);
            parameters.Add(LocalizedStrings.Messages.phH7zm3N(), action);
            parameters.Add(LocalizedStrings.Messages.S1pqiXzr(), label);
            parameters.Add(LocalizedStrings.Messages.hrWhxU9u(), sanitized);
            parameters.Add(LocalizedStrings.Messages.BZvoa9qF(), string.Format(LocalizedStrings.Messages.bxmUMe0z(), isEnabled ? 1 : 0));
            parameters.Add(LocalizedStrings.Messages.KWgBZe5w(), target.ToString());
            return Newtonsoft.Json.JsonConvert.SerializeObject(parameters);
        }

        /// <summary>
        /// ReportSettingsEvent, ReportCollectionEvent and ReportPurchaseFlowEvent call this with
        /// their target argument. The body matches QueueFirstReport, so those reports share the
        /// dispatch counter with every other Queue method.
        /// </summary>
        public static void QueueSeventhReport(string payload) {
            ReportDispatch dispatch = new ReportDispatch();
            dispatch.Payload = payload;
            UnityMainThreadDispatcher.dph.m1Y89yBG(new Action(dispatch.EmitPrimaryReport));
        }

        /// <summary>
        /// Uses the same layout as ReportConsentEvent; every capital B in source is replaced.
        /// </summary>
        public static void ReportBannerEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            string sanitized = source.Replace('B', '\uFFA8');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), detail);
            parameters.Add(LocalizedStrings.Messages.isNstq_d(), sanitized);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.x955sI9S(), payload);
        }

        /// <summary>
        /// Performs the same increment of the shared AdvanceCounterKey count as AdvanceCounterOne.
        /// </summary>
        public static void AdvanceCounterTwelve() {
            int count = EncryptedDataStore.GetIntValue(AdvanceCounterKey, 0);
            count++;
            EncryptedDataStore.SetIntOption(AdvanceCounterKey, count);
        }

        /// <summary>
        /// Follows the same two steps as ReportSettingsEvent, with commas in source turned into
        /// periods before the first send.
        /// </summary>
        public static void ReportPurchaseFlowEvent(string eventId, string category, string action, string label, string detail, string source, string target, string note, string extra = "") {
            string sanitized = source.Replace(',', '.');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
            parameters.Add(LocalizedStrings.Messages.geivM6uW(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.pQAYNRPx(), label);
            parameters.Add(LocalizedStrings.Messages.Cyhpz776(), category);
            parameters.Add(LocalizedStrings.Messages.iPrlngvC(), action);
            parameters.Add(LocalizedStrings.Messages.D9Aqh3F1(), detail);
            parameters.Add(LocalizedStrings.Messages.QMluCZsW(), sanitized);
            parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), target.ToString());
            parameters.Add(LocalizedStrings.Messages.cor(), note);
            parameters.Add(LocalizedStrings.Messages.fl1g9iYK(), extra);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.zQfmIB8z(), payload);
            // Queues target after the direct send, so it counts toward the dispatch throttle like
            // any other queued report.
            QueueSeventhReport(target);
        }

        /// <summary>
        /// Has the same body as QueueFirstReport and feeds the same dispatch counter.
        /// </summary>
        public static void QueueEighthReport(string payload) {
            ReportDispatch dispatch = new ReportDispatch();
            dispatch.Payload = payload;
            UnityMainThreadDispatcher.dph.m1Y89yBG(new Action(dispatch.EmitPrimaryReport));
        }

        public static void ReportEmptyEventL(string eventId, string category, string action, string label, string detail, string source) { }

        /// <summary>
        /// Uses the same layout as ReportLevelEvent with its own source swap.
        /// </summary>
        public static void ReportRefundEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            string sanitized = source.Replace('\uFFE2', '\uFFD5');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.bpro0hVc(), LocalizedStrings.Messages.BONQ6F8c());
            parameters.Add(LocalizedStrings.Messages.H4YM31ZP(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.cqn(), action);
            parameters.Add(LocalizedStrings.Messages.cqo(), category);
            parameters.Add(LocalizedStrings.Messages.ILThQ_6N(), label);
            parameters.Add(LocalizedStrings.Messages.USXzH9Wl(), detail);
            parameters.Add(LocalizedStrings.Messages.dmh4U90_(), sanitized);
            parameters.Add(LocalizedStrings.Messages.cqp(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.iwtjhBLd(), payload);
        }

        /// <summary>
        /// Uses the same layout as ReportDeviceEvent; one character in source becomes '['.
        /// </summary>
        public static void ReportTransferEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            string sanitized = source.Replace('\uFFBC', '[');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.DXjbSX6s(), LocalizedStrings.Messages.SZYQGF79());
            parameters.Add(LocalizedStrings.Messages.dHrIIpO1(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.eCGF1IrW(), action);
            parameters.Add(LocalizedStrings.Messages.crk(), category);
            parameters.Add(LocalizedStrings.Messages.We7SFoiN(), label);
            parameters.Add(LocalizedStrings.Messages.SZyALD2U(), detail);
            parameters.Add(LocalizedStrings.Messages.UHJbgLUW(), sanitized);
            parameters.Add(LocalizedStrings.Messages.H59ewlso(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.jQN2Moxa(), payload);
        }

        /// <summary>
        /// Performs the same increment of the shared AdvanceCounterKey count as AdvanceCounterOne.
        /// </summary>
        public static void AdvanceCounterThirteen() {
            int count = EncryptedDataStore.GetIntValue(AdvanceCounterKey, 0);
            count++;
            EncryptedDataStore.SetIntOption(AdvanceCounterKey, count);
        }

        /// <summary>
        /// Uses the same layout as ReportDeviceEvent; one character in source becomes a backslash.
        /// </summary>
        public static void ReportWithdrawEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            string sanitized = source.Replace('\uFFF5', '\\');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.DXjbSX6s(), LocalizedStrings.Messages.SZYQGF79());
            parameters.Add(LocalizedStrings.Messages.dHrIIpO1(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.eCGF1IrW(), action);
            parameters.Add(LocalizedStrings.Messages.crk(), category);
            parameters.Add(LocalizedStrings.Messages.We7SFoiN(), label);
            parameters.Add(LocalizedStrings.Messages.SZyALD2U(), detail);
            parameters.Add(LocalizedStrings.Messages.UHJbgLUW(), sanitized);
            parameters.Add(LocalizedStrings.Messages.H59ewlso(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.jQN2Moxa(), payload);
        }

        public static void ReportEmptyEventM(string eventId, string category, string action, string label, string detail, string source) { }

        public static void ReportEmptyEventN(string eventId, string category, string action, string label, string detail, string source) { }

        /// <summary>
        /// Builds the same five entries and crm event as ReportStatusEvent.
        /// </summary>
        public static void ReportReviewEvent(string eventId, string category, string action, string label) {
            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.NLBPJ8mw(), LocalizedStrings.Messages.crl());
            parameters.Add(LocalizedStrings.Messages.TLcNPqHO(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.c2dybC39(), action);
            parameters.Add(LocalizedStrings.Messages.oud5cySx(), category);
            parameters.Add(LocalizedStrings.Messages.fVeNDk4w(), label);
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.crm(), payload);
        }

        /// <summary>
        /// Has the same body as QueueFirstReport and feeds the same dispatch counter.
        /// </summary>
        public static void QueueNinthReport(string payload) {
            ReportDispatch dispatch = new ReportDispatch();
            dispatch.Payload = payload;
            UnityMainThreadDispatcher.dph.m1Y89yBG(new Action(dispatch.EmitPrimaryReport));
        }

        /// <summary>
        /// Uses the same layout as ReportLevelEvent; one character in source becomes 'V'.
        /// </summary>
        public static void ReportShareEvent(string eventId, string category, string action, string label, string detail, string source, string target) {
            string sanitized = source.Replace('\uFFE9', 'V');

            var parameters = new Dictionary<string, string>();
            parameters.Add(LocalizedStrings.Messages.bpro0hVc(), LocalizedStrings.Messages.BONQ6F8c());
            parameters.Add(LocalizedStrings.Messages.H4YM31ZP(), eventId.ToString());
            parameters.Add(LocalizedStrings.Messages.cqn(), action);
            parameters.Add(LocalizedStrings.Messages.cqo(), category);
            parameters.Add(LocalizedStrings.Messages.ILThQ_6N(), label);
            parameters.Add(LocalizedStrings.Messages.USXzH9Wl(), detail);
            parameters.Add(LocalizedStrings.Messages.dmh4U90_(), sanitized);
            parameters.Add(LocalizedStrings.Messages.cqp(), target.ToString());
            Dictionary<string, string> payload = parameters;
            AnalyticsBridge.SendEvent2(LocalizedStrings.Messages.iwtjhBLd(), payload);
        }

        /// <summary>
        /// Carries one payload string from a Queue…Report call to the moment its EmitPrimaryReport
        /// action runs. Each instance backs a single queued action.
        /// </summary>
        [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
        [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Is a nested class and has no namespace.")]
        private sealed class ReportDispatch {
            /// <summary>
            /// The creating Queue method sets this before handing the action over. A null value
            /// only fails when EmitPrimaryReport calls ToString() on it.
            /// </summary>
            public string Payload;

            /// <summary>
            /// Increments and stores the dispatch count first, then decides whether to send, so
            /// skipped calls still advance the count. New counts 1 to 15 all send. After that only
            /// multiples of five do: 16 to 19 are dropped, 20 is sent, 21 to 24 are dropped, and 25
            /// is sent.
            /// </summary>
            internal void EmitPrimaryReport() {
                int count = EncryptedDataStore.GetIntValue(DispatchCounterKey, 0);
                count++;
                EncryptedDataStore.SetIntOption(DispatchCounterKey, count);

                // For example, count 18 gives 18 > 15 and a remainder of 3, so the method returns.
                // Count 15 fails the first test and sends, and count 30 has remainder 0 and sends.
                if (count > 15 && count % 5 != 0) {
                    return;
                }

                var parameters = new Dictionary<string, string>();
                parameters.Add(LocalizedStrings.Messages.GclxzqHW(), LocalizedStrings.Messages.i8vKB2Ii());
                // The count is formatted with the same u2pf25SN call BuildPaymentJson uses for its
                // flag and stored as text under DN3EZgHX.
                parameters.Add(LocalizedStrings.Messages.DN3EZgHX(), string.Format(LocalizedStrings.Messages.u2pf25SN(), count));
                // Payload goes under the ZvhGPHhV key. ToString() throws NullReferenceException
                // for a null payload, and by then the counter has already been written.
                parameters.Add(LocalizedStrings.Messages.ZvhGPHhV(), Payload.ToString());
                Dictionary<string, string> payload = parameters;
                // The event name is built by formatting hLrqltLf with count, so it is tied to the
                // count just stored rather than being a fixed string.
                AnalyticsBridge.SendEvent2(string.Format(LocalizedStrings.Messages.hLrqltLf(), count), payload);
            }
        }
    }
}
