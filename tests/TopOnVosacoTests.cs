using System;
using System.Collections.Generic;
using System.Reflection;
using AdSdk;
using Xunit;
using M = AdSdk.LocalizedStrings.Messages;

namespace Tests
{
    /// <summary>
    /// TopOn bridge jobs: remote config, revenue JSON and stored rates. DailyLimiter and
    /// EncryptedDataStore load once per process, so each test starts them afresh, as a new process
    /// would.
    /// </summary>
    public class TopOnVosacoTests : EngineTest
    {
        public TopOnVosacoTests()
        {
            var limiter = typeof(DailyLimiter);
            limiter.GetField("_dailyData", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Activator.CreateInstance(limiter.GetField("_dailyData", BindingFlags.NonPublic | BindingFlags.Static).FieldType));
            limiter.GetField("_isLoaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            var store = typeof(EncryptedDataStore);
            EncryptedDataStore.StopAutoSave();
            store.GetField("data", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Dictionary<string, object>());
            store.GetField("isInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        }

        private readonly string[] toponIds = { SDKConfig.ToponAppId, SDKConfig.ToponAppkey, SDKConfig.ToponVideoUnitId, SDKConfig.ToponInterUnitId };

        public override void Dispose()
        {
            var c = SDKConfig.Instance;
            (c.toponAppId, c.toponAppkey, c.toponVideoUnitId, c.toponInterUnitId) = (toponIds[0], toponIds[1], toponIds[2], toponIds[3]);
            TopOnAdBridge.SetEnabled(true);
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

        [Fact]
        public void StoredRatesReadBackUnderTheirSharedKeyAndUnsetReadsTheSentinel()
        {
            Assert.Equal(TopOnAdBridge.BaseRate, TopOnAdBridge.ReadSavedRate());
            TopOnAdBridge.SaveCountRate(2500.25);
            TopOnAdBridge.SaveBaseRate(12);
            TopOnAdBridge.SaveCurrentRate(1500);
            Assert.Equal(2500.25, TopOnAdBridge.ReadSavedRate());
            Assert.Equal(1500, TopOnAdBridge.ReadLastRate());
            Assert.Equal("1.5", TopOnAdBridge.FormatRateText(TopOnAdBridge.ReadLastRate()));
            Assert.Equal(M.lkg94pwm(), TopOnAdBridge.FormatRateText(TopOnAdBridge.ReadCachedRate()));
        }
    }
}
