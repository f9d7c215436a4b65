/*
 * Loads and shows Google Mobile Ads rewarded ads for one ad unit, and reports each step to
 * EventReporter, AnalyticsBridge and AdLogger. A config must be applied first through one of the
 * setters. Then one of the record-and-load methods builds adRecord and calls LoadRewardedAd, and
 * HandleAdLoaded either keeps the ad and hooks its events or schedules a retry with a growing
 * delay. Show requests go through ConnectWithCallbacks or its copies, which store reward and close
 * callbacks that the ad's event handlers later fire and clear. Closing the ad or failing to show
 * it starts the next load, so a fresh ad is requested right after each use.
 */
namespace AdSdk {
	[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
	[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because the type might be a type called through reflection.")]
	[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
	[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Class: Because the type might be a type called through reflection.")]
	public class RewardedAdController3 : IConnectable, IClientBase {
		/// <summary>
		/// Public hooks raised from the private handlers: loaded and load-failed from
		/// HandleAdLoaded, the rest from the click, impression, show-failure and close handlers.
		/// Each is skipped when it is null.
		/// </summary>
		public System.Action OnAdLoaded;
		public System.Action OnAdLoadFailed;
		public System.Action OnRewardClicked;
		public System.Action OnImpressionRecorded;
		public System.Action OnAdFailedToShow;
		public System.Action OnAdClosed;
		/// <summary>
		/// Set by the config setters. Its AdUnitId is read by every load and by most reports, so
		/// loading throws if no config has been set.
		/// </summary>
		private AdEventReport adConfig;
		/// <summary>
		/// Pending reward result for the current show. It is cleared after its one call, so it
		/// fires once: true on reward, or false on not-ready, show failure or close without a
		/// reward.
		/// </summary>
		private System.Action<bool> rewardCallback;
		/// <summary>
		/// Called once on the next close, then cleared. A show that finds no ready ad keeps it
		/// stored, so it waits for some later close.
		/// </summary>
		private System.Action closedCallback;
		/// <summary>
		/// The loaded ad, or null while none is held. Each load destroys and drops it first, so
		/// readiness checks return false until HandleAdLoaded stores a new one.
		/// </summary>
		private GoogleMobileAds.Api.RewardedAd rewardedAd;
		/// <summary>
		/// Load failures since the last success. It drives the retry delay in HandleAdLoaded and is
		/// reset to zero on a successful load.
		/// </summary>
		private int retryCount;
		/// <summary>
		/// Context sent with the reports, built by CreateAdRecord. Loading and most handlers
		/// dereference it, so one of the record-and-load methods must run before any plain load.
		/// </summary>
		private TextRecord adRecord;
		private string placementName;
		/// <summary>
		/// Id of the latest load request, also copied into adRecord.Code, and passed to every
		/// report.
		/// </summary>
		private string requestId;
		/// <summary>
		/// Time the latest load began. HandleAdLoaded pairs it with the time of its callback for
		/// the load-time report.
		/// </summary>
		private float loadStartTime;
		/// <summary>
		/// Logs the formatted config before storing it, so a null config throws here. It starts no
		/// load, so the new ad unit is used from the next load on.
		/// </summary>
		public void ApplyAdConfig(AdEventReport config) {
			AdLogger.Log(LocalizedStrings.Messages.ConfigSetLog() + config.FormatReport());
			adConfig = config;
		}
		/// <summary>
		/// Runs on the ad's paid event. It converts the paid value with ToMegaUnits and stores it
		/// in adRecord.Amount, so later reports for this record carry that value instead of the
		/// base value set by CreateAdRecord. It then forwards the amount to AdmobAdManager,
		/// EventReporter and AnalyticsBridge.
		/// </summary>
		private void HandlePaidEvent(GoogleMobileAds.Api.AdValue adValue) {
			AdLogger.Log(string.Format(LocalizedStrings.Messages.PaidEventFormat(), adValue.Precision, adValue.CurrencyCode, adValue.Value));
			adRecord.Amount = AdmobAdManager.ToMegaUnits(adValue.Value);
			AdmobAdManager.ReportRewardedLoadTime(adRecord.Amount);
			EventReporter.ReportRewardEvent(adRecord.Note, placementName, requestId, adSource, adConfig.AdUnitId, AdmobAdManager.FormatRevenue(adRecord.Amount), adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.DefaultTag());
			AnalyticsBridge.TrackPurchase(adRecord.Note, placementName, requestId, adSource, adConfig.AdUnitId, adRecord.Amount, adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.DefaultTag());
		}
		/// <summary>
		/// Starts over with a fresh record, which drops the paid amount and request id held by the
		/// old one, and then loads. The other record-and-load methods do the same and differ only
		/// in their log message.
		/// </summary>
		public void RestartAdLoad() {
			AdLogger.Log(LocalizedStrings.Messages.ResumeLog());
			adRecord = CreateAdRecord();
			LoadRewardedAd();
		}
		/// <summary>
		/// False when no ad is held, with a log line; otherwise the SDK's own CanShowAd answer. The
		/// other readiness methods copy these steps and use their own log messages.
		/// </summary>
		public bool IsReady() {
			if (rewardedAd == null) {
				AdLogger.Log(LocalizedStrings.Messages.AdNotLoadedLog());
				return false;
			}
			return rewardedAd.CanShowAd();
		}
		/// <summary>
		/// Same steps as LoadRewardedAd, but the load report carries the reload tag.
		/// </summary>
		public void LoadAdNow() {
			if (rewardedAd != null) {
				rewardedAd.Destroy();
				rewardedAd = null;
			}
			GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest();
			// The result comes back through HandleAdLoaded, which stores the ad or schedules a
			// retry.
			GoogleMobileAds.Api.RewardedAd.Load(adConfig.AdUnitId, request, new System.Action<GoogleMobileAds.Api.RewardedAd, GoogleMobileAds.Api.LoadAdError>(HandleAdLoaded));
			requestId = RequestIdGenerator.NewId();
			adRecord.Code = requestId;
			EventReporter.ReportTutorialEvent(adRecord.Note, placementName, requestId, adRecord.Alias, adRecord.Suffix, adRecord.Remark, adRecord.Prefix, LocalizedStrings.Messages.ReloadTag());
			// Start time for the load-duration report sent from HandleAdLoaded.
			loadStartTime = global::TimeSource.Now;
		}
		/// <summary>
		/// Only logs; the record argument is not read. The other OnAdEvent methods, SetOptions and
		/// RestoreOptions work the same way.
		/// </summary>
		public void OnAdEventOne(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogA());
		}
		public void OnAdEventTwo(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogB());
		}
		public void OnAdEventThree(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogC());
		}
		public bool CanShowRewarded() {
			if (rewardedAd == null) {
				AdLogger.Log(LocalizedStrings.Messages.AdNotLoadedLog());
				return false;
			}
			return rewardedAd.CanShowAd();
		}
		/// <summary>
		/// Same as ApplyAdConfig. None of the setters reload, so an ad that is already loaded keeps
		/// its old unit.
		/// </summary>
		public void SetAdConfigTwo(AdEventReport config) {
			AdLogger.Log(LocalizedStrings.Messages.ConfigSetLog() + config.FormatReport());
			adConfig = config;
		}
		private void HandleAdOpened() {
			AdLogger.Log(LocalizedStrings.Messages.AdOpenedLog());
		}
		/// <summary>
		/// When AdmobAdManager.IsQuotaReached is false, it warns and returns a fixed value. When a
		/// record exists and an ad is ready, it returns the record's current Amount. Otherwise it
		/// returns a second fixed value. The other ReadRevenueEstimate methods follow these steps
		/// with their own constants.
		/// </summary>
		public double ReadRevenueEstimateOne() {
			if (!AdmobAdManager.IsQuotaReached()) {
				AdLogger.Warn(GetLabel() + LocalizedStrings.Messages.QuotaReachedSuffix());
				return 4978D;
			}
			// IsReady logs when no ad is held, so this check can add a log line.
			if (adRecord != null && IsReady()) {
				return adRecord.Amount;
			}
			return 9923D;
		}
		public void SetAdConfigThree(AdEventReport config) {
			AdLogger.Log(LocalizedStrings.Messages.ConfigSetLog() + config.FormatReport());
			adConfig = config;
		}
		public void SetAdConfigFour(AdEventReport config) {
			AdLogger.Log(LocalizedStrings.Messages.ConfigAppliedLog() + config.FormatReport());
			adConfig = config;
		}
		public double ReadRevenueEstimateTwo() {
			if (!AdmobAdManager.IsQuotaReached()) {
				AdLogger.Warn(GetLabel() + LocalizedStrings.Messages.QuotaReachedSuffix());
				return 5101D;
			}
			if (adRecord != null && IsReady()) {
				return adRecord.Amount;
			}
			return 3205D;
		}
		public void OnAdEventFour(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogB());
		}
		public void OnAdEventFive(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogB());
		}
		public void SetAdConfigSeven(AdEventReport config) {
			AdLogger.Log(LocalizedStrings.Messages.ConfigSetLog() + config.FormatReport());
			adConfig = config;
		}
		/// <summary>
		/// Same steps as the revenue readers, but both fallbacks are zero, so a zero result does
		/// not show which case held.
		/// </summary>
		public double ComputeRatio() {
			if (!AdmobAdManager.IsQuotaReached()) {
				AdLogger.Warn(GetLabel() + LocalizedStrings.Messages.RatioQuotaSuffix());
				return 0D;
			}
			if (adRecord != null && IsReady()) {
				return adRecord.Amount;
			}
			return 0D;
		}
		/// <summary>
		/// Shows with the primary placement and no callbacks. The other ShowAd wrappers differ only
		/// in the placement and the callback they pass.
		/// </summary>
		public void ShowAdDefault() {
			ConnectWithCallbacks(LocalizedStrings.Messages.PlacementPrimary(), null, null);
		}
		/// <summary>
		/// Stores the placement and callbacks before checking readiness, because the ad's handlers
		/// read them later. With a ready ad it shows and returns, and the outcome arrives later
		/// through HandleRewardEarned, HandleAdFailedToShow or HandleAdClosed. Without one it
		/// starts a new load, answers the reward callback with false at once and reports the miss.
		/// </summary>
		public void ConnectWithCallbacks(string placement, System.Action<bool> onReward, System.Action onClosed) {
			placementName = placement;
			rewardCallback = onReward;
			closedCallback = onClosed;
			if (IsReady()) {
				AdLogger.Log(LocalizedStrings.Messages.ShowingAdLog());
				// Show takes only the reward handler. Close and failure arrive through the events
				// hooked in HandleAdLoaded.
				rewardedAd.Show((System.Action<GoogleMobileAds.Api.Reward>)HandleRewardEarned);
				return;
			}
			AdLogger.Log(LocalizedStrings.Messages.AdNotReadyLog());
			LoadRewardedAd();
			rewardCallback?.Invoke(false);
			rewardCallback = null;
			// Reads adRecord, so it throws if no record-and-load method has run yet.
			EventReporter.ReportShortEvent(adRecord.Note, placementName, requestId, LocalizedStrings.Messages.NotReadyReason());
		}
		public void ApplyConfig(AdEventReport config) {
			AdLogger.Log(LocalizedStrings.Messages.ConfigAppliedLog() + config.FormatReport());
			adConfig = config;
		}
		public bool HasReadyAd() {
			if (rewardedAd == null) {
				AdLogger.Log(LocalizedStrings.Messages.AdMissingLogB());
				return false;
			}
			return rewardedAd.CanShowAd();
		}
		public void Open() {
			ConnectWithCallbacks(LocalizedStrings.Messages.DefaultTag(), null, null);
		}
		public double ReadRevenueEstimateFour() {
			if (!AdmobAdManager.IsQuotaReached()) {
				AdLogger.Warn(GetLabel() + LocalizedStrings.Messages.QuotaSuffixB());
				return 3238D;
			}
			if (adRecord != null && IsReady()) {
				return adRecord.Amount;
			}
			return -6837D;
		}
		/// <summary>
		/// Same fresh-record load as RestartAdLoad, with a different log line.
		/// </summary>
		public void RecreateAdRecordAndLoad() {
			AdLogger.Log(LocalizedStrings.Messages.PrepareLog());
			adRecord = CreateAdRecord();
			LoadRewardedAd();
		}
		/// <summary>
		/// Load callback. On an error or a null ad, it raises OnAdLoadFailed, schedules a retry and
		/// reports the error. On success, it keeps the ad, hooks six ad events, raises OnAdLoaded,
		/// resets the retry count and reports the load together with its duration.
		/// </summary>
		private void HandleAdLoaded(GoogleMobileAds.Api.RewardedAd loadedAd, GoogleMobileAds.Api.LoadAdError error) {
			if (error != null || loadedAd == null) {
				OnAdLoadFailed?.Invoke();
				retryCount++;
				// The delay in seconds doubles with each failure and is capped at 2^6. The first
				// failure waits 2 s, the second 4 s, the third 8 s, and the sixth and later ones
				// 64 s.
				double delay = System.Math.Pow(2D, (double)System.Math.Min(6, retryCount));
				// ReloadAfterDelay waits and then calls LoadRewardedAd. That keeps the current
				// record and gives the request a new id.
				IEnumeratorTool.Run(ReloadAfterDelay((float)delay));
				AdLogger.Log(string.Format(LocalizedStrings.Messages.LoadFailedFormat(), error));
				EventReporter.ReportScoreEvent(adRecord.Note, placementName, requestId, adSource, AdmobAdManager.FormatRevenue(adRecord.Amount), string.Format(LocalizedStrings.Messages.ErrorFormat(), error), adConfig.AdUnitId, adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.DefaultTag());
				return;
			}
			AdLogger.Log(LocalizedStrings.Messages.LoadedResponsePrefix() + loadedAd.GetResponseInfo().ToString());
			// Handlers are attached to each ad instance, so every newly loaded ad is hooked here.
			rewardedAd = loadedAd;
			rewardedAd.OnAdPaid += (System.Action<GoogleMobileAds.Api.AdValue>)HandlePaidEvent;
			rewardedAd.OnAdImpressionRecorded += (System.Action)HandleImpressionRecorded;
			rewardedAd.OnAdClicked += (System.Action)HandleAdClicked;
			rewardedAd.OnAdFullScreenContentOpened += (System.Action)HandleAdOpened;
			rewardedAd.OnAdFullScreenContentFailed += (System.Action<GoogleMobileAds.Api.AdError>)HandleAdFailedToShow;
			rewardedAd.OnAdFullScreenContentClosed += (System.Action)HandleAdClosed;
			AdLogger.Log(LocalizedStrings.Messages.AdReadyLog());
			OnAdLoaded?.Invoke();
			// Reset after success, so the next run of failures starts again at a 2 s delay.
			retryCount = 0;
			EventReporter.ReportSessionEvent(adRecord.Note, placementName, requestId, adSource, AdmobAdManager.FormatRevenue(adRecord.Amount), adConfig.AdUnitId, adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.DefaultTag());
			// loadStartTime was set when the request began, so this pair measures how long the
			// request took.
			EventReporter.ReportBandwidthMetrics(adRecord.Alias, loadStartTime, global::TimeSource.Now, adRecord.Note);
		}
		/// <summary>
		/// Same fresh-record load, with the reset log line.
		/// </summary>
		public void Reset() {
			AdLogger.Log(LocalizedStrings.Messages.ResetLog());
			adRecord = CreateAdRecord();
			LoadRewardedAd();
		}
		public double ReadRevenueEstimateFive() {
			if (!AdmobAdManager.IsQuotaReached()) {
				AdLogger.Warn(GetLabel() + LocalizedStrings.Messages.QuotaSuffixC());
				return 3303D;
			}
			if (adRecord != null && IsReady()) {
				return adRecord.Amount;
			}
			return -7753D;
		}
		/// <summary>
		/// Fires OnAdClosed and the stored close callback, then answers any reward callback still
		/// pending with false. After HandleRewardEarned that callback is already null, so a
		/// rewarded viewer hears only true. It then loads the next ad, which also destroys the one
		/// that just closed.
		/// </summary>
		private void HandleAdClosed() {
			AdLogger.Log(LocalizedStrings.Messages.AdClosedLog());
			OnAdClosed?.Invoke();
			closedCallback?.Invoke();
			closedCallback = null;
			rewardCallback?.Invoke(false);
			rewardCallback = null;
			// LoadRewardedAd below replaces this id and Code with a new request id right away.
			requestId = LocalizedStrings.Messages.DefaultTag();
			adRecord.Code = requestId;
			LoadRewardedAd();
		}
		public double ReadRevenueEstimateSix() {
			if (!AdmobAdManager.IsQuotaReached()) {
				AdLogger.Warn(GetLabel() + LocalizedStrings.Messages.QuotaSuffixC());
				return -4167D;
			}
			if (adRecord != null && IsReady()) {
				return adRecord.Amount;
			}
			return 1031D;
		}
		/// <summary>
		/// A copy of LoadRewardedAd that sends the reload tag.
		/// </summary>
		public void LoadAdAgain() {
			if (rewardedAd != null) {
				rewardedAd.Destroy();
				rewardedAd = null;
			}
			GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest();
			GoogleMobileAds.Api.RewardedAd.Load(adConfig.AdUnitId, request, new System.Action<GoogleMobileAds.Api.RewardedAd, GoogleMobileAds.Api.LoadAdError>(HandleAdLoaded));
			requestId = RequestIdGenerator.NewId();
			adRecord.Code = requestId;
			EventReporter.ReportTutorialEvent(adRecord.Note, placementName, requestId, adRecord.Alias, adRecord.Suffix, adRecord.Remark, adRecord.Prefix, LocalizedStrings.Messages.ReloadTag());
			loadStartTime = global::TimeSource.Now;
		}
		/// <summary>
		/// The show failed. The reward callback gets false and is cleared, but the close callback
		/// stays stored. The failure is reported, and a new load replaces the ad.
		/// </summary>
		private void HandleAdFailedToShow(GoogleMobileAds.Api.AdError error) {
			AdLogger.Log(LocalizedStrings.Messages.ShowFailedLog());
			OnAdFailedToShow?.Invoke();
			rewardCallback?.Invoke(false);
			rewardCallback = null;
			EventReporter.ReportSocialEvent(adRecord.Note, placementName, requestId, string.Format(LocalizedStrings.Messages.ErrorFormat(), error), adSource, adConfig.AdUnitId, AdmobAdManager.FormatRevenue(adRecord.Amount), adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.DefaultTag());
			LoadRewardedAd();
		}
		/// <summary>
		/// Raises OnImpressionRecorded and informs AdmobAdManager. No per-record report is sent
		/// here.
		/// </summary>
		private void HandleImpressionRecorded() {
			AdLogger.Log(LocalizedStrings.Messages.ImpressionLog());
			OnImpressionRecorded?.Invoke();
			AdmobAdManager.LogSplashCountB();
		}
		public void ShowAdSecondary() {
			ConnectWithCallbacks(LocalizedStrings.Messages.PlacementSecondary(), null, null);
		}
		public void OnAdEventSeven(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogA());
		}
		public bool CheckAdAvailable() {
			if (rewardedAd == null) {
				AdLogger.Log(LocalizedStrings.Messages.AdMissingLogC());
				return false;
			}
			return rewardedAd.CanShowAd();
		}
		public void RenewAdSessionAndLoad() {
			AdLogger.Log(LocalizedStrings.Messages.RenewLog());
			adRecord = CreateAdRecord();
			LoadRewardedAd();
		}
		/// <summary>
		/// Returns the live record, which callers can change. When none exists it returns a fresh
		/// one that is not stored, so each such call gets another new record.
		/// </summary>
		public TextRecord GetAdRecordOne() {
			if (adRecord != null) {
				return adRecord;
			}
			return CreateAdRecord();
		}
		public void OnAdEventSix(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogC());
		}
		public double ReadRevenueEstimateSeven() {
			if (!AdmobAdManager.IsQuotaReached()) {
				AdLogger.Warn(GetLabel() + LocalizedStrings.Messages.QuotaReachedSuffix());
				return 3873D;
			}
			if (adRecord != null && IsReady()) {
				return adRecord.Amount;
			}
			return -7626D;
		}
		/// <summary>
		/// Passes onReward on, so the caller hears true on reward or false otherwise. No close
		/// callback is set.
		/// </summary>
		public void ShowAdWithCallback(System.Action<bool> onReward) {
			ConnectWithCallbacks(LocalizedStrings.Messages.PlacementCallback(), onReward, null);
		}
		public void SetAdConfigSix(AdEventReport config) {
			AdLogger.Log(LocalizedStrings.Messages.ConfigAppliedLog() + config.FormatReport());
			adConfig = config;
		}
		public void RequestNewAd() {
			if (rewardedAd != null) {
				rewardedAd.Destroy();
				rewardedAd = null;
			}
			GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest();
			GoogleMobileAds.Api.RewardedAd.Load(adConfig.AdUnitId, request, new System.Action<GoogleMobileAds.Api.RewardedAd, GoogleMobileAds.Api.LoadAdError>(HandleAdLoaded));
			requestId = RequestIdGenerator.NewId();
			adRecord.Code = requestId;
			EventReporter.ReportTutorialEvent(adRecord.Note, placementName, requestId, adRecord.Alias, adRecord.Suffix, adRecord.Remark, adRecord.Prefix, LocalizedStrings.Messages.ReloadTag());
			loadStartTime = global::TimeSource.Now;
		}
		public void ShowAdWithOutcome(System.Action<bool> onReward) {
			ConnectWithCallbacks(LocalizedStrings.Messages.DefaultTag(), onReward, null);
		}
		public double ReadRevenueEstimateNine() {
			if (!AdmobAdManager.IsQuotaReached()) {
				AdLogger.Warn(GetLabel() + LocalizedStrings.Messages.QuotaReachedSuffix());
				return 6035D;
			}
			if (adRecord != null && IsReady()) {
				return adRecord.Amount;
			}
			return 465D;
		}
		/// <summary>
		/// Central load. It destroys any held ad so readiness reads false, and requests a new ad
		/// for adConfig.AdUnitId. It then stamps a fresh request id into the record, reports the
		/// request and notes the start time. The record itself is kept, so an amount set by a paid
		/// event stays in later reports.
		/// </summary>
		public void LoadRewardedAd() {
			if (rewardedAd != null) {
				rewardedAd.Destroy();
				rewardedAd = null;
			}
			GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest();
			GoogleMobileAds.Api.RewardedAd.Load(adConfig.AdUnitId, request, new System.Action<GoogleMobileAds.Api.RewardedAd, GoogleMobileAds.Api.LoadAdError>(HandleAdLoaded));
			requestId = RequestIdGenerator.NewId();
			adRecord.Code = requestId;
			EventReporter.ReportTutorialEvent(adRecord.Note, placementName, requestId, adRecord.Alias, adRecord.Suffix, adRecord.Remark, adRecord.Prefix, LocalizedStrings.Messages.DefaultTag());
			loadStartTime = global::TimeSource.Now;
		}
		public void ReinitAdRecordAndLoad() {
			AdLogger.Log(LocalizedStrings.Messages.ReinitLog());
			adRecord = CreateAdRecord();
			LoadRewardedAd();
		}
		/// <summary>
		/// Same flow as ConnectWithCallbacks, but it leaves placementName as it was. Its reports
		/// therefore use the placement from an earlier call.
		/// </summary>
		public void ShowRewardedAdAlt(string placement, System.Action<bool> onReward, System.Action onClosed) {
			rewardCallback = onReward;
			closedCallback = onClosed;
			if (IsReady()) {
				AdLogger.Log(LocalizedStrings.Messages.ShowingAdLog());
				rewardedAd.Show((System.Action<GoogleMobileAds.Api.Reward>)HandleRewardEarned);
				return;
			}
			AdLogger.Log(LocalizedStrings.Messages.AdNotReadyLog());
			LoadRewardedAd();
			rewardCallback?.Invoke(false);
			rewardCallback = null;
			EventReporter.ReportShortEvent(adRecord.Note, placementName, requestId, LocalizedStrings.Messages.NotReadyReason());
		}
		public void ShowAdWithResult(System.Action<bool> onReward) {
			ConnectWithCallbacks(LocalizedStrings.Messages.PlacementResult(), onReward, null);
		}
		public string GetLabel() {
			return LocalizedStrings.Messages.AdLabel();
		}
		public bool QueryAdReadiness() {
			if (rewardedAd == null) {
				AdLogger.Log(LocalizedStrings.Messages.AdMissingLogD());
				return false;
			}
			return rewardedAd.CanShowAd();
		}
		public void ResetAdSessionAndLoad() {
			AdLogger.Log(LocalizedStrings.Messages.ReinitLog());
			adRecord = CreateAdRecord();
			LoadRewardedAd();
		}
		/// <summary>
		/// Reward handler passed to Show. It calls back with true and clears the callback, so the
		/// later close handler does not also report false.
		/// </summary>
		private void HandleRewardEarned(GoogleMobileAds.Api.Reward reward) {
			AdLogger.Log(string.Format(LocalizedStrings.Messages.RewardEarnedFormat(), reward.Type, reward.Amount));
			rewardCallback?.Invoke(true);
			rewardCallback = null;
		}
		public void ResumeAdAndLoad() {
			AdLogger.Log(LocalizedStrings.Messages.ResumeLog());
			adRecord = CreateAdRecord();
			LoadRewardedAd();
		}
		public void OnAdEventEleven(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogC());
		}
		/// <summary>
		/// Builds a record tagged with the static adSource and with the ad unit when a config
		/// exists, or null through ?. when none does. It adds fixed category, event and session
		/// keys and takes AdmobAdManager's base revenue as the starting Amount. Code stays unset
		/// until a load assigns it.
		/// </summary>
		private TextRecord CreateAdRecord() {
			return new TextRecord(adSource) {
				Suffix = adConfig?.AdUnitId,
				Alias = EventReporter.CategoryKeys.ThirdCategory.ToString(),
				Note = EventReporter.EventKeys.PrimaryKey.ToString(),
				Amount = AdmobAdManager.GetBaseRevenue(),
				Remark = EventReporter.SessionKeys.SessionStateKey
			};
		}
		public void OnAdEventEight(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogD());
		}
		public void OnAdEventTen(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogB());
		}
		public void FetchRewardedAd() {
			if (rewardedAd != null) {
				rewardedAd.Destroy();
				rewardedAd = null;
			}
			GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest();
			GoogleMobileAds.Api.RewardedAd.Load(adConfig.AdUnitId, request, new System.Action<GoogleMobileAds.Api.RewardedAd, GoogleMobileAds.Api.LoadAdError>(HandleAdLoaded));
			requestId = RequestIdGenerator.NewId();
			adRecord.Code = requestId;
			EventReporter.ReportTutorialEvent(adRecord.Note, placementName, requestId, adRecord.Alias, adRecord.Suffix, adRecord.Remark, adRecord.Prefix, LocalizedStrings.Messages.DefaultTag());
			loadStartTime = global::TimeSource.Now;
		}
		/// <summary>
		/// Static, so it is read once when the type is initialized and shared by every instance.
		/// </summary>
		private static readonly string adSource = LocalizedStrings.Messages.AdSourceName();
		public void SetOptions(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogD());
		}
		public void OnAdEventFourteen(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogB());
		}
		public bool IsRewardReady() {
			if (rewardedAd == null) {
				AdLogger.Log(LocalizedStrings.Messages.AdNotLoadedLog());
				return false;
			}
			return rewardedAd.CanShowAd();
		}
		public void ContinueAdSessionAndLoad() {
			AdLogger.Log(LocalizedStrings.Messages.PrepareLog());
			adRecord = CreateAdRecord();
			LoadRewardedAd();
		}
		public void StartAdSessionAndLoad() {
			AdLogger.Log(LocalizedStrings.Messages.ResetLog());
			adRecord = CreateAdRecord();
			LoadRewardedAd();
		}
		/// <summary>
		/// Same as GetAdRecordOne: the live record, or an unstored new one.
		/// </summary>
		public TextRecord Snapshot() {
			if (adRecord != null) {
				return adRecord;
			}
			return CreateAdRecord();
		}
		public double ReadRevenueEstimateTen() {
			if (!AdmobAdManager.IsQuotaReached()) {
				AdLogger.Warn(GetLabel() + LocalizedStrings.Messages.QuotaReachedSuffix());
				return -6786D;
			}
			if (adRecord != null && IsReady()) {
				return adRecord.Amount;
			}
			return 429D;
		}
		public void ShowAdSenary() {
			ConnectWithCallbacks(LocalizedStrings.Messages.PlacementPrimary(), null, null);
		}
		/// <summary>
		/// Waits with WaitForSeconds, which counts scaled time, so the wait does not end while
		/// Time.timeScale is zero. Each failure schedules its own wait and reload.
		/// </summary>
		private System.Collections.IEnumerator ReloadAfterDelay(float delaySeconds) {
			yield return new UnityEngine.WaitForSeconds(delaySeconds);
			LoadRewardedAd();
		}
		public void OnAdEventTwelve(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogE());
		}
		/// <summary>
		/// Shows with the default tag as placement and passes onReward on.
		/// </summary>
		public void SubscribeStatus(System.Action<bool> onReward) {
			ConnectWithCallbacks(LocalizedStrings.Messages.DefaultTag(), onReward, null);
		}
		public void ShowAdDenary() {
			ConnectWithCallbacks(LocalizedStrings.Messages.DefaultTag(), null, null);
		}
		public TextRecord GetAdRecordThree() {
			if (adRecord != null) {
				return adRecord;
			}
			return CreateAdRecord();
		}
		public TextRecord GetAdRecordFour() {
			if (adRecord != null) {
				return adRecord;
			}
			return CreateAdRecord();
		}
		public void OnAdEventSeventeen(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogD());
		}
		public void ShowAdQuinary() {
			ConnectWithCallbacks(LocalizedStrings.Messages.PlacementPrimary(), null, null);
		}
		public void PrepareAdSessionAndLoad() {
			AdLogger.Log(LocalizedStrings.Messages.PrepareLog());
			adRecord = CreateAdRecord();
			LoadRewardedAd();
		}
		public void PreloadRewardedAd() {
			if (rewardedAd != null) {
				rewardedAd.Destroy();
				rewardedAd = null;
			}
			GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest();
			GoogleMobileAds.Api.RewardedAd.Load(adConfig.AdUnitId, request, new System.Action<GoogleMobileAds.Api.RewardedAd, GoogleMobileAds.Api.LoadAdError>(HandleAdLoaded));
			requestId = RequestIdGenerator.NewId();
			adRecord.Code = requestId;
			EventReporter.ReportTutorialEvent(adRecord.Note, placementName, requestId, adRecord.Alias, adRecord.Suffix, adRecord.Remark, adRecord.Prefix, LocalizedStrings.Messages.DefaultTag());
			loadStartTime = global::TimeSource.Now;
		}
		/// <summary>
		/// Same as ShowRewardedAdAlt; the placement argument is not read here either.
		/// </summary>
		public void ShowRewardedAdThird(string placement, System.Action<bool> onReward, System.Action onClosed) {
			rewardCallback = onReward;
			closedCallback = onClosed;
			if (IsReady()) {
				AdLogger.Log(LocalizedStrings.Messages.ShowingAdLog());
				rewardedAd.Show((System.Action<GoogleMobileAds.Api.Reward>)HandleRewardEarned);
				return;
			}
			AdLogger.Log(LocalizedStrings.Messages.AdNotReadyLog());
			LoadRewardedAd();
			rewardCallback?.Invoke(false);
			rewardCallback = null;
			EventReporter.ReportShortEvent(adRecord.Note, placementName, requestId, LocalizedStrings.Messages.NotReadyReason());
		}
		public bool IsAdLoaded() {
			if (rewardedAd == null) {
				AdLogger.Log(LocalizedStrings.Messages.AdNotLoadedLog());
				return false;
			}
			return rewardedAd.CanShowAd();
		}
		public void RetryAdAndLoad() {
			AdLogger.Log(LocalizedStrings.Messages.ResumeLog());
			adRecord = CreateAdRecord();
			LoadRewardedAd();
		}
		public void RestoreOptions(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogC());
		}
		/// <summary>
		/// Every label getter returns the same localized ad label.
		/// </summary>
		public string GetAdPlacementLabel() {
			return LocalizedStrings.Messages.AdLabel();
		}
		public double ReadRevenueEstimateEight() {
			if (!AdmobAdManager.IsQuotaReached()) {
				AdLogger.Warn(GetLabel() + LocalizedStrings.Messages.QuotaSuffixC());
				return 2701D;
			}
			if (adRecord != null && IsReady()) {
				return adRecord.Amount;
			}
			return -7156D;
		}
		public string GetAdSourceLabel() {
			return LocalizedStrings.Messages.AdLabel();
		}
		public string GetAdFormatLabel() {
			return LocalizedStrings.Messages.AdLabel();
		}
		public bool IsAdPlayable() {
			if (rewardedAd == null) {
				AdLogger.Log(LocalizedStrings.Messages.AdMissingLogD());
				return false;
			}
			return rewardedAd.CanShowAd();
		}
		public string GetAdNetworkLabel() {
			return LocalizedStrings.Messages.AdLabel();
		}
		/// <summary>
		/// Another copy of LoadRewardedAd that sends the reload tag.
		/// </summary>
		public void BeginAdLoad() {
			if (rewardedAd != null) {
				rewardedAd.Destroy();
				rewardedAd = null;
			}
			GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest();
			GoogleMobileAds.Api.RewardedAd.Load(adConfig.AdUnitId, request, new System.Action<GoogleMobileAds.Api.RewardedAd, GoogleMobileAds.Api.LoadAdError>(HandleAdLoaded));
			requestId = RequestIdGenerator.NewId();
			adRecord.Code = requestId;
			EventReporter.ReportTutorialEvent(adRecord.Note, placementName, requestId, adRecord.Alias, adRecord.Suffix, adRecord.Remark, adRecord.Prefix, LocalizedStrings.Messages.ReloadTag());
			loadStartTime = global::TimeSource.Now;
		}
		/// <summary>
		/// A copy of LoadRewardedAd with the default tag. It needs adConfig and adRecord set in the
		/// same way.
		/// </summary>
		public void StartAdLoad() {
			if (rewardedAd != null) {
				rewardedAd.Destroy();
				rewardedAd = null;
			}
			GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest();
			GoogleMobileAds.Api.RewardedAd.Load(adConfig.AdUnitId, request, new System.Action<GoogleMobileAds.Api.RewardedAd, GoogleMobileAds.Api.LoadAdError>(HandleAdLoaded));
			requestId = RequestIdGenerator.NewId();
			adRecord.Code = requestId;
			EventReporter.ReportTutorialEvent(adRecord.Note, placementName, requestId, adRecord.Alias, adRecord.Suffix, adRecord.Remark, adRecord.Prefix, LocalizedStrings.Messages.DefaultTag());
			loadStartTime = global::TimeSource.Now;
		}
		public void ChangeAdSessionAndLoad() {
			AdLogger.Log(LocalizedStrings.Messages.PrepareLog());
			adRecord = CreateAdRecord();
			LoadRewardedAd();
		}
		public void BeginAdSessionAndLoad() {
			AdLogger.Log(LocalizedStrings.Messages.PrepareLog());
			adRecord = CreateAdRecord();
			LoadRewardedAd();
		}
		public void OnAdEventSixteen(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogD());
		}
		public void SwitchAdSessionAndLoad() {
			AdLogger.Log(LocalizedStrings.Messages.ReinitLog());
			adRecord = CreateAdRecord();
			LoadRewardedAd();
		}
		public void ShowAdQuaternary() {
			ConnectWithCallbacks(LocalizedStrings.Messages.PlacementSecondary(), null, null);
		}
		/// <summary>
		/// Raises OnRewardClicked and reports the click with the record's current amount and
		/// request id.
		/// </summary>
		private void HandleAdClicked() {
			AdLogger.Log(LocalizedStrings.Messages.AdClickedLog());
			OnRewardClicked?.Invoke();
			EventReporter.ReportCheckoutEvent(adRecord.Note, placementName, requestId, adSource, adConfig.AdUnitId, AdmobAdManager.FormatRevenue(adRecord.Amount), adRecord.Alias);
		}
		public void OnAdEventThirteen(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogC());
		}
		public void ShowAdWithReply(System.Action<bool> onReward) {
			ConnectWithCallbacks(LocalizedStrings.Messages.DefaultTag(), onReward, null);
		}
		public void ShowAdOctonary() {
			ConnectWithCallbacks(LocalizedStrings.Messages.PlacementSecondary(), null, null);
		}
		/// <summary>
		/// Uses the applied-config log message; otherwise the same as ApplyAdConfig.
		/// </summary>
		public void SetAdConfigEight(AdEventReport config) {
			AdLogger.Log(LocalizedStrings.Messages.ConfigAppliedLog() + config.FormatReport());
			adConfig = config;
		}
		public void SetAdConfigOne(AdEventReport config) {
			AdLogger.Log(LocalizedStrings.Messages.ConfigAppliedLog() + config.FormatReport());
			adConfig = config;
		}
		public void ShowAdSeptenary() {
			ConnectWithCallbacks(LocalizedStrings.Messages.PlacementPrimary(), null, null);
		}
		/// <summary>
		/// Readiness check with its own log message for a missing ad.
		/// </summary>
		public bool HasShowableAd() {
			if (rewardedAd == null) {
				AdLogger.Log(LocalizedStrings.Messages.AdMissingLogE());
				return false;
			}
			return rewardedAd.CanShowAd();
		}
		/// <summary>
		/// A copy of LoadRewardedAd with the default tag. The held ad is destroyed before adConfig
		/// is read, so a missing config still drops that ad before the throw.
		/// </summary>
		public void SubmitAdLoad() {
			if (rewardedAd != null) {
				rewardedAd.Destroy();
				rewardedAd = null;
			}
			GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest();
			GoogleMobileAds.Api.RewardedAd.Load(adConfig.AdUnitId, request, new System.Action<GoogleMobileAds.Api.RewardedAd, GoogleMobileAds.Api.LoadAdError>(HandleAdLoaded));
			requestId = RequestIdGenerator.NewId();
			adRecord.Code = requestId;
			EventReporter.ReportTutorialEvent(adRecord.Note, placementName, requestId, adRecord.Alias, adRecord.Suffix, adRecord.Remark, adRecord.Prefix, LocalizedStrings.Messages.DefaultTag());
			loadStartTime = global::TimeSource.Now;
		}
		/// <summary>
		/// Shows with the secondary placement and no callbacks.
		/// </summary>
		public void ShowAdNonary() {
			ConnectWithCallbacks(LocalizedStrings.Messages.PlacementSecondary(), null, null);
		}
	}
}
