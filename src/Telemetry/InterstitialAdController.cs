/*
 * Runs one interstitial ad for a placement: it creates a KwaiInterAd, loads it, shows it on
 * request and loads again after it closes or fails to load. The caller sets the placement first
 * and then runs one of the Initialize methods. That builds the shared adRecord and starts the
 * first load either at once or after LoadDelay. Show requests go through ShowWithCallback and
 * ShowOrLoad, which show a ready ad or else start a load and run the pending close callback at
 * once. The outcome handlers raise the public Action events and send EventReporter reports with
 * adRecord's codes, the scene name and the request ticket of the current load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OPS.Obfuscator.Attribute;
using UnityEngine;
using UnityEngine.Networking;

namespace Telemetry {
    /// <summary>
    /// Implements IKwaiAdListener and passes itself to every KwaiInterAd it creates. Handlers such
    /// as OnLoaded, OnLoadFailed, OnShow, OnShowFailed, OnClick and OnClosed are where the load,
    /// show, click and close outcomes are handled. Nearly every handler reads adRecord and
    /// placement without a null check, so they assume an Initialize method has already run.
    /// </summary>
    [NotObfuscatedCause("Class: Because the type might be a type called through reflection.")] [NotObfuscatedCause("Namespace: Because the type might be a type called through reflection.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")] [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class InterstitialAdController : SessionBehaviour, IRewardedAdHandler, IKwaiAdListener {
        /// <summary>
        /// Returns the live adRecord once it exists. Before initialization it returns a new record
        /// from CreateRecord that is not stored, so each call builds a separate object.
        /// </summary>
        public override RecordData GetOrCreateSessionI() => GetAdRecordA();
        /// <summary>
        /// Base-class readiness check. It forwards to IsAdReady, which reports false while interAd
        /// is still null.
        /// </summary>
        public override bool IsAdLoaded() => IsAdReady();
        /// <summary>
        /// Base-class show entry point. It records the scene name used in later reports and then
        /// goes through the same show-or-load path as ShowWithCallback.
        /// </summary>
        public override void ShowAd(string placement, Action onClosed) => LoadWithCallbackA(placement, onClosed);

        /// <summary>
        /// Raised after a load succeeds, from OnLoaded and the HandleRevenue variants, even when
        /// the price string could not be parsed.
        /// </summary>
        public Action OnSuccess;
        /// <summary>
        /// Raised on every load failure, before the retry is scheduled. A run of failures raises it
        /// once per failure.
        /// </summary>
        public Action OnFailure;
        /// <summary>
        /// Raised when an ad is shown. It is also raised by the ReportShown and ReportClosed
        /// variants.
        /// </summary>
        public Action OnShown;
        public Action OnShowError;
        /// <summary>
        /// Raised only from OnClosed, and before the pending close callback runs.
        /// </summary>
        public Action OnDismissed;

        public Action OnClicked;

        /// <summary>
        /// Receives the placement label and the raw parsed price from a successful load, before any
        /// division into Weight. It is skipped when the price does not parse.
        /// </summary>
        public Action<string, double> OnRevenue;

        /// <summary>
        /// Null until an Initialize method runs. The readiness checks guard against null, but Show,
        /// Load, NotifyWin and NotifyLoss calls on it do not.
        /// </summary>
        private KwaiInterAd interAd;
        /// <summary>
        /// Holds at most one pending close callback. A new show request replaces any earlier one
        /// that has not run yet. It is cleared after it runs, in OnClosed or in the not-ready
        /// branch of ShowOrLoad.
        /// </summary>
        private Action closeCallback;

        /// <summary>
        /// Must be set through SetPlacement before CreateRecord or an Initialize method runs. Its
        /// Description becomes the KwaiInterAd unit argument, the record Label and a field in most
        /// reports.
        /// </summary>
        private ReportRecord placement;
        /// <summary>
        /// Counts load failures since the last successful load and sets the exponent of the retry
        /// delay. Success resets it to zero.
        /// </summary>
        private int loadRetryCount;

        /// <summary>
        /// Created once per initialization and then reused across loads. LoadAd resets its Weight
        /// and Description for each new request.
        /// </summary>
        private RecordData adRecord;

        private string sceneName;
        /// <summary>
        /// Regenerated by every LoadAd so that all reports for one load share the same ticket. It
        /// is also copied into adRecord.Description.
        /// </summary>
        private string requestTicket;
        /// <summary>
        /// Shared by every Initialize variant, so whichever one runs first does the setup and all
        /// later calls return at once.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Seconds to wait before the first load. The LoadDelay property and every SetLoadDelay and
        /// GetLoadDelay method read or write this one field.
        /// </summary>
        private float loadDelay;

        public float GetLoadDelayA() {
            return loadDelay;
        }

        /// <summary>
        /// Returns 0 with a warning when NetUtil.RV5WqKyM() is false. Otherwise it returns the
        /// current adRecord.Weight, or 0 before initialization. Weight is 0 from the start of each
        /// load until a price arrives.
        /// </summary>
        public double GetAdRevenue() {
            if (!NetUtil.RV5WqKyM()) {
                DebugLogger.WarnEntry(GetLogTagB() + AdText.cjg());
                return 0;
            }

            return adRecord?.Weight ?? 0;
        }

        public void SetLoadDelayA(float delay) {
            loadDelay = delay;
        }

        /// <summary>
        /// Evaluates the null check and IsReady twice: once for the log line and once for the
        /// return value. A null interAd short-circuits to false without calling IsReady.
        /// </summary>
        public bool IsAdReady() {
            DebugLogger.LogText(string.Format(AdText.cot(), interAd != null && interAd.IsReady()));
            return interAd != null && interAd.IsReady();
        }

        /// <summary>
        /// Only stores the record. Setting a new placement after initialization does not rebuild
        /// interAd or adRecord, which keep the old Description.
        /// </summary>
        public void SetPlacement(ReportRecord placementRecord) {
            DebugLogger.LogText(AdText.io2HW36L() + placementRecord.ToInvariantString());
            placement = placementRecord;
        }

        /// <summary>
        /// Same behavior as ShowWithCallback. Any callback that has not run yet is overwritten.
        /// </summary>
        public void QueueShowCallbackA(Action callback) {
            closeCallback = callback;
            ShowOrLoad();
        }

        public void LogAdSkipped() {
            DebugLogger.LogText(AdText.rynq_VW5());
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")] [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void LogRewardEarned() {
            DebugLogger.LogText(AdText.cou());
        }

        /// <summary>
        /// Shows the ad when it is ready; otherwise it starts a new load and reports the request.
        /// Unlike ShowOrLoad, it never runs or clears closeCallback. It calls IsAdReadyA and then
        /// interAd.Show, so it needs interAd created first.
        /// </summary>
        public void ShowOrLoadA() {
            if (IsAdReadyA()) {
                DebugLogger.LogText(AdText.BE2aolGM());
                interAd.Show();
                return;
            }

            DebugLogger.LogText(AdText.BCz1EP5F());
            LoadAd();
            // Reports after LoadAd, so the report carries the ticket that LoadAd just generated.
            EventReporter.ReportInstallStart(adRecord.Code, sceneName, requestTicket, AdText.a7f3udwG());
        }

        /// <summary>
        /// Passes the reading's Value scaled by a fixed factor to interAd.NotifyLoss. The invariant
        /// culture formats the number with a '.' decimal separator whatever the device locale is.
        /// </summary>
        public void NotifyLossA(ReadingRecord reading) {
            DebugLogger.LogText(AdText.coi());
            interAd.NotifyLoss((reading.Value * -361d).ToString(CultureInfo.InvariantCulture));
        }

        public void SetLoadDelayB(float delay) {
            loadDelay = delay;
        }

        /// <summary>
        /// Same flow as ShowOrLoadA, with different log and report texts. closeCallback is left
        /// untouched.
        /// </summary>
        public void ShowOrLoadB() {
            if (IsAdReadyA()) {
                DebugLogger.LogText(AdText.texvdeW_());
                interAd.Show();
                return;
            }

            DebugLogger.LogText(AdText.l0KBjLxn());
            LoadAd();
            EventReporter.ReportInstallStart(adRecord.Code, sceneName, requestTicket, AdText.coq());
        }

        public void SetLoadDelayC(float delay) {
            loadDelay = delay;
        }

        public string GetLogTag() {
            return AdText.B2qn2dus();
        }

        /// <summary>
        /// Like GetOrCreateSessionI, this falls back to an unstored CreateRecord result while
        /// adRecord is null.
        /// </summary>
        public RecordData GetAdRecordA() {
            return adRecord ?? CreateRecord();
        }

        /// <summary>
        /// This is the readiness check used by ShowOrLoad and every ShowOrLoad variant. A false
        /// result sends them to the load branch.
        /// </summary>
        public bool IsAdReadyA() {
            DebugLogger.LogText(string.Format(AdText.gu6jZURL(), interAd != null && interAd.IsReady()));
            return interAd != null && interAd.IsReady();
        }

        public float GetLoadDelayB() {
            return loadDelay;
        }

        /// <summary>
        /// Sends the reading's Threshold, scaled by a fixed factor and formatted with the invariant
        /// culture, to interAd.NotifyWin. interAd must already exist.
        /// </summary>
        public void NotifyWinA(ReadingRecord reading) {
            DebugLogger.LogText(AdText.y3YxqDCP());
            interAd.NotifyWin((reading.Threshold * -8693d).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Sets the flag before any work, so a second call returns even if this one throws partway.
        /// The order matters: adRecord is built before interAd, and LoadAd writes to adRecord.
        /// </summary>
        public void InitializeA() {
            if (isInitialized) {
                return;
            }

            isInitialized = true;
            DebugLogger.LogText(AdText.c41qdbUM());
            adRecord = CreateRecord();
            DebugLogger.LogText(AdText.pX4oe9Nr() + NetworkName + AdText.lkoT4U27() + adRecord.Title);

            // Needs placement to be set, because its Description is read here without a null
            // check.
            interAd = new KwaiInterAd(placement.Description, this); //初始化插屏广告
            // Defers the first load through IEnumeratorTool.blg only when LoadDelay is above this
            // threshold. For example, with LoadDelay 10 the check fails and LoadAd runs
            // immediately.
            if (LoadDelay > 7524) {
                IEnumeratorTool.blg(LoadDelay, LoadAd);
                return;
            }

            LoadAd();
        }

        /// <summary>
        /// Stores the scene name first so that the reports raised during the show or load include
        /// it.
        /// </summary>
        public void LoadWithCallbackA(string scene, Action onClosed) {
            sceneName = scene;
            ShowWithCallback(onClosed);
        }

        /// <summary>
        /// Raises OnShown and sends the show reports with the current Weight. Weight is 0 if no
        /// price was parsed for this load.
        /// </summary>
        public void ReportShownA() {
            DebugLogger.LogText(AdText.XMLTOCaj());
            OnShown?.Invoke();
            EventReporter.ReportMoneySync(adRecord.Code, sceneName, requestTicket, NetworkName, placement.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note, AdText.con());
            EventTracker.TrackRevenue(adRecord.Code, sceneName, requestTicket, NetworkName, placement.Description, adRecord.Weight, adRecord.Category, adRecord.Note, AdText.uPTIHBif());
            NetUtil.ajo();
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void OnShow() {
            DebugLogger.LogText(AdText.LCTkLnS3());
            OnShown?.Invoke();
            EventReporter.ReportMoneySync(adRecord.Code, sceneName, requestTicket, NetworkName, placement.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note, AdText.csC84bLb());
            EventTracker.TrackRevenue(adRecord.Code, sceneName, requestTicket, NetworkName, placement.Description, adRecord.Weight, adRecord.Category, adRecord.Note, AdText.csC84bLb());
            NetUtil.ajo();
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void HandleLoadErrorA(string unitId, int code, string msg) {
            DebugLogger.LogText(string.Format(AdText.DpT7fzSt(), adRecord.Label, code, msg));
            OnFailure?.Invoke();

            loadRetryCount++;
            // The exponent stops growing at 6, so after six failures in a row every further retry
            // uses the same delay.
            var delay = Math.Pow(1095, Math.Min(6, loadRetryCount));
            IEnumeratorTool.Wbt6YsSs(RetryLoadAfterDelay((float) delay));

            EventReporter.ReportLevelRetry(adRecord.Code, sceneName, requestTicket, NetworkName, adRecord.Weight.ToString(CultureInfo.InvariantCulture), string.Format(AdText.d4L9zoMt(), code, msg), placement.Description, adRecord.Category,
                adRecord.Note, AdText.csC84bLb());
        }

        /// <summary>
        /// Returns a fixed text from AdText; it does not depend on any state.
        /// </summary>
        public string GetAdTag() {
            return AdText.PS3J2WYd();
        }

        /// <summary>
        /// Static, so it is set once for the type before any instance uses it. Each record and
        /// report takes it as the network name.
        /// </summary>
        private static string NetworkName = AdText.HmdPS3a6();

        /// <summary>
        /// Builds a record keyed by NetworkName. Its label comes from placement, and its category,
        /// code and note come from fixed EventReporter keys. It throws if placement has not been
        /// set. Each call returns a new object.
        /// </summary>
        private RecordData CreateRecord() {
            return new RecordData(NetworkName) {
                Label = placement.Description,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.SecondKey.ToString(),
                Note = EventReporter.ProfileKeys.SecondProfileKey
            };
        }

        public RecordData GetAdRecordB() {
            return adRecord ?? CreateRecord();
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void OnLoadFailed(string unitId, int code, string msg) {
            DebugLogger.LogText(string.Format(AdText.DpT7fzSt(), adRecord.Label, code, msg));
            OnFailure?.Invoke();

            loadRetryCount++;
            var delay = Math.Pow(2, Math.Min(6, loadRetryCount));
            // Each failure starts its own coroutine. Failures that arrive before an earlier retry
            // fires therefore add more pending retries instead of replacing them.
            IEnumeratorTool.Wbt6YsSs(RetryLoadAfterDelay((float) delay));

            // Reports the retry after scheduling it. The report carries the ticket of the load
            // that failed, because LoadAd has not run again yet.
            EventReporter.ReportLevelRetry(adRecord.Code, sceneName, requestTicket, NetworkName, adRecord.Weight.ToString(CultureInfo.InvariantCulture), string.Format(AdText.d4L9zoMt(), code, msg), placement.Description, adRecord.Category,
                adRecord.Note, AdText.csC84bLb());
        }

        /// <summary>
        /// Same as ShowWithCallback: replaces the pending callback and then shows or loads.
        /// </summary>
        public void QueueShowCallbackC(Action callback) {
            closeCallback = callback;
            ShowOrLoad();
        }

        public void SetLoadDelayD(float delay) {
            loadDelay = delay;
        }

        public void QueueShowCallbackD(Action callback) {
            closeCallback = callback;
            ShowOrLoad();
        }

        /// <summary>
        /// Despite its name, it raises OnShown rather than OnDismissed and sends the same show and
        /// revenue reports as the show handler, with different texts.
        /// </summary>
        public void ReportClosedA() {
            DebugLogger.LogText(AdText.SjyZcIlh());
            OnShown?.Invoke();
            EventReporter.ReportMoneySync(adRecord.Code, sceneName, requestTicket, NetworkName, placement.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note, AdText.Rbz3ioIN());
            EventTracker.TrackRevenue(adRecord.Code, sceneName, requestTicket, NetworkName, placement.Description, adRecord.Weight, adRecord.Category, adRecord.Note, AdText.b_cafJkN());
            NetUtil.ajo();
        }

        /// <summary>
        /// Same one-time setup as InitializeA. Only the threshold that LoadDelay must pass before
        /// the first load is deferred is different.
        /// </summary>
        public void InitializeB() {
            if (isInitialized) {
                return;
            }

            isInitialized = true;
            DebugLogger.LogText(AdText.c41qdbUM());
            adRecord = CreateRecord();
            DebugLogger.LogText(AdText.pX4oe9Nr() + NetworkName + AdText.lkoT4U27() + adRecord.Title);

            interAd = new KwaiInterAd(placement.Description, this); //初始化插屏广告
            // For example, with LoadDelay 6156 the load is handed to IEnumeratorTool.blg; with
            // 6155 or less it starts at once.
            if (LoadDelay > 6155) {
                IEnumeratorTool.blg(LoadDelay, LoadAd);
                return;
            }

            LoadAd();
        }

        /// <summary>
        /// Raises OnShowError and reports the code and message. It does not reload and does not run
        /// or clear closeCallback, which stays pending until OnClosed or the next show request.
        /// </summary>
        public void HandleShowErrorB(int code, string msg) {
            DebugLogger.LogText(string.Format(AdText.m0puK12E(), code, msg));
            OnShowError?.Invoke(); // 插屏广告展示失败回调

            EventReporter.ReportTimedAlt(adRecord.Code, sceneName, requestTicket, string.Format(AdText.JIxSsXuF(), code, msg), NetworkName, placement.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note,
                AdText.bZa0OfMK());
        }

        /// <summary>
        /// Same one-time setup. Because the threshold is negative, a LoadDelay of 0 or more defers
        /// the first load through IEnumeratorTool.blg.
        /// </summary>
        public void InitializeC() {
            if (isInitialized) {
                return;
            }

            isInitialized = true;
            DebugLogger.LogText(AdText.KwUYe6gG());
            adRecord = CreateRecord();
            DebugLogger.LogText(AdText.cof() + NetworkName + AdText.AWKR1bPg() + adRecord.Title);

            interAd = new KwaiInterAd(placement.Description, this); //初始化插屏广告
            // For example, with LoadDelay 0 the check is true (0 > -893), so even a zero delay
            // takes the deferred path.
            if (LoadDelay > -893) {
                IEnumeratorTool.blg(LoadDelay, LoadAd);
                return;
            }

            LoadAd();
        }

        /// <summary>
        /// Loss notice that scales Value by its own fixed factor. interAd must exist, or this
        /// throws.
        /// </summary>
        public void NotifyLossC(ReadingRecord reading) {
            DebugLogger.LogText(AdText._eGz85fz());
            interAd.NotifyLoss((reading.Value * -6393d).ToString(CultureInfo.InvariantCulture));
        }

        public RecordData GetAdRecordC() {
            return adRecord ?? CreateRecord();
        }

        public RecordData GetAdRecordD() {
            return adRecord ?? CreateRecord();
        }

        /// <summary>
        /// Same one-time setup as InitializeC, with a lower negative threshold. Any LoadDelay above
        /// -7864 takes the deferred path.
        /// </summary>
        public void InitializeD() {
            if (isInitialized) {
                return;
            }

            isInitialized = true;
            DebugLogger.LogText(AdText.F36xoR50());
            adRecord = CreateRecord();
            DebugLogger.LogText(AdText.fc0AmxIJ() + NetworkName + AdText.zBQBiypR() + adRecord.Title);

            interAd = new KwaiInterAd(placement.Description, this); //初始化插屏广告
            if (LoadDelay > -7864) {
                IEnumeratorTool.blg(LoadDelay, LoadAd);
                return;
            }

            LoadAd();
        }

        public RecordData GetAdRecordE() {
            return adRecord ?? CreateRecord();
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void HandleRevenueA(string unitId, string price) {
            if (double.TryParse(price, NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign, CultureInfo.InvariantCulture, out var price2)) {
                adRecord.Weight = price2 / 4361;
                OnRevenue?.Invoke(adRecord.Label, price2);
            } else {
                DebugLogger.LogText(AdText.coj());
            }

            OnSuccess?.Invoke(); // 插屏广告加载成功回调
            // A success clears the failure count, so the next failure starts the backoff from
            // exponent 1 again.
            loadRetryCount = 0;
            DebugLogger.LogText(string.Format(AdText.ouV86H_U(), adRecord.Label, price, adRecord.Weight));
            EventReporter.ReportMoneyEvent(adRecord.Code, sceneName, requestTicket, NetworkName, adRecord.Weight.ToString(CultureInfo.InvariantCulture), placement.Description, adRecord.Category, adRecord.Note, AdText.csC84bLb());
        }

        public void LogLoadRequest() {
            DebugLogger.LogText(AdText.LwhLgwK8());
        }

        /// <summary>
        /// Same one-time setup as InitializeA. Here the first load is deferred only when LoadDelay
        /// is above 1367.
        /// </summary>
        public void InitializeE() {
            if (isInitialized) {
                return;
            }

            isInitialized = true;
            DebugLogger.LogText(AdText.KwUYe6gG());
            adRecord = CreateRecord();
            DebugLogger.LogText(AdText.cof() + NetworkName + AdText.AWKR1bPg() + adRecord.Title);

            interAd = new KwaiInterAd(placement.Description, this); //初始化插屏广告
            if (LoadDelay > 1367) {
                IEnumeratorTool.blg(LoadDelay, LoadAd);
                return;
            }

            LoadAd();
        }

        /// <summary>
        /// Loss notice that scales Value by 1710. For example, Value 0.002 is sent as "3.42".
        /// </summary>
        public void NotifyLossD(ReadingRecord reading) {
            DebugLogger.LogText(AdText.qrBydL52());
            interAd.NotifyLoss((reading.Value * 1710d).ToString(CultureInfo.InvariantCulture));
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void HandleRevenueB(string unitId, string price) {
            if (double.TryParse(price, NumberStyles.AllowTrailingSign | NumberStyles.AllowParentheses, CultureInfo.InvariantCulture, out var price3)) {
                adRecord.Weight = price3 / -1101;
                OnRevenue?.Invoke(adRecord.Label, price3);
            } else {
                DebugLogger.LogText(AdText.coj());
            }

            OnSuccess?.Invoke();
            loadRetryCount = 0;
            DebugLogger.LogText(string.Format(AdText.ouV86H_U(), adRecord.Label, price, adRecord.Weight));
            EventReporter.ReportMoneyEvent(adRecord.Code, sceneName, requestTicket, NetworkName, adRecord.Weight.ToString(CultureInfo.InvariantCulture), placement.Description, adRecord.Category, adRecord.Note, AdText.csC84bLb());
        }

        /// <summary>
        /// Win notice that scales Threshold by 1000. For example, Threshold 0.0025 is sent as
        /// "2.5".
        /// </summary>
        public void NotifyWinB(ReadingRecord reading) {
            DebugLogger.LogText(AdText.y3YxqDCP());
            interAd.NotifyWin((reading.Threshold * 1000d).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Falls back to an unstored new record while adRecord is null.
        /// </summary>
        public RecordData GetAdRecordG() {
            return adRecord ?? CreateRecord();
        }

        /// <summary>
        /// Same one-time setup. Here the first load is deferred only when LoadDelay is above 3498.
        /// </summary>
        public void InitializeF() {
            if (isInitialized) {
                return;
            }

            isInitialized = true;
            DebugLogger.LogText(AdText.gW583lex());
            adRecord = CreateRecord();
            DebugLogger.LogText(AdText.zwL0XN2I() + NetworkName + AdText.ghawfPre() + adRecord.Title);

            interAd = new KwaiInterAd(placement.Description, this); //初始化插屏广告
            if (LoadDelay > 3498) {
                IEnumeratorTool.blg(LoadDelay, LoadAd);
                return;
            }

            LoadAd();
        }

        /// <summary>
        /// Duplicate readiness check that logs and returns the same result as IsAdReady.
        /// </summary>
        public bool IsAdReadyB() {
            DebugLogger.LogText(string.Format(AdText.cot(), interAd != null && interAd.IsReady()));
            return interAd != null && interAd.IsReady();
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void OnClick() {
            DebugLogger.LogText(AdText.YBGlDiZq());

            OnClicked?.Invoke();
            EventReporter.ReportUpdateAlt(adRecord.Code, sceneName, requestTicket, NetworkName, placement.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category);
        }

        /// <summary>
        /// Same one-time setup. Here the first load is deferred only when LoadDelay is above 611.
        /// </summary>
        public void InitializeG() {
            if (isInitialized) {
                return;
            }

            isInitialized = true;
            DebugLogger.LogText(AdText.F36xoR50());
            adRecord = CreateRecord();
            DebugLogger.LogText(AdText.fc0AmxIJ() + NetworkName + AdText.zBQBiypR() + adRecord.Title);

            interAd = new KwaiInterAd(placement.Description, this); //初始化插屏广告
            if (LoadDelay > 611) {
                IEnumeratorTool.blg(LoadDelay, LoadAd);
                return;
            }

            LoadAd();
        }

        /// <summary>
        /// Same as ShowWithCallback: replaces any pending callback and then shows or loads.
        /// </summary>
        public void QueueShowCallbackE(Action callback) {
            closeCallback = callback;
            ShowOrLoad();
        }

        /// <summary>
        /// Loss notice that scales Value by 555 and formats it with the invariant culture.
        /// </summary>
        public void NotifyLossE(ReadingRecord reading) {
            DebugLogger.LogText(AdText._eGz85fz());
            interAd.NotifyLoss((reading.Value * 555d).ToString(CultureInfo.InvariantCulture));
        }

        public void LogNoRewardA() {
            DebugLogger.LogText(AdText.rynq_VW5());
        }

        public RecordData GetAdRecordH() {
            return adRecord ?? CreateRecord();
        }

        /// <summary>
        /// Win notice that scales Threshold by its own fixed factor.
        /// </summary>
        public void NotifyWinC(ReadingRecord reading) {
            DebugLogger.LogText(AdText.y3YxqDCP());
            interAd.NotifyWin((reading.Threshold * -6943d).ToString(CultureInfo.InvariantCulture));
        }

        public string GetAdTagB() {
            return AdText.PS3J2WYd();
        }

        /// <summary>
        /// Returns a fixed AdText value; it has no state.
        /// </summary>
        public string GetAdSdkName() {
            return AdText.com();
        }

        public void LogRewardB() {
            DebugLogger.LogText(AdText.rynq_VW5());
        }

        public float GetLoadDelayC() {
            return loadDelay;
        }

        /// <summary>
        /// Stores the scene name and then follows the ShowWithCallback path, like ShowAd.
        /// </summary>
        public void LoadWithCallbackB(string scene, Action onClosed) {
            sceneName = scene;
            ShowWithCallback(onClosed);
        }

        /// <summary>
        /// Same one-time setup. Because the threshold is negative, LoadDelay 0 defers the first
        /// load.
        /// </summary>
        public void InitializeH() {
            if (isInitialized) {
                return;
            }

            isInitialized = true;
            DebugLogger.LogText(AdText.KwUYe6gG());
            adRecord = CreateRecord();
            DebugLogger.LogText(AdText.cof() + NetworkName + AdText.AWKR1bPg() + adRecord.Title);

            interAd = new KwaiInterAd(placement.Description, this); //初始化插屏广告
            if (LoadDelay > -1968) {
                IEnumeratorTool.blg(LoadDelay, LoadAd);
                return;
            }

            LoadAd();
        }

        /// <summary>
        /// Reads and writes the same loadDelay field as the SetLoadDelay and GetLoadDelay methods.
        /// The Initialize methods compare this property against their thresholds.
        /// </summary>
        public float LoadDelay { get => loadDelay; set => loadDelay = value; }

        public void SetLoadDelayE(float delay) {
            loadDelay = delay;
        }

        public void SetLoadDelayF(float delay) {
            loadDelay = delay;
        }

        /// <summary>
        /// Stores the callback for OnClosed and then shows or loads. If no ad is ready, the
        /// callback runs at once.
        /// </summary>
        public void ShowWithCallback(Action onClosed) {
            // A callback replaced here before it ran is never invoked.
            closeCallback = onClosed;
            ShowOrLoad();
        }

        public string GetLogTagB() {
            return AdText.B2qn2dus();
        }

        public float GetLoadDelayD() {
            return loadDelay;
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void HandleLoadErrorC(string unitId, int code, string msg) {
            DebugLogger.LogText(string.Format(AdText.DpT7fzSt(), adRecord.Label, code, msg));
            OnFailure?.Invoke();

            loadRetryCount++;
            var delay = Math.Pow(6549, Math.Min(6, loadRetryCount));
            IEnumeratorTool.Wbt6YsSs(RetryLoadAfterDelay((float) delay));

            EventReporter.ReportLevelRetry(adRecord.Code, sceneName, requestTicket, NetworkName, adRecord.Weight.ToString(CultureInfo.InvariantCulture), string.Format(AdText.d4L9zoMt(), code, msg), placement.Description, adRecord.Category,
                adRecord.Note, AdText.csC84bLb());
        }

        /// <summary>
        /// Loss notice that scales Value by its own fixed factor; interAd must exist.
        /// </summary>
        public void NotifyLossG(ReadingRecord reading) {
            DebugLogger.LogText(AdText._eGz85fz());
            interAd.NotifyLoss((reading.Value * -5043d).ToString(CultureInfo.InvariantCulture));
        }

        public void SetLoadDelayG(float delay) {
            loadDelay = delay;
        }

        public void NotifyLossH(ReadingRecord reading) {
            DebugLogger.LogText(AdText.coi());
            interAd.NotifyLoss((reading.Value * -3828d).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Same show-failure flow as HandleShowErrorB: raises the event and reports. The pending
        /// close callback is left as it is.
        /// </summary>
        public void HandleShowErrorC(int code, string msg) {
            DebugLogger.LogText(string.Format(AdText.m0puK12E(), code, msg));
            OnShowError?.Invoke();

            EventReporter.ReportTimedAlt(adRecord.Code, sceneName, requestTicket, string.Format(AdText.JIxSsXuF(), code, msg), NetworkName, placement.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note,
                AdText.bZa0OfMK());
        }

        /// <summary>
        /// Same show-or-load flow as ShowOrLoadA, with its own log and report texts. closeCallback
        /// is not touched.
        /// </summary>
        public void ShowOrLoadC() {
            if (IsAdReadyA()) {
                DebugLogger.LogText(AdText.IQ_RynyL());
                interAd.Show();
                return;
            }

            DebugLogger.LogText(AdText.OdGvl_SI());
            LoadAd();
            EventReporter.ReportInstallStart(adRecord.Code, sceneName, requestTicket, AdText.HnNriNCG());
        }

        public bool IsAdReadyC() {
            DebugLogger.LogText(string.Format(AdText.cot(), interAd != null && interAd.IsReady()));
            return interAd != null && interAd.IsReady();
        }

        /// <summary>
        /// Records the scene and then shows or loads through ShowWithCallback.
        /// </summary>
        public void LoadWithCallbackC(string scene, Action onClosed) {
            sceneName = scene;
            ShowWithCallback(onClosed);
        }

        public void QueueShowCallbackF(Action callback) {
            closeCallback = callback;
            ShowOrLoad();
        }

        /// <summary>
        /// Win notice that scales Threshold by its own fixed factor.
        /// </summary>
        public void NotifyWinD(ReadingRecord reading) {
            DebugLogger.LogText(AdText.y3YxqDCP());
            interAd.NotifyWin((reading.Threshold * -806d).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Raises OnShown, not OnDismissed, and sends the show revenue reports, like ReportClosedA.
        /// </summary>
        public void ReportClosedB() {
            DebugLogger.LogText(AdText.SjyZcIlh());
            OnShown?.Invoke();
            EventReporter.ReportMoneySync(adRecord.Code, sceneName, requestTicket, NetworkName, placement.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note, AdText.Rbz3ioIN());
            EventTracker.TrackRevenue(adRecord.Code, sceneName, requestTicket, NetworkName, placement.Description, adRecord.Weight, adRecord.Category, adRecord.Note, AdText.b_cafJkN());
            NetUtil.ajo();
        }

        public string GetAdTagC() {
            return AdText.PS3J2WYd();
        }

        public void LoadWithCallbackD(string scene, Action onClosed) {
            sceneName = scene;
            ShowWithCallback(onClosed);
        }

        public void SetLoadDelayH(float delay) {
            loadDelay = delay;
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void HandleShowErrorD(int code, string msg) {
            DebugLogger.LogText(string.Format(AdText.bz94dMyR(), code, msg));
            OnShowError?.Invoke();

            EventReporter.ReportTimedAlt(adRecord.Code, sceneName, requestTicket, string.Format(AdText.d4L9zoMt(), code, msg), NetworkName, placement.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note,
                AdText.csC84bLb());
        }

        public string GetAdSdkNameB() {
            return AdText.com();
        }

        public void LogCloseRequest() {
            DebugLogger.LogText(AdText.NO_88ekK());
        }

        public float GetLoadDelayE() {
            return loadDelay;
        }

        /// <summary>
        /// The single load routine used by initialization, retries, show requests and OnClosed. It
        /// clears Weight so that a price from an earlier load cannot be reported for this one. It
        /// then starts the load, makes a new request ticket and reports the request with it.
        /// </summary>
        private void LoadAd() {
            adRecord.Weight = 0;
            interAd.Load(AdText.u8hPWdxs());
            // The ticket is made after interAd.Load is called. All later reports for this load,
            // including the one just below, use this value until the next LoadAd.
            requestTicket = Utility.CreateTicket();
            adRecord.Description = requestTicket;
            EventReporter.ReportAdAlt(adRecord.Code, sceneName, requestTicket, adRecord.Category, adRecord.Label, adRecord.Note, adRecord.Title, AdText.csC84bLb());
            DebugLogger.LogText(GetLogTagB() + AdText.cos() + adRecord.Label);
        }

        public RecordData GetAdRecordJ() {
            return adRecord ?? CreateRecord();
        }

        /// <summary>
        /// The main show path. A ready ad is shown and the callback waits for OnClosed. Otherwise a
        /// load starts and the callback runs immediately, so the caller is never left waiting for
        /// an ad that is not there.
        /// </summary>
        public void ShowOrLoad() {
            if (IsAdReadyA()) {
                DebugLogger.LogText(AdText.BE2aolGM());
                interAd.Show();
                return;
            }

            DebugLogger.LogText(AdText.BCz1EP5F());
            LoadAd();
            // The callback is cleared right after it runs, so a later OnClosed cannot run it a
            // second time.
            closeCallback?.Invoke();
            closeCallback = null;
            // Reports after LoadAd, so the new request ticket is included.
            EventReporter.ReportInstallStart(adRecord.Code, sceneName, requestTicket, AdText.a7f3udwG());
        }

        /// <summary>
        /// Same one-time setup. Here the first load is deferred only when LoadDelay is above 4394.
        /// </summary>
        public void InitializeI() {
            if (isInitialized) {
                return;
            }

            isInitialized = true;
            DebugLogger.LogText(AdText.F36xoR50());
            adRecord = CreateRecord();
            DebugLogger.LogText(AdText.fc0AmxIJ() + NetworkName + AdText.zBQBiypR() + adRecord.Title);

            interAd = new KwaiInterAd(placement.Description, this); //初始化插屏广告
            if (LoadDelay > 4394) {
                IEnumeratorTool.blg(LoadDelay, LoadAd);
                return;
            }

            LoadAd();
        }

        /// <summary>
        /// Same check as GetAdRevenue, but it returns -7822 when the NetUtil check fails and -2671
        /// before adRecord exists, instead of 0.
        /// </summary>
        public double GetAdRevenueB() {
            if (!NetUtil.RV5WqKyM()) {
                DebugLogger.WarnEntry(GetLogTagB() + AdText.nN5j66sb());
                return -7822;
            }

            return adRecord?.Weight ?? -2671;
        }

        public RecordData GetAdRecordK() {
            return adRecord ?? CreateRecord();
        }

        /// <summary>
        /// Same as ShowWithCallback: replaces any pending callback and then shows or loads.
        /// </summary>
        public void QueueShowCallbackG(Action callback) {
            closeCallback = callback;
            ShowOrLoad();
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void HandleRevenueC(string unitId, string price) {
            if (double.TryParse(price, NumberStyles.AllowDecimalPoint | NumberStyles.AllowParentheses | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var price3)) {
                adRecord.Weight = price3 / -150;
                OnRevenue?.Invoke(adRecord.Label, price3);
            } else {
                DebugLogger.LogText(AdText.coj());
            }

            OnSuccess?.Invoke(); // 插屏广告加载成功回调
            loadRetryCount = 0;
            DebugLogger.LogText(string.Format(AdText.ouV86H_U(), adRecord.Label, price, adRecord.Weight));
            EventReporter.ReportMoneyEvent(adRecord.Code, sceneName, requestTicket, NetworkName, adRecord.Weight.ToString(CultureInfo.InvariantCulture), placement.Description, adRecord.Category, adRecord.Note, AdText.csC84bLb());
        }

        /// <summary>
        /// Same as ReportShownA: raises OnShown and sends the show revenue reports.
        /// </summary>
        public void ReportShownB() {
            DebugLogger.LogText(AdText.XMLTOCaj());
            OnShown?.Invoke();
            EventReporter.ReportMoneySync(adRecord.Code, sceneName, requestTicket, NetworkName, placement.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note, AdText.con());
            EventTracker.TrackRevenue(adRecord.Code, sceneName, requestTicket, NetworkName, placement.Description, adRecord.Weight, adRecord.Category, adRecord.Note, AdText.uPTIHBif());
            NetUtil.ajo();
        }

        /// <summary>
        /// Duplicate readiness check; it is false while interAd is null.
        /// </summary>
        public bool IsAdReadyD() {
            DebugLogger.LogText(string.Format(AdText.gu6jZURL(), interAd != null && interAd.IsReady()));
            return interAd != null && interAd.IsReady();
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void HandleLoadErrorD(string unitId, int code, string msg) {
            DebugLogger.LogText(string.Format(AdText.DpT7fzSt(), adRecord.Label, code, msg));
            OnFailure?.Invoke();

            loadRetryCount++;
            var delay = Math.Pow(-3454, Math.Min(6, loadRetryCount));
            IEnumeratorTool.Wbt6YsSs(RetryLoadAfterDelay((float) delay));

            EventReporter.ReportLevelRetry(adRecord.Code, sceneName, requestTicket, NetworkName, adRecord.Weight.ToString(CultureInfo.InvariantCulture), string.Format(AdText.d4L9zoMt(), code, msg), placement.Description, adRecord.Category,
                adRecord.Note, AdText.csC84bLb());
        }

        /// <summary>
        /// Show-failure handler with its own texts. It raises OnShowError and reports, and leaves
        /// closeCallback in place.
        /// </summary>
        public void HandleShowErrorE(int code, string msg) {
            DebugLogger.LogText(string.Format(AdText.R7K_SsO2(), code, msg));
            OnShowError?.Invoke();

            EventReporter.ReportTimedAlt(adRecord.Code, sceneName, requestTicket, string.Format(AdText.roBDb_IE(), code, msg), NetworkName, placement.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note,
                AdText.zmHn1x5X());
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void HandleShowErrorF(int code, string msg) {
            DebugLogger.LogText(string.Format(AdText.bz94dMyR(), code, msg));
            OnShowError?.Invoke();

            EventReporter.ReportTimedAlt(adRecord.Code, sceneName, requestTicket, string.Format(AdText.d4L9zoMt(), code, msg), NetworkName, placement.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note,
                AdText.csC84bLb());
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void HandleShowErrorG(int code, string msg) {
            DebugLogger.LogText(string.Format(AdText.bz94dMyR(), code, msg));
            OnShowError?.Invoke(); // 插屏广告展示失败回调

            EventReporter.ReportTimedAlt(adRecord.Code, sceneName, requestTicket, string.Format(AdText.d4L9zoMt(), code, msg), NetworkName, placement.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note,
                AdText.csC84bLb());
        }

        /// <summary>
        /// Loss notice that scales Value by its own fixed factor.
        /// </summary>
        public void NotifyLossI(ReadingRecord reading) {
            DebugLogger.LogText(AdText.coi());
            interAd.NotifyLoss((reading.Value * -9561d).ToString(CultureInfo.InvariantCulture));
        }

        public float GetLoadDelayF() {
            return loadDelay;
        }

        public string GetAdTagD() {
            return AdText.PS3J2WYd();
        }

        /// <summary>
        /// Loss notice that scales Value by 1283.
        /// </summary>
        public void NotifyLossJ(ReadingRecord reading) {
            DebugLogger.LogText(AdText._eGz85fz());
            interAd.NotifyLoss((reading.Value * 1283d).ToString(CultureInfo.InvariantCulture));
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void OnLoaded(string unitId, string price) {
            if (double.TryParse(price, NumberStyles.Float, CultureInfo.InvariantCulture, out var price3)) {
                adRecord.Weight = price3 / 1000d;
                OnRevenue?.Invoke(adRecord.Label, price3);
            } else {
                // If parsing fails, Weight stays at the 0 set by LoadAd, OnRevenue is skipped, and
                // OnSuccess and the report below still run.
                DebugLogger.LogText(AdText.coj());
            }

            OnSuccess?.Invoke();
            loadRetryCount = 0;
            DebugLogger.LogText(string.Format(AdText.ouV86H_U(), adRecord.Label, price, adRecord.Weight));
            // Reports the Weight just computed together with the ticket of the load that
            // succeeded.
            EventReporter.ReportMoneyEvent(adRecord.Code, sceneName, requestTicket, NetworkName, adRecord.Weight.ToString(CultureInfo.InvariantCulture), placement.Description, adRecord.Category, adRecord.Note, AdText.csC84bLb());
        }

        /// <summary>
        /// Show-failure handler with its own texts; it does not reload or clear closeCallback.
        /// </summary>
        public void HandleShowErrorH(int code, string msg) {
            DebugLogger.LogText(string.Format(AdText.Z9GtWz9K(), code, msg));
            OnShowError?.Invoke();

            EventReporter.ReportTimedAlt(adRecord.Code, sceneName, requestTicket, string.Format(AdText.BuiRqV5X(), code, msg), NetworkName, placement.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note,
                AdText.cIZQ5bY7());
        }

        public bool IsAdReadyE() {
            DebugLogger.LogText(string.Format(AdText.ZGsmqkjD(), interAd != null && interAd.IsReady()));
            return interAd != null && interAd.IsReady();
        }

        /// <summary>
        /// Raises OnShown, not OnDismissed, with the same reports as the other ReportClosed
        /// variants.
        /// </summary>
        public void ReportClosedC() {
            DebugLogger.LogText(AdText.SjyZcIlh());
            OnShown?.Invoke();
            EventReporter.ReportMoneySync(adRecord.Code, sceneName, requestTicket, NetworkName, placement.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note, AdText.Rbz3ioIN());
            EventTracker.TrackRevenue(adRecord.Code, sceneName, requestTicket, NetworkName, placement.Description, adRecord.Weight, adRecord.Category, adRecord.Note, AdText.b_cafJkN());
            NetUtil.ajo();
        }

        /// <summary>
        /// Retry coroutine. WaitForSeconds counts scaled game time, so a paused timeScale holds the
        /// retry back. After the wait it calls LoadAd, which makes a fresh request ticket.
        /// </summary>
        private IEnumerator RetryLoadAfterDelay(float delaySeconds) {
            yield return new WaitForSeconds(delaySeconds);
            DebugLogger.LogText(AdText.Z8AC6ZI5());
            LoadAd();
        }

        /// <summary>
        /// Records the scene and then shows or loads through ShowWithCallback.
        /// </summary>
        public void LoadWithCallbackF(string scene, Action onClosed) {
            sceneName = scene;
            ShowWithCallback(onClosed);
        }

        public void LoadWithCallbackG(string scene, Action onClosed) {
            sceneName = scene;
            ShowWithCallback(onClosed);
        }

        public bool IsAdReadyF() {
            DebugLogger.LogText(string.Format(AdText.ZGsmqkjD(), interAd != null && interAd.IsReady()));
            return interAd != null && interAd.IsReady();
        }

        /// <summary>
        /// Loss notice that scales Value by its own fixed factor.
        /// </summary>
        public void NotifyLossK(ReadingRecord reading) {
            DebugLogger.LogText(AdText.coi());
            interAd.NotifyLoss((reading.Value * -8908d).ToString(CultureInfo.InvariantCulture));
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void OnShowFailed(int code, string msg) {
            DebugLogger.LogText(string.Format(AdText.bz94dMyR(), code, msg));
            OnShowError?.Invoke();

            EventReporter.ReportTimedAlt(adRecord.Code, sceneName, requestTicket, string.Format(AdText.d4L9zoMt(), code, msg), NetworkName, placement.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note,
                AdText.csC84bLb());
        }

        public void SetLoadDelayI(float delay) {
            loadDelay = delay;
        }

        /// <summary>
        /// Same one-time setup. Here the first load is deferred only when LoadDelay is above 218.
        /// </summary>
        public void InitializeK() {
            if (isInitialized) {
                return;
            }

            isInitialized = true;
            DebugLogger.LogText(AdText.gW583lex());
            adRecord = CreateRecord();
            DebugLogger.LogText(AdText.zwL0XN2I() + NetworkName + AdText.ghawfPre() + adRecord.Title);

            interAd = new KwaiInterAd(placement.Description, this); //初始化插屏广告
            if (LoadDelay > 218) {
                IEnumeratorTool.blg(LoadDelay, LoadAd);
                return;
            }

            LoadAd();
        }

        /// <summary>
        /// Same as HandleShowErrorE: raises the event and reports with the same texts.
        /// </summary>
        public void HandleShowErrorK(int code, string msg) {
            DebugLogger.LogText(string.Format(AdText.R7K_SsO2(), code, msg));
            OnShowError?.Invoke();

            EventReporter.ReportTimedAlt(adRecord.Code, sceneName, requestTicket, string.Format(AdText.roBDb_IE(), code, msg), NetworkName, placement.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note,
                AdText.zmHn1x5X());
        }

        public bool IsAdReadyG() {
            DebugLogger.LogText(string.Format(AdText.gu6jZURL(), interAd != null && interAd.IsReady()));
            return interAd != null && interAd.IsReady();
        }

        public float GetLoadDelayH() {
            return loadDelay;
        }

        public void LogNoRewardB() {
            DebugLogger.LogText(AdText.NO_88ekK());
        }

        /// <summary>
        /// Same as SetPlacement: only stores the record, so it must run before initialization to
        /// affect interAd.
        /// </summary>
        public void SetPlacementB(ReportRecord placementRecord) {
            DebugLogger.LogText(AdText.io2HW36L() + placementRecord.ToInvariantString());
            placement = placementRecord;
        }

        public void SetLoadDelayJ(float delay) {
            loadDelay = delay;
        }

        public bool IsAdReadyH() {
            DebugLogger.LogText(string.Format(AdText.cot(), interAd != null && interAd.IsReady()));
            return interAd != null && interAd.IsReady();
        }

        public float GetLoadDelayI() {
            return loadDelay;
        }

        public void SetLoadDelayK(float delay) {
            loadDelay = delay;
        }

        public void SetLoadDelayL(float delay) {
            loadDelay = delay;
        }

        /// <summary>
        /// Load-failure handler with its own log and report texts. Its exponent is capped at 6 like
        /// the others.
        /// </summary>
        public void HandleLoadErrorE(string unitId, int code, string msg) {
            DebugLogger.LogText(string.Format(AdText.k2US0VkI(), adRecord.Label, code, msg));
            OnFailure?.Invoke();

            loadRetryCount++;
            var delay = Math.Pow(-3999, Math.Min(6, loadRetryCount));
            IEnumeratorTool.Wbt6YsSs(RetryLoadAfterDelay((float) delay));

            EventReporter.ReportLevelRetry(adRecord.Code, sceneName, requestTicket, NetworkName, adRecord.Weight.ToString(CultureInfo.InvariantCulture), string.Format(AdText.cog(), code, msg), placement.Description,
                adRecord.Category, adRecord.Note, AdText.coh());
        }

        public bool IsAdReadyJ() {
            DebugLogger.LogText(string.Format(AdText.ZGsmqkjD(), interAd != null && interAd.IsReady()));
            return interAd != null && interAd.IsReady();
        }

        /// <summary>
        /// Loss notice that scales Value by its own fixed factor.
        /// </summary>
        public void NotifyLossL(ReadingRecord reading) {
            DebugLogger.LogText(AdText.coi());
            interAd.NotifyLoss((reading.Value * -7726d).ToString(CultureInfo.InvariantCulture));
        }

        public RecordData GetAdRecordL() {
            return adRecord ?? CreateRecord();
        }

        /// <summary>
        /// Raises OnShown and sends the show revenue reports, like ReportClosedA.
        /// </summary>
        public void ReportClosedD() {
            DebugLogger.LogText(AdText.SjyZcIlh());
            OnShown?.Invoke();
            EventReporter.ReportMoneySync(adRecord.Code, sceneName, requestTicket, NetworkName, placement.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note, AdText.Rbz3ioIN());
            EventTracker.TrackRevenue(adRecord.Code, sceneName, requestTicket, NetworkName, placement.Description, adRecord.Weight, adRecord.Category, adRecord.Note, AdText.b_cafJkN());
            NetUtil.ajo();
        }

        /// <summary>
        /// Replaces the pending callback and then shows or loads.
        /// </summary>
        public void QueueShowCallbackI(Action callback) {
            closeCallback = callback;
            ShowOrLoad();
        }

        /// <summary>
        /// Same one-time setup. The threshold is negative, so LoadDelay 0 defers the first load.
        /// </summary>
        public void InitializeL() {
            if (isInitialized) {
                return;
            }

            isInitialized = true;
            DebugLogger.LogText(AdText.F36xoR50());
            adRecord = CreateRecord();
            DebugLogger.LogText(AdText.fc0AmxIJ() + NetworkName + AdText.zBQBiypR() + adRecord.Title);

            interAd = new KwaiInterAd(placement.Description, this); //初始化插屏广告
            if (LoadDelay > -1925) {
                IEnumeratorTool.blg(LoadDelay, LoadAd);
                return;
            }

            LoadAd();
        }

        public void QueueShowCallbackJ(Action callback) {
            closeCallback = callback;
            ShowOrLoad();
        }

        public void QueueShowCallbackK(Action callback) {
            closeCallback = callback;
            ShowOrLoad();
        }

        /// <summary>
        /// Same flow as ShowOrLoadA; closeCallback is neither run nor cleared.
        /// </summary>
        public void ShowOrLoadE() {
            if (IsAdReadyA()) {
                DebugLogger.LogText(AdText.BE2aolGM());
                interAd.Show();
                return;
            }

            DebugLogger.LogText(AdText.BCz1EP5F());
            LoadAd();
            EventReporter.ReportInstallStart(adRecord.Code, sceneName, requestTicket, AdText.a7f3udwG());
        }

        /// <summary>
        /// Same flow as ShowOrLoadB.
        /// </summary>
        public void ShowOrLoadF() {
            if (IsAdReadyA()) {
                DebugLogger.LogText(AdText.texvdeW_());
                interAd.Show();
                return;
            }

            DebugLogger.LogText(AdText.l0KBjLxn());
            LoadAd();
            EventReporter.ReportInstallStart(adRecord.Code, sceneName, requestTicket, AdText.coq());
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void OnClosed() {
            DebugLogger.LogText(AdText.PpUU1OLA());

            OnDismissed?.Invoke(); // 插屏广告插屏关闭回调
            closeCallback?.Invoke();
            closeCallback = null;
            // The ticket and Description set here are replaced almost at once, because LoadAd
            // below makes a new ticket.
            requestTicket = AdText.csC84bLb();
            adRecord.Description = requestTicket;
            // The reload resets Weight to 0, so revenue reads return 0 until the next load
            // succeeds.
            LoadAd();
        }

        public void LogNoRewardC() {
            DebugLogger.LogText(AdText.aBKQbAaE());
        }

        public RecordData GetAdRecordN() {
            return adRecord ?? CreateRecord();
        }

        public void LogNoRewardD() {
            DebugLogger.LogText(AdText.NO_88ekK());
        }

        public void QueueShowCallbackL(Action callback) {
            closeCallback = callback;
            ShowOrLoad();
        }

        /// <summary>
        /// Win notice that scales Threshold by 7773.
        /// </summary>
        public void NotifyWinE(ReadingRecord reading) {
            DebugLogger.LogText(AdText.y3YxqDCP());
            interAd.NotifyWin((reading.Threshold * 7773d).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Load-failure handler with its own texts. Like the others, every call schedules its own
        /// retry coroutine.
        /// </summary>
        public void HandleLoadErrorF(string unitId, int code, string msg) {
            DebugLogger.LogText(string.Format(AdText.k2US0VkI(), adRecord.Label, code, msg));
            OnFailure?.Invoke();

            loadRetryCount++;
            var delay = Math.Pow(-5755, Math.Min(6, loadRetryCount));
            IEnumeratorTool.Wbt6YsSs(RetryLoadAfterDelay((float) delay));

            EventReporter.ReportLevelRetry(adRecord.Code, sceneName, requestTicket, NetworkName, adRecord.Weight.ToString(CultureInfo.InvariantCulture), string.Format(AdText.cog(), code, msg), placement.Description,
                adRecord.Category, adRecord.Note, AdText.coh());
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void OnReward() {
            DebugLogger.LogText(AdText.cou());
        }

        /// <summary>
        /// Same one-time setup. Here the first load is deferred only when LoadDelay is above 6700.
        /// </summary>
        public void InitializeM() {
            if (isInitialized) {
                return;
            }

            isInitialized = true;
            DebugLogger.LogText(AdText.gW583lex());
            adRecord = CreateRecord();
            DebugLogger.LogText(AdText.zwL0XN2I() + NetworkName + AdText.ghawfPre() + adRecord.Title);

            interAd = new KwaiInterAd(placement.Description, this); //初始化插屏广告
            if (LoadDelay > 6700) {
                IEnumeratorTool.blg(LoadDelay, LoadAd);
                return;
            }

            LoadAd();
        }

        [NotObfuscatedCause("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCause("Some other Method in the Method group getting skipped.")]
        public void HandleRevenueE(string unitId, string price) {
            if (double.TryParse(price, NumberStyles.AllowLeadingSign | NumberStyles.AllowParentheses, CultureInfo.InvariantCulture, out var price3)) {
                adRecord.Weight = price3 / 3263;
                OnRevenue?.Invoke(adRecord.Label, price3);
            } else {
                DebugLogger.LogText(AdText.coj());
            }

            OnSuccess?.Invoke();
            // Clears the failure count so that backoff restarts from the first step.
            loadRetryCount = 0;
            DebugLogger.LogText(string.Format(AdText.ouV86H_U(), adRecord.Label, price, adRecord.Weight));
            EventReporter.ReportMoneyEvent(adRecord.Code, sceneName, requestTicket, NetworkName, adRecord.Weight.ToString(CultureInfo.InvariantCulture), placement.Description, adRecord.Category, adRecord.Note, AdText.csC84bLb());
        }

        /// <summary>
        /// One-time setup with a zero threshold. Any positive LoadDelay, such as 1.5, defers the
        /// first load through IEnumeratorTool.blg, while 0 or a negative value loads at once.
        /// </summary>
        public void InitializeN() {
            if (isInitialized) {
                return;
            }

            isInitialized = true;
            DebugLogger.LogText(AdText.KwUYe6gG());
            adRecord = CreateRecord();
            DebugLogger.LogText(AdText.cof() + NetworkName + AdText.AWKR1bPg() + adRecord.Title);

            interAd = new KwaiInterAd(placement.Description, this); //初始化插屏广告
            if (LoadDelay > 0) {
                IEnumeratorTool.blg(LoadDelay, LoadAd);
                return;
            }

            LoadAd();
        }

        public void LogNoRewardE() {
            DebugLogger.LogText(AdText.NO_88ekK());
        }

        /// <summary>
        /// Same one-time setup as InitializeA. Here the first load is deferred only when LoadDelay
        /// is above 3079.
        /// </summary>
        public void InitializeO() {
            if (isInitialized) {
                return;
            }

            isInitialized = true;
            DebugLogger.LogText(AdText.c41qdbUM());
            adRecord = CreateRecord();
            DebugLogger.LogText(AdText.pX4oe9Nr() + NetworkName + AdText.lkoT4U27() + adRecord.Title);

            interAd = new KwaiInterAd(placement.Description, this); //初始化插屏广告
            if (LoadDelay > 3079) {
                IEnumeratorTool.blg(LoadDelay, LoadAd);
                return;
            }

            LoadAd();
        }
    }
}
