/*
 * Wraps one BigoRewardedAd instance behind the AdControllerBase contract. It loads an ad, reports
 * each load, show, click, reward, dismissal and failure to EventReporter, and answers price and
 * readiness queries. SetAdConfig must run before any InitializeAd variant, which builds adData and
 * subscribes the SDK callbacks; every load and show path then reads adData and rewardedAd. A show
 * request stores a single-shot callback in showCallback, and whichever of the reward, dismiss or
 * error handlers fires first settles it. A failed load retries after an exponentially growing
 * delay, and the retryToken counter lets a successful load or a newer retry cancel a pending one.
 */
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;
using BigoAds.Scripts.Api;
using BigoAds.Scripts.Api.Constant;

namespace Telemetry
{
    /// <summary>
    /// All per-ad state lives in instance fields, so one controller drives one rewarded ad and one
    /// pending show at a time; a second show call before the first settles replaces the stored
    /// callback.
    /// </summary>
    public class RewardedAdController3 : AdControllerBase, IRewardedAdHandler
    {
        /// <summary>
        /// Interface entry point that forwards to LoadAdWithCallbacks, which records placement and
        /// the close callback before showing, so the close callback given here is the one
        /// HandleAdDismissed or HandleAdError later runs.
        /// </summary>
        public override void ShowAd(string placement, Action<bool> onReward, Action onClosed) => LoadAdWithCallbacks(placement, onReward, onClosed);

        /// <summary>
        /// Optional listener hooks raised by the matching SDK handlers before their reports are
        /// sent; each is invoked with a null check, so leaving any of them unset is allowed.
        /// </summary>
        public Action OnLoaded;

        public Action OnRetryScheduled;

        public Action OnShowed;

        public Action OnError;

        public Action OnDismissed;

        public Action OnClicked;

        public Action OnEarnedReward;

        /// <summary>
        /// Created by an InitializeAd variant; until then IsAdLoaded returns false, while the
        /// ReportWin and ReportBidLoss methods call GetBid on it directly and so require it to be
        /// set.
        /// </summary>
        private BigoRewardedAd rewardedAd;

        /// <summary>
        /// Set by SetAdConfig; the InitializeAd variants read adConfig.Source without a null check,
        /// so the config has to be supplied first, whereas CreateRecordData tolerates null and
        /// leaves Label null.
        /// </summary>
        private ReportRecord adConfig;

        /// <summary>
        /// Single-shot result of the current show: true from HandleEarnedReward, false from
        /// dismissal, error or a show attempted while nothing is loaded. Each handler nulls it
        /// after invoking, so once the reward has fired the following dismissal does not also
        /// report false.
        /// </summary>
        private Action<bool> showCallback;

        /// <summary>
        /// Only LoadAdWithCallbacks sets this; HandleAdDismissed and HandleAdError clear it after
        /// invoking, so it runs at most once per stored value.
        /// </summary>
        private Action closeCallback;

        /// <summary>
        /// Count of consecutive load failures, used as the backoff exponent in HandleLoadFailed and
        /// reset to zero by HandleAdLoaded.
        /// </summary>
        private int retryAttempt;

        /// <summary>
        /// Per-ad record built in InitializeAd; its Weight holds the current price and its
        /// Description mirrors requestId. Most handlers dereference it directly, so they depend on
        /// InitializeAd having run.
        /// </summary>
        private RecordData adData;

        /// <summary>
        /// Written only by LoadAdWithCallbacks; show paths entered directly send whatever value was
        /// stored last, or null if none was ever stored.
        /// </summary>
        private string placement;

        /// <summary>
        /// A fresh ticket from Utility.CreateTicket on every load, carried by all reports until the
        /// next load so events of one loaded ad share the same id.
        /// </summary>
        private string requestId;

        /// <summary>
        /// Seconds of delay before the first load; every SetLoadDelay and GetLoadDelay variant and
        /// the LoadDelay property read or write this one field.
        /// </summary>
        private float loadDelay;

        /// <summary>
        /// Generation counter for scheduled retries: each RetryLoadAfter start and each
        /// HandleAdLoaded increments it, and a waiting retry reloads only if its captured number
        /// still matches.
        /// </summary>
        private int retryToken;

        /// <summary>
        /// Evaluated once by the static initializer and shared by all instances; used as the format
        /// argument of most reports and as the RecordData constructor argument.
        /// </summary>
        private static readonly string adFormat = b.AdText.YZ0bboV7();

        /// <summary>
        /// Read only by the InitializeAd variants when choosing between an immediate and a deferred
        /// first load, so changing it afterwards affects only the next initialization.
        /// </summary>
        public float LoadDelay
        {
            get => loadDelay;
            set => loadDelay = value;
        }

        public void SetLoadDelayA(float delay)
        {
            loadDelay = delay;
        }

        /// <summary>
        /// Subscribed to OnLoadFailed. Raises OnRetryScheduled, bumps retryAttempt, schedules
        /// RetryLoadAfter with the backoff delay and then reports the failure code and message.
        /// </summary>
        private void HandleLoadFailed(int code, string message)
        {
            DebugLogger.LogText(string.Format(b.AdText.cjr(), adData.Label, code, message));
            OnRetryScheduled?.Invoke();
            retryAttempt++;
            // Backoff doubles per failure and is capped: failures one to five wait 2, 4, 8, 16 and
            // 32 seconds, and the sixth and later all wait 64 seconds because Math.Min holds the
            // exponent at 6.
            double num = Math.Pow(2.0, Math.Min(6, retryAttempt));
            // RetryLoadAfter is a lazy iterator, so none of its body, including its retryToken
            // increment, runs until the enumerator handed over here is first advanced.
            IEnumeratorTool.Wbt6YsSs(RetryLoadAfter((float)num));
            // The report carries adData.Weight from the last successful load, since UpdatePrice
            // only runs on success.
            EventReporter.ReportLevelRetry(adData.Code, placement, requestId, adFormat, adData.Weight.ToString(CultureInfo.InvariantCulture), string.Format(b.AdText.d4L9zoMt(), code, message), adConfig.Source, adData.Category, adData.Note, b.AdText.csC84bLb());
        }

        /// <summary>
        /// Tells the current bid that it lost, passing reading.Value scaled by a fixed factor, a
        /// text and a loss reason cast from an integer; without a current bid nothing is logged or
        /// sent. The other ReportBidLoss variants follow the same steps with other factors, texts
        /// and reasons.
        /// </summary>
        public void ReportBidLossA(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.bwQFhO4H(), reading.Value, reading.Unit));
                bid.notifyLoss(reading.Value * 4907.0, b.AdText.cjn(), (BGAdLossReason)59);
            }
        }

        public void ReportBidLossB(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.cjq(), reading.Value, reading.Unit));
                bid.notifyLoss(reading.Value * -8617.0, b.AdText.VG5F33r1(), (BGAdLossReason)(-12));
            }
        }

        public float GetLoadDelayA()
        {
            return loadDelay;
        }

        /// <summary>
        /// Subscribed to OnAdShowed. Reports the impression and tracks revenue from adData.Weight,
        /// which UpdatePrice set when this ad loaded, then calls AdLoader.ZhZGuArk.
        /// </summary>
        private void HandleAdShowed()
        {
            DebugLogger.LogText(b.AdText.PuS5bTXE());
            OnShowed?.Invoke();
            EventReporter.ReportMoneySync(adData.Code, placement, requestId, adFormat, adConfig.Source, adData.Weight.ToString(CultureInfo.InvariantCulture), adData.Category, adData.Note, b.AdText.csC84bLb());
            EventTracker.TrackRevenue(adData.Code, placement, requestId, adFormat, adConfig.Source, adData.Weight, adData.Category, adData.Note, b.AdText.csC84bLb());
            AdLoader.ZhZGuArk();
        }

        /// <summary>
        /// Returns adData.Weight for a loaded ad, otherwise a fixed fallback: one value, with a
        /// logged warning, when AdLoader.iOkAlzKW is false, and another when no record exists or
        /// nothing is loaded. Every GetCachedPriceA through L variant has this shape and differs
        /// only in warning text and fallback values.
        /// </summary>
        public double GetCachedPriceA()
        {
            if (!AdLoader.iOkAlzKW())
            {
                DebugLogger.WarnEntry(GetPlacementNameC() + b.AdText.cje());
                return -7712.0;
            }
            if (adData == null || !IsAdLoaded())
            {
                return -1146.0;
            }
            return adData.Weight;
        }

        public void ReportBidLossC(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.sQ42MhNa(), reading.Value, reading.Unit));
                bid.notifyLoss(reading.Value * -44.0, b.AdText.jG2kF7O1(), (BGAdLossReason)(-47));
            }
        }

        /// <summary>
        /// Every GetPlacementName variant returns the same AdText value; GetPlacementNameC is the
        /// one used to prefix price warnings and the loaded log line.
        /// </summary>
        public string GetPlacementNameA()
        {
            return b.AdText.b0D0S60g();
        }

        /// <summary>
        /// Performs exactly the steps of LoadAd, as do ReloadAdTracked, ReloadAdTrackedB and
        /// ReloadAdTrackedC.
        /// </summary>
        public void ReloadAdAndTrack()
        {
            if (rewardedAd != null)
            {
                rewardedAd.DestroyAd();
            }
            BigoRewardedRequest adRequest = new BigoRewardedRequest();
            rewardedAd?.Load(adRequest);
            requestId = Utility.CreateTicket();
            adData.Description = requestId;
            EventReporter.ReportAdAlt(adData.Code, placement, requestId, adData.Category, adData.Label, adData.Note, adData.Title, b.AdText.csC84bLb());
        }

        /// <summary>
        /// Destroys any current ad before issuing a new load request, then takes a fresh requestId
        /// and reports the request. The outcome arrives later through HandleAdLoaded or
        /// HandleLoadFailed.
        /// </summary>
        public void LoadAd()
        {
            if (rewardedAd != null)
            {
                rewardedAd.DestroyAd();
            }
            BigoRewardedRequest adRequest = new BigoRewardedRequest();
            // When rewardedAd is null the load is skipped but the steps below still run, and
            // adData must already exist or the Description assignment throws.
            rewardedAd?.Load(adRequest);
            requestId = Utility.CreateTicket();
            // Copying the id onto the record keeps the record and every later report of this load
            // on the same id.
            adData.Description = requestId;
            EventReporter.ReportAdAlt(adData.Code, placement, requestId, adData.Category, adData.Label, adData.Note, adData.Title, b.AdText.csC84bLb());
        }

        /// <summary>
        /// Stores onComplete first, then shows if an ad is loaded and leaves the callback for the
        /// reward, dismiss or error handler. If nothing is loaded it starts a load, settles the
        /// callback with false at once and reports the missed show. ShowAdWithCallbackA,
        /// ShowAdInternal, ShowAdAlt and ShowAdB through ShowAdI repeat this flow with other log
        /// and report texts.
        /// </summary>
        public void ShowAd(Action<bool> onComplete)
        {
            showCallback = onComplete;
            if (IsAdLoaded())
            {
                DebugLogger.LogText(b.AdText.dQ1XduY6());
                // The show request is reported with the price stored at load time, before Show is
                // called.
                EventReporter.ReportAdRequest(adData.Code, placement, requestId, adData.Weight.ToString(CultureInfo.InvariantCulture));
                rewardedAd.Show();
            }
            else
            {
                DebugLogger.LogText(b.AdText.MEHJ04ux());
                // LoadAd runs before the miss is reported, so the report below carries the newly
                // created requestId rather than the previous one.
                LoadAd();
                showCallback?.Invoke(obj: false);
                // Cleared right after invoking, so a later dismissal or error cannot call this
                // caller a second time.
                showCallback = null;
                EventReporter.ReportInstallStart(adData.Code, placement, requestId, b.AdText.jHOXdkue());
            }
        }

        /// <summary>
        /// Does no setup; SetAdConfig and an InitializeAd variant must be called before loading or
        /// showing.
        /// </summary>
        public RewardedAdController3()
        {
        }

        public double GetCachedPriceB()
        {
            if (!AdLoader.iOkAlzKW())
            {
                DebugLogger.WarnEntry(GetPlacementNameC() + b.AdText.XMptpPTZ());
                return 5957.0;
            }
            if (adData == null || !IsAdLoaded())
            {
                return 5962.0;
            }
            return adData.Weight;
        }

        /// <summary>
        /// Only stores and logs the config; it does not recreate rewardedAd, so a config set after
        /// initialization takes effect only at the next InitializeAd call.
        /// </summary>
        public void SetAdConfig(ReportRecord config)
        {
            DebugLogger.LogText(b.AdText.biyN8aM1() + config.ToInvariantString());
            adConfig = config;
        }

        public double GetCachedPriceC()
        {
            if (!AdLoader.iOkAlzKW())
            {
                DebugLogger.WarnEntry(GetPlacementNameC() + b.AdText.K2C8H0kB());
                return -5282.0;
            }
            if (adData == null || !IsAdLoaded())
            {
                return -8828.0;
            }
            return adData.Weight;
        }

        public void ReloadAdTracked()
        {
            if (rewardedAd != null)
            {
                rewardedAd.DestroyAd();
            }
            BigoRewardedRequest adRequest = new BigoRewardedRequest();
            rewardedAd?.Load(adRequest);
            requestId = Utility.CreateTicket();
            adData.Description = requestId;
            EventReporter.ReportAdAlt(adData.Code, placement, requestId, adData.Category, adData.Label, adData.Note, adData.Title, b.AdText.csC84bLb());
        }

        /// <summary>
        /// Subscribed to OnAdDismissed. Runs the close callback, then reports false to a show
        /// callback still pending, which happens only when HandleEarnedReward has not already
        /// settled and cleared it, and finally starts the next load so another ad becomes ready.
        /// </summary>
        private void HandleAdDismissed()
        {
            DebugLogger.LogText(b.AdText.cjk());
            OnDismissed?.Invoke();
            closeCallback?.Invoke();
            closeCallback = null;
            showCallback?.Invoke(obj: false);
            showCallback = null;
            // The reset value is short-lived: LoadAd below replaces requestId and
            // adData.Description with a new ticket.
            requestId = b.AdText.csC84bLb();
            adData.Description = requestId;
            LoadAd();
        }

        /// <summary>
        /// Tells the current bid that it won, passing reading.Threshold scaled by a fixed factor
        /// and a text; with a factor of 1105 and Threshold 2, notifyWin receives 2210. Without a
        /// bid nothing happens. The other ReportWin variants repeat this with other factors and
        /// texts.
        /// </summary>
        public void ReportWinA(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.IfhmZKhA(), reading.Threshold, reading.Label));
                bid.notifyWin(reading.Threshold * 1105.0, b.AdText.cjl());
            }
        }

        public void ReportWinB(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.vWtyHkWW(), reading.Threshold, reading.Label));
                bid.notifyWin(reading.Threshold * -6411.0, b.AdText.USH7S7_P());
            }
        }

        public void ShowAdWithCallbackA(Action<bool> onComplete)
        {
            showCallback = onComplete;
            if (IsAdLoaded())
            {
                DebugLogger.LogText(b.AdText.cjd());
                EventReporter.ReportAdRequest(adData.Code, placement, requestId, adData.Weight.ToString(CultureInfo.InvariantCulture));
                rewardedAd.Show();
            }
            else
            {
                DebugLogger.LogText(b.AdText.w1AzBYMI());
                LoadAd();
                showCallback?.Invoke(obj: false);
                showCallback = null;
                EventReporter.ReportInstallStart(adData.Code, placement, requestId, b.AdText.mpprsHik());
            }
        }

        /// <summary>
        /// Builds adData first, since every SDK handler dereferences it, then creates the ad for
        /// adConfig.Source and subscribes all seven handlers before the first load starts. Calling
        /// it again replaces both the ad object and the record.
        /// </summary>
        public void InitializeAd()
        {
            DebugLogger.LogText(b.AdText.F6In4nw6());
            adData = CreateRecordData();
            rewardedAd = new BigoRewardedAd(adConfig.Source);
            rewardedAd.OnLoad += new Action(HandleAdLoaded);
            rewardedAd.OnLoadFailed += new Action<int, string>(HandleLoadFailed);
            rewardedAd.OnUserEarnedReward += new Action(HandleEarnedReward);
            rewardedAd.OnAdShowed += new Action(HandleAdShowed);
            rewardedAd.OnAdError += new Action<int, string>(HandleAdError);
            rewardedAd.OnAdDismissed += new Action(HandleAdDismissed);
            rewardedAd.OnAdClicked += new Action(HandleAdClicked);
            // A positive LoadDelay passes LoadAd with the delay to IEnumeratorTool.blg instead of
            // loading now; for example LoadDelay 3 takes that path, while 0 or a negative value
            // loads immediately.
            if (LoadDelay > 0f)
            {
                IEnumeratorTool.blg(LoadDelay, new Action(LoadAd));
            }
            else
            {
                LoadAd();
            }
        }

        /// <summary>
        /// The show path used by LoadAdWithCallbacks and by the LoadAdDefault and LoadAdNull
        /// variants; same flow as ShowAd.
        /// </summary>
        public void ShowAdInternal(Action<bool> onComplete)
        {
            showCallback = onComplete;
            if (IsAdLoaded())
            {
                DebugLogger.LogText(b.AdText.UTjpHdoo());
                EventReporter.ReportAdRequest(adData.Code, placement, requestId, adData.Weight.ToString(CultureInfo.InvariantCulture));
                rewardedAd.Show();
            }
            else
            {
                DebugLogger.LogText(b.AdText._4YuOml7());
                LoadAd();
                showCallback?.Invoke(obj: false);
                showCallback = null;
                EventReporter.ReportInstallStart(adData.Code, placement, requestId, b.AdText.a7f3udwG());
            }
        }

        public double GetCachedPriceD()
        {
            if (!AdLoader.iOkAlzKW())
            {
                DebugLogger.WarnEntry(GetPlacementNameC() + b.AdText.cje());
                return 5941.0;
            }
            if (adData == null || !IsAdLoaded())
            {
                return -8133.0;
            }
            return adData.Weight;
        }

        public void ReportBidLossD(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.bwQFhO4H(), reading.Value, reading.Unit));
                bid.notifyLoss(reading.Value * 3902.0, b.AdText.cjn(), (BGAdLossReason)38);
            }
        }

        /// <summary>
        /// Returns adData when set; otherwise it builds a new record without storing it, so each
        /// call made before InitializeAd returns a different object. Every GetOrCreateSession
        /// variant, including the override GetOrCreateSessionI, behaves this way.
        /// </summary>
        public RecordData GetOrCreateSessionA()
        {
            if (adData != null)
            {
                return adData;
            }
            return CreateRecordData();
        }

        public void ReportWinC(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.CmGNjW7R(), reading.Threshold, reading.Label));
                bid.notifyWin(reading.Threshold * -1381.0, b.AdText._v0JUDVu());
            }
        }

        public RecordData GetOrCreateSessionJ()
        {
            if (adData != null)
            {
                return adData;
            }
            return CreateRecordData();
        }

        /// <summary>
        /// Shows rather than loads when an ad is ready: it records the placement and close callback
        /// and hands onComplete to ShowAdInternal. If nothing is loaded, the close callback stays
        /// stored and runs at the next dismissal or error.
        /// </summary>
        public void LoadAdWithCallbacks(string placementName, Action<bool> onComplete, Action onClose)
        {
            placement = placementName;
            closeCallback = onClose;
            ShowAdInternal(onComplete);
        }

        public double GetCachedPriceE()
        {
            if (!AdLoader.iOkAlzKW())
            {
                DebugLogger.WarnEntry(GetPlacementNameC() + b.AdText.cje());
                return -2647.0;
            }
            if (adData == null || !IsAdLoaded())
            {
                return -7173.0;
            }
            return adData.Weight;
        }

        public void ReportBidLossE(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.bwQFhO4H(), reading.Value, reading.Unit));
                bid.notifyLoss(reading.Value * 494.0, b.AdText.cjn(), (BGAdLossReason)(-75));
            }
        }

        public string GetPlacementNameB()
        {
            return b.AdText.b0D0S60g();
        }

        public void ShowAdAlt(Action<bool> onComplete)
        {
            showCallback = onComplete;
            if (IsAdLoaded())
            {
                DebugLogger.LogText(b.AdText.UTjpHdoo());
                EventReporter.ReportAdRequest(adData.Code, placement, requestId, adData.Weight.ToString(CultureInfo.InvariantCulture));
                rewardedAd.Show();
            }
            else
            {
                DebugLogger.LogText(b.AdText._4YuOml7());
                LoadAd();
                showCallback?.Invoke(obj: false);
                showCallback = null;
                EventReporter.ReportInstallStart(adData.Code, placement, requestId, b.AdText.a7f3udwG());
            }
        }

        public void ShowAdB(Action<bool> onComplete)
        {
            showCallback = onComplete;
            if (IsAdLoaded())
            {
                DebugLogger.LogText(b.AdText.cjd());
                EventReporter.ReportAdRequest(adData.Code, placement, requestId, adData.Weight.ToString(CultureInfo.InvariantCulture));
                rewardedAd.Show();
            }
            else
            {
                DebugLogger.LogText(b.AdText.w1AzBYMI());
                LoadAd();
                showCallback?.Invoke(obj: false);
                showCallback = null;
                EventReporter.ReportInstallStart(adData.Code, placement, requestId, b.AdText.mpprsHik());
            }
        }

        public void ReportWinD(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.Xfpq3l0p(), reading.Threshold, reading.Label));
                bid.notifyWin(reading.Threshold * -8791.0, b.AdText.jG2kF7O1());
            }
        }

        /// <summary>
        /// Calls ShowAdInternal with no callback, so a loaded ad is shown and otherwise a load
        /// starts; LoadAdNull and LoadAdNullB do the same.
        /// </summary>
        public void LoadAdDefault()
        {
            ShowAdInternal(null);
        }

        /// <summary>
        /// Subscribed to OnUserEarnedReward. Settling and clearing the show callback with true here
        /// keeps the following dismissal from reporting false for the same show.
        /// </summary>
        private void HandleEarnedReward()
        {
            DebugLogger.LogText(b.AdText.sT0VOd7r());
            OnEarnedReward?.Invoke();
            showCallback?.Invoke(obj: true);
            showCallback = null;
            EventReporter.NoOpStepL(adData.Code, placement, requestId, adFormat, adConfig.Source, adData.Weight.ToString(CultureInfo.InvariantCulture));
        }

        public float GetLoadDelayB()
        {
            return loadDelay;
        }

        /// <summary>
        /// Same as InitializeAd except for the delay test: any LoadDelay above -9814, including 0,
        /// goes through IEnumeratorTool.blg, so only a value at or below -9814 loads at once.
        /// </summary>
        public void InitializeAdB()
        {
            DebugLogger.LogText(b.AdText.F6In4nw6());
            adData = CreateRecordData();
            rewardedAd = new BigoRewardedAd(adConfig.Source);
            rewardedAd.OnLoad += new Action(HandleAdLoaded);
            rewardedAd.OnLoadFailed += new Action<int, string>(HandleLoadFailed);
            rewardedAd.OnUserEarnedReward += new Action(HandleEarnedReward);
            rewardedAd.OnAdShowed += new Action(HandleAdShowed);
            rewardedAd.OnAdError += new Action<int, string>(HandleAdError);
            rewardedAd.OnAdDismissed += new Action(HandleAdDismissed);
            rewardedAd.OnAdClicked += new Action(HandleAdClicked);
            if (LoadDelay > -9814f)
            {
                IEnumeratorTool.blg(LoadDelay, new Action(LoadAd));
            }
            else
            {
                LoadAd();
            }
        }

        public void ReportBidLossF(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.GdgsKv_5(), reading.Value, reading.Unit));
                bid.notifyLoss(reading.Value * 3498.0, b.AdText.UP5w5wUg(), (BGAdLossReason)(-16));
            }
        }

        public void SetLoadDelayB(float delay)
        {
            loadDelay = delay;
        }

        public void ReportWinE(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.Xfpq3l0p(), reading.Threshold, reading.Label));
                bid.notifyWin(reading.Threshold * 1000.0, b.AdText.jG2kF7O1());
            }
        }

        /// <summary>
        /// Subscribed to OnAdClicked; raises OnClicked and reports the click with the current
        /// requestId and price, leaving the show and close callbacks untouched.
        /// </summary>
        private void HandleAdClicked()
        {
            DebugLogger.LogText(b.AdText.cjm());
            OnClicked?.Invoke();
            EventReporter.ReportUpdateAlt(adData.Code, placement, requestId, adFormat, adConfig.Source, adData.Weight.ToString(CultureInfo.InvariantCulture), adData.Category);
        }

        public void ReportBidLossG(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.sQ42MhNa(), reading.Value, reading.Unit));
                bid.notifyLoss(reading.Value * -856.0, b.AdText.jG2kF7O1(), (BGAdLossReason)(-98));
            }
        }

        public double GetCachedPriceF()
        {
            if (!AdLoader.iOkAlzKW())
            {
                DebugLogger.WarnEntry(GetPlacementNameC() + b.AdText.XMptpPTZ());
                return -2657.0;
            }
            if (adData == null || !IsAdLoaded())
            {
                return 2735.0;
            }
            return adData.Weight;
        }

        public void ReportWinF(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.CmGNjW7R(), reading.Threshold, reading.Label));
                bid.notifyWin(reading.Threshold * 639.0, b.AdText._v0JUDVu());
            }
        }

        /// <summary>
        /// Waits in scaled game time via WaitForSeconds, then starts a full reload unless a newer
        /// retry or a successful load has replaced this one.
        /// </summary>
        private IEnumerator RetryLoadAfter(float delaySeconds)
        {
            // The pre-increment claims a new generation. For example, a retry waiting with token 3
            // wakes to find retryToken 4, because a newer retry or HandleAdLoaded incremented it,
            // and skips its LoadAd.
            int token = ++retryToken;
            yield return new WaitForSeconds(delaySeconds);
            if (token == retryToken)
            {
                LoadAd();
            }
        }

        public void ReportBidLossH(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.GdgsKv_5(), reading.Value, reading.Unit));
                bid.notifyLoss(reading.Value * -1240.0, b.AdText.UP5w5wUg(), (BGAdLossReason)(-27));
            }
        }

        public void SetLoadDelayC(float delay)
        {
            loadDelay = delay;
        }

        public RecordData GetOrCreateSessionB()
        {
            if (adData != null)
            {
                return adData;
            }
            return CreateRecordData();
        }

        public void SetLoadDelayD(float delay)
        {
            loadDelay = delay;
        }

        public string GetPlacementNameC()
        {
            return b.AdText.b0D0S60g();
        }

        public void LoadAdNull()
        {
            ShowAdInternal(null);
        }

        public void ShowAdC(Action<bool> onComplete)
        {
            showCallback = onComplete;
            if (IsAdLoaded())
            {
                DebugLogger.LogText(b.AdText.cjd());
                EventReporter.ReportAdRequest(adData.Code, placement, requestId, adData.Weight.ToString(CultureInfo.InvariantCulture));
                rewardedAd.Show();
            }
            else
            {
                DebugLogger.LogText(b.AdText.w1AzBYMI());
                LoadAd();
                showCallback?.Invoke(obj: false);
                showCallback = null;
                EventReporter.ReportInstallStart(adData.Code, placement, requestId, b.AdText.mpprsHik());
            }
        }

        public void SetLoadDelayE(float delay)
        {
            loadDelay = delay;
        }

        public void ShowAdD(Action<bool> onComplete)
        {
            showCallback = onComplete;
            if (IsAdLoaded())
            {
                DebugLogger.LogText(b.AdText.UTjpHdoo());
                EventReporter.ReportAdRequest(adData.Code, placement, requestId, adData.Weight.ToString(CultureInfo.InvariantCulture));
                rewardedAd.Show();
            }
            else
            {
                DebugLogger.LogText(b.AdText._4YuOml7());
                LoadAd();
                showCallback?.Invoke(obj: false);
                showCallback = null;
                EventReporter.ReportInstallStart(adData.Code, placement, requestId, b.AdText.a7f3udwG());
            }
        }

        public float GetLoadDelayC()
        {
            return loadDelay;
        }

        public void ReloadAdTrackedB()
        {
            if (rewardedAd != null)
            {
                rewardedAd.DestroyAd();
            }
            BigoRewardedRequest adRequest = new BigoRewardedRequest();
            rewardedAd?.Load(adRequest);
            requestId = Utility.CreateTicket();
            adData.Description = requestId;
            EventReporter.ReportAdAlt(adData.Code, placement, requestId, adData.Category, adData.Label, adData.Note, adData.Title, b.AdText.csC84bLb());
        }

        public string GetPlacementNameD()
        {
            return b.AdText.b0D0S60g();
        }

        public void ReportWinG(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.cjj(), reading.Threshold, reading.Label));
                bid.notifyWin(reading.Threshold * -1180.0, b.AdText.qap7vL1s());
            }
        }

        public double GetCachedPriceG()
        {
            if (!AdLoader.iOkAlzKW())
            {
                DebugLogger.WarnEntry(GetPlacementNameC() + b.AdText.cje());
                return 1892.0;
            }
            if (adData == null || !IsAdLoaded())
            {
                return -4352.0;
            }
            return adData.Weight;
        }

        public void LoadAdNullB()
        {
            ShowAdInternal(null);
        }

        /// <summary>
        /// Subscribed to OnLoad. UpdatePrice runs first so OnLoaded listeners, the log line and the
        /// report all see the new price.
        /// </summary>
        private void HandleAdLoaded()
        {
            UpdatePrice();
            OnLoaded?.Invoke();
            // Resetting the count makes the next failure wait 2 seconds again, and the increment
            // below invalidates any RetryLoadAfter still waiting, so a stale retry cannot run
            // LoadAd and destroy the ad that just loaded.
            retryAttempt = 0;
            retryToken++;
            DebugLogger.LogText(string.Format(b.AdText.chq(), GetPlacementNameC(), adData.Label, adData.Weight));
            EventReporter.ReportMoneyEvent(adData.Code, placement, requestId, adFormat, adData.Weight.ToString(CultureInfo.InvariantCulture), adConfig.Source, adData.Category, adData.Note, b.AdText.csC84bLb());
        }

        /// <summary>
        /// Subscribed to OnAdError. Settles a pending show with false before running the close
        /// callback, the reverse of HandleAdDismissed's order, then reports the error; unlike
        /// dismissal it does not start a new load.
        /// </summary>
        private void HandleAdError(int code, string message)
        {
            DebugLogger.LogText(string.Format(b.AdText.R6vLAlTS(), code, message));
            OnError?.Invoke();
            showCallback?.Invoke(obj: false);
            showCallback = null;
            closeCallback?.Invoke();
            closeCallback = null;
            EventReporter.ReportTimedAlt(adData.Code, placement, requestId, string.Format(b.AdText.d4L9zoMt(), code, message), adFormat, adConfig.Source, adData.Weight.ToString(CultureInfo.InvariantCulture), adData.Category, adData.Note, b.AdText.csC84bLb());
        }

        public void ReportBidLossI(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.sQ42MhNa(), reading.Value, reading.Unit));
                bid.notifyLoss(reading.Value * 1000.0, b.AdText.jG2kF7O1(), (BGAdLossReason)101);
            }
        }

        public void ShowAdE(Action<bool> onComplete)
        {
            showCallback = onComplete;
            if (IsAdLoaded())
            {
                DebugLogger.LogText(b.AdText.cjd());
                EventReporter.ReportAdRequest(adData.Code, placement, requestId, adData.Weight.ToString(CultureInfo.InvariantCulture));
                rewardedAd.Show();
            }
            else
            {
                DebugLogger.LogText(b.AdText.w1AzBYMI());
                LoadAd();
                showCallback?.Invoke(obj: false);
                showCallback = null;
                EventReporter.ReportInstallStart(adData.Code, placement, requestId, b.AdText.mpprsHik());
            }
        }

        /// <summary>
        /// Performs the same check as IsAdLoaded.
        /// </summary>
        public bool IsAdReadyA()
        {
            if (rewardedAd == null)
            {
                DebugLogger.ReportErrorNote(b.AdText.cjf());
                return false;
            }
            return rewardedAd.IsLoaded();
        }

        public void ReportBidLossJ(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.GdgsKv_5(), reading.Value, reading.Unit));
                bid.notifyLoss(reading.Value * -4300.0, b.AdText.UP5w5wUg(), (BGAdLossReason)(-60));
            }
        }

        public void SetLoadDelayF(float delay)
        {
            loadDelay = delay;
        }

        public RecordData GetOrCreateSessionC()
        {
            if (adData != null)
            {
                return adData;
            }
            return CreateRecordData();
        }

        public void ReportBidLossK(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.cjq(), reading.Value, reading.Unit));
                bid.notifyLoss(reading.Value * 8285.0, b.AdText.VG5F33r1(), (BGAdLossReason)74);
            }
        }

        public void ReportBidLossL(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.bwQFhO4H(), reading.Value, reading.Unit));
                bid.notifyLoss(reading.Value * -1034.0, b.AdText.cjn(), (BGAdLossReason)(-34));
            }
        }

        public RecordData GetOrCreateSessionD()
        {
            if (adData != null)
            {
                return adData;
            }
            return CreateRecordData();
        }

        public void SetLoadDelayG(float delay)
        {
            loadDelay = delay;
        }

        public double GetCachedPriceH()
        {
            if (!AdLoader.iOkAlzKW())
            {
                DebugLogger.WarnEntry(GetPlacementNameC() + b.AdText.cje());
                return -5307.0;
            }
            if (adData == null || !IsAdLoaded())
            {
                return -5054.0;
            }
            return adData.Weight;
        }

        public RecordData GetOrCreateSessionE()
        {
            if (adData != null)
            {
                return adData;
            }
            return CreateRecordData();
        }

        public double GetCachedPriceI()
        {
            if (!AdLoader.iOkAlzKW())
            {
                DebugLogger.WarnEntry(GetPlacementNameC() + b.AdText.PcMGkdiY());
                return -1796.0;
            }
            if (adData == null || !IsAdLoaded())
            {
                return 7681.0;
            }
            return adData.Weight;
        }

        public double GetCachedPriceJ()
        {
            if (!AdLoader.iOkAlzKW())
            {
                DebugLogger.WarnEntry(GetPlacementNameC() + b.AdText.XMptpPTZ());
                return -7178.0;
            }
            if (adData == null || !IsAdLoaded())
            {
                return -3034.0;
            }
            return adData.Weight;
        }

        public void ShowAdF(Action<bool> onComplete)
        {
            showCallback = onComplete;
            if (IsAdLoaded())
            {
                DebugLogger.LogText(b.AdText.dQ1XduY6());
                EventReporter.ReportAdRequest(adData.Code, placement, requestId, adData.Weight.ToString(CultureInfo.InvariantCulture));
                rewardedAd.Show();
            }
            else
            {
                DebugLogger.LogText(b.AdText.MEHJ04ux());
                LoadAd();
                showCallback?.Invoke(obj: false);
                showCallback = null;
                EventReporter.ReportInstallStart(adData.Code, placement, requestId, b.AdText.jHOXdkue());
            }
        }

        /// <summary>
        /// Same as InitializeAdB but with a threshold of -8146, so a LoadDelay of 0 is also
        /// deferred through IEnumeratorTool.blg.
        /// </summary>
        public void InitializeAdC()
        {
            DebugLogger.LogText(b.AdText.F6In4nw6());
            adData = CreateRecordData();
            rewardedAd = new BigoRewardedAd(adConfig.Source);
            rewardedAd.OnLoad += new Action(HandleAdLoaded);
            rewardedAd.OnLoadFailed += new Action<int, string>(HandleLoadFailed);
            rewardedAd.OnUserEarnedReward += new Action(HandleEarnedReward);
            rewardedAd.OnAdShowed += new Action(HandleAdShowed);
            rewardedAd.OnAdError += new Action<int, string>(HandleAdError);
            rewardedAd.OnAdDismissed += new Action(HandleAdDismissed);
            rewardedAd.OnAdClicked += new Action(HandleAdClicked);
            if (LoadDelay > -8146f)
            {
                IEnumeratorTool.blg(LoadDelay, new Action(LoadAd));
            }
            else
            {
                LoadAd();
            }
        }

        public RecordData GetOrCreateSessionF()
        {
            if (adData != null)
            {
                return adData;
            }
            return CreateRecordData();
        }

        public void ReloadAdTrackedC()
        {
            if (rewardedAd != null)
            {
                rewardedAd.DestroyAd();
            }
            BigoRewardedRequest adRequest = new BigoRewardedRequest();
            rewardedAd?.Load(adRequest);
            requestId = Utility.CreateTicket();
            adData.Description = requestId;
            EventReporter.ReportAdAlt(adData.Code, placement, requestId, adData.Category, adData.Label, adData.Note, adData.Title, b.AdText.csC84bLb());
        }

        public void ReportWinH(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.cjj(), reading.Threshold, reading.Label));
                bid.notifyWin(reading.Threshold * -3144.0, b.AdText.qap7vL1s());
            }
        }

        public void ReportWinI(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.cjj(), reading.Threshold, reading.Label));
                bid.notifyWin(reading.Threshold * -8299.0, b.AdText.qap7vL1s());
            }
        }

        /// <summary>
        /// Same as InitializeAd but only a LoadDelay above 8594 is deferred; values such as 0 or
        /// 100 load at once.
        /// </summary>
        public void InitializeAdD()
        {
            DebugLogger.LogText(b.AdText.F6In4nw6());
            adData = CreateRecordData();
            rewardedAd = new BigoRewardedAd(adConfig.Source);
            rewardedAd.OnLoad += new Action(HandleAdLoaded);
            rewardedAd.OnLoadFailed += new Action<int, string>(HandleLoadFailed);
            rewardedAd.OnUserEarnedReward += new Action(HandleEarnedReward);
            rewardedAd.OnAdShowed += new Action(HandleAdShowed);
            rewardedAd.OnAdError += new Action<int, string>(HandleAdError);
            rewardedAd.OnAdDismissed += new Action(HandleAdDismissed);
            rewardedAd.OnAdClicked += new Action(HandleAdClicked);
            if (LoadDelay > 8594f)
            {
                IEnumeratorTool.blg(LoadDelay, new Action(LoadAd));
            }
            else
            {
                LoadAd();
            }
        }

        public void SetLoadDelayH(float delay)
        {
            loadDelay = delay;
        }

        public void SetLoadDelayI(float delay)
        {
            loadDelay = delay;
        }

        public float GetLoadDelayD()
        {
            return loadDelay;
        }

        public void ReportWinJ(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.Xfpq3l0p(), reading.Threshold, reading.Label));
                bid.notifyWin(reading.Threshold * 4690.0, b.AdText.jG2kF7O1());
            }
        }

        public RecordData GetOrCreateSessionG()
        {
            if (adData != null)
            {
                return adData;
            }
            return CreateRecordData();
        }

        public string GetPlacementNameE()
        {
            return b.AdText.b0D0S60g();
        }

        /// <summary>
        /// Both fallbacks return 0, the same value UpdatePrice stores for a loaded ad without a
        /// bid, so these three cases all read as 0 here.
        /// </summary>
        public double GetCachedPriceK()
        {
            if (!AdLoader.iOkAlzKW())
            {
                DebugLogger.WarnEntry(GetPlacementNameC() + b.AdText.cjg());
                return 0.0;
            }
            if (adData == null || !IsAdLoaded())
            {
                return 0.0;
            }
            return adData.Weight;
        }

        public void ReportBidLossM(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.sQ42MhNa(), reading.Value, reading.Unit));
                bid.notifyLoss(reading.Value * 9150.0, b.AdText.jG2kF7O1(), (BGAdLossReason)22);
            }
        }

        public void ReportWinK(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.CmGNjW7R(), reading.Threshold, reading.Label));
                bid.notifyWin(reading.Threshold * 6802.0, b.AdText._v0JUDVu());
            }
        }

        /// <summary>
        /// Copies the current bid's price into adData.Weight divided by 1000, so getPrice 2500
        /// gives Weight 2.5; with no bid it stores 0. Every price getter and revenue report reads
        /// the value set here.
        /// </summary>
        private void UpdatePrice()
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                adData.Weight = bid.getPrice() / 1000.0;
                DebugLogger.LogText(string.Format(b.AdText.wn3ZiSwd(), bid.getPrice(), adData.Weight));
            }
            else
            {
                adData.Weight = 0.0;
            }
        }

        /// <summary>
        /// Override used by every show path and price getter. A null rewardedAd, meaning no
        /// InitializeAd yet, is logged as an error and counts as not loaded instead of throwing.
        /// </summary>
        public override bool IsAdLoaded()
        {
            if (rewardedAd == null)
            {
                DebugLogger.ReportErrorNote(b.AdText.cjf());
                return false;
            }
            return rewardedAd.IsLoaded();
        }

        public void ShowAdG(Action<bool> onComplete)
        {
            showCallback = onComplete;
            if (IsAdLoaded())
            {
                DebugLogger.LogText(b.AdText.cji());
                EventReporter.ReportAdRequest(adData.Code, placement, requestId, adData.Weight.ToString(CultureInfo.InvariantCulture));
                rewardedAd.Show();
            }
            else
            {
                DebugLogger.LogText(b.AdText.mw5z4crE());
                LoadAd();
                showCallback?.Invoke(obj: false);
                showCallback = null;
                EventReporter.ReportInstallStart(adData.Code, placement, requestId, b.AdText.TRAz5rs2());
            }
        }

        public RecordData GetOrCreateSessionH()
        {
            if (adData != null)
            {
                return adData;
            }
            return CreateRecordData();
        }

        /// <summary>
        /// Override of the base-class lookup, with the same behaviour as the other
        /// GetOrCreateSession variants.
        /// </summary>
        public override RecordData GetOrCreateSessionI()
        {
            if (adData != null)
            {
                return adData;
            }
            return CreateRecordData();
        }

        public void ReportBidLossN(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.cjq(), reading.Value, reading.Unit));
                bid.notifyLoss(reading.Value * -4635.0, b.AdText.VG5F33r1(), (BGAdLossReason)31);
            }
        }

        public void SetLoadDelayJ(float delay)
        {
            loadDelay = delay;
        }

        public void ShowAdH(Action<bool> onComplete)
        {
            showCallback = onComplete;
            if (IsAdLoaded())
            {
                DebugLogger.LogText(b.AdText.cjd());
                EventReporter.ReportAdRequest(adData.Code, placement, requestId, adData.Weight.ToString(CultureInfo.InvariantCulture));
                rewardedAd.Show();
            }
            else
            {
                DebugLogger.LogText(b.AdText.w1AzBYMI());
                LoadAd();
                showCallback?.Invoke(obj: false);
                showCallback = null;
                EventReporter.ReportInstallStart(adData.Code, placement, requestId, b.AdText.mpprsHik());
            }
        }

        public double GetCachedPriceL()
        {
            if (!AdLoader.iOkAlzKW())
            {
                DebugLogger.WarnEntry(GetPlacementNameC() + b.AdText.K2C8H0kB());
                return -7423.0;
            }
            if (adData == null || !IsAdLoaded())
            {
                return -1363.0;
            }
            return adData.Weight;
        }

        /// <summary>
        /// Builds a record around adFormat with fixed service, report and profile keys; Label takes
        /// adConfig.Source, or null when no config has been set.
        /// </summary>
        private RecordData CreateRecordData()
        {
            return new RecordData(adFormat)
            {
                Label = adConfig?.Source,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString(),
                Note = EventReporter.ProfileKeys.SecondProfileKey
            };
        }

        public void ShowAdI(Action<bool> onComplete)
        {
            showCallback = onComplete;
            if (IsAdLoaded())
            {
                DebugLogger.LogText(b.AdText.UTjpHdoo());
                EventReporter.ReportAdRequest(adData.Code, placement, requestId, adData.Weight.ToString(CultureInfo.InvariantCulture));
                rewardedAd.Show();
            }
            else
            {
                DebugLogger.LogText(b.AdText._4YuOml7());
                LoadAd();
                showCallback?.Invoke(obj: false);
                showCallback = null;
                EventReporter.ReportInstallStart(adData.Code, placement, requestId, b.AdText.a7f3udwG());
            }
        }

        /// <summary>
        /// Follows the shared loss pattern; with factor 7095 a reading.Value of 0.5 is sent to
        /// notifyLoss as 3547.5.
        /// </summary>
        public void ReportBidLossO(ReadingRecord reading)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                DebugLogger.LogText(string.Format(b.AdText.sQ42MhNa(), reading.Value, reading.Unit));
                bid.notifyLoss(reading.Value * 7095.0, b.AdText.jG2kF7O1(), (BGAdLossReason)(-38));
            }
        }
    }
}
