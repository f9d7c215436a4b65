/*
 * Wraps a KwaiVideoAd rewarded video for the shared ad controller base. It loads ads at a bid
 * floor, shows them, reports win and loss prices, and passes the ad SDK's listener callbacks on to
 * public Action events and to EventReporter and EventTracker. Calls must come in order:
 * SetUserProfile before InitializeAd, SetFloorFactor or CreateAdInfo, since they read userProfile,
 * and InitializeAd before ReloadAd or ShowRewardAd, since those use rewardedAd and adInfo. The
 * calls share adInfo, whose Weight holds the current price, along with placement, requestId,
 * bidFloor and the one-shot show and close callbacks. After a close the controller may reprice and
 * reload itself, and after a load failure it retries with growing delays.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Telemetry
{
    public class RewardedAdController : AdControllerBase, IRewardedAdHandler, IKwaiAdListener
    {
        public override RecordData GetOrCreateSessionI() => GetAdSession();
        public override bool IsAdLoaded() => IsAdAvailable();
        /// <summary>
        /// ShowAd goes through LoadAd, which only records the placement and close callback and then
        /// tries to show at once; no load request is started here.
        /// </summary>
        public override void ShowAd(string placement, Action<bool> onReward, Action onClosed) => LoadAd(placement, onReward, onClosed);

        public Action Initialized;
        public Action Retried;
        public Action Completed;
        public Action Failed;
        public Action Closed;
        public Action Clicked;
        public Action Rewarded;
        /// <summary>
        /// Receives adInfo.Label and the current floorFactor, and is raised from OnLoaded only when
        /// the reported price parses.
        /// </summary>
        public Action<string, double> PriceChanged;
        private KwaiVideoAd rewardedAd;
        private ReportRecord userProfile;
        private Action<bool> showCallback;
        private Action closeCallback;
        private int retryAttempt;
        private RecordData adInfo;
        private string placement;
        private string requestId;
        private double floorFactor;
        private static string NetworkName = b.AdText.HmdPS3a6();
        /// <summary>
        /// Used as the floor until SetFloorFactor replaces it.
        /// </summary>
        private double bidFloor = 0.01;
        private bool initialized;

        public void ShowAdRequested()
        {
            // A null callback means the caller gets no reward result, though a pending close
            // callback still fires if no ad is ready.
            ShowRewardAd(null);
        }

        public double GetBidPrice()
        {
            if (!NetUtil.RV5WqKyM())
            {
                DebugLogger.WarnEntry(GetLogPrefix() + b.AdText.cjg());
                return 0.0;
            }

            // Weight is the reported price divided by 1000 in OnLoaded, and ReloadAd resets it to
            // 0, so this returns 0 while a request is pending.
            if (adInfo != null) return adInfo.Weight;

            return 0.0;
        }

        public RecordData GetAdSession()
        {
            // Before InitializeAd, adInfo is null, so each call builds a fresh RecordData that is
            // not stored.
            if (adInfo != null) return adInfo;

            return CreateAdInfo();
        }

        public void ReportLoss(ReadingRecord record)
        {
            DebugLogger.LogText(GetLogPrefix() + b.AdText.DrcaVU1G());
            // Scales the value back up by 1000, so Value 0.0025 is sent as "2.5". Invariant
            // culture keeps the decimal point a dot on any device locale.
            rewardedAd.NotifyLoss((record.Value * 1000.0).ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public void ReportWinLarge(ReadingRecord record)
        {
            DebugLogger.LogText(GetLogPrefix() + b.AdText.cqk());
            // Uses Threshold rather than Value for the win price, with the same times-1000
            // scaling.
            rewardedAd.NotifyWin((record.Threshold * 1000.0).ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public void LoadAd(string placementName, Action<bool> onResult, Action onClosed)
        {
            placement = placementName;
            closeCallback = onClosed;

            ShowRewardAd(onResult);
        }

        private IEnumerator ReloadAfterDelay(float delay)
        {
            yield return new WaitForSeconds(delay);

            DebugLogger.LogText(GetLogPrefix() + b.AdText.YnXpb6kU());
            ReloadAd();
        }

        public void ReloadAd()
        {
            // Zeroed before the request, so the price reads 0 until OnLoaded sets a new one.
            adInfo.Weight = 0.0;
            rewardedAd.Load(bidFloor.ToString(System.Globalization.CultureInfo.InvariantCulture));

            // Each request gets a new ticket, stored in Description and carried by every event
            // until the next reload.
            requestId = Utility.CreateTicket();
            adInfo.Description = requestId;

            EventReporter.ReportAdAlt(adInfo.Code, placement, requestId, adInfo.Category, adInfo.Label, adInfo.Note, adInfo.Title, bidFloor.ToString(System.Globalization.CultureInfo.InvariantCulture));

            DebugLogger.LogText(string.Format(b.AdText.mCx1pfDk(), GetLogPrefix(), bidFloor, floorFactor, userProfile.Amount, adInfo.Label));
        }

        public float Volume { get => volume; set => volume = value; }
        private float volume;

        public void OnReward()
        {
            DebugLogger.LogText(GetLogPrefix() + b.AdText.o2fIph53());

            Rewarded?.Invoke();

            // Cleared after the call so true is delivered only once per show.
            showCallback?.Invoke(true);
            showCallback = null;

            EventReporter.NoOpStepL(adInfo.Code, placement, requestId, NetworkName, userProfile.Source, adInfo.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public void UpdateUserProfile(ReportRecord profile) => SetUserProfile(profile);

        public RecordData GetStoredSession() => GetAdSession();

        public void G8ahalW2(double factor) => SetFloorFactor(factor);

        public void SetUserProfile(ReportRecord profile)
        {
            DebugLogger.LogText(GetLogPrefix() + b.AdText.ckg() + profile.ToInvariantString());
            userProfile = profile;
        }

        public string GetVersionText()
        {
            return b.AdText.b5jKJBfM();
        }

        public void SetFloorFactor(double factor)
        {
            floorFactor = factor;
            // With Amount 0.5 and factor 1.2 the floor becomes 0.6. This throws if SetUserProfile
            // has not run, and it only takes effect at the next ReloadAd.
            bidFloor = userProfile.Amount * floorFactor;
        }

        private RecordData CreateAdInfo()
        {
            // Price is a snapshot of userProfile.Amount taken at creation, so a later
            // SetUserProfile does not change it.
            return new RecordData(NetworkName)
            {
                Label = userProfile.Source,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString(),
                Note = EventReporter.ProfileKeys.FirstProfileKey,
                Price = userProfile.Amount
            };
        }

        public string GetLogPrefix() { return b.AdText.kmOSuTTZ(); }

        public bool IsAdAvailable()
        {
            DebugLogger.LogText(string.Format(b.AdText.LpkKqtYP(), GetLogPrefix(), rewardedAd != null && rewardedAd.IsReady()));

            // Returns false before InitializeAd because rewardedAd is still null.
            return rewardedAd != null && rewardedAd.IsReady();
        }

        public void ShowRewardAd(Action<bool> callback)
        {
            // Overwrites any earlier pending callback without invoking it.
            showCallback = callback;

            if (IsAdAvailable())
            {
                DebugLogger.LogText(GetLogPrefix() + b.AdText.nEr_DjSz());

                rewardedAd.Show();
            }
            else
            {
                // When no ad is ready, both callbacks fire at once and are cleared, so OnReward or
                // OnClosed cannot fire them a second time.
                showCallback?.Invoke(false);
                showCallback = null;
                closeCallback?.Invoke();
                closeCallback = null;

                EventReporter.ReportInstallStart(adInfo.Code, placement, requestId, b.AdText.a7f3udwG());
            }
        }

        public void OnLoaded(string unitId, string price)
        {
            if (Double.TryParse(price, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var result))
            {
                // A price string of "1500" gives a Weight of 1.5. If parsing fails, Weight keeps
                // its earlier value, which is 0 after ReloadAd.
                adInfo.Weight = result / 1000.0;
                PriceChanged?.Invoke(adInfo.Label, floorFactor);
            }
            else
            {
                DebugLogger.LogText(b.AdText.coj());
            }

            // Initialized and the retry reset run even when the price did not parse.
            Initialized?.Invoke();

            // Reset so that the next failure waits 15 seconds again.
            retryAttempt = 0;
            DebugLogger.LogText(string.Format(b.AdText.ZxM2JHxF(), GetLogPrefix(), adInfo.Label, price, adInfo.Weight));

            EventReporter.ReportMoneyEvent(adInfo.Code, placement, requestId, NetworkName, adInfo.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture), userProfile.Source, adInfo.Category, adInfo.Note, bidFloor.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public void OnLoadFailed(string unitId, int code, string msg)
        {
            DebugLogger.LogText(string.Format(b.AdText.OWQ8aC0u(), GetLogPrefix(), adInfo.Label, code, msg));

            Retried?.Invoke();

            retryAttempt++;
            // The delay in seconds is 15 times the attempt count, capped at 60: attempt 1 waits
            // 15, attempt 3 waits 45, and attempt 4 and later wait 60.
            var delay = retryAttempt * 15 > 60 ? 60.0 : 15.0 * retryAttempt;
            IEnumeratorTool.Wbt6YsSs(ReloadAfterDelay((float)delay));

            EventReporter.ReportLevelRetry(adInfo.Code, placement, requestId, NetworkName, adInfo.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture), string.Format(b.AdText.d4L9zoMt(), code, msg), userProfile.Source, adInfo.Category, adInfo.Note, bidFloor.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public void InitializeAd()
        {
            // Later calls do nothing. userProfile must already be set, because both CreateAdInfo
            // and the KwaiVideoAd constructor read it.
            if (initialized) return;
            initialized = true;
            DebugLogger.LogText(GetLogPrefix() + b.AdText.l0HdemWw());

            adInfo = CreateAdInfo();

            // Passing this as the listener sends OnLoaded, OnShow, OnClosed and the other
            // callbacks back to this instance.
            rewardedAd = new KwaiVideoAd(userProfile.Source, this);

            DebugLogger.LogText(GetLogPrefix() + b.AdText.OxDDrmkQ() + NetworkName + b.AdText.AWKR1bPg() + adInfo.Title);
        }

        public void OnShow()
        {
            DebugLogger.LogText(GetLogPrefix() + b.AdText.QtktYzqp());

            Completed?.Invoke();
            EventReporter.ReportMoneySync(adInfo.Code, placement, requestId, NetworkName, userProfile.Source, adInfo.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture), adInfo.Category, adInfo.Note, bidFloor.ToString(System.Globalization.CultureInfo.InvariantCulture));
            EventTracker.TrackRevenue(adInfo.Code, placement, requestId, NetworkName, userProfile.Source, adInfo.Weight, adInfo.Category, adInfo.Note, bidFloor.ToString(System.Globalization.CultureInfo.InvariantCulture));
            NetUtil.ajo();
        }

        public void OnShowFailed(int code, string msg)
        {
            DebugLogger.LogText(string.Format(b.AdText.R5PGBo4c(), GetLogPrefix(), code, msg));

            Failed?.Invoke();

            // Only the show callback is answered here. closeCallback stays pending until OnClosed
            // or the next ShowRewardAd failure.
            showCallback?.Invoke(false);
            showCallback = null;

            EventReporter.ReportTimedAlt(adInfo.Code, placement, requestId, string.Format(b.AdText.d4L9zoMt(), code, msg), NetworkName, userProfile.Source, adInfo.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture), adInfo.Category, adInfo.Note, bidFloor.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public void OnClick()
        {
            DebugLogger.LogText(GetLogPrefix() + b.AdText.fjw4yFFJ());

            Clicked?.Invoke();
            EventReporter.ReportUpdateAlt(adInfo.Code, placement, requestId, NetworkName, userProfile.Source, adInfo.Weight.ToString(System.Globalization.CultureInfo.InvariantCulture), adInfo.Category);
        }

        public void OnClosed()
        {
            DebugLogger.LogText(GetLogPrefix() + b.AdText.RdGAwPlk());

            Closed?.Invoke();

            // Cleared after the call so the close is reported once per show.
            closeCallback?.Invoke();
            closeCallback = null;

            var factor = NetUtil.PtCpvIYn();
            // Reprices and reloads only when NetUtil.PtCpvIYn() is positive and NetUtil.JkuZLShR()
            // is false. Otherwise no new request starts here.
            if (factor > .0 && !NetUtil.JkuZLShR())
            {
                SetFloorFactor(factor);

                ReloadAd();
            }
        }
    }
}
