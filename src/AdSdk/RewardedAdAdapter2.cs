/*
 * Wraps the rewarded-ad calls of the MAX SDK for one ad unit. A register method stores the unit's
 * configuration, builds the shared TextRecord, subscribes the private handlers to the SDK's
 * rewarded callbacks and starts the first load. Each load asks AdBridge for an ad, mints a new
 * request id and notes the start time. The handlers then update the record, raise the public
 * Action fields and report to EventReporter; after a failure or a hide they start the next load.
 * The show methods hold one pending result callback, which the handlers fire with true or false
 * and then clear.
 */
using System;
using System.Collections;
using System.Globalization;
using OPS.Obfuscator.Attribute;
using UnityEngine;

namespace AdSdk
{
[NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
[NotObfuscatedCause("Class: Because the type might be a type called through reflection.")]
[NotObfuscatedCause("Namespace: Because the type might be a type called through reflection.")]
[NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
public class RewardedAdAdapter2 : IConnectable, IClientBase
{
    /// <summary>
    /// Optional listeners raised first in the matching SDK handler, before the callbacks, logs and
    /// reports run; a null field is skipped.
    /// </summary>
    public Action Loaded;
    public Action LoadFailed;
    public Action Displayed;
    public Action DisplayFailed;
    public Action Hidden;
    public Action Clicked;
    public Action Rewarded;
    /// <summary>
    /// Set by RegisterEvents, RegisterAdEvents or ApplyConfig. The load and show methods read
    /// config.AdUnitId with no null check, so one of those must run first. IsReady and
    /// IsAdUnitValid treat a null config as not configured.
    /// </summary>
    private AdEventReport config;
    /// <summary>
    /// Result callback for the current show request. Only one is held, so a second show call
    /// replaces a pending one. Every path that fires it sets it to null afterwards, so it fires at
    /// most once per request.
    /// </summary>
    private Action<bool> rewardCallback;
    /// <summary>
    /// Set only by ConnectWithCallbacks and fired and cleared only by OnAdHidden. It therefore
    /// survives a not-ready show or a display failure until some ad is hidden.
    /// </summary>
    private Action closeCallback;
    /// <summary>
    /// Count of consecutive load failures that drives the backoff in OnAdLoadFailed; OnAdLoaded
    /// sets it back to 0.
    /// </summary>
    private int retryAttempt;
    /// <summary>
    /// Shared record whose Note, Alias and Remark go into every report. Code follows the current
    /// request id, and Amount and Prefix come from the last loaded ad.
    /// </summary>
    private TextRecord record;
    private string placement;
    /// <summary>
    /// Id of the current load, regenerated by each load call and passed to each report so that the
    /// events of one ad can be matched.
    /// </summary>
    private string requestId;
    /// <summary>
    /// Set by each load call and read by OnAdLoaded to measure how long the load took.
    /// </summary>
    private float loadStartTime;
    /// <summary>
    /// Static, so it is computed once when the type is first used and shared by all instances.
    /// </summary>
    private static readonly string AdFormat = LocalizedStrings.Messages.AdFormatName();

    /// <summary>
    /// Forwards paid revenue to the analytics bridge with the current placement and request id; it
    /// changes no state.
    /// </summary>
    private void OnAdRevenuePaid(string adUnitId, MaxSdkBase.AdInfo adInfo)
    {
        AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.RevenuePaidMessage() + adUnitId + LocalizedStrings.Messages.InfoSeparator() + adInfo);
        AnalyticsBridge.TrackPurchase(record.Note, placement, requestId, adInfo.NetworkName, adInfo.AdUnitIdentifier, adInfo.Revenue, record.Alias, record.Remark, LocalizedStrings.Messages.DefaultTag());
    }

    private void OnAdLoadFailed(string adUnitId, MaxSdkBase.ErrorInfo errorInfo)
    {
        if (LoadFailed != null)
        {
            LoadFailed();
        }

        AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.LoadFailedMessage() + adUnitId + LocalizedStrings.Messages.ErrorSeparator() + errorInfo);
        retryAttempt++;
        // The delay doubles per failure and caps at 2^6. Failures 1, 2 and 3 wait 2, 4 and 8
        // seconds, and failure 6 and every later one waits 64 seconds.
        var time = Math.Pow(2.0, Math.Min(6, retryAttempt));
        // The retry runs as a coroutine, so this handler returns at once. The retry is a new load
        // that gets a fresh request id.
        IEnumeratorTool.StartCoroutine(RetryLoadAfter((float)time));
        // errorInfo + "" turns the error into its string form. The report still carries the failed
        // load's request id, because the retry hasn't started yet.
        EventReporter.ReportScoreEvent(record.Note, placement, requestId, AdFormat, LocalizedStrings.Messages.LoadFailedReason(), errorInfo + "", config.AdUnitId, record.Alias, record.Remark, LocalizedStrings.Messages.DefaultTag());
    }

    /// <summary>
    /// Waits the given seconds in scaled game time, as WaitForSeconds does, then starts a new load
    /// through the shared load routine.
    /// </summary>
    private IEnumerator RetryLoadAfter(float delaySeconds)
    {
        yield return new WaitForSeconds(delaySeconds);
        NotifyAdStateChanged();
    }

    /// <summary>
    /// Builds a record for the configured unit with fixed category, event and session keys; it
    /// reads config, so config must be set first.
    /// </summary>
    private TextRecord CreateRecord() => new(AdFormat)
    {
        Suffix = config.AdUnitId,
        Alias = EventReporter.CategoryKeys.FirstCategory.ToString(),
        Note = EventReporter.EventKeys.PrimaryKey.ToString(),
        Remark = EventReporter.SessionKeys.SessionStateKey
    };

    /// <summary>
    /// Placement and close callback are stored before the show attempt, so the reports from that
    /// attempt and from its handlers carry this placement.
    /// </summary>
    public void ConnectWithCallbacks(string placementName, Action<bool> onCompleted, Action onClosed)
    {
        placement = placementName;
        closeCallback = onClosed;
        SubscribeStatus(onCompleted);
    }
    /// <summary>
    /// Fails the pending request with false and then starts a new load.
    /// </summary>
    private void OnAdDisplayFailed(string adUnitId, MaxSdkBase.ErrorInfo errorInfo, MaxSdkBase.AdInfo adInfo)
    {
        if (DisplayFailed != null)
        {
            DisplayFailed();
        }

        if (rewardCallback != null)
        {
            rewardCallback(false);
        }

        rewardCallback = null;
        // The reload runs before the log and report below. When a unit id is configured, the
        // report's requestId is therefore already the new load's id.
        NotifyAdStateChanged();
        AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.DisplayFailedMessage() + adUnitId + LocalizedStrings.Messages.ErrorSeparator() + errorInfo + LocalizedStrings.Messages.AdInfoSeparator() + adInfo);
        EventReporter.ReportSocialEvent(record.Note, placement, requestId, errorInfo + "", adInfo.NetworkName, adInfo.AdUnitIdentifier, adInfo.Revenue.ToString(CultureInfo.InvariantCulture), record.Alias, record.Remark, LocalizedStrings.Messages.DefaultTag());
    }
    /// <summary>
    /// Fires the pending callback with true and clears it. The later OnAdHidden then finds it null
    /// and sends no false for a rewarded view.
    /// </summary>
    private void OnAdReceivedReward(string adUnitId, MaxSdkBase.Reward reward, MaxSdkBase.AdInfo adInfo)
    {
        if (Rewarded != null)
        {
            Rewarded();
        }

        if (rewardCallback != null)
        {
            rewardCallback(true);
        }

        rewardCallback = null;
        AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.RewardReceivedMessage() + adUnitId + LocalizedStrings.Messages.RewardSeparator() + reward + LocalizedStrings.Messages.AdInfoSeparator() + adInfo);
        // Revenue is formatted with InvariantCulture, so the decimal separator is '.' whatever the
        // device locale.
        EventReporter.ReportEmptyEventF(record.Note, placement, requestId, adInfo.NetworkName, adInfo.AdUnitIdentifier, adInfo.Revenue.ToString(CultureInfo.InvariantCulture));
    }
    private void OnAdDisplayed(string adUnitId, MaxSdkBase.AdInfo adInfo)
    {
        if (Displayed != null)
        {
            Displayed();
        }

        AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.DisplayedMessage() + adUnitId + LocalizedStrings.Messages.InfoSeparator() + adInfo);
        EventReporter.ReportRewardEvent(record.Note, placement, requestId, adInfo.NetworkName, adInfo.AdUnitIdentifier, adInfo.Revenue.ToString(CultureInfo.InvariantCulture), record.Alias, record.Remark, LocalizedStrings.Messages.DefaultTag());
    }
    /// <summary>
    /// Starts a load and mints its request id, with LoadSource as the report's source tag. When the
    /// unit id is missing or empty it only warns and leaves requestId and loadStartTime unchanged.
    /// </summary>
    public void LoadRewardedAd()
    {
        if (string.IsNullOrEmpty(config.AdUnitId))
        {
            AdLogger.Warning(LocalizedStrings.Messages.LoadPrefix() + GetLabel() + LocalizedStrings.Messages.LoadMissingAdUnitMessage());
        }
        else
        {
            AdBridge.LoadRewardedAd(config.AdUnitId);
            requestId = RequestIdGenerator.Next();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias, record.Suffix, record.Remark, AdFormat, LocalizedStrings.Messages.LoadSource());
            loadStartTime = global::TimeSource.Now;
        }
    }
    /// <summary>
    /// Returns the shared record once registered. Before that it returns a new record on each call
    /// that isn't stored, so changes to it are lost.
    /// </summary>
    public TextRecord Snapshot()
    {
        if (record != null)
            return record;
        else
            return CreateRecord();
    }
    private void OnAdLoaded(string adUnitId, MaxSdkBase.AdInfo adInfo)
    {
        if (Loaded != null)
        {
            Loaded();
        }

        // A success ends the failure streak, so the next failure waits 2 seconds again.
        retryAttempt = 0;
        // Amount holds the loaded ad's revenue, which the revenue getters return while that ad is
        // ready.
        record.Amount = adInfo.Revenue;
        record.Prefix = adInfo.NetworkName;
        AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.LoadedMessage() + adUnitId + LocalizedStrings.Messages.InfoSeparator() + adInfo);
        EventReporter.ReportSessionEvent(record.Note, placement, requestId, adInfo.NetworkName, adInfo.Revenue.ToString(CultureInfo.InvariantCulture), adInfo.AdUnitIdentifier, record.Alias, record.Remark, LocalizedStrings.Messages.DefaultTag());
        // The load time runs from loadStartTime, which the latest load call set, to now.
        EventReporter.ReportBandwidthMetrics(record.Alias, loadStartTime, global::TimeSource.Now, record.Note);
    }
    /// <summary>
    /// Returns the loaded ad's revenue while the ad is ready, else 0.0. When the adapter is
    /// unconfigured, IsReady logs a warning on every call.
    /// </summary>
    public double ComputeRatio()
    {
        if (record != null && IsReady())
            return record.Amount;
        else
            return 0.0;
    }
    /// <summary>
    /// Runs the same load steps as NotifyAdStateChanged, with its own warning text when the unit id
    /// is missing.
    /// </summary>
    public void ReloadAd()
    {
        if (string.IsNullOrEmpty(config.AdUnitId))
        {
            AdLogger.Warning(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.MissingAdUnitMessage());
        }
        else
        {
            AdBridge.LoadRewardedAd(config.AdUnitId);
            requestId = RequestIdGenerator.Next();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias, record.Suffix, record.Remark, AdFormat, LocalizedStrings.Messages.DefaultTag());
            loadStartTime = global::TimeSource.Now;
        }
    }
    /// <summary>
    /// Null before the first load call; afterwards the id of the latest load.
    /// </summary>
    public string GetRequestId()
    {
        return requestId;
    }
    public string GetPlacement()
    {
        return requestId;
    }
    /// <summary>
    /// Same as ComputeRatio except for the fixed value it returns when there is no record or no
    /// ready ad.
    /// </summary>
    public double GetRevenueOrDefault()
    {
        if (record != null && IsReady())
            return record.Amount;
        else
            return 8721.0;
    }
    /// <summary>
    /// Only writes a log line and changes no state.
    /// </summary>
    public void LogDisplayRequest()
    {
        AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.ResetMessage());
    }
    private void OnAdClicked(string adUnitId, MaxSdkBase.AdInfo adInfo)
    {
        if (Clicked != null)
        {
            Clicked();
        }

        AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.ClickedMessage() + adUnitId + LocalizedStrings.Messages.InfoSeparator() + adInfo);
        // Unlike the other handlers, this one leaves Remark out of the report.
        EventReporter.ReportCheckoutEvent(record.Note, placement, requestId, adInfo.NetworkName, adInfo.AdUnitIdentifier, adInfo.Revenue.ToString(CultureInfo.InvariantCulture), record.Alias);
    }
    /// <summary>
    /// Shows the ad if AdBridge reports it ready; the result then arrives later through the
    /// handlers. Otherwise it starts a load and answers false within this same call.
    /// </summary>
    public void ShowOrLoad(Action<bool> onCompleted)
    {
        // Storing the callback before the readiness check replaces any earlier pending callback,
        // and that earlier callback then never fires.
        rewardCallback = onCompleted;
        if (IsReady())
        {
            AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.ShowingMessage());
            AdBridge.ShowRewardedAd(config.AdUnitId);
        }
        else
        {
            AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.NotReadyMessage());
            NotifyAdStateChanged();
            if (rewardCallback != null)
            {
                rewardCallback(false);
            }

            rewardCallback = null;
            EventReporter.ReportShortEvent(record.Note, placement, requestId, LocalizedStrings.Messages.NotReadyReason());
        }
    }
    /// <summary>
    /// Same steps as ShowOrLoad. It doesn't wait for a load to finish; when no ad is ready it
    /// answers false at once.
    /// </summary>
    public void ShowWhenReady(Action<bool> onCompleted)
    {
        rewardCallback = onCompleted;
        if (IsReady())
        {
            AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.ShowingMessage());
            AdBridge.ShowRewardedAd(config.AdUnitId);
        }
        else
        {
            AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.NotReadyMessage());
            NotifyAdStateChanged();
            if (rewardCallback != null)
            {
                rewardCallback(false);
            }

            rewardCallback = null;
            EventReporter.ReportShortEvent(record.Note, placement, requestId, LocalizedStrings.Messages.NotReadyReason());
        }
    }
    /// <summary>
    /// Same steps as ShowOrLoad; ConnectWithCallbacks and Open both show through this method.
    /// </summary>
    public void SubscribeStatus(Action<bool> onCompleted)
    {
        rewardCallback = onCompleted;
        if (IsReady())
        {
            AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.ShowingMessage());
            AdBridge.ShowRewardedAd(config.AdUnitId);
        }
        else
        {
            AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.NotReadyMessage());
            NotifyAdStateChanged();
            if (rewardCallback != null)
            {
                rewardCallback(false);
            }

            rewardCallback = null;
            EventReporter.ReportShortEvent(record.Note, placement, requestId, LocalizedStrings.Messages.NotReadyReason());
        }
    }
    /// <summary>
    /// Same check as IsReady: false with a warning when config or the unit id is missing, else the
    /// bridge's readiness for the unit.
    /// </summary>
    public bool IsAdUnitValid()
    {
        if (config == null || string.IsNullOrEmpty(config.AdUnitId))
        {
            AdLogger.Warning(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.NotConfiguredMessage());
            return false;
        }

        return AdBridge.IsRewardedAdReady10(config.AdUnitId);
    }
    /// <summary>
    /// Only writes a log line.
    /// </summary>
    public void LogDisplayRequestAlt()
    {
        AdLogger.Log(LocalizedStrings.Messages.DisplayRequestPrefix() + GetLabel() + LocalizedStrings.Messages.DisplayRequestMessage());
    }
    /// <summary>
    /// The handlers are added to the SDK's static rewarded events, so each call adds another set.
    /// After any two calls to the three register methods, each event runs every handler twice and
    /// logs and reports twice.
    /// </summary>
    public void RegisterEvents(AdEventReport report)
    {
        AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.ConfigMessage() + report.FormatReport());
        // config is set before CreateRecord because the record's Suffix comes from
        // config.AdUnitId. Replacing the record drops the Amount and Prefix of an earlier load.
        config = report;
        record = CreateRecord();
        MaxSdkCallbacks.Rewarded.OnAdLoadedEvent += OnAdLoaded;
        MaxSdkCallbacks.Rewarded.OnAdLoadFailedEvent += OnAdLoadFailed;
        MaxSdkCallbacks.Rewarded.OnAdDisplayedEvent += OnAdDisplayed;
        MaxSdkCallbacks.Rewarded.OnAdDisplayFailedEvent += OnAdDisplayFailed;
        MaxSdkCallbacks.Rewarded.OnAdHiddenEvent += OnAdHidden;
        MaxSdkCallbacks.Rewarded.OnAdClickedEvent += OnAdClicked;
        MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent += OnAdReceivedReward;
        MaxSdkCallbacks.Rewarded.OnAdRevenuePaidEvent += OnAdRevenuePaid;
        // Starts the first load right away; with an empty unit id it only warns.
        NotifyAdStateChanged();
    }
    /// <summary>
    /// Same steps as RegisterEvents, including adding another set of handlers on each call.
    /// </summary>
    public void RegisterAdEvents(AdEventReport report)
    {
        AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.ConfigMessage() + report.FormatReport());
        config = report;
        record = CreateRecord();
        MaxSdkCallbacks.Rewarded.OnAdLoadedEvent += OnAdLoaded;
        MaxSdkCallbacks.Rewarded.OnAdLoadFailedEvent += OnAdLoadFailed;
        MaxSdkCallbacks.Rewarded.OnAdDisplayedEvent += OnAdDisplayed;
        MaxSdkCallbacks.Rewarded.OnAdDisplayFailedEvent += OnAdDisplayFailed;
        MaxSdkCallbacks.Rewarded.OnAdHiddenEvent += OnAdHidden;
        MaxSdkCallbacks.Rewarded.OnAdClickedEvent += OnAdClicked;
        MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent += OnAdReceivedReward;
        MaxSdkCallbacks.Rewarded.OnAdRevenuePaidEvent += OnAdRevenuePaid;
        NotifyAdStateChanged();
    }
    /// <summary>
    /// Same steps as RegisterEvents, including adding another set of handlers on each call.
    /// </summary>
    public void ApplyConfig(AdEventReport report)
    {
        AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.ConfigMessage() + report.FormatReport());
        config = report;
        record = CreateRecord();
        MaxSdkCallbacks.Rewarded.OnAdLoadedEvent += OnAdLoaded;
        MaxSdkCallbacks.Rewarded.OnAdLoadFailedEvent += OnAdLoadFailed;
        MaxSdkCallbacks.Rewarded.OnAdDisplayedEvent += OnAdDisplayed;
        MaxSdkCallbacks.Rewarded.OnAdDisplayFailedEvent += OnAdDisplayFailed;
        MaxSdkCallbacks.Rewarded.OnAdHiddenEvent += OnAdHidden;
        MaxSdkCallbacks.Rewarded.OnAdClickedEvent += OnAdClicked;
        MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent += OnAdReceivedReward;
        MaxSdkCallbacks.Rewarded.OnAdRevenuePaidEvent += OnAdRevenuePaid;
        NotifyAdStateChanged();
    }
    /// <summary>
    /// Same pattern as ComputeRatio, with a different fixed value when no ad is ready.
    /// </summary>
    public double GetRevenueDefaultValue()
    {
        if (record != null && IsReady())
            return record.Amount;
        else
            return 8415.0;
    }
    public string GetLabel() => LocalizedStrings.Messages.AdapterName();
    public RewardedAdAdapter2()
    {
    }

    public string GetRequestIdAlt()
    {
        return requestId;
    }
    /// <summary>
    /// Same pattern as ComputeRatio, with a different fixed value when no ad is ready.
    /// </summary>
    public double GetRevenueFallback()
    {
        if (record != null && IsReady())
            return record.Amount;
        else
            return 3042.0;
    }
    public string GetAdUnitId()
    {
        return requestId;
    }
    public string GetAdUnitIdAlt()
    {
        return requestId;
    }
    /// <summary>
    /// Runs the load steps with ShowSource as the report's source tag; it loads an ad and does not
    /// show one.
    /// </summary>
    public void ReloadAdNow()
    {
        if (string.IsNullOrEmpty(config.AdUnitId))
        {
            AdLogger.Warning(LocalizedStrings.Messages.ShowPrefix() + GetLabel() + LocalizedStrings.Messages.ShowMissingAdUnitMessage());
        }
        else
        {
            AdBridge.LoadRewardedAd(config.AdUnitId);
            requestId = RequestIdGenerator.Next();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias, record.Suffix, record.Remark, AdFormat, LocalizedStrings.Messages.ShowSource());
            loadStartTime = global::TimeSource.Now;
        }
    }
    /// <summary>
    /// Only writes a log line.
    /// </summary>
    public void LogLoadRequest(ReadingRecord options)
    {
        AdLogger.Log(LocalizedStrings.Messages.LoadRequestPrefix() + GetLabel() + LocalizedStrings.Messages.LoadRequestMessage());
    }
    public void LogUnitEvent(ReadingRecord options)
    {
        AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.SetOptionsMessage());
    }
    /// <summary>
    /// Runs the Hidden listener and the close callback, then answers false to any callback still
    /// pending because no reward arrived. It then starts the next load.
    /// </summary>
    private void OnAdHidden(string adUnitId, MaxSdkBase.AdInfo adInfo)
    {
        if (Hidden != null)
        {
            Hidden();
        }

        if (closeCallback != null)
        {
            closeCallback();
        }

        closeCallback = null;
        if (rewardCallback != null)
        {
            rewardCallback(false);
        }

        rewardCallback = null;
        // When a unit id is set, NotifyAdStateChanged below replaces this default tag with a new
        // id at once. The tag remains only when the unit id is missing.
        requestId = LocalizedStrings.Messages.DefaultTag();
        record.Code = requestId;
        NotifyAdStateChanged();
        AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.HiddenMessage() + adUnitId + LocalizedStrings.Messages.InfoSeparator() + adInfo);
    }
    /// <summary>
    /// Same pattern as ComputeRatio, with a negative fixed value when no ad is ready.
    /// </summary>
    public double GetRevenueNegativeFallback()
    {
        if (record != null && IsReady())
            return record.Amount;
        else
            return -8734.0;
    }
    /// <summary>
    /// Runs the same load steps as NotifyAdStateChanged, with the same warning and default source
    /// tag.
    /// </summary>
    public void LoadAdNow()
    {
        if (string.IsNullOrEmpty(config.AdUnitId))
        {
            AdLogger.Warning(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.MissingAdUnitMessage());
        }
        else
        {
            AdBridge.LoadRewardedAd(config.AdUnitId);
            requestId = RequestIdGenerator.Next();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias, record.Suffix, record.Remark, AdFormat, LocalizedStrings.Messages.DefaultTag());
            loadStartTime = global::TimeSource.Now;
        }
    }
    /// <summary>
    /// Central load routine used by the register methods, the retry coroutine, display failures,
    /// hides and not-ready shows. Each successful call replaces requestId and loadStartTime, so
    /// reports that arrive later carry the newest load's id.
    /// </summary>
    public void NotifyAdStateChanged()
    {
        if (string.IsNullOrEmpty(config.AdUnitId))
        {
            AdLogger.Warning(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.MissingAdUnitMessage());
        }
        else
        {
            AdBridge.LoadRewardedAd(config.AdUnitId);
            requestId = RequestIdGenerator.Next();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias, record.Suffix, record.Remark, AdFormat, LocalizedStrings.Messages.DefaultTag());
            loadStartTime = global::TimeSource.Now;
        }
    }
    /// <summary>
    /// Shows with no result callback, so only the public Action fields and closeCallback report the
    /// outcome.
    /// </summary>
    public void Open()
    {
        SubscribeStatus(null);
    }
    /// <summary>
    /// Same pattern as ComputeRatio, with a negative fixed value when no ad is ready.
    /// </summary>
    public double GetRevenueMinusFallback()
    {
        if (record != null && IsReady())
            return record.Amount;
        else
            return -1463.0;
    }
    /// <summary>
    /// Only writes a log line; it clears no state.
    /// </summary>
    public void Reset()
    {
        AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.ResetMessage());
    }
    public void SetOptions(ReadingRecord options)
    {
        AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.SetOptionsMessage());
    }
    /// <summary>
    /// Same as Snapshot: the shared record, or an unstored new one before registration.
    /// </summary>
    public TextRecord GetAdStateOrCreate()
    {
        if (record != null)
            return record;
        else
            return CreateRecord();
    }
    public string GetRequestIdOnly()
    {
        return requestId;
    }
    /// <summary>
    /// Same as Snapshot: the shared record, or an unstored new one before registration.
    /// </summary>
    public TextRecord GetAdStateOrDefault()
    {
        if (record != null)
            return record;
        else
            return CreateRecord();
    }
    /// <summary>
    /// Same as Snapshot: the shared record, or an unstored new one before registration.
    /// </summary>
    public TextRecord GetAdStateAlt()
    {
        if (record != null)
            return record;
        else
            return CreateRecord();
    }

    /// <summary>
    /// Same pattern as ComputeRatio, with a negative fixed value when no ad is ready.
    /// </summary>
    public double GetNegativeRevenue()
    {
        if (record != null && IsReady())
            return record.Amount;
        else
            return -247.0;
    }
    /// <summary>
    /// Runs the load steps with ShowSource as the source tag; it loads an ad and does not show one.
    /// </summary>
    public void ShowAdUnit()
    {
        if (string.IsNullOrEmpty(config.AdUnitId))
        {
            AdLogger.Warning(LocalizedStrings.Messages.ShowPrefix() + GetLabel() + LocalizedStrings.Messages.ShowMissingAdUnitMessage());
        }
        else
        {
            AdBridge.LoadRewardedAd(config.AdUnitId);
            requestId = RequestIdGenerator.Next();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias, record.Suffix, record.Remark, AdFormat, LocalizedStrings.Messages.ShowSource());
            loadStartTime = global::TimeSource.Now;
        }
    }
    /// <summary>
    /// Readiness check used before each show and by the revenue getters. A missing config or unit
    /// id logs a warning and counts as not ready, without asking the bridge.
    /// </summary>
    public bool IsReady()
    {
        if (config == null || string.IsNullOrEmpty(config.AdUnitId))
        {
            AdLogger.Warning(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.NotConfiguredMessage());
            return false;
        }

        return AdBridge.IsRewardedAdReady10(config.AdUnitId);
    }
    /// <summary>
    /// Returns the same adapter name as GetLabel.
    /// </summary>
    public string GetEmptyTag()
    {
        return LocalizedStrings.Messages.AdapterName();
    }
    /// <summary>
    /// Only writes a log line.
    /// </summary>
    public void LogShowRequest()
    {
        AdLogger.Log(LocalizedStrings.Messages.ShowRequestPrefix() + GetLabel() + LocalizedStrings.Messages.ShowRequestMessage());
    }
    /// <summary>
    /// Only writes a log line.
    /// </summary>
    public void RestoreOptions(ReadingRecord options)
    {
        AdLogger.Log(LocalizedStrings.Messages.LogPrefix() + GetLabel() + LocalizedStrings.Messages.RestoreOptionsMessage());
    }
    /// <summary>
    /// Runs the load steps with ShowSource as the source tag; it doesn't call
    /// AdBridge.ShowRewardedAd.
    /// </summary>
    public void ShowAd()
    {
        if (string.IsNullOrEmpty(config.AdUnitId))
        {
            AdLogger.Warning(LocalizedStrings.Messages.ShowPrefix() + GetLabel() + LocalizedStrings.Messages.ShowMissingAdUnitMessage());
        }
        else
        {
            AdBridge.LoadRewardedAd(config.AdUnitId);
            requestId = RequestIdGenerator.Next();
            record.Code = requestId;
            EventReporter.ReportTutorialEvent(record.Note, placement, requestId, record.Alias, record.Suffix, record.Remark, AdFormat, LocalizedStrings.Messages.ShowSource());
            loadStartTime = global::TimeSource.Now;
        }
    }
}
}
