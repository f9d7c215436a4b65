using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;
using Telemetry;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The entry class a game calls. Its Init runs once per process, so every test here shares the
    /// one start (Start): Init with the ad-network entries, an A/B value for the game's int and
    /// the game config served, then frames until the config is in and the units are ready.
    /// </summary>
    public class EntryTests : EngineTest
    {
        private static bool started;
        private static int initReports;
        private static bool initValue;
        private static int gameConfigReports;
        private static bool gameConfigOk;
        private static string gameConfigJson;
        private static readonly List<int> iosParams = new List<int>();

        private static EvleRexManager Sdk => EvleRexManager.Instance;

        /// <summary>
        /// The first call starts the ad networks (once per process, shared with the ad-network
        /// tests), then Init as a new process runs it, and runs frames until the config is in and
        /// every unit it made is loaded (the engine's reset between tests drops callbacks on their way).
        /// </summary>
        private void Start()
        {
            if (!started)
            {
                started = true;
                AdNetworkTests.StartNetworks();
                NewProcess();
                bool configReceived = false;
                AdConfigManager.ConfigReceived += config => configReceived = true;
                int behaviours = EvleRex_AdHelper.Behaviours.Count, controllers = EvleRex_AdHelper.Controllers.Count, adUnits = EvleRex_AdHelper.AdUnits.Count;
                Serve("ad-networks", "{\"code\":0,\"data\":{\"ckq\":[{\"cmw\":\"" + ServiceConfig.ServiceHost + "\"},{\"cmw\":\"" + ServiceConfig.ServicePath + "\"},{\"cmw\":\"" + ServiceConfig.ClientVersion + "\"}]}}");
                Serve("Sk7jQu0y", "{\"code\":0,\"data\":[{\"exptGroupId\":\"g1\",\"exptId\":\"e1\",\"variables\":[{\"key\":\"ios-param\",\"value\":\"{\\\"ios-param\\\":3}\"}]}]}");
                Serve("game-config", "{\"code\":0,\"data\":{\"level\":7}}");
                Sdk.RegistIosParam(value => iosParams.Add(value));
                Sdk.Init(ok => { initReports++; initValue = ok; }, "game-config", (ok, json) => { gameConfigReports++; gameConfigOk = ok; gameConfigJson = json; });
                Assert.True(RunUntil(() => gameConfigReports > 0 && configReceived
                    && EvleRex_AdHelper.Behaviours.Skip(behaviours).All(u => u.IsAdLoaded()) && EvleRex_AdHelper.Controllers.Skip(controllers).All(u => u.IsAdLoaded())
                    && EvleRex_AdHelper.AdUnits.Skip(adUnits).All(u => u.IsAdLoaded()), 4000));
                // The second start of AdMob hands over one more pair; the ad-network tests count
                // the units of their start only.
                EvleRex_AdHelper.Behaviours.RemoveRange(behaviours, EvleRex_AdHelper.Behaviours.Count - behaviours);
                EvleRex_AdHelper.Controllers.RemoveRange(controllers, EvleRex_AdHelper.Controllers.Count - controllers);
            }
            Assert.True(Sdk.IsVideoReady() && Sdk.IsInterReady() && Sdk.IsSplashReady());
        }

        /// <summary>
        /// The entry class and the config manager as a new process finds them: both start once per
        /// process, and other test classes start them too.
        /// </summary>
        private static void NewProcess()
        {
            FreshStart(typeof(EvleRexManager), "_isInit");
            FreshStatics(typeof(AdConfigManager), ("config", new AdConfig()), ("Tu_Sr4_o", null));
            ((Dictionary<string, object>)typeof(AdConfigManager).GetField("configValues", Statics).GetValue(null)).Clear();
        }

        /// <summary>The ready state of each unit loaded now, to wait for their reloads after a show.</summary>
        private static List<Func<bool>> LoadedUnits() =>
            EvleRex_AdHelper.Behaviours.Where(u => u.IsAdLoaded()).Select(u => (Func<bool>)u.IsAdLoaded)
                .Concat(EvleRex_AdHelper.Controllers.Where(u => u.IsAdLoaded()).Select(u => (Func<bool>)u.IsAdLoaded))
                .Concat(EvleRex_AdHelper.AdUnits.Where(u => u.IsAdLoaded()).Select(u => (Func<bool>)u.IsAdLoaded)).ToList();

        [Fact]
        public void InitReportsTrueOnceDeliversTheGameConfigAndASecondCallDoesNothing()
        {
            Start();
            Assert.Equal(1, initReports);
            Assert.True(initValue);
            Assert.True(gameConfigOk);
            Assert.Contains("\"level\": 7", gameConfigJson);

            bool called = false;
            _ = Backend;
            Sdk.Init(ok => called = true, "game-config", (ok, json) => called = true);
            EngineHost.RunFrames(40);
            Assert.False(called);
            Assert.Equal(1, initReports);
            Assert.Equal(1, gameConfigReports);
            Assert.Empty(Backend.To("game-config"));
        }

        [Fact]
        public void ShowRewardVideoGrantsTheRewardThenCloses()
        {
            Start();
            bool? reward = null;
            bool closed = false;
            var loaded = LoadedUnits();
            Sdk.ShowRewardVideo("entry-video", r => reward = r, () => closed = true);
            Assert.True(RunUntil(() => closed, 200));
            Assert.True(reward);
            Assert.True(RunUntil(() => loaded.All(isLoaded => isLoaded())));
        }

        [Fact]
        public void ShowInterAndShowAdmobInterCallHideWhenTheAdCloses()
        {
            Start();
            var loaded = LoadedUnits();
            bool hidden = false;
            Sdk.ShowInter("entry-inter", () => hidden = true);
            Assert.True(RunUntil(() => hidden, 200));
            Assert.True(RunUntil(() => loaded.All(isLoaded => isLoaded())));

            InterstitialAd admob = EvleRex_AdHelper.Behaviours.OfType<InterstitialAd>().First(u => u.IsAdLoaded());
            bool admobHidden = false;
            Sdk.ShowAdmobInter("entry-admob", () => admobHidden = true);
            Assert.False(admob.IsAdLoaded());
            Assert.True(RunUntil(() => admobHidden, 200));
            Assert.True(RunUntil(() => loaded.All(isLoaded => isLoaded())));
        }

        [Fact]
        public void ShowSplashCallsHideWhenTheSplashCloses()
        {
            Start();
            var loaded = LoadedUnits();
            bool hidden = false;
            Sdk.ShowSplash(() => hidden = true);
            Assert.True(RunUntil(() => hidden, 200));
            Assert.True(RunUntil(() => loaded.All(isLoaded => isLoaded())));
        }

        [Fact]
        public void WithNoReadyUnitEachShowAnswersAtOnceAndNothingIsReady()
        {
            var behaviours = EvleRex_AdHelper.Behaviours;
            var controllers = EvleRex_AdHelper.Controllers;
            var adUnits = EvleRex_AdHelper.AdUnits;
            EvleRex_AdHelper.Behaviours = new List<SessionBehaviour>();
            EvleRex_AdHelper.Controllers = new List<AdControllerBase>();
            EvleRex_AdHelper.AdUnits = new List<AdUnit>();
            try
            {
                Assert.False(Sdk.IsVideoReady() || Sdk.IsInterReady() || Sdk.IsSplashReady());
                bool? reward = null;
                int answers = 0;
                Sdk.ShowRewardVideo("none", r => reward = r, () => answers++);
                Sdk.ShowInter("none", () => answers++);
                Sdk.ShowAdmobInter("none", () => answers++);
                Sdk.ShowSplash(() => answers++);
                Assert.False(reward);
                Assert.Equal(4, answers);
            }
            finally
            {
                EvleRex_AdHelper.Behaviours = behaviours;
                EvleRex_AdHelper.Controllers = controllers;
                EvleRex_AdHelper.AdUnits = adUnits;
            }
        }

        [Fact]
        public void RegistIosParamGetsTheIntTheConfigGives()
        {
            Start();
            Assert.Contains(3, iosParams);
        }
    }
}
