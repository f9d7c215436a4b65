/*
 * Wraps a Bigo rewarded ad behind load, show and bid-notification calls, and turns each SDK event
 * into public Action hooks, one-shot caller callbacks, logging and event reports. ApplyConfig must
 * run before Reset, which builds the ad record and ad object from the config, subscribes the seven
 * handlers and starts the first load, either at once or after ReloadDelay. Show requests go
 * through SubscribeStatus, which either shows a ready ad or starts a load and answers false.
 * Failed loads retry with capped exponential backoff guarded by a token counter, and a dismissal
 * starts the next load. The shared adInfo record supplies the request id and price used by every
 * report.
 */
using System;
using System.Collections;

using UnityEngine;

using BigoAds.Scripts.Api;
using BigoAds.Scripts.Api.Constant;

namespace AdSdk
{
    public class RewardedAdController2 : IConnectable, IClientBase
    {
        /// <summary>
        /// Public hooks, each raised by the matching handler after logging and with no arguments;
        /// they fire on every event, unlike the one-shot callbacks below.
        /// </summary>
        public System.Action OnLoaded;
        public System.Action OnLoadError;
        public System.Action OnShown;
        public System.Action OnShowError;
        public System.Action OnDismissed;
        public System.Action OnClicked;
        public System.Action OnRewarded;

        private BigoRewardedAd rewardedAd;
        private AdEventReport adSettings;
        /// <summary>
        /// One-shot: every path that invokes it sets it to null right after, so a show request gets
        /// one result; a rewarded show reports true and the later dismissal finds it already
        /// cleared.
        /// </summary>
        private System.Action<bool> showCallback;
        private System.Action closeCallback;
        /// <summary>
        /// Consecutive load failures, used as the backoff exponent; HandleLoaded sets it back to 0.
        /// </summary>
        private int retryAttempt;
        /// <summary>
        /// Bumped by each scheduled retry and by each successful load, so a waiting retry can tell
        /// it has been replaced.
        /// </summary>
        private int retryToken;
        /// <summary>
        /// Created by Reset; holds the request id, price and labels reused in every report.
        /// </summary>
        private TextRecord adInfo;
        private string placement;
        private string requestId;
        /// <summary>
        /// Read only by Reset, to delay the first load.
        /// </summary>
        private float reloadDelay;

        private static readonly string NetworkName = LocalizedStrings.Messages.UVhx2b8G();

        public float ReloadDelay
        {
            get
            {
                return reloadDelay;
            }
            set
            {
                reloadDelay = value;
            }
        }

        /// <summary>
        /// Waits, then reloads unless a newer retry or a successful load has replaced this one.
        /// </summary>
        private IEnumerator ReloadAfterDelay(float delaySeconds)
        {
            // Example: a failure schedules a retry holding token 3; if a load succeeds or another
            // failure schedules a newer retry before the wait ends, retryToken becomes 4 and this
            // one skips the reload.
            int token = ++retryToken;
            yield return new WaitForSeconds(delaySeconds);
            if (token == retryToken)
            {
                LoadRewardedAd();
            }
        }

        private void HandleLoaded()
        {
            // Price is refreshed first so OnLoaded listeners and the load report see the new bid.
            UpdatePrice();
            OnLoaded?.Invoke();
            retryAttempt = 0;
            // Cancels any retry still waiting, since a loaded ad needs no reload.
            retryToken++;
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.Reje9LHD(), GetLabel(), adInfo.Suffix, adInfo.Amount));
            EventReporter.ReportSessionEvent(adInfo.Note, placement, requestId, NetworkName, adInfo.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture), adSettings.wFapg97f, adInfo.Alias, adInfo.Remark, LocalizedStrings.Messages.WeAIugnm());
        }

        private void HandleRewardEarned()
        {
            AdLogger.cfq(LocalizedStrings.Messages.v1KaFMkM());
            OnRewarded?.Invoke();
            // Reports success to the caller; clearing it stops HandleAdDismissed from also
            // reporting false for the same show.
            showCallback?.Invoke(true);
            showCallback = null;
            EventReporter.ReportEmptyEventF(adInfo.Note, placement, requestId, NetworkName, adSettings.wFapg97f, adInfo.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public void LoadRewardedAd()
        {
            if (rewardedAd != null)
            {
                rewardedAd.DestroyAd();
            }

            BigoRewardedRequest request = new BigoRewardedRequest();
            rewardedAd?.Load(request);
            // A new id is made per load and copied into adInfo.Code so all reports of this load
            // cycle share it.
            requestId = RequestIdGenerator.YL1oXElz();
            adInfo.Code = requestId;
            EventReporter.ReportTutorialEvent(adInfo.Note, placement, requestId, adInfo.Alias, adInfo.Suffix, adInfo.Remark, adInfo.Prefix, LocalizedStrings.Messages.WeAIugnm());
        }

        private void HandleAdError(int code, string message)
        {
            // Show error: the caller gets false and the close callback, both cleared; unlike
            // dismissal, no reload starts here.
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.R2kIWI4u(), code, message));
            OnShowError?.Invoke();
            showCallback?.Invoke(false);
            showCallback = null;
            closeCallback?.Invoke();
            closeCallback = null;
            EventReporter.ReportSocialEvent(adInfo.Note, placement, requestId, string.Format(LocalizedStrings.Messages.T4KAKwJ9(), code, message), NetworkName, adSettings.wFapg97f, adInfo.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture), adInfo.Alias, adInfo.Remark, LocalizedStrings.Messages.WeAIugnm());
        }

        private void HandleAdDismissed()
        {
            AdLogger.cfq(LocalizedStrings.Messages.OA3ntE6b());
            OnDismissed?.Invoke();
            // Close callback runs before the result, and the result is false only if no reward
            // already cleared it.
            closeCallback?.Invoke();
            closeCallback = null;
            showCallback?.Invoke(false);
            showCallback = null;
            requestId = LocalizedStrings.Messages.WeAIugnm();
            adInfo.Code = requestId;
            // Starts loading the next ad straight away so one is ready for the following show.
            LoadRewardedAd();
        }

        private void HandleAdClicked()
        {
            AdLogger.cfq(LocalizedStrings.Messages.goxAjT0y());
            OnClicked?.Invoke();
            EventReporter.ReportCheckoutEvent(adInfo.Note, placement, requestId, NetworkName, adSettings.wFapg97f, adInfo.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture), adInfo.Alias);
        }

        private void HandleAdShown()
        {
            AdLogger.cfq(LocalizedStrings.Messages.vX5vNI7v());
            OnShown?.Invoke();
            EventReporter.ReportRewardEvent(adInfo.Note, placement, requestId, NetworkName, adSettings.wFapg97f, adInfo.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture), adInfo.Alias, adInfo.Remark, LocalizedStrings.Messages.WeAIugnm());
            AnalyticsBridge.TrackPurchase(adInfo.Note, placement, requestId, NetworkName, adSettings.wFapg97f, adInfo.Amount, adInfo.Alias, adInfo.Remark, LocalizedStrings.Messages.WeAIugnm());
            zbRVEZ5n.g35_fT6B();
        }

        private void HandleLoadFailed(int code, string message)
        {
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.cCPCMgng(), adInfo.Suffix, code, message));
            OnLoadError?.Invoke();
            retryAttempt++;
            // Delay is 2 to the power min(6, attempts): first failure waits 2 seconds, second 4,
            // and the sixth and later wait 64.
            double delay = System.Math.Pow(2, System.Math.Min(6, retryAttempt));
            IEnumeratorTool.zmOcItgk(ReloadAfterDelay((float) delay));
            EventReporter.ReportScoreEvent(adInfo.Note, placement, requestId, NetworkName, adInfo.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture), string.Format(LocalizedStrings.Messages.T4KAKwJ9(), code, message), adSettings.wFapg97f, adInfo.Alias, adInfo.Remark, LocalizedStrings.Messages.WeAIugnm());
        }

        private void UpdatePrice()
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                // Bid price is scaled down by 1000, so 2500 becomes 2.5; SetOptions and
                // RestoreOptions scale back up by the same factor.
                adInfo.Amount = bid.getPrice() / 1000d;
                AdLogger.cfq(string.Format(LocalizedStrings.Messages.vXwDXW6U(), bid.getPrice(), adInfo.Amount));
            }
            else
            {
                // No bid means price 0, so an earlier load's price does not linger.
                adInfo.Amount = 0d;
            }
        }

        /// <summary>
        /// Returns the stored price only when the static check passes and the ad is loaded; 0 in
        /// every other case, including before Reset.
        /// </summary>
        public double ComputeRatio()
        {
            if (!zbRVEZ5n.DG1VY4b8())
            {
                AdLogger.huYmzeAm(GetLabel() + LocalizedStrings.Messages.g6rav_Ev());
                return 0d;
            }

            if (adInfo != null && IsReady())
            {
                return adInfo.Amount;
            }

            return 0d;
        }

        /// <summary>
        /// Never returns null: before Reset it hands back a fresh record that is not stored.
        /// </summary>
        public TextRecord Snapshot()
        {
            if (adInfo != null)
            {
                return adInfo;
            }
            return CreateAdInfo();
        }

        /// <summary>
        /// Suffix uses a null check, so this works before ApplyConfig, though Reset itself needs
        /// the config.
        /// </summary>
        private TextRecord CreateAdInfo()
        {
            return new TextRecord(NetworkName)
            {
                Suffix = adSettings?.wFapg97f,
                Alias = EventReporter.CategoryKeys.ThirdCategory.ToString(),
                Note = EventReporter.EventKeys.PrimaryKey.ToString(),
                Remark = EventReporter.SessionKeys.SessionStateKey
            };
        }

        public void Reset()
        {
            AdLogger.cfq(LocalizedStrings.Messages.kNGz78Ki());
            adInfo = CreateAdInfo();
            rewardedAd = new BigoRewardedAd(adSettings.wFapg97f);
            rewardedAd.OnLoad += HandleLoaded;
            rewardedAd.OnLoadFailed += HandleLoadFailed;
            rewardedAd.OnUserEarnedReward += HandleRewardEarned;
            rewardedAd.OnAdShowed += HandleAdShown;
            rewardedAd.OnAdError += HandleAdError;
            rewardedAd.OnAdDismissed += HandleAdDismissed;
            rewardedAd.OnAdClicked += HandleAdClicked;
            // A positive delay defers the first load through the helper; zero or negative loads at
            // once.
            if (ReloadDelay > 0f)
            {
                IEnumeratorTool.U50NfeWV(ReloadDelay, LoadRewardedAd);
                return;
            }
            LoadRewardedAd();
        }

        public void ApplyConfig(AdEventReport config)
        {
            AdLogger.cfq(LocalizedStrings.Messages.Al0ckvfd() + config.FormatReport());
            adSettings = config;
        }

        public string GetLabel()
        {
            return LocalizedStrings.Messages.ctp();
        }

        /// <summary>
        /// False before Reset has created the ad object.
        /// </summary>
        public bool IsReady()
        {
            if (rewardedAd == null)
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.eBxUJz8C());
                return false;
            }
            return rewardedAd.IsLoaded();
        }

        /// <summary>
        /// Reports a win with record.Rate times 1000, e.g. 2.5 becomes 2500; does nothing without a
        /// bid, and needs Reset to have run.
        /// </summary>
        public void SetOptions(ReadingRecord record)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                AdLogger.cfq(string.Format(LocalizedStrings.Messages.WwNxbzPs(), record.Rate, record.Note));
                bid.notifyWin(record.Rate * 1000d, LocalizedStrings.Messages.Tn2KgSdq());
            }
        }

        /// <summary>
        /// Reports a loss at record.Amount times 1000, with reason lower than highest price; also
        /// skipped without a bid.
        /// </summary>
        public void RestoreOptions(ReadingRecord record)
        {
            BigoRewardedAd.BigoAdBid bid = rewardedAd.GetBid();
            if (bid != null)
            {
                AdLogger.cfq(string.Format(LocalizedStrings.Messages.eBRfuXc7(), record.Amount, record.Currency));
                bid.notifyLoss(record.Amount * 1000d, LocalizedStrings.Messages.Tn2KgSdq(), BGAdLossReason.LowerThanHighestPrice);
            }
        }

        /// <summary>
        /// Shows with no result callback, keeping any placement and close callback set by an
        /// earlier ConnectWithCallbacks.
        /// </summary>
        public void Open()
        {
            SubscribeStatus(null);
        }

        /// <summary>
        /// Placement and close callback are stored before showing so the reports and handlers of
        /// this show use them.
        /// </summary>
        public void ConnectWithCallbacks(string placementName, System.Action<bool> onResult, System.Action onClosed)
        {
            placement = placementName;
            closeCallback = onClosed;
            SubscribeStatus(onResult);
        }

        public void SubscribeStatus(System.Action<bool> onResult)
        {
            // Replaces any earlier callback that has not yet reported, which is then never
            // invoked.
            showCallback = onResult;
            if (IsReady())
            {
                AdLogger.cfq(LocalizedStrings.Messages.DvLVzMdB());
                EventReporter.ReportTimingEvent(adInfo.Note, placement, requestId, adInfo.Amount.ToString(System.Globalization.CultureInfo.InvariantCulture));
                // The result arrives later through HandleRewardEarned, HandleAdDismissed or
                // HandleAdError.
                rewardedAd.Show();
                return;
            }
            AdLogger.cfq(LocalizedStrings.Messages.hzmQ3_Mj());
            // Not ready: a load starts and the caller gets false at once, with the callback
            // cleared so no later event reports again.
            LoadRewardedAd();
            showCallback?.Invoke(false);
            showCallback = null;
            EventReporter.ReportShortEvent(adInfo.Note, placement, requestId, LocalizedStrings.Messages.YCLuO65p());
        }
    }
}
