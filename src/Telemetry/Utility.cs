/*
 * Static helpers that hand out fresh GUID strings, read a value from BundleInfo with or without
 * first writing it to DebugLogger, and test that value against AdText variant strings. Every
 * variant check goes through CurrentName, so each one logs once with the fifth prefix before it
 * compares. CloneDictionary stands apart and copies a dictionary by cloning each value. No state
 * is kept between calls; each method asks BundleInfo or Guid anew.
 */
using System;
using System.Collections.Generic;


namespace Telemetry
{
    public class Utility
    {
        /// <summary>
        /// Each call yields a new GUID in the default hyphenated 36-character form; CreateToken,
        /// CreateSessionId and the other Create methods below do the same.
        /// </summary>
        public static string CreateId() {
	       return Guid.NewGuid().ToString();
        }
        /// <summary>
        /// Upper-cases CurrentName and compares it case-sensitively with the AdText string, so a
        /// name of "abc" becomes "ABC" and matches only if the AdText string is exactly "ABC".
        /// Reading CurrentName also writes a log line.
        /// </summary>
        public static bool IsVariantOne() {
	       return CurrentName.ToUpper().Equals(AdText.GetVariantA());
        }
        public static bool IsVariantThree() {
               return CurrentName.ToUpper().Equals(AdText.GetVariantB());
        }
        public static string CreateToken() {
               return Guid.NewGuid().ToString();
        }
        /// <summary>
        /// Reads BundleInfo twice: the first result is logged after the prefix, but the returned
        /// string comes from the second call. The other LogEntry methods follow this pattern and
        /// differ only in which prefix they log.
        /// </summary>
        public static string LogEntryOne() {
               String value =BundleInfo.GetValue();
	       DebugLogger.LogText(AdText.GetPrefixOne() +value );
               return BundleInfo.GetValue();
        }
        public static string LogEntryTwo() {
               String value =BundleInfo.GetValue();
	       DebugLogger.LogText(AdText.GetPrefixTwo() +value );
               return BundleInfo.GetValue();
        }
        public static string CreateSessionId() {
               return Guid.NewGuid().ToString();
        }
        /// <summary>
        /// Builds a new dictionary with the default key comparer, not the source's, and stores a
        /// Clone of each value under the same key, so changes to a copied value don't reach the
        /// source. A null source or a null value throws during the loop.
        /// </summary>
        public static Dictionary<TKey, TValue> CloneDictionary<TKey, TValue>(Dictionary<TKey, TValue> source)
	        where TValue : ICloneable
        {
	        Dictionary<TKey, TValue> copy = new Dictionary<TKey, TValue>();
	        foreach (KeyValuePair<TKey, TValue> pair in source)
	        {
		        copy[pair.Key] = (TValue)pair.Value.Clone();
	        }

	        return copy;
        }
        
        public static string CreateKey() {
	       return Guid.NewGuid().ToString();
        }
        public static bool IsVariantFive() {
               return CurrentName.ToUpper().Equals(AdText.GetVariantC());
        }
        public static bool IsVariantFour() {
               // Uses the same AdText getter as IsVariantThree, so the two checks give the same
               // answer for the same name.
               return CurrentName.ToUpper().Equals(AdText.GetVariantB());
        }
        public static string LogEntryThree() {
               String value =BundleInfo.GetValue();
	       DebugLogger.LogText(AdText.GetPrefixThree() +value );
               return BundleInfo.GetValue();
        }
        public static string CreateNonce() {
	       return Guid.NewGuid().ToString();
        }
        public static string CreateTicket() {
	       return Guid.NewGuid().ToString();
        }
        public static string CreateCode() {
	       return Guid.NewGuid().ToString();
        }
        public static string LogEntryFour() {
               String value =BundleInfo.GetValue();
	       DebugLogger.LogText(AdText.GetPrefixTwo() +value );
               return BundleInfo.GetValue();
        }
        /// <summary>
        /// Returns BundleInfo's value directly without logging, like the ReadValue methods.
        /// </summary>
        public static string SessionValue {
	        get {
		        return BundleInfo.GetValue();
	        }
        }
        public static bool IsVariantTwo() {
               return CurrentName.ToUpper().Equals(AdText.GetVariantA());
        }
        public static string LogEntryFive() {
               String value =BundleInfo.GetValue();
	       DebugLogger.LogText(AdText.GetPrefixOne() +value );
               return BundleInfo.GetValue();
        }
        public static string LogEntrySix() {
               String value =BundleInfo.GetValue();
	       DebugLogger.LogText(AdText.GetPrefixTwo() +value );
               return BundleInfo.GetValue();
        }
        public static string LogEntrySeven() {
               String value =BundleInfo.GetValue();
	       DebugLogger.LogText(AdText.GetPrefixTwo() +value );
               return BundleInfo.GetValue();
        }
        public static string LogEntryEight() {
               String value =BundleInfo.GetValue();
	       DebugLogger.LogText(AdText.GetPrefixFour() +value );
               return BundleInfo.GetValue();
        }
        public static string LogEntryNine() {
               String value =BundleInfo.GetValue();
	       DebugLogger.LogText(AdText.GetPrefixFive() +value );
               return BundleInfo.GetValue();
        }
        public static string LogEntryTen() {
               String value =BundleInfo.GetValue();
	       DebugLogger.LogText(AdText.GetPrefixFive() +value );
               return BundleInfo.GetValue();
        }
        public static string LogEntryEleven() {
               String value =BundleInfo.GetValue();
	       DebugLogger.LogText(AdText.GetPrefixTwo() +value );
               return BundleInfo.GetValue();
        }
        public static string ReadValueOne() {
               return BundleInfo.GetValue();
        }
        public static string ReadValueTwo() {
               return BundleInfo.GetValue();
        }
        public static string LogEntryTwelve() {
               String value =BundleInfo.GetValue();
	       DebugLogger.LogText(AdText.GetPrefixFive() +value );
               return BundleInfo.GetValue();
        }
        public static bool IsVariantSeven() {
               return CurrentName.ToUpper().Equals(AdText.GetVariantA());
        }
        /// <summary>
        /// Every variant check reads this getter, so each check logs the fifth prefix with the
        /// value; as in the LogEntry methods, the logged and the returned strings come from
        /// separate reads.
        /// </summary>
        public static string CurrentName {
	        get {
		        String value =BundleInfo.GetValue();
		        DebugLogger.LogText(AdText.GetPrefixFive() +value );
		        return BundleInfo.GetValue();
	        }
        }
        public static string LogEntryThirteen() {
               String value =BundleInfo.GetValue();
	       DebugLogger.LogText(AdText.GetPrefixFour() +value );
               return BundleInfo.GetValue();
        }
        public static string ReadValueThree() {
               return BundleInfo.GetValue();
        }
        public static bool IsVariantSix() {
               // The only check that uses the fourth AdText variant getter.
               return CurrentName.ToUpper().Equals(AdText.GetVariantD());
        }
        public static string LogEntryFourteen() {
               String value =BundleInfo.GetValue();
	       DebugLogger.LogText(AdText.GetPrefixFour() +value );
               return BundleInfo.GetValue();
        }
        public static string CreateHandle() {
	       return Guid.NewGuid().ToString();
        }
        public static bool IsVariantEight() {
               return CurrentName.ToUpper().Equals(AdText.GetVariantA());
        }
        
    }
}
