namespace AdSdk {
	/// <summary>
	/// AdMob interstitial unit, built like RewardedAdController3: ApplyConfig stores the config (the
	/// unit id is its EventDetail), Reset builds the record and loads; a shown ad is replaced when
	/// it closes.
	/// </summary>
	public class InterstitialAdManager : IDownloadTask, IClientBase {
		public System.Action OnClosed;
		private AdEventReport adConfig;
		private System.Action closedCallback;
		private GoogleMobileAds.Api.InterstitialAd interstitialAd;
		private int retryCount;
		private TextRecord adRecord;
		private string placementName;
		private string requestId;
		private float loadStartTime;
		private static readonly string adSource = LocalizedStrings.Messages.AdSourceName();

		public void ApplyConfig(AdEventReport config) {
			AdLogger.Log(LocalizedStrings.Messages.ConfigAppliedLog() + config.FormatReport());
			adConfig = config;
		}
		public void Reset() {
			AdLogger.Log(LocalizedStrings.Messages.ResetLog());
			adRecord = CreateAdRecord();
			LoadAd();
		}
		public bool IsReady() {
			if (interstitialAd == null) {
				AdLogger.Log(LocalizedStrings.Messages.AdNotLoadedLog());
				return false;
			}
			return interstitialAd.CanShowAd();
		}
		/// <summary>
		/// Shows a loaded ad; onCompleted runs when it closes. With none loaded a load starts and
		/// onCompleted runs at once, so a caller waiting on it is never left hanging.
		/// </summary>
		public void SubscribeCompleted(System.Action onCompleted) {
			closedCallback = onCompleted;
			if (IsReady()) {
				AdLogger.Log(LocalizedStrings.Messages.ShowingAdLog());
				interstitialAd.Show();
				return;
			}
			AdLogger.Log(LocalizedStrings.Messages.AdNotReadyLog());
			LoadAd();
			closedCallback?.Invoke();
			closedCallback = null;
			EventReporter.ReportShortEvent(adRecord.Note, placementName, requestId, LocalizedStrings.Messages.NotReadyReason());
		}
		public void SubscribeFailed(string placement, System.Action onCompleted) {
			placementName = placement;
			SubscribeCompleted(onCompleted);
		}
		public void Cancel() {
			SubscribeCompleted(null);
		}
		public void LoadAd() {
			if (interstitialAd != null) {
				interstitialAd.Destroy();
				interstitialAd = null;
			}
			GoogleMobileAds.Api.InterstitialAd.Load(adConfig.EventDetail, new GoogleMobileAds.Api.AdRequest(), HandleAdLoaded);
			requestId = RequestIdGenerator.NewId();
			adRecord.Code = requestId;
			EventReporter.ReportTutorialEvent(adRecord.Note, placementName, requestId, adRecord.Alias, adRecord.Suffix, adRecord.Remark, adRecord.Prefix, LocalizedStrings.Messages.DefaultTag());
			loadStartTime = global::TimeSource.Now;
		}
		private void HandleAdLoaded(GoogleMobileAds.Api.InterstitialAd loadedAd, GoogleMobileAds.Api.LoadAdError error) {
			// An error or a missing ad both count as a failed load: back off 2, 4 ... 64 s.
			if (error != null || loadedAd == null) {
				retryCount++;
				IEnumeratorTool.Run(ReloadAfterDelay((float)System.Math.Pow(2D, (double)System.Math.Min(6, retryCount))));
				AdLogger.Log(string.Format(LocalizedStrings.Messages.LoadFailedFormat(), error));
				EventReporter.ReportScoreEvent(adRecord.Note, placementName, requestId, adSource, AdmobAdManager.FormatRevenue(adRecord.Amount), string.Format(LocalizedStrings.Messages.ErrorFormat(), error), adConfig.EventDetail, adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.DefaultTag());
				return;
			}
			interstitialAd = loadedAd;
			interstitialAd.OnAdPaid += HandlePaidEvent;
			interstitialAd.OnAdImpressionRecorded += HandleImpressionRecorded;
			interstitialAd.OnAdFullScreenContentFailed += HandleAdFailedToShow;
			interstitialAd.OnAdFullScreenContentClosed += HandleAdClosed;
			AdLogger.Log(LocalizedStrings.Messages.AdReadyLog());
			retryCount = 0;
			EventReporter.ReportSessionEvent(adRecord.Note, placementName, requestId, adSource, AdmobAdManager.FormatRevenue(adRecord.Amount), adConfig.EventDetail, adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.DefaultTag());
			EventReporter.ReportBandwidthMetrics(adRecord.Alias, loadStartTime, global::TimeSource.Now, adRecord.Note);
		}
		private System.Collections.IEnumerator ReloadAfterDelay(float delaySeconds) {
			yield return new UnityEngine.WaitForSeconds(delaySeconds);
			LoadAd();
		}
		/// <summary>
		/// The paid value arrives in micro-units; Amount keeps it in currency units.
		/// </summary>
		private void HandlePaidEvent(GoogleMobileAds.Api.AdValue adValue) {
			AdLogger.Log(string.Format(LocalizedStrings.Messages.PaidEventFormat(), adValue.Precision, adValue.CurrencyCode, adValue.Value));
			adRecord.Amount = AdmobAdManager.ToMegaUnits(adValue.Value);
			AdmobAdManager.ReportInterstitialLoadTime(adRecord.Amount);
			EventReporter.ReportRewardEvent(adRecord.Note, placementName, requestId, adSource, adConfig.EventDetail, AdmobAdManager.FormatRevenue(adRecord.Amount), adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.DefaultTag());
			AnalyticsBridge.TrackPurchase(adRecord.Note, placementName, requestId, adSource, adConfig.EventDetail, adRecord.Amount, adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.DefaultTag());
		}
		private void HandleImpressionRecorded() {
			AdLogger.Log(LocalizedStrings.Messages.ImpressionLog());
			AdmobAdManager.LogInitCount();
		}
		private void HandleAdFailedToShow(GoogleMobileAds.Api.AdError error) {
			AdLogger.Log(LocalizedStrings.Messages.ShowFailedLog());
			EventReporter.ReportSocialEvent(adRecord.Note, placementName, requestId, string.Format(LocalizedStrings.Messages.ErrorFormat(), error), adSource, adConfig.EventDetail, AdmobAdManager.FormatRevenue(adRecord.Amount), adRecord.Alias, adRecord.Remark, LocalizedStrings.Messages.DefaultTag());
			LoadAd();
		}
		private void HandleAdClosed() {
			AdLogger.Log(LocalizedStrings.Messages.AdClosedLog());
			OnClosed?.Invoke();
			closedCallback?.Invoke();
			closedCallback = null;
			requestId = LocalizedStrings.Messages.DefaultTag();
			adRecord.Code = requestId;
			LoadAd();
		}
		/// <summary>
		/// 0 while the daily quota is used up or no ad is ready, else the last paid amount.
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
		public void SetOptions(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogD());
		}
		public void RestoreOptions(ReadingRecord record) {
			AdLogger.Log(LocalizedStrings.Messages.RecordEventLogC());
		}
		public string GetLabel() {
			return LocalizedStrings.Messages.AdLabel();
		}
		public TextRecord Snapshot() {
			if (adRecord != null) {
				return adRecord;
			}
			return CreateAdRecord();
		}
		private TextRecord CreateAdRecord() {
			return new TextRecord(adSource) {
				Suffix = adConfig?.EventDetail,
				Alias = EventReporter.CategoryKeys.ThirdCategory.ToString(),
				Note = EventReporter.EventKeys.SecondaryKey.ToString(),
				Amount = AdmobAdManager.GetBaseRevenue(),
				Remark = EventReporter.SessionKeys.SessionStateKey
			};
		}
	}
}
