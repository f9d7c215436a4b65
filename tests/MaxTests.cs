using System;
using System.Collections.Generic;
using System.Linq;
using AdSdk;
using AppsFlyerSDK;
using StandIn;
using Xunit;
using M = AdSdk.LocalizedStrings.Messages;

namespace Tests
{
    public class MaxTests : EngineTest
    {
        // MaxAdsManager starts MAX once per process, so the first test that needs the four units
        // runs the start (first from a region outside the whitelist, then from inside it) and
        // every test shares what it delivered.
        private static AppOpenAdManager appOpen;
        private static BannerAdController banner;
        private static InterstitialAdController interstitial;
        private static RewardedAdAdapter2 rewarded;
        private static int deliveries;
        private static bool deliveredOutsideWhitelist, loadedAtStart;
        private static readonly string LimitKey = AppStrings.SettingFour + AppStrings.SettingEight;

        private static void Start()
        {
            if (appOpen != null) return;
            MaxAdsManager.ApplyRemoteConfigD(new Dictionary<string, object> { [M.fSHFUNxR()] = "zz" });
            MaxAdsManager.BeginSdkInitB(Deliver);
            EngineHost.RunFrames(5);
            deliveredOutsideWhitelist = deliveries > 0;

            MaxAdsManager.ApplyRemoteConfigD(new Dictionary<string, object>
            {
                [M.Mry5ZlKy()] = "remote-video",
                [M.W6QzibKV()] = "remote-inter",
                [M.uLrRr_Or()] = "3",
                [M.DhpstGCd()] = M.dbz(),
                [M.fSHFUNxR()] = "zz;" + MobileData.JPXa9uhQ.ToLower(),
            });
            MaxAdsManager.BeginSdkInitB(Deliver);
            loadedAtStart = EngineHost.RunUntil(() => appOpen != null && appOpen.IsReady() && interstitial.IsReady() && rewarded.IsReady(), 10);
        }

        private static void Deliver(AppOpenAdManager a, BannerAdController b, InterstitialAdController i, RewardedAdAdapter2 r)
        {
            deliveries++;
            (appOpen, banner, interstitial, rewarded) = (a, b, i, r);
        }

        private static void Ready(Func<bool> isReady, Action load)
        {
            if (!isReady()) load();
            Assert.True(RunUntil(isReady, 10));
        }

        [Fact]
        public void InitAppliesRemoteConfigAndDeliversFourLoadedUnitsOnlyInsideTheWhitelist()
        {
            Start();
            Assert.False(deliveredOutsideWhitelist);
            Assert.Equal(1, deliveries);
            Assert.True(loadedAtStart);
            Assert.NotNull(banner);
            Assert.Equal(SDKConfig.MaxAppKey, MaxSdkiOS.SdkKey);
            Assert.Equal("remote-inter", interstitial.Snapshot().Suffix);
            Assert.Equal("remote-video", rewarded.Snapshot().Suffix);
            Assert.Equal(SDKConfig.SplashUnitID, appOpen.GetAdState().Suffix);
            Assert.Equal(3, DailyLimiter.GetRemaining1(LimitKey));
        }

        [Fact]
        public void RemoteConfigKeepsEarlierValuesForBlankIdsAndNonIntegerLimitsAndEnablesOnlyOnTheExactFlag()
        {
            Start();
            var video = SDKConfig.VideoUnitId;
            DailyLimiter.SetLimit1(LimitKey, 3);
            MaxAdsManager.ApplyRemoteConfigB(new Dictionary<string, object>
            {
                [M.Xa9B0LFa()] = "",
                [M.kG20w_k1()] = "3.5",
                [M.DCysKyPu()] = M.jDtNFQ3W().ToUpper(),
            });
            Assert.Equal(video, SDKConfig.VideoUnitId);
            Assert.Equal(3, DailyLimiter.GetRemaining1(LimitKey));
            Assert.False(MaxAdsManager.IsAdsEnabledA());
            MaxAdsManager.ApplyRemoteConfigB(new Dictionary<string, object> { [M.DCysKyPu()] = M.jDtNFQ3W() });
            Assert.True(MaxAdsManager.IsAdsEnabledA());
        }

        [Fact]
        public void AppOpenAdShowsAndCallsBackWhenClosedThenLoadsTheNext()
        {
            Start();
            Ready(appOpen.IsReady, appOpen.ReloadAd);
            int displayed = 0, closed = 0;
            appOpen.OnDisplayed = () => displayed++;
            appOpen.LoadWithPlacement("launch", () => closed++);
            Assert.Equal(0, closed);
            Assert.True(RunUntil(() => closed == 1, 10));
            Assert.Equal(1, displayed);
            Assert.True(RunUntil(appOpen.IsReady, 10));
            appOpen.OnDisplayed = null;
        }

        [Fact]
        public void BannerShowsAtItsPositionLoadsAndRefreshShowsTheSameBannerAgain()
        {
            Start();
            banner.ShowBannerAt(MaxSdkBase.BannerPosition.TopCenter);
            var id = SDKConfig.BannerUnitId;
            Assert.Contains(id, MaxSdkiOS.VisibleBanners);
            Assert.Equal(MaxSdkBase.BannerPosition.TopCenter, MaxSdkiOS.BannerPositions[id]);
            Assert.True(RunUntil(banner.IsBannerLoaded, 10));
            var request = banner.GetCurrentCreative();
            banner.HideBanner();
            Assert.DoesNotContain(id, MaxSdkiOS.VisibleBanners);
            banner.Refresh();
            Assert.Contains(id, MaxSdkiOS.VisibleBanners);
            Assert.Equal(request, banner.GetCurrentCreative());
        }

        [Fact]
        public void InterstitialShowsAndReportsItsRevenueToAppsFlyer()
        {
            Start();
            Ready(interstitial.IsReady, interstitial.LoadAdInternal);
            int sent = AppsFlyer.SentEvents.Count;
            bool hidden = false;
            interstitial.SetPlacementAndShowA("level-end", () => hidden = true);
            Assert.True(RunUntil(() => hidden, 10));
            var revenue = AppsFlyer.SentEvents.Skip(sent).Single(e => e.Name == M.EventNameA()).Values;
            Assert.Equal("remote-inter", revenue[M.UnitIdKeyA()]);
            Assert.Equal("level-end", revenue[M.MediationKeyA()]);
        }

        [Fact]
        public void RewardedGrantsItsRewardAndANotReadyShowAnswersFalseAtOnce()
        {
            Start();
            Ready(rewarded.IsReady, rewarded.ReloadAd);
            bool? granted = null;
            bool closed = false;
            rewarded.ConnectWithCallbacks("shop", r => granted = r, () => closed = true);
            Assert.True(RunUntil(() => closed, 10));
            Assert.True(granted);

            granted = null;
            Assert.False(rewarded.IsReady());
            rewarded.SubscribeStatus(r => granted = r);
            Assert.False(granted);
        }

        [Fact]
        public void FailedInterstitialLoadRetriesAfterTwoThenFourSecondsAndASuccessResetsTheWait()
        {
            Start();
            var failedAt = new List<float>();
            float loadedAt = 0;
            interstitial.OnLoadFailed = () =>
            {
                failedAt.Add(EngineHost.Clock);
                MaxSdkiOS.FailNextLoad = failedAt.Count == 1;
            };
            interstitial.OnLoaded = () => loadedAt = EngineHost.Clock;
            MaxSdkiOS.FailNextLoad = true;
            interstitial.LoadAdInternal();
            Assert.True(RunUntil(() => loadedAt > 0, 200));
            Assert.Equal(2, failedAt.Count);
            Assert.InRange(failedAt[1] - failedAt[0], 2f, 2.2f);
            Assert.InRange(loadedAt - failedAt[1], 4f, 4.2f);

            MaxSdkiOS.FailNextLoad = true;
            interstitial.LoadAdInternal();
            Assert.True(RunUntil(() => failedAt.Count == 3, 5));
            loadedAt = 0;
            Assert.True(RunUntil(() => loadedAt > 0, 50));
            Assert.InRange(loadedAt - failedAt[2], 2f, 2.2f);
            interstitial.OnLoadFailed = interstitial.OnLoaded = null;
        }

        [Fact]
        public void FailedAppOpenLoadIsReportedButNotRetried()
        {
            Start();
            int failed = 0, loaded = 0;
            appOpen.OnLoadFailed = () => failed++;
            appOpen.OnLoaded = () => loaded++;
            MaxSdkiOS.FailNextLoad = true;
            appOpen.ReloadAd();
            EngineHost.RunFrames(200);
            Assert.Equal(1, failed);
            Assert.Equal(0, loaded);
            appOpen.OnLoadFailed = appOpen.OnLoaded = null;
        }
    }
}
