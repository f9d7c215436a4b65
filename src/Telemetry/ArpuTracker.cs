/*
 * A single shared ArpuTracker receives a list of RevenueReport rows and stores it in reports,
 * either through HandleNetworkList, which the RequestNetworks methods register as the
 * AdConfigManager.IMe1grjh callback, or through a BeginTracking variant called directly. Outside
 * the editor each of those entry points starts a looping real-time UnityTimer. Each tick runs
 * ReportArpu, which reads the current country and session key, resolves a row with FindBestEntry
 * and sends a positive arpu through EventTracker. The six lookup methods share one two-step rule
 * built on Normalize, and only FindBestEntry is called here. The boolean state checks all read the
 * same pair of private flags.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Localization;
using UnityEngine;
using UnityTimer;

namespace Telemetry
{
    /// <summary>
    /// Holds the downloaded revenue table, looks up the ARPU for the current country and network,
    /// and reports it to analytics on a timer outside the editor. The ad-control members have empty
    /// bodies, except the H5 ones the entry class's SDK_H5 calls, which go to AdSdk's AdManager and
    /// WebViewTool.
    /// </summary>
    public class ArpuTracker
    {
        /// <summary>
        /// Read with isSuspended by every Is/Can check below. No line in the class assigns either
        /// private flag, so both keep their false default and each of those checks returns true.
        /// </summary>
        private bool isDisabled;
        private bool isSuspended;
        
        /// <summary>
        /// Returns true only when neither flag is set. IsAvailable, CanReport, IsEnabled,
        /// IsOperational, IsOnline, IsUsable, IsRunnable and IsClear run the same test.
        /// </summary>
        public bool IsReady()
        {
            return !isSuspended && !isDisabled;
        }

        
        /// <summary>
        /// The callback is discarded, so it is never invoked. The same holds for the other empty
        /// methods that take an Action&lt;bool&gt;.
        /// </summary>
        public void SetConsentCallback(System.Action<bool> callback) { }
        
        public void SetOptOut(bool value) { }
        
        public void AttachBannerView(UnityEngine.RectTransform container, string placement) { }

        
        public bool IsAvailable()
        {
            return !isSuspended && !isDisabled;
        }

        
        public void RecordPurchase(string key, string value) { }

        
        public void RecordRefund(string key, string value) { }

        
        public void SetDebugMode(bool value) { }

        
        public void SetQuietMode(bool value) { }

        
        /// <summary>
        /// Passes HandleNetworkList as the callback, so the list IMe1grjh hands back replaces
        /// reports and, outside the editor, restarts the 60-second loop.
        /// </summary>
        public void RequestNetworksOnStart()
        {
            AdConfigManager.IMe1grjh(HandleNetworkList);
        }

        
        public void SetMuted(bool value) { }

        
        /// <summary>
        /// Removes every whitespace character and lowercases with invariant rules, so " New  York "
        /// and "newyork" compare equal on any device locale. Null becomes an empty string, which
        /// then matches rows whose field is null or all whitespace.
        /// </summary>
        private string Normalize(string text) => text == null ? string.Empty : new string(text.Where(c => !char.IsWhiteSpace(c)).ToArray()).ToLowerInvariant();

        
        public void ClearCache() {}

        
        public void SetPrivacyMode(bool value) {}

        
        public void TrackScreen(string name) { }

        
        public void TrackEvent(string name) { }

        
        /// <summary>
        /// First tries rows whose normalized country and network both match. Otherwise it tries
        /// rows whose country is the fallback key from EventKeys.IWJt8jZe() with the same network,
        /// and returns null if neither step finds a row. Example: with rows {X, A} and {fallback,
        /// B}, a lookup for ("x", "b") finds the X row, but "a" is not "b", so it returns the
        /// fallback row. A lookup for ("x", "c") returns null.
        /// </summary>
        public RevenueReport SelectEntry(List<RevenueReport> entries, string countryName, string networkName)
        {
            // Both inputs are normalized once here, and each row is normalized inside the lambdas,
            // so case and spacing never decide a match.
            var country = Normalize(countryName);
            var network = Normalize(networkName);
            // A null entries list makes Where throw ArgumentNullException. An empty list leads
            // straight to the null return.
            var countryEntries = entries
                .Where(entry => Normalize(entry.country) == country)
                .ToList();
            if (countryEntries.Count > 0)
            {
                // FirstOrDefault keeps list order, so when several rows share a country and
                // network the earliest one wins.
                var match = countryEntries.FirstOrDefault(entry => Normalize(entry.networkNameStr) == network);
                if (match != null)
                {
                    return match;
                }
            }
            // The network still has to match on the fallback rows, so a known network in an
            // unknown country is not given another network's figure.
            var fallbackEntries = entries
                .Where(entry => Normalize(entry.country) == Normalize(EventKeys.IWJt8jZe()))
                .ToList();
            if (fallbackEntries.Count > 0)
            {
                var fallback = fallbackEntries.FirstOrDefault(entry => Normalize(entry.networkNameStr) == network);
                if (fallback != null)
                {
                    return fallback;
                }
            }
            // Callers must handle null. ReportArpu treats it as "nothing to report".
            return null;
        }

        
        /// <summary>
        /// Shows the preloaded H5 ad (else a new one); onFailure when the ad list is empty. The H5
        /// calls that take a RectTransform do not turn it into margins: the page fills the screen.
        /// </summary>
        public void ShowInterstitial(System.Action onSuccess = null, System.Action onFailure = null)
        {
            // The weighted pick is only tested for null and is not handed on. onFailure is not
            // passed to ShowAdWithFallback, so it fires only for the empty-list case here.
            if (AdSdk.AdManager.PickAdByWeight() == null) onFailure?.Invoke();
            else AdSdk.AdManager.ShowAdWithFallback(onSuccess);
        }

        
        public void LogBreadcrumb(string value) { }

        
        /// <summary>
        /// Stores the table, then, outside the editor, logs a line and starts a looping real-time
        /// timer of 3990 seconds (66.5 minutes) that runs ReportArpu. UnityTimer calls it at the
        /// end of each interval, so the first report waits one full interval.
        /// </summary>
        public void BeginTracking(List<RevenueReport> networkReports)
        {
            // Assigned before the editor check, so the table is updated in the editor too, where
            // no timer starts.
            reports = networkReports;
            if (Application.isEditor)
            {
                return;
            }

            // BeginTracking and BeginTrackingSlow log EventKeys.cod(), while the other starters
            // and HandleNetworkList log EventKeys.coc().
            DebugLogger.LogText(EventKeys.cod());
            // The returned Timer is not stored in networkReportTimer, so the Cancel in
            // HandleNetworkList does not stop this loop.
            Timer.Register(3990f, ReportArpu, null, true, true, null);
        }

        
        public void ResetSession() { }

        
        /// <summary>
        /// Hands straight to AdManager.ResetAds. Nothing held by this class is cleared.
        /// </summary>
        public void FlushQueue() => AdSdk.AdManager.ResetAds();

        
        public void SetUserProperty(string key, string value) { }

        
        public void ShowRewardedAd(System.Action onSuccess = null, System.Action onFailure = null) { }

        
        public void TrackConversion(string key, string value) { }

        
        public void SetReadyListener(System.Action<bool> callback) { }

        
        /// <summary>
        /// The container is ignored. Only placement is used, as the page the shared WebViewTool
        /// loads.
        /// </summary>
        public void DetachBannerView(UnityEngine.RectTransform container, string placement) => AdSdk.WebViewTool.Instance.LoadPageAt(placement);

        
        /// <summary>
        /// Same steps as BeginTracking, with a 4650-second (77.5-minute) loop.
        /// </summary>
        public void BeginTrackingSlow(List<RevenueReport> networkReports)
        {
            reports = networkReports;
            if (Application.isEditor)
            {
                return;
            }

            DebugLogger.LogText(EventKeys.cod());
            Timer.Register(4650f, ReportArpu, null, true, true, null);
        }

        
        public void PauseTracking() { }

        
        /// <summary>
        /// Same steps as BeginTracking, logging EventKeys.coc() and looping every 5065 seconds,
        /// about 84.4 minutes.
        /// </summary>
        public void BeginTrackingLater(List<RevenueReport> networkReports)
        {
            reports = networkReports;
            if (Application.isEditor)
            {
                return;
            }

            DebugLogger.LogText(EventKeys.coc());
            Timer.Register(5065f, ReportArpu, null, true, true, null);
        }

        
        public void SubscribeToStatus(System.Action<bool> callback) { }

        
        /// <summary>
        /// Same single callback registration as RequestNetworksOnStart.
        /// </summary>
        public void RequestNetworksOnResume()
        {
            AdConfigManager.IMe1grjh(HandleNetworkList);
        }

        
        public void SetSegment(string value) { }

        
        public bool CanReport()
        {
            return !isSuspended && !isDisabled;
        }

        
        public void WatchConsent(System.Action<bool> callback) { }

        
        public void ShowBanner(System.Action onSuccess = null, System.Action onFailure = null) { }

        
        /// <summary>
        /// The timer tick. It looks up the table currently in reports, so a newer table stored by
        /// any starter is used from the next tick on.
        /// </summary>
        private void ReportArpu()
        {
            try
            {
                // Country and session key are read on every tick, so changes between ticks are
                // picked up without restarting the timer.
                var country = Utility.CurrentName;
                var network = EventTracker.SessionKey;
                // Stays 0 when no row matches. The test below then skips the report, and a row
                // whose arpu is 0 or negative is skipped the same way.
                var arpu = 0f; 
                var entry = FindBestEntry(reports, country, network);
                if (entry != null)
                {
                    arpu = entry.arpu;
                }
                if (arpu > 0f)
                {
                    // Invariant culture keeps a dot as the decimal separator, so 1.25f is sent as
                    // "1.25" even where the device locale would write "1,25".
                    EventTracker.ReportMultiChannelEvent(PlatformName, arpu.ToString(CultureInfo.InvariantCulture), country, network);
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as ArgumentNullException when reports is null, is logged
                // through DebugLogger and not rethrown, so the looping timer keeps firing.
                DebugLogger.ReportErrorNote(string.Format(EventKeys.My1oYSyK(), ex));
            }
        }

        
        public void SetTestFlag(bool value) { }

        
        public void HideBanner() { }

        
        public void SetLogging(bool value) { }

        
        /// <summary>
        /// Same steps as BeginTrackingLater, with the shortest of these loops: 2968 seconds, about
        /// 49.5 minutes.
        /// </summary>
        public void BeginTrackingBatch(List<RevenueReport> networkReports)
        {
            reports = networkReports;
            if (Application.isEditor)
            {
                return;
            }

            DebugLogger.LogText(EventKeys.coc());
            Timer.Register(2968f, ReportArpu, null, true, true, null);
        }

        
        public void SetRegionTag(string value) { }

        
        public void ShowFullscreen(System.Action onSuccess = null, System.Action onFailure = null) { }

        
        public void SetUserAgent(string key, string value) { }


        public void AttachInsetView(UnityEngine.RectTransform container) { }

        
        public void ObserveConsent(System.Action<bool> callback) { }

        
        /// <summary>
        /// Same two-step lookup as SelectEntry, with the same null return and ordering rules.
        /// </summary>
        public RevenueReport ResolveEntry(List<RevenueReport> entries, string countryName, string networkName)
        {
            var country = Normalize(countryName);
            var network = Normalize(networkName);
            var countryEntries = entries
                .Where(entry => Normalize(entry.country) == country)
                .ToList();
            if (countryEntries.Count > 0)
            {
                var match = countryEntries.FirstOrDefault(entry => Normalize(entry.networkNameStr) == network);
                if (match != null)
                {
                    return match;
                }
            }
            var fallbackEntries = entries
                .Where(entry => Normalize(entry.country) == Normalize(EventKeys.IWJt8jZe()))
                .ToList();
            if (fallbackEntries.Count > 0)
            {
                var fallback = fallbackEntries.FirstOrDefault(entry => Normalize(entry.networkNameStr) == network);
                if (fallback != null)
                {
                    return fallback;
                }
            }
            return null;
        }

        
        public void ReportCrash(string key, string value) { }

        
        public void SetDryRun(bool value) { }

        
        public void ShowRewardVideo(System.Action onSuccess = null, System.Action onFailure = null) { }


        /// <summary>
        /// Set once during type initialization and passed as the first argument of the ARPU event.
        /// </summary>
        private static readonly string PlatformName = EventKeys.csC84bLb();
        /// <summary>
        /// Created by the static initializer. The private setter of Instance is never used in the
        /// class, so Instance, GetInstance, GetSharedInstance and GetDefaultInstance all return
        /// this same object.
        /// </summary>
        private static ArpuTracker instance = new ArpuTracker();

        public static ArpuTracker Instance
        {
            get => instance;
            private set => instance = value;
        }

        
        public void ResumeTracking() { }

        
        /// <summary>
        /// The container is ignored. It only asks AdManager to show its web-view ad.
        /// </summary>
        public void DetachInsetView(UnityEngine.RectTransform container) => AdSdk.AdManager.ShowWebViewAd();

        
        public bool IsEnabled()
        {
            return !isSuspended && !isDisabled;
        }

        
        public void ResetCounters() { }

        
        /// <summary>
        /// Same single callback registration as RequestNetworksOnStart. RequestNetworksLater,
        /// RequestNetworksAgain, RequestNetworksFromCache and RequestNetworksForced do the same.
        /// </summary>
        public void RequestNetworksNow()
        {
            AdConfigManager.IMe1grjh(HandleNetworkList);
        }

        
        public void RequestNetworksLater()
        {
            AdConfigManager.IMe1grjh(HandleNetworkList);
        }

        
        public void RequestNetworksAgain()
        {
            AdConfigManager.IMe1grjh(HandleNetworkList);
        }

        
        public void RequestNetworksFromCache()
        {
            AdConfigManager.IMe1grjh(HandleNetworkList);
        }

        
        public void SetBackgroundMode(bool value) { }

        
        public void ShowPopup(System.Action onSuccess = null, System.Action onFailure = null) { }

        
        public void ClearSegments() { }

        
        public void StopReporting() { }

        
        public void ListenForConsent(System.Action<bool> callback) { }

        
        public void ReloadNetworks() { }

        
        /// <summary>
        /// The value is ignored. The call only raises the finished notification on the shared
        /// WebViewTool.
        /// </summary>
        public void SetSessionTag(string value) => AdSdk.WebViewTool.Instance.RaiseFinished();

        
        public void ListenForStatus(System.Action<bool> callback) { }

        
        public void ShowNotice(System.Action onSuccess = null, System.Action onFailure = null) { }

        
        /// <summary>
        /// The lookup ReportArpu uses. It follows the same rule as SelectEntry, so changing one of
        /// the six copies does not change the others.
        /// </summary>
        public RevenueReport FindBestEntry(List<RevenueReport> entries, string countryName, string networkName)
        {
            var country = Normalize(countryName);
            var network = Normalize(networkName);
            var countryEntries = entries
                .Where(entry => Normalize(entry.country) == country)
                .ToList();
            if (countryEntries.Count > 0)
            {
                var match = countryEntries.FirstOrDefault(entry => Normalize(entry.networkNameStr) == network);
                if (match != null)
                {
                    return match;
                }
            }
            var fallbackEntries = entries
                .Where(entry => Normalize(entry.country) == Normalize(EventKeys.IWJt8jZe()))
                .ToList();
            if (fallbackEntries.Count > 0)
            {
                var fallback = fallbackEntries.FirstOrDefault(entry => Normalize(entry.networkNameStr) == network);
                if (fallback != null)
                {
                    return fallback;
                }
            }
            return null;
        }

        
        public void AttachFooterView(UnityEngine.RectTransform container) { }

        
        public void ReloadConfig() { }

        
        /// <summary>
        /// Same steps as BeginTrackingLater, with a 5341-second loop, about 89 minutes.
        /// </summary>
        public void BeginTrackingDeferred(List<RevenueReport> networkReports)
        {
            reports = networkReports;
            if (Application.isEditor)
            {
                return;
            }

            DebugLogger.LogText(EventKeys.coc());
            Timer.Register(5341f, ReportArpu, null, true, true, null);
        }

        
        public void DetachFooterView(UnityEngine.RectTransform container) { }

        
        public void SetAdListener(System.Action<bool> callback) { }

        
        public void ClearListeners() { }

        
        public void RecordImpression(string key, string value) { }

        
        /// <summary>
        /// Same two-step lookup as SelectEntry.
        /// </summary>
        public RevenueReport FindMatchingEntry(List<RevenueReport> entries, string countryName, string networkName)
        {
            var country = Normalize(countryName);
            var network = Normalize(networkName);
            var countryEntries = entries
                .Where(entry => Normalize(entry.country) == country)
                .ToList();
            if (countryEntries.Count > 0)
            {
                var match = countryEntries.FirstOrDefault(entry => Normalize(entry.networkNameStr) == network);
                if (match != null)
                {
                    return match;
                }
            }
            var fallbackEntries = entries
                .Where(entry => Normalize(entry.country) == Normalize(EventKeys.IWJt8jZe()))
                .ToList();
            if (fallbackEntries.Count > 0)
            {
                var fallback = fallbackEntries.FirstOrDefault(entry => Normalize(entry.networkNameStr) == network);
                if (fallback != null)
                {
                    return fallback;
                }
            }
            return null;
        }

        
        public void AttachOverlayView(UnityEngine.RectTransform container, string placement) { }

        
        public void RefreshAds() { }

        
        public void SetAdsEnabled(bool value) { }

        
        public void PreloadAds(System.Action onSuccess = null, System.Action onFailure = null) { }

        
        public void DetachOverlayView(UnityEngine.RectTransform container, string placement) { }

        /// <summary>
        /// Starts as an empty list, so a tick before any table arrives finds no row and reports
        /// nothing. Each starter stores the caller's list reference, not a copy, so later edits to
        /// that list show up on the next tick.
        /// </summary>
        private List<RevenueReport> reports = new List<RevenueReport>();

        /// <summary>
        /// Written only by HandleNetworkList outside the editor, and null until its first such
        /// call.
        /// </summary>
        private Timer networkReportTimer;

        
        /// <summary>
        /// Serves as the AdConfigManager callback for every RequestNetworks method and can also be
        /// called directly with a table.
        /// </summary>
        public void HandleNetworkList(List<RevenueReport> networkReports)
        {
            reports = networkReports;
            if (Application.isEditor)
            {
                return;
            }

            DebugLogger.LogText(EventKeys.coc());
            // A UnityTimer loop of 60 seconds on real time, so time scale changes and pauses do
            // not stretch it. No owner is passed, so it is not tied to any component's lifetime.
            // The returned handle is kept, and the previous loop is cancelled before a new one starts.
            networkReportTimer?.Cancel();
            networkReportTimer = Timer.Register(60f, ReportArpu, null, true, true, null);
        }

        
        /// <summary>
        /// Same two-step lookup as SelectEntry.
        /// </summary>
        public RevenueReport LookupEntry(List<RevenueReport> entries, string countryName, string networkName)
        {
            var country = Normalize(countryName);
            var network = Normalize(networkName);
            var countryEntries = entries
                .Where(entry => Normalize(entry.country) == country)
                .ToList();
            if (countryEntries.Count > 0)
            {
                var match = countryEntries.FirstOrDefault(entry => Normalize(entry.networkNameStr) == network);
                if (match != null)
                {
                    return match;
                }
            }
            var fallbackEntries = entries
                .Where(entry => Normalize(entry.country) == Normalize(EventKeys.IWJt8jZe()))
                .ToList();
            if (fallbackEntries.Count > 0)
            {
                var fallback = fallbackEntries.FirstOrDefault(entry => Normalize(entry.networkNameStr) == network);
                if (fallback != null)
                {
                    return fallback;
                }
            }
            return null;
        }

        
        public bool IsOperational()
        {
            return !isSuspended && !isDisabled;
        }

        
        public void RequestNetworksForced()
        {
            AdConfigManager.IMe1grjh(HandleNetworkList);
        }

        
        public void SetUserTag(string value) { }

        
        public void SubscribeConsent(System.Action<bool> callback) { }

        
        public void SetNetworkFilter(string name) { }

        
        public bool IsOnline()
        {
            return !isSuspended && !isDisabled;
        }

        
        public void SetCountryFilter(string value) { }

        
        public void ObserveAdStatus(System.Action<bool> callback) { }

        
        public void SetSilentMode(bool value) { }

        
        public void WatchAdStatus(System.Action<bool> callback) { }

        
        public void ValidateSetup()
        {
        }

        
        /// <summary>
        /// Same two-step lookup as SelectEntry.
        /// </summary>
        public RevenueReport SearchEntries(List<RevenueReport> entries, string countryName, string networkName)
        {
            var country = Normalize(countryName);
            var network = Normalize(networkName);
            var countryEntries = entries
                .Where(entry => Normalize(entry.country) == country)
                .ToList();
            if (countryEntries.Count > 0)
            {
                var match = countryEntries.FirstOrDefault(entry => Normalize(entry.networkNameStr) == network);
                if (match != null)
                {
                    return match;
                }
            }
            var fallbackEntries = entries
                .Where(entry => Normalize(entry.country) == Normalize(EventKeys.IWJt8jZe()))
                .ToList();
            if (fallbackEntries.Count > 0)
            {
                var fallback = fallbackEntries.FirstOrDefault(entry => Normalize(entry.networkNameStr) == network);
                if (fallback != null)
                {
                    return fallback;
                }
            }
            return null;
        }

        
        public bool IsUsable()
        {
            return !isSuspended && !isDisabled;
        }

        
        public void ObserveOptIn(System.Action<bool> callback) { }

        
        public bool IsRunnable()
        {
            return !isSuspended && !isDisabled;
        }

        
        /// <summary>
        /// Same steps as BeginTrackingLater, with the longest loop: 6169 seconds, about 102.8
        /// minutes.
        /// </summary>
        public void BeginTrackingQueued(List<RevenueReport> networkReports)
        {
            reports = networkReports;
            if (Application.isEditor)
            {
                return;
            }

            DebugLogger.LogText(EventKeys.coc());
            Timer.Register(6169f, ReportArpu, null, true, true, null);
        }

        
        public bool IsClear()
        {
            return !isSuspended && !isDisabled;
        }

        
        public void SetAutoReport(bool value) { }

        
        public void ClearPending() { }

        
        /// <summary>
        /// Registers HandleNetworkList once, like the other RequestNetworks methods. Nothing here
        /// repeats the request, and the only repetition comes from the timers, which rerun
        /// ReportArpu, not the download.
        /// </summary>
        public void RequestNetworksPeriodic()
        {
            AdConfigManager.IMe1grjh(HandleNetworkList);
        }

        
        /// <summary>
        /// Static accessor returning the shared object, the same result as the Instance property.
        /// </summary>
        public static ArpuTracker GetInstance() => instance;

        
        public static ArpuTracker GetSharedInstance() => instance;

        
        public static ArpuTracker GetDefaultInstance() => instance;
    }
}
