/*
 * Keeps a store of report entries and builds JSON summaries of app, device and user values.
 * ReportEntry is a record of a name, a value and a priority. ReportStore keeps entries in one
 * static ListCache under a single key, so every Add, Remove and Get method, whatever its name,
 * works on the same list. InitializeStore or ResetStore must run before any of those methods,
 * since they are the only places the cache is assigned. DeviceInfoBuilder puts app version, device
 * identifier, stored user id and fixed option values into a string-keyed dictionary and serializes
 * it with Newtonsoft.Json.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

using OPS.Obfuscator.Attribute;

namespace AdSdk
{
    /// <summary>
    /// One stored report line made of a name, a value and a priority; the fields are public so the
    /// serializer can read and write them directly.
    /// </summary>
    [Serializable]
    [NotObfuscatedCause ("Namespace: Because of the global Namespace obfuscation settings.")]
    public class ReportEntry
    {
        public string Name;
        public string Value;
        /// <summary>
        /// Every ReportStore Add method sets this to 0, so entries added through the store never
        /// differ by priority.
        /// </summary>
        public int Priority;
            
        [NotObfuscatedCause ("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause ("Some other Method in the Method group getting skipped.")]
        public override string ToString()
        {
            // The localized format string gets Name, Value and Priority as arguments 0, 1 and 2;
            // string.Format writes a null Name or Value as empty text.
            return string.Format (LocalizedStrings.Messages.EntryFormat (), (object) Name, (object) Value, (object) Priority);
        }
            
        [NotObfuscatedCause ("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause ("Some other Method in the Method group getting skipped.")]
        public virtual string Describe()
        {
                // Gives the same text as ToString, but being virtual it lets a subclass change the
                // description without changing ToString.
                return string.Format (LocalizedStrings.Messages.EntryFormat (), (object) Name, (object) Value, (object) Priority);
        }
    }

    /// <summary>
    /// Wraps a list of entries in an object so the list can be serialized as a field rather than on
    /// its own.
    /// </summary>
    [Serializable]
    [NotObfuscatedCause ("Namespace: Because of the global Namespace obfuscation settings.")]
    public class ReportBatch
    {
        /// <summary>
        /// Stays null until a caller or the deserializer assigns it.
        /// </summary>
        public List<ReportEntry> Entries;
    }

    [NotObfuscatedCause ("Namespace: Because of the global Namespace obfuscation settings.")]
    public class ReportStore
    {
        /// <summary>
        /// Both names are read once, when the type is first initialized; because every entry is
        /// filed under this one ReportsKey, entries added by any method land in the same list.
        /// </summary>
        private static readonly string ReportsKey = LocalizedStrings.Messages. ReportsKey();
        private static readonly string CacheName = LocalizedStrings.Messages. CacheName();

        /// <summary>
        /// Null until InitializeStore or ResetStore runs.
        /// </summary>
        private static ListCache<ReportEntry> cache;

        /// <summary>
        /// All six Add methods build the same entry with Priority 0 under ReportsKey, so the method
        /// used leaves no trace in the stored data; for example, AddTrace("a", "b") and
        /// AddAlert("a", "b") store equal-looking entries.
        /// </summary>
        public static void AddTrace (string name, string value) {
            cache.Add (ReportsKey, new ReportEntry () { Name = name, Value = value, Priority = 0 });
        }

        public static void AddMessage (string name, string value) {
            cache.Add (ReportsKey, new ReportEntry () { Name = name, Value = value, Priority = 0 });
        }

        /// <summary>
        /// Same behavior as AddTrace.
        /// </summary>
        public static void AddRecord (string name, string value) {
            cache.Add (ReportsKey, new ReportEntry () { Name = name, Value = value, Priority = 0 });
        }

        public static void AddAlert (string name, string value) {
            cache.Add (ReportsKey, new ReportEntry () { Name = name, Value = value, Priority = 0 });
        }

        public static void AddReport (string name, string value) {
            cache.Add (ReportsKey, new ReportEntry () { Name = name, Value = value, Priority = 0 });
        }

        /// <summary>
        /// Same behavior as AddTrace.
        /// </summary>
        public static void AddNotice (string name, string value) {
            cache.Add (ReportsKey, new ReportEntry () { Name = name, Value = value, Priority = 0 });
        }

        /// <summary>
        /// All six Remove methods act on the one list under ReportsKey, so any of them can remove
        /// an entry added by any Add method.
        /// </summary>
        public static void RemoveReport (ReportEntry entry) {
            // Remove is called only when Contains reports the entry under ReportsKey; otherwise
            // the method does nothing.
            if (cache.Contains (ReportsKey, entry)) {
                cache.Remove (ReportsKey, entry);
            }
        }

        public static void RemoveAlert (ReportEntry entry) {
            if (cache.Contains (ReportsKey, entry)) {
                cache.Remove (ReportsKey, entry);
            }
        }

        public static void RemoveMessage (ReportEntry entry) {
            if (cache.Contains (ReportsKey, entry)) {
                cache.Remove (ReportsKey, entry);
            }
        }

        public static void RemoveRecord (ReportEntry entry) {
            if (cache.Contains (ReportsKey, entry)) {
                cache.Remove (ReportsKey, entry);
            }
        }

        /// <summary>
        /// Same behavior as RemoveReport.
        /// </summary>
        public static void RemoveNotice (ReportEntry entry) {
            if (cache.Contains (ReportsKey, entry)) {
                cache.Remove (ReportsKey, entry);
            }
        }

        public static void RemoveTrace (ReportEntry entry) {
            if (cache.Contains (ReportsKey, entry)) {
                cache.Remove (ReportsKey, entry);
            }
        }

        /// <summary>
        /// Must run before any Add, Remove or Get call, because those calls all use the static
        /// cache assigned here.
        /// </summary>
        public static void InitializeStore () {
            cache = new ListCache<ReportEntry> (CacheName, null, null, true);
        }

        /// <summary>
        /// Builds a new ListCache with exactly the arguments InitializeStore uses and drops the
        /// reference to the previous instance.
        /// </summary>
        public static void ResetStore () {
            cache = new ListCache<ReportEntry> (CacheName, null, null, true);
        }

        /// <summary>
        /// All seven Get methods return the same thing: whatever the cache loads for ReportsKey.
        /// </summary>
        public static List<ReportEntry> GetReports () {
            var entries = new List<ReportEntry> ();
            // Because the parameter is out, TryLoadEntry must assign entries, so the list created
            // on the line above is always replaced; the returned list is what the cache assigned,
            // and the bool result is not checked.
            cache.TryLoadEntry (ReportsKey, out entries);
            return entries;
        }

        /// <summary>
        /// Same behavior as GetReports.
        /// </summary>
        public static List<ReportEntry> GetEntries () {
            var entries = new List<ReportEntry> ();
            cache.TryLoadEntry (ReportsKey, out entries);
            return entries;
        }

        public static List<ReportEntry> GetNotices () {
            var entries = new List<ReportEntry> ();
            cache.TryLoadEntry (ReportsKey, out entries);
            return entries;
        }

        public static List<ReportEntry> GetTraces () {
            var entries = new List<ReportEntry> ();
            cache.TryLoadEntry (ReportsKey, out entries);
            return entries;
        }

        public static List<ReportEntry> GetAlerts () {
            var entries = new List<ReportEntry> ();
            cache.TryLoadEntry (ReportsKey, out entries);
            return entries;
        }

        public static List<ReportEntry> GetRecords () {
            var entries = new List<ReportEntry> ();
            cache.TryLoadEntry (ReportsKey, out entries);
            return entries;
        }

        /// <summary>
        /// Same behavior as GetReports.
        /// </summary>
        public static List<ReportEntry> GetMessages () {
            var entries = new List<ReportEntry> ();
            cache.TryLoadEntry (ReportsKey, out entries);
            return entries;
        }
    }

    [NotObfuscatedCause ("Namespace: Because of the global Namespace obfuscation settings.")]
    public class DeviceInfoBuilder
    {
        /// <summary>
        /// Returns a JSON object of nine fields: suffix and prefix text, the value from
        /// AnalyticsReporter.ReturnZeroF7ja, Application.version, three option fields and the
        /// device and user identifiers.
        /// </summary>
        public static string BuildSummary ()
        {
            // The collection initializer calls Dictionary.Add, so if two of the LocalizedStrings
            // key methods return the same string an ArgumentException is thrown, and a null key
            // throws ArgumentNullException.
            var info = new Dictionary<string, object> {
                { LocalizedStrings.Messages. SuffixKey (), TextComposer.Suffix },
                { LocalizedStrings.Messages. PrefixKey (), TextComposer.Prefix },
                { LocalizedStrings.Messages. StateKey (), AnalyticsReporter.ReturnZeroF7ja () },
                { LocalizedStrings.Messages. AppVersionKey (), Application.version },
                { LocalizedStrings.Messages. FirstOptionKey (), LocalizedStrings.Messages. DefaultOptionValue () },
                { LocalizedStrings.Messages. SecondOptionKey (), LocalizedStrings.Messages. DefaultOptionValue () },
                { LocalizedStrings.Messages. ThirdOptionKey (), LocalizedStrings.Messages. DefaultOptionValue () },
                { LocalizedStrings.Messages. DeviceIdKey (), UnityEngine.SystemInfo.deviceUniqueIdentifier },
                { LocalizedStrings.Messages. UserIdKey (), AnalyticsReporter.ResolveStoredUserId () }
            };
            // The value types stay as produced, so a number from ReturnZeroF7ja is written as a
            // JSON number and the strings as JSON strings.
            return Newtonsoft.Json.JsonConvert.SerializeObject (info);
        }

        /// <summary>
        /// Builds the same nine fields with the same keys and values as BuildSummary.
        /// </summary>
        public static string BuildMinimal ()
        {
            var info = new Dictionary<string, object> {
                { LocalizedStrings.Messages. SuffixKey (), TextComposer.Suffix },
                { LocalizedStrings.Messages. PrefixKey (), TextComposer.Prefix },
                { LocalizedStrings.Messages. StateKey (), AnalyticsReporter.ReturnZeroF7ja () },
                { LocalizedStrings.Messages. AppVersionKey (), Application.version },
                { LocalizedStrings.Messages. FirstOptionKey (), LocalizedStrings.Messages. DefaultOptionValue () },
                { LocalizedStrings.Messages. SecondOptionKey (), LocalizedStrings.Messages. DefaultOptionValue () },
                { LocalizedStrings.Messages. ThirdOptionKey (), LocalizedStrings.Messages. DefaultOptionValue () },
                { LocalizedStrings.Messages. DeviceIdKey (), UnityEngine.SystemInfo.deviceUniqueIdentifier },
                { LocalizedStrings.Messages. UserIdKey (), AnalyticsReporter.ResolveStoredUserId () }
            };

            return Newtonsoft.Json.JsonConvert.SerializeObject (info);
        }

        /// <summary>
        /// Differs from the other builders in two ways: each key comes from a Legacy key method,
        /// and the three option fields get three separate values rather than one shared default.
        /// </summary>
        public static string BuildLegacy ()
        {
            // The same duplicate-key rule applies to the Legacy key methods, since this
            // initializer also calls Dictionary.Add.
            var info = new Dictionary<string, object> {
                { LocalizedStrings.Messages. LegacySuffixKey (), TextComposer.Suffix },
                { LocalizedStrings.Messages. LegacyPrefixKey (), TextComposer.Prefix },
                { LocalizedStrings.Messages. LegacyStateKey (), AnalyticsReporter.ReturnZeroF7ja () },
                { LocalizedStrings.Messages. LegacyAppVersionKey (), Application.version },
                { LocalizedStrings.Messages. LegacyFirstOptionKey (), LocalizedStrings.Messages. LegacyFirstOptionValue () },
                { LocalizedStrings.Messages. LegacySecondOptionKey (), LocalizedStrings.Messages. LegacySecondOptionValue () },
                { LocalizedStrings.Messages. LegacyThirdOptionKey (), LocalizedStrings.Messages. LegacyThirdOptionValue () },
                { LocalizedStrings.Messages. LegacyDeviceIdKey (), UnityEngine.SystemInfo.deviceUniqueIdentifier },
                { LocalizedStrings.Messages. LegacyUserIdKey (), AnalyticsReporter.ResolveStoredUserId () }
            };
            // Callers matching fields by name must use the Legacy key names for this output.
            return Newtonsoft.Json.JsonConvert.SerializeObject (info);
        }

        /// <summary>
        /// Builds the same nine fields with the same keys and values as BuildSummary.
        /// </summary>
        public static string BuildExtended ()
        {
            // All three option keys map to the single DefaultOptionValue, so those fields always
            // carry the same text.
            var info = new Dictionary<string, object> {
                { LocalizedStrings.Messages. SuffixKey (), TextComposer.Suffix },
                { LocalizedStrings.Messages. PrefixKey (), TextComposer.Prefix },
                { LocalizedStrings.Messages. StateKey (), AnalyticsReporter.ReturnZeroF7ja () },
                { LocalizedStrings.Messages. AppVersionKey (), Application.version },
                { LocalizedStrings.Messages. FirstOptionKey (), LocalizedStrings.Messages. DefaultOptionValue () },
                { LocalizedStrings.Messages. SecondOptionKey (), LocalizedStrings.Messages. DefaultOptionValue () },
                { LocalizedStrings.Messages. ThirdOptionKey (), LocalizedStrings.Messages. DefaultOptionValue () },
                { LocalizedStrings.Messages. DeviceIdKey (), UnityEngine.SystemInfo.deviceUniqueIdentifier },
                { LocalizedStrings.Messages. UserIdKey (), AnalyticsReporter.ResolveStoredUserId () }
            };
            return Newtonsoft.Json.JsonConvert.SerializeObject (info);
        }

        /// <summary>
        /// Builds the same nine fields with the same keys and values as BuildSummary.
        /// </summary>
        public static string BuildBasic ()
        {
            var info = new Dictionary<string, object> {
                { LocalizedStrings.Messages. SuffixKey (), TextComposer.Suffix },
                { LocalizedStrings.Messages. PrefixKey (), TextComposer.Prefix },
                { LocalizedStrings.Messages. StateKey (), AnalyticsReporter.ReturnZeroF7ja () },
                { LocalizedStrings.Messages. AppVersionKey (), Application.version },
                { LocalizedStrings.Messages. FirstOptionKey (), LocalizedStrings.Messages. DefaultOptionValue () },
                { LocalizedStrings.Messages. SecondOptionKey (), LocalizedStrings.Messages. DefaultOptionValue () },
                { LocalizedStrings.Messages. ThirdOptionKey (), LocalizedStrings.Messages. DefaultOptionValue () },
                { LocalizedStrings.Messages. DeviceIdKey (), UnityEngine.SystemInfo.deviceUniqueIdentifier },
                { LocalizedStrings.Messages. UserIdKey (), AnalyticsReporter.ResolveStoredUserId () }
            };
            return Newtonsoft.Json.JsonConvert.SerializeObject (info);
        }

        /// <summary>
        /// Builds the same nine fields with the same keys and values as BuildSummary.
        /// </summary>
        public static string BuildDefault ()
        {
            var info = new Dictionary<string, object> {
                { LocalizedStrings.Messages. SuffixKey (), TextComposer.Suffix },
                { LocalizedStrings.Messages. PrefixKey (), TextComposer.Prefix },
                { LocalizedStrings.Messages. StateKey (), AnalyticsReporter.ReturnZeroF7ja () },
                { LocalizedStrings.Messages. AppVersionKey (), Application.version },
                { LocalizedStrings.Messages. FirstOptionKey (), LocalizedStrings.Messages. DefaultOptionValue () },
                { LocalizedStrings.Messages. SecondOptionKey (), LocalizedStrings.Messages. DefaultOptionValue () },
                { LocalizedStrings.Messages. ThirdOptionKey (), LocalizedStrings.Messages. DefaultOptionValue () },
                { LocalizedStrings.Messages. DeviceIdKey (), UnityEngine.SystemInfo.deviceUniqueIdentifier },
                { LocalizedStrings.Messages. UserIdKey (), AnalyticsReporter.ResolveStoredUserId () }
            };
            // The device identifier and the stored user id are read again on each call rather than
            // saved between calls.
            return Newtonsoft.Json.JsonConvert.SerializeObject (info);
        }
    }

    /// <summary>
    /// Has no members, so an instance holds no settings.
    /// </summary>
    [NotObfuscatedCause ("Namespace: Because of the global Namespace obfuscation settings.")]
    public class ReportOptions
    {

    }
}
