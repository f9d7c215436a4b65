namespace AdSdk
{
    /// <summary>
    /// The Bigo units' daily-cap check and use count, under the names they call (SdkStatus is an
    /// alias of this class), on Bigo's own key as KwaiAdManager's stored-count members use Kwai's.
    /// </summary>
    public static class zbRVEZ5n
    {
        public static bool DG1VY4b8() => DailyLimiter.HasRemaining1(AppStrings.SettingTwo + AppStrings.SettingEight);
        public static bool IsInitialized() => DG1VY4b8();
        public static void g35_fT6B()
        {
            int count = DailyLimiter.Increment3(AppStrings.SettingTwo + AppStrings.SettingEight);
            AdLogger.Info(string.Format(LocalizedStrings.Messages.StoredCountFormat(), count));
        }
        public static void RecordImpression() => g35_fT6B();
    }
}
