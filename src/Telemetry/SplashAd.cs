using System;
using System.Collections;
using System.Globalization;
using UnityEngine;
using BigoAds.Scripts.Api;

namespace Telemetry
{
    /// <summary>
    /// Bigo splash unit (the twin of AdSdk.SplashAdController), built like RewardedAdController3:
    /// SetAdConfig (the slot id is the config's Identifier), then InitializeAd, which loads.
    /// </summary>
    public class SplashAd : AdUnit
    {
        public override bool IsAdLoaded() => splashAd != null && splashAd.IsLoaded();

        /// <summary>
        /// Shows a loaded splash; onClosed runs when it is dismissed. With none loaded a load starts
        /// and onClosed runs at once, so the caller is never left waiting.
        /// </summary>
        public override void ShowAd(Action onClosed)
        {
            closeCallback = onClosed;
            if (IsAdLoaded())
            {
                EventReporter.ReportAdRequest(adData.Code, placement, requestId, adData.Weight.ToString(CultureInfo.InvariantCulture));
                splashAd.Show();
                return;
            }
            LoadAd();
            closeCallback?.Invoke();
            closeCallback = null;
            EventReporter.ReportInstallStart(adData.Code, placement, requestId, b.AdText.a7f3udwG());
        }

        private static readonly string adFormat = b.AdText.YZ0bboV7();
        private BigoSplashAd splashAd;
        private ReportRecord adConfig;
        private Action closeCallback;
        private int retryAttempt;
        private int retryToken;
        private RecordData adData;
        private string placement;
        private string requestId;

        public void SetAdConfig(ReportRecord config)
        {
            DebugLogger.LogText(b.AdText.biyN8aM1() + config.ToInvariantString());
            adConfig = config;
        }

        public void nqtxx6zk(ReportRecord config) => SetAdConfig(config);

        public void InitializeAd()
        {
            adData = CreateRecordData();
            splashAd = new BigoSplashAd(adConfig.Identifier);
            splashAd.OnLoad += HandleAdLoaded;
            splashAd.OnLoadFailed += HandleLoadFailed;
            splashAd.OnAdShowed += HandleAdShowed;
            splashAd.OnAdError += HandleAdError;
            splashAd.OnAdDismissed += HandleAdDismissed;
            LoadAd();
        }

        public void BHhpOOSf() => InitializeAd();

        public void LoadAd()
        {
            splashAd?.DestroyAd();
            splashAd?.Load(new BigoSplashRequest());
            requestId = Utility.CreateTicket();
            adData.Description = requestId;
            EventReporter.ReportAdAlt(adData.Code, placement, requestId, adData.Category, adData.Label, adData.Note, adData.Title, b.AdText.csC84bLb());
        }

        private void HandleAdLoaded()
        {
            // The bid price is per thousand; Weight keeps it per impression, 0 without a bid.
            var bid = splashAd.GetBid();
            adData.Weight = bid != null ? bid.getPrice() / 1000.0 : 0.0;
            retryAttempt = 0;
            retryToken++;
            EventReporter.ReportMoneyEvent(adData.Code, placement, requestId, adFormat, adData.Weight.ToString(CultureInfo.InvariantCulture), adConfig.Identifier, adData.Category, adData.Note, b.AdText.csC84bLb());
        }

        private void HandleLoadFailed(int code, string message)
        {
            // Exponential backoff capped at 2^6 s, as in RewardedAdController3.
            retryAttempt++;
            IEnumeratorTool.Wbt6YsSs(RetryLoadAfter((float)Math.Pow(2.0, Math.Min(6, retryAttempt))));
            EventReporter.ReportLevelRetry(adData.Code, placement, requestId, adFormat, adData.Weight.ToString(CultureInfo.InvariantCulture), string.Format(b.AdText.d4L9zoMt(), code, message), adConfig.Identifier, adData.Category, adData.Note, b.AdText.csC84bLb());
        }

        private IEnumerator RetryLoadAfter(float delaySeconds)
        {
            // A newer retry or a successful load in the meantime replaces this one.
            int token = ++retryToken;
            yield return new WaitForSeconds(delaySeconds);
            if (token == retryToken)
            {
                LoadAd();
            }
        }

        private void HandleAdShowed()
        {
            EventReporter.ReportMoneySync(adData.Code, placement, requestId, adFormat, adConfig.Identifier, adData.Weight.ToString(CultureInfo.InvariantCulture), adData.Category, adData.Note, b.AdText.csC84bLb());
            EventTracker.TrackRevenue(adData.Code, placement, requestId, adFormat, adConfig.Identifier, adData.Weight, adData.Category, adData.Note, b.AdText.csC84bLb());
            AdLoader.ZhZGuArk();
        }

        private void HandleAdError(int code, string message)
        {
            EventReporter.ReportTimedAlt(adData.Code, placement, requestId, string.Format(b.AdText.d4L9zoMt(), code, message), adFormat, adConfig.Identifier, adData.Weight.ToString(CultureInfo.InvariantCulture), adData.Category, adData.Note, b.AdText.csC84bLb());
            closeCallback?.Invoke();
            closeCallback = null;
            LoadAd();
        }

        private void HandleAdDismissed()
        {
            closeCallback?.Invoke();
            closeCallback = null;
            requestId = b.AdText.csC84bLb();
            adData.Description = requestId;
            LoadAd();
        }

        private RecordData CreateRecordData()
        {
            return new RecordData(adFormat)
            {
                Label = adConfig?.Identifier,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.ThirdKey.ToString(),
                Note = EventReporter.ProfileKeys.SecondProfileKey
            };
        }
    }
}
