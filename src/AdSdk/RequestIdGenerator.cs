using System;
using System.Collections.Generic;

namespace AdSdk
{
    /// <summary>New request ids for ad loads and events, and copies of event value maps.</summary>
    public static class RequestIdGenerator
    {
        public static string YL1oXElz() => Guid.NewGuid().ToString("N");
        public static string NewId() => YL1oXElz();
        public static string Next() => YL1oXElz();

        public static Dictionary<TKey, TValue> Copy<TKey, TValue>(Dictionary<TKey, TValue> source) =>
            source == null ? new Dictionary<TKey, TValue>() : new Dictionary<TKey, TValue>(source);

        public static Dictionary<TKey, TValue> bxa<TKey, TValue>(Dictionary<TKey, TValue> source) => Copy(source);
    }
}
