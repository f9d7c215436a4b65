using System;
using System.Collections.Generic;
using System.Linq;
using AD.VosacoSDK;
using AppsFlyerSDK;
using StandIn;
using Telemetry;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Telemetry's ad networks (Kwai, AdMob, Bigo, TopOn, Vosaco). Each manager starts once per
    /// process, so the managers are started once, from their config entries as
    /// AdConfigManager.DispatchAdEvents hands them, and the unit tests build units as the managers do.
    /// </summary>
    public class AdNetworkTests : EngineTest
    {
        private static bool started;
        /// <summary>What the SDK stand-ins were started with (other tests start them again).</summary>
        private static string kwaiAppId, toponAppId;
        private static bool admobStarted;

        private readonly List<string> kwaiInter = SDKConfig.KwaiInterUnitId, kwaiVideo = SDKConfig.KwaiVideoUnitId;

        public AdNetworkTests()
        {
            lock (AppsFlyer.SentEvents) AppsFlyer.SentEvents.Clear();
        }

        public override void Dispose()
        {
            SDKConfig.KwaiInterUnitId = kwaiInter;
            SDKConfig.KwaiVideoUnitId = kwaiVideo;
            base.Dispose();
        }

        /// <summary>A config entry as DispatchAdEvents hands it to the network's manager.</summary>
        private static Dictionary<string, object> Entry(string network, params (string Key, object Value)[] values)
        {
            var entry = new Dictionary<string, object> { { b.AdText.cmw(), network } };
            foreach (var (key, value) in values) entry[key] = value;
            return entry;
        }

        /// <summary>The revenue events EventTracker sent to AppsFlyer for an ad unit.</summary>
        private static int RevenueEvents(string unitId)
        {
            lock (AppsFlyer.SentEvents)
            {
                return AppsFlyer.SentEvents.Count(e => e.Name == AdText.RevenueEventName() && e.Values.TryGetValue(AdText.FormatKey(), out var v) && v == unitId);
            }
        }

        /// <summary>
        /// The helper's start: Init, each network's config entry, then RefreshAds (as ConfigReceived
        /// does), until every network delivered its loaded units.
        /// </summary>
        internal static void StartNetworks()
        {
            if (started) return;
            started = true;
            var platform = Application.platform;
            var bigoInter = SDKConfig.BigoInterUnitId;
            var bigoVideo = SDKConfig.BigoVideoUnitId;
            EvleRex_AdHelper.Init();
            NetUtil.OCFHsy3I(Entry(ServiceConfig.ApiKey, (AdText.cox(), "kw-app"), (AdText.Z1TS_W2f(), "kw-inter"), (AdText.Y23PPtF5(), "kw-video")));
            AdmobManager.ApplyRemoteConfigAlpha(Entry(ServiceConfig.ServiceHost, (b.AdText.W_01hoET(), "am-inter"), (b.AdText.ICTjtKjV(), "am-video")));
            TopOnAdapter.ApplyDebugConfig(Entry(ServiceConfig.ClientVersion, (b.AdText.qumWJ5gl(), "to-app"), (b.AdText.W_01hoET(), "to-inter"), (b.AdText.ICTjtKjV(), "to-video")));
            AdLoader.oEJntqSs(Entry(ServiceConfig.ServicePath, (b.AdText.W_01hoET(), "bg-inter"), (b.AdText.ICTjtKjV(), "bg-video")));
            // Kwai starts on Android only; the log stays off meanwhile, as Telemetry's logger took
            // its Java handles (none) when it was first used.
            bool printLog = SDKConfig.IsPrintLog;
            SDKConfig.IsPrintLog = false;
            Application.platform = RuntimePlatform.Android;
            EvleRex_AdHelper.RefreshAds();
            Application.platform = platform;
            SDKConfig.IsPrintLog = printLog;
            Assert.True(RunUntil(() => EvleRex_AdHelper.Behaviours.Count >= 4 && EvleRex_AdHelper.Controllers.Count >= 4 && EvleRex_AdHelper.AdUnits.Count >= 2
                && EvleRex_AdHelper.Behaviours.All(u => u.IsAdLoaded()) && EvleRex_AdHelper.Controllers.All(u => u.IsAdLoaded()) && EvleRex_AdHelper.AdUnits.All(u => u.IsAdLoaded())));
            kwaiAppId = KwaiAdsMgr.AppId;
            toponAppId = AnyThinkAds.Api.ATSDKAPI.AppId;
            admobStarted = GoogleMobileAds.Api.MobileAds.Initialized;
            // The Kwai config units' first prices start 15 s timers for the (still empty) tier pools.
            EngineHost.RunFrames(320);
            SDKConfig.BigoInterUnitId = bigoInter;
            SDKConfig.BigoVideoUnitId = bigoVideo;
        }

        private static string Label(SessionBehaviour unit) => unit.GetOrCreateSessionI().Label;
        private static string Label(AdControllerBase unit) => unit.GetOrCreateSessionI().Label;

        [Fact]
        public void ManagersGivenTheirConfigEntriesStartTheirSdksAndDeliverReadyUnitsToTheHelper()
        {
            StartNetworks();
            Assert.Equal("kw-app", kwaiAppId);
            Assert.True(admobStarted);
            Assert.Equal("to-app", toponAppId);
            var inters = EvleRex_AdHelper.Behaviours;
            var videos = EvleRex_AdHelper.Controllers;
            Assert.Equal("kw-inter", Label(Assert.Single(inters.OfType<InterstitialAdController>())));
            Assert.Equal("kw-video", Label(Assert.Single(videos.OfType<RewardedAdController2>())));
            Assert.Equal("am-inter", Label(Assert.Single(inters.OfType<InterstitialAd>())));
            Assert.Equal("am-video", Label(Assert.Single(videos.OfType<OfferUnit>())));
            Assert.Equal("to-inter", Label(Assert.Single(inters.OfType<RewardInfo>())));
            Assert.Equal("to-video", Label(Assert.Single(videos.OfType<InterstitialAdWrapper>())));
            Assert.Equal("bg-inter", Label(Assert.Single(inters.OfType<InterstitialAd2>())));
            Assert.Equal("bg-video", Label(Assert.Single(videos.OfType<RewardedAdController3>())));
            Assert.Single(EvleRex_AdHelper.AdUnits.OfType<AppOpenAd>());
            Assert.Single(EvleRex_AdHelper.AdUnits.OfType<SplashAd>());
        }

        [Fact]
        public void VosacoGivenItsEntryStartsItsSdkWithItsKeysThenBannerAndInterstitialLoadAndTheInterstitialShows()
        {
            AdSdkManager.ApplyConfigAlt(Entry(ServiceConfig.SdkName, (AdText.AppIdKey(), "vo-app"), (AdText.SecretKeyKey(), "vo-secret"), (AdText.PublisherIdKey(), "vo-pub"),
                (AdText.ClientIdKey(), "vo-client"), (AdText.ChannelCodeKey(), "vo-banner"), (AdText.RegionKey(), "vo-inter")));
            BannerAd2 banner = null;
            InterstitialAd3 inter = null;
            AdSdkManager.InitializeAdSdk(b => banner = b, i => inter = i);
            Assert.True(RunUntil(() => banner != null && inter != null && banner.IsReady() && inter.IsReady()));
            Assert.Equal(new[] { "vo-pub", "vo-client", "vo-secret", "vo-app" }, VosacoAdSDK.LastArguments);
            Assert.Same(inter, AdSdkManager.CurrentInterstitial);
            Assert.Equal("vo-banner", banner.GetRecordData().Label);

            bool closed = false, closedEvent = false;
            inter.Closed += () => closedEvent = true;
            inter.Show("level-end", () => closed = true);
            Assert.True(RunUntil(() => closed && inter.IsReady()));
            Assert.True(closedEvent);
            Assert.Equal(1, RevenueEvents("vo-inter"));
        }

        /// <summary>Each network's rewarded unit, built and configured as its manager does.</summary>
        private static AdControllerBase NewRewardedUnit(string network, string unitId)
        {
            var config = new ReportRecord { Source = unitId };
            switch (network)
            {
                case "kwai-tier":
                    var tier = new RewardedAdController();
                    config.Amount = 1f;
                    tier.UpdateUserProfile(config);
                    tier.InitializeAd();
                    tier.ReloadAd();
                    return tier;
                case "kwai":
                    var kwai = new RewardedAdController2();
                    kwai.SetUnitConfig(config);
                    kwai.Initialize();
                    return kwai;
                case "admob":
                    var admob = new OfferUnit();
                    admob.nqtxx6zk(config);
                    admob.BHhpOOSf();
                    return admob;
                case "bigo":
                    var bigo = new RewardedAdController3();
                    bigo.SetAdConfig(config);
                    bigo.InitializeAd();
                    return bigo;
                default:
                    var topon = new InterstitialAdWrapper();
                    topon.nqtxx6zk(config);
                    return topon;
            }
        }

        [Theory]
        [InlineData("kwai")]
        [InlineData("admob")]
        [InlineData("bigo")]
        [InlineData("topon")]
        public void ARewardedUnitLoadsShowsGrantsTheRewardReportsRevenueAndReloads(string network)
        {
            string unitId = network + "-rewarded";
            AdControllerBase unit = NewRewardedUnit(network, unitId);
            Assert.True(RunUntil(unit.IsAdLoaded));
            bool? rewarded = null;
            bool closed = false;
            unit.ShowAd("bonus", ok => rewarded = ok, () => closed = true);
            Assert.True(RunUntil(() => closed));
            Assert.True(rewarded);
            Assert.Equal(1, RevenueEvents(unitId));
            Assert.True(RunUntil(unit.IsAdLoaded));
        }

        /// <summary>Each network's interstitial unit, built as its manager does; onClosedEvent joins its close event.</summary>
        private static SessionBehaviour NewInterstitial(string network, string unitId, Action onClosedEvent)
        {
            var config = new ReportRecord { Description = unitId };
            switch (network)
            {
                case "kwai":
                    var kwai = new InterstitialAdController();
                    kwai.SetPlacementB(config);
                    kwai.InitializeN();
                    kwai.OnDismissed += onClosedEvent;
                    return kwai;
                case "admob":
                    var admob = new InterstitialAd();
                    admob.nqtxx6zk(config);
                    admob.BHhpOOSf();
                    admob.m5nVmmtX += onClosedEvent;
                    return admob;
                case "bigo":
                    var bigo = new InterstitialAd2();
                    bigo.SetAdConfig(config);
                    bigo.InitializeAd();
                    bigo.OnClosed += onClosedEvent;
                    return bigo;
                default:
                    var topon = new RewardInfo();
                    topon.nqtxx6zk(config);
                    topon.zoghWVwq += onClosedEvent;
                    return topon;
            }
        }

        [Theory]
        [InlineData("kwai")]
        [InlineData("admob")]
        [InlineData("bigo")]
        [InlineData("topon")]
        public void AnInterstitialShowsClosesReportsRevenueAndReloads(string network)
        {
            string unitId = network + "-interstitial";
            bool closed = false, closedEvent = false;
            SessionBehaviour unit = NewInterstitial(network, unitId, () => closedEvent = true);
            Assert.True(RunUntil(unit.IsAdLoaded));
            unit.ShowAd("level-end", () => closed = true);
            Assert.True(RunUntil(() => closed));
            Assert.True(closedEvent);
            Assert.Equal(1, RevenueEvents(unitId));
            Assert.True(RunUntil(unit.IsAdLoaded));
        }

        private static void FailNextLoad(string network)
        {
            switch (network)
            {
                case "kwai-tier":
                case "kwai": KwaiAdsMgr.FailNextLoad = true; break;
                case "admob": GoogleMobileAds.Api.RewardedAd.FailNextLoad = true; break;
                case "bigo": BigoAds.Scripts.Api.BigoAdsStandIn.FailNextLoad = true; break;
                default: AnyThinkAds.Api.ATFullScreenStandIn.FailNextLoad = true; break;
            }
        }

        [Theory]
        [InlineData("kwai-tier", 15f)]
        [InlineData("kwai", 2f)]
        [InlineData("bigo", 2f)]
        [InlineData("admob", 2f)]
        [InlineData("topon", 2f)]
        public void AFailedLoadIsRetriedAfterTheUnitsBackoff(string network, float seconds)
        {
            FailNextLoad(network);
            float start = EngineHost.Clock;
            AdControllerBase unit = NewRewardedUnit(network, network + "-retry");
            Assert.True(RunUntil(unit.IsAdLoaded, 1000));
            Assert.InRange(EngineHost.Clock - start, seconds, seconds + 0.5f);
        }

        [Fact]
        public void TheBackoffGrowsWithFailuresInARowLinearlyForPriceTiersAndDoublingForBigo()
        {
            var tier = new PricedInterstitialAdController();
            int tierFailures = 0;
            tier.LoadFailed += () => { if (++tierFailures == 1) KwaiAdsMgr.FailNextLoad = true; };
            tier.nqtxx6zk(new ReportRecord { Description = "tier-backoff", Amount = 1f });
            tier.BHhpOOSf();
            KwaiAdsMgr.FailNextLoad = true;
            float start = EngineHost.Clock;
            tier.ynYvhQ7v();
            Assert.True(RunUntil(tier.IsAdLoaded, 1000));
            Assert.Equal(2, tierFailures);
            Assert.InRange(EngineHost.Clock - start, 45f, 45.5f);

            var video = new RewardedAdController3();
            int videoFailures = 0;
            video.OnRetryScheduled += () => { if (++videoFailures == 1) BigoAds.Scripts.Api.BigoAdsStandIn.FailNextLoad = true; };
            video.SetAdConfig(new ReportRecord { Source = "bigo-backoff" });
            BigoAds.Scripts.Api.BigoAdsStandIn.FailNextLoad = true;
            start = EngineHost.Clock;
            video.InitializeAd();
            Assert.True(RunUntil(video.IsAdLoaded));
            Assert.Equal(2, videoFailures);
            Assert.InRange(EngineHost.Clock - start, 6f, 6.5f);
        }

        [Fact]
        public void TheDailyCapPricesAUnitAtNothingOnceReachedAndANonIntegerCapKeepsIt()
        {
            StartNetworks();
            string kwaiKey = ServiceConfig.ApiKey + ServiceConfig.ContentType, bigoKey = ServiceConfig.ServicePath + ServiceConfig.ContentType;
            DailyQuotaStore.ResetUsage(kwaiKey);
            DailyQuotaStore.ResetUsage(bigoKey);
            NetUtil.OCFHsy3I(Entry(ServiceConfig.ApiKey, (AdText.SwxMHAkq(), "1")));
            AdLoader.oEJntqSs(Entry(ServiceConfig.ServicePath, (b.AdText.liThfezZ(), "1")));
            var kwai = (InterstitialAdController)NewInterstitial("kwai", "kwai-capped", null);
            var bigo = (RewardedAdController3)NewRewardedUnit("bigo", "bigo-capped");
            Assert.True(RunUntil(() => kwai.IsAdLoaded() && bigo.IsAdLoaded()));
            Assert.Equal(1.5 / 1000, kwai.GetAdRevenue());
            Assert.Equal(1.5, bigo.GetCachedPriceA());

            bool closed = false;
            kwai.ShowAd("level-end", null);
            bigo.ShowAd("bonus", null, () => closed = true);
            Assert.True(RunUntil(() => closed && kwai.IsAdLoaded() && bigo.IsAdLoaded()));
            Assert.Equal(0d, kwai.GetAdRevenue());
            Assert.Equal(-7712d, bigo.GetCachedPriceA());
            NetUtil.OCFHsy3I(Entry(ServiceConfig.ApiKey, (AdText.SwxMHAkq(), "2.5")));
            Assert.Equal(0d, kwai.GetAdRevenue());
            NetUtil.OCFHsy3I(Entry(ServiceConfig.ApiKey, (AdText.SwxMHAkq(), "-1")));
            AdLoader.oEJntqSs(Entry(ServiceConfig.ServicePath, (b.AdText.liThfezZ(), "-1")));
            Assert.Equal(1.5 / 1000, kwai.GetAdRevenue());
            Assert.Equal(1.5, bigo.GetCachedPriceA());
        }

        [Fact]
        public void KwaiPriceTierPoolsComeSortedByPriceAndLoadRoundRobinUntilThreeAreReady()
        {
            StartNetworks();
            string json = "{\"networks\":{\"" + AdText.QVaHkXtq() + "\":{\"" + MobileData.ExternalTokenG + "\":{\"Interstitial\":{\"tier-hi\":1.2,\"tier-lo\":0.5,\"tier-mid\":0.9},\"Reward\":{\"rtier-hi\":1.5,\"rtier-lo\":0.4}}}}}";
            var source = Newtonsoft.Json.JsonConvert.DeserializeObject<AdSourceData>(json);
            source.InitNormalizedMap();
            List<SessionBehaviour> tiers = null;
            List<AdControllerBase> videoTiers = null;
            NetUtil.LoadPricedAds(source, (i, v) => { tiers = i; videoTiers = v; });
            Assert.Equal(new[] { "tier-lo", "tier-mid", "tier-hi" }, tiers.Select(Label));
            Assert.Equal(new[] { "rtier-lo", "rtier-hi" }, videoTiers.Select(Label));
            Assert.DoesNotContain(tiers, t => t.IsAdLoaded());

            // The first config unit's next price starts the tier loads 15 s later; each tier's price
            // loads the next tier until three interstitials (config unit included) are ready.
            var loads = new List<string>();
            foreach (PricedInterstitialAdController tier in tiers) tier.Loaded += () => loads.Add(Label(tier));
            var config = EvleRex_AdHelper.Behaviours.OfType<InterstitialAdController>().Single();
            config.ShowAd("level-end", null);
            EngineHost.RunFrames(2);
            float shown = EngineHost.Clock;
            Assert.True(RunUntil(() => loads.Count == 2, 1000));
            Assert.True(EngineHost.Clock - shown >= 15f);
            EngineHost.RunFrames(20);
            Assert.Equal(new[] { "tier-lo", "tier-mid" }, loads);

            // Two shown tiers reload themselves; the first price after that goes on round-robin to
            // the third tier.
            tiers[0].ShowAd("level-end", null);
            tiers[1].ShowAd("level-end", null);
            Assert.True(RunUntil(() => loads.Count == 5));
            EngineHost.RunFrames(20);
            Assert.Equal(new[] { "tier-lo", "tier-mid", "tier-lo", "tier-mid", "tier-hi" }, loads);
            Assert.All(tiers, t => Assert.True(t.IsAdLoaded()));
        }

        [Fact]
        public void ShowingWithNothingLoadedAnswersAtOnceAndStartsALoad()
        {
            var video = new OfferUnit();
            video.nqtxx6zk(new ReportRecord { Source = "admob-unloaded" });
            var inter = new InterstitialAd();
            inter.nqtxx6zk(new ReportRecord { Description = "admob-inter-unloaded" });
            GoogleMobileAds.Api.RewardedAd.FailNextLoad = true;
            GoogleMobileAds.Api.InterstitialAd.FailNextLoad = true;
            video.BHhpOOSf();
            inter.BHhpOOSf();
            EngineHost.RunFrames(2);
            bool? rewarded = null;
            bool videoClosed = false, interClosed = false;
            video.ShowAd("bonus", ok => rewarded = ok, () => videoClosed = true);
            inter.ShowAd("level-end", () => interClosed = true);
            Assert.False(rewarded);
            Assert.False(videoClosed);
            Assert.True(interClosed);
            Assert.True(RunUntil(video.IsAdLoaded, 10));
        }

        [Fact]
        public void VosacoDoesNotStartSwitchedOffOutsideItsCountriesWithoutAKeyOrWhenItsInitFails()
        {
            int delivered = 0;
            Action start = () => AdSdkManager.InitializeAdSdk(_ => delivered++, _ => delivered++);
            var keys = Entry(ServiceConfig.SdkName, (AdText.AppIdKey(), "vo-app"), (AdText.SecretKeyKey(), "vo-secret"), (AdText.PublisherIdKey(), "vo-pub"),
                (AdText.ClientIdKey(), "vo-client"), (AdText.ChannelCodeKey(), "vo-banner"), (AdText.RegionKey(), "vo-inter"));
            AdSdkManager.ApplyConfigAlt(keys);
            AdSdkManager.ApplyConfigAlt(Entry(ServiceConfig.SdkName, (AdText.EnabledKey(), "off")));
            start();
            AdSdkManager.ApplyConfigAlt(Entry(ServiceConfig.SdkName, (AdText.EnabledKey(), AdText.TrueValue()), (AdText.CountriesKey(), "zz；yy")));
            start();
            AdSdkManager.ApplyConfigAlt(Entry(ServiceConfig.SdkName, (AdText.CountriesKey(), ",")));
            AdSdkManager.ClientId = "";
            start();
            AdSdkManager.ApplyConfigAlt(keys);
            VosacoAdSDK.FailNextInit = true;
            start();
            EngineHost.RunFrames(5);
            Assert.Equal(0, delivered);
            start();
            Assert.True(RunUntil(() => delivered == 2));
        }
    }
}
