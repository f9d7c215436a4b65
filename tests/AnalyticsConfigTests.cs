using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using AppsFlyerSDK;
using Newtonsoft.Json;
using Telemetry;
using UnityEngine;
using UnityTimer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Analytics, attribution, remote config with A/B variables, ARPU, withdraw and game config.
    /// The entry class, EventTracker and AdConfigManager keep their state in statics that start
    /// once per process, so each test starts them as a new process finds them.
    /// </summary>
    public class AnalyticsConfigTests : EngineTest
    {
        private const string AbPath = "Sk7jQu0y";

        public AnalyticsConfigTests()
        {
            FreshStatics(typeof(EvleRexManager));
            FreshStatics(typeof(TrackingStatusReader));
            FreshStatics(typeof(EventTracker), ("minRevenueThreshold", 0.01f), ("extraParams", new Dictionary<string, object>()), ("sessionId", Localization.EventKeys.MmBOvfGi()));
            FreshStatics(typeof(AdConfigManager), ("config", new AdConfig()), ("Tu_Sr4_o", null), ("messageEventName", null), ("arpuTable", null));
            ((Dictionary<string, object>)typeof(AdConfigManager).GetField("configValues", Statics).GetValue(null)).Clear();
            Timer.CancelAllRegisteredTimers();
            AppsFlyer.ConversionData = new Dictionary<string, object>();
            lock (AppsFlyer.SentEvents) AppsFlyer.SentEvents.Clear();
        }

        public override void Dispose()
        {
            Timer.CancelAllRegisteredTimers();
            SDKConfig.AdmobAppId = admobAppId;
            base.Dispose();
        }

        private readonly string admobAppId = SDKConfig.AdmobAppId;

        private static string Envelope(object data) => JsonConvert.SerializeObject(new { code = 0, data });

        /// <summary>An A/B answer: one experiment group per variable set, values as JSON text.</summary>
        private static string AbAnswer(params (string Key, object Value)[][] groups) => Envelope(groups.Select((variables, i) => new
        {
            exptGroupId = "g" + i,
            exptId = "e" + i,
            variables = variables.Select(v => new { key = v.Key, value = JsonConvert.SerializeObject(v.Value) }).ToArray()
        }).ToArray());

        private static string Networks(string appId) => Envelope(new Dictionary<string, object>
        {
            ["ckq"] = new[] { new Dictionary<string, object> { ["cmw"] = ServiceConfig.ServiceHost, ["qumWJ5gl"] = appId } }
        });

        private static List<Dictionary<string, string>> Sent(string name)
        {
            lock (AppsFlyer.SentEvents) return AppsFlyer.SentEvents.Where(e => e.Name == name).Select(e => e.Values).ToList();
        }

        /// <summary>Serves the channel list and the A/B answer, then starts the SDK as a game does.</summary>
        private List<Dictionary<string, object>> Start(object channels, string abAnswer, string gameConfig = null, Action<bool, string> onGameConfig = null)
        {
            Serve("channels", Envelope(channels));
            if (abAnswer != null) Serve(AbPath, abAnswer);
            var received = new List<Dictionary<string, object>>();
            AdConfigManager.DataReceived += received.Add;
            Init(gameConfig, onGameConfig);
            return received;
        }

        /// <summary>
        /// The game's Init, without the ad helper's start of the managers: they start once per
        /// process, in the ad-network tests.
        /// </summary>
        private static void Init(string gameConfig = null, Action<bool, string> onGameConfig = null)
        {
            EvleRexManager.Instance.Init(ok => { }, gameConfig, onGameConfig);
            typeof(AdConfigManager).GetField("ConfigReceived", Statics).SetValue(null, null);
        }

        [Fact]
        public void TrackAndLevelUpReachAppsFlyerWithTheConfigParams()
        {
            var received = Start(new { }, AbAnswer(new[] { ("global-params", (object)new { k = "v" }) }));
            Assert.True(RunUntil(() => received.Count > 0));

            EvleRexManager.Instance.Track("level_win", new Dictionary<string, string> { ["stars"] = "3" });
            EvleRexManager.Instance.TrackLevelUp(4);
            EvleRexManager.Instance.TrackLevelUp(4);

            var win = Assert.Single(Sent("level_win"));
            Assert.Equal("3", win["stars"]);
            Assert.Equal(AdConfigManager.Tu_Sr4_o, win["HWmHWA9D"]);
            Assert.Contains("global-params", win["HWmHWA9D"]);
            Assert.Equal("b6yFGoDz", Assert.Single(Sent("rjr7QTsy"))["kt1aEe2N"]);
            Assert.Equal(4, PlayerPrefs.GetInt("z9HRDNcL"));
        }

        [Fact]
        public void RevenueIsScaledByTheConfigRateAndNothingIsSentForNone()
        {
            var received = Start(new { }, AbAnswer(new[] { ("global-params", (object)new { RevenueRateKey = "2.5" }) }));
            Assert.True(RunUntil(() => received.Count > 0));

            EventTracker.TrackRevenue("unit", "admob", "main", "USD", "inter", 0.0, "video", "exact");
            Assert.Empty(Sent("RevenueEventName"));

            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try { EventTracker.TrackRevenue("unit", "admob", "main", "USD", "inter", 0.5, "video", "exact"); }
            finally { CultureInfo.CurrentCulture = culture; }
            Assert.Equal("1.25", Assert.Single(Sent("RevenueEventName"))["RevenueKey"]);
            Assert.Single(Sent("ScaledEventName"));
        }

        [Fact]
        public void RevenueThresholdTakesTheRemoteValueAndRejectsOneBelowACent()
        {
            var received = Start(new { }, AbAnswer(new[] { ("global-params", (object)new { }), ("revenue-settings", new { lsto47fL = "0.5" }) }));
            Assert.True(RunUntil(() => EventTracker.MinRevenueThreshold == 0.5f));

            EventTracker.MinRevenueThreshold = 0.001f;
            Assert.Equal(0.5f, EventTracker.MinRevenueThreshold);
        }

        [Fact]
        public void ConversionDataResolvesAttributionBeforeTheAbRequest()
        {
            AppsFlyer.ConversionData = new Dictionary<string, object> { ["AdSetIdKey"] = "set-7", ["CampaignIdKey"] = "camp-9", ["StoredAttributeKey"] = "organic" };
            Start(new { clm = 1 }, AbAnswer());
            Assert.True(RunUntil(() => Backend.To(AbPath).Count > 0));

            Assert.Equal("set-7", JsonConvert.DeserializeObject<Dictionary<string, string>>(Backend.To(AbPath)[0].Body)["NukPa3ev"]);
            Assert.Equal("organic", PlayerPrefs.GetString("StoredAttributePrefsKey"));
            Assert.Contains("set-7", Assert.Single(Sent("ConversionDataEvent"))["ConversionDataParam"]);
        }

        [Fact]
        public void FailedConversionStillLetsInitGoOn()
        {
            AppsFlyer.ConversionData = null;
            Start(new { clm = 1 }, AbAnswer());
            Assert.True(RunUntil(() => Backend.To(AbPath).Count > 0));

            Assert.Equal(Localization.EventKeys.MmBOvfGi(), JsonConvert.DeserializeObject<Dictionary<string, string>>(Backend.To(AbPath)[0].Body)["NukPa3ev"]);
            Assert.Empty(Sent("ConversionDataEvent"));
        }

        [Fact]
        public void RemoteConfigIsParsedCachedRaisedAndHandedToTheManagers()
        {
            Serve("ad-networks", Networks("remote-admob-app"));
            var received = Start(new { Ni5RXkpF = new[] { "CN-Promo" } }, AbAnswer(new[] { ("global-params", (object)new { k = "v" }) }));
            AdConfig config = null;
            AdConfigManager.ConfigReceived += c => config = c;
            Assert.True(RunUntil(() => config != null && received.Count > 0));

            Assert.Equal("v", received[0]["k"].ToString());
            Assert.Equal("remote-admob-app", SDKConfig.AdmobAppId);
            Assert.Contains("remote-admob-app", PlayerPrefs.GetString("ad-networks-cache"));
            Assert.Equal(AdConfigManager.Tu_Sr4_o, PlayerPrefs.GetString("ab-config-cache"));
            Assert.True(AdConfigManager.IsChannelEnabled("cn-promo"));
            Assert.False(AdConfigManager.IsChannelEnabled("other"));
        }

        [Fact]
        public void FirstAbGroupCarryingAKeyWins()
        {
            var received = Start(new { }, AbAnswer(new[] { ("global-params", (object)new { k = "first" }) }, new[] { ("global-params", (object)new { k = "second" }) }));
            Assert.True(RunUntil(() => received.Count > 0));
            Assert.Equal("first", Assert.Single(received)["k"].ToString());
        }

        [Fact]
        public void FailedAbRequestUsesTheCachedConfigAndRetriesOnItsTimer()
        {
            PlayerPrefs.SetString("ab-config-cache", JsonConvert.DeserializeObject<Dictionary<string, object>>(AbAnswer(new[] { ("global-params", (object)new { k = "cached" }) }))["data"].ToString());
            var received = Start(new { }, null);
            Assert.True(RunUntil(() => received.Count > 0));
            Assert.Equal("cached", received[0]["k"].ToString());
            Assert.Single(Backend.To(AbPath));

            Serve(AbPath, AbAnswer(new[] { ("global-params", (object)new { k = "served" }) }));
            Assert.True(RunUntil(() => Backend.To(AbPath).Count == 2, 400));
            Assert.True(RunUntil(() => PlayerPrefs.GetString("ab-config-cache").Contains("served")));
        }

        [Fact]
        public void FailedNetworkRequestUsesTheCachedAnswer()
        {
            PlayerPrefs.SetString("ad-networks-cache", JsonConvert.DeserializeObject<Dictionary<string, object>>(Networks("cached-admob-app"))["data"].ToString());
            Start(new { }, AbAnswer());
            AdConfig config = null;
            AdConfigManager.ConfigReceived += c => config = c;
            Assert.True(RunUntil(() => config != null));
            Assert.Equal("cached-admob-app", SDKConfig.AdmobAppId);
        }

        [Fact]
        public void ArpuFromTheBackendIsReportedOnItsTimer()
        {
            AppsFlyer.ConversionData = new Dictionary<string, object> { ["AdSetIdKey"] = "net-1" };
            Serve("arpu", Envelope(new[] { new { arpu = 0.25f, country = Utility.CurrentName, networkNameStr = "net-1" } }));
            Start(new { }, AbAnswer());
            Assert.True(RunUntil(() => Backend.To("arpu").Count > 0));
            RunUntil(() => false, 1150);
            Assert.DoesNotContain(Sent("Iem7ppvd"), e => e["_UMqxXvM"] == "0.25");

            Assert.True(RunUntil(() => Sent("c0iXgwcC").Any(e => e["_UMqxXvM"] == "0.25"), 100));
            Assert.Equal("net-1", Sent("c0iXgwcC").First(e => e["_UMqxXvM"] == "0.25")["vgFCLXkc"]);
        }

        [Fact]
        public void WithdrawCallsReachTheBackendAndReturnItsAnswer()
        {
            Serve("withdraw/orders", Envelope(new[] { new { id = 5, sceneId = "s1", amount = "1.5", paymentTypeCode = "0", status = 1, ts = 17L } }));
            Serve("withdraw/create", JsonConvert.SerializeObject(new { code = 0 }));
            (bool Ok, string Data)? orders = null, configs = null;
            bool? created = null;
            EvleRexManager.Instance.GetWithDrawOrders((ok, data) => orders = (ok, data));
            EvleRexManager.Instance.GetWithDrawConfigs((ok, data) => configs = (ok, data));
            EvleRexManager.Instance.CreateWithDrawOrder("s1", default, "acct", "bank", "Ann", "T1", ok => created = ok);
            Assert.True(RunUntil(() => orders != null && configs != null && created != null));

            Assert.True(orders.Value.Ok);
            Assert.Equal(5, JsonConvert.DeserializeObject<List<WithDrawOrder>>(orders.Value.Data)[0].Id);
            Assert.False(configs.Value.Ok);
            Assert.True(created);
            Assert.Equal("acct", JsonConvert.DeserializeObject<Dictionary<string, string>>(Backend.To("withdraw/create")[0].Body)["paymentAccount"]);
        }

        [Fact]
        public void WithdrawOrderWithAnErrorCodeReportsFalse()
        {
            Serve("withdraw/create", JsonConvert.SerializeObject(new { code = 3 }));
            bool? created = null;
            EvleRexManager.Instance.CreateWithDrawOrder("s1", default, "acct", "bank", "Ann", "T1", ok => created = ok);
            Assert.True(RunUntil(() => created != null));
            Assert.False(created);
        }

        [Fact]
        public void DailyLaunchIsReportedOnceADay()
        {
            FreshEncryptedStore();
            Start(new { }, AbAnswer());
            Assert.True(RunUntil(() => AppsFlyer.Started && Sent("LevelFailFormat").Count > 0));
            Assert.Equal("LevelFailValue", Assert.Single(Sent("LevelFailFormat"))["LevelFailKey"]);

            FreshStatics(typeof(EvleRexManager));
            FreshStatics(typeof(EventTracker), ("minRevenueThreshold", 0.01f), ("extraParams", new Dictionary<string, object>()), ("sessionId", Localization.EventKeys.MmBOvfGi()));
            Init();
            RunUntil(() => false, 20);
            Assert.Single(Sent("LevelFailFormat"));
        }
    }
}
