using System;
using System.Collections;
using System.Globalization;
using UnityEngine;
using BigoAds.Scripts.Api;

namespace Telemetry
{
    /// <summary>
    /// Bigo interstitial unit, built like RewardedAdController3: SetAdConfig (the slot id is the
    /// config's Description), then InitializeAd, which loads after LoadOffset seconds.
    /// </summary>
    public class InterstitialAd2 : SessionBehaviour, IRewardedAdHandler
    {
        public override RecordData GetOrCreateSessionI() => adData ?? CreateRecordData();

        public override bool IsAdLoaded() => interstitialAd != null && interstitialAd.IsLoaded();

        /// <summary>
        /// Shows a loaded ad at the placement; onClosed runs when it is dismissed. With none loaded
        /// a load starts and onClosed runs at once.
        /// </summary>
        public override void ShowAd(string placementName, Action onClosed)
        {
            placement = placementName;
            closeCallback = onClosed;
            if (IsAdLoaded())
            {
                EventReporter.ReportAdRequest(adData.Code, placement, requestId, adData.Weight.ToString(CultureInfo.InvariantCulture));
                interstitialAd.Show();
                return;
            }
            LoadAd();
            closeCallback?.Invoke();
            closeCallback = null;
            EventReporter.ReportInstallStart(adData.Code, placement, requestId, b.AdText.a7f3udwG());
        }

        /// <summary>Raised after each dismissal.</summary>
        public Action OnClosed;

        public Action zuqhYQj4
        {
            get => OnClosed;
            set => OnClosed = value;
        }

        /// <summary>Seconds before the first load; zero or less loads at once.</summary>
        public int LoadOffset;

        public int AIBow4Fm
        {
            get => LoadOffset;
            set => LoadOffset = value;
        }

        private static readonly string adFormat = b.AdText.YZ0bboV7();
        private BigoInterstitialAd interstitialAd;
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
            interstitialAd = new BigoInterstitialAd(adConfig.Description);
            interstitialAd.OnLoad += HandleAdLoaded;
            interstitialAd.OnLoadFailed += HandleLoadFailed;
            interstitialAd.OnAdShowed += HandleAdShowed;
            interstitialAd.OnAdError += HandleAdError;
            interstitialAd.OnAdDismissed += HandleAdDismissed;
            if (LoadOffset > 0)
            {
                IEnumeratorTool.blg(LoadOffset, LoadAd);
            }
            else
            {
                LoadAd();
            }
        }

        public void BHhpOOSf() => InitializeAd();

        public void LoadAd()
        {
            interstitialAd?.DestroyAd();
            interstitialAd?.Load(new BigoInterstitialRequest());
            requestId = Utility.CreateTicket();
            adData.Description = requestId;
            EventReporter.ReportAdAlt(adData.Code, placement, requestId, adData.Category, adData.Label, adData.Note, adData.Title, b.AdText.csC84bLb());
        }

        private void HandleAdLoaded()
        {
            // The bid price is per thousand; Weight keeps it per impression, 0 without a bid.
            var bid = interstitialAd.GetBid();
            adData.Weight = bid != null ? bid.getPrice() / 1000.0 : 0.0;
            retryAttempt = 0;
            retryToken++;
            EventReporter.ReportMoneyEvent(adData.Code, placement, requestId, adFormat, adData.Weight.ToString(CultureInfo.InvariantCulture), adConfig.Description, adData.Category, adData.Note, b.AdText.csC84bLb());
        }

        private void HandleLoadFailed(int code, string message)
        {
            // Exponential backoff capped at 2^6 s, as in RewardedAdController3.
            retryAttempt++;
            IEnumeratorTool.Wbt6YsSs(RetryLoadAfter((float)Math.Pow(2.0, Math.Min(6, retryAttempt))));
            EventReporter.ReportLevelRetry(adData.Code, placement, requestId, adFormat, adData.Weight.ToString(CultureInfo.InvariantCulture), string.Format(b.AdText.d4L9zoMt(), code, message), adConfig.Description, adData.Category, adData.Note, b.AdText.csC84bLb());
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
            EventReporter.ReportMoneySync(adData.Code, placement, requestId, adFormat, adConfig.Description, adData.Weight.ToString(CultureInfo.InvariantCulture), adData.Category, adData.Note, b.AdText.csC84bLb());
            EventTracker.TrackRevenue(adData.Code, placement, requestId, adFormat, adConfig.Description, adData.Weight, adData.Category, adData.Note, b.AdText.csC84bLb());
            AdLoader.ZhZGuArk();
        }

        private void HandleAdError(int code, string message)
        {
            EventReporter.ReportTimedAlt(adData.Code, placement, requestId, string.Format(b.AdText.d4L9zoMt(), code, message), adFormat, adConfig.Description, adData.Weight.ToString(CultureInfo.InvariantCulture), adData.Category, adData.Note, b.AdText.csC84bLb());
            closeCallback?.Invoke();
            closeCallback = null;
            LoadAd();
        }

        private void HandleAdDismissed()
        {
            OnClosed?.Invoke();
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
                Label = adConfig?.Description,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.SecondKey.ToString(),
                Note = EventReporter.ProfileKeys.SecondProfileKey
            };
        }
    }
}
