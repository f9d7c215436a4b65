/*
 * Wraps one interstitial ad. Reset builds the slot record and the ad object, ResetAndReload asks
 * for a load at the current floor price, and the ad's callbacks (OnLoaded, OnLoadFailed, OnShow,
 * OnClick, OnClosed, OnShowFailed) update the slot, raise the public Action events and send event
 * reports. ApplyConfig must run before Reset, because NewCacheData and the ad constructor read
 * mConfigData. SubscribeCompleted stores a one-shot completion callback and then tries to show the
 * ad at once. A failed load schedules a reload on the main thread, waiting 15 seconds more per
 * consecutive failure, up to 60.
 */
using System;
using System.Globalization;
using System.Collections;
using OPS.Obfuscator.Attribute;
using UnityEngine;

namespace AdSdk
{
	[NotObfuscatedCauseAttribute("Class: Because the type might be a type called through reflection.")]
	[NotObfuscatedCauseAttribute("Namespace: Because the type might be a type called through reflection.")]
	[NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
	[NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
	public class AdController : MainThreadDispatcherBase, IDownloadTask, IClientBase, IKwaiAdListener
	{
		
		public Action OnPrepared;

		
		public Action OnAttempted;

		
		public Action OnRewardShown;

		
		public Action OnFailed;

		
		public Action OnDismissed;

		
		public Action OnClicked;

		
		public Action<string, double> OnPriceChanged;

		/// <summary>
		/// Stays null until Reset runs. IsReady checks for null, but Load, Show and the notify
		/// calls use it directly, so those need Reset first.
		/// </summary>
		private KwaiInterAd mKwaiAd;

		/// <summary>
		/// One-shot callback. OnClosed invokes and clears it, and so does Cancel when no ad is
		/// ready, so it runs at most once per subscription.
		/// </summary>
		private Action OnADPlayCompleteAction;

		private AdEventReport mConfigData;

		/// <summary>
		/// Consecutive load failures. OnLoadFailed raises it to set the retry delay, and OnLoaded
		/// sets it back to 0.
		/// </summary>
		private int _failCount = 0;

		/// <summary>
		/// Created in Reset. Most methods dereference it without a check, so calling them before
		/// Reset throws.
		/// </summary>
		private TextRecord _mSlot;

		private string token;

		/// <summary>
		/// Current request id, copied into _mSlot.Code. ResetAndReload sets a new one on each load,
		/// and OnClosed replaces it with a fixed closed id.
		/// </summary>
		private string _platform;

		private double mPricePennies;

		private bool hadInit = false;

		private float _musicVolume;

		/// <summary>
		/// Floor price sent with each load request. It stays 0.01 until SetPriceFromRaw computes
		/// it.
		/// </summary>
		private double mCPM = 0.01;

		/// <summary>
		/// Static, so it is read once for the type and shared by every instance.
		/// </summary>
		private static string adSource = LocalizedStrings.Messages.AdSourceName();

		public float Volume
		{
			get
			{
				return _musicVolume;
			}
			set
			{
				_musicVolume = value;
			}
		}

		
		[NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
		[NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
		[NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
		[NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
		public void OnClick()
		{
			AdLogger.Log(GetLabel() + LocalizedStrings.Messages.ClickedText());
			OnClicked?.Invoke();
			EventReporter.ReportCheckoutEvent(_mSlot.Note, token, _platform, adSource, mConfigData.EventDetail, _mSlot.Amount.ToString(CultureInfo.InvariantCulture), _mSlot.Alias);
		}

		public void SetOptions(ReadingRecord options)
		{
			AdLogger.Log(GetLabel() + LocalizedStrings.Messages.WinNotifiedText());
			// Scales the rate up by 1000, the inverse of the division in OnLoaded. A Rate of
			// 0.0025 is sent as "2.5".
			mKwaiAd.NotifyWin((options.Rate * 1000.0).ToString(CultureInfo.InvariantCulture));
		}

		public void RestoreOptions(ReadingRecord options)
		{
			AdLogger.Log(GetLabel() + LocalizedStrings.Messages.LossNotifiedText());
			mKwaiAd.NotifyLoss((options.Amount * 1000.0).ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Returns 0 when the manager blocks pricing or when no slot exists yet. Otherwise it
		/// returns the slot Amount, which is also 0 between a reload request and the next OnLoaded.
		/// </summary>
		public double ComputeRatio()
		{
			if (!KwaiAdManager.IsStoredCountReady2())
			{
				AdLogger.LogError(GetLabel() + LocalizedStrings.Messages.PriceBlockedText());
				return 0.0;
			}
			if (_mSlot != null)
			{
				return _mSlot.Amount;
			}
			return 0.0;
		}

		[NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
		[NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
		[NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
		[NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
		public void OnShowFailed(int code, string msg)
		{
			AdLogger.Log(string.Format(LocalizedStrings.Messages.ShowFailedFormat(), GetLabel(), code, msg));
			OnFailed?.Invoke();
			EventReporter.ReportSocialEvent(_mSlot.Note, token, _platform, string.Format(LocalizedStrings.Messages.ErrorFormat(), code, msg), adSource, mConfigData.EventDetail, _mSlot.Amount.ToString(CultureInfo.InvariantCulture), _mSlot.Alias, _mSlot.Remark, mCPM.ToString(CultureInfo.InvariantCulture));
		}

		[NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
		[NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
		[NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
		[NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
		public void OnClosed()
		{
			AdLogger.Log(GetLabel() + LocalizedStrings.Messages.ClosedText());
			OnDismissed?.Invoke();
			OnADPlayCompleteAction?.Invoke();
			OnADPlayCompleteAction = null;
			// After a close, later reports carry the fixed closed id instead of the shown ad's
			// request id.
			_platform = LocalizedStrings.Messages.ClosedRequestId();
			_mSlot.Code = _platform;
			double num = KwaiAdManager.ScaledMaxInterstitialBase();
			// Reloads only when the manager gives a positive base price and no other interstitial
			// is ready. The floor is reset from that price before loading; otherwise nothing
			// reloads here.
			if (num > 0.0 && !KwaiAdManager.HasInterstitialReady())
			{
				SetPriceFromRaw(num);
				ResetAndReload();
			}
		}

		public void Reset()
		{
			// Makes Reset one-time: later calls leave the existing slot and ad object in place.
			if (!hadInit)
			{
				hadInit = true;
				AdLogger.Log(GetLabel() + LocalizedStrings.Messages.InitText());
				_mSlot = NewCacheData();
				AdLogger.Log(LocalizedStrings.Messages.InitSourceText() + adSource + LocalizedStrings.Messages.InitPrefixText() + _mSlot.Prefix);
				// Passes this controller as the listener, so the ad's callbacks arrive on this
				// instance.
				mKwaiAd = new KwaiInterAd(mConfigData.EventDetail, this);
			}
		}

		[NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
		[NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
		[NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
		[NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
		public void OnReward()
		{
			AdLogger.Log(GetLabel() + LocalizedStrings.Messages.RewardText());
		}

		[NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
		[NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
		[NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
		[NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
		public void OnShow()
		{
			AdLogger.Log(GetLabel() + LocalizedStrings.Messages.ShownText());
			OnRewardShown?.Invoke();
			EventReporter.ReportRewardEvent(_mSlot.Note, token, _platform, adSource, mConfigData.EventDetail, _mSlot.Amount.ToString(CultureInfo.InvariantCulture), _mSlot.Alias, _mSlot.Remark, mCPM.ToString(CultureInfo.InvariantCulture));
			AnalyticsBridge.TrackPurchase(_mSlot.Note, token, _platform, adSource, mConfigData.EventDetail, _mSlot.Amount, _mSlot.Alias, _mSlot.Remark, mCPM.ToString(CultureInfo.InvariantCulture));
			KwaiAdManager.LogStoredEntries();
		}

		public void ApplyConfig(AdEventReport config)
		{
			AdLogger.Log(GetLabel() + LocalizedStrings.Messages.ConfigAppliedText() + config.FormatReport());
			// Stores only the reference. A slot built earlier keeps the EventDetail and
			// EventDuration it copied, but the next SetPriceFromRaw uses the new EventDuration.
			mConfigData = config;
		}

		[NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
		[NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
		[NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
		[NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
		public void OnLoaded(string unitId, string price)
		{
			// Parsed with the invariant culture and divided by 1000, so "1500" becomes an Amount
			// of 1.5. If parsing fails, Amount keeps its old value, and OnPrepared is still
			// raised.
			if (double.TryParse(price, NumberStyles.Float, CultureInfo.InvariantCulture, out double result))
			{
				_mSlot.Amount = result / 1000.0;
				// The event handlers run through DispatchToMainThread rather than inline. Note
				// that RaisePriceChanged passes mPricePennies, not the parsed amount.
				DispatchToMainThread(RaisePriceChanged);
			}
			else
			{
				AdLogger.Log(LocalizedStrings.Messages.PriceParseFailedText());
			}
			DispatchToMainThread(RaisePrepared);
			// A success clears the failure streak, so the next failure waits 15 seconds again.
			_failCount = 0;
			AdLogger.Log(string.Format(LocalizedStrings.Messages.LoadedFormat(), GetLabel(), _mSlot.Suffix, price, _mSlot.Amount));
			EventReporter.ReportSessionEvent(_mSlot.Note, token, _platform, adSource, _mSlot.Amount.ToString(CultureInfo.InvariantCulture), mConfigData.EventDetail, _mSlot.Alias, _mSlot.Remark, mCPM.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// If an ad is ready, this shows it; otherwise it runs and clears any completion callback
		/// and reports a not-ready event.
		/// </summary>
		public void Cancel()
		{
			if (IsReady())
			{
				AdLogger.Log(GetLabel() + LocalizedStrings.Messages.ShowingText());
				// What happens next arrives through OnShow, OnShowFailed or OnClosed. The
				// completion callback stays pending until OnClosed.
				mKwaiAd.Show();
				return;
			}
			OnADPlayCompleteAction?.Invoke();
			OnADPlayCompleteAction = null;
			EventReporter.ReportShortEvent(_mSlot.Note, token, _platform, LocalizedStrings.Messages.NotReadyReason());
		}

		public bool IsReady()
		{
			AdLogger.Log(string.Format(LocalizedStrings.Messages.ReadyStateFormat(), GetLabel(), mKwaiAd != null && mKwaiAd.IsReady()));
			return mKwaiAd != null && mKwaiAd.IsReady();
		}

		public void ResetAndReload()
		{
			// Zeroed before loading so that ComputeRatio reports 0 until OnLoaded sets a new
			// price.
			_mSlot.Amount = 0.0;
			mKwaiAd.Load(mCPM.ToString(CultureInfo.InvariantCulture));
			// The new id is taken after Load is called, and every report for this attempt carries
			// it.
			_platform = RequestIdGenerator.NewId();
			_mSlot.Code = _platform;
			EventReporter.ReportTutorialEvent(_mSlot.Note, token, _platform, _mSlot.Alias, _mSlot.Suffix, _mSlot.Remark, _mSlot.Prefix, mCPM.ToString(CultureInfo.InvariantCulture));
			AdLogger.Log(string.Format(LocalizedStrings.Messages.LoadRequestFormat(), GetLabel(), mCPM, mPricePennies, mConfigData.EventDuration, _mSlot.Suffix));
		}

		public void SetPriceFromRaw(double pricePennies)
		{
			mPricePennies = pricePennies;
			// For example, EventDuration 2 and pricePennies 0.5 give mCPM 1.0, sent to Load as
			// "1".
			mCPM = mConfigData.EventDuration * mPricePennies;
		}

		[NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
		[NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
		[NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
		[NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
		public void OnLoadFailed(string unitId, int code, string msg)
		{
			AdLogger.Log(string.Format(LocalizedStrings.Messages.LoadFailedFormat(), GetLabel(), _mSlot.Suffix, code, msg));
			DispatchToMainThread(() => OnAttempted?.Invoke());
			_failCount++;
			// The delay is 15 seconds per consecutive failure, capped: failures 1, 2 and 3 wait
			// 15, 30 and 45 seconds, and 4 or more wait 60.
			double num = ((15 * _failCount > 60) ? 60 : (15 * _failCount));
			// The coroutine is started on the main thread. RetryAfter calls ResetAndReload after
			// the wait, which can fail again and grow the streak.
			DispatchToMainThread(() => IEnumeratorTool.StartCoroutine(RetryAfter((float)num)));
			EventReporter.ReportScoreEvent(_mSlot.Note, token, _platform, adSource, _mSlot.Amount.ToString(CultureInfo.InvariantCulture), string.Format(LocalizedStrings.Messages.ErrorFormat(), code, msg), mConfigData.EventDetail, _mSlot.Alias, _mSlot.Remark, mCPM.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Replaces any pending callback without invoking it, then tries to show the ad right away.
		/// </summary>
		public void SubscribeCompleted(Action action)
		{
			OnADPlayCompleteAction = action;
			Cancel();
		}

		public void SubscribeFailed(string source, Action a)
		{
			// The token is kept and included in every later report, not only the one for this
			// show.
			token = source;
			SubscribeCompleted(a);
		}

		/// <summary>
		/// Without a slot, it returns a fresh record that is not stored, and building it still
		/// needs mConfigData.
		/// </summary>
		public TextRecord Snapshot()
		{
			if (_mSlot != null)
			{
				return _mSlot;
			}
			return NewCacheData();
		}

		public string GetLabel()
		{
			return LocalizedStrings.Messages.ControllerLabel();
		}

		private TextRecord NewCacheData()
		{
			// Suffix and Ratio copy EventDetail and EventDuration at creation time; the other keys
			// come from the reporter's constants.
			return new TextRecord(adSource)
			{
				Suffix = mConfigData.EventDetail,
				Alias = EventReporter.CategoryKeys.ThirdCategory.ToString(),
				Note = EventReporter.EventKeys.SecondaryKey.ToString(),
				Remark = EventReporter.SessionKeys.SessionIdKey,
				Ratio = mConfigData.EventDuration
			};
		}

		private void RaisePriceChanged()
		{
			// Reports the stored raw price, not the Amount that OnLoaded just parsed.
			OnPriceChanged?.Invoke(_mSlot.Suffix, mPricePennies);
		}

		private void RaisePrepared()
		{
			OnPrepared?.Invoke();
		}

		private IEnumerator RetryAfter(float delay)
		{
			// WaitForSeconds uses scaled time, so a timeScale of 0 holds the retry.
			yield return new WaitForSeconds(delay);
			AdLogger.Log(GetLabel() + LocalizedStrings.Messages.RetryText());
			ResetAndReload();
		}

	}

}
