// Stand-in for the Bigo Ads SDK (not the SDK): a load reports OnLoad (or OnLoadFailed after
// FailNextLoad is set) with a bid; a show raises shown, the reward (rewarded) and dismissed on the
// next frame.
using System;
using BigoAds.Scripts.Api.Constant;
using StandIn;

namespace BigoAds.Api
{
    public static class BigoAdSdk
    {
    }
}

namespace BigoAds.Scripts.Api.Constant
{
    public enum BGAdLossReason { LowerThanHighestPrice = 101 }
}

namespace BigoAds.Scripts.Api
{
    public class BigoRewardedRequest { }
    public class BigoSplashRequest { }
    public class BigoInterstitialRequest { }

    public static class BigoAdsStandIn
    {
        /// <summary>Makes the next load fail.</summary>
        public static bool FailNextLoad;
        /// <summary>Price (per thousand) the next bids carry.</summary>
        public static double Price = 1500;

        internal static bool TakeFailure()
        {
            bool f = FailNextLoad;
            FailNextLoad = false;
            return f;
        }
    }

    public abstract class BigoAdBase
    {
        protected readonly string slotId;
        protected bool loaded;
        private BigoRewardedAd.BigoAdBid bid;

        protected BigoAdBase(string slotId) { this.slotId = slotId; }

        public event Action OnLoad;
        public event Action<int, string> OnLoadFailed;
        public event Action OnAdShowed;
        public event Action OnAdClicked;
        public event Action OnAdDismissed;
        public event Action<int, string> OnAdError;

        protected void BeginLoad()
        {
            bool fail = BigoAdsStandIn.TakeFailure();
            EngineHost.RunOnMainThread(() =>
            {
                if (fail) { OnLoadFailed?.Invoke(1001, "no fill"); return; }
                loaded = true;
                bid = new BigoRewardedAd.BigoAdBid(BigoAdsStandIn.Price);
                OnLoad?.Invoke();
            });
        }

        public bool IsLoaded() => loaded;
        public BigoRewardedAd.BigoAdBid GetBid() => loaded ? bid : null;
        public void DestroyAd() { loaded = false; }

        public void Show()
        {
            if (!loaded)
            {
                EngineHost.RunOnMainThread(() => OnAdError?.Invoke(2001, "ad not loaded"));
                return;
            }
            loaded = false;
            EngineHost.RunOnMainThread(() =>
            {
                OnAdShowed?.Invoke();
                Rewarded();
                OnAdDismissed?.Invoke();
            });
        }

        protected virtual void Rewarded() { }
    }

    public class BigoRewardedAd : BigoAdBase
    {
        public class BigoAdBid
        {
            private readonly double price;
            internal BigoAdBid(double price) { this.price = price; }
            public double getPrice() => price;
            public void notifyWin(double secPrice, string secBidder) { }
            public void notifyLoss(double firstPrice, string firstBidder, BGAdLossReason lossReason) { }
        }

        public BigoRewardedAd(string slotId) : base(slotId) { }
        public event Action OnUserEarnedReward;
        public void Load(BigoRewardedRequest request) => BeginLoad();
        protected override void Rewarded() => OnUserEarnedReward?.Invoke();
    }

    public class BigoSplashAd : BigoAdBase
    {
        public BigoSplashAd(string slotId) : base(slotId) { }
        public void Load(BigoSplashRequest request) => BeginLoad();
    }

    public class BigoInterstitialAd : BigoAdBase
    {
        public BigoInterstitialAd(string slotId) : base(slotId) { }
        public void Load(BigoInterstitialRequest request) => BeginLoad();
    }
}
