using System;
using System.Collections;
using System.Globalization;
using AnyThinkAds.Api;
using UnityEngine;

namespace Telemetry
{
    /// <summary>
    /// TopOn rewarded unit (the helper keeps it with the rewarded units): nqtxx6zk takes the config
    /// (the placement id is its Source) and starts loading. The SDK raises its events for every
    /// placement, so each handler only acts on this unit's placement.
    /// </summary>
    public class InterstitialAdWrapper : AdControllerBase, IRewardedAdHandler
    {
        public override RecordData GetOrCreateSessionI() => adRecord ?? CreateAdRecord();

        public override bool IsAdLoaded() => adConfig != null && ATRewardedVideo.Instance.hasAdReady(adConfig.Source);

        /// <summary>
        /// Shows a loaded ad; onReward gets true when the reward is earned, false otherwise, and
        /// onClosed runs when the ad closes. With none loaded a load starts and onReward gets false
        /// at once.
        /// </summary>
        public override void ShowAd(string placement, Action<bool> onReward, Action onClosed)
        {
            placementName = placement;
            rewardCallback = onReward;
            closedCallback = onClosed;
            if (IsAdLoaded())
            {
                EventReporter.ReportAdRequest(adRecord.Code, placementName, requestId, adRecord.Weight.ToString(CultureInfo.InvariantCulture));
                ATRewardedVideo.Instance.showAd(adConfig.Source);
                return;
            }
            LoadAd();
            rewardCallback?.Invoke(false);
            rewardCallback = null;
            EventReporter.ReportInstallStart(adRecord.Code, placementName, requestId, b.AdText.a7f3udwG());
        }

        /// <summary>Raised when a shown ad closes.</summary>
        public Action Ef6NopCg;

        private static readonly string adSource = Lf972Raw.ClientVersion;
        private ReportRecord adConfig;
        private Action<bool> rewardCallback;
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
            ATRewardedVideoClient client = ATRewardedVideo.Instance.client;
            client.onAdLoadEvent += (sender, args) => { if (Mine(args)) HandleAdLoaded(args); };
            client.onAdLoadFailureEvent += (sender, args) => { if (Mine(args)) HandleLoadFailed(args); };
            client.onAdVideoStartEvent += (sender, args) => { if (Mine(args)) HandleAdShown(args); };
            client.onAdVideoFailureEvent += (sender, args) => { if (Mine(args)) HandleShowFailed(args); };
            client.onRewardEvent += (sender, args) => { if (Mine(args)) HandleRewardEarned(); };
            client.onAdVideoCloseEvent += (sender, args) => { if (Mine(args)) HandleAdClosed(); };
            LoadAd();
        }

        private bool Mine(ATAdEventArgs args) => args.placementId == adConfig.Source;

        public void LoadAd()
        {
            ATRewardedVideo.Instance.loadVideoAd(adConfig.Source, null);
            requestId = Utility.CreateTicket();
            adRecord.Description = requestId;
            EventReporter.ReportAdAlt(adRecord.Code, placementName, requestId, adRecord.Category, adRecord.Label, adRecord.Note, adRecord.Title, b.AdText.csC84bLb());
        }

        private void HandleAdLoaded(ATAdEventArgs args)
        {
            adRecord.Weight = args.callbackInfo?.publisher_revenue ?? 0.0;
            retryCount = 0;
            EventReporter.ReportMoneyEvent(adRecord.Code, placementName, requestId, adSource, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adConfig.Source, adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
        }

        /// <summary>Backs off 2, 4 ... 64 s between failed loads, as the other units do.</summary>
        private void HandleLoadFailed(ATAdErrorEventArgs args)
        {
            retryCount++;
            IEnumeratorTool.Wbt6YsSs(ReloadAfterDelay((float)Math.Pow(2.0, Math.Min(6, retryCount))));
            EventReporter.ReportLevelRetry(adRecord.Code, placementName, requestId, adSource, adRecord.Weight.ToString(CultureInfo.InvariantCulture), string.Format(b.AdText.d4L9zoMt(), args.errorCode, args.errorMessage), adConfig.Source, adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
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
            EventReporter.ReportMoneySync(adRecord.Code, placementName, requestId, adSource, adConfig.Source, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
            EventTracker.TrackRevenue(adRecord.Code, placementName, requestId, adSource, adConfig.Source, adRecord.Weight, adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
            DailyQuotaStore.RecordUse($"{Lf972Raw.ClientVersion}{Lf972Raw.ContentType}");
        }

        private void HandleShowFailed(ATAdErrorEventArgs args)
        {
            rewardCallback?.Invoke(false);
            rewardCallback = null;
            EventReporter.ReportTimedAlt(adRecord.Code, placementName, requestId, string.Format(b.AdText.d4L9zoMt(), args.errorCode, args.errorMessage), adSource, adConfig.Source, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
            LoadAd();
        }

        private void HandleRewardEarned()
        {
            rewardCallback?.Invoke(true);
            rewardCallback = null;
            EventReporter.NoOpStepL(adRecord.Code, placementName, requestId, adSource, adConfig.Source, adRecord.Weight.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>The close callback runs first; the reward callback gets false only if no reward came.</summary>
        private void HandleAdClosed()
        {
            Ef6NopCg?.Invoke();
            closedCallback?.Invoke();
            closedCallback = null;
            rewardCallback?.Invoke(false);
            rewardCallback = null;
            requestId = b.AdText.csC84bLb();
            adRecord.Description = requestId;
            LoadAd();
        }

        private RecordData CreateAdRecord()
        {
            return new RecordData(adSource)
            {
                Label = adConfig?.Source,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString(),
                Note = EventReporter.ProfileKeys.SecondProfileKey
            };
        }
    }
}
