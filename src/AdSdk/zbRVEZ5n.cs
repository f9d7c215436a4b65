namespace AdSdk
{
    /// <summary>
    /// The Bigo units' daily-cap check and use count, under the names they call: KwaiAdManager's
    /// stored-count members (SdkStatus is an alias of this class).
    /// </summary>
    public static class zbRVEZ5n
    {
        public static bool DG1VY4b8() => KwaiAdManager.IsStoredCountSet();
        public static bool IsInitialized() => KwaiAdManager.IsStoredCountSet();
        public static void g35_fT6B() => KwaiAdManager.LogStoredCount();
        public static void RecordImpression() => KwaiAdManager.LogStoredCount();
    }
}
