using System;
using System.Collections.Generic;
using System.Linq;
using AdSdk;
using AppsFlyerSDK;
using StandIn;
using UnityEngine;
using Xunit;
using Messages = AdSdk.LocalizedStrings.Messages;

namespace Tests
{
    /// <summary>
    /// AdSdk's Kwai and AdMob stacks from their static starts. Both managers start once per
    /// process, so each stack's start is exercised by one test; the rule tests build units as the
    /// managers do.
    /// </summary>
    public class KwaiAdmobTests : EngineTest
    {
        private readonly RuntimePlatform platform = Application.platform;
        private readonly bool logging = Telemetry.DebugLogger.IsEnabled;
        private readonly List<string> kwaiInter = SDKConfig.KwaiInterUnitId, kwaiVideo = SDKConfig.KwaiVideoUnitId;
        private readonly string admobSplash = SDKConfig.AdmobSplashUnitId, admobInter = SDKConfig.AdmobInterUnitId, admobVideo = SDKConfig.AdmobVideoUnitId;

        public KwaiAdmobTests()
        {
            lock (AppsFlyer.SentEvents) AppsFlyer.SentEvents.Clear();
        }

        public override void Dispose()
        {
            Application.platform = platform;
            Telemetry.DebugLogger.IsEnabled = logging;
            SDKConfig.KwaiInterUnitId = kwaiInter;
            SDKConfig.KwaiVideoUnitId = kwaiVideo;
            SDKConfig.AdmobSplashUnitId = admobSplash;
            SDKConfig.AdmobInterUnitId = admobInter;
            SDKConfig.AdmobVideoUnitId = admobVideo;
            base.Dispose();
        }

        /// <summary>One value (by default the ad unit id) of each revenue event AnalyticsBridge sent to AppsFlyer.</summary>
        private static List<string> RevenueUnits(string key = null)
        {
            lock (AppsFlyer.SentEvents) return AppsFlyer.SentEvents.Where(e => e.Name == Messages.EventNameA()).Select(e => e.Values[key ?? Messages.UnitIdKeyA()]).ToList();
        }

        private static string Tiers(string inter1, string inter2, string video1, string video2) =>
            "{\"" + MobileData.CountryCode + "\":{\"Interstitial\":{\"" + inter1 + "\":1.2,\"" + inter2 + "\":0.8},\"Reward\":{\"" + video1 + "\":1.5,\"" + video2 + "\":0.5}}}";

        [Fact]
        public void KwaiStartDeliversConfigUnitsAndPriceTierPoolsThatLoadRoundRobinShowReportRevenueAndReadBack()
        {
            // Kwai starts on Android only; the log writer keeps the platform it started on, so it is
            // off while this process plays a device.
            Application.platform = RuntimePlatform.Android;
            Telemetry.DebugLogger.IsEnabled = false;
            SDKConfig.KwaiInterUnitId = new List<string> { "kw-inter" };
            SDKConfig.KwaiVideoUnitId = new List<string> { "kw-video" };
            List<IDownloadTask> inters = null;
            List<IConnectable> videos = null;
            KwaiAdManager.InitKwaiSdk((i, v) => { inters = i; videos = v; });
            Assert.True(RunUntil(() => inters != null));
            float started = EngineHost.Clock;
            Assert.Equal("kw-inter", Assert.IsType<InterstitialSlotAd>(Assert.Single(inters)).Snapshot().Suffix);
            Assert.Equal("kw-video", Assert.IsType<RewardedVideoAdController>(Assert.Single(videos)).Snapshot().Suffix);

            // The price tiers, as the server's ad source is read; each pool comes sorted by its factor.
            AdSourceData source = AdSourceLoader.ParseAdSource("{\"networks\":{\"" + Messages.LoadBundleNetwork() + "\":" + Tiers("inter-hi", "inter-lo", "video-hi", "video-lo")
                + ",\"" + Messages.CacheBundleNetwork() + "\":" + Tiers("cache-inter-hi", "cache-inter-lo", "cache-video-hi", "cache-video-lo") + "}}");
            List<IDownloadTask> tierInters = null;
            List<IConnectable> tierVideos = null;
            KwaiAdManager.LoadAdBundle(source, (i, v) => { tierInters = i; tierVideos = v; });
            Assert.Equal(new[] { "inter-lo", "inter-hi" }, tierInters.Select(u => u.Snapshot().Suffix));
            Assert.Equal(new[] { "video-lo", "video-hi" }, tierVideos.Select(u => u.Snapshot().Suffix));

            // The first config unit's price starts the tier reloads 15 s later; each tier's price
            // loads the next one until three ads of a kind are ready.
            var readyOrder = new List<string>();
            var readyAt = new List<float>();
            foreach (AdController tier in tierInters) tier.OnPrepared += () => { readyOrder.Add(tier.Snapshot().Suffix); readyAt.Add(EngineHost.Clock); };
            foreach (RewardedAdAdapter tier in tierVideos) tier.ReadyHandler += () => { readyOrder.Add(tier.Snapshot().Suffix); readyAt.Add(EngineHost.Clock); };
            Assert.True(RunUntil(() => readyOrder.Count == 4, 1000));
            Assert.True(readyAt.Min() - started >= 15f);
            Assert.Equal(new[] { "inter-lo", "inter-hi" }, readyOrder.Where(s => s.StartsWith("inter")));
            Assert.Equal(new[] { "video-lo", "video-hi" }, readyOrder.Where(s => s.StartsWith("video")));
            Assert.Equal(1.5 / 1000, tierInters[0].Snapshot().Amount);

            bool interClosed = false, videoClosed = false;
            bool? rewarded = null;
            tierInters[0].SubscribeFailed("level-end", () => interClosed = true);
            tierVideos[0].ConnectWithCallbacks("bonus", ok => rewarded = ok, () => videoClosed = true);
            Assert.True(RunUntil(() => interClosed && videoClosed));
            Assert.True(rewarded);
            Assert.Equal(new[] { "inter-lo", "video-lo" }, RevenueUnits());
            // Fewer than three ready now: the shown units load again at the best config price.
            Assert.True(RunUntil(() => tierInters[0].IsReady() && tierVideos[0].IsReady()));

            // A bundle cached from a source reads back from the same source.
            List<string> cached = null, read = null;
            KwaiAdManager.CacheAdBundle(source, (i, v) => cached = i.Select(u => u.Snapshot().Suffix).Concat(v.Select(u => u.Snapshot().Suffix)).ToList());
            KwaiAdManager.ReadAdBundle(source, (i, v) => read = i.Select(u => u.Snapshot().Suffix).Concat(v.Select(u => u.Snapshot().Suffix)).ToList());
            Assert.Equal(new[] { "cache-inter-lo", "cache-inter-hi", "cache-video-lo", "cache-video-hi" }, cached);
            Assert.Equal(cached, read);
        }

        [Fact]
        public void AFailedPriceTierLoadRetriesAfter15ThenAfter30Seconds()
        {
            var tier = new AdController();
            int failures = 0;
            tier.OnAttempted += () => { if (++failures == 1) KwaiAdsMgr.FailNextLoad = true; };
            tier.ApplyConfig(new AdEventReport { EventDetail = "tier-unit", EventDuration = 1f });
            tier.Reset();
            KwaiAdsMgr.FailNextLoad = true;
            float start = EngineHost.Clock;
            tier.ResetAndReload();
            Assert.True(RunUntil(() => tier.IsReady(), 1000));
            Assert.Equal(2, failures);
            Assert.InRange(EngineHost.Clock - start, 45f, 45.5f);
        }

        [Fact]
        public void AConfigUnitWaitsItsStaggerThenRetriesAFailedLoadAfter2And4Seconds()
        {
            var slot = new InterstitialSlotAd { LoadDelay = 10 };
            int failures = 0;
            slot.LoadFailedCallback += () => { if (++failures == 1) KwaiAdsMgr.FailNextLoad = true; };
            slot.ApplyConfig(new AdEventReport { EventDetail = "slot-unit" });
            KwaiAdsMgr.FailNextLoad = true;
            float start = EngineHost.Clock;
            slot.Reset();
            Assert.True(RunUntil(() => slot.IsReady(), 1000));
            Assert.Equal(2, failures);
            Assert.InRange(EngineHost.Clock - start, 16f, 16.5f);
        }

        [Fact]
        public void ARewardedShowWithNothingLoadedAnswersFalseAtOnceAndOnlyTheConfigUnitLoadsForIt()
        {
            var config = new RewardedVideoAdController { RetryDelay = 60 };
            config.ApplyConfig(new AdEventReport { wFapg97f = "config-video" });
            config.Reset();
            var tier = new RewardedAdAdapter();
            tier.ApplyConfig(new AdEventReport { wFapg97f = "tier-video", EventDuration = 1f });
            tier.Reset();
            var answers = new List<bool>();
            config.ConnectWithCallbacks("bonus", answers.Add, null);
            tier.ConnectWithCallbacks("bonus", answers.Add, null);
            Assert.Equal(new[] { false, false }, answers);
            EngineHost.RunFrames(3);
            Assert.True(config.IsReady());
            Assert.False(tier.IsReady());
        }

        [Fact]
        public void KwaiDailyLimitZeroPricesUnitsAtZeroAndALimitThatIsNoIntegerKeepsIt()
        {
            var slot = new InterstitialSlotAd();
            slot.ApplyConfig(new AdEventReport { EventDetail = "slot-unit" });
            slot.Reset();
            Assert.True(RunUntil(() => slot.IsReady()));
            KwaiAdManager.ApplyRemoteConfig(new Dictionary<string, object> { { Messages.DailyLimitKey(), "0" } });
            Assert.Equal(0d, slot.ComputeRatio());
            KwaiAdManager.ApplyRemoteConfig(new Dictionary<string, object> { { Messages.DailyLimitKey(), "2.5" } });
            Assert.Equal(0d, slot.ComputeRatio());
            KwaiAdManager.ApplyRemoteConfig(new Dictionary<string, object> { { Messages.DailyLimitKey(), "-1" } });
            Assert.Equal(1.5 / 1000, slot.ComputeRatio());
        }

        [Fact]
        public void BigoShowsCountAgainstBigosDailyCapAndLeaveKwaisAlone()
        {
            string bigo = AppStrings.SettingTwo + AppStrings.SettingEight, kwai = AppStrings.SettingThree + AppStrings.SettingEight;
            DailyLimiter.SetLimit1(bigo, 2);
            DailyLimiter.ResetCount1(bigo);
            DailyLimiter.SetLimit1(kwai, 3);
            DailyLimiter.ResetCount1(kwai);
            var video = new RewardedAdController();
            video.ApplyConfig(new AdEventReport { SlotId = "bigo-video", EventDuration = 1500f });
            video.Reset();
            for (int shown = 0; shown <= 2; shown++)
            {
                video.ReloadAfterDelay();
                Assert.True(RunUntil(() => video.IsReady()));
                if (shown == 2) break;
                Assert.Equal(1.5, video.ComputeRatio());
                bool closed = false;
                video.ConnectWithCallbacks("bonus", null, () => closed = true);
                Assert.True(RunUntil(() => closed));
            }
            // Two shows spend Bigo's cap of 2: its loaded ad is priced at zero.
            Assert.Equal(0d, video.ComputeRatio());
            Assert.Equal(3, DailyLimiter.GetRemaining1(kwai));
        }

        [Fact]
        public void AdmobStartsUnderItsRemoteConfigAndItsUnitsShowCloseRewardReportRevenueAndSpendTheDailyQuota()
        {
            DailyLimiter.ResetCount1(AppStrings.SettingOne + AppStrings.SettingEight);
            int delivered = 0;
            SplashAd splash = null;
            InterstitialAdManager inter = null;
            RewardedAdController3 video = null;
            Action<SplashAd, InterstitialAdManager, RewardedAdController3> onReady = (s, i, r) => { delivered++; splash = s; inter = i; video = r; };

            // Switched off, then limited to other countries: no start.
            AdmobAdManager.ApplyRemoteConfig(new Dictionary<string, object> { { Messages.ckz(), "off" } });
            AdmobAdManager.InitializeAds(onReady);
            AdmobAdManager.ApplyRemoteConfig(new Dictionary<string, object> { { Messages.ckz(), Messages.QY_Ey9R_() }, { Messages.cla(), "zz；yy" } });
            AdmobAdManager.InitializeAds(onReady);
            EngineHost.RunFrames(5);
            Assert.Equal(0, delivered);

            AdmobAdManager.ApplyRemoteConfig(new Dictionary<string, object>
            {
                { Messages.cla(), MobileData.CountryCode.ToLower() + ",zz" }, { Messages.cky(), "inter-unit" }, { Messages.m1AHIlcU(), "video-unit" }, { Messages.wcZ83QkO(), "3" }
            });
            SDKConfig.AdmobSplashUnitId = "splash-unit";
            AdmobAdManager.InitializeAds(onReady);
            Assert.True(RunUntil(() => delivered == 1 && splash.IsReady() && inter.IsReady() && video.IsReady()));
            Assert.Equal(new[] { "splash-unit", "inter-unit", "video-unit" }, new[] { splash.Snapshot().Suffix, inter.Snapshot().Suffix, video.Snapshot().Suffix });
            Assert.True(AdmobAdManager.IsWithinDailyQuota());

            bool splashClosed = false, interClosed = false, videoClosed = false;
            bool? rewarded = null;
            splash.SubscribeClosedWithReason("launch", () => splashClosed = true);
            inter.SubscribeFailed("level-end", () => interClosed = true);
            video.ConnectWithCallbacks("bonus", ok => rewarded = ok, () => videoClosed = true);
            Assert.True(RunUntil(() => splashClosed && interClosed && videoClosed));
            Assert.True(rewarded);
            Assert.Equal(new[] { "splash-unit", "inter-unit", "video-unit" }, RevenueUnits());
            // Each revenue carries the placement the game showed the ad at.
            Assert.Equal(new[] { "launch", "level-end", "bonus" }, RevenueUnits(Messages.MediationKeyA()));

            // Three impressions spend the limit of 3: the reloaded ad is priced at zero until the
            // limit is raised, then at what the last one paid.
            Assert.True(RunUntil(() => video.IsReady()));
            Assert.False(AdmobAdManager.IsWithinDailyQuota());
            Assert.Equal(0d, video.ComputeRatio());
            AdmobAdManager.ApplyRemoteConfig(new Dictionary<string, object> { { Messages.wcZ83QkO(), "4" } });
            Assert.Equal(GoogleMobileAds.Api.RewardedAd.PaidMicros / 1e6, video.ComputeRatio());
        }

        [Fact]
        public void AFailedAdmobLoadRetriesAfter2ThenAfter4Seconds()
        {
            var video = new RewardedAdController3();
            int failures = 0;
            video.OnAdLoadFailed += () => { if (++failures == 1) GoogleMobileAds.Api.RewardedAd.FailNextLoad = true; };
            video.ApplyConfig(new AdEventReport { AdUnitId = "video-unit" });
            GoogleMobileAds.Api.RewardedAd.FailNextLoad = true;
            float start = EngineHost.Clock;
            video.Reset();
            Assert.True(RunUntil(() => video.IsReady()));
            Assert.Equal(2, failures);
            Assert.InRange(EngineHost.Clock - start, 6f, 6.5f);
        }
    }
}
