using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;
using StandIn;
using UnityEngine;
using Xunit;
using Keys = Localization.EventKeys;
using Msg = AdSdk.LocalizedStrings.Messages;

namespace Tests
{
    public class TelemetryPostTests : EngineTest
    {
        public override void Dispose()
        {
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            base.Dispose();
        }

        // The code's signature: MD5 of the text, each byte in the format the table gives (the
        // stand-in's "" format writes it in decimal).
        private static string Md5(string text) =>
            string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString()));

        private JObject Body(string path, int index = 0) => JObject.Parse(Backend.To(path)[index].Body);

        [Fact]
        public void AnalyticsClientPostsASignedEventEnvelope()
        {
            _ = Backend;
            PlayerPrefs.SetString(Keys.A4ehG7Eg(), "dev-7");
            Telemetry.AnalyticsClient.PostEvents("level_up", "{\"level\":\"3\"}");
            Assert.True(RunUntil(() => Backend.To(Keys.xk16MEgy()).Count > 0));

            JObject body = Body(Keys.xk16MEgy());
            Assert.Equal("dev-7", (string)body["hehe1"]["dwgidaid"]);
            Assert.Equal(Application.identifier, (string)body["hehe1"]["dwgidpkgs"]);
            Assert.Equal("level_up", (string)body["mama2"]["dcC1"]);
            Assert.Equal("level" + Telemetry.AdText.GetSeparator() + "3", (string)body["mama2"]["dppM1"]);
            Assert.Equal(Md5(Keys.pDuaJCOM() + "dev-7" + (string)body["titi3"]), (string)body["toto4"]);
        }

        [Fact]
        public void EnvelopeCarriesTheUserIdTheConfigReplyGave()
        {
            Serve(Keys.SPlNPy8Q(), "{\"user\":{\"id\":\"u-" + Keys.YtWlu3Xl() + "-1\"},\"empty\":{}}");
            Telemetry.AnalyticsClient.InitializeConfig();
            Assert.True(RunUntil(() => PlayerPrefs.HasKey(Keys.UgSi3LYy())));

            Telemetry.AnalyticsClient.SendEventBatch("open");
            Assert.True(RunUntil(() => Backend.To(Keys.xk16MEgy()).Count > 0));
            Assert.Equal("u-" + Keys.YtWlu3Xl() + "-1", (string)Body(Keys.xk16MEgy())["hehe1"]["dwguidd5"]);
        }

        [Fact]
        public void AnalyticsReporterPostsASignedEventEnvelope()
        {
            _ = Backend;
            PlayerPrefs.SetString(Msg.M1bpPi0W(), "user-9");
            AdSdk.AnalyticsReporter.SendDictionaryEvent("purchase", new Dictionary<string, string> { { "sku", "gem" } });
            Assert.True(RunUntil(() => Backend.To(Msg.crw()).Count > 0));

            JObject body = Body(Msg.crw());
            Assert.Equal("user-9", (string)body["hehe1"]["dwgidaid"]);
            Assert.Equal("0", (string)body["hehe1"]["dwgappv"]);
            Assert.Equal("purchase", (string)body["mama2"]["dcC1"]);
            Assert.Equal("sku" + Msg.KeyValueSeparator() + "gem", (string)body["mama2"]["dppM1"]);
            Assert.Equal(Md5(Msg.i8cuxh0L() + "user-9" + (string)body["titi3"]), (string)body["toto4"]);
        }

        [Fact]
        public void SessionReportsReachTheBackendOnTheFlush()
        {
            _ = Backend;
            Telemetry.CCTxData.SendStartupReport();
            EngineHost.RunFrames(500);
            Assert.Empty(Backend.To(Keys.xk16MEgy()));
            Assert.True(RunUntil(() => Backend.To(Keys.xk16MEgy()).Count > 0, 300));

            var report = (JObject)JArray.Parse(Backend.To(Keys.xk16MEgy())[0].Body).Single();
            Assert.Equal(Keys.hFFbW6hx(), (string)report["Key"]);
            Assert.Equal(4, (int)JObject.Parse((string)report["Value"])[Keys.HWgDQ8t5()]);
        }

        [Fact]
        public void AnEndReportStopsTheFlushAndCarriesTheSessionStart()
        {
            _ = Backend;
            Telemetry.CCTxData.SendStartupReport();
            Assert.True(RunUntil(() => Backend.To(Keys.xk16MEgy()).Count == 1));
            Telemetry.CCTxData.SendDeviceReport();
            EngineHost.RunFrames(700);
            Assert.Single(Backend.To(Keys.xk16MEgy()));

            Telemetry.CCTxData.SendLaunchReport();
            Assert.True(RunUntil(() => Backend.To(Keys.xk16MEgy()).Count == 2));
            var reports = JArray.Parse(Backend.To(Keys.xk16MEgy())[1].Body);
            Assert.Equal(new[] { Keys.rudt8IYZ(), Keys.caq() }, reports.Select(r => (string)r["Key"]));
            var session = JObject.Parse((string)reports[0]["Value"])[Keys.DA7CNVGM()];
            Assert.True(long.Parse((string)session[Keys.B4BmfzVa()]) >= long.Parse((string)session[Keys.q8g2Y4uC()]));
        }

        [Fact]
        public void ReportStoreKeepsReportsInItsFileCacheAndGivesThemBack()
        {
            AdSdk.ReportStore.InitializeStore();
            AdSdk.ReportStore.AddReport("load", "1");
            AdSdk.ReportStore.AddAlert("fail", "2");

            AdSdk.ReportStore.ResetStore();
            var reports = AdSdk.ReportStore.GetReports();
            Assert.Equal(new[] { "load=1", "fail=2" }, reports.Select(r => r.Name + "=" + r.Value));
        }

        [Fact]
        public void NoReachabilityDropsTheReportButNotTheRawPost()
        {
            _ = Backend;
            Application.internetReachability = NetworkReachability.NotReachable;
            Telemetry.CCTxData.SendStartupReport();
            Telemetry.CCTxData.PostPayloadRaw("raw", new Dictionary<string, object> { { "n", 1 } });
            Assert.True(RunUntil(() => Backend.To(Keys.xk16MEgy()).Count > 0));

            var reports = JArray.Parse(Backend.To(Keys.xk16MEgy())[0].Body);
            Assert.Equal(new[] { "raw" }, reports.Select(r => (string)r["Key"]));
        }
    }
}
