/*
 * Wraps one rewarded video ad object and drives its load, show and close cycle. Call ApplyConfig
 * before Reset, because Reset reads adConfig to build the record and the ad object. Call Reset
 * before any show request, because Load and the listener methods use record and kwaiVideoAd.
 * ConnectWithCallbacks, Open and SubscribeStatus either show a ready ad or start a load and report
 * failure at once. The listener methods update record.Amount, raise the public hooks, settle the
 * pending callbacks and report events. A failed load retries with exponential backoff, and each
 * close starts a new load.
 */
using System;
using System.Collections;
using System.Globalization;
using OPS.Obfuscator.Attribute;
using UnityEngine;

namespace AdSdk
{
    [NotObfuscatedCauseAttribute("Namespace: Because the type might be a type called through reflection.")]
    [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCauseAttribute("Class: Because the type might be a type called through reflection.")]
    public class RewardedVideoAdController : MainThreadDispatcherBase, IConnectable, IClientBase, global::IKwaiAdListener
    {
        /// <summary>
        /// OnLoaded and OnLoadFailed raise their hooks through DispatchToMainThread. Every other
        /// listener method raises its hook directly on the thread that calls it.
        /// </summary>
        public System.Action OnLoadedCallback; // onAdLoaded
        public System.Action OnRetryCallback; // onAdLoadFail
        public System.Action OnShowCallback; // onAdDisplayed
        public System.Action OnShowFailedCallback; // onAdDisplayFail
        public System.Action OnClosedCallback; // onAdHidden
        public System.Action OnClickCallback; // onAdClicked
        public System.Action OnRewardCallback; // onAdReward
        public System.Action<string, double> OnRevenueCallback; // onAdRevenuePaid

        /// <summary>
        /// This value is read once and passed as the ad type name to the record and to most event
        /// reports.
        /// </summary>
        private static string AdTypeName = LocalizedStrings.Messages.V8wtgMc9();
        private global::KwaiVideoAd kwaiVideoAd;
        private AdEventReport adConfig;
        private System.Action<bool> showCallback;
        private System.Action closedCallback;

        /// <summary>
        /// This counts failed loads in a row and sets the backoff in OnLoadFailed. OnLoaded sets it
        /// back to zero.
        /// </summary>
        private int retryAttempt;
        private TextRecord record;
        private string placement;
        private string requestId;
        private bool isInitialized;
        private float retryDelay;

        public float RetryDelay
        {
            get { return retryDelay; }
            set { retryDelay = value; }
        }

        /// <summary>
        /// This returns false while kwaiVideoAd is still null, which is the case until Reset has
        /// run.
        /// </summary>
        public bool IsReady()
        {
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.bRNEnIPn(), kwaiVideoAd != null && kwaiVideoAd.IsReady()));
            return kwaiVideoAd != null && kwaiVideoAd.IsReady();
        }

        /// <summary>
        /// When no ad is ready, the caller still gets an answer at once: onComplete receives false
        /// and any stored closedCallback runs. Both are cleared, so each fires at most once, and a
        /// new load is started for the next request. When an ad is ready, showCallback stays
        /// pending until OnReward completes it with true or OnShowFailed completes it with false.
        /// </summary>
        public void SubscribeStatus(Action<bool> onComplete)
        {
            showCallback = onComplete;
            if (IsReady())
            {
                AdLogger.cfq(LocalizedStrings.Messages.sAWdjrOq());
                kwaiVideoAd.Show();
            }
            else
            {
                AdLogger.cfq(LocalizedStrings.Messages.owEZTzP5());
                Load();
                showCallback?.Invoke(false);
                showCallback = null;
                closedCallback?.Invoke();
                closedCallback = null;
                EventReporter.ReportShortEvent(record.Note, placement, requestId, LocalizedStrings.Messages.YCLuO65p());
            }
        }

        /// <summary>
        /// The placement stored here tags every later event report, including those sent from the
        /// listener callbacks.
        /// </summary>
        public void ConnectWithCallbacks(string placementName, Action<bool> onComplete, Action onClosed)
        {
            placement = placementName;
            closedCallback = onClosed;
            SubscribeStatus(onComplete);
        }

        /// <summary>
        /// A null completion callback means no success or failure result is reported. Any
        /// closedCallback kept from an earlier ConnectWithCallbacks call still runs.
        /// </summary>
        public void Open()
        {
            SubscribeStatus(null);
        }

        private void Load()
        {
            // Amount is zeroed first, so ComputeRatio reports 0 while the new request is pending.
            record.Amount = 0;
            kwaiVideoAd.Load(LocalizedStrings.Messages.czp());
            // Each load gets a fresh request id. It is stored in record.Code and used by all event
            // reports until the next load.
            requestId = RequestIdGenerator.YL1oXElz();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias, record.Suffix,
                record.Remark, record.Prefix, LocalizedStrings.Messages.WeAIugnm()
            );
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.czq() + record.Suffix);
        }

        /// <summary>
        /// OnLoadFailed starts this coroutine on the main thread. It waits the backoff delay in
        /// seconds and then issues a normal Load.
        /// </summary>
        private IEnumerator RetryLoad(float delay)
        {
            yield return new WaitForSeconds(delay);
            AdLogger.cfq(LocalizedStrings.Messages.hsnnXzEJ());
            Load();
        }

        /// <summary>
        /// The Suffix comes from adConfig.wFapg97f, so adConfig must already be set when this runs.
        /// </summary>
        private TextRecord CreateRecord()
        {
            return new TextRecord(AdTypeName)
            {
                Suffix = adConfig.wFapg97f,
                Alias = EventReporter.CategoryKeys.ThirdCategory.ToString(),
                Note = EventReporter.EventKeys.PrimaryKey.ToString(),
                Remark = EventReporter.SessionKeys.SessionStateKey
            };
        }

        /// <summary>
        /// Before Reset this returns a new, unstored record each time. After Reset it returns the
        /// live record that the load callbacks update.
        /// </summary>
        public TextRecord Snapshot()
        {
            if (record != null)
            {
                return record;
            }

            return CreateRecord();
        }

        /// <summary>
        /// This returns 0 when KwaiAdManager is not ready or no record exists. Otherwise it returns
        /// the last loaded price scaled by 1/1000, or 0 while a load is in flight.
        /// </summary>
        public double ComputeRatio()
        {
            if (!KwaiAdManager.IsStoredCountReady2())
            {
                AdLogger.huYmzeAm(GetLabel() + LocalizedStrings.Messages.g6rav_Ev());
                return 0;
            }

            if (record != null)
            {
                return record.Amount;
            }

            return 0;
        }

        public string GetLabel()
        {
            return LocalizedStrings.Messages.dba();
        }

        public void ApplyConfig(AdEventReport config)
        {
            AdLogger.cfq(LocalizedStrings.Messages.nJ330wEw() + config.FormatReport());
            adConfig = config;
        }

        public void SetOptions(ReadingRecord reading)
        {
            AdLogger.cfq(LocalizedStrings.Messages.fjojWWYh());
            // The rate is scaled back up by 1000 before it is sent, the reverse of OnLoaded. For
            // example, a Rate of 1.5 is sent as "1500". InvariantCulture keeps the decimal point a
            // dot.
            kwaiVideoAd.NotifyWin((reading.Rate * 1000).ToString(CultureInfo.InvariantCulture));
        }

        public void RestoreOptions(ReadingRecord reading)
        {
            AdLogger.cfq(LocalizedStrings.Messages.daq());
            // This uses reading.Amount rather than Rate, with the same ×1000 scaling and invariant
            // formatting as SetOptions.
            kwaiVideoAd.NotifyLoss((reading.Amount * 1000).ToString(CultureInfo.InvariantCulture));
        }

        public void OnLoaded(string unitId, string price)
        {
            // The price is parsed with invariant culture and stored divided by 1000; for example,
            // "1500" becomes Amount 1.5. The revenue hook receives the unscaled value 1500. If
            // parsing fails, Amount keeps the 0 set by Load and no revenue hook fires.
            if (double.TryParse(price, NumberStyles.Float, CultureInfo.InvariantCulture, out var result))
            {
                record.Amount = result / 1000;
                DispatchToMainThread(() => OnRevenueCallback?.Invoke(record.Suffix, result));
            }
            else
            {
                AdLogger.cfq(LocalizedStrings.Messages.x3XYyLMT());
            }

            DispatchToMainThread(() => OnLoadedCallback?.Invoke());

            // A success clears the backoff, so the next failure waits 2 seconds again.
            retryAttempt = 0;

            AdLogger.cfq(string.Format(LocalizedStrings.Messages.kKmMhR4Q(), record.Suffix, price, record.Amount));
            EventReporter.ReportSessionEvent(record.Note, placement, requestId, AdTypeName,
                record.Amount.ToString(CultureInfo.InvariantCulture), adConfig.wFapg97f,
                record.Alias, record.Remark,
                LocalizedStrings.Messages.WeAIugnm()
            );
        }

        public void OnLoadFailed(string unitId, int code, string msg)
        {
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.I4tcxtlN(), record.Suffix, code, msg));
            DispatchToMainThread(() => OnRetryCallback?.Invoke());

            // The delay is 2 to the power of the attempt count, capped at an exponent of 6.
            // Attempt 1 waits 2 s, attempt 3 waits 8 s, and attempt 6 and every later attempt wait
            // 64 s.
            retryAttempt++;
            var time = Math.Pow(2, Math.Min(6, retryAttempt));
            DispatchToMainThread(() => IEnumeratorTool.zmOcItgk(RetryLoad((float)time)));
            EventReporter.ReportScoreEvent(record.Note, placement, requestId, AdTypeName,
                record.Amount.ToString(CultureInfo.InvariantCulture),
                string.Format(LocalizedStrings.Messages.T4KAKwJ9(), code, msg),
                adConfig.wFapg97f, record.Alias, record.Remark,
                LocalizedStrings.Messages.WeAIugnm()
            );
        }

        /// <summary>
        /// Show, click, reward and close hooks run directly on the calling thread, with no
        /// main-thread dispatch.
        /// </summary>
        public void OnShow()
        {
            AdLogger.cfq(LocalizedStrings.Messages.XHrDhFff());
            OnShowCallback?.Invoke();
            EventReporter.ReportRewardEvent(record.Note, placement, requestId, AdTypeName, adConfig.wFapg97f,
                record.Amount.ToString(CultureInfo.InvariantCulture),
                record.Alias, record.Remark,
                LocalizedStrings.Messages.WeAIugnm()
            );
            AnalyticsBridge.TrackPurchase(record.Note, placement, requestId, AdTypeName, adConfig.wFapg97f,
                record.Amount, record.Alias, record.Remark,
                LocalizedStrings.Messages.WeAIugnm()
            );
            KwaiAdManager.LogStoredEntries();
        }

        /// <summary>
        /// This fails the pending show request with false. closedCallback is left in place, and no
        /// new load is started here.
        /// </summary>
        public void OnShowFailed(int code, string msg)
        {
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.BHoBWux4(), code, msg));
            OnShowFailedCallback?.Invoke();

            showCallback?.Invoke(false);
            showCallback = null;
            EventReporter.ReportSocialEvent(record.Note, placement, requestId,
                string.Format(LocalizedStrings.Messages.T4KAKwJ9(), code, msg), AdTypeName, adConfig.wFapg97f,
                record.Amount.ToString(CultureInfo.InvariantCulture),
                record.Alias, record.Remark,
                LocalizedStrings.Messages.WeAIugnm()
            );
        }

        public void OnClick()
        {
            AdLogger.cfq(LocalizedStrings.Messages.das());
            OnClickCallback?.Invoke();
            EventReporter.ReportCheckoutEvent(record.Note, placement, requestId, AdTypeName, adConfig.wFapg97f,
                record.Amount.ToString(CultureInfo.InvariantCulture),
                record.Alias
            );
        }

        /// <summary>
        /// The reward is the only path that completes a show request with true.
        /// </summary>
        public void OnReward()
        {
            AdLogger.cfq(LocalizedStrings.Messages.hOziEljd());
            OnRewardCallback?.Invoke();
            showCallback?.Invoke(true);
            showCallback = null;
            EventReporter.ReportEmptyEventF(record.Note, placement, requestId, AdTypeName,
                adConfig.wFapg97f,
                record.Amount.ToString(CultureInfo.InvariantCulture)
            );
        }

        /// <summary>
        /// Loading again right after the close means an ad can be ready for the next show request.
        /// The stored closedCallback is cleared so it cannot run twice.
        /// </summary>
        public void OnClosed()
        {
            AdLogger.cfq(LocalizedStrings.Messages.eqBhMYFe());
            OnClosedCallback?.Invoke();
            closedCallback?.Invoke();
            closedCallback = null;
            Load();
        }

        /// <summary>
        /// The isInitialized guard makes any later call a no-op, so the record and ad object are
        /// built only once.
        /// </summary>
        public void Reset()
        {
            if (isInitialized)
            {
                return;
            }

            isInitialized = true;
            AdLogger.cfq(LocalizedStrings.Messages.dan());
            record = CreateRecord();

            kwaiVideoAd = new global::KwaiVideoAd(adConfig.wFapg97f, this);
            AdLogger.cfq(LocalizedStrings.Messages.Dt6rT0PT() + AdTypeName + LocalizedStrings.Messages.TMOOF65u() + record.Prefix);

            // A positive RetryDelay routes the first Load through IEnumeratorTool.U50NfeWV with
            // that delay. Zero or a negative value loads at once.
            if (RetryDelay > 0)
            {
                IEnumeratorTool.U50NfeWV(RetryDelay, Load);
            }
            else
            {
                Load();
            }
        }
    }
}
