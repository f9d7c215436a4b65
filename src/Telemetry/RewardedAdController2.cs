/*
 * Drives one rewarded video ad unit. SetUnitConfig must run before Initialize, which builds the
 * shared RecordData, creates the video ad with this object as its listener and starts the first
 * load. The ad's callbacks (load, show, click, reward, close and failures) update that record,
 * raise the public Action events and report to EventReporter. ShowAdOrLoad stores the caller's
 * reward callback and either shows a ready ad or starts a load and answers false at once. Closing
 * triggers a reload, and failed loads retry after growing delays.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Globalization;

namespace Telemetry
{
    public class RewardedAdController2 : AdControllerBase, IRewardedAdHandler, IKwaiAdListener
    {
        public override RecordData GetOrCreateSessionI() => GetRecord();
        public override void ShowAd(string placement, Action<bool> onReward, Action onClosed) => RequestShow(placement, onReward, onClosed);

        public Action PriceReceived;
        public Action LoadFailed;
        public Action Shown;
        public Action ShowFailed;
        public Action Closed;
        public Action Clicked;
        public Action Rewarded;
        public Action<string, double> PriceUpdated;

        private KwaiVideoAd videoAd;

        private ReportRecord unitConfig;

        /// <summary>
        /// Set on each show request and invoked with true on reward or false on failure, then
        /// cleared so it fires once per request.
        /// </summary>
        private Action<bool> rewardCallback;
        private Action closeCallback;
        /// <summary>
        /// Counts consecutive load failures to set the retry delay; OnLoaded resets it to 0.
        /// </summary>
        private int retryCount;
        private RecordData adRecord;

        private string placement;
        /// <summary>
        /// Created anew by every LoadAd and passed to each report, so events from one load share a
        /// ticket.
        /// </summary>
        private string ticket;

        private bool initialized;
        
        private float loadDelay;

        private static string Tag = b.AdText.HmdPS3a6();

        /// <summary>
        /// Returns 0 when NetUtil.RV5WqKyM() is false or before Initialize has created the record;
        /// otherwise returns the price last stored by OnLoaded.
        /// </summary>
        public double GetDefaultEcpm()
        {
            if (!NetUtil.RV5WqKyM())
            {
                DebugLogger.WarnEntry(GetLogPrefix() + b.AdText.cjg());
                return 0d;
            }

            if (adRecord != null)
            {
                return adRecord.Weight;
            }

            return 0d;
        }

        public void Initialize()
        {
            // Makes repeated calls harmless, so only one video ad and one load chain ever exist.
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(b.AdText.h6wgtz8A());

            adRecord = CreateRecord();
            // unitConfig must already be set through SetUnitConfig, or this line and CreateRecord
            // dereference null.
            videoAd = new KwaiVideoAd(unitConfig.Source, this);
            DebugLogger.LogText(b.AdText.cof() + Tag + b.AdText.AWKR1bPg() + adRecord.Title);
            // A positive LoadDelay hands the first load to IEnumeratorTool.blg with that delay;
            // zero or negative loads at once.
            if (LoadDelay > 0f)
            {
                IEnumeratorTool.blg(LoadDelay, () => { LoadAd(); });
            }
            else
            {
                LoadAd();
            }
        }

        public string GetLogPrefix()
        {
            return b.AdText.cpl();
        }

        public void ShowAdWithoutCallback()
        {
            ShowAdOrLoad(null);
        }

        public void OnLoadFailed(string unitId, int code, string msg)
        {
            DebugLogger.LogText(string.Format(b.AdText.w71bXhbL(), adRecord.Label, code, msg));
            LoadFailed?.Invoke();
            retryCount++;
            // The delay doubles per failure and is capped at 2^6. For example, the first failure
            // waits 2 s, the third 8 s, and the sixth and every later one 64 s.
            double pow = Math.Pow(2, Math.Min(6, retryCount));
            IEnumeratorTool.Wbt6YsSs(DelayedLoad((float)pow));
            EventReporter.ReportLevelRetry(adRecord.Code, placement, ticket, Tag,
                adRecord.Weight.ToString(CultureInfo.InvariantCulture),
                string.Format(b.AdText.d4L9zoMt(), code, msg), unitConfig.Source, adRecord.Category, adRecord.Note,
                b.AdText.csC84bLb());
        }

        public void RequestShow(string placementName, Action<bool> onReward, Action onClose)
        {
            placement = placementName;
            closeCallback = onClose;
            // Unlike ShowAdWithoutCallback, this also replaces closeCallback, so the caller hears
            // about the close.
            ShowAdOrLoad(onReward);
        }

        private void LoadAd()
        {
            // Clears the old price so a load whose price fails to parse leaves Weight at 0.
            adRecord.Weight = 0d;
            videoAd.Load(b.AdText.u8hPWdxs());
            ticket = Utility.CreateTicket();
            // The ticket is copied into the record so holders of GetRecord see the current load's
            // ticket.
            adRecord.Description = ticket;
            EventReporter.ReportAdAlt(adRecord.Code, placement, ticket, adRecord.Category,
                adRecord.Label, adRecord.Note, adRecord.Title, b.AdText.csC84bLb());
            DebugLogger.LogText(GetLogPrefix() + b.AdText.cos() + adRecord.Label);
        }

        public override bool IsAdLoaded()
        {
            DebugLogger.LogText(string.Format(b.AdText.cpm(), videoAd != null && videoAd.IsReady()));
            // Is false before Initialize, because videoAd is still null.
            return videoAd != null && videoAd.IsReady();
        }

        /// <summary>
        /// Runs as a coroutine, waiting delaySeconds of scaled game time before trying LoadAd
        /// again.
        /// </summary>
        private IEnumerator DelayedLoad(float delaySeconds)
        {
            yield return new WaitForSeconds(delaySeconds);
            DebugLogger.LogText(b.AdText.eXa036_q());
            LoadAd();
        }

        public void OnShow()
        {
            DebugLogger.LogText(b.AdText.cpo());
            Shown?.Invoke();
            EventReporter.ReportMoneySync(adRecord.Code, placement, ticket, Tag, unitConfig.Source,
                adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note,
                b.AdText.csC84bLb());
            EventTracker.TrackRevenue(adRecord.Code, placement, ticket, Tag, unitConfig.Source,
                adRecord.Weight, adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
            NetUtil.ajo();
        }

        public void ReportWinC(ReadingRecord reading)
        {
            DebugLogger.LogText(b.AdText.IsDxQO_7());
            // Converts the unit price back to the ad's per-thousand form. For example, a Threshold
            // of 2.5 is sent as "2500".
            videoAd.NotifyWin((reading.Threshold * 1000d).ToString(CultureInfo.InvariantCulture));
        }

        public void OnShowFailed(int code, string msg)
        {
            DebugLogger.LogText(string.Format(b.AdText.JdwK6bls(), code, msg));
            ShowFailed?.Invoke();
            // The reward callback is answered false and cleared. closeCallback is left for
            // OnClosed.
            rewardCallback?.Invoke(false);
            rewardCallback = null;
            EventReporter.ReportTimedAlt(adRecord.Code, placement, ticket, string.Format(b.AdText.d4L9zoMt(), code, msg),
                Tag, unitConfig.Source, adRecord.Weight.ToString(CultureInfo.InvariantCulture),
                adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
        }

        private RecordData CreateRecord()
        {
            // Used for adRecord at Initialize, and as an uncached copy by GetRecord before that.
            return new RecordData(Tag)
            {
                Label = unitConfig.Source,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString(),
                Note = EventReporter.ProfileKeys.SecondProfileKey
            };
        }

        public void OnClosed()
        {
            DebugLogger.LogText(b.AdText.cpt());
            Closed?.Invoke();
            // The close callback fires once, and a new load starts so an ad is ready for the next
            // request.
            closeCallback?.Invoke();
            closeCallback = null;
            LoadAd();
        }

        public void SetUnitConfig(ReportRecord config)
        {
            DebugLogger.LogText(b.AdText.lqtoCGjC() + config.ToInvariantString());
            unitConfig = config;
        }

        public string GetAdUnitName()
        {
            return b.AdText.UHJM1RNC();
        }

        public RecordData GetRecord()
        {
            if (adRecord != null)
            {
                return adRecord;
            }

            // The record made here is not stored, so each call before Initialize returns a new
            // object.
            return CreateRecord();
        }

        public RecordData ResolveRecord() => GetRecord();

        public void ShowAdOrLoad(Action<bool> onReward)
        {
            rewardCallback = onReward;
            // If the ad is ready, the callbacks stay pending until the ad reports reward, failure
            // or close.
            if (IsAdLoaded())
            {
                DebugLogger.LogText(b.AdText.cpq());
                videoAd.Show();
            }
            else
            {
                DebugLogger.LogText(b.AdText.S_bZ0U1L());
                // If no ad is ready, a load starts and the caller is told at once: reward false,
                // then close. Both callbacks are then cleared.
                LoadAd();
                rewardCallback?.Invoke(false);
                rewardCallback = null;
                closeCallback?.Invoke();
                closeCallback = null;
                EventReporter.ReportInstallStart(adRecord.Code, placement, ticket, b.AdText.a7f3udwG());
            }
        }

        public void OnClick()
        {
            DebugLogger.LogText(b.AdText.ZT92asxM());
            Clicked?.Invoke();
            EventReporter.ReportUpdateAlt(adRecord.Code, placement, ticket, Tag, unitConfig.Source,
                adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category);
        }

        public float LoadDelay
        {
            get { return loadDelay; }
            set { loadDelay = value; }
        }

        public string GetRegionName()
        {
            return b.AdText.tIzDbJBI();
        }

        public string GetProviderName()
        {
            return b.AdText.CrPNJBLj();
        }

        public void OnLoaded(string unitId, string price)
        {
            if (Double.TryParse(price, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
            {
                // The received price is per thousand. For example, "2500" gives Weight 2.5, while
                // PriceUpdated receives the raw 2500.
                adRecord.Weight = value / 1000d;
                PriceUpdated?.Invoke(adRecord.Label, value);
            }
            else
            {
                DebugLogger.LogText(b.AdText.coj());
            }

            PriceReceived?.Invoke();
            // A successful load ends the failure streak, so the next failure waits 2 s again.
            retryCount = 0;
            DebugLogger.LogText(
                string.Format(b.AdText.cqb(), adRecord.Label, price, adRecord.Weight));
            EventReporter.ReportMoneyEvent(adRecord.Code, placement, ticket, Tag,
                adRecord.Weight.ToString(CultureInfo.InvariantCulture), unitConfig.Source,
                adRecord.Category, adRecord.Note, b.AdText.csC84bLb());
        }

        public void OnReward()
        {
            DebugLogger.LogText(b.AdText.IqIjcx56());
            Rewarded?.Invoke();
            // Reports success to the requester once. OnClosed later handles the close callback.
            rewardCallback?.Invoke(true);
            rewardCallback = null;
            EventReporter.NoOpStepL(adRecord.Code, placement, ticket, Tag, unitConfig.Source,
                adRecord.Weight.ToString(CultureInfo.InvariantCulture));
        }

        public void NotifyBidLoss(ReadingRecord reading)
        {
            DebugLogger.LogText(b.AdText.qTxKgL2w());
            // Like ReportWinC, this scales the unit value by 1000. For example, a Value of 1.2 is
            // sent as "1200".
            videoAd.NotifyLoss((reading.Value * 1000d).ToString(CultureInfo.InvariantCulture));
        }
    }
}
