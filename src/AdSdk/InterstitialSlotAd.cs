/*
 * Wraps one interstitial ad object: it loads the ad, shows it on request, reports each lifecycle
 * step to EventReporter and passes results out through public Action callbacks. ApplyConfig must
 * run before Reset, because Reset builds the record and the ad from the stored report. After that,
 * the ad calls back into the On* methods. A close starts a new load, and each failed load
 * schedules a retry with a growing delay. The record, requestId and placement are shared state
 * stamped onto every report.
 */
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

namespace AdSdk
{
    public class InterstitialSlotAd : MainThreadDispatcherBase, IDownloadTask, IClientBase, IKwaiAdListener
    {
        public Action LoadedCallback;
        public Action LoadFailedCallback;
        public Action ShownCallback;
        public Action ShowFailedCallback;
        public Action ClosedCallback;
        public Action ClickedCallback;
        public Action<string, double> PriceLoadedCallback;
        private KwaiInterAd interstitialAd;
        /// <summary>
        /// One-shot callback set by SubscribeCompleted, invoked and then cleared either on close or
        /// when a show is attempted without a ready ad.
        /// </summary>
        private Action closeCallback;
        private AdEventReport eventReport;
        /// <summary>
        /// Consecutive load failures since the last successful load; it sets the retry delay in
        /// OnLoadFailed.
        /// </summary>
        private int retryCount;
        private TextRecord record;
        private string placement;
        /// <summary>
        /// Id of the current load, regenerated by LoadAd and copied into record.Code so all reports
        /// for that load carry it.
        /// </summary>
        private string requestId;
        private bool initialized;
        /// <summary>
        /// Seconds Reset waits before the first load; zero or less loads at once.
        /// </summary>
        private float loadDelay;

        public void Cancel()
        {
            // Shows when ready. Otherwise it runs and clears the stored close callback, starts a
            // new load and reports the miss without showing.
            if (IsReady())
            {
                AdLogger.cfq(LocalizedStrings.Messages.QXuo2M81());
                interstitialAd.Show();
                return;
            }
            AdLogger.cfq(LocalizedStrings.Messages.h37fMMJU());
            // The caller's callback still runs even though nothing was shown, so its flow
            // continues.
            closeCallback?.Invoke();
            closeCallback = null;
            // Before Reset both are null, so no load or report is attempted; LoadAd would
            // dereference them.
            if (record == null || interstitialAd == null)
            {
                return;
            }
            LoadAd();
            EventReporter.ReportShortEvent(record.Note, placement, requestId, LocalizedStrings.Messages.YCLuO65p());
        }

        public void OnShow()
        {
            AdLogger.cfq(LocalizedStrings.Messages.GiszAtM_());
            ShownCallback?.Invoke();
            // Amount is the price stored by the last OnLoaded, formatted with invariant culture.
            EventReporter.ReportRewardEvent(record.Note, placement, requestId, AdTypeName, eventReport.EventDetail, record.Amount.ToString(CultureInfo.InvariantCulture), record.Alias, record.Remark, LocalizedStrings.Messages.WeAIugnm());
            AnalyticsBridge.TrackPurchase(record.Note, placement, requestId, AdTypeName, eventReport.EventDetail, record.Amount, record.Alias, record.Remark, LocalizedStrings.Messages.WeAIugnm());
            KwaiAdManager.LogStoredEntries();
        }

        private static string AdTypeName = LocalizedStrings.Messages.V8wtgMc9();

        public void OnShowFailed(int code, string msg)
        {
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.zR9sF6H8(), code, msg));
            ShowFailedCallback?.Invoke();
            EventReporter.ReportSocialEvent(record.Note, placement, requestId, string.Format(LocalizedStrings.Messages.T4KAKwJ9(), code, msg), AdTypeName, eventReport.EventDetail, record.Amount.ToString(CultureInfo.InvariantCulture), record.Alias, record.Remark, LocalizedStrings.Messages.WeAIugnm());
        }

        public void OnClosed()
        {
            AdLogger.cfq(LocalizedStrings.Messages.ZqEiyO1y());
            ClosedCallback?.Invoke();
            closeCallback?.Invoke();
            closeCallback = null;
            // LoadAd replaces this value with a fresh id right after calling Load.
            requestId = LocalizedStrings.Messages.WeAIugnm();
            record.Code = requestId;
            // Reloading right after a close keeps an ad ready for the next show.
            LoadAd();
        }

        public void Reset()
        {
            // Repeated calls do nothing; the shown code never sets the flag back to false.
            if (initialized)
            {
                return;
            }
            initialized = true;
            AdLogger.cfq(LocalizedStrings.Messages.WTJro_jO());
            record = CreateRecord();
            AdLogger.cfq(LocalizedStrings.Messages.Dt6rT0PT() + AdTypeName + LocalizedStrings.Messages.TMOOF65u() + record.Prefix);
            // Passing this as the listener routes the ad's events to the On* methods here.
            interstitialAd = new KwaiInterAd(eventReport.EventDetail, this);
            if (LoadDelay > 0f)
            {
                IEnumeratorTool.U50NfeWV(LoadDelay, LoadAd);
                return;
            }
            LoadAd();
        }

        public double ComputeRatio()
        {
            // Returns 0 until the manager's stored-count check passes. After that it returns the
            // loaded price, which is also 0 while a load is pending, because LoadAd zeroes it.
            if (!KwaiAdManager.IsStoredCountReady2())
            {
                AdLogger.huYmzeAm(GetLabel() + LocalizedStrings.Messages.g6rav_Ev());
                return 0d;
            }
            if (record != null)
            {
                return record.Amount;
            }
            return 0d;
        }

        public TextRecord Snapshot()
        {
            // After Reset this returns the live record itself; before it, each call builds a new
            // record.
            if (record != null)
            {
                return record;
            }
            return CreateRecord();
        }

        public void OnReward()
        {
            AdLogger.cfq(LocalizedStrings.Messages.czf());
        }

        private TextRecord CreateRecord()
        {
            return new TextRecord(AdTypeName)
            {
                Suffix = eventReport.EventDetail,
                Alias = EventReporter.CategoryKeys.ThirdCategory.ToString(),
                Note = EventReporter.EventKeys.SecondaryKey.ToString(),
                Remark = EventReporter.SessionKeys.SessionStateKey
            };
        }

        public void SubscribeFailed(string placementName, Action callback)
        {
            // The placement is kept for every later report; the call then behaves as
            // SubscribeCompleted.
            placement = placementName;
            SubscribeCompleted(callback);
        }

        private IEnumerator RetryLoadAfter(float delay)
        {
            // Runs as a coroutine, so OnLoadFailed starts it from the main thread.
            yield return new WaitForSeconds(delay);
            AdLogger.cfq(LocalizedStrings.Messages.DiZmXmsI());
            LoadAd();
        }

        public float LoadDelay
        {
            get
            {
                return loadDelay;
            }
            set
            {
                loadDelay = value;
            }
        }

        public void OnLoaded(string unitId, string price)
        {
            if (double.TryParse(price, NumberStyles.Float, CultureInfo.InvariantCulture, out double parsedPrice))
            {
                // The price is scaled down by 1000: "1500" becomes Amount 1.5. PriceLoadedCallback
                // still receives the unscaled 1500.
                record.Amount = parsedPrice / 1000d;
                // Load results are marshalled to the main thread, as are the failure callback and
                // retry in OnLoadFailed.
                DispatchToMainThread(() => PriceLoadedCallback?.Invoke(record.Suffix, parsedPrice));
            }
            else
            {
                // On a parse failure, Amount keeps the 0 set by LoadAd, yet the load is still
                // reported as loaded below.
                AdLogger.cfq(LocalizedStrings.Messages.x3XYyLMT());
            }
            DispatchToMainThread(() => LoadedCallback?.Invoke());
            // A successful load restarts the retry backoff from its shortest delay.
            retryCount = 0;
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.czh(), record.Suffix, price, record.Amount));
            EventReporter.ReportSessionEvent(record.Note, placement, requestId, AdTypeName, record.Amount.ToString(CultureInfo.InvariantCulture), eventReport.EventDetail, record.Alias, record.Remark, LocalizedStrings.Messages.WeAIugnm());
        }

        public void SubscribeCompleted(Action callback)
        {
            closeCallback = callback;
            // Cancel does the actual show attempt with the callback in place.
            Cancel();
        }

        public void RestoreOptions(ReadingRecord reading)
        {
            AdLogger.cfq(LocalizedStrings.Messages.o5AAh91k());
            // Scales back into the loaded-price unit: Amount 1.5 is sent as "1500". SetOptions
            // uses Rate instead of Amount.
            interstitialAd.NotifyLoss((reading.Amount * 1000d).ToString(CultureInfo.InvariantCulture));
        }

        public string GetLabel()
        {
            return LocalizedStrings.Messages.czz();
        }

        public bool IsReady()
        {
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.xnNtUFdv(), interstitialAd != null && interstitialAd.IsReady()));
            return interstitialAd != null && interstitialAd.IsReady();
        }

        private void LoadAd()
        {
            // Clears the previous price so a stale value is not read while the new load is
            // pending.
            record.Amount = 0d;
            interstitialAd.Load(LocalizedStrings.Messages.czp());
            // The new request id is generated after Load is called, then stamped on the record for
            // the report below.
            requestId = RequestIdGenerator.YL1oXElz();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias, record.Suffix, record.Remark, record.Prefix, LocalizedStrings.Messages.WeAIugnm());
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.czq() + record.Suffix);
        }

        public void OnLoadFailed(string unitId, int code, string msg)
        {
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.VwDBqEiM(), record.Suffix, code, msg));
            DispatchToMainThread(() => LoadFailedCallback?.Invoke());
            retryCount++;
            // The delay is 2 to the power of min(6, retryCount): 2 s after the first failure, 4 s
            // after the second, and 64 s from the sixth onward.
            double delay = Math.Pow(2d, Math.Min(6, retryCount));
            // The coroutine is started on the main thread, like the failure callback above.
            DispatchToMainThread(() => IEnumeratorTool.zmOcItgk(RetryLoadAfter((float)delay)));
            EventReporter.ReportScoreEvent(record.Note, placement, requestId, AdTypeName, record.Amount.ToString(CultureInfo.InvariantCulture), string.Format(LocalizedStrings.Messages.T4KAKwJ9(), code, msg), eventReport.EventDetail, record.Alias, record.Remark, LocalizedStrings.Messages.WeAIugnm());
        }

        public void SetOptions(ReadingRecord reading)
        {
            AdLogger.cfq(LocalizedStrings.Messages.J4YOttq7());
            // Like RestoreOptions, this multiplies by 1000, so Rate 0.8 is sent as "800".
            interstitialAd.NotifyWin((reading.Rate * 1000d).ToString(CultureInfo.InvariantCulture));
        }

        public void ApplyConfig(AdEventReport report)
        {
            AdLogger.cfq(LocalizedStrings.Messages.utUAXsll() + report.FormatReport());
            // Reset, CreateRecord and every report read EventDetail from this, so this call must
            // come first.
            eventReport = report;
        }

        public void OnClick()
        {
            AdLogger.cfq(LocalizedStrings.Messages.czn());
            ClickedCallback?.Invoke();
            // This report omits the record's Remark field, unlike the show and load reports.
            EventReporter.ReportCheckoutEvent(record.Note, placement, requestId, AdTypeName, eventReport.EventDetail, record.Amount.ToString(CultureInfo.InvariantCulture), record.Alias);
        }
    }
}
