using System;
using System.Collections;
using System.Globalization;
using AD.VosacoSDK;
using UnityEngine;

namespace AdSdk
{
    /// <summary>
    /// Vosaco interstitial unit (twin of Telemetry.InterstitialAd3): __nc3b410ddf5a2f3236872963e
    /// stores the config (the unit id is its wFapg97f), zan3sUOd builds the record and the ad and
    /// loads; a shown ad is replaced when it closes.
    /// </summary>
    public class AdSession
    {
        /// <summary>Raised when a shown ad closes.</summary>
        public event Action uyuIoYxA;

        private static readonly string adSource = AppStrings.SettingSeven;
        private VosacoInterstitialAd interstitialAd;
        private AdEventReport adConfig;
        private Action closedCallback;
        private int retryCount;
        private TextRecord adRecord;
        private string placementName;
        private string requestId;

        public void __nc3b410ddf5a2f3236872963e(AdEventReport config)
        {
            AdLogger.cfq(LocalizedStrings.Messages.SAkdEMnN() + config.FormatReport());
            adConfig = config;
        }

        public void zan3sUOd()
        {
            adRecord = CreateRecord();
            interstitialAd = new VosacoInterstitialAd(adConfig.wFapg97f);
            interstitialAd.OnLoaded += HandleLoaded;
            interstitialAd.OnLoadFailed += HandleLoadFailed;
            interstitialAd.OnShown += HandleShown;
            interstitialAd.OnClosed += HandleClosed;
            LoadAd();
        }

        public TextRecord DSmtwC_L() => adRecord ?? CreateRecord();

        /// <summary>A loaded ad while the daily cap still allows a use.</summary>
        public bool IsReady() => interstitialAd != null && interstitialAd.IsReady() && AdSdkManager.CanShowInterstitial();

        /// <summary>
        /// Shows a ready ad; onClosed runs when it closes. Otherwise a load starts and onClosed runs
        /// at once.
        /// </summary>
        public void Show(string placement, Action onClosed)
        {
            placementName = placement;
            closedCallback = onClosed;
            if (IsReady())
            {
                EventReporter.ReportTimingEvent(adRecord.Note, placementName, requestId, adRecord.Amount.ToString(CultureInfo.InvariantCulture));
                interstitialAd.Show();
                return;
            }
            if (!interstitialAd.IsReady())
            {
                LoadAd();
            }
            closedCallback?.Invoke();
            closedCallback = null;
            EventReporter.ReportShortEvent(adRecord.Note, placementName, requestId, LocalizedStrings.Messages.YCLuO65p());
        }

        private void LoadAd()
        {
            interstitialAd.Load();
            requestId = RequestIdGenerator.YL1oXElz();
            adRecord.Code = requestId;
            EventReporter.ReportTutorialEvent(adRecord.Note, placementName, requestId, adRecord.Alias, adRecord.Suffix, adRecord.Remark, adRecord.Prefix, LocalizedStrings.Messages.WeAIugnm());
        }

        /// <summary>The price is per thousand; Amount keeps it per impression.</summary>
        private void HandleLoaded()
        {
            adRecord.Amount = interstitialAd.GetPrice() / 1000d;
            retryCount = 0;
            EventReporter.ReportSessionEvent(adRecord.Note, placementName, requestId, adSource, adRecord.Amount.ToString(CultureInfo.InvariantCulture), adConfig.wFapg97f, adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.WeAIugnm());
        }

        /// <summary>Backs off 2, 4 ... 64 s between failed loads, as the other units do.</summary>
        private void HandleLoadFailed(int code, string message)
        {
            retryCount++;
            IEnumeratorTool.zmOcItgk(ReloadAfterDelay((float)Math.Pow(2d, Math.Min(6, retryCount))));
            EventReporter.ReportScoreEvent(adRecord.Note, placementName, requestId, adSource, adRecord.Amount.ToString(CultureInfo.InvariantCulture), string.Format(LocalizedStrings.Messages.T4KAKwJ9(), code, message), adConfig.wFapg97f, adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.WeAIugnm());
        }

        private IEnumerator ReloadAfterDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            LoadAd();
        }

        /// <summary>Reports the revenue and counts the show against Vosaco's daily cap.</summary>
        private void HandleShown()
        {
            EventReporter.ReportRewardEvent(adRecord.Note, placementName, requestId, adSource, adConfig.wFapg97f, adRecord.Amount.ToString(CultureInfo.InvariantCulture), adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.WeAIugnm());
            AnalyticsBridge.TrackPurchase(adRecord.Note, placementName, requestId, adSource, adConfig.wFapg97f, adRecord.Amount, adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.WeAIugnm());
            AdSdkManager.ShowRemainingQuota();
        }

        private void HandleClosed()
        {
            uyuIoYxA?.Invoke();
            closedCallback?.Invoke();
            closedCallback = null;
            requestId = LocalizedStrings.Messages.WeAIugnm();
            adRecord.Code = requestId;
            LoadAd();
        }

        private TextRecord CreateRecord()
        {
            return new TextRecord(adSource)
            {
                Suffix = adConfig?.wFapg97f,
                Alias = EventReporter.CategoryKeys.ThirdCategory.ToString(),
                Note = EventReporter.EventKeys.SecondaryKey.ToString(),
                Remark = EventReporter.SessionKeys.SessionStateKey
            };
        }
    }
}
