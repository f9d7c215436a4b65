using System;
using System.Collections;
using System.Globalization;
using AnyThinkAds.Api;
using UnityEngine;

namespace Telemetry
{
    /// <summary>
    /// TopOn interstitial unit (the helper keeps it with the interstitials), built like
    /// InterstitialAdWrapper: nqtxx6zk takes the config (the placement id is its Description) and
    /// starts loading; each handler only acts on this unit's placement.
    /// </summary>
    public class RewardInfo : SessionBehaviour, IRewardedAdHandler
    {
        public override RecordData GetOrCreateSessionI() => adRecord ?? CreateAdRecord();

        public override bool IsAdLoaded() => adConfig != null && ATInterstitialAd.Instance.hasInterstitialAdReady(adConfig.Description);

        /// <summary>
        /// Shows a loaded ad; onClosed runs when it closes. With none loaded a load starts and
        /// onClosed runs at once.
        /// </summary>
        public override void ShowAd(string placement, Action onClosed)
        {
            placementName = placement;
            closedCallback = onClosed;
            if (IsAdLoaded())
            {
                EventReporter.ReportAdRequest(adRecord.Code, placementName, requestId, adRecord.Weight.ToString(CultureInfo.InvariantCulture));
                ATInterstitialAd.Instance.showInterstitialAd(adConfig.Description);
                return;
            }
            LoadAd();
            closedCallback?.Invoke();
            closedCallback = null;
            EventReporter.ReportInstallStart(adRecord.Code, placementName, requestId, b.AdText.a7f3udwG());
        }

        /// <summary>Raised when a shown ad closes.</summary>
        public Action zoghWVwq;

        private static readonly string adSource = Lf972Raw.ClientVersion;
        private ReportRecord adConfig;
        private Action closedCallback;
        private int retryCount;
        private RecordData adRecord;
        private string placementName;
        private string requestId;

        public void nqtxx6zk(ReportRecord config)
        {
            DebugLogger.LogText(b.AdText.biyN8aM1() + config.ToInvariantString());
            adConfig = config;
            adRecord = CreateAdRecord();
            ATInterstitialAdClient client = ATInterstitialAd.Instance.client;
            client.onAdLoadEvent += (sender, args) => { if (Mine(args)) HandleAdLoaded(args); };
            client.onAdLoadFailureEvent += (sender, args) => { if (Mine(args)) HandleLoadFailed(args); };
            client.onAdShowEvent += (sender, args) => { if (Mine(args)) HandleAdShown(args); };
            client.onAdShowFailureEvent += (sender, args) => { if (Mine(args)) HandleShowFailed(args); };
            client.onAdCloseEvent += (sender, args) => { if (Mine(args)) HandleAdClosed(); };
            LoadAd();
        }

        private bool Mine(ATAdEventArgs args) => args.placementId == adConfig.Description;

        public void LoadAd()
        {
            ATInterstitialAd.Instance.loadInterstitialAd(adConfig.Description, null);
            requestId = Utility.CreateTicket();
            adRecord.Description = requestId;
            EventReporter.ReportAdAlt(adRecord.Code, placementName, requestId, adRecord.Category, adRecord.Label, adRecord.Note, adRecord.Title, b.AdText.csC84bLb());
        }

        private void HandleAdLoaded(ATAdEventArgs args)
        {
            adRecord.Weight = args.callbackInfo?.publisher_revenue ?? 0.0;
            retryCount = 0;
            EventReporter.ReportMoneyEvent(adRecord.Code, placementName, requestId, adSource, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adConfig.Description, adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
        }

        /// <summary>Backs off 2, 4 ... 64 s between failed loads, as the other units do.</summary>
        private void HandleLoadFailed(ATAdErrorEventArgs args)
        {
            retryCount++;
            IEnumeratorTool.Wbt6YsSs(ReloadAfterDelay((float)Math.Pow(2.0, Math.Min(6, retryCount))));
            EventReporter.ReportLevelRetry(adRecord.Code, placementName, requestId, adSource, adRecord.Weight.ToString(CultureInfo.InvariantCulture), string.Format(b.AdText.d4L9zoMt(), args.errorCode, args.errorMessage), adConfig.Description, adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
        }

        private IEnumerator ReloadAfterDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            LoadAd();
        }

        /// <summary>Reports the shown ad's revenue and counts it against TopOn's daily cap.</summary>
        private void HandleAdShown(ATAdEventArgs args)
        {
            adRecord.Weight = args.callbackInfo?.publisher_revenue ?? adRecord.Weight;
            EventReporter.ReportMoneySync(adRecord.Code, placementName, requestId, adSource, adConfig.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
            EventTracker.TrackRevenue(adRecord.Code, placementName, requestId, adSource, adConfig.Description, adRecord.Weight, adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
            DailyQuotaStore.RecordUse($"{Lf972Raw.ClientVersion}{Lf972Raw.ContentType}");
        }

        private void HandleShowFailed(ATAdErrorEventArgs args)
        {
            EventReporter.ReportTimedAlt(adRecord.Code, placementName, requestId, string.Format(b.AdText.d4L9zoMt(), args.errorCode, args.errorMessage), adSource, adConfig.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
            LoadAd();
        }

        private void HandleAdClosed()
        {
            zoghWVwq?.Invoke();
            closedCallback?.Invoke();
            closedCallback = null;
            requestId = b.AdText.csC84bLb();
            adRecord.Description = requestId;
            LoadAd();
        }

        private RecordData CreateAdRecord()
        {
            return new RecordData(adSource)
            {
                Label = adConfig?.Description,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.SecondKey.ToString(),
                Note = EventReporter.ProfileKeys.SecondProfileKey
            };
        }
    }
}
