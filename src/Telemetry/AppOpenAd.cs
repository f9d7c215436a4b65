using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

namespace Telemetry
{
    /// <summary>
    /// AdMob app-open (splash) unit, built like OfferUnit: nqtxx6zk stores the config (the unit id
    /// is its Identifier), BHhpOOSf builds the record and loads; a shown ad is replaced when it
    /// closes.
    /// </summary>
    public class AppOpenAd : AdUnit
    {
        public override bool IsAdLoaded() => appOpenAd != null && appOpenAd.CanShowAd();

        /// <summary>
        /// Shows a loaded ad; onClosed runs when it closes. With none loaded a load starts and
        /// onClosed runs at once.
        /// </summary>
        public override void ShowAd(Action onClosed)
        {
            closedCallback = onClosed;
            if (IsAdLoaded())
            {
                EventReporter.ReportAdRequest(adRecord.Code, placementName, requestId, AdmobManager.FormatValueOne(adRecord.Weight));
                appOpenAd.Show();
                return;
            }
            LoadAd();
            closedCallback?.Invoke();
            closedCallback = null;
            EventReporter.ReportInstallStart(adRecord.Code, placementName, requestId, b.AdText.a7f3udwG());
        }

        private static readonly string adSource = Lf972Raw.ServiceHost;
        private GoogleMobileAds.Api.AppOpenAd appOpenAd;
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
        }

        public void BHhpOOSf()
        {
            adRecord = CreateAdRecord();
            LoadAd();
        }

        public void LoadAd()
        {
            appOpenAd?.Destroy();
            appOpenAd = null;
            GoogleMobileAds.Api.AppOpenAd.Load(adConfig.Identifier, new GoogleMobileAds.Api.AdRequest(), HandleAdLoaded);
            requestId = Utility.CreateTicket();
            adRecord.Description = requestId;
            EventReporter.ReportAdAlt(adRecord.Code, placementName, requestId, adRecord.Category, adRecord.Label, adRecord.Note, adRecord.Title, b.AdText.csC84bLb());
        }

        private void HandleAdLoaded(GoogleMobileAds.Api.AppOpenAd loadedAd, GoogleMobileAds.Api.LoadAdError error)
        {
            // An error or a missing ad both count as a failed load: back off 2, 4 ... 64 s.
            if (error != null || loadedAd == null)
            {
                retryCount++;
                IEnumeratorTool.Run(ReloadAfterDelay((float)Math.Pow(2.0, Math.Min(6, retryCount))));
                EventReporter.ReportLevelRetry(adRecord.Code, placementName, requestId, adSource, AdmobManager.FormatValueOne(adRecord.Weight), string.Format(b.AdText.d4L9zoMt(), error?.GetCode(), error?.GetMessage()), adConfig.Identifier, adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
                return;
            }
            appOpenAd = loadedAd;
            appOpenAd.OnAdPaid += HandlePaidEvent;
            appOpenAd.OnAdImpressionRecorded += HandleImpressionRecorded;
            appOpenAd.OnAdFullScreenContentFailed += HandleAdFailedToShow;
            appOpenAd.OnAdFullScreenContentClosed += HandleAdClosed;
            retryCount = 0;
            EventReporter.ReportMoneyEvent(adRecord.Code, placementName, requestId, adSource, AdmobManager.FormatValueOne(adRecord.Weight), adConfig.Identifier, adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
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
            EventReporter.ReportMoneySync(adRecord.Code, placementName, requestId, adSource, adConfig.Identifier, AdmobManager.FormatValueOne(adRecord.Weight), adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
            EventTracker.TrackRevenue(adRecord.Code, placementName, requestId, adSource, adConfig.Identifier, adRecord.Weight, adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
        }

        private void HandleImpressionRecorded()
        {
            AdmobManager.ReportStoredCountOne();
        }

        private void HandleAdFailedToShow(GoogleMobileAds.Api.AdError error)
        {
            EventReporter.ReportTimedAlt(adRecord.Code, placementName, requestId, string.Format(b.AdText.d4L9zoMt(), error.GetCode(), error.GetMessage()), adSource, adConfig.Identifier, AdmobManager.FormatValueOne(adRecord.Weight), adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
            LoadAd();
        }

        private void HandleAdClosed()
        {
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
                Label = adConfig?.Identifier,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.ThirdKey.ToString(),
                Note = EventReporter.ProfileKeys.SecondProfileKey
            };
        }
    }
}
