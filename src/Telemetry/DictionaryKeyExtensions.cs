/*
 * Looks up entries in a string-keyed object dictionary by normalizing both the requested key and
 * each stored key the same way, instead of using the dictionary's own comparer. The normalization
 * is a text replacement followed by invariant lowercasing. TryGetValueFolded and TryGetValueLoose
 * run the same linear scan and return the first match, and the two one-line methods forward to
 * TryGetValueFolded.
 */
namespace Telemetry
{
    using System;
    using System.Collections.Generic;

    public static class DictionaryKeyExtensions
    {
        private static string NormalizeKey(string key)
        {
            // ToLowerInvariant makes the match independent of the current culture, so keys that
            // differ only in case compare equal.
            return key.Replace(b.AdText.iG_Rh4k_(), b.AdText.csC84bLb()).ToLowerInvariant();
        }

        public static bool HnisD_ZJ(this Dictionary<string, object> dictionary, string key, out object value) => TryGetValueFolded(dictionary, key, out value);
        public static bool TryGetKey(this Dictionary<string, object> dictionary, string key, out object value) => TryGetValueFolded(dictionary, key, out value);

        public static bool TryGetValueFolded(this Dictionary<string, object> dictionary, string key, out object value)
        {
            // The out value stays null on every false return.
            value = null;
            
            if ((object)dictionary == null)
            {
                DebugLogger.ReportErrorNote(b.AdText.D9pWoTAb());
                return false;
            }
            
            // Null, empty or whitespace-only keys never match, and unlike a null dictionary they
            // are not logged.
            if (string.IsNullOrWhiteSpace(key))
            {
                return false;
            }
            
            string normalizedKey = NormalizeKey(key);
            // Each stored key is normalized again on every call, so a lookup takes time
            // proportional to the entry count, and when two keys normalize alike, the first in
            // enumeration order wins.
            foreach (var entry in dictionary)
            {
                if (NormalizeKey(entry.Key) == normalizedKey)
                {
                    value = entry.Value;
                    return true;
                }
            }
            
            return false;
        }

        public static bool TryGetValueLoose(this Dictionary<string, object> dictionary, string key, out object value)
        {
            value = null;
            
            if ((object)dictionary == null)
            {
                DebugLogger.ReportErrorNote(b.AdText.D9pWoTAb());
                return false;
            }
            
            if (string.IsNullOrWhiteSpace(key))
            {
                return false;
            }
            
            string normalizedKey = NormalizeKey(key);
            foreach (var entry in dictionary)
            {
                if (NormalizeKey(entry.Key) == normalizedKey)
                {
                    value = entry.Value;
                    return true;
                }
            }
            
            return false;
        }
    }
}
