using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

namespace Telemetry
{
    /// <summary>
    /// AdMob rewarded unit (the twin of AdSdk.RewardedAdController3): nqtxx6zk stores the config
    /// (the unit id is its Source), BHhpOOSf builds the record and loads. Every load destroys the
    /// previous ad; a shown ad is replaced as soon as it closes.
    /// </summary>
    public class OfferUnit : AdControllerBase, IRewardedAdHandler
    {
        public override RecordData GetOrCreateSessionI() => adRecord ?? CreateAdRecord();

        public override bool IsAdLoaded() => rewardedAd != null && rewardedAd.CanShowAd();

        /// <summary>
        /// Shows a loaded ad; onReward gets true when the reward is earned, false otherwise, and
        /// onClosed runs when the ad closes. With none loaded a load starts and onReward gets false
        /// at once, while onClosed waits for a later close.
        /// </summary>
        public override void ShowAd(string placement, Action<bool> onReward, Action onClosed)
        {
            placementName = placement;
            rewardCallback = onReward;
            closedCallback = onClosed;
            if (IsAdLoaded())
            {
                EventReporter.ReportAdRequest(adRecord.Code, placementName, requestId, AdmobManager.FormatValueOne(adRecord.Weight));
                rewardedAd.Show(HandleRewardEarned);
                return;
            }
            LoadAd();
            rewardCallback?.Invoke(false);
            rewardCallback = null;
            EventReporter.ReportInstallStart(adRecord.Code, placementName, requestId, b.AdText.a7f3udwG());
        }

        /// <summary>Raised when a shown ad closes.</summary>
        public Action xbv31Y8b;

        private static readonly string adSource = Lf972Raw.ServiceHost;
        private GoogleMobileAds.Api.RewardedAd rewardedAd;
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
        }

        public void BHhpOOSf()
        {
            adRecord = CreateAdRecord();
            LoadAd();
        }

        public void LoadAd()
        {
            rewardedAd?.Destroy();
            rewardedAd = null;
            GoogleMobileAds.Api.RewardedAd.Load(adConfig.Source, new GoogleMobileAds.Api.AdRequest(), HandleAdLoaded);
            requestId = Utility.CreateTicket();
            adRecord.Description = requestId;
            EventReporter.ReportAdAlt(adRecord.Code, placementName, requestId, adRecord.Category, adRecord.Label, adRecord.Note, adRecord.Title, b.AdText.csC84bLb());
        }

        private void HandleAdLoaded(GoogleMobileAds.Api.RewardedAd loadedAd, GoogleMobileAds.Api.LoadAdError error)
        {
            // An error or a missing ad both count as a failed load: back off 2, 4 ... 64 s.
            if (error != null || loadedAd == null)
            {
                retryCount++;
                IEnumeratorTool.Run(ReloadAfterDelay((float)Math.Pow(2.0, Math.Min(6, retryCount))));
                EventReporter.ReportLevelRetry(adRecord.Code, placementName, requestId, adSource, AdmobManager.FormatValueOne(adRecord.Weight), string.Format(b.AdText.d4L9zoMt(), error?.GetCode(), error?.GetMessage()), adConfig.Source, adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
                return;
            }
            rewardedAd = loadedAd;
            rewardedAd.OnAdPaid += HandlePaidEvent;
            rewardedAd.OnAdImpressionRecorded += HandleImpressionRecorded;
            rewardedAd.OnAdFullScreenContentFailed += HandleAdFailedToShow;
            rewardedAd.OnAdFullScreenContentClosed += HandleAdClosed;
            retryCount = 0;
            EventReporter.ReportMoneyEvent(adRecord.Code, placementName, requestId, adSource, AdmobManager.FormatValueOne(adRecord.Weight), adConfig.Source, adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
        }

        private IEnumerator ReloadAfterDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            LoadAd();
        }

        /// <summary>The paid value arrives in micro-units; Weight keeps it in currency units.</summary>
        private void HandlePaidEvent(GoogleMobileAds.Api.AdValue adValue)
        {
            adRecord.Weight = AdmobManager.ConvertValueSix(adValue.Value);
            EventReporter.ReportMoneySync(adRecord.Code, placementName, requestId, adSource, adConfig.Source, AdmobManager.FormatValueOne(adRecord.Weight), adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
            EventTracker.TrackRevenue(adRecord.Code, placementName, requestId, adSource, adConfig.Source, adRecord.Weight, adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
        }

        private void HandleImpressionRecorded()
        {
            AdmobManager.ReportStoredCountOne();
        }

        private void HandleRewardEarned(GoogleMobileAds.Api.Reward reward)
        {
            rewardCallback?.Invoke(true);
            rewardCallback = null;
            EventReporter.NoOpStepL(adRecord.Code, placementName, requestId, adSource, adConfig.Source, AdmobManager.FormatValueOne(adRecord.Weight));
        }

        private void HandleAdFailedToShow(GoogleMobileAds.Api.AdError error)
        {
            rewardCallback?.Invoke(false);
            rewardCallback = null;
            EventReporter.ReportTimedAlt(adRecord.Code, placementName, requestId, string.Format(b.AdText.d4L9zoMt(), error.GetCode(), error.GetMessage()), adSource, adConfig.Source, AdmobManager.FormatValueOne(adRecord.Weight), adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
            LoadAd();
        }

        /// <summary>The close callback runs first; the reward callback gets false only if no reward came.</summary>
        private void HandleAdClosed()
        {
            xbv31Y8b?.Invoke();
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
