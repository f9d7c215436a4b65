using System;
using System.Collections;
using System.Globalization;
using AD.VosacoSDK;
using UnityEngine;

namespace Telemetry
{
    /// <summary>
    /// Vosaco banner unit: Configure stores the config (the unit id is its Description), Load
    /// builds the record and the ad and loads; a shown ad is replaced when it closes.
    /// </summary>
    public class BannerAd2
    {
        /// <summary>Raised when a shown ad closes.</summary>
        public event Action Closed;

        private static readonly string adSource = Lf972Raw.SdkName;
        private VosacoBannerAd bannerAd;
        private ReportRecord adConfig;
        private Action closedCallback;
        private int retryCount;
        private RecordData adRecord;
        private string placementName;
        private string requestId;

        public void Configure(ReportRecord config)
        {
            DebugLogger.LogText(b.AdText.biyN8aM1() + config.ToInvariantString());
            adConfig = config;
        }

        public void Load()
        {
            adRecord = CreateRecord();
            bannerAd = new VosacoBannerAd(adConfig.Description);
            bannerAd.OnLoaded += HandleLoaded;
            bannerAd.OnLoadFailed += HandleLoadFailed;
            bannerAd.OnShown += HandleShown;
            bannerAd.OnClosed += HandleClosed;
            LoadAd();
        }

        public RecordData GetRecordData() => adRecord ?? CreateRecord();

        public RecordData mtIgJLxD() => GetRecordData();

        /// <summary>A loaded ad while the daily cap still allows a use.</summary>
        public bool IsReady() => bannerAd != null && bannerAd.IsReady() && AdSdkManager.IsAdReady();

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
                EventReporter.ReportAdRequest(adRecord.Code, placementName, requestId, adRecord.Weight.ToString(CultureInfo.InvariantCulture));
                bannerAd.Show();
                return;
            }
            if (!bannerAd.IsReady())
            {
                LoadAd();
            }
            closedCallback?.Invoke();
            closedCallback = null;
            EventReporter.ReportInstallStart(adRecord.Code, placementName, requestId, b.AdText.a7f3udwG());
        }

        private void LoadAd()
        {
            bannerAd.Load();
            requestId = Utility.CreateTicket();
            adRecord.Description = requestId;
            EventReporter.ReportAdAlt(adRecord.Code, placementName, requestId, adRecord.Category, adRecord.Label, adRecord.Note, adRecord.Title, b.AdText.csC84bLb());
        }

        /// <summary>The price is per thousand; Weight keeps it per impression.</summary>
        private void HandleLoaded()
        {
            adRecord.Weight = bannerAd.GetPrice() / 1000.0;
            retryCount = 0;
            EventReporter.ReportMoneyEvent(adRecord.Code, placementName, requestId, adSource, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adConfig.Description, adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
        }

        /// <summary>Backs off 2, 4 ... 64 s between failed loads, as the other units do.</summary>
        private void HandleLoadFailed(int code, string message)
        {
            retryCount++;
            IEnumeratorTool.Wbt6YsSs(ReloadAfterDelay((float)Math.Pow(2.0, Math.Min(6, retryCount))));
            EventReporter.ReportLevelRetry(adRecord.Code, placementName, requestId, adSource, adRecord.Weight.ToString(CultureInfo.InvariantCulture), string.Format(b.AdText.d4L9zoMt(), code, message), adConfig.Description, adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
        }

        private IEnumerator ReloadAfterDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            LoadAd();
        }

        /// <summary>Reports the revenue and counts the show against Vosaco's daily cap.</summary>
        private void HandleShown()
        {
            EventReporter.ReportMoneySync(adRecord.Code, placementName, requestId, adSource, adConfig.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
            EventTracker.TrackRevenue(adRecord.Code, placementName, requestId, adSource, adConfig.Description, adRecord.Weight, adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
            AdSdkManager.ShowSdkVersion();
        }

        private void HandleClosed()
        {
            Closed?.Invoke();
            closedCallback?.Invoke();
            closedCallback = null;
            requestId = b.AdText.csC84bLb();
            adRecord.Description = requestId;
            LoadAd();
        }

        private RecordData CreateRecord()
        {
            return new RecordData(adSource)
            {
                Label = adConfig?.Description,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FourthKey.ToString(),
                Note = EventReporter.ProfileKeys.SecondProfileKey
            };
        }
    }
}
