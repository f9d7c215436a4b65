// Stand-ins for the TopOn (AnyThink) and Vosaco ad SDKs (not the SDKs): init reports success on the
// next frame, or failure after FailNextInit is set.
using System;
using StandIn;

namespace AnyThinkAds.Api
{
    public interface ATSDKInitListener
    {
        void initSuccess();
        void initFail(string message);
    }

    public static class ATSDKAPI
    {
        /// <summary>Makes the next init fail.</summary>
        public static bool FailNextInit;
        public static string AppId { get; private set; }

        public static void setLogDebug(bool isDebug) { }

        public static void initSDK(string appId, string appKey, ATSDKInitListener listener)
        {
            AppId = appId;
            bool fail = FailNextInit;
            FailNextInit = false;
            EngineHost.RunOnMainThread(() =>
            {
                if (fail) listener?.initFail("init failed");
                else listener?.initSuccess();
            });
        }
    }
}

namespace AnyThinkAds.Api
{
    public class ATCallbackInfo
    {
        /// <summary>Revenue of the shown ad, in dollars.</summary>
        public double publisher_revenue;
        public string adunit_id;
    }

    public class ATAdEventArgs : EventArgs
    {
        public string placementId;
        public ATCallbackInfo callbackInfo;
    }

    public class ATAdErrorEventArgs : ATAdEventArgs
    {
        public string errorCode;
        public string errorMessage;
    }

    /// <summary>
    /// Loads and shows by placement id: a load raises onAdLoadEvent (or the failure event after
    /// FailNextLoad is set); a show raises shown, the reward (video) and closed on the next frame.
    /// </summary>
    public abstract class ATFullScreenStandIn
    {
        /// <summary>Makes the next load fail.</summary>
        public static bool FailNextLoad;
        /// <summary>Revenue each shown ad reports.</summary>
        public static double Revenue = 0.002;

        private readonly System.Collections.Generic.HashSet<string> ready = new System.Collections.Generic.HashSet<string>();

        protected void Load(string placementId, EventHandler<ATAdEventArgs> loaded, EventHandler<ATAdErrorEventArgs> failed)
        {
            bool fail = FailNextLoad;
            FailNextLoad = false;
            EngineHost.RunOnMainThread(() =>
            {
                if (fail) { failed?.Invoke(this, new ATAdErrorEventArgs { placementId = placementId, errorCode = "2001", errorMessage = "no fill" }); return; }
                ready.Add(placementId);
                loaded?.Invoke(this, Args(placementId));
            });
        }

        protected bool IsReady(string placementId) => ready.Contains(placementId);

        protected bool TakeReady(string placementId) => ready.Remove(placementId);

        protected ATAdEventArgs Args(string placementId) =>
            new ATAdEventArgs { placementId = placementId, callbackInfo = new ATCallbackInfo { publisher_revenue = Revenue, adunit_id = placementId } };
    }

    public class ATRewardedVideoClient
    {
        public EventHandler<ATAdEventArgs> onAdLoadEvent, onAdVideoStartEvent, onRewardEvent, onAdVideoCloseEvent;
        public EventHandler<ATAdErrorEventArgs> onAdLoadFailureEvent, onAdVideoFailureEvent;
    }

    public class ATRewardedVideo : ATFullScreenStandIn
    {
        public static readonly ATRewardedVideo Instance = new ATRewardedVideo();
        public readonly ATRewardedVideoClient client = new ATRewardedVideoClient();

        public void loadVideoAd(string placementId, System.Collections.Generic.Dictionary<string, object> extra) =>
            Load(placementId, (s, a) => client.onAdLoadEvent?.Invoke(s, a), (s, a) => client.onAdLoadFailureEvent?.Invoke(s, a));

        public bool hasAdReady(string placementId) => IsReady(placementId);

        public void showAd(string placementId)
        {
            bool shown = TakeReady(placementId);
            EngineHost.RunOnMainThread(() =>
            {
                if (!shown) { client.onAdVideoFailureEvent?.Invoke(this, new ATAdErrorEventArgs { placementId = placementId, errorCode = "3001", errorMessage = "not ready" }); return; }
                client.onAdVideoStartEvent?.Invoke(this, Args(placementId));
                client.onRewardEvent?.Invoke(this, Args(placementId));
                client.onAdVideoCloseEvent?.Invoke(this, Args(placementId));
            });
        }
    }

    public class ATInterstitialAdClient
    {
        public EventHandler<ATAdEventArgs> onAdLoadEvent, onAdShowEvent, onAdCloseEvent;
        public EventHandler<ATAdErrorEventArgs> onAdLoadFailureEvent, onAdShowFailureEvent;
    }

    public class ATInterstitialAd : ATFullScreenStandIn
    {
        public static readonly ATInterstitialAd Instance = new ATInterstitialAd();
        public readonly ATInterstitialAdClient client = new ATInterstitialAdClient();

        public void loadInterstitialAd(string placementId, System.Collections.Generic.Dictionary<string, object> extra) =>
            Load(placementId, (s, a) => client.onAdLoadEvent?.Invoke(s, a), (s, a) => client.onAdLoadFailureEvent?.Invoke(s, a));

        public bool hasInterstitialAdReady(string placementId) => IsReady(placementId);

        public void showInterstitialAd(string placementId)
        {
            bool shown = TakeReady(placementId);
            EngineHost.RunOnMainThread(() =>
            {
                if (!shown) { client.onAdShowFailureEvent?.Invoke(this, new ATAdErrorEventArgs { placementId = placementId, errorCode = "3001", errorMessage = "not ready" }); return; }
                client.onAdShowEvent?.Invoke(this, Args(placementId));
                client.onAdCloseEvent?.Invoke(this, Args(placementId));
            });
        }
    }
}

namespace VosacoSDK
{
    public static class VosacoVersion
    {
        public const string Version = "stand-in";
    }
}

namespace AD.VosacoSDK
{
    public static class VosacoAdSDK
    {
        /// <summary>Makes the next init fail.</summary>
        public static bool FailNextInit;
        public static string[] LastArguments { get; private set; }

        public static void Initialize(string first, string second, string third, string fourth, Action<bool, string> callback)
        {
            LastArguments = new[] { first, second, third, fourth };
            bool fail = FailNextInit;
            FailNextInit = false;
            EngineHost.RunOnMainThread(() => callback?.Invoke(!fail, fail ? "init failed" : "ok"));
        }
    }

    /// <summary>
    /// A banner or interstitial by unit id: a load raises OnLoaded (or OnLoadFailed after
    /// FailNextLoad is set); a show raises OnShown, then OnClosed, on the next frame.
    /// </summary>
    public abstract class VosacoAd
    {
        /// <summary>Makes the next load fail.</summary>
        public static bool FailNextLoad;
        /// <summary>Price (per thousand) the loaded ads carry.</summary>
        public static double Price = 1.2;

        private bool ready;

        protected VosacoAd(string unitId) { }

        public event Action OnLoaded;
        public event Action<int, string> OnLoadFailed;
        public event Action OnShown;
        public event Action OnClosed;

        public void Load()
        {
            bool fail = FailNextLoad;
            FailNextLoad = false;
            EngineHost.RunOnMainThread(() =>
            {
                if (fail) { OnLoadFailed?.Invoke(404, "no fill"); return; }
                ready = true;
                OnLoaded?.Invoke();
            });
        }

        public bool IsReady() => ready;
        public double GetPrice() => ready ? Price : 0;

        public void Show()
        {
            if (!ready) return;
            ready = false;
            EngineHost.RunOnMainThread(() =>
            {
                OnShown?.Invoke();
                OnClosed?.Invoke();
            });
        }
    }

    public class VosacoBannerAd : VosacoAd
    {
        public VosacoBannerAd(string unitId) : base(unitId) { }
    }

    public class VosacoInterstitialAd : VosacoAd
    {
        public VosacoInterstitialAd(string unitId) : base(unitId) { }
    }
}
