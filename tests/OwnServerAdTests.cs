using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Telemetry;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The SDK's own ads (job 12): the units MatchClient (rewarded) and SessionController
    /// (interstitial) over the engine AdController ask the backend stand-in for an ad, download
    /// its media with HttpDownloader and play it in VideoPlayer through the web-view stand-in,
    /// whose page messages the tests send as the page would.
    /// </summary>
    public class OwnServerAdTests : EngineTest
    {
        private const string RequestPath = "ad/request";

        public OwnServerAdTests()
        {
            NativeBridge.FullPath = Backend.BaseUrl + RequestPath;
        }

        /// <summary>An answer with one creative whose media lies on the backend, and its catalog.</summary>
        private string Answer(string id, float value = 15000f)
        {
            Serve("media/" + id + ".mp4", "video-bytes-" + id);
            JObject catalog = new JObject
            {
                ["links"] = new JArray(
                    Link("impression", "track/impression"),
                    Link("click", "track/click"),
                    Link("click", "track/click-after", true),
                    Link("landing", "https://shop.example/landing"))
            };
            JObject creative = new JObject { ["id"] = id, ["url"] = Backend.BaseUrl + "media/" + id + ".mp4", ["duration"] = value, ["details"] = catalog.ToString() };
            return new JObject { ["id"] = "answer-" + id, ["ads"] = new JArray(new JObject { ["key"] = "slot", ["creatives"] = new JArray(creative) }) }.ToString();
        }

        private static JObject Link(string evt, string url, bool after = false) => new JObject { ["event"] = evt, ["url"] = url, ["after"] = after };

        private static WebViewObject Page => WebViewObject.Instances.Last();

        /// <summary>A rewarded unit asked for an ad (not ready, so it loads) and run until the ad is ready.</summary>
        private MatchClient LoadRewarded(string answer)
        {
            Serve(RequestPath, answer);
            MatchClient client = new MatchClient();
            client.InitializeSession();
            client.StartSession("level_end", null, null);
            Assert.True(RunUntil(client.IsReady, 5000));
            return client;
        }

        [Fact]
        public void TheOwnNetworksEntryHandsItsUnitsOnceToTheHelperAndTheEntrysShowPlaysIt()
        {
            Serve(RequestPath, Answer("c0", 9e6f));
            typeof(NativeBridge).GetField("startupArgs", Statics).SetValue(null, null);
            int behaviours = EvleRex_AdHelper.Behaviours.Count, controllers = EvleRex_AdHelper.Controllers.Count;
            try
            {
                NativeBridge.DispatchStartupArgs(new System.Collections.Generic.Dictionary<string, object>());
                NativeBridge.DispatchStartupArgs(new System.Collections.Generic.Dictionary<string, object>());
                MatchClient client = Assert.IsType<MatchClient>(Assert.Single(EvleRex_AdHelper.Controllers.Skip(controllers)));
                SessionController session = Assert.IsType<SessionController>(Assert.Single(EvleRex_AdHelper.Behaviours.Skip(behaviours)));
                Assert.True(RunUntil(() => client.IsReady() && session.IsReady(), 5000));

                bool? rewarded = null;
                EvleRexManager.Instance.ShowRewardVideo("entry", r => rewarded = r, null);
                // both units made a page as their media came in, in either order; the shown one is visible
                WebViewObject shown = WebViewObject.Instances.Last(p => p.Visible);
                foreach (string message in new[] { AdText.ReadyEvent(), AdText.SeekEvent(), AdText.CloseEvent(), AdText.CompleteEvent() })
                {
                    shown.SendMessageFromPage(message);
                }
                Assert.True(rewarded);
                Assert.False(client.IsReady());
            }
            finally
            {
                EvleRex_AdHelper.Behaviours.RemoveRange(behaviours, EvleRex_AdHelper.Behaviours.Count - behaviours);
                EvleRex_AdHelper.Controllers.RemoveRange(controllers, EvleRex_AdHelper.Controllers.Count - controllers);
            }
        }

        [Fact]
        public void AdRequestCarriesAppDeviceAndUserInfo()
        {
            LoadRewarded(Answer("c1"));

            JObject body = JObject.Parse(Backend.To(RequestPath).Single().Body);
            Assert.Equal(SystemInfo.deviceUniqueIdentifier, (string)body["id"]);
            Assert.Equal(Application.identifier, (string)body["app"]["bundle"]);
            Assert.Equal(Application.version, (string)body["app"]["version"]);
            Assert.Equal(UnityEngine.iOS.Device.advertisingIdentifier, (string)body["device"]["ifa"]);
            Assert.Equal(DeviceIdentityProvider.BundleId, (string)body["device"]["user"]["id"]);
        }

        [Fact]
        public void AnswerIsCachedAndItsDownloadedMediaPlaysInThePlayer()
        {
            string answer = Answer("c2");
            LoadRewarded(answer);

            Assert.Equal(answer, PlayerPrefs.GetString(b.AdText.HistoryPrefsKey()));
            Assert.Single(Backend.To("media/c2.mp4"));
            string media = Directory.GetFiles(Application.persistentDataPath + AdText.DataFolder() + AdText.CacheFolder()).Single();
            Assert.Equal("video-bytes-c2", File.ReadAllText(media));
            // The player's page template is a hidden string, so the stand-in's page holds no video tag.
            Assert.Single(Page.LoadedHtml);
            Assert.False(Page.Visible);
        }

        [Fact]
        public void RewardedShowSendsTrackersOpensLandingAndRewardsThenCloses()
        {
            MatchClient client = LoadRewarded(Answer("c3"));
            bool? rewarded = null;
            bool closed = false;
            client.ShowAd("level_end", r => rewarded = r, () => closed = true);
            Assert.True(Page.Visible);

            Page.SendMessageFromPage(AdText.ReadyEvent());
            Page.SendMessageFromPage(AdText.SeekEvent());
            Page.SendMessageFromPage(AdText.CloseEvent());
            Page.SendMessageFromPage(AdText.CompleteEvent());

            Assert.True(rewarded);
            Assert.True(closed);
            Assert.Equal(new[] { "https://shop.example/landing" }, Application.openedUrls);
            Assert.True(RunUntil(() => Backend.To("track/impression").Count == 1 && Backend.To("track/click").Count == 1 && Backend.To("track/click-after").Count == 1));
        }

        [Fact]
        public void InterstitialCloseReachesSessionController()
        {
            Serve(RequestPath, Answer("c4"));
            SessionController session = new SessionController();
            session.InitSession();
            bool unitClosed = false;
            session.OnClosed = () => unitClosed = true;
            session.ShowAd("menu", null);
            Assert.True(RunUntil(session.IsReady, 5000));

            bool closed = false;
            session.ShowAd("menu", () => closed = true);
            Page.SendMessageFromPage(AdText.CompleteEvent());

            Assert.True(closed);
            Assert.True(unitClosed);
            Assert.False(session.IsReady());
            Assert.True(RunUntil(() => !Page.Visible));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void EmptyOrFailedAnswerTakesTheNoFillPath(bool empty)
        {
            if (empty)
            {
                Serve(RequestPath, "");
            }
            long? failure = null;
            MatchClient client = new MatchClient();
            client.InitializeSession();
            client.OnRetryFailed = (code, message) => failure = code;
            client.StartSession("level_end", null, null);

            Assert.Equal(empty ? 200L : 0L, failure);
            Assert.False(client.IsReady());
            Assert.Empty(WebViewObject.Instances);
        }

        /// <summary>
        /// Six answers, then a failed one: the failed request reuses the oldest of the five
        /// answers kept, the second.
        /// </summary>
        [Fact]
        public void ResponseCacheKeepsTheLastFive()
        {
            AdController controller = new AdController();
            for (int i = 1; i <= 6; i++)
            {
                Serve(RequestPath, Answer("r" + i, i * 1000f));
                controller.CompleteSession();
                Assert.True(RunUntil(() => controller.IsReady, 5000));
            }
            File.Delete(Path.Combine(BackendDir, RequestPath));

            controller.CompleteSession();

            Assert.Equal(2.0, controller.GetDurationSeconds());
        }
    }
}
