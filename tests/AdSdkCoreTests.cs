using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using AdSdk;
using AppsFlyerSDK;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StandIn;
using Xunit;
using Messages = AdSdk.LocalizedStrings.Messages;

namespace Tests
{
    /// <summary>
    /// AdSdk core jobs: config and channels, payments and device binding, the analytics bridge
    /// and the event catalogue. SdkManager and AnalyticsBridge start once per process, so a
    /// "fresh start" sets their flags back, as a new process would find them.
    /// </summary>
    public class AdSdkCoreTests : EngineTest
    {
        public AdSdkCoreTests()
        {
            lock (AppsFlyer.SentEvents) AppsFlyer.SentEvents.Clear();
            FreshEncryptedStore();
        }

        private static string Answer(object data) =>
            JsonConvert.SerializeObject(new Dictionary<string, object> { { Messages.Code(), 0 }, { Messages.Sign(), data } });

        private static object ChannelData(params object[] entries) =>
            new Dictionary<string, object> { { Messages.AdChannelDataKey(), entries } };

        private static List<Dictionary<string, string>> Sent(string name)
        {
            lock (AppsFlyer.SentEvents) return AppsFlyer.SentEvents.Where(e => e.Name == name).Select(e => e.Values).ToList();
        }

        [Fact]
        public void FetchInitConfigParsesChannelsThenLoadsCachesAndAnnouncesTheChannelData()
        {
            FreshStart(typeof(SdkManager), "isInitialized", "isFetching", "hasLoadedOnce");
            Serve("init", Answer(new Dictionary<string, object> { { Messages.Chns(), new[] { "Kwai", "TopOn" } }, { Messages.MustAfCallbackKey(), 1 } }));
            var adSource = new { networks = new { kwai = new { US = new { Interstitial = new { unit = 1.5 } } } } };
            Serve("bootstrap", Answer(ChannelData(new Dictionary<string, object> { { "user-info", new[] { new { RatioKeyA = "2" } } }, { "bootstrap", adSource } })));
            InitResponse completed = null;
            Dictionary<string, object> received = null;
            AdSourceData loaded = null;
            Action<InitResponse> onInit = r => completed = r;
            Action<Dictionary<string, object>> onData = d => received = d;
            Action<AdSourceData> onSource = s => loaded = s;
            SdkManager.InitCompleted += onInit;
            SdkManager.AddDictListener(onData);
            SdkManager.AddAdLoadedListener(onSource);
            try
            {
                SdkManager.FetchInitConfig();
                Assert.True(RunUntil(() => completed != null && loaded != null));
            }
            finally
            {
                SdkManager.RemoveInitListener(onInit);
                SdkManager.RemoveDictListener(onData);
                SdkManager.UnsubscribeAdLoaded(onSource);
            }

            Assert.Equal(new[] { "Kwai", "TopOn" }, completed.Channels);
            Assert.Equal(1, completed.MustAfCallback);
            Assert.True(SdkManager.IsChannelEnabled("kwai"));
            Assert.False(SdkManager.IsChannelEnabled("max"));
            Assert.Equal("2", received["RatioKeyA"]);
            Assert.True(loaded.TryGetNormalizedAdData("Kwai", "us", out AdTypeData prices));
            Assert.Equal(1.5f, prices.Interstitial["unit"]);
            var cached = JObject.Parse(EncryptedDataStore.GetString("sdk-channel-data"));
            Assert.Equal("2", (string)cached[Messages.AdChannelDataKey()][0]["user-info"][0]["RatioKeyA"]);
            Assert.Equal(new[] { "init", "bootstrap" }, Backend.Requests.Select(r => r.Path).ToArray());
        }

        [Fact]
        public void ChannelAnswersWrapAScalarKeepOmittedFlagsMatchAnyCaseAndSurviveAFailedFetch()
        {
            Serve("init", Answer(new Dictionary<string, object> { { Messages.Chns(), "Max" }, { Messages.MeditationAfKey(), 3 } }));
            SdkManager.FetchInitConfig();
            Assert.True(RunUntil(() => SdkManager.IsChannelEnabled("MAX")));

            Serve("init", Answer(new Dictionary<string, object> { { Messages.Chns(), new string[0] } }));
            InitResponse completed = null;
            Action<InitResponse> onInit = r => completed = r;
            SdkManager.InitCompleted += onInit;
            FreshStart(typeof(SdkManager), "isInitialized", "isFetching", "hasLoadedOnce");
            SdkManager.FetchInitConfig();
            Assert.True(RunUntil(() => completed != null));
            SdkManager.RemoveInitListener(onInit);
            Assert.Empty(completed.Channels);
            Assert.Equal(3, completed.MeditationAutoInit);
            Assert.False(SdkManager.IsChannelEnabled("max"));

            Serve("init", Answer(new Dictionary<string, object> { { Messages.Chns(), new[] { "Bigo" } } }));
            SdkManager.FetchInitConfig();
            Assert.True(RunUntil(() => SdkManager.IsChannelEnabled("bigo")));
            System.IO.File.Delete(System.IO.Path.Combine(BackendDir, "init"));
            int before = Backend.Requests.Count;
            SdkManager.FetchInitConfig();
            Assert.True(RunUntil(() => Backend.Requests.Count > before));
            EngineHost.RunFrames(5);
            Assert.True(SdkManager.IsChannelEnabled("bigo"));
        }

        [Fact]
        public void ABootstrapTheServerFailsFallsBackToTheLastCachedPayload()
        {
            Serve("bootstrap", Answer(ChannelData(new Dictionary<string, object> { { "user-info", new[] { new { Ratio = "cached" } } } })));
            var received = new List<Dictionary<string, object>>();
            Action<Dictionary<string, object>> onData = received.Add;
            SdkManager.AddDictListener(onData);
            SdkManager.LoadBootstrap();
            Assert.True(RunUntil(() => received.Count == 1));

            System.IO.File.Delete(System.IO.Path.Combine(BackendDir, "bootstrap"));
            SdkManager.FetchAdConfig();
            Assert.True(RunUntil(() => received.Count == 2));
            SdkManager.RemoveDictListener(onData);
            Assert.Equal("cached", received[1]["Ratio"]);
            Assert.Equal(2, Backend.Requests.Count(r => r.Path == "bootstrap"));
        }

        [Fact]
        public void PaymentReportUserInfoAndBindingPostToTheServerAndReturnItsAnswer()
        {
            Serve("payment", JsonConvert.SerializeObject(new Dictionary<string, object> { { Messages.Code(), 0 } }));
            Serve("user-info", Answer(new { level = 7 }));
            Serve("bind", Answer("bound"));
            bool? reported = null, submitted = null;
            Dictionary<string, object> user = null;
            string bindAnswer = null;

            SdkManager.SendPaymentReport("google", default, "0.99", "USD", "US", "0.99", ok => reported = ok);
            SdkManager.SubmitPayment("coins", default, "USD", "0.99", "3", "month", ok => submitted = ok);
            SdkManager.FetchUserInfo(d => user = d);
            SdkManager.BindDevice((ok, answer) => bindAnswer = ok + ":" + answer);
            Assert.True(RunUntil(() => reported != null && submitted != null && user != null && bindAnswer != null));

            Assert.True(reported);
            Assert.True(submitted);
            Assert.Equal(7L, user["level"]);
            Assert.Equal("True:bound", bindAnswer);
            var report = Backend.Requests.Single(r => r.Path == "payment" && JObject.Parse(r.Body).ContainsKey(Messages.OriginalPrice()));
            Assert.Equal("POST", report.Method);
            Assert.Equal("0.99", (string)JObject.Parse(report.Body)[Messages.OriginalPrice()]);
            Assert.Contains(Backend.Requests, r => r.Path == "bind" && r.Body.Contains(MobileData.qa()));
        }

        [Fact]
        public void RequestsReportFalseOnAFailedServerAndOnlyPaymentsSucceedOnTheCodeAlone()
        {
            _ = Backend;
            bool? paid = null;
            string bound = null, remote = null, empty = null, codeOnly = null, notJson = null;
            SdkManager.SendPaymentRecord("google", default, "1", "USD", "US", "1", ok => paid = ok);
            SdkManager.RebindDevice((ok, answer) => bound = ok + ":" + answer);
            SdkManager.RequestRemoteConfig("", (ok, answer) => empty = ok + ":" + answer);
            Assert.Equal("False:" + Messages.EmptyUrl(), empty);
            Serve("ads", JsonConvert.SerializeObject(new Dictionary<string, object> { { Messages.Code(), 0 } }));
            SdkManager.SendEvent("ads", (ok, answer) => codeOnly = ok + ":" + answer);
            Serve("native", Answer("[{\"url\":\"u\"}]"));
            SdkManager.SendEvent("native", (ok, answer) => remote = ok + ":" + answer);
            Serve("busy", "<html>busy</html>");
            SdkManager.SendEvent("busy", (ok, answer) => notJson = ok + ":" + answer);
            Assert.True(RunUntil(() => paid != null && bound != null && remote != null && codeOnly != null && notJson != null));

            Assert.False(paid);
            Assert.Equal("False:Failed to execute API request", bound);
            Assert.Equal("False:" + Messages.dxg37HzO(), codeOnly);
            Assert.Equal("True:[{\"url\":\"u\"}]", remote);
            Assert.StartsWith("False:", notJson);
        }

        [Fact]
        public void StartTrackingInitializesAppsFlyerStartsItOnceAndItsEventsReachSendEvent()
        {
            FreshStart(typeof(AnalyticsBridge), "isStarted");
            string appleAppId = SDKConfig.AppsFlyerIosAppleAppId;
            SDKConfig.AppsFlyerIosAppleAppId = null;
            try { AnalyticsBridge.StartTracking(); }
            finally { SDKConfig.AppsFlyerIosAppleAppId = appleAppId; }
            Assert.NotNull(UnityEngine.Object.FindObjectOfType<Telemetry.AppsFlyerAdapter>());
            Assert.Equal(SDKConfig.AppsFlyerDevKey, AppsFlyer.DevKey);
            Assert.True(AppsFlyer.Started);
            Assert.Single(Sent(Messages.InstallEventName()));
            Assert.Single(Sent(Messages.StartEventName()));

            AnalyticsBridge.StartWithConversionListener();
            Assert.Single(Sent(Messages.InstallEventName()));

            AnalyticsBridge.SendEvent("level_up", new Dictionary<string, string> { { "level", "2" } });
            AnalyticsBridge.ForwardEvent("shop");
            AnalyticsBridge.SendLevelEvent("rewarded", 1.5f, "zone", 4);
            var levelUp = Sent("level_up").Single();
            Assert.Equal("2", levelUp["level"]);
            Assert.Equal(SdkManager.AppVersion, levelUp[Messages.cpk()]);
            Assert.Single(Sent("shop"));
            Assert.Equal("4", Sent(Messages.l0_KIaN7()).Single()[Messages._Pzk6GBn()]);
        }

        [Fact]
        public void TrackPurchaseReportsEveryChannelAndCountsItsDispatchesInTheEncryptedStore()
        {
            string counterKey = Messages.ouix8bKB();
            int before = EncryptedDataStore.GetIntValue(counterKey, 0);
            AnalyticsBridge.TrackPurchase("max", "applovin", "inter", "kwai", "unit", 0d, "USD", "home");
            Assert.Empty(Sent(Messages.EventNameA()));

            AnalyticsBridge.TrackPurchase("max", "applovin", "inter", "kwai", "unit", 0.5, "USD", "home");
            foreach (string name in new[] { Messages.zQfmIB8z(), Messages.cqy(), Messages.EventNameA(), Messages.EventNameB(), Messages.EventNameC(), Messages.EventNameD() })
            {
                Assert.Single(Sent(name));
            }
            EngineHost.RunFrames(1);
            Assert.Equal(before + 1, EncryptedDataStore.GetIntValue(counterKey, 0));

            AnalyticsBridge.MinimumEventValue = 1f;
            EncryptedDataStore.SetStringValue(Messages.AccumulatedRevenueKey(), "0");
            AnalyticsBridge.AccumulateRevenue(0.5);
            Assert.Empty(Sent(Messages.ThresholdEventName()));
            AnalyticsBridge.AccumulateRevenue(0.875);
            Assert.Equal("1.37", Sent(Messages.ThresholdEventName()).Single()[Messages.RevenueKey()]);
            double carried = double.Parse(EncryptedDataStore.GetString(Messages.AccumulatedRevenueKey()), CultureInfo.InvariantCulture);
            Assert.Equal(0.005, carried, 6);
        }

        [Fact]
        public void RemoteConfigRatiosAreStoredAndScaleRevenueExceptForExemptNetworks()
        {
            AnalyticsBridge.SubscribeRemoteConfig();
            Serve("bootstrap", Answer(ChannelData(new Dictionary<string, object> { { "user-info", new[] { new Dictionary<string, string> { { Messages.RatioKeyA(), "2" }, { Messages.RatioKeyD(), "oops" } } } } })));
            SdkManager.LoadBootstrap();
            Assert.True(RunUntil(() => Backend.Requests.Count == 1));
            EngineHost.RunFrames(5);

            AnalyticsBridge.TrackPurchase("max", "applovin", "inter", "kwai", "unit", 0.25, "USD", "home");
            AnalyticsBridge.TrackPurchase("max", "applovin", "inter", Messages.ExemptNetworkA1().ToUpper(), "unit", 0.25, "USD", "home");
            var scaled = Sent(Messages.EventNameA()).Select(e => e[Messages.RevenueKeyA()]).ToList();
            Assert.Equal(new[] { "0.5", "0.25" }, scaled);
            Assert.Equal((0.25 * 6608f).ToString(CultureInfo.InvariantCulture), Sent(Messages.EventNameD())[0][Messages.RevenueKeyD()]);
        }

        [Fact]
        public void SessionIndexIsSentOnlyWhenItChanges()
        {
            EncryptedDataStore.RemoveEntry(Messages.j_ktYFZG());
            AnalyticsBridge.TrackSessionIndex(3);
            AnalyticsBridge.TrackSessionCount(3);
            AnalyticsBridge.TrackSessionNumber(4);
            AnalyticsBridge.TrackSessionIndex(3);
            Assert.Equal(3, Sent(Messages.CavAB8vm()).Count);
            Assert.Equal(3, EncryptedDataStore.GetIntValue(Messages.j_ktYFZG(), 0));
        }

        [Fact]
        public void EventReporterCatalogueReportsReachAnalyticsBridge()
        {
            EventReporter.ReportSessionDetailed("id", "cat", "act", "lbl", "det", "src", "tgt", "9", "note");
            var report = Sent(Messages.cqu()).Single();
            Assert.Equal("det", report[Messages.H50VtPFJ()]);
            Assert.Equal("9", report[Messages.RuF3F7tr()]);
            Assert.True(report.ContainsKey(Messages.ComposedTextKey()));
            Assert.True(report.ContainsKey(Messages.RequestIdKey()));
        }

        [Fact]
        public void QueuedReportsAlwaysSendTheFirstFifteenThenEveryFifth()
        {
            string counterKey = Messages.ouix8bKB();
            EncryptedDataStore.SetIntOption(counterKey, 13);
            for (int i = 0; i < 8; i++)
            {
                EventReporter.QueueFirstReport("p" + i);
            }
            EngineHost.RunFrames(1);
            Assert.Equal(21, EncryptedDataStore.GetIntValue(counterKey, 0));
            var sent = Sent(Messages.hLrqltLf()).Select(e => e[Messages.ZvhGPHhV()]).ToList();
            Assert.Equal(new[] { "p0", "p1", "p6" }, sent);
        }
    }
}
