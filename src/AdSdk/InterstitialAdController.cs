/*
 * Drives one interstitial ad unit through the MAX SDK. Applying a config stores the ad unit id,
 * builds the shared analytics record, subscribes the private Handle methods to the SDK's
 * interstitial callbacks and starts the first load. Each load goes through AdBridge and makes a
 * new request id, which is written into the record and carried by every report until the next
 * load. A show call stores a callback and either displays a ready ad, leaving the callback to the
 * hidden or display-failed handler, or starts a load and runs the callback at once. A load failure
 * schedules a retry with a doubling delay, and hiding an ad or failing to display it starts the
 * next load.
 */
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

namespace AdSdk
{
    /// <summary>
    /// Per-instance state (config, record, request id, pending callback, retry count) is shared by
    /// every member, and the SDK handlers change it as events arrive. The load and show paths read
    /// config and record without a null check, so one of the config methods must run before them.
    /// </summary>
    public class InterstitialAdController : IDownloadTask, IClientBase
    {
        /// <summary>
        /// These public delegate fields are raised from the SDK handlers; assigning one with =
        /// replaces any handler already attached, while += adds another.
        /// </summary>
        public Action OnLoaded;
        public Action OnLoadFailed;
        public Action OnDisplayed;
        public Action OnDisplayFailed;
        public Action OnHidden;
        public Action OnClicked;
        /// <summary>
        /// Set by the config methods; its EventDetail is the ad unit id passed to every AdBridge
        /// call. It is null until a config method runs, which the readiness checks report as not
        /// ready.
        /// </summary>
        private AdEventReport config;
        /// <summary>
        /// Holds the callback of the latest show request. HandleAdHidden or HandleAdDisplayFailed
        /// runs and clears it; when no ad was ready, the show path runs it straight away.
        /// </summary>
        private Action showCallback;
        /// <summary>
        /// Counts consecutive load failures, sets the retry delay in HandleAdLoadFailed and goes
        /// back to 0 when a load succeeds.
        /// </summary>
        private int retryAttempt;
        /// <summary>
        /// Shared analytics record, built when a config is applied. Handlers write revenue, network
        /// name and request id into it and read its keys for every report, and the GetAdInfo
        /// getters hand out this same instance.
        /// </summary>
        private TextRecord record;
        private string placement;
        /// <summary>
        /// Id of the current load request; each load replaces it, and every report includes it so
        /// events can be matched to their request.
        /// </summary>
        private string requestId;
        /// <summary>
        /// TimeSource reading taken at the end of each load call; HandleAdLoaded passes it to the
        /// bandwidth report together with the current reading.
        /// </summary>
        private float loadStartTime;
        /// <summary>
        /// Format name given to each record and passed to load and failure reports; it is read
        /// once, when the class is first used.
        /// </summary>
        private static readonly string AdFormatName = LocalizedStrings.Messages.VlBbkGEh();

        /// <summary>
        /// Logs and returns false when no config is applied or its ad unit id is null or empty;
        /// otherwise AdBridge answers for that ad unit. IsReady and the other bool checks in this
        /// class take the same steps and differ only in the message they log.
        /// </summary>
        public bool IsAdReady()
        {
            if (null == config || string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(this.GetLabel() + LocalizedStrings.Messages.zP0BFNGH());
                return false;
            }

            return AdBridge.IsInterstitialReady14(config.EventDetail);
        }

        /// <summary>
        /// Runs when the SDK reports a successful load. It raises OnLoaded, resets the retry count
        /// so the next failure waits 2 seconds again, stores revenue and network name in the
        /// record, then sends the session report and the load timing. Revenue is formatted with the
        /// invariant culture, so 0.015 is sent as 0.015 even on a device whose locale writes 0,015.
        /// </summary>
        private void HandleAdLoaded(string adUnitId, MaxSdkBase.AdInfo adInfo)
        {
            {
                // Copying the delegate into a local before the null check means the call goes to
                // the handler seen by the check, even if the field changes in between.
                System.Action handler = OnLoaded;
                if (handler != null) { handler(); }
            };
            retryAttempt = 0;
            record.Amount = adInfo.Revenue;
            record.Prefix = adInfo.NetworkName;
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages._3wm3XPI() + adUnitId + LocalizedStrings.Messages.dcj() + adInfo.ToString());
            EventReporter.ReportSessionEvent(record.Note, placement, requestId, adInfo.NetworkName,
                adInfo.Revenue.ToString(CultureInfo.InvariantCulture), adInfo.AdUnitIdentifier, record.Alias,
                record.Remark, LocalizedStrings.Messages.WeAIugnm());
            // The start time is the one set by the most recent load call, so if another load
            // started after this request, the measured span begins at that later call.
            EventReporter.ReportBandwidthMetrics(record.Alias, loadStartTime, global::TimeSource.T4aAPPiO, record.Note);
        }

        /// <summary>
        /// Returns the placement set by the last SetPlacementAndShow or SubscribeFailed call; it is
        /// null until one of them runs. The GetPlacement variants return the same field.
        /// </summary>
        public string GetPlacement()
        {
            return placement;
        }

        /// <summary>
        /// Same check as IsAdReady, with a different log message when no ad unit id is set.
        /// </summary>
        public bool IsAdLoaded()
        {
            if (null == config || string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(this.GetLabel() + LocalizedStrings.Messages.ddd());
                return false;
            }

            return AdBridge.IsInterstitialReady14(config.EventDetail);
        }

        /// <summary>
        /// Fixed label that begins most of this class's log lines.
        /// </summary>
        public string GetLabel()
        {
            return LocalizedStrings.Messages.i_Buv_tW();
        }

        /// <summary>
        /// Only logs a message; options is not read.
        /// </summary>
        public void SetOptions(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.KFbqM0Bx());
        }

        /// <summary>
        /// After a config is applied this returns the shared record. Before that, every call builds
        /// a new record from CreateRecord and does not store it, so changes made to it are lost.
        /// </summary>
        public TextRecord GetAdInfo()
        {
            if (null != record)
                return record;

            return CreateRecord();
        }

        /// <summary>
        /// Only logs; the options argument is ignored.
        /// </summary>
        public void LogLoadEvent(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.dcz() + GetLabel() + LocalizedStrings.Messages.DpkFdeD8());
        }

        /// <summary>
        /// Despite the name, this runs SubscribeCompleted with no callback: a ready ad is shown,
        /// otherwise a load starts and a missed-show report is sent.
        /// </summary>
        public void Cancel()
        {
            SubscribeCompleted(null);
        }

        /// <summary>
        /// Same null-config and empty-id guard as IsAdReady before asking AdBridge.
        /// </summary>
        public bool HasAdLoaded()
        {
            if (null == config || string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(this.GetLabel() + LocalizedStrings.Messages.X8mNuQBl());
                return false;
            }

            return AdBridge.IsInterstitialReady14(config.EventDetail);
        }

        /// <summary>
        /// Only logs; options is not read.
        /// </summary>
        public void LogRewardEventB(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.KFbqM0Bx());
        }

        /// <summary>
        /// Same as GetAdInfo: the shared record, or an unstored new one before any config.
        /// </summary>
        public TextRecord GetAdInfoB()
        {
            if (null != record)
                return record;

            return CreateRecord();
        }

        /// <summary>
        /// The placement is set before the show path runs, so the show, display, click and hide
        /// reports for this show carry it. It stays in effect until the next placement is set.
        /// </summary>
        public void SetPlacementAndShowA(string newPlacement, Action callback)
        {
            placement = newPlacement;
            SubscribeCompleted(callback);
        }

        /// <summary>
        /// Returns the revenue stored by the last successful load when the record exists and an ad
        /// is ready; otherwise returns the fixed fallback 798. The other GetRevenue variants follow
        /// the same rule with their own fallback numbers.
        /// </summary>
        public double GetRevenue()
        {
            if (null != record && IsReady())
                return record.Amount;

            return 798;
        }

        /// <summary>
        /// Needs a config: config is read without a null check. With an empty ad unit id it logs
        /// and returns, leaving requestId unchanged. Otherwise it takes the same steps as
        /// LoadAdInternal, differing only in its log and report tag strings.
        /// </summary>
        public void LoadAd()
        {
            if (string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.mlm0qZFE() + GetLabel() + LocalizedStrings.Messages.Itvqqu7S());
                return;
            }

            AdBridge.LoadInterstitial4(config.EventDetail);

            // A new id for each load; reports sent from here until the next load carry it.
            requestId = RequestIdGenerator.YL1oXElz();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias,
                record.Suffix, record.Remark, AdFormatName, LocalizedStrings.Messages.SbedSLTY());
            // The start time is read last, after the load request and the report have been sent.
            loadStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Only logs a fixed message after the label.
        /// </summary>
        public void LogShowRequest()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.tIJnjiLS());
        }

        /// <summary>
        /// Runs when a shown ad closes. It raises OnHidden, runs and clears the pending show
        /// callback, replaces the request id with a fixed message value, and starts the next load
        /// so an ad can be ready for the next show.
        /// </summary>
        private void HandleAdHidden(string adUnitId, MaxSdkBase.AdInfo adInfo)
        {
            OnHidden?.Invoke();
            showCallback?.Invoke();
            // The field is cleared after the callback runs, so a callback stored by a show started
            // inside that callback is cleared as well.
            showCallback = null;
            // If the ad unit id is empty, LoadAdInternal returns early and this value stays in
            // requestId and record.Code; otherwise the load overwrites it with a new id.
            requestId = LocalizedStrings.Messages.WeAIugnm();
            record.Code = requestId;
            LoadAdInternal();
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.EuJcYRLC() + adUnitId +
                   LocalizedStrings.Messages.dcj() + adInfo.ToString());
        }

        /// <summary>
        /// Returns a fixed message string, not the ad unit id from config.
        /// </summary>
        public string GetAdUnitName()
        {
            return LocalizedStrings.Messages.iJX_bpUo();
        }

        /// <summary>
        /// Only logs; options is not read.
        /// </summary>
        public void LogHideEvent(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.rljpwACH() + GetLabel() + LocalizedStrings.Messages.ciLU1641());
        }

        /// <summary>
        /// Sets the placement, then runs the shared show path, the same as SetPlacementAndShowA.
        /// </summary>
        public void SetPlacementAndShowB(string newPlacement, Action callback)
        {
            placement = newPlacement;
            SubscribeCompleted(callback);
        }

        /// <summary>
        /// Only logs; options is not read.
        /// </summary>
        public void LogLoadEventB(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.ddk());
        }

        /// <summary>
        /// Returns the id from the latest load, or the value HandleAdHidden wrote; null before any
        /// load has set it.
        /// </summary>
        public string GetRequestId()
        {
            return requestId;
        }

        /// <summary>
        /// Only logs a fixed message after the label.
        /// </summary>
        public void LogShowEvent()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.rkaxI4Si());
        }

        /// <summary>
        /// Same as SetPlacementAndShowA.
        /// </summary>
        public void SetPlacementAndShowC(string newPlacement, Action callback)
        {
            placement = newPlacement;
            SubscribeCompleted(callback);
        }

        public void LogShowRequestB()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.tIJnjiLS());
        }

        /// <summary>
        /// Logs the same message as LogShowEvent.
        /// </summary>
        public void LogDisplayRequest()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.rkaxI4Si());
        }

        /// <summary>
        /// Same rule as GetRevenue, with fallback 9823.
        /// </summary>
        public double GetRevenueC()
        {
            if (null != record && IsReady())
            {
                return record.Amount;
            }

            return 9823;
        }

        /// <summary>
        /// Leaves every field at its default, so a config method must run before any load or show;
        /// the readiness checks alone tolerate the null config.
        /// </summary>
        public InterstitialAdController()
        {
        }

        /// <summary>
        /// Returns the live shared record when set, otherwise an unstored new one.
        /// </summary>
        public TextRecord GetAdInfoD()
        {
            if (null != record)
                return record;

            return CreateRecord();
        }

        /// <summary>
        /// Same steps as LoadAd, with its own log and report tag strings.
        /// </summary>
        public void LoadAdC()
        {
            if (string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.MDV3aEFo() + GetLabel() + LocalizedStrings.Messages.ddc());
                return;
            }

            AdBridge.LoadInterstitial4(config.EventDetail);

            requestId = RequestIdGenerator.YL1oXElz();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias,
                record.Suffix, record.Remark, AdFormatName, LocalizedStrings.Messages.bq1yLS6r());
            loadStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Only logs; options is not read.
        /// </summary>
        public void LogRewardEventC(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.dcz() + GetLabel() + LocalizedStrings.Messages.DpkFdeD8());
        }

        /// <summary>
        /// Same guard-then-AdBridge check as IsAdReady.
        /// </summary>
        public bool IsAdAvailable()
        {
            if (null == config || string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(this.GetLabel() + LocalizedStrings.Messages.X8mNuQBl());
                return false;
            }

            return AdBridge.IsInterstitialReady14(config.EventDetail);
        }

        /// <summary>
        /// Same as GetAdInfo.
        /// </summary>
        public TextRecord GetAdInfoC()
        {
            if (null != record)
            {
                return record;
            }

            return CreateRecord();
        }

        /// <summary>
        /// Returns a fixed message string, not the configured ad unit id.
        /// </summary>
        public string GetAdUnitNameB()
        {
            return LocalizedStrings.Messages.Ww5sdHnE();
        }

        /// <summary>
        /// Builds a fresh analytics record for this format, using the current config's ad unit id
        /// as Suffix. Suffix is null when no config has been applied.
        /// </summary>
        private TextRecord CreateRecord()
        {
            // Alias, Note and Remark come from EventReporter keys and are read by every report
            // this class sends; Amount, Prefix and Code are filled in later by load handling.
            return new TextRecord(AdFormatName)
            {
                Suffix = config?.EventDetail,
                Alias = EventReporter.CategoryKeys.FirstCategory.ToString(),
                Note = EventReporter.EventKeys.SecondaryKey.ToString(),
                Remark = EventReporter.SessionKeys.SessionStateKey
            };
        }

        /// <summary>
        /// Shared show path for every SetPlacementAndShow, SubscribeFailed, Cancel and ReloadAd
        /// call. The callback is stored first so the SDK handlers can reach it. When no ad is
        /// ready, it starts a load, runs the callback straight away so the caller does not wait,
        /// and reports the missed show.
        /// </summary>
        public void SubscribeCompleted(Action callback)
        {
            showCallback = callback;
            if (IsReady())
            {
                AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.A_P2SGzP());
                AdBridge.ShowInterstitial4(config.EventDetail);
                // Returning here leaves the callback waiting for the hidden event. If the display
                // fails instead, HandleAdDisplayFailed runs it.
                return;
            }

            // 没有加载成功过
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.enVRvCSj());
            // The load runs before the report, so with a non-empty ad unit id the report carries
            // the newly made request id rather than the earlier one.
            LoadAdInternal();
            // The callback is run here but left in showCallback, so it is still held if a hidden
            // or display-failed event arrives later.
            showCallback?.Invoke();
            EventReporter.ReportShortEvent(record.Note, placement, requestId, LocalizedStrings.Messages.YCLuO65p());
        }

        /// <summary>
        /// Same check as IsAdReady.
        /// </summary>
        public bool IsInterstitialReady()
        {
            if (null == config || string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(this.GetLabel() + LocalizedStrings.Messages.X8mNuQBl());
                return false;
            }

            return AdBridge.IsInterstitialReady14(config.EventDetail);
        }

        /// <summary>
        /// Only logs a fixed message after the label.
        /// </summary>
        public void LogClickRequest()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.dcw());
        }

        /// <summary>
        /// Same as SetPlacementAndShowA.
        /// </summary>
        public void SetPlacementAndShowF(string newPlacement, Action callback)
        {
            placement = newPlacement;
            SubscribeCompleted(callback);
        }

        public void LogClickRequestE()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.lZ9CJigK());
        }

        /// <summary>
        /// Returns a fixed message string, the same one GetAdUnitNameB returns.
        /// </summary>
        public string GetAdUnitNameC()
        {
            return LocalizedStrings.Messages.Ww5sdHnE();
        }

        /// <summary>
        /// Same flow as SubscribeCompleted, with different log strings and missed-show report tag;
        /// the placement is left as it was.
        /// </summary>
        public void ShowAdWithCallback(Action callback)
        {
            showCallback = callback;
            if (IsReady())
            {
                AdLogger.cfq(LocalizedStrings.Messages.q2JBtofi() + GetLabel() + LocalizedStrings.Messages.bWVagwJC());
                AdBridge.ShowInterstitial4(config.EventDetail);
                return;
            }

            // 没有加载成功过
            AdLogger.cfq(LocalizedStrings.Messages.BgZBfOAV() + GetLabel() + LocalizedStrings.Messages.cSS1GNB0());
            LoadAdInternal();
            showCallback?.Invoke();
            EventReporter.ReportShortEvent(record.Note, placement, requestId, LocalizedStrings.Messages.RXdxzXbM());
        }

        /// <summary>
        /// Runs the show path with no callback, the same as Cancel.
        /// </summary>
        public void ReloadAdB()
        {
            SubscribeCompleted(null);
        }

        /// <summary>
        /// Same guard-then-AdBridge check as IsAdReady, with its own log message.
        /// </summary>
        public bool CheckAdReady()
        {
            if (null == config || string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(this.GetLabel() + LocalizedStrings.Messages.vbTmm7kv());
                return false;
            }

            return AdBridge.IsInterstitialReady14(config.EventDetail);
        }

        /// <summary>
        /// Returns the same requestId field as GetRequestId.
        /// </summary>
        public string GetRequestIdB()
        {
            return requestId;
        }

        /// <summary>
        /// Applies the config, rebuilds the record (dropping stored revenue, network and request
        /// id), subscribes the seven handlers to the SDK's static interstitial events and starts
        /// the first load. Each call adds the handlers again, so after n calls every SDK event runs
        /// each handler n times. ApplyConfig, InitializeWithConfigC and InitializeWithConfigD take
        /// the same steps and count toward n.
        /// </summary>
        public void InitializeWithConfig(AdEventReport newConfig)
        {
            // newConfig is used in the log before it is stored, so a null config throws here
            // before any state changes.
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages._dq22th6() + newConfig.FormatReport());
            config = newConfig;
            // The record is rebuilt after config is stored, so CreateRecord takes the new ad unit
            // id as Suffix.
            record = CreateRecord();

            // 注册监听器
            MaxSdkCallbacks.Interstitial.OnAdLoadedEvent += this.HandleAdLoaded;
            MaxSdkCallbacks.Interstitial.OnAdLoadFailedEvent += this.HandleAdLoadFailed;
            MaxSdkCallbacks.Interstitial.OnAdDisplayedEvent += this.HandleAdDisplayed;
            MaxSdkCallbacks.Interstitial.OnAdDisplayFailedEvent += this.HandleAdDisplayFailed;
            MaxSdkCallbacks.Interstitial.OnAdHiddenEvent += this.HandleAdHidden;
            MaxSdkCallbacks.Interstitial.OnAdClickedEvent += this.HandleAdClicked;
            MaxSdkCallbacks.Interstitial.OnAdRevenuePaidEvent += this.HandleAdRevenuePaid;

            // The load comes last, so the handlers are already attached when the SDK reports its
            // result.
            LoadAdInternal();
        }

        /// <summary>
        /// Returns the placement field.
        /// </summary>
        public string GetPlacementB()
        {
            return placement;
        }

        /// <summary>
        /// Same check as IsAdReady, with its own log message.
        /// </summary>
        public bool HasReadyAd()
        {
            if (null == config || string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(this.GetLabel() + LocalizedStrings.Messages.tNU2nsmc());
                return false;
            }

            return AdBridge.IsInterstitialReady14(config.EventDetail);
        }

        /// <summary>
        /// Same as SetPlacementAndShowA.
        /// </summary>
        public void SetPlacementAndShowD(string newPlacement, Action callback)
        {
            placement = newPlacement;
            SubscribeCompleted(callback);
        }

        /// <summary>
        /// Logs the paid event and passes revenue to AnalyticsBridge.TrackPurchase as a double, not
        /// as formatted text, together with the record keys, placement and request id. Unlike
        /// HandleAdLoaded, it leaves record.Amount unchanged.
        /// </summary>
        private void HandleAdRevenuePaid(string adUnitId, MaxSdkBase.AdInfo adInfo)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.YHmqxUbR() + adUnitId +
                   LocalizedStrings.Messages.dcj() + adInfo.ToString());
            AnalyticsBridge.TrackPurchase(record.Note, placement, requestId, adInfo.NetworkName, adInfo.AdUnitIdentifier,
                adInfo.Revenue, record.Alias, record.Remark, LocalizedStrings.Messages.WeAIugnm());
        }

        /// <summary>
        /// Despite the name, this returns record.Amount, the revenue from the last load, when an ad
        /// is ready, and 0 otherwise.
        /// </summary>
        public double ComputeRatio()
        {
            if (null != record && IsReady())
            {
                return record.Amount;
            }

            return 0;
        }

        /// <summary>
        /// Logs the same message as LogClickRequestE.
        /// </summary>
        public void LogClickRequestB()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.lZ9CJigK());
        }

        /// <summary>
        /// Same guard-then-AdBridge check as IsAdReady.
        /// </summary>
        public bool IsAdCached()
        {
            if (null == config || string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(this.GetLabel() + LocalizedStrings.Messages.ddd());
                return false;
            }

            return AdBridge.IsInterstitialReady14(config.EventDetail);
        }

        /// <summary>
        /// Only logs; options is not read.
        /// </summary>
        public void LogRewardEventD(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.KFbqM0Bx());
        }

        public void LogShowRequestC()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.tIJnjiLS());
        }

        /// <summary>
        /// Raises OnClicked before logging, then reports the click with the ad's network, unit id
        /// and invariant-culture revenue along with placement and request id.
        /// </summary>
        private void HandleAdClicked(string adUnitId, MaxSdkBase.AdInfo adInfo)
        {
            OnClicked?.Invoke();
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.X19HVUin() + adUnitId + LocalizedStrings.Messages.dcj() +
                   adInfo.ToString());
            EventReporter.ReportCheckoutEvent(record.Note, placement, requestId, adInfo.NetworkName, adInfo.AdUnitIdentifier,
                adInfo.Revenue.ToString(CultureInfo.InvariantCulture), record.Alias);
        }

        /// <summary>
        /// Same as SetPlacementAndShowA.
        /// </summary>
        public void SetPlacementAndShowG(string newPlacement, Action callback)
        {
            placement = newPlacement;
            SubscribeCompleted(callback);
        }

        /// <summary>
        /// Same check as IsAdReady.
        /// </summary>
        public bool IsAdPrepared()
        {
            if (null == config || string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(this.GetLabel() + LocalizedStrings.Messages.tNU2nsmc());
                return false;
            }

            return AdBridge.IsInterstitialReady14(config.EventDetail);
        }

        /// <summary>
        /// Returns the current requestId.
        /// </summary>
        public string GetRequestIdC()
        {
            return requestId;
        }

        /// <summary>
        /// Returns the current placement.
        /// </summary>
        public string GetPlacementC()
        {
            return placement;
        }

        public void LogClickRequestC()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.dcw());
        }

        /// <summary>
        /// Only logs; options is not read.
        /// </summary>
        public void LogHideEventB(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.ysker8ds() + GetLabel() + LocalizedStrings.Messages.tYyU5Fch());
        }

        /// <summary>
        /// Returns a fixed message string.
        /// </summary>
        public string GetAdTagB()
        {
            return LocalizedStrings.Messages.hIzv_Jj8();
        }

        /// <summary>
        /// Returns the same string as GetLabel.
        /// </summary>
        public string GetAdTagC()
        {
            return LocalizedStrings.Messages.i_Buv_tW();
        }

        /// <summary>
        /// Same as SetPlacementAndShowA.
        /// </summary>
        public void SetPlacementAndShowH(string newPlacement, Action callback)
        {
            placement = newPlacement;
            SubscribeCompleted(callback);
        }

        /// <summary>
        /// Same as GetAdInfo.
        /// </summary>
        public TextRecord GetAdInfoE()
        {
            if (null != record)
            {
                return record;
            }

            return CreateRecord();
        }

        /// <summary>
        /// Same steps as LoadAd, with its own log and report tag strings; it needs a config applied
        /// first.
        /// </summary>
        public void LoadAdB()
        {
            if (string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.QAa0WoXJ() + GetLabel() + LocalizedStrings.Messages.V4W9S8ex());
                return;
            }

            AdBridge.LoadInterstitial4(config.EventDetail);

            requestId = RequestIdGenerator.YL1oXElz();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias,
                record.Suffix, record.Remark, AdFormatName, LocalizedStrings.Messages.YYiChJ3p());
            loadStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Runs when a load fails. It raises OnLoadFailed, logs the error, schedules a retry with a
        /// doubling delay, then reports the failure with the ad unit id that failed.
        /// </summary>
        private void HandleAdLoadFailed(string adUnitId, MaxSdkBase.ErrorInfo errorInfo)
        {
            OnLoadFailed?.Invoke();
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.WbAgm13V() + adUnitId + LocalizedStrings.Messages.l4Rtp7o7() +
                   errorInfo.ToString());
            retryAttempt++;
            // The delay doubles with each consecutive failure, with the exponent capped at 6:
            // failures 1, 2 and 3 wait 2, 4 and 8 seconds, and the sixth and every later failure
            // waits 64 seconds until a successful load resets the count.
            var delay = Math.Pow(2, Math.Min(6, retryAttempt));
            // RetryLoadAfter is handed to IEnumeratorTool.zmOcItgk; its wait only takes effect
            // when the enumerator runs as a Unity coroutine.
            IEnumeratorTool.zmOcItgk(RetryLoadAfter((float)delay));

            EventReporter.ReportScoreEvent(record.Note, placement, requestId, AdFormatName, LocalizedStrings.Messages.oIhWapcf(),
                errorInfo.ToString(), config.EventDetail, record.Alias, record.Remark, LocalizedStrings.Messages.WeAIugnm());
        }

        /// <summary>
        /// Only logs; options is not read.
        /// </summary>
        public void LogRewardEventE(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.rljpwACH() + GetLabel() + LocalizedStrings.Messages.ciLU1641());
        }

        /// <summary>
        /// Only logs; options is not read.
        /// </summary>
        public void LogHideEventC(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.ysker8ds() + GetLabel() + LocalizedStrings.Messages.tYyU5Fch());
        }

        /// <summary>
        /// Returns the current placement.
        /// </summary>
        public string GetPlacementD()
        {
            return placement;
        }

        /// <summary>
        /// Runs the show path with no callback, the same as Cancel.
        /// </summary>
        public void ReloadAdC()
        {
            SubscribeCompleted(null);
        }

        /// <summary>
        /// Same as GetAdInfo.
        /// </summary>
        public TextRecord GetAdInfoF()
        {
            if (null != record)
            {
                return record;
            }

            return CreateRecord();
        }

        /// <summary>
        /// Only logs; options is not read.
        /// </summary>
        public void LogRewardEventF(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.dcz() + GetLabel() + LocalizedStrings.Messages.DpkFdeD8());
        }

        /// <summary>
        /// Only logs; options is not read.
        /// </summary>
        public void LogLoadEventC(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.ddk());
        }

        /// <summary>
        /// Same flow as ShowAdWithCallback.
        /// </summary>
        public void ShowAdWithCallbackB(Action callback)
        {
            showCallback = callback;
            if (IsReady())
            {
                AdLogger.cfq(LocalizedStrings.Messages.q2JBtofi() + GetLabel() + LocalizedStrings.Messages.bWVagwJC());
                AdBridge.ShowInterstitial4(config.EventDetail);
                return;
            }

            // 没有加载成功过
            AdLogger.cfq(LocalizedStrings.Messages.BgZBfOAV() + GetLabel() + LocalizedStrings.Messages.cSS1GNB0());
            LoadAdInternal();
            showCallback?.Invoke();
            EventReporter.ReportShortEvent(record.Note, placement, requestId, LocalizedStrings.Messages.RXdxzXbM());
        }

        /// <summary>
        /// Only logs a fixed message after the label.
        /// </summary>
        public void LogClickRequestD()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.dcw());
        }

        /// <summary>
        /// Returns the current placement.
        /// </summary>
        public string GetPlacementE()
        {
            return placement;
        }

        /// <summary>
        /// Same steps as LoadAd, with its own log and report tag strings.
        /// </summary>
        public void LoadAdD()
        {
            if (string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.K8irdpnC() + GetLabel() + LocalizedStrings.Messages.Xn9mL61Y());
                return;
            }

            AdBridge.LoadInterstitial4(config.EventDetail);

            requestId = RequestIdGenerator.YL1oXElz();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias,
                record.Suffix, record.Remark, AdFormatName, LocalizedStrings.Messages.ZdJ2NDOc());
            loadStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Same steps and strings as LoadAdB.
        /// </summary>
        public void LoadAdE()
        {
            if (string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.QAa0WoXJ() + GetLabel() + LocalizedStrings.Messages.V4W9S8ex());
                return;
            }

            AdBridge.LoadInterstitial4(config.EventDetail);

            requestId = RequestIdGenerator.YL1oXElz();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias,
                record.Suffix, record.Remark, AdFormatName, LocalizedStrings.Messages.YYiChJ3p());
            loadStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Same flow and strings as SubscribeCompleted.
        /// </summary>
        public void ShowAdWithCallbackC(Action callback)
        {
            showCallback = callback;
            if (IsReady())
            {
                AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.A_P2SGzP());
                AdBridge.ShowInterstitial4(config.EventDetail);
                return;
            }

            // 没有加载成功过
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.enVRvCSj());
            LoadAdInternal();
            showCallback?.Invoke();
            EventReporter.ReportShortEvent(record.Note, placement, requestId, LocalizedStrings.Messages.YCLuO65p());
        }

        /// <summary>
        /// Returns the live shared record, not a copy, so callers see later changes the handlers
        /// make to it.
        /// </summary>
        public TextRecord Snapshot()
        {
            if (null != record)
            {
                return record;
            }

            return CreateRecord();
        }

        /// <summary>
        /// Logs the same message as LogClickRequestE.
        /// </summary>
        public void LogClickRequestG()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.lZ9CJigK());
        }

        /// <summary>
        /// Only logs; options is not read.
        /// </summary>
        public void LogRewardEventG(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.dcy() + GetLabel() + LocalizedStrings.Messages.OmxlWBDM());
        }

        /// <summary>
        /// Returns the same string as GetLabel.
        /// </summary>
        public string GetAdTagD()
        {
            return LocalizedStrings.Messages.i_Buv_tW();
        }

        /// <summary>
        /// Same as GetAdInfo.
        /// </summary>
        public TextRecord GetAdInfoH()
        {
            if (null != record)
            {
                return record;
            }

            return CreateRecord();
        }

        /// <summary>
        /// Same steps and strings as LoadAdD.
        /// </summary>
        public void LoadAdF()
        {
            if (string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.K8irdpnC() + GetLabel() + LocalizedStrings.Messages.Xn9mL61Y());
                return;
            }

            AdBridge.LoadInterstitial4(config.EventDetail);

            requestId = RequestIdGenerator.YL1oXElz();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias,
                record.Suffix, record.Remark, AdFormatName, LocalizedStrings.Messages.ZdJ2NDOc());
            loadStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Same steps and strings as LoadAdC.
        /// </summary>
        public void LoadAdJ()
        {
            if (string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.MDV3aEFo() + GetLabel() + LocalizedStrings.Messages.ddc());
                return;
            }

            AdBridge.LoadInterstitial4(config.EventDetail);

            requestId = RequestIdGenerator.YL1oXElz();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias,
                record.Suffix, record.Remark, AdFormatName, LocalizedStrings.Messages.bq1yLS6r());
            loadStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Only logs; options is not read.
        /// </summary>
        public void LogHideEventD(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.ysker8ds() + GetLabel() + LocalizedStrings.Messages.tYyU5Fch());
        }

        /// <summary>
        /// Returns the same fixed string as GetAdUnitNameB.
        /// </summary>
        public string GetAdUnitNameD()
        {
            return LocalizedStrings.Messages.Ww5sdHnE();
        }

        /// <summary>
        /// Only logs a fixed message after the label.
        /// </summary>
        public void LogShowRequestE()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.ddh());
        }

        /// <summary>
        /// Returns the current placement.
        /// </summary>
        public string GetPlacementF()
        {
            return placement;
        }

        /// <summary>
        /// Returns the current requestId.
        /// </summary>
        public string GetRequestIdD()
        {
            return requestId;
        }

        /// <summary>
        /// Only logs; options is not read.
        /// </summary>
        public void LogRewardEventH(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.dcz() + GetLabel() + LocalizedStrings.Messages.DpkFdeD8());
        }

        /// <summary>
        /// Same steps and strings as LoadAdC.
        /// </summary>
        public void LoadAdG()
        {
            if (string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.MDV3aEFo() + GetLabel() + LocalizedStrings.Messages.ddc());
                return;
            }

            AdBridge.LoadInterstitial4(config.EventDetail);

            requestId = RequestIdGenerator.YL1oXElz();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias,
                record.Suffix, record.Remark, AdFormatName, LocalizedStrings.Messages.bq1yLS6r());
            loadStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Returns the same fixed string as GetAdUnitNameB.
        /// </summary>
        public string GetAdUnitNameE()
        {
            return LocalizedStrings.Messages.Ww5sdHnE();
        }

        /// <summary>
        /// Returns the current placement.
        /// </summary>
        public string GetPlacementG()
        {
            return placement;
        }

        /// <summary>
        /// Returns the current placement.
        /// </summary>
        public string GetPlacementH()
        {
            return placement;
        }

        /// <summary>
        /// Only logs a message; no field is changed.
        /// </summary>
        public void Reset()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.dcw());
        }

        /// <summary>
        /// Returns the same fixed string as GetAdUnitName.
        /// </summary>
        public string GetAdTagE()
        {
            return LocalizedStrings.Messages.iJX_bpUo();
        }

        /// <summary>
        /// Same check as IsAdReady.
        /// </summary>
        public bool CanPresentAd()
        {
            if (null == config || string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(this.GetLabel() + LocalizedStrings.Messages.zP0BFNGH());
                return false;
            }

            return AdBridge.IsInterstitialReady14(config.EventDetail);
        }

        /// <summary>
        /// Runs the show path with no callback, the same as Cancel.
        /// </summary>
        public void ReloadAdD()
        {
            SubscribeCompleted(null);
        }

        /// <summary>
        /// Same guard-then-AdBridge check as IsAdReady.
        /// </summary>
        public bool IsAdWarm()
        {
            if (null == config || string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(this.GetLabel() + LocalizedStrings.Messages.tNU2nsmc());
                return false;
            }

            return AdBridge.IsInterstitialReady14(config.EventDetail);
        }

        /// <summary>
        /// Same guard-then-AdBridge check as IsAdReady.
        /// </summary>
        public bool HasCachedAd()
        {
            if (null == config || string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(this.GetLabel() + LocalizedStrings.Messages.X8mNuQBl());
                return false;
            }

            return AdBridge.IsInterstitialReady14(config.EventDetail);
        }

        /// <summary>
        /// Same rule as GetRevenue, with fallback -3075.
        /// </summary>
        public double GetRevenueD()
        {
            if (null != record && IsReady())
            {
                return record.Amount;
            }

            return -3075;
        }

        /// <summary>
        /// Same flow and strings as SubscribeCompleted.
        /// </summary>
        public void ShowAdWithCallbackD(Action callback)
        {
            showCallback = callback;
            if (IsReady())
            {
                AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.A_P2SGzP());
                AdBridge.ShowInterstitial4(config.EventDetail);
                return;
            }

            // 没有加载成功过
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.enVRvCSj());
            LoadAdInternal();
            showCallback?.Invoke();
            EventReporter.ReportShortEvent(record.Note, placement, requestId, LocalizedStrings.Messages.YCLuO65p());
        }

        //
        // 返回广告是否已加载，用于展示
        //
        public bool IsReady()
        {
            // Used by the show paths and the GetRevenue variants; with no config it logs and
            // reports not ready instead of throwing.
            if (null == config || string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(this.GetLabel() + LocalizedStrings.Messages.ddd());
                return false;
            }

            return AdBridge.IsInterstitialReady14(config.EventDetail);
        }

        /// <summary>
        /// Returns the same fixed string as GetAdUnitNameB.
        /// </summary>
        public string GetAdUnitNameF()
        {
            return LocalizedStrings.Messages.Ww5sdHnE();
        }

        /// <summary>
        /// Same check as IsAdReady.
        /// </summary>
        public bool IsAdAvailableNow()
        {
            if (null == config || string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(this.GetLabel() + LocalizedStrings.Messages.zP0BFNGH());
                return false;
            }

            return AdBridge.IsInterstitialReady14(config.EventDetail);
        }

        /// <summary>
        /// Same as GetAdInfo.
        /// </summary>
        public TextRecord GetAdInfoI()
        {
            if (null != record)
                return record;

            return CreateRecord();
        }

        /// <summary>
        /// Same as SetPlacementAndShowA.
        /// </summary>
        public void SetPlacementAndShowI(string newPlacement, Action callback)
        {
            placement = newPlacement;
            SubscribeCompleted(callback);
        }

        /// <summary>
        /// Only logs a fixed message after the label.
        /// </summary>
        public void LogShowRequestF()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.tIJnjiLS());
        }

        /// <summary>
        /// Same as SetPlacementAndShowA.
        /// </summary>
        public void SetPlacementAndShowJ(string newPlacement, Action callback)
        {
            placement = newPlacement;
            SubscribeCompleted(callback);
        }

        /// <summary>
        /// Same as GetAdInfo.
        /// </summary>
        public TextRecord GetAdInfoJ()
        {
            if (null != record)
                return record;

            return CreateRecord();
        }

        /// <summary>
        /// Returns the same fixed string as GetAdUnitName.
        /// </summary>
        public string GetAdTagF()
        {
            return LocalizedStrings.Messages.iJX_bpUo();
        }

        /// <summary>
        /// Same as GetAdInfo.
        /// </summary>
        public TextRecord GetAdInfoK()
        {
            if (null != record)
                return record;

            return CreateRecord();
        }

        /// <summary>
        /// Reports the failure, runs and clears the stored show callback, and starts a reload.
        /// </summary>
        private void HandleAdDisplayFailed(string adUnitId, MaxSdkBase.ErrorInfo errorInfo, MaxSdkBase.AdInfo adInfo)
        {
            OnDisplayFailed?.Invoke();
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.IFOWDooO() + adUnitId + LocalizedStrings.Messages.l4Rtp7o7() +
                   errorInfo.ToString() + LocalizedStrings.Messages.dcj() + adInfo.ToString());
            EventReporter.ReportSocialEvent(record.Note, placement, requestId, errorInfo.ToString(), adInfo.NetworkName,
                adInfo.AdUnitIdentifier, adInfo.Revenue.ToString(CultureInfo.InvariantCulture), record.Alias,
                record.Remark, LocalizedStrings.Messages.WeAIugnm());
            // The callback is taken and the field cleared before it runs, so a callback that
            // starts another show can store its own callback without it being erased.
            Action callback = showCallback;
            showCallback = null;
            callback?.Invoke();
            LoadAdInternal();
        }

        /// <summary>
        /// Same as SetPlacementAndShowA.
        /// </summary>
        public void SetPlacementAndShowK(string newPlacement, Action callback)
        {
            placement = newPlacement;
            SubscribeCompleted(callback);
        }

        /// <summary>
        /// Same rule as GetRevenue, with fallback -9884.
        /// </summary>
        public double GetRevenueE()
        {
            if (null != record && IsReady())
            {
                return record.Amount;
            }

            return -9884;
        }

        /// <summary>
        /// Same steps as InitializeWithConfig, including adding another subscription to each SDK
        /// event.
        /// </summary>
        public void ApplyConfig(AdEventReport newConfig)
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages._dq22th6() + newConfig.FormatReport());
            config = newConfig;
            record = CreateRecord();

            // 注册监听器
            MaxSdkCallbacks.Interstitial.OnAdLoadedEvent += this.HandleAdLoaded;
            MaxSdkCallbacks.Interstitial.OnAdLoadFailedEvent += this.HandleAdLoadFailed;
            MaxSdkCallbacks.Interstitial.OnAdDisplayedEvent += this.HandleAdDisplayed;
            MaxSdkCallbacks.Interstitial.OnAdDisplayFailedEvent += this.HandleAdDisplayFailed;
            MaxSdkCallbacks.Interstitial.OnAdHiddenEvent += this.HandleAdHidden;
            MaxSdkCallbacks.Interstitial.OnAdClickedEvent += this.HandleAdClicked;
            MaxSdkCallbacks.Interstitial.OnAdRevenuePaidEvent += this.HandleAdRevenuePaid;
            LoadAdInternal();
        }

        /// <summary>
        /// Only logs a fixed message after the label.
        /// </summary>
        public void LogShowRequestG()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.ddh());
        }

        /// <summary>
        /// Returns the current requestId.
        /// </summary>
        public string GetRequestIdE()
        {
            return requestId;
        }

        /// <summary>
        /// Only logs; options is not read.
        /// </summary>
        public void LogLoadEventD(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.dcz() + GetLabel() + LocalizedStrings.Messages.DpkFdeD8());
        }

        /// <summary>
        /// Only logs; options is not read.
        /// </summary>
        public void LogHideEventE(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.ysker8ds() + GetLabel() + LocalizedStrings.Messages.tYyU5Fch());
        }

        /// <summary>
        /// Same as SetPlacementAndShowA.
        /// </summary>
        public void SetPlacementAndShowL(string newPlacement, Action callback)
        {
            placement = newPlacement;
            SubscribeCompleted(callback);
        }

        /// <summary>
        /// Returns the same string as GetLabel.
        /// </summary>
        public string GetAdTagG()
        {
            return LocalizedStrings.Messages.i_Buv_tW();
        }

        /// <summary>
        /// Same as SetPlacementAndShowA.
        /// </summary>
        public void SetPlacementAndShowM(string newPlacement, Action callback)
        {
            placement = newPlacement;
            SubscribeCompleted(callback);
        }

        /// <summary>
        /// Despite its name, this sets the placement and runs the show path, like the
        /// SetPlacementAndShow methods.
        /// </summary>
        public void SubscribeFailed(string newPlacement, Action callback)
        {
            placement = newPlacement;
            SubscribeCompleted(callback);
        }

        /// <summary>
        /// Raises OnDisplayed and reports the impression with network, unit id and
        /// invariant-culture revenue; the pending show callback is left for the hidden or
        /// display-failed handler.
        /// </summary>
        private void HandleAdDisplayed(string adUnitId, MaxSdkBase.AdInfo adInfo)
        {
            {
                System.Action handler = OnDisplayed;
                if (handler != null) { handler(); }
            };
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.dcx() + adUnitId + LocalizedStrings.Messages.dcj() +
                   adInfo.ToString());
            EventReporter.ReportRewardEvent(record.Note, placement, requestId, adInfo.NetworkName, adInfo.AdUnitIdentifier,
                adInfo.Revenue.ToString(CultureInfo.InvariantCulture), record.Alias, record.Remark,
                LocalizedStrings.Messages.WeAIugnm());
        }

        /// <summary>
        /// Same as SetPlacementAndShowA.
        /// </summary>
        public void SetPlacementAndShowO(string newPlacement, Action callback)
        {
            placement = newPlacement;
            SubscribeCompleted(callback);
        }

        /// <summary>
        /// Same rule as GetRevenue, with fallback -9934.
        /// </summary>
        public double GetRevenueF()
        {
            if (null != record && IsReady())
            {
                return record.Amount;
            }

            return -9934;
        }

        /// <summary>
        /// Same rule as GetRevenue, with fallback 6865.
        /// </summary>
        public double GetRevenueG()
        {
            if (null != record && IsReady())
            {
                return record.Amount;
            }

            return 6865;
        }

        /// <summary>
        /// Same as GetAdInfo.
        /// </summary>
        public TextRecord GetAdInfoL()
        {
            if (null != record)
                return record;

            return CreateRecord();
        }

        /// <summary>
        /// Same steps and strings as LoadAdB.
        /// </summary>
        public void LoadAdH()
        {
            if (string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.QAa0WoXJ() + GetLabel() + LocalizedStrings.Messages.V4W9S8ex());
                return;
            }

            AdBridge.LoadInterstitial4(config.EventDetail);

            requestId = RequestIdGenerator.YL1oXElz();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias,
                record.Suffix, record.Remark, AdFormatName, LocalizedStrings.Messages.YYiChJ3p());
            loadStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Logs the same message as LogShowEvent.
        /// </summary>
        public void LogClickRequestF()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.rkaxI4Si());
        }

        /// <summary>
        /// Same steps and strings as LoadAdD.
        /// </summary>
        public void LoadAdI()
        {
            if (string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.K8irdpnC() + GetLabel() + LocalizedStrings.Messages.Xn9mL61Y());
                return;
            }

            AdBridge.LoadInterstitial4(config.EventDetail);

            requestId = RequestIdGenerator.YL1oXElz();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias,
                record.Suffix, record.Remark, AdFormatName, LocalizedStrings.Messages.ZdJ2NDOc());
            loadStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Returns the current requestId.
        /// </summary>
        public string GetRequestIdF()
        {
            return requestId;
        }

        /// <summary>
        /// Same as GetAdInfo.
        /// </summary>
        public TextRecord GetAdInfoM()
        {
            if (null != record)
            {
                return record;
            }

            return CreateRecord();
        }

        /// <summary>
        /// Same as GetAdInfo.
        /// </summary>
        public TextRecord GetAdInfoN()
        {
            if (null != record)
            {
                return record;
            }

            return CreateRecord();
        }

        /// <summary>
        /// Runs the show path with no callback, the same as Cancel.
        /// </summary>
        public void ReloadAdE()
        {
            SubscribeCompleted(null);
        }

        /// <summary>
        /// Load path used by config setup, retries, the hidden and display-failed handlers and the
        /// show paths when no ad is ready. It needs config and record set, since both are read
        /// without a null check; with an empty ad unit id it logs and returns, leaving requestId as
        /// it was.
        /// </summary>
        public void LoadAdInternal()
        {
            if (string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.LaDmVdeQ());
                return;
            }

            AdBridge.LoadInterstitial4(config.EventDetail);

            requestId = RequestIdGenerator.YL1oXElz();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias,
                record.Suffix, record.Remark, AdFormatName, LocalizedStrings.Messages.WeAIugnm());
            loadStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Only logs a fixed message after the label.
        /// </summary>
        public void LogShowRequestD()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.rkaxI4Si());
        }

        public string GetAdTagH()
        {
            return LocalizedStrings.Messages.iJX_bpUo();
        }

        public string GetAdTagI()
        {
            return LocalizedStrings.Messages.iJX_bpUo();
        }

        /// <summary>
        /// Same as SetPlacementAndShowA.
        /// </summary>
        public void SetPlacementAndShowE(string newPlacement, Action callback)
        {
            placement = newPlacement;
            SubscribeCompleted(callback);
        }

        /// <summary>
        /// Only logs; options is not read and nothing is restored.
        /// </summary>
        public void RestoreOptions(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.ddk());
        }

        /// <summary>
        /// Same rule as GetRevenue, with fallback 9596.
        /// </summary>
        public double GetRevenueH()
        {
            if (null != record && IsReady())
            {
                return record.Amount;
            }

            return 9596;
        }

        /// <summary>
        /// Same as SetPlacementAndShowA.
        /// </summary>
        public void SetPlacementAndShowQ(string newPlacement, Action callback)
        {
            placement = newPlacement;
            SubscribeCompleted(callback);
        }

        /// <summary>
        /// Only logs; options is not read.
        /// </summary>
        public void LogHideEventF(ReadingRecord options)
        {
            AdLogger.cfq(LocalizedStrings.Messages.ysker8ds() + GetLabel() + LocalizedStrings.Messages.tYyU5Fch());
        }

        public void LogClickRequestH()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.dcw());
        }

        /// <summary>
        /// Returns the same string as GetLabel.
        /// </summary>
        public string GetAdTagJ()
        {
            return LocalizedStrings.Messages.i_Buv_tW();
        }

        /// <summary>
        /// Same steps as InitializeWithConfig; calling it as well adds a further subscription to
        /// each SDK event.
        /// </summary>
        public void InitializeWithConfigC(AdEventReport newConfig)
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages._dq22th6() + newConfig.FormatReport());
            config = newConfig;
            record = CreateRecord();

            // 注册监听器
            MaxSdkCallbacks.Interstitial.OnAdLoadedEvent += this.HandleAdLoaded;
            MaxSdkCallbacks.Interstitial.OnAdLoadFailedEvent += this.HandleAdLoadFailed;
            MaxSdkCallbacks.Interstitial.OnAdDisplayedEvent += this.HandleAdDisplayed;
            MaxSdkCallbacks.Interstitial.OnAdDisplayFailedEvent += this.HandleAdDisplayFailed;
            MaxSdkCallbacks.Interstitial.OnAdHiddenEvent += this.HandleAdHidden;
            MaxSdkCallbacks.Interstitial.OnAdClickedEvent += this.HandleAdClicked;
            MaxSdkCallbacks.Interstitial.OnAdRevenuePaidEvent += this.HandleAdRevenuePaid;

            LoadAdInternal();
        }

        /// <summary>
        /// Same steps as InitializeWithConfig; calling it as well adds a further subscription to
        /// each SDK event.
        /// </summary>
        public void InitializeWithConfigD(AdEventReport newConfig)
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages._dq22th6() + newConfig.FormatReport());
            config = newConfig;
            record = CreateRecord();

            // 注册监听器
            MaxSdkCallbacks.Interstitial.OnAdLoadedEvent += this.HandleAdLoaded;
            MaxSdkCallbacks.Interstitial.OnAdLoadFailedEvent += this.HandleAdLoadFailed;
            MaxSdkCallbacks.Interstitial.OnAdDisplayedEvent += this.HandleAdDisplayed;
            MaxSdkCallbacks.Interstitial.OnAdDisplayFailedEvent += this.HandleAdDisplayFailed;
            MaxSdkCallbacks.Interstitial.OnAdHiddenEvent += this.HandleAdHidden;
            MaxSdkCallbacks.Interstitial.OnAdClickedEvent += this.HandleAdClicked;
            MaxSdkCallbacks.Interstitial.OnAdRevenuePaidEvent += this.HandleAdRevenuePaid;

            LoadAdInternal();
        }

        /// <summary>
        /// Returns the current requestId.
        /// </summary>
        public string GetRequestIdG()
        {
            return requestId;
        }

        public void LogShowRequestH()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.rkaxI4Si());
        }

        //
        // 返回广告是否已加载，用于展示
        //
        public bool IsReadyToShow()
        {
            // Same guard-then-AdBridge check as IsReady, with its own log message.
            if (null == config || string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(this.GetLabel() + LocalizedStrings.Messages.zP0BFNGH());
                return false;
            }

            return AdBridge.IsInterstitialReady14(config.EventDetail);
        }

        /// <summary>
        /// Same check as IsReady.
        /// </summary>
        public bool CanDisplayAd()
        {
            if (null == config || string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(this.GetLabel() + LocalizedStrings.Messages.ddd());
                return false;
            }

            return AdBridge.IsInterstitialReady14(config.EventDetail);
        }

        /// <summary>
        /// Same as SetPlacementAndShowA.
        /// </summary>
        public void SetPlacementAndShowR(string newPlacement, Action callback)
        {
            placement = newPlacement;
            SubscribeCompleted(callback);
        }

        /// <summary>
        /// Waits delaySeconds of scaled game time through WaitForSeconds, then reloads. Nothing
        /// cancels a pending retry, so if a load succeeds first, the retry still starts one more
        /// load when the wait ends.
        /// </summary>
        private IEnumerator RetryLoadAfter(float delaySeconds)
        {
            {

                yield return new UnityEngine.WaitForSeconds(delaySeconds);
            }
            LoadAdInternal();
        }

        /// <summary>
        /// Only logs a fixed message after the label.
        /// </summary>
        public void LogShowRequestI()
        {
            AdLogger.cfq(GetLabel() + LocalizedStrings.Messages.tIJnjiLS());
        }

        /// <summary>
        /// Same guard-then-AdBridge check as IsAdReady.
        /// </summary>
        public bool IsAdAvailableForShow()
        {
            if (null == config || string.IsNullOrEmpty(config.EventDetail))
            {
                AdLogger.QfQYL2nx(this.GetLabel() + LocalizedStrings.Messages.tNU2nsmc());
                return false;
            }

            return AdBridge.IsInterstitialReady14(config.EventDetail);
        }

        /// <summary>
        /// Same as GetAdInfo: the shared record, or an unstored new one before any config.
        /// </summary>
        public TextRecord GetAdInfoO()
        {
            if (null != record)
                return record;

            return CreateRecord();
        }

        /// <summary>
        /// Returns the current requestId, as the other GetRequestId variants do.
        /// </summary>
        public string GetRequestIdH()
        {
            return requestId;
        }
    }
}
