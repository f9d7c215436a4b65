/*
 * Adapts a rewarded video ad (KwaiVideoAd) to the program's ad interfaces. ApplyConfig must run
 * first, then Reset builds the shared adInfo record and the video ad once, and LoadAd requests an
 * ad at the current floorPrice. The ad calls back through OnLoaded, OnLoadFailed, OnShow,
 * OnReward, OnClosed, OnClick and OnShowFailed, which raise the public handlers, complete the
 * pending show and close callbacks, and report events. adInfo carries the loaded price and request
 * id across these calls. Failed loads retry after a growing delay, and a close can trigger a new
 * load at a new floor price.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Globalization;

namespace AdSdk
{
    public class RewardedAdAdapter : MainThreadDispatcherBase, IConnectable, IClientBase, IKwaiAdListener
    {
        /// <summary>
        /// Ready, AttemptStarted and RevenueChanged are raised through DispatchToMainThread; the
        /// other handlers are invoked directly on whatever thread delivers the callback.
        /// </summary>
        public System.Action ReadyHandler;
        public System.Action AttemptStartedHandler;
        public System.Action ShownHandler;
        public System.Action ShowFailedHandler;
        public System.Action ClosedHandler;
        public System.Action ClickedHandler;
        public System.Action RewardedHandler;
        public System.Action<string, double> RevenueChanged;
        KwaiVideoAd videoAd;
        AdEventReport config;
        /// <summary>
        /// One-shot result of the current show: true on reward, false on show failure or when
        /// nothing is ready. It is nulled after each invoke, so a later event cannot complete it
        /// again.
        /// </summary>
        System.Action<bool> showCallback;
        System.Action closeCallback;
        /// <summary>
        /// Counts consecutive load failures to scale the retry delay; OnLoaded sets it back to
        /// zero.
        /// </summary>
        int retryCount = 0;
        /// <summary>
        /// Bid floor sent with each load; stays 0.01 until SetRevenue replaces it.
        /// </summary>
        private double floorPrice = 0.01;
        TextRecord adInfo;
        string placement;
        string requestId;
        double revenue;
        private static string NetworkName = LocalizedStrings.Messages.V8wtgMc9();
        bool initialized;
        float volume;
        public float Volume
        {
            get
            {
                return volume;
            }
            set
            {
                volume = value;
            }
        }
        /// <summary>
        /// Reads config, so ApplyConfig must already have run. Snapshot also calls this before
        /// Reset.
        /// </summary>
        TextRecord CreateAdInfo()
        {
            return new TextRecord(NetworkName)
            {
                Suffix = config.wFapg97f,
                Alias = EventReporter.CategoryKeys.ThirdCategory.ToString(),
                Note = EventReporter.EventKeys.PrimaryKey.ToString(),
                Remark = EventReporter.SessionKeys.SessionIdKey,
                Ratio = config.EventDuration
            };
        }
        public void OnShowFailed(int code, string msg)
        {
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.ZE89UMZB(), GetLabel(), code, msg));
            ShowFailedHandler?.Invoke();
            showCallback?.Invoke(false);
            showCallback = null;
            EventReporter.ReportSocialEvent(adInfo.Note, placement, requestId, string.Format(LocalizedStrings.Messages.T4KAKwJ9(), code, msg), NetworkName, config.wFapg97f, adInfo.Amount.ToString(CultureInfo.InvariantCulture), adInfo.Alias, adInfo.Remark, floorPrice.ToString(CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// The floor is config.EventDuration times the revenue, e.g. 0.8 × 2.0 = 1.6, which LoadAd
        /// later sends as the text "1.6".
        /// </summary>
        public void SetRevenue(double value)
        {
            this.revenue = value;
            floorPrice = (config.EventDuration) * revenue;
        }
        /// <summary>
        /// Reports a loss using record.Amount scaled by 1000, e.g. 0.002 becomes "2".
        /// </summary>
        public void RestoreOptions(ReadingRecord record)
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.dbf());
            videoAd.NotifyLoss((record.Amount * 1000.0).ToString(CultureInfo.InvariantCulture));
        }
        void NotifyReady()
        {
            ReadyHandler?.Invoke();
        }
        public void OnReward()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.lvY72O2F());
            RewardedHandler?.Invoke();
            showCallback?.Invoke(true);
            showCallback = null;
            EventReporter.ReportEmptyEventF(adInfo.Note, placement, requestId, NetworkName, config.wFapg97f, adInfo.Amount.ToString(CultureInfo.InvariantCulture));
        }
        public void OnClosed()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.nVtJV59Y());
            ClosedHandler?.Invoke();
            closeCallback?.Invoke();
            closeCallback = null;
            // Reloads only when the weighted max reward is positive and KwaiAdManager reports no
            // reward stock; otherwise no new load starts here.
            var maxReward = KwaiAdManager.ScaledMaxRewardWeighted();
            if (maxReward > 0f && !KwaiAdManager.HasRewardStock())
            {
                SetRevenue(maxReward);
                LoadAd();
            }
        }
        /// <summary>
        /// Unlike RestoreOptions, this reports the win using record.Rate rather than Amount, also
        /// scaled by 1000.
        /// </summary>
        public void SetOptions(ReadingRecord record)
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.Xrb5om3j());
            videoAd.NotifyWin((record.Rate * 1000.0).ToString(CultureInfo.InvariantCulture));
        }
        public void Reset()
        {
            // Guards against a second Reset replacing videoAd and adInfo, which would drop the
            // loaded ad and its price.
            if (initialized)
            {
                return;
            }
            initialized = true;
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.IHrWKppD());
            adInfo = CreateAdInfo();
            videoAd = new KwaiVideoAd(config.wFapg97f, this);
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.S9tKlo9P() + NetworkName + LocalizedStrings.Messages.TMOOF65u() + adInfo.Prefix);
        }
        public void Open()
        {
            // Shows without a result callback; any closeCallback stored earlier is still used.
            SubscribeStatus(null);
        }
        public void ConnectWithCallbacks(string placementName, System.Action<bool> onShown, System.Action onClosed)
        {
            // Placement and closeCallback are stored before showing, because the not-ready path in
            // SubscribeStatus invokes closeCallback at once.
            placement = placementName;
            closeCallback = onClosed;
            this.SubscribeStatus(onShown);
        }
        public string GetLabel()
        {
            return LocalizedStrings.Messages.dbv();
        }
        public void SubscribeStatus(System.Action<bool> callback)
        {
            showCallback = callback;
            // When ready, the callbacks stay pending until the ad events resolve them. Otherwise
            // both complete right away with failure. The report reads adInfo, so Reset must have
            // run.
            if (this.IsReady())
            {
                AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.j6RauHlT());
                videoAd.Show();
                return;
            }
            showCallback?.Invoke(false);
            showCallback = null;
            closeCallback?.Invoke();
            closeCallback = null;
            EventReporter.ReportShortEvent(adInfo.Note, placement, requestId, LocalizedStrings.Messages.YCLuO65p());
        }
        public void OnClick()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.dbd());
            ClickedHandler?.Invoke();
            EventReporter.ReportCheckoutEvent(adInfo.Note, placement, requestId, NetworkName, config.wFapg97f, adInfo.Amount.ToString(CultureInfo.InvariantCulture), adInfo.Alias);
        }
        /// <summary>
        /// Coroutine that waits the given seconds and then starts a fresh load.
        /// </summary>
        IEnumerator ReloadAfterDelay(float delaySeconds)
        {
            yield return new WaitForSeconds(delaySeconds);
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.rn84BCxT());
            this.LoadAd();
        }
        public void OnLoadFailed(string unitId, int code, string msg)
        {
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.uLAKSEfP(), GetLabel(), adInfo.Suffix, code, msg));
            DispatchToMainThread(() => AttemptStartedHandler?.Invoke());
            retryCount++;
            // Delay is 15 seconds per consecutive failure, capped at 60: the 1st failure waits 15,
            // the 3rd 45, and the 5th would be 75 but is capped to 60.
            double retryDelay = (15 * retryCount > 60) ? 60 : (15 * retryCount);
            DispatchToMainThread(() => IEnumeratorTool.zmOcItgk(ReloadAfterDelay((float)retryDelay)));
            EventReporter.ReportScoreEvent(adInfo.Note, placement, requestId, NetworkName, adInfo.Amount.ToString(CultureInfo.InvariantCulture), string.Format(LocalizedStrings.Messages.T4KAKwJ9(), code, msg), config.wFapg97f, adInfo.Alias, adInfo.Remark, floorPrice.ToString(CultureInfo.InvariantCulture));
        }
        /// <summary>
        /// Returns 0 when KwaiAdManager's IsStoredCountReady2 check fails or before Reset.
        /// Otherwise it returns the price from the last successful load, which is still 0 after a
        /// load or a failed price parse.
        /// </summary>
        public double ComputeRatio()
        {
            if (!KwaiAdManager.IsStoredCountReady2())
            {
                AdLogger.huYmzeAm(GetLabel() + LocalizedStrings.Messages.g6rav_Ev());
                return 0f;
            }
            if (adInfo != null)
            {
                return adInfo.Amount;
            }
            return 0f;
        }
        public void OnShow()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.dbg());
            ShownHandler?.Invoke();
            EventReporter.ReportRewardEvent(adInfo.Note, placement, requestId, NetworkName, config.wFapg97f, adInfo.Amount.ToString(CultureInfo.InvariantCulture), adInfo.Alias, adInfo.Remark, floorPrice.ToString(CultureInfo.InvariantCulture));
            AnalyticsBridge.TrackPurchase(adInfo.Note, placement, requestId, NetworkName, config.wFapg97f, adInfo.Amount, adInfo.Alias, adInfo.Remark, floorPrice.ToString(CultureInfo.InvariantCulture));
            KwaiAdManager.LogStoredEntries();
        }
        public void LoadAd()
        {
            // Clears the previous price so a stale amount is not reported for the new request.
            adInfo.Amount = 0f;
            videoAd.Load(floorPrice.ToString(CultureInfo.InvariantCulture));
            // A new request id is made for every load and kept in adInfo.Code, so later events
            // report against this request.
            requestId = RequestIdGenerator.YL1oXElz();
            adInfo.Code = requestId;
            EventReporter.ReportTutorialEvent(adInfo.Note, placement, requestId, adInfo.Alias, adInfo.Suffix, adInfo.Remark, adInfo.Prefix, floorPrice.ToString(CultureInfo.InvariantCulture));
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.msKX4Pn2(), GetLabel(), floorPrice, revenue, config.EventDuration, adInfo.Suffix));
        }
        public void OnLoaded(string unitId, string price)
        {
            // Price is parsed with invariant culture and divided by 1000, e.g. "2500" gives Amount
            // 2.5.
            if (double.TryParse(price, NumberStyles.Float, CultureInfo.InvariantCulture, out double parsedPrice))
            {
                adInfo.Amount = (parsedPrice) / (1000.0);
                // Listeners receive the revenue field set by SetRevenue, not the parsed Amount.
                DispatchToMainThread(NotifyRevenueChanged);
            }
            else
            {
                // On a bad price, Amount stays 0 from LoadAd, but readiness is still signalled
                // below.
                AdLogger.cfq(LocalizedStrings.Messages.x3XYyLMT());
            }
            DispatchToMainThread(NotifyReady);
            // The next failure starts again at a 15-second delay.
            retryCount = 0;
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.gtcvKvoO(), GetLabel(), adInfo.Suffix, price, adInfo.Amount));
            EventReporter.ReportSessionEvent(adInfo.Note, placement, requestId, NetworkName, adInfo.Amount.ToString(CultureInfo.InvariantCulture), config.wFapg97f, adInfo.Alias, adInfo.Remark, floorPrice.ToString(CultureInfo.InvariantCulture));
        }
        void NotifyRevenueChanged()
        {
            RevenueChanged?.Invoke(adInfo.Suffix, revenue);
        }
        /// <summary>
        /// Before Reset, videoAd is null, so this returns false.
        /// </summary>
        public bool IsReady()
        {
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.vVMLM9q8(), GetLabel(), videoAd != null && videoAd.IsReady()));
            return videoAd != null && videoAd.IsReady();
        }
        public void ApplyConfig(AdEventReport newConfig)
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages._dq22th6() + newConfig.FormatReport());
            config = newConfig;
        }
        /// <summary>
        /// Returns the live adInfo instance, so callers see later updates. Before Reset it returns
        /// a new record that is not stored.
        /// </summary>
        public TextRecord Snapshot()
        {
            if (adInfo != null)
            {
                return adInfo;
            }
            return CreateAdInfo();
        }
    }
}
