/*
 * Wraps one Bigo rewarded ad slot, loading and showing the ad, reporting each step, and passing
 * the SDK's events on to public Action fields and per-show callbacks. ApplyConfig has to run
 * before Reset, which reads the slot id from the config, creates the ad and subscribes to its
 * seven events. ReloadAfterDelay then starts a load under a fresh request id. A single TextRecord
 * carries the price, slot and reporting keys that every handler sends with its event report.
 * SubscribeStatus either calls Show or fails the callback at once, and SetOptions and
 * RestoreOptions pass auction results back to the ad's bid.
 */
using System;
using System.Globalization;
using SdkStatus = AdSdk.zbRVEZ5n;

namespace AdSdk
{
    public class RewardedAdController : IConnectable, IClientBase
    {
        /// <summary>
        /// Raised from the matching SDK handlers, each through a null-conditional invoke, so unset
        /// fields are skipped.
        /// </summary>
        public Action Loaded, LoadFailed, Showed, ShowFailed, Dismissed, Clicked, Rewarded;
        static readonly string AdNetwork = LocalizedStrings.Messages.NetworkName();

        private global::BigoAds.Scripts.Api.BigoRewardedAd rewardedAd;
        private AdEventReport adConfig;
        /// <summary>
        /// Result callback for the current show: it is called at most once with true or false, then
        /// cleared.
        /// </summary>
        private Action<bool> showCallback;
        /// <summary>
        /// Called when the shown ad is dismissed or fails to show, then cleared.
        /// </summary>
        private Action closeCallback;
        private int retryCount;
        /// <summary>
        /// Shared state for all reports: it is created in Reset, priced on load and marked in
        /// progress while a load runs.
        /// </summary>
        private TextRecord record;
        private string placement;
        private string requestId;
        private float cooldown;

        public float Cooldown
        {
            get { return this.cooldown; }
            set { this.cooldown = value; }
        }

        /// <summary>
        /// Needs ApplyConfig first, because the constructor call dereferences adConfig and throws
        /// if it is null.
        /// </summary>
        public void Reset()
        {
            AdLogger.Log(this.GetLabel() + LocalizedStrings.Messages.InitializingLog());
            this.record = this.CreateRecord();
            rewardedAd = new global::BigoAds.Scripts.Api.BigoRewardedAd(this.adConfig.SlotId);
            rewardedAd.OnLoad += this.OnAdLoaded;
            rewardedAd.OnLoadFailed += this.OnAdLoadFailed;
            rewardedAd.OnUserEarnedReward += this.OnUserEarnedReward;
            rewardedAd.OnAdShowed += this.OnAdShowed;
            rewardedAd.OnAdError += this.OnAdError;
            rewardedAd.OnAdDismissed += this.OnAdDismissed;
            rewardedAd.OnAdClicked += this.OnAdClicked;
        }
        private void OnAdLoaded()
        {
            // IsEnabled marks a load in progress; both load outcomes clear it.
            this.record.IsEnabled = false;
            this.UpdatePrice();
            // Falls back to the configured value when no bid price came through. For example,
            // Ratio 2.5 gives Amount 0.0025.
            if (this.record.Amount <= 0)
            {
                this.record.Amount = this.record.Ratio / 1000d;
            }
            this.Loaded?.Invoke();
            // A successful load resets the retry count.
            this.retryCount = 0;
            AdLogger.Log(string.Format(LocalizedStrings.Messages.LoadedFormat(), this.GetLabel(), this.record.Suffix, this.record.Amount));
            EventReporter.ReportSessionEvent(this.record.Note, this.placement, this.requestId, AdNetwork, this.record.Amount.ToString(CultureInfo.InvariantCulture), this.adConfig.SlotId, this.record.Alias, this.record.Remark, this.record.Ratio.ToString(CultureInfo.InvariantCulture));
        }
        private void OnAdLoadFailed(int code, string message)
        {
            this.record.IsEnabled = false;
            AdLogger.Log(string.Format(LocalizedStrings.Messages.LoadFailedFormat(), this.GetLabel(), this.record.Suffix, code, message));
            this.LoadFailed?.Invoke();
            EventReporter.ReportScoreEvent(this.record.Note, this.placement, this.requestId, AdNetwork, this.record.Amount.ToString(CultureInfo.InvariantCulture), string.Format(LocalizedStrings.Messages.ErrorFormat(), code, message), this.adConfig.SlotId, this.record.Alias, this.record.Remark, this.record.Ratio.ToString(CultureInfo.InvariantCulture));
        }
        private void OnUserEarnedReward()
        {
            AdLogger.Log(this.GetLabel() + LocalizedStrings.Messages.RewardedLog());
            this.Rewarded?.Invoke();
            // The reward resolves the show with true and clears the callback, so the later
            // dismissal cannot also report false.
            this.showCallback?.Invoke(true);
            this.showCallback = null;
            EventReporter.ReportEmptyEventF(this.record.Note, this.placement, this.requestId, AdNetwork, this.adConfig.SlotId, this.record.Amount.ToString(CultureInfo.InvariantCulture));
        }
        private void OnAdShowed()
        {
            AdLogger.Log(this.GetLabel() + LocalizedStrings.Messages.ShowedLog());
            this.Showed?.Invoke();
            EventReporter.ReportRewardEvent(this.record.Note, this.placement, this.requestId, AdNetwork, this.adConfig.SlotId, this.record.Amount.ToString(CultureInfo.InvariantCulture), this.record.Alias, this.record.Remark, this.record.Ratio.ToString(CultureInfo.InvariantCulture));
            AnalyticsBridge.TrackPurchase(this.record.Note, this.placement, this.requestId, AdNetwork, this.adConfig.SlotId, this.record.Amount, this.record.Alias, this.record.Remark, this.record.Ratio.ToString(CultureInfo.InvariantCulture));
            SdkStatus.RecordImpression();
        }
        private void OnAdError(int code, string message)
        {
            AdLogger.Log(string.Format(LocalizedStrings.Messages.ShowErrorFormat(), this.GetLabel(), code, message));
            this.ShowFailed?.Invoke();
            // A show error ends the attempt, so the result callback gets false and the close
            // callback runs too.
            this.showCallback?.Invoke(false);
            this.showCallback = null;
            this.closeCallback?.Invoke();
            this.closeCallback = null;
            EventReporter.ReportSocialEvent(this.record.Note, this.placement, this.requestId, string.Format(LocalizedStrings.Messages.ErrorFormat(), code, message), AdNetwork, this.adConfig.SlotId, this.record.Amount.ToString(CultureInfo.InvariantCulture), this.record.Alias, this.record.Remark, this.record.Ratio.ToString(CultureInfo.InvariantCulture));
        }
        private void OnAdDismissed()
        {
            AdLogger.Log(this.GetLabel() + LocalizedStrings.Messages.DismissedLog());
            this.Dismissed?.Invoke();
            this.closeCallback?.Invoke();
            this.closeCallback = null;
            // Reached only if no reward cleared the callback first, so a dismissal without a
            // reward reports false.
            this.showCallback?.Invoke(false);
            this.showCallback = null;
            // Dismissal ends the request: the id and the record's code both go back to the empty
            // request id.
            this.requestId = LocalizedStrings.Messages.EmptyRequestId();
            this.record.Code = this.requestId;
        }
        private void OnAdClicked()
        {
            AdLogger.Log(this.GetLabel() + LocalizedStrings.Messages.ClickedLog());
            this.Clicked?.Invoke();
            EventReporter.ReportCheckoutEvent(this.record.Note, this.placement, this.requestId, AdNetwork, this.adConfig.SlotId, this.record.Amount.ToString(CultureInfo.InvariantCulture), this.record.Alias);
        }
        /// <summary>
        /// Only acts when the ad holds a bid; otherwise the call does nothing.
        /// </summary>
        public void RestoreOptions(ReadingRecord reading)
        {
            var bid = this.rewardedAd.GetBid();
            if (bid != null)
            {
                AdLogger.Log(string.Format(LocalizedStrings.Messages.BidLossFormat(), this.GetLabel(), reading.Amount, reading.Currency));
                // Scales the reading by 1000 before reporting, the inverse of UpdatePrice. For
                // example, 0.004 becomes 4.
                bid.notifyLoss(reading.Amount * 1000, LocalizedStrings.Messages.SecondBidder(), global::BigoAds.Scripts.Api.Constant.BGAdLossReason.LowerThanHighestPrice);
            }
        }
        public void SetOptions(ReadingRecord reading)
        {
            var bid = this.rewardedAd.GetBid();
            if (bid != null)
            {
                AdLogger.Log(string.Format(LocalizedStrings.Messages.BidWinFormat(), this.GetLabel(), reading.Rate, reading.Note));
                // Same times-1000 scaling as the loss notice, applied to the winning rate.
                bid.notifyWin(reading.Rate * 1000, LocalizedStrings.Messages.SecondBidder());
            }
        }
        public string GetLabel()
        {
            return LocalizedStrings.Messages.RewardedLabel();
        }
        /// <summary>
        /// Returns a fresh record when Reset has not run, but does not store it.
        /// </summary>
        public TextRecord Snapshot()
        {
            if (this.record != null) return this.record;
            return this.CreateRecord();
        }
        private TextRecord CreateRecord()
        {
            return new TextRecord(AdNetwork)
            {
                Suffix = this.adConfig?.SlotId,
                Alias = EventReporter.CategoryKeys.ThirdCategory.ToString(),
                Note = EventReporter.EventKeys.PrimaryKey.ToString(),
                Remark = EventReporter.SessionKeys.SessionIdKey,
                Ratio = this.adConfig?.EventDuration ?? 0f
            };
        }
        public void ReloadAfterDelay()
        {
            if (this.rewardedAd != null)
            {
                // Destroys any previous ad before loading again on the same object.
                this.rewardedAd.DestroyAd();
            }
            var req = new global::BigoAds.Scripts.Api.BigoRewardedRequest();
            this.rewardedAd?.Load(req);
            // Each load gets a new id, which is copied into record.Code so that later reports
            // match this request.
            this.requestId = RequestIdGenerator.NewId();
            this.record.Code = this.requestId;
            this.record.IsEnabled = true;
            EventReporter.ReportTutorialEvent(this.record.Note, this.placement, this.requestId, this.record.Alias, this.record.Suffix, this.record.Remark, this.record.Prefix, this.record.Ratio.ToString(CultureInfo.InvariantCulture));
            AdLogger.Log(string.Format(LocalizedStrings.Messages.LoadRequestFormat(), this.GetLabel(), this.requestId, this.record.Suffix, this.adConfig.EventDuration));
        }
        public void ApplyConfig(AdEventReport config)
        {
            AdLogger.Log(this.GetLabel() + LocalizedStrings.Messages.ConfigLog() + config.FormatReport());
            this.adConfig = config;
        }
        private void UpdatePrice()
        {
            var bid = this.rewardedAd.GetBid();
            if (bid != null)
            {
                // Converts the bid price by dividing by 1000. For example, a price of 2000 gives
                // an Amount of 2.
                this.record.Amount = bid.getPrice() / 1000;
                AdLogger.Log(string.Format(LocalizedStrings.Messages.BidPriceFormat(), this.GetLabel(), bid.getPrice(), this.record.Amount));
            } else
            {
                // A zero amount makes OnAdLoaded use the Ratio-based fallback.
                this.record.Amount = 0;
                AdLogger.Log(string.Format(LocalizedStrings.Messages.NoBidFormat(), this.GetLabel(), this.record.Amount));
            }
        }
        public void SubscribeStatus(Action<bool> onFinished)
        {
            // Stored before the readiness check, so the not-ready branch can resolve it with false
            // right away.
            this.showCallback = onFinished;
            if (IsReady())
            {
                AdLogger.Log(this.GetLabel() + LocalizedStrings.Messages.ShowingLog());
                EventReporter.ReportTimingEvent(this.record.Note, this.placement, this.requestId, this.record.Amount.ToString(CultureInfo.InvariantCulture));
                this.rewardedAd.Show();
            }
            else
            {
                AdLogger.Log(this.GetLabel() + LocalizedStrings.Messages.NotReadyLog());
                this.showCallback?.Invoke(false);
                this.showCallback = null;
                // The record may still be null here if Reset has not run, hence the
                // null-conditional read.
                EventReporter.ReportShortEvent(this.record?.Note, this.placement, this.requestId, LocalizedStrings.Messages.NotReadyReason());
            }
        }
        public void ConnectWithCallbacks(string placementName, Action<bool> onFinished, Action onClosed)
        {
            // The placement is kept and sent with every later report until the next connect.
            this.placement = placementName;
            this.closeCallback = onClosed;
            this.SubscribeStatus(onFinished);
        }
        public void Open()
        {
            // Shows without a result callback, so only the Action fields and any stored close
            // callback fire.
            this.SubscribeStatus(null);
        }
        public bool IsReady()
        {
            // Reports not ready, and logs an error, when Reset has not created the ad.
            if (this.rewardedAd == null)
            {
                AdLogger.LogError(LocalizedStrings.Messages.AdNotCreated());
                return false;
            }

            return this.rewardedAd.IsLoaded();
        }
        /// <summary>
        /// Returns the loaded price only when the SDK is initialized, a record exists and the ad is
        /// loaded; in every other case it returns 0.
        /// </summary>
        public double ComputeRatio()
        {
            if (!SdkStatus.IsInitialized())
            {
                AdLogger.LogWarning(this.GetLabel() + LocalizedStrings.Messages.NotInitializedLog());
                return 0;
            }
            if (this.record != null && IsReady())
            {
                return this.record.Amount;
            }
            return 0;
        }
    }
}
