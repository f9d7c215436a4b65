// Stand-in for the AppLovin MAX SDK (not the SDK): a load reports loaded (or failed, after
// FailNextLoad is set); a show raises displayed, revenue paid, reward (rewarded) and hidden, each on
// the next frame, as the code subscribes.
using System;
using System.Collections.Generic;
using StandIn;

public class MaxSdkBase
{
    public enum BannerPosition { TopCenter = 1, BottomCenter = 7 }

    public class SdkConfiguration
    {
        public bool IsSuccessfullyInitialized;
        public bool IsTestModeEnabled;
        public string CountryCode;
        public string ConsentDialogState = "Unknown";
        public string ConsentFlowUserGeography = "Unknown";
    }

    public class WaterfallInfo
    {
        public override string ToString() => "[WaterfallInfo]";
    }

    public class AdInfo
    {
        public string AdUnitIdentifier;
        public string AdFormat;
        public string NetworkName;
        public string NetworkPlacement;
        public string Placement;
        public string CreativeIdentifier;
        public double Revenue;
        public string RevenuePrecision;
        public string DspName;
        public WaterfallInfo WaterfallInfo;
        public override string ToString() => "[AdInfo adUnitIdentifier: " + AdUnitIdentifier + ", networkName: " + NetworkName + ", revenue: " + Revenue + "]";
    }

    public class ErrorInfo
    {
        public int Code;
        public string Message;
        public override string ToString() => "[ErrorInfo code: " + Code + ", message: " + Message + "]";
    }

    public class Reward
    {
        public string Label = "coins";
        public int Amount = 1;
        public override string ToString() => "Reward: " + Amount + " " + Label;
    }
}

public static class MaxSdkCallbacks
{
    public static event Action<MaxSdkBase.SdkConfiguration> OnSdkInitializedEvent;
    internal static void RaiseInitialized(MaxSdkBase.SdkConfiguration c) => OnSdkInitializedEvent?.Invoke(c);

    public static class Banner
    {
        public static event Action<string, MaxSdkBase.AdInfo> OnAdLoadedEvent;
        public static event Action<string, MaxSdkBase.ErrorInfo> OnAdLoadFailedEvent;
        public static event Action<string, MaxSdkBase.AdInfo> OnAdClickedEvent;
        public static event Action<string, MaxSdkBase.AdInfo> OnAdRevenuePaidEvent;
        public static event Action<string, MaxSdkBase.AdInfo> OnAdExpandedEvent;
        public static event Action<string, MaxSdkBase.AdInfo> OnAdCollapsedEvent;
        internal static void Loaded(string id, MaxSdkBase.AdInfo i) => OnAdLoadedEvent?.Invoke(id, i);
        internal static void LoadFailed(string id, MaxSdkBase.ErrorInfo e) => OnAdLoadFailedEvent?.Invoke(id, e);
        internal static void Paid(string id, MaxSdkBase.AdInfo i) => OnAdRevenuePaidEvent?.Invoke(id, i);
    }

    public static class Interstitial
    {
        public static event Action<string, MaxSdkBase.AdInfo> OnAdLoadedEvent;
        public static event Action<string, MaxSdkBase.ErrorInfo> OnAdLoadFailedEvent;
        public static event Action<string, MaxSdkBase.AdInfo> OnAdDisplayedEvent;
        public static event Action<string, MaxSdkBase.ErrorInfo, MaxSdkBase.AdInfo> OnAdDisplayFailedEvent;
        public static event Action<string, MaxSdkBase.AdInfo> OnAdClickedEvent;
        public static event Action<string, MaxSdkBase.AdInfo> OnAdRevenuePaidEvent;
        public static event Action<string, MaxSdkBase.AdInfo> OnAdHiddenEvent;
        internal static void Loaded(string id, MaxSdkBase.AdInfo i) => OnAdLoadedEvent?.Invoke(id, i);
        internal static void LoadFailed(string id, MaxSdkBase.ErrorInfo e) => OnAdLoadFailedEvent?.Invoke(id, e);
        internal static void Displayed(string id, MaxSdkBase.AdInfo i) => OnAdDisplayedEvent?.Invoke(id, i);
        internal static void Paid(string id, MaxSdkBase.AdInfo i) => OnAdRevenuePaidEvent?.Invoke(id, i);
        internal static void Hidden(string id, MaxSdkBase.AdInfo i) => OnAdHiddenEvent?.Invoke(id, i);
    }

    public static class AppOpen
    {
        public static event Action<string, MaxSdkBase.AdInfo> OnAdLoadedEvent;
        public static event Action<string, MaxSdkBase.ErrorInfo> OnAdLoadFailedEvent;
        public static event Action<string, MaxSdkBase.AdInfo> OnAdDisplayedEvent;
        public static event Action<string, MaxSdkBase.ErrorInfo, MaxSdkBase.AdInfo> OnAdDisplayFailedEvent;
        public static event Action<string, MaxSdkBase.AdInfo> OnAdClickedEvent;
        public static event Action<string, MaxSdkBase.AdInfo> OnAdRevenuePaidEvent;
        public static event Action<string, MaxSdkBase.AdInfo> OnAdHiddenEvent;
        internal static void Loaded(string id, MaxSdkBase.AdInfo i) => OnAdLoadedEvent?.Invoke(id, i);
        internal static void LoadFailed(string id, MaxSdkBase.ErrorInfo e) => OnAdLoadFailedEvent?.Invoke(id, e);
        internal static void Displayed(string id, MaxSdkBase.AdInfo i) => OnAdDisplayedEvent?.Invoke(id, i);
        internal static void Paid(string id, MaxSdkBase.AdInfo i) => OnAdRevenuePaidEvent?.Invoke(id, i);
        internal static void Hidden(string id, MaxSdkBase.AdInfo i) => OnAdHiddenEvent?.Invoke(id, i);
    }

    public static class Rewarded
    {
        public static event Action<string, MaxSdkBase.AdInfo> OnAdLoadedEvent;
        public static event Action<string, MaxSdkBase.ErrorInfo> OnAdLoadFailedEvent;
        public static event Action<string, MaxSdkBase.AdInfo> OnAdDisplayedEvent;
        public static event Action<string, MaxSdkBase.ErrorInfo, MaxSdkBase.AdInfo> OnAdDisplayFailedEvent;
        public static event Action<string, MaxSdkBase.AdInfo> OnAdClickedEvent;
        public static event Action<string, MaxSdkBase.AdInfo> OnAdRevenuePaidEvent;
        public static event Action<string, MaxSdkBase.AdInfo> OnAdHiddenEvent;
        public static event Action<string, MaxSdkBase.Reward, MaxSdkBase.AdInfo> OnAdReceivedRewardEvent;
        internal static void Loaded(string id, MaxSdkBase.AdInfo i) => OnAdLoadedEvent?.Invoke(id, i);
        internal static void LoadFailed(string id, MaxSdkBase.ErrorInfo e) => OnAdLoadFailedEvent?.Invoke(id, e);
        internal static void Displayed(string id, MaxSdkBase.AdInfo i) => OnAdDisplayedEvent?.Invoke(id, i);
        internal static void Paid(string id, MaxSdkBase.AdInfo i) => OnAdRevenuePaidEvent?.Invoke(id, i);
        internal static void Rewarded_(string id, MaxSdkBase.AdInfo i) => OnAdReceivedRewardEvent?.Invoke(id, new MaxSdkBase.Reward(), i);
        internal static void Hidden(string id, MaxSdkBase.AdInfo i) => OnAdHiddenEvent?.Invoke(id, i);
    }
}

public static class MaxSdkiOS
{
    /// <summary>Makes the next load of any format fail.</summary>
    public static bool FailNextLoad;
    /// <summary>Revenue each shown ad reports.</summary>
    public static double Revenue = 0.002;
    public static string CountryCode = "US";
    public static string SdkKey { get; private set; }
    public static bool Initialized { get; private set; }
    private static readonly HashSet<string> ready = new HashSet<string>();
    public static readonly HashSet<string> VisibleBanners = new HashSet<string>();
    /// <summary>Where each banner was created.</summary>
    public static readonly Dictionary<string, MaxSdkBase.BannerPosition> BannerPositions = new Dictionary<string, MaxSdkBase.BannerPosition>();

    private static MaxSdkBase.AdInfo Info(string id, string format) =>
        new MaxSdkBase.AdInfo { AdUnitIdentifier = id, AdFormat = format, NetworkName = "AppLovin", Revenue = Revenue, RevenuePrecision = "exact", Placement = "", NetworkPlacement = id, CreativeIdentifier = "creative", DspName = "", WaterfallInfo = new MaxSdkBase.WaterfallInfo() };

    private static void Later(Action a) => EngineHost.RunOnMainThread(a);

    private static bool TakeFailure()
    {
        if (!FailNextLoad) return false;
        FailNextLoad = false;
        return true;
    }

    public static void SetVerboseLogging(bool enabled) { }
    public static void SetSdkKey(string sdkKey) => SdkKey = sdkKey;
    public static void SetHasUserConsent(bool hasUserConsent) { }
    public static void InitializeSdk()
    {
        Initialized = true;
        Later(() => MaxSdkCallbacks.RaiseInitialized(new MaxSdkBase.SdkConfiguration { IsSuccessfullyInitialized = true, CountryCode = CountryCode }));
    }

    public static void CreateBanner(string adUnitIdentifier, MaxSdkBase.BannerPosition bannerPosition)
    {
        BannerPositions[adUnitIdentifier] = bannerPosition;
        LoadBanner(adUnitIdentifier);
    }
    public static void LoadBanner(string adUnitIdentifier)
    {
        bool fail = TakeFailure();
        Later(() =>
        {
            if (fail) MaxSdkCallbacks.Banner.LoadFailed(adUnitIdentifier, new MaxSdkBase.ErrorInfo { Code = 204, Message = "No fill" });
            else MaxSdkCallbacks.Banner.Loaded(adUnitIdentifier, Info(adUnitIdentifier, "BANNER"));
        });
    }
    public static void ShowBanner(string adUnitIdentifier)
    {
        VisibleBanners.Add(adUnitIdentifier);
        Later(() => MaxSdkCallbacks.Banner.Paid(adUnitIdentifier, Info(adUnitIdentifier, "BANNER")));
    }
    public static void HideBanner(string adUnitIdentifier) => VisibleBanners.Remove(adUnitIdentifier);
    public static void DestroyBanner(string adUnitIdentifier) => VisibleBanners.Remove(adUnitIdentifier);
    public static void StartBannerAutoRefresh(string adUnitIdentifier) { }
    public static void StopBannerAutoRefresh(string adUnitIdentifier) { }

    private static void Load(string id, string format, Action<string, MaxSdkBase.AdInfo> loaded, Action<string, MaxSdkBase.ErrorInfo> failed)
    {
        bool fail = TakeFailure();
        Later(() =>
        {
            if (fail) failed(id, new MaxSdkBase.ErrorInfo { Code = 204, Message = "No fill" });
            else
            {
                ready.Add(format + id);
                loaded(id, Info(id, format));
            }
        });
    }

    private static void Show(string id, string format, Action<string, MaxSdkBase.AdInfo> displayed, Action<string, MaxSdkBase.AdInfo> paid, Action<string, MaxSdkBase.AdInfo> rewarded, Action<string, MaxSdkBase.AdInfo> hidden)
    {
        if (!ready.Remove(format + id)) return;
        var info = Info(id, format);
        Later(() =>
        {
            displayed(id, info);
            paid(id, info);
            rewarded?.Invoke(id, info);
            hidden(id, info);
        });
    }

    public static void LoadInterstitial(string adUnitIdentifier) => Load(adUnitIdentifier, "INTER", MaxSdkCallbacks.Interstitial.Loaded, MaxSdkCallbacks.Interstitial.LoadFailed);
    public static bool IsInterstitialReady(string adUnitIdentifier) => ready.Contains("INTER" + adUnitIdentifier);
    public static void ShowInterstitial(string adUnitIdentifier) => Show(adUnitIdentifier, "INTER", MaxSdkCallbacks.Interstitial.Displayed, MaxSdkCallbacks.Interstitial.Paid, null, MaxSdkCallbacks.Interstitial.Hidden);

    public static void LoadRewardedAd(string adUnitIdentifier) => Load(adUnitIdentifier, "REWARDED", MaxSdkCallbacks.Rewarded.Loaded, MaxSdkCallbacks.Rewarded.LoadFailed);
    public static bool IsRewardedAdReady(string adUnitIdentifier) => ready.Contains("REWARDED" + adUnitIdentifier);
    public static void ShowRewardedAd(string adUnitIdentifier) => Show(adUnitIdentifier, "REWARDED", MaxSdkCallbacks.Rewarded.Displayed, MaxSdkCallbacks.Rewarded.Paid, MaxSdkCallbacks.Rewarded.Rewarded_, MaxSdkCallbacks.Rewarded.Hidden);

    public static void LoadAppOpenAd(string adUnitIdentifier) => Load(adUnitIdentifier, "APPOPEN", MaxSdkCallbacks.AppOpen.Loaded, MaxSdkCallbacks.AppOpen.LoadFailed);
    public static bool IsAppOpenAdReady(string adUnitIdentifier) => ready.Contains("APPOPEN" + adUnitIdentifier);
    public static void ShowAppOpenAd(string adUnitIdentifier) => Show(adUnitIdentifier, "APPOPEN", MaxSdkCallbacks.AppOpen.Displayed, MaxSdkCallbacks.AppOpen.Paid, null, MaxSdkCallbacks.AppOpen.Hidden);
}
