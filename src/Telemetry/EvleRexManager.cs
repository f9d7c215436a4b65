/*
 * Gives one shared entry point to ad display, event tracking and withdrawal calls, most of which
 * are passed straight to EvleRex_AdHelper, EventTracker, AdConfigManager and ArpuTracker. Init
 * runs once and starts platform setup, tracking, the ad helper, network requests and game config
 * loading, in that order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using OPS.Obfuscator.Attribute;

namespace Telemetry
{
	[DoNotObfuscateClass]
	public class EvleRexManager
	{
		/// <summary>
		/// Every method only forwards to ArpuTracker.Instance, and the callees differ from the
		/// wrapper names: for example HideH5 calls FlushQueue, HideUrl calls SetSessionTag and
		/// IsShowH5 returns IsClear.
		/// </summary>
		[DoNotObfuscateClass]
		public class SDK_H5
		{
			public SDK_H5()
			{
			}

			public void ShowH5(RectTransform rectTransform)
			{
				ArpuTracker.Instance.DetachInsetView(rectTransform);
			}

			public void HideH5()
			{
				ArpuTracker.Instance.FlushQueue();
			}

			public void ShowH5(Action onHideCallback = null, Action onFailedCallback = null)
			{
				ArpuTracker.Instance.ShowInterstitial(onHideCallback, onFailedCallback);
			}

			public void LoadAndShowUrl(RectTransform rectTransform, string url)
			{
				ArpuTracker.Instance.DetachBannerView(rectTransform, url);
			}

			public void HideUrl(string url)
			{
				ArpuTracker.Instance.SetSessionTag(url);
			}

			public bool IsShowH5()
			{
				return ArpuTracker.Instance.IsClear();
			}
		}

		/// <summary>
		/// Static, so it is shared by every EvleRexManager, including ones built through the public
		/// constructor, and blocks a second Init on any of them.
		/// </summary>
		private static bool _isInit = false;
		/// <summary>
		/// Lazy&lt;T&gt; in its default mode builds the instance once, on the first read of
		/// Instance, even when threads read it at the same time.
		/// </summary>
		private static readonly Lazy<EvleRexManager> LazyInstance = new Lazy<EvleRexManager>(()=> new EvleRexManager());
		private readonly SDK_H5 _h5 = new SDK_H5();

		public static EvleRexManager Instance {
			get {
				return LazyInstance.Value;
			}
		}

		public EvleRexManager()
		{
		}

		public SDK_H5 H5
		{
			get
			{
				return _h5;
			}
		}

		public static string SdkVersion
		{
			get
			{
				return ConfigKeys.CurrentKey;
			}
		}

		/// <summary>
		/// A repeated call returns without invoking initResult. The flag is set only after all
		/// steps and the callback finish, so an exception leaves it false and the next call reruns
		/// every step.
		/// </summary>
		public void Init(Action<bool> initResult, string gameConfigName = null, Action<bool, string> gameConfig = null)
		{
			if (_isInit)
			{
				return;
			}
			DebugLogger.LogText(AdText.InitLogPrefix() + SdkVersion + AdText.InitLogSuffix());
			PlatformBootstrap.Setup();
			EventTracker.BeginTracking();
			EvleRex_AdHelper.Init();
			ArpuTracker.Instance.RequestNetworksOnResume();
			AdConfigManager.LoadGameConfig(gameConfigName, gameConfig);
			initResult?.Invoke(true);
			_isInit = true;
		}

		/// <summary>
		/// Each call adds one more handler to ProgressChanged, so the same delegate registered
		/// twice runs twice.
		/// </summary>
		public void RegistIosParam(Action<int> paramAction)
		{
			AdConfigManager.ProgressChanged += paramAction;
		}

		public bool IsVideoReady()
		{
			return EvleRex_AdHelper.IsVideoReady();
		}

		public bool IsSplashReady()
		{
			return EvleRex_AdHelper.IsSplashReady();
		}

		public bool IsInterReady()
		{
			return EvleRex_AdHelper.IsInterReady();
		}

		public void ShowAdmobInter(string ad_Id = null, Action hide = null)
		{
			EvleRex_AdHelper.ShowAdmobInter(ad_Id, hide);
		}

		public void ShowInter(string ad_Id = null, Action hide = null)
		{
			EvleRex_AdHelper.ShowInter(ad_Id, hide);
		}

		public void ShowSplash(Action hide = null)
		{
			EvleRex_AdHelper.ShowSplash(hide);
		}

		public void ShowRewardVideo(string ad_Id = null, Action<bool> reward = null, Action close = null)
		{
			EvleRex_AdHelper.ShowRewardVideo(ad_Id, reward, close);
		}

		public void Track(string evtName, Dictionary<string, string> evtValues)
		{
			EventTracker.SendTrackedEvent(evtName, evtValues);
		}

		/// <summary>
		/// Sends the H5 (interstitial) ad event; the server's answer is the weighted ad list, which
		/// preloads the next H5 ad. The ad id is not sent.
		/// </summary>
		public void TrackH5(string ad_Id)
		{
			// Only asks AdSdk.AdManager to load an interstitial ad, and nothing is reported back
			// to the caller.
			AdSdk.AdManager.LoadInterstitialAd();
		}

		public void TrackLevelUp(int level)
		{
			EventTracker.TrackLevelChange(level);
		}

		public string GetCountryCode()
		{
			return Utility.CurrentName;
		}

		public void GetWithDrawOrders(Action<bool, string> resultAction)
		{
			AdConfigManager.GetWithdrawOrders(resultAction);
		}

		public void GetWithDrawConfigs(Action<bool, string> resultAction)
		{
			AdConfigManager.GetWithdrawConfigs(resultAction);
		}

		public void CreateWithDrawOrder(string sceneId, PaymentTypeCode paymentTypeCode, string paymentAccount, string accountType, string payeeName, string taxNo, Action<bool> resultAction)
		{
			AdConfigManager.CreateWithdrawOrder(sceneId, paymentTypeCode, paymentAccount, accountType, payeeName, taxNo, resultAction);
		}
	}
}
