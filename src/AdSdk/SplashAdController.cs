/*
 * Wraps one Bigo splash ad. Reset builds the ad from the applied config, wires its events to the
 * handlers and starts a load. Each handler logs, raises the matching public Action and reports the
 * event with the placement, request id and the shared TextRecord. After a dismiss or show error a
 * fresh load begins, and a failed load is retried with a growing delay through a token-guarded
 * coroutine. ApplyConfig must run before Reset, which reads config.EventName. RestoreOptions and
 * SetOptions pass bidding outcomes to the loaded ad's bid.
 */
namespace AdSdk;

using System;
using System.Collections;
using System.Globalization;
using BigoAds.Scripts.Api;
using UnityEngine;

public class SplashAdController : ICloseable, IClientBase
{
    private static readonly string AdFormat = LocalizedStrings.Messages.UVhx2b8G();

    public Action OnLoaded;
    public Action OnLoadRetry;
    public Action OnClicked;
    public Action OnShown;
    public Action OnShowFailed;
    public Action OnDismissed;

    private AdEventReport config;
    private Action closedCallback;
    private BigoSplashAd splashAd;
    /// <summary>
    /// Consecutive failed loads since the last successful one; it sets the backoff exponent in
    /// HandleLoadFailed.
    /// </summary>
    private int retryCount;
    /// <summary>
    /// Bumped by every scheduled retry and every successful load; a waiting retry coroutine reloads
    /// only if the value is still the one it took.
    /// </summary>
    private int retryToken;
    /// <summary>
    /// Created in Reset and null before it; Snapshot falls back to a fresh record in that case.
    /// </summary>
    private TextRecord record;
    private string placement;
    private string requestId;

    public SplashAdController()
    {
    }

    private void HandleLoaded()
    {
        // Runs first so record.Amount already holds the new bid price when OnLoaded subscribers
        // and the report below read it.
        UpdateBidPrice();
        this.OnLoaded?.Invoke();
        this.retryCount = 0;
        // Changing the token makes any retry coroutine still waiting skip its reload.
        this.retryToken++;
        AdLogger.cfq(string.Format(LocalizedStrings.Messages.Reje9LHD(), this.GetLabel(), this.record.Suffix,
            this.record.Amount));
        EventReporter.ReportSessionEvent(this.record.Note, this.placement, this.requestId, AdFormat,
            this.record.Amount.ToString(CultureInfo.InvariantCulture), this.config.EventName, this.record.Alias,
            this.record.Remark, LocalizedStrings.Messages.WeAIugnm());
    }

    private void HandleLoadFailed(int code, string message)
    {
        AdLogger.cfq(string.Format(LocalizedStrings.Messages.RkZ1RUo5(), this.record.Suffix, code, message));
        this.OnLoadRetry?.Invoke();
        this.retryCount += 1;
        // The delay doubles per failure, capped at exponent 6. First failure waits 2 s, second 4
        // s, third 8 s, and every failure from the sixth on waits 64 s.
        var delay = Math.Pow(2d, (double)Math.Min(6, this.retryCount));
        IEnumeratorTool.zmOcItgk(this.ReloadAfterDelay((float)delay));
        EventReporter.ReportScoreEvent(this.record.Note, this.placement, this.requestId, AdFormat,
            this.record.Amount.ToString(CultureInfo.InvariantCulture),
            string.Format(LocalizedStrings.Messages.T4KAKwJ9(), code, message), this.config.EventName,
            this.record.Alias, this.record.Remark, LocalizedStrings.Messages.WeAIugnm());
    }

    private void HandleShown()
    {
        AdLogger.cfq(LocalizedStrings.Messages.Uxh1B3vP());
        this.OnShown?.Invoke();
        EventReporter.ReportRewardEvent(this.record.Note, this.placement, this.requestId, AdFormat, this.config.EventName,
            this.record.Amount.ToString(CultureInfo.InvariantCulture), this.record.Alias,
            this.record.Remark, LocalizedStrings.Messages.WeAIugnm());
        AnalyticsBridge.TrackPurchase(this.record.Note, this.placement, this.requestId, AdFormat, this.config.EventName,
            this.record.Amount, this.record.Alias, this.record.Remark, LocalizedStrings.Messages.WeAIugnm());
        zbRVEZ5n.g35_fT6B();
    }

    private void HandleShowError(int code, string message)
    {
        AdLogger.cfq(string.Format(LocalizedStrings.Messages.m5s1JRu5(), code, message));
        this.OnShowFailed?.Invoke();
        EventReporter.ReportSocialEvent(this.record.Note, this.placement, this.requestId,
            string.Format(LocalizedStrings.Messages.T4KAKwJ9(), code, message), AdFormat, this.config.EventName,
            this.record.Amount.ToString(CultureInfo.InvariantCulture),
            this.record.Alias, this.record.Remark, LocalizedStrings.Messages.WeAIugnm());
        // The close callback fires once and is then cleared, so a later dismiss cannot invoke it
        // again.
        closedCallback?.Invoke();
        closedCallback = null;
        this.LoadNewSplash();
    }

    private void HandleDismissed()
    {
        AdLogger.cfq(LocalizedStrings.Messages.p0WI00Oo());
        this.OnDismissed?.Invoke();
        closedCallback?.Invoke();
        closedCallback = null;
        requestId = LocalizedStrings.Messages.WeAIugnm();
        // record.Code mirrors requestId and is reported alongside it.
        record.Code = this.requestId;
        this.LoadNewSplash();
    }

    private void HandleClicked()
    {
        AdLogger.cfq(LocalizedStrings.Messages.yl7Fyq9y());
        this.OnClicked?.Invoke();
        EventReporter.ReportCheckoutEvent(this.record.Note, this.placement, this.requestId, AdFormat,
            this.config.EventName, this.record.Amount.ToString(CultureInfo.InvariantCulture),
            this.record.Alias);
    }

    private void UpdateBidPrice()
    {
        var bid = this.splashAd.GetBid();
        if (bid != null)
        {
            // Scales the raw price down by 1000; a price of 2500 gives an Amount of 2.5.
            // RestoreOptions and SetOptions multiply by 1000 again.
            this.record.Amount = bid.getPrice() / 1000d;
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.RiaB2oc7(), bid.getPrice(), this.record.Amount));
        }
        else
        {
            // With no bid the amount drops to zero, so a price from an earlier load is not
            // reported.
            this.record.Amount = 0d;
        }
    }

    private IEnumerator ReloadAfterDelay(float delay)
    {
        // A newer retry or a successful load in the meantime replaces this one.
        int token = ++this.retryToken;
        yield return new WaitForSeconds(delay);
        // If HandleLoaded or a newer failure changed retryToken during the wait, this coroutine
        // ends without loading.
        if (token == this.retryToken)
        {
            this.LoadNewSplash();
        }
    }

    /// <summary>
    /// Uses config?.EventName, so Snapshot can build a record before ApplyConfig; Suffix is then
    /// null.
    /// </summary>
    private TextRecord CreateRecord()
    {
        var newRecord = new TextRecord(AdFormat);
        newRecord.Suffix = this.config?.EventName;
        newRecord.Alias = EventReporter.CategoryKeys.ThirdCategory.ToString();
        newRecord.Note = EventReporter.EventKeys.TertiaryKey.ToString();
        newRecord.Remark = EventReporter.SessionKeys.SessionStateKey;
        return newRecord;
    }

    /// <summary>
    /// Needs ApplyConfig first, since config.EventName is read without a null check. Replaces both
    /// the record and the ad, then starts the first load.
    /// </summary>
    public void Reset()
    {
        AdLogger.cfq(LocalizedStrings.Messages.FHRLJRbl());
        this.record = this.CreateRecord();
        splashAd = new BigoSplashAd(config.EventName);
        this.splashAd.OnLoad += this.HandleLoaded;
        this.splashAd.OnLoadFailed += this.HandleLoadFailed;
        this.splashAd.OnAdShowed += this.HandleShown;
        this.splashAd.OnAdError += this.HandleShowError;
        this.splashAd.OnAdDismissed += this.HandleDismissed;
        this.splashAd.OnAdClicked += this.HandleClicked;
        LoadNewSplash();
    }

    /// <summary>
    /// Destroys the current ad and loads again on the same instance. It does nothing before Reset
    /// has created the ad. Each load gets a new request id, which is copied into record.Code and
    /// reported.
    /// </summary>
    public void LoadNewSplash()
    {
        if (!(this.splashAd is null))
        {
            this.splashAd.DestroyAd();
        }

        var request = new BigoSplashRequest();
        if (this.splashAd is null)
        {
            return;
        }
        this.splashAd?.Load(request);
        this.requestId = RequestIdGenerator.YL1oXElz();
        this.record.Code = this.requestId;
        EventReporter.ReportTutorialEvent(this.record.Note, this.placement, this.requestId, this.record.Alias,
            this.record.Suffix, this.record.Remark, this.record.Prefix, LocalizedStrings.Messages.WeAIugnm());
    }

    /// <summary>
    /// Returns false, after logging, when Reset has not created the ad yet.
    /// </summary>
    public bool IsReady()
    {
        if (this.splashAd is null)
        {
            AdLogger.QfQYL2nx(LocalizedStrings.Messages.csw());
            return false;
        }
        return this.splashAd.IsLoaded();
    }

    /// <summary>
    /// If an ad is loaded, it is shown and the callback is held until HandleDismissed or
    /// HandleShowError runs. Otherwise a reload starts and the callback is invoked at once, so the
    /// caller is never left waiting.
    /// </summary>
    public void SubscribeClosed(Action callback)
    {
        this.closedCallback = callback;
        if (this.IsReady())
        {
            EventReporter.ReportTimingEvent(this.record.Note, this.placement, this.requestId,
                this.record.Amount.ToString(CultureInfo.InvariantCulture));
            this.splashAd.Show();
        }
        else
        {
            LoadNewSplash();
            this.closedCallback?.Invoke();
            this.closedCallback = null;
            EventReporter.ReportShortEvent(this.Snapshot().Note, this.placement, this.requestId,
                LocalizedStrings.Messages.YCLuO65p());
        }
    }

    /// <summary>
    /// The placement stays stored and is used in every later report.
    /// </summary>
    public void SubscribeClosedWithReason(string placementName, Action callback)
    {
        this.placement = placementName;
        this.SubscribeClosed(callback);
    }

    public void Close()
    {
        // Passing null shows a ready ad with no callback held.
        this.SubscribeClosed(null);
    }

    /// <summary>
    /// Returns the loaded bid's Amount only when the zbRVEZ5n.DG1VY4b8 check passes, a record
    /// exists and the ad is loaded; every other case returns 0.
    /// </summary>
    public double ComputeRatio()
    {
        if (!zbRVEZ5n.DG1VY4b8())
        {
            AdLogger.huYmzeAm(this.GetLabel() + LocalizedStrings.Messages.cjv());
            return 0d;
        }

        if (!(this.record is null) && this.IsReady())
        {
            return this.record.Amount;
        }
        return 0d;
    }

    public TextRecord Snapshot()
    {
        if (!(this.record is null))
        {
            return this.record;
        }
        return this.CreateRecord();
    }

    public string GetLabel()
    {
        return LocalizedStrings.Messages.wGJKWTdX();
    }

    public void ApplyConfig(AdEventReport newConfig)
    {
        AdLogger.cfq(LocalizedStrings.Messages.SAkdEMnN() + newConfig.FormatReport());
        this.config = newConfig;
    }

    /// <summary>
    /// Needs Reset first, because splashAd is used without a check. Sends a loss notice with the
    /// winner's Amount scaled by 1000, so 2.5 becomes 2500.
    /// </summary>
    public void RestoreOptions(ReadingRecord winner)
    {
        var bid = this.splashAd.GetBid();
        if (!(bid is null))
        {
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.ynca9yE_(), winner.Amount, winner.Currency));
            bid.notifyLoss(winner.Amount * 1000d, LocalizedStrings.Messages.Tn2KgSdq(),
                BigoAds.Scripts.Api.Constant.BGAdLossReason.LowerThanHighestPrice);
        }
    }

    /// <summary>
    /// Sends a win notice priced at secondBest.Rate times 1000; when the ad has no bid, nothing is
    /// sent or logged.
    /// </summary>
    public void SetOptions(ReadingRecord secondBest)
    {
        var bid = this.splashAd.GetBid();
        if (!(bid is null))
        {
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.cso(), secondBest.Rate, secondBest.Note));
            bid.notifyWin(secondBest.Rate * 1000d, LocalizedStrings.Messages.Tn2KgSdq());
        }
    }
}
