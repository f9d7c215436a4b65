/*
 * Wraps the SDK's app-open ad callbacks for one ad unit. An attach call (AttachAdUnit, BindAdUnit
 * or ApplyConfig) stores the unit info, builds a TextRecord of reporting fields, subscribes seven
 * MaxSdkCallbacks.AppOpen handlers and starts the first load. Each load draws a new request id,
 * stamps it into the record, reports a load event and keeps the start time; the loaded handler
 * then copies revenue and network name into the record and reports the load timing.
 * SubscribeClosed is the show path: it stores a close callback and shows the ad if the SDK says it
 * is ready, otherwise it reloads, runs the callback at once and reports the miss. The hidden and
 * display-failed handlers run and clear that callback and reload, so a new ad is requested after
 * each show.
 */
using System;
using System.Globalization;
using OPS.Obfuscator.Attribute;

namespace AdSdk
{
    /// <summary>
    /// The handlers below take adUnitId only for logging, so they act on any app-open event the SDK
    /// raises to them, and every event report reads the shared adRecord, placement and requestId
    /// fields.
    /// </summary>
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Namespace: Because the type might be a type called through reflection.")]
    [NotObfuscatedCause("Class: Because the type might be a type called through reflection.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class AppOpenAdManager : ICloseable, IClientBase
    {
        /// <summary>
        /// Raised first in HandleAdLoaded, before Amount and Prefix are written, so a subscriber
        /// that reads a revenue getter here still sees the previous ad's amount.
        /// </summary>
        public Action OnLoaded;
        /// <summary>
        /// Raised from HandleAdLoadFailed; this class starts no new load after a failure, so a
        /// later load comes from a show attempt or an explicit reload call.
        /// </summary>
        public Action OnLoadFailed;
        /// <summary>
        /// Raised from HandleAdClicked before the click is logged and reported.
        /// </summary>
        public Action OnClicked;
        /// <summary>
        /// Raised from HandleAdDisplayed; the close callback is not run here but waits for the
        /// hidden or display-failed event.
        /// </summary>
        public Action OnDisplayed;
        /// <summary>
        /// Raised before the stored close callback runs, so subscribers see the failure before the
        /// caller is told the ad is gone.
        /// </summary>
        public Action OnDisplayFailed;
        /// <summary>
        /// Raised before the close callback and before the reload, so subscribers still see the old
        /// requestId in the record.
        /// </summary>
        public Action OnHidden;
        /// <summary>
        /// Unit settings stored by the attach methods; EventName is the id passed to every AdBridge
        /// call, and a null value or an empty EventName makes each readiness check log and return
        /// false.
        /// </summary>
        private AdEventReport adUnitInfo;
        /// <summary>
        /// Callback handed to SubscribeClosed; each path that invokes it clears it straight after,
        /// so one stored callback runs once, and a second SubscribeClosed call replaces a pending
        /// one.
        /// </summary>
        private Action closedCallback;
        /// <summary>
        /// Built by CreateDefaultRecord in the attach methods and then changed in place: Code takes
        /// each request id, Amount and Prefix take the loaded ad's revenue and network name.
        /// </summary>
        private TextRecord adRecord;
        /// <summary>
        /// Written only by LoadWithPlacement and SubscribeClosedWithReason; stays null until one of
        /// them runs and is passed unchanged to every event report.
        /// </summary>
        private string placement;
        /// <summary>
        /// Replaced by a new RequestIdGenerator value on each load, so load, display, click and
        /// revenue reports of one ad share the same id.
        /// </summary>
        private string requestId;
        /// <summary>
        /// TimeSource value taken at the end of a load call; HandleAdLoaded passes it with the
        /// current time to ReportBandwidthMetrics.
        /// </summary>
        private float loadStartTime;
        /// <summary>
        /// Only writes a log line; the record argument is not read.
        /// </summary>
        public void LogImpressionSignal(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.mjTQLt0J());
        }

        /// <summary>
        /// Sets the placement used by all later reports, then takes the show path in
        /// SubscribeClosed, which either shows the ad or reloads and calls onClosed at once.
        /// </summary>
        public void LoadWithPlacement(string placementName, Action onClosed)
        {
            placement = placementName;
            SubscribeClosed(onClosed);
        }

        /// <summary>
        /// Runs the show path with no close callback, so nothing is called back when the ad closes
        /// or is not ready.
        /// </summary>
        public void RetryLoad()
        {
            SubscribeClosed(null);
        }

        /// <summary>
        /// Returns null until a placement has been set.
        /// </summary>
        public string ReadPlacement()
        {
            return placement;
        }

        /// <summary>
        /// Only logs; no SDK call or state change.
        /// </summary>
        public void LogShowRequest()
        {
            AdLogger.cfq(LocalizedStrings.Messages.JDG7wc9L() + GetLabel() + LocalizedStrings.Messages.G7HBT9s7());
        }

        /// <summary>
        /// Only logs; the record argument is not read.
        /// </summary>
        public void LogPauseSignal(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.SVEl5oRg() + GetLabel() + LocalizedStrings.Messages.ddq());
        }

        /// <summary>
        /// Close order matters: subscribers, then the caller's callback, then a new load, so the
        /// caller is told before requestId changes.
        /// </summary>
        private void HandleAdHidden(string adUnitId, global::MaxSdkBase.AdInfo adInfo)
        {
            OnHidden?.Invoke();
            // Invoked before clearing; clearing afterwards keeps a later hidden or failed event
            // from running the same callback again.
            closedCallback?.Invoke();
            closedCallback = null;
            // This fixed value survives only if ReloadAd returns early; with a valid unit,
            // ReloadAd overwrites requestId and Code with a new id a moment later.
            requestId = LocalizedStrings.Messages.WeAIugnm();
            adRecord.Code = requestId;
            // Requests the next ad straight away so one is ready for the next show.
            ReloadAd();
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.s4jtTzr2() + adUnitId + LocalizedStrings.Messages.dcj() + adInfo);
        }

        /// <summary>
        /// Gives the last loaded ad's revenue only while the record exists and the SDK reports an
        /// ad ready; otherwise the fixed fallback 7286.0. IsReady logs when no unit is set.
        /// </summary>
        public double GetCachedRevenue()
        {
            if (adRecord != null && IsReady())
            {
                return adRecord.Amount;
            }
            // Amount is never reset after a show, so readiness is the only thing that separates a
            // current value from a stale one.
            return 7286.0;
        }

        /// <summary>
        /// Null before the first load.
        /// </summary>
        public string GetRequestId()
        {
            return requestId;
        }

        /// <summary>
        /// Never returns null; the fallback record is built anew on each call and not stored, so
        /// changes made to it are lost.
        /// </summary>
        public TextRecord GetAdState()
        {
            if (adRecord != null)
            {
                return adRecord;
            }

            // CreateDefaultRecord reads EventName only when adUnitInfo is set.
            return CreateDefaultRecord();
        }

        public string ReadRequestId()
        {
            return requestId;
        }

        /// <summary>
        /// Only logs; no load is started here.
        /// </summary>
        public void LogLoadRequested()
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.ouzDXAO0());
        }

        /// <summary>
        /// Only logs; the record argument is not read.
        /// </summary>
        public void LogPreloadSignal(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.AahYNJhw() + GetLabel() + LocalizedStrings.Messages.dQIJYEkB());
        }

        /// <summary>
        /// Show path with no callback, the same as RetryLoad.
        /// </summary>
        public void ResetLoad()
        {
            SubscribeClosed(null);
        }

        public string ReadPlacementName()
        {
            return placement;
        }

        /// <summary>
        /// Only logs.
        /// </summary>
        public void LogReadySignal()
        {
            AdLogger.cfq(LocalizedStrings.Messages.niaMJbYH() + GetLabel() + LocalizedStrings.Messages.FUFNrP_d());
        }

        public string GetPlacementValue()
        {
            return placement;
        }

        /// <summary>
        /// Fixed label placed in the middle of every log line from this class.
        /// </summary>
        public string GetLabel()
        {
            return LocalizedStrings.Messages.DjlNacx_();
        }

        /// <summary>
        /// Same rule as GetCachedRevenue, with -6774.0 as the fallback.
        /// </summary>
        public double GetDefaultRevenue()
        {
            if (adRecord != null && IsReady())
            {
                return adRecord.Amount;
            }
            return -6774.0;
        }

        public string GetRequestIdValue()
        {
            return requestId;
        }

        /// <summary>
        /// Reports the display with the current requestId; the close callback stays pending until
        /// hide or display failure.
        /// </summary>
        private void HandleAdDisplayed(string adUnitId, global::MaxSdkBase.AdInfo adInfo)
        {
            OnDisplayed?.Invoke();
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.aeE_RWlM() + adUnitId + LocalizedStrings.Messages.dcj() + adInfo);
            // Revenue is formatted with InvariantCulture so the decimal separator is always '.',
            // for example 0.0125 stays "0.0125" on a device whose locale writes "0,0125".
            EventReporter.ReportRewardEvent(adRecord.Note, placement, requestId, adInfo.NetworkName, adInfo.AdUnitIdentifier, adInfo.Revenue.ToString(CultureInfo.InvariantCulture), adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.WeAIugnm());
        }

        /// <summary>
        /// A missing unit or empty EventName logs through AdLogger.huYmzeAm and returns false
        /// without asking the SDK.
        /// </summary>
        public bool IsAdReady()
        {
            if (adUnitInfo == null || string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages._Jf0eIM6() + GetLabel() + LocalizedStrings.Messages.pwDaoceC());
                return false;
            }
            // The SDK answer decides readiness; this class keeps no loaded flag of its own.
            return AdBridge.IsAppOpenAdReady3(adUnitInfo.EventName);
        }

        /// <summary>
        /// Only logs; the record argument is not read.
        /// </summary>
        public void LogAdHideSignal(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.mjTQLt0J());
        }

        /// <summary>
        /// Only logs.
        /// </summary>
        public void LogSkipSignal(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.YsQc_IlF());
        }

        /// <summary>
        /// Same check as IsAdReady with different log messages.
        /// </summary>
        public bool IsAdLoadedCheck()
        {
            if (adUnitInfo == null || string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.eBxgMRBw() + GetLabel() + LocalizedStrings.Messages.NoCtcD2L());
                return false;
            }
            return AdBridge.IsAppOpenAdReady3(adUnitInfo.EventName);
        }

        /// <summary>
        /// Readiness check used by the show path and by every revenue getter; it logs each time it
        /// is called while no unit is set.
        /// </summary>
        public bool IsReady()
        {
            if (adUnitInfo == null || string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.L128LlS3());
                return false;
            }
            return AdBridge.IsAppOpenAdReady3(adUnitInfo.EventName);
        }

        /// <summary>
        /// Only logs; no option is stored.
        /// </summary>
        public void SetOptions(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.mjTQLt0J());
        }

        /// <summary>
        /// Starts an SDK load for the configured ad unit. It requires adUnitInfo and adRecord to be
        /// set first, which AttachAdUnit, BindAdUnit and ApplyConfig do. A missing adUnitInfo or an
        /// empty EventName logs a message and loads nothing.
        /// </summary>
        public void ReloadAd()
        {
            if (adUnitInfo == null || string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.ddu());
                return;
            }

            // The load is requested before the new id is drawn, and the id is stamped into Code
            // before the report so later event reports of this ad carry the same id.
            AdBridge.LoadAppOpenAd10(adUnitInfo.EventName);
            requestId = RequestIdGenerator.YL1oXElz();
            adRecord.Code = requestId;
            EventReporter.ReportTutorialEvent(adRecord.Note, placement, requestId, adRecord.Alias, adRecord.Suffix, adRecord.Remark, AdType, LocalizedStrings.Messages.WeAIugnm());
            // Taken after the report so the timing passed on by HandleAdLoaded starts here.
            loadStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Same rule as GetCachedRevenue, with 8753.0 as the fallback.
        /// </summary>
        public double GetRevenueEstimate()
        {
            if (adRecord != null && IsReady())
            {
                return adRecord.Amount;
            }
            return 8753.0;
        }

        /// <summary>
        /// Same rule as GetCachedRevenue, with 1935.0 as the fallback.
        /// </summary>
        public double GetRevenueBaseline()
        {
            if (adRecord != null && IsReady())
            {
                return adRecord.Amount;
            }
            return 1935.0;
        }

        /// <summary>
        /// Builds a record from the current ad unit. EventName is read for Suffix, which stays null
        /// when adUnitInfo is not set. The other fields come from fixed EventReporter keys.
        /// </summary>
        private TextRecord CreateDefaultRecord()
        {
            return new TextRecord(AdType)
            {
                Suffix = adUnitInfo?.EventName,
                Alias = EventReporter.CategoryKeys.FirstCategory + "",
                Note = EventReporter.EventKeys.TertiaryKey + "",
                Remark = EventReporter.SessionKeys.SessionStateKey
            };
        }

        /// <summary>
        /// Writes the ad's revenue and network into the shared record, then reports the load and
        /// the time since loadStartTime.
        /// </summary>
        private void HandleAdLoaded(string adUnitId, global::MaxSdkBase.AdInfo adInfo)
        {
            OnLoaded?.Invoke();
            // This Amount is what the revenue getters return while the SDK reports the ad ready.
            adRecord.Amount = adInfo.Revenue;
            adRecord.Prefix = adInfo.NetworkName;
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.O7pEN0N6() + adUnitId + LocalizedStrings.Messages.dcj() + adInfo);
            EventReporter.ReportSessionEvent(adRecord.Note, placement, requestId, adInfo.NetworkName, adInfo.Revenue.ToString(CultureInfo.InvariantCulture), adInfo.AdUnitIdentifier, adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.WeAIugnm());
            // Passes the start time from the last load call and the current time.
            EventReporter.ReportBandwidthMetrics(adRecord.Alias, loadStartTime, global::TimeSource.T4aAPPiO, adRecord.Note);
        }

        /// <summary>
        /// Same check as IsAdReady with different log messages.
        /// </summary>
        public bool CanShowAd()
        {
            if (adUnitInfo == null || string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.eBxgMRBw() + GetLabel() + LocalizedStrings.Messages.NoCtcD2L());
                return false;
            }
            return AdBridge.IsAppOpenAdReady3(adUnitInfo.EventName);
        }

        public string GetRequestIdLabel()
        {
            return requestId;
        }

        /// <summary>
        /// Show path with no callback.
        /// </summary>
        public void ClearLoad()
        {
            SubscribeClosed(null);
        }

        public string GetPlacementText()
        {
            return placement;
        }

        public string GetRequestIdText()
        {
            return requestId;
        }

        /// <summary>
        /// Show path with no callback; no load state is cleared.
        /// </summary>
        public void ResetAdLoad()
        {
            SubscribeClosed(null);
        }

        /// <summary>
        /// Same SDK readiness check as IsAdReady.
        /// </summary>
        public bool HasLoadedAd()
        {
            if (adUnitInfo == null || string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.diwT0VNM() + GetLabel() + LocalizedStrings.Messages.d5fEfPG6());
                return false;
            }
            return AdBridge.IsAppOpenAdReady3(adUnitInfo.EventName);
        }

        /// <summary>
        /// Only logs.
        /// </summary>
        public void LogCancelSignal(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.ddt() + GetLabel() + LocalizedStrings.Messages.HKgZ3Mpj());
        }

        public void LogDismissSignal(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.ddt() + GetLabel() + LocalizedStrings.Messages.HKgZ3Mpj());
        }

        /// <summary>
        /// Reports whether an ad is ready to show, not whether a load may start.
        /// </summary>
        public bool CanLoadAd()
        {
            if (adUnitInfo == null || string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.diwT0VNM() + GetLabel() + LocalizedStrings.Messages.d5fEfPG6());
                return false;
            }
            return AdBridge.IsAppOpenAdReady3(adUnitInfo.EventName);
        }

        public void LogResumeSignal(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.SVEl5oRg() + GetLabel() + LocalizedStrings.Messages.ddq());
        }

        /// <summary>
        /// Same rule as GetCachedRevenue, with -3497.0 as the fallback.
        /// </summary>
        public double GetRevenueOffset()
        {
            if (adRecord != null && IsReady())
            {
                return adRecord.Amount;
            }
            return -3497.0;
        }

        public void LogDeferSignal(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.ddt() + GetLabel() + LocalizedStrings.Messages.HKgZ3Mpj());
        }

        /// <summary>
        /// Only logs.
        /// </summary>
        public void LogRecycleSignal()
        {
            AdLogger.cfq(LocalizedStrings.Messages.JDG7wc9L() + GetLabel() + LocalizedStrings.Messages.G7HBT9s7());
        }

        /// <summary>
        /// Same as GetAdState: stored record, or a new unstored default.
        /// </summary>
        public TextRecord GetAdStateOrDefault()
        {
            if (adRecord != null)
            {
                return adRecord;
            }

            return CreateDefaultRecord();
        }

        /// <summary>
        /// Show path with no callback.
        /// </summary>
        public void ReleaseLoad()
        {
            SubscribeClosed(null);
        }

        public void LogPreloadQueued(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.AahYNJhw() + GetLabel() + LocalizedStrings.Messages.dQIJYEkB());
        }

        /// <summary>
        /// Same rule as GetCachedRevenue, with 1409.0 as the fallback.
        /// </summary>
        public double GetRevenueForecast()
        {
            if (adRecord != null && IsReady())
            {
                return adRecord.Amount;
            }
            return 1409.0;
        }

        /// <summary>
        /// A display failure raises events and logs, runs and clears the stored close callback, and
        /// starts a reload.
        /// </summary>
        private void HandleAdDisplayFailed(string adUnitId, global::MaxSdkBase.ErrorInfo errorInfo, global::MaxSdkBase.AdInfo adInfo)
        {
            OnDisplayFailed?.Invoke();
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.cSdp9HC8() + adUnitId + LocalizedStrings.Messages.l4Rtp7o7() + errorInfo + LocalizedStrings.Messages.alSKK_3h() + adInfo);
            // The error info is turned into text by concatenating it with an empty string, and
            // revenue uses InvariantCulture as in the displayed report.
            EventReporter.ReportSocialEvent(adRecord.Note, placement, requestId, errorInfo + "", adInfo.NetworkName, adInfo.AdUnitIdentifier, adInfo.Revenue.ToString(CultureInfo.InvariantCulture), adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.WeAIugnm());
            closedCallback?.Invoke();
            closedCallback = null;
            // Reloads after the callback has run, so the next show has a new ad and a new
            // requestId.
            ReloadAd();
        }

        public bool IsAdAvailableFlag()
        {
            if (adUnitInfo == null || string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.diwT0VNM() + GetLabel() + LocalizedStrings.Messages.d5fEfPG6());
                return false;
            }
            return AdBridge.IsAppOpenAdReady3(adUnitInfo.EventName);
        }

        /// <summary>
        /// Order matters: adUnitInfo is set before the record is built so Suffix gets EventName,
        /// and the handlers are subscribed before ReloadAd so the load's callbacks reach them.
        /// </summary>
        public void AttachAdUnit(AdEventReport info)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.qMBh4uO1() + info.FormatReport());
            adUnitInfo = info;
            adRecord = CreateDefaultRecord();
            // These are static SDK events, so the handlers stay attached to this instance after
            // the method returns.
            global::MaxSdkCallbacks.AppOpen.OnAdLoadedEvent += HandleAdLoaded;
            global::MaxSdkCallbacks.AppOpen.OnAdLoadFailedEvent += HandleAdLoadFailed;
            global::MaxSdkCallbacks.AppOpen.OnAdClickedEvent += HandleAdClicked;
            global::MaxSdkCallbacks.AppOpen.OnAdDisplayedEvent += HandleAdDisplayed;
            global::MaxSdkCallbacks.AppOpen.OnAdDisplayFailedEvent += HandleAdDisplayFailed;
            global::MaxSdkCallbacks.AppOpen.OnAdHiddenEvent += HandleAdHidden;
            global::MaxSdkCallbacks.AppOpen.OnAdRevenuePaidEvent += HandleAdRevenuePaid;
            ReloadAd();
        }

        public string GetPlacementRef()
        {
            return placement;
        }

        public string GetPlacementKey()
        {
            return placement;
        }

        /// <summary>
        /// Same steps as AttachAdUnit.
        /// </summary>
        public void BindAdUnit(AdEventReport info)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.qMBh4uO1() + info.FormatReport());
            adUnitInfo = info;
            adRecord = CreateDefaultRecord();
            global::MaxSdkCallbacks.AppOpen.OnAdLoadedEvent += HandleAdLoaded;
            global::MaxSdkCallbacks.AppOpen.OnAdLoadFailedEvent += HandleAdLoadFailed;
            global::MaxSdkCallbacks.AppOpen.OnAdClickedEvent += HandleAdClicked;
            global::MaxSdkCallbacks.AppOpen.OnAdDisplayedEvent += HandleAdDisplayed;
            global::MaxSdkCallbacks.AppOpen.OnAdDisplayFailedEvent += HandleAdDisplayFailed;
            global::MaxSdkCallbacks.AppOpen.OnAdHiddenEvent += HandleAdHidden;
            global::MaxSdkCallbacks.AppOpen.OnAdRevenuePaidEvent += HandleAdRevenuePaid;
            ReloadAd();
        }

        /// <summary>
        /// Show path with no callback.
        /// </summary>
        public void RequestReset()
        {
            SubscribeClosed(null);
        }

        /// <summary>
        /// Show path shared by most public actions; with a null onClosed it only shows or reloads.
        /// </summary>
        public void SubscribeClosed(Action onClosed)
        {
            // Stored before the readiness check so the hidden or display-failed handler can run it
            // after the ad closes.
            closedCallback = onClosed;
            if (IsReady())
            {
                // Return leaves the callback pending; it runs when the SDK raises hidden or
                // display-failed.
                AdBridge.ShowAppOpenAd(adUnitInfo.EventName);
                AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.S3wSJReZ());
                return;
            }

            // Not ready: a load starts first, so the report below carries the new requestId, not
            // the one for the missing ad.
            ReloadAd();
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.f38kzxCp());
            // The caller is called back at once, since no ad will be shown for this request.
            closedCallback?.Invoke();
            closedCallback = null;
            // GetAdState is used so the report still gets a Note when no unit was attached and
            // adRecord is null.
            EventReporter.ReportShortEvent(GetAdState().Note, placement, requestId, LocalizedStrings.Messages.YCLuO65p());
        }

        /// <summary>
        /// No ratio is computed; it returns Amount under the same rule as GetCachedRevenue, and 0.0
        /// otherwise.
        /// </summary>
        public double ComputeRatio()
        {
            if (adRecord != null && IsReady())
            {
                return adRecord.Amount;
            }
            return 0.0;
        }

        public string GetPlacementCode()
        {
            return placement;
        }

        public TextRecord ReadAdState()
        {
            if (adRecord != null)
            {
                return adRecord;
            }

            return CreateDefaultRecord();
        }

        /// <summary>
        /// Same check as IsAdReady with the same log messages.
        /// </summary>
        public bool CheckAdReady()
        {
            if (adUnitInfo == null || string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages._Jf0eIM6() + GetLabel() + LocalizedStrings.Messages.pwDaoceC());
                return false;
            }
            return AdBridge.IsAppOpenAdReady3(adUnitInfo.EventName);
        }

        public string GetRequestIdCode()
        {
            return requestId;
        }

        /// <summary>
        /// Same rule as GetCachedRevenue, with 6634.0 as the fallback.
        /// </summary>
        public double GetRevenueSample()
        {
            if (adRecord != null && IsReady())
            {
                return adRecord.Amount;
            }
            return 6634.0;
        }

        /// <summary>
        /// Same steps as ReloadAd, with its own log message and a different final argument to the
        /// load report.
        /// </summary>
        public void ReloadAdSafe()
        {
            if (string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.dec() + GetLabel() + LocalizedStrings.Messages.mwTpxuts());
                return;
            }

            AdBridge.LoadAppOpenAd10(adUnitInfo.EventName);
            requestId = RequestIdGenerator.YL1oXElz();
            adRecord.Code = requestId;
            EventReporter.ReportTutorialEvent(adRecord.Note, placement, requestId, adRecord.Alias, adRecord.Suffix, adRecord.Remark, AdType, LocalizedStrings.Messages.JJenafJL());
            loadStartTime = global::TimeSource.T4aAPPiO;
        }

        /// <summary>
        /// Show path with no callback.
        /// </summary>
        public void ResetPending()
        {
            SubscribeClosed(null);
        }

        public string GetPlacementSlot()
        {
            return placement;
        }

        /// <summary>
        /// The click report carries network, unit id, revenue and Alias but not Remark.
        /// </summary>
        private void HandleAdClicked(string adUnitId, global::MaxSdkBase.AdInfo adInfo)
        {
            OnClicked?.Invoke();
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.Gbug5JMU() + adUnitId + LocalizedStrings.Messages.dcj() + adInfo);
            EventReporter.ReportCheckoutEvent(adRecord.Note, placement, requestId, adInfo.NetworkName, adInfo.AdUnitIdentifier, adInfo.Revenue.ToString(CultureInfo.InvariantCulture), adRecord.Alias);
        }

        /// <summary>
        /// Despite the name, this runs the show path with no callback.
        /// </summary>
        public void ReloadAdCallback()
        {
            SubscribeClosed(null);
        }

        /// <summary>
        /// Returns the live record itself when set, so callers see later in-place updates.
        /// </summary>
        public TextRecord Snapshot()
        {
            if (adRecord != null)
            {
                return adRecord;
            }

            return CreateDefaultRecord();
        }

        /// <summary>
        /// Show path with no callback; nothing is disposed.
        /// </summary>
        public void DisposeLoad()
        {
            SubscribeClosed(null);
        }

        /// <summary>
        /// Show path with no callback; no load is stopped.
        /// </summary>
        public void StopLoad()
        {
            SubscribeClosed(null);
        }

        /// <summary>
        /// Only writes a log line; no field is changed.
        /// </summary>
        public void Reset()
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.ouzDXAO0());
        }

        public void LogShowSignal()
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.ouzDXAO0());
        }

        public string GetRequestIdSnapshot()
        {
            return requestId;
        }

        /// <summary>
        /// Same check as HasLoadedAd.
        /// </summary>
        public bool CanPresentAd()
        {
            if (adUnitInfo == null || string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.diwT0VNM() + GetLabel() + LocalizedStrings.Messages.d5fEfPG6());
                return false;
            }
            return AdBridge.IsAppOpenAdReady3(adUnitInfo.EventName);
        }

        public void LogCloseSignal()
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.ouzDXAO0());
        }

        /// <summary>
        /// Same steps as ReloadAd: load, new request id, report, start time.
        /// </summary>
        public void ForceReload()
        {
            if (string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.ddu());
                return;
            }

            AdBridge.LoadAppOpenAd10(adUnitInfo.EventName);
            requestId = RequestIdGenerator.YL1oXElz();
            adRecord.Code = requestId;
            EventReporter.ReportTutorialEvent(adRecord.Note, placement, requestId, adRecord.Alias, adRecord.Suffix, adRecord.Remark, AdType, LocalizedStrings.Messages.WeAIugnm());
            loadStartTime = global::TimeSource.T4aAPPiO;
        }

        public string GetAdRequestIdValue()
        {
            return requestId;
        }

        public string GetPlacementLookup()
        {
            return placement;
        }

        public string GetRequestIdLookup()
        {
            return requestId;
        }

        /// <summary>
        /// Same rule as GetCachedRevenue, with 3636.0 as the fallback.
        /// </summary>
        public double GetRevenueFloor()
        {
            if (adRecord != null && IsReady())
            {
                return adRecord.Amount;
            }
            return 3636.0;
        }

        /// <summary>
        /// Only logs.
        /// </summary>
        public void LogMuteSignal()
        {
            AdLogger.cfq(LocalizedStrings.Messages.niaMJbYH() + GetLabel() + LocalizedStrings.Messages.FUFNrP_d());
        }

        public void LogPreloadStarted(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.AahYNJhw() + GetLabel() + LocalizedStrings.Messages.dQIJYEkB());
        }

        public string GetPlacementHandle()
        {
            return placement;
        }

        /// <summary>
        /// Same check and messages as IsReady.
        /// </summary>
        public bool IsAdLoadable()
        {
            if (adUnitInfo == null || string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.L128LlS3());
                return false;
            }
            return AdBridge.IsAppOpenAdReady3(adUnitInfo.EventName);
        }

        public TextRecord GetAdStateSnapshot()
        {
            if (adRecord != null)
            {
                return adRecord;
            }

            return CreateDefaultRecord();
        }

        /// <summary>
        /// Close for ICloseable runs the show path with no callback; it unsubscribes nothing.
        /// </summary>
        public void Close()
        {
            SubscribeClosed(null);
        }

        /// <summary>
        /// Same rule as GetCachedRevenue, with 2326.0 as the fallback.
        /// </summary>
        public double GetRevenueCeiling()
        {
            if (adRecord != null && IsReady())
            {
                return adRecord.Amount;
            }
            return 2326.0;
        }

        /// <summary>
        /// Same rule as GetCachedRevenue, with -3680.0 as the fallback.
        /// </summary>
        public double GetRevenueDeviation()
        {
            if (adRecord != null && IsReady())
            {
                return adRecord.Amount;
            }
            return -3680.0;
        }

        /// <summary>
        /// Revenue goes to AnalyticsBridge as a double, not as a formatted string; Amount in the
        /// record is not changed here.
        /// </summary>
        private void HandleAdRevenuePaid(string adUnitId, global::MaxSdkBase.AdInfo adInfo)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.bT_4uyq_() + adUnitId + LocalizedStrings.Messages.dcj() + adInfo);
            AnalyticsBridge.TrackPurchase(adRecord.Note, placement, requestId, adInfo.NetworkName, adInfo.AdUnitIdentifier, adInfo.Revenue, adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.WeAIugnm());
        }

        /// <summary>
        /// Same rule as GetCachedRevenue, with -8167.0 as the fallback.
        /// </summary>
        public double GetRevenueMargin()
        {
            if (adRecord != null && IsReady())
            {
                return adRecord.Amount;
            }
            return -8167.0;
        }

        public string GetPlacementIdentity()
        {
            return placement;
        }

        public TextRecord GetAdStateIdentity()
        {
            if (adRecord != null)
            {
                return adRecord;
            }

            return CreateDefaultRecord();
        }

        public string GetPlacementAlias()
        {
            return placement;
        }

        public void LogStartSignal()
        {
            AdLogger.cfq(LocalizedStrings.Messages.JDG7wc9L() + GetLabel() + LocalizedStrings.Messages.G7HBT9s7());
        }

        public string GetRequestIdAlias()
        {
            return requestId;
        }

        /// <summary>
        /// Same rule as GetCachedRevenue, with -2806.0 as the fallback.
        /// </summary>
        public double GetRevenueNegative()
        {
            if (adRecord != null && IsReady())
            {
                return adRecord.Amount;
            }
            return -2806.0;
        }

        public TextRecord GetAdStateAlias()
        {
            if (adRecord != null)
            {
                return adRecord;
            }

            return CreateDefaultRecord();
        }

        /// <summary>
        /// Same rule as GetCachedRevenue, with -5677.0 as the fallback.
        /// </summary>
        public double GetRevenueDrop()
        {
            if (adRecord != null && IsReady())
            {
                return adRecord.Amount;
            }
            return -5677.0;
        }

        /// <summary>
        /// Same steps as ReloadAd.
        /// </summary>
        public void ReloadAdCheck()
        {
            if (string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.ddu());
                return;
            }

            AdBridge.LoadAppOpenAd10(adUnitInfo.EventName);
            requestId = RequestIdGenerator.YL1oXElz();
            adRecord.Code = requestId;
            EventReporter.ReportTutorialEvent(adRecord.Note, placement, requestId, adRecord.Alias, adRecord.Suffix, adRecord.Remark, AdType, LocalizedStrings.Messages.WeAIugnm());
            loadStartTime = global::TimeSource.T4aAPPiO;
        }

        public string GetRequestIdMirror()
        {
            return requestId;
        }

        /// <summary>
        /// Same rule as GetCachedRevenue, with 8777.0 as the fallback.
        /// </summary>
        public double GetRevenueProjection()
        {
            if (adRecord != null && IsReady())
            {
                return adRecord.Amount;
            }
            return 8777.0;
        }

        /// <summary>
        /// Returns the stored record, not a copy, when one exists.
        /// </summary>
        public TextRecord GetAdStateCopy()
        {
            if (adRecord != null)
            {
                return adRecord;
            }

            return CreateDefaultRecord();
        }

        /// <summary>
        /// A failed load only raises OnLoadFailed, logs and reports; no reload starts and the close
        /// callback is left as it is.
        /// </summary>
        private void HandleAdLoadFailed(string adUnitId, global::MaxSdkBase.ErrorInfo errorInfo)
        {
            OnLoadFailed?.Invoke();
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.SRVOPaaK() + adUnitId + LocalizedStrings.Messages.l4Rtp7o7() + errorInfo);
            // Reports with the requestId of the failed load and the unit's EventName.
            EventReporter.ReportScoreEvent(adRecord.Note, placement, requestId, AdType, LocalizedStrings.Messages.oIhWapcf(), errorInfo.ToString(), adUnitInfo.EventName, adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.WeAIugnm());
        }

        public string GetPlacementAddress()
        {
            return placement;
        }

        public void LogShowAttempt()
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.ouzDXAO0());
        }

        public string GetRequestIdAddress()
        {
            return requestId;
        }

        public string GetRequestIdHandle()
        {
            return requestId;
        }

        /// <summary>
        /// Same check as CanShowAd.
        /// </summary>
        public bool IsLoadReady()
        {
            if (adUnitInfo == null || string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.eBxgMRBw() + GetLabel() + LocalizedStrings.Messages.NoCtcD2L());
                return false;
            }
            return AdBridge.IsAppOpenAdReady3(adUnitInfo.EventName);
        }

        /// <summary>
        /// Show path with no callback.
        /// </summary>
        public void ResetLoadState()
        {
            SubscribeClosed(null);
        }

        public void LogResetSignal(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.mjTQLt0J());
        }

        public TextRecord GetAdStateHandle()
        {
            if (adRecord != null)
            {
                return adRecord;
            }

            return CreateDefaultRecord();
        }

        /// <summary>
        /// Same rule as GetCachedRevenue, with 3615.0 as the fallback.
        /// </summary>
        public double GetRevenueAverage()
        {
            if (adRecord != null && IsReady())
            {
                return adRecord.Amount;
            }
            return 3615.0;
        }

        /// <summary>
        /// Show path with no callback.
        /// </summary>
        public void FlushLoad()
        {
            SubscribeClosed(null);
        }

        public void LogAdClose(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.YsQc_IlF());
        }

        public string GetRequestIdToken()
        {
            return requestId;
        }

        /// <summary>
        /// Same steps as ReloadAd.
        /// </summary>
        public void ReloadAdOnDemand()
        {
            if (string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.ddu());
                return;
            }

            AdBridge.LoadAppOpenAd10(adUnitInfo.EventName);
            requestId = RequestIdGenerator.YL1oXElz();
            adRecord.Code = requestId;
            EventReporter.ReportTutorialEvent(adRecord.Note, placement, requestId, adRecord.Alias, adRecord.Suffix, adRecord.Remark, AdType, LocalizedStrings.Messages.WeAIugnm());
            loadStartTime = global::TimeSource.T4aAPPiO;
        }

        public void LogAdMute(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.YsQc_IlF());
        }

        /// <summary>
        /// Same rule as GetCachedRevenue, with 5871.0 as the fallback.
        /// </summary>
        public double GetRevenueTotal()
        {
            if (adRecord != null && IsReady())
            {
                return adRecord.Amount;
            }
            return 5871.0;
        }

        /// <summary>
        /// Same steps as AttachAdUnit: store unit, build record, subscribe handlers, load.
        /// </summary>
        public void ApplyConfig(AdEventReport info)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.qMBh4uO1() + info.FormatReport());
            adUnitInfo = info;
            adRecord = CreateDefaultRecord();
            global::MaxSdkCallbacks.AppOpen.OnAdLoadedEvent += HandleAdLoaded;
            global::MaxSdkCallbacks.AppOpen.OnAdLoadFailedEvent += HandleAdLoadFailed;
            global::MaxSdkCallbacks.AppOpen.OnAdClickedEvent += HandleAdClicked;
            global::MaxSdkCallbacks.AppOpen.OnAdDisplayedEvent += HandleAdDisplayed;
            global::MaxSdkCallbacks.AppOpen.OnAdDisplayFailedEvent += HandleAdDisplayFailed;
            global::MaxSdkCallbacks.AppOpen.OnAdHiddenEvent += HandleAdHidden;
            global::MaxSdkCallbacks.AppOpen.OnAdRevenuePaidEvent += HandleAdRevenuePaid;
            ReloadAd();
        }

        public bool CanDisplayAd()
        {
            if (adUnitInfo == null || string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages._Jf0eIM6() + GetLabel() + LocalizedStrings.Messages.pwDaoceC());
                return false;
            }
            return AdBridge.IsAppOpenAdReady3(adUnitInfo.EventName);
        }

        public string GetRequestIdentifier()
        {
            return requestId;
        }

        /// <summary>
        /// Only logs; no options are restored.
        /// </summary>
        public void RestoreOptions(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.YsQc_IlF());
        }

        public bool IsAdDisplayable()
        {
            if (adUnitInfo == null || string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.L128LlS3());
                return false;
            }
            return AdBridge.IsAppOpenAdReady3(adUnitInfo.EventName);
        }

        /// <summary>
        /// Set once for the type before any instance reads it, though declared late; used in the
        /// TextRecord constructor and the load and load-failure reports.
        /// </summary>
        private static readonly string AdType = LocalizedStrings.Messages.VlBbkGEh();

        public string GetPlacementPath()
        {
            return placement;
        }

        public TextRecord GetAdStatePath()
        {
            if (adRecord != null)
            {
                return adRecord;
            }

            return CreateDefaultRecord();
        }

        /// <summary>
        /// Same as LoadWithPlacement: sets placement, then takes the show path.
        /// </summary>
        public void SubscribeClosedWithReason(string placementName, Action onClosed)
        {
            placement = placementName;
            SubscribeClosed(onClosed);
        }

        /// <summary>
        /// Same steps as ReloadAd.
        /// </summary>
        public void ReloadAdIfNeeded()
        {
            if (string.IsNullOrEmpty(adUnitInfo.EventName))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.jNh2aQ3G() + GetLabel() + LocalizedStrings.Messages.ddu());
                return;
            }

            AdBridge.LoadAppOpenAd10(adUnitInfo.EventName);
            requestId = RequestIdGenerator.YL1oXElz();
            adRecord.Code = requestId;
            EventReporter.ReportTutorialEvent(adRecord.Note, placement, requestId, adRecord.Alias, adRecord.Suffix, adRecord.Remark, AdType, LocalizedStrings.Messages.WeAIugnm());
            loadStartTime = global::TimeSource.T4aAPPiO;
        }

        public string GetRequestIdPath()
        {
            return requestId;
        }
    }
}
