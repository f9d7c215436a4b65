using System;
using System.Collections.Generic;
using System.Reflection;
using AdSdk;
using StandIn;
using Xunit;
using M = AdSdk.LocalizedStrings.Messages;

namespace Tests
{
    /// <summary>
    /// TopOn bridge jobs: remote config and revenue JSON; Vosaco manager jobs: start
    /// flow delivering the units, settings from a map and the daily-cap checks. DailyLimiter and
    /// EncryptedDataStore load once per process, so each test starts them afresh, as a new process
    /// would.
    /// </summary>
    public class TopOnVosacoTests : EngineTest
    {
        public TopOnVosacoTests()
        {
            var dailyData = typeof(DailyLimiter).GetField("_dailyData", Statics);
            dailyData.SetValue(null, Activator.CreateInstance(dailyData.FieldType));
            FreshStart(typeof(DailyLimiter), "_isLoaded");
            FreshEncryptedStore();
        }

        private readonly string[] toponIds = { SDKConfig.ToponAppId, SDKConfig.ToponAppkey, SDKConfig.ToponVideoUnitId, SDKConfig.ToponInterUnitId };

        public override void Dispose()
        {
            var c = SDKConfig.Instance;
            (c.toponAppId, c.toponAppkey, c.toponVideoUnitId, c.toponInterUnitId) = (toponIds[0], toponIds[1], toponIds[2], toponIds[3]);
            TopOnAdBridge.SetEnabled(true);
            AdSdkManager.LoadSettingsFromMap(new Dictionary<string, object> { [M.doe()] = M.dOq73_No(), [M.pd1L8EdE()] = "," });
            base.Dispose();
        }

        private static string TopOnLimitKey => AppStrings.SettingFive + AppStrings.SettingEight;

        [Fact]
        public void TopOnRemoteConfigSetsIdsDailyLimitAndSwitch()
        {
            TopOnAdBridge.ApplyRemoteConfig(new Dictionary<string, object>
            {
                [M.dng()] = "app-7", [M.xetZ2NlI()] = "key-7", [M.E6JrgtOp()] = "video-7", [M.t5mH4TDr()] = "inter-7",
                [M.dnh()] = "1", [M.IRax1w7b()] = M.Aj8DfCQP(),
            });
            Assert.Equal(new[] { "app-7", "key-7", "video-7", "inter-7" }, new[] { SDKConfig.ToponAppId, SDKConfig.ToponAppkey, SDKConfig.ToponVideoUnitId, SDKConfig.ToponInterUnitId });
            Assert.True(TopOnAdBridge.IsEnabled);
            Assert.True(DailyLimiter.HasRemaining1(TopOnLimitKey));
            DailyLimiter.Increment3(TopOnLimitKey);
            Assert.False(DailyLimiter.HasRemaining1(TopOnLimitKey));
        }

        [Fact]
        public void TopOnConfigKeepsIdsAndLimitOnEmptyOrBadValuesAndAnyOtherWordSwitchesOff()
        {
            TopOnAdBridge.ApplyRemoteConfig(new Dictionary<string, object> { [M.dng()] = "app-kept", [M.dnh()] = "0" });
            TopOnAdBridge.ApplyRemoteConfig(new Dictionary<string, object> { [M.dng()] = "", [M.dnh()] = "5.0", [M.IRax1w7b()] = M.Aj8DfCQP().ToUpper() });
            Assert.Equal("app-kept", SDKConfig.ToponAppId);
            Assert.False(DailyLimiter.HasRemaining1(TopOnLimitKey));
            Assert.False(TopOnAdBridge.IsEnabled);
        }

        [Fact]
        public void RevenueJsonGivesTheBestPayingAdWithItsExtInfo()
        {
            string json = "[{\"network_name\":\"low\",\"publisher_revenue\":0.2,\"adunit_id\":\"u1\"}," +
                "{\"network_name\":\"best\",\"publisher_revenue\":0.5,\"adunit_id\":\"u2\",\"ext_info\":{\"request_id\":\"req-9\"}}," +
                "{\"network_name\":\"tie\",\"publisher_revenue\":0.5}]";
            TopOnAdData best = TopOnAdBridge.ParseBestAdFromJson(json);
            Assert.Equal(("best", 0.5, "u2", "req-9"), (best.NetworkName, best.PublisherRevenue, best.AdunitId, best.ExtInfo.RequestId));
        }

        [Fact]
        public void RevenueJsonThatIsEmptyNotAListOrNoAdGivesNull()
        {
            Assert.Null(TopOnAdBridge.ParseMaxRevenueAd(null));
            Assert.Null(TopOnAdBridge.ParseMaxRevenueAd(""));
            Assert.Null(TopOnAdBridge.ParseMaxRevenueAd("[]"));
            Assert.Null(TopOnAdBridge.ParseMaxRevenueAd("{\"publisher_revenue\":1}"));
        }

        private static string VosacoLimitKey => AppStrings.SettingSeven + AppStrings.SettingEight;

        /// <summary>The settings map a game hands over: ids, token, device id, cap, switch, regions.</summary>
        private static Dictionary<string, object> VosacoSettings(string cap = "5", string enabled = null, string regions = ",") => new Dictionary<string, object>
        {
            [M.ZZbwnSPt()] = "app-1", [M.JEd4p_bW()] = "key-1", [M.Lnz5TV8P()] = "secret-1", [M.R9fQzGu5()] = "channel-1",
            [M.x0YZT94x()] = "banner-unit", [M.n5VsWdWT()] = "inter-unit", [M.dod()] = cap, [M.doe()] = enabled ?? M.dOq73_No(), [M.pd1L8EdE()] = regions,
        };

        [Fact]
        public void VosacoStartInitializesTheSdkAndDeliversBannerAndInterstitialThatLoadAndShow()
        {
            AdSdkManager.LoadSettingsFromMap(VosacoSettings());
            z1_9QIOS banner = null;
            AdSession interstitial = null;
            AdSdkManager.TryStartAdFlow(b => banner = b, i => interstitial = i);
            Assert.True(RunUntil(() => banner != null && interstitial != null && banner.IsReady() && interstitial.IsReady()));
            Assert.Equal(new[] { "app-1", "key-1", "secret-1", "channel-1" }, AD.VosacoSDK.VosacoAdSDK.LastArguments);
            Assert.Same(banner, AdSdkManager.ActiveAdInstance);
            Assert.Same(interstitial, AdSdkManager.CurrentAdSession);
            Assert.Equal(("banner-unit", "inter-unit"), (banner.DSmtwC_L().Suffix, interstitial.DSmtwC_L().Suffix));

            bool closed = false, eventRaised = false;
            interstitial.uyuIoYxA += () => eventRaised = true;
            interstitial.Show("level_end", () => closed = true);
            Assert.True(RunUntil(() => closed));
            Assert.True(eventRaised);
            Assert.Equal(1.2 / 1000, interstitial.DSmtwC_L().Amount, 9);
            Assert.Equal(2, DailyLimiter.Increment3(VosacoLimitKey));
        }

        [Fact]
        public void VosacoStartStopsWhenSwitchedOffRegionBlockedOrAKeyMissingAndInitFailureDeliversNothing()
        {
            string[] before = AD.VosacoSDK.VosacoAdSDK.LastArguments;
            AdSdkManager.LoadSettingsFromMap(VosacoSettings(enabled: M.dOq73_No().ToLower()));
            Assert.False(AdSdkManager.AdsEnabled);
            AdSdkManager.TryStartAdFlow(null, null);
            AdSdkManager.LoadSettingsFromMap(VosacoSettings(regions: "ZZ；QQ"));
            AdSdkManager.TryStartAdFlow(null, null);
            AdSdkManager.LoadSettingsFromMap(new Dictionary<string, object> { [M.pd1L8EdE()] = ",", [M.R9fQzGu5()] = "" });
            AdSdkManager.TryStartAdFlow(null, null);
            Assert.Same(before, AD.VosacoSDK.VosacoAdSDK.LastArguments);

            AdSdkManager.LoadSettingsFromMap(VosacoSettings());
            AD.VosacoSDK.VosacoAdSDK.FailNextInit = true;
            bool delivered = false;
            AdSdkManager.TryStartAdFlow(b => delivered = true, i => delivered = true);
            EngineHost.RunFrames(5);
            Assert.NotSame(before, AD.VosacoSDK.VosacoAdSDK.LastArguments);
            Assert.False(delivered);
        }

        [Fact]
        public void VosacoSettingsKeepEarlierValuesForMissingKeysAndABadCap()
        {
            AdSdkManager.LoadSettingsFromMap(VosacoSettings(cap: "1"));
            AdSdkManager.LoadSettingsFromMap(new Dictionary<string, object> { [M.ZZbwnSPt()] = "app-2", [M.dod()] = "two" });
            Assert.Equal(("app-2", "key-1", "secret-1", "channel-1", "banner-unit", "inter-unit"),
                (AdSdkManager.AppId, AdSdkManager.AppKey, AdSdkManager.SecretKey, AdSdkManager.ChannelId, AdSdkManager.SessionToken, AdSdkManager.DeviceId));
            AdSdkManager.ShowRemainingQuota();
            Assert.False(AdSdkManager.HasLicenseA());
        }
    }
}
