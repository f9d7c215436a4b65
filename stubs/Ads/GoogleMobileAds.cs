// Stand-in for Google Mobile Ads (not the SDK): Initialize reports every adapter ready; a rewarded
// load hands back an ad (or an error after FailNextLoad is set); a show raises opened, impression,
// paid, the reward and closed on the next frame.
using System;
using System.Collections.Generic;
using StandIn;

namespace GoogleMobileAds.Common
{
    public static class MobileAdsEventExecutor
    {
    }
}

namespace GoogleMobileAds.Api
{
    public class AdapterStatus
    {
        public string Description = "ready";
    }

    public class InitializationStatus
    {
        public Dictionary<string, AdapterStatus> getAdapterStatusMap() =>
            new Dictionary<string, AdapterStatus> { { "GADMobileAds", new AdapterStatus() } };
    }

    public static class MobileAds
    {
        public static bool Initialized { get; private set; }
        public static void Initialize(Action<InitializationStatus> initCompleteAction)
        {
            Initialized = true;
            EngineHost.RunOnMainThread(() => initCompleteAction?.Invoke(new InitializationStatus()));
        }
    }

    public class AdRequest
    {
    }

    public class AdError
    {
        public int Code;
        public string Message;
        public int GetCode() => Code;
        public string GetMessage() => Message;
        public override string ToString() => "AdError " + Code + ": " + Message;
    }

    public class LoadAdError : AdError
    {
    }

    public class ResponseInfo
    {
    }

    public class AdValue
    {
        public enum PrecisionType { Precise = 3 }
        public long Value;
        public string CurrencyCode = "USD";
        public int Precision = (int)PrecisionType.Precise;
    }

    public class Reward
    {
        public string Type = "coins";
        public double Amount = 1;
    }

    public class RewardedAd
    {
        /// <summary>Makes the next load fail.</summary>
        public static bool FailNextLoad;
        /// <summary>Micro-units each shown ad pays.</summary>
        public static long PaidMicros = 2000;

        private bool shown;
        private bool destroyed;

        public event Action<AdValue> OnAdPaid;
        public event Action<AdError> OnAdFullScreenContentFailed;
        public event Action OnAdImpressionRecorded;
        public event Action OnAdClicked;
        public event Action OnAdFullScreenContentOpened;
        public event Action OnAdFullScreenContentClosed;

        public static void Load(string adUnitId, AdRequest request, Action<RewardedAd, LoadAdError> adLoadCallback)
        {
            bool fail = FailNextLoad;
            FailNextLoad = false;
            EngineHost.RunOnMainThread(() =>
            {
                if (fail) adLoadCallback(null, new LoadAdError { Code = 3, Message = "No fill." });
                else adLoadCallback(new RewardedAd(), null);
            });
        }

        public bool CanShowAd() => !shown && !destroyed;
        public ResponseInfo GetResponseInfo() => new ResponseInfo();
        public void Destroy() => destroyed = true;

        public void Show(Action<Reward> userRewardEarnedCallback)
        {
            if (!CanShowAd())
            {
                EngineHost.RunOnMainThread(() => OnAdFullScreenContentFailed?.Invoke(new AdError { Code = 1, Message = "The ad has already been shown." }));
                return;
            }
            shown = true;
            EngineHost.RunOnMainThread(() =>
            {
                OnAdFullScreenContentOpened?.Invoke();
                OnAdImpressionRecorded?.Invoke();
                OnAdPaid?.Invoke(new AdValue { Value = PaidMicros });
                userRewardEarnedCallback?.Invoke(new Reward());
                OnAdFullScreenContentClosed?.Invoke();
            });
        }
    }

    /// <summary>Interstitial and app-open ads: a show raises opened, impression, paid and closed.</summary>
    public abstract class FullScreenAdStandIn
    {
        /// <summary>Micro-units each shown ad pays.</summary>
        public static long PaidMicros = 1000;

        private bool shown;
        private bool destroyed;

        public event Action<AdValue> OnAdPaid;
        public event Action<AdError> OnAdFullScreenContentFailed;
        public event Action OnAdImpressionRecorded;
        public event Action OnAdClicked;
        public event Action OnAdFullScreenContentOpened;
        public event Action OnAdFullScreenContentClosed;

        protected static void Deliver<T>(ref bool failNext, Func<T> create, Action<T, LoadAdError> adLoadCallback) where T : class
        {
            bool fail = failNext;
            failNext = false;
            EngineHost.RunOnMainThread(() =>
            {
                if (fail) adLoadCallback(null, new LoadAdError { Code = 3, Message = "No fill." });
                else adLoadCallback(create(), null);
            });
        }

        public bool CanShowAd() => !shown && !destroyed;
        public ResponseInfo GetResponseInfo() => new ResponseInfo();
        public void Destroy() => destroyed = true;

        public void Show()
        {
            if (!CanShowAd())
            {
                EngineHost.RunOnMainThread(() => OnAdFullScreenContentFailed?.Invoke(new AdError { Code = 1, Message = "The ad has already been shown." }));
                return;
            }
            shown = true;
            EngineHost.RunOnMainThread(() =>
            {
                OnAdFullScreenContentOpened?.Invoke();
                OnAdImpressionRecorded?.Invoke();
                OnAdPaid?.Invoke(new AdValue { Value = PaidMicros });
                OnAdFullScreenContentClosed?.Invoke();
            });
        }
    }

    public class InterstitialAd : FullScreenAdStandIn
    {
        /// <summary>Makes the next load fail.</summary>
        public static bool FailNextLoad;

        public static void Load(string adUnitId, AdRequest request, Action<InterstitialAd, LoadAdError> adLoadCallback) =>
            Deliver(ref FailNextLoad, () => new InterstitialAd(), adLoadCallback);
    }

    public class AppOpenAd : FullScreenAdStandIn
    {
        /// <summary>Makes the next load fail.</summary>
        public static bool FailNextLoad;

        public static void Load(string adUnitId, AdRequest request, Action<AppOpenAd, LoadAdError> adLoadCallback) =>
            Deliver(ref FailNextLoad, () => new AppOpenAd(), adLoadCallback);
    }
}
