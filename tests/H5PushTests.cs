using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using AdSdk;
using Firebase;
using Firebase.Crashlytics;
using Firebase.Messaging;
using UnityEngine;
using Xunit;
using M = AdSdk.LocalizedStrings.Messages;

namespace Tests
{
    public class H5PushTests : EngineTest
    {
        private readonly TextWriter console = Console.Out;
        private readonly StringWriter text = new StringWriter();
        private readonly TextWriter log;

        public H5PushTests()
        {
            SDKConfig.IsPrintLog = true;
            log = TextWriter.Synchronized(text);
            Console.SetOut(log);
        }

        public override void Dispose()
        {
            Console.SetOut(console);
            FirebaseApp.Status = DependencyStatus.Available;
            base.Dispose();
        }

        private static string Address(string path) => M.lrf7ndYH() + "//h5.test/" + path;

        private static string AdList(params (string Path, float Weight)[] ads)
        {
            return "[" + string.Join(",", ads.Select(a => "{\"url\":\"" + Address(a.Path) + "\",\"type\":\"h5\",\"weight\":" + a.Weight + "}")) + "]";
        }

        // ---- H5 ads ----

        [Fact]
        public void EntryH5ShowsTheServersAdClosesItOnThePagesWordAndShowsAUrl()
        {
            Telemetry.EvleRexManager.SDK_H5 h5 = Telemetry.EvleRexManager.Instance.H5;
            Serve(M.InterstitialEvent(), "{\"" + M.Sign() + "\":" + AdList(("a?u={uid}", 1)) + "}");
            Telemetry.EvleRexManager.Instance.TrackH5("h5-1");
            Assert.True(RunUntil(() => WebViewObject.Instances.Count == 1));
            WebViewObject view = WebViewObject.Instances.Single();
            Assert.False(view.Visible);
            Assert.Equal(new[] { Address("a?u={uid}") }, view.LoadedUrls);

            bool hidden = false, failed = false;
            h5.ShowH5(() => hidden = true, () => failed = true);
            Assert.True(view.Visible);
            view.SendMessageFromPage(M.vHRzkeoY());
            Assert.True(hidden);
            Assert.False(failed);
            Assert.Empty(WebViewObject.Instances);

            h5.ShowH5(new RectTransform());
            view = WebViewObject.Instances.Single();
            Assert.True(view.Visible);
            h5.HideH5();
            // Hiding ends this ad and preloads the next one, hidden.
            Assert.DoesNotContain(view, WebViewObject.Instances);
            Assert.False(WebViewObject.Instances.Single().Visible);

            h5.LoadAndShowUrl(new RectTransform(), Address("rules"));
            view = WebViewObject.Instances.Single();
            Assert.Equal(new[] { Address("rules") }, view.LoadedUrls);
            Assert.True(view.Visible);
            h5.HideUrl(Address("rules"));
            Assert.Empty(WebViewObject.Instances);
        }

        [Fact]
        public void AdManagerShowsAParsedAdWithItsMacrosReplacedUntilThePageFinishes()
        {
            AdManager.ParseAdList(AdList(("x?u={uid}&c={country}", 2)));
            int finished = 0;
            WebViewTool.Instance.Finished += () => finished++;
            AdManager.ShowWebViewAd(new Dictionary<string, string> { { "{uid}", "u42" }, { "{country}", "BR" } }, 0, 0, 0, 300);
            WebViewObject view = WebViewObject.Instances.Single();
            Assert.Equal(new[] { Address("x?u=u42&c=BR") }, view.LoadedUrls);
            Assert.True(view.Visible);
            Assert.Equal((0, 0, 0, 300), view.Margins);

            view.SendMessageFromPage(M.vHRzkeoY());
            Assert.Equal(1, finished);
            Assert.Empty(WebViewObject.Instances);
        }

        [Fact]
        public void ZeroWeightAdsAreNeverPickedAndEmptyBadOrFailedListsShowNothing()
        {
            AdManager.ParseAdList("[]");
            Assert.Null(AdManager.PickAdByWeight());
            bool failed = false;
            Telemetry.EvleRexManager.Instance.H5.ShowH5(null, () => failed = true);
            Assert.True(failed);
            AdManager.ShowPopupAd();
            Assert.Empty(WebViewObject.Instances);

            AdManager.ParseAdList(AdList(("zero", 0), ("one", 1), ("zero-too", 0)));
            Assert.Equal(new[] { Address("one") }, WebViewObject.Instances.Single().LoadedUrls);
            for (int i = 0; i < 20; i++) Assert.Equal(Address("one"), AdManager.PickAdByWeight().url);

            // A failed event answer keeps the list; a payload that does not parse clears it.
            _ = Backend;
            AdManager.LoadBannerAd();
            Assert.True(RunUntil(() => { lock (log) return text.ToString().Contains(M.SignInfo() + M.RemoteDataTimeKey()); }));
            Assert.Equal(Address("one"), AdManager.PickAdByWeight().url);
            AdManager.ParseAdList("not json");
            Assert.Null(AdManager.PickAdByWeight());
        }

        // ---- web view tool ----

        [Fact]
        public void WebViewToolLoadsAPageAndRoutesThePagesMessages()
        {
            WebViewTool tool = WebViewTool.Instance;
            var messages = new List<string>();
            var paths = new List<string>();
            var loaded = new List<string>();
            int finished = 0;
            tool.MessageReceived += messages.Add;
            tool.PathReceived += paths.Add;
            tool.PageLoaded += loaded.Add;
            tool.Finished += () => finished++;

            string url = Address("page");
            tool.LoadPageAt(url, 0, 100, 0, 200);
            WebViewObject view = WebViewObject.Instances.Single();
            Assert.Equal(new[] { url }, view.LoadedUrls);
            Assert.True(view.Visible);
            Assert.Equal((0, 100, 0, 200), view.Margins);
            // The view's load-started callback is the one relayed as a message.
            Assert.Equal(new[] { url }, messages);
            Assert.True(RunUntil(() => loaded.Count == 1));
            Assert.Equal(url, loaded[0]);
            Assert.Contains(M.C35J5ghj(), view.Scripts);

            view.SendMessageFromPage(M.cyy() + "/shop/item");
            Assert.Equal(new[] { "/shop/item" }, paths);
            Assert.Equal("/shop/item", tool.CurrentUrl);
            view.SendMessageFromPage("something else");
            Assert.Equal(0, finished);
            view.SendMessageFromPage(M.vHRzkeoY());
            Assert.Equal(1, finished);
            Assert.Empty(WebViewObject.Instances);
            Assert.Single(paths);
            Assert.Single(messages);
        }

        [Fact]
        public void HiddenLoadWaitsForShowAndANewLoadReplacesTheView()
        {
            WebViewTool tool = WebViewTool.Instance;
            Assert.False(tool.ShowWebView());
            tool.LoadWebPage(Address("hidden"));
            WebViewObject first = WebViewObject.Instances.Single();
            Assert.False(first.Visible);
            Assert.True(tool.ShowWebView());
            Assert.True(first.Visible);

            tool.LoadPageAt(Address("second"));
            WebViewObject second = WebViewObject.Instances.Single();
            Assert.NotSame(first, second);
            Assert.Equal(new[] { Address("second") }, second.LoadedUrls);

            tool.ExecuteScripts(new List<string> { "a()", "b()" });
            Assert.Equal(new[] { M.ENnQUgMV(), M.WbI0C4Nl() + "a()" + M.czb(), M.WbI0C4Nl() + "b()" + M.czb() }, second.Scripts);
        }

        [Fact]
        public void ANameThatIsNoAddressIsWrittenToTheCacheAndLoadedOnlyAsAnHtmlFile()
        {
            WebViewTool tool = WebViewTool.Instance;
            string name = "ad" + M.g3THkO_P();
            tool.LoadPageAt(name, html: "<p>ad</p>");
            string file = Path.Combine(Application.temporaryCachePath, name);
            Assert.Equal("<p>ad</p>", File.ReadAllText(file));
            Assert.Equal(new[] { M.bNzcBtf4() + file }, WebViewObject.Instances.Single().LoadedUrls);

            tool.LoadPageAt("notes.txt", html: "x");
            Assert.True(File.Exists(Path.Combine(Application.temporaryCachePath, "notes.txt")));
            Assert.Empty(WebViewObject.Instances.Single().LoadedUrls);
        }

        // ---- push and crash reporting ----

        // The messaging events are static and every successful check adds its handlers, so a
        // check counts the lines one message gives now against the lines it gave before.
        private int MessageLines(string from)
        {
            FirebaseMessaging.RaiseMessage(new FirebaseMessage { From = from, RawData = Encoding.UTF8.GetBytes("body") });
            string line = M.MessageFromPrefix() + from + M.MessageDataSeparator() + "body";
            lock (log) return Regex.Matches(text.ToString(), Regex.Escape(line)).Count;
        }

        private bool Logged(string line)
        {
            return SpinWait.SpinUntil(() => { lock (log) return text.ToString().Contains(line); }, 5000);
        }

        [Fact]
        public void PushStartTurnsOnCrashReportingAndLogsTokensAndMessages()
        {
            Crashlytics.ReportUncaughtExceptionsAsFatal = false;
            int before = MessageLines("m0");
            int checks = FirebaseApp.Checks;

            PushBootstrap.StartDependencyCheck();
            Assert.Equal(checks + 1, FirebaseApp.Checks);
            int n = 0;
            Assert.True(SpinWait.SpinUntil(() => MessageLines("m" + ++n) > before, 5000));
            Assert.True(Crashlytics.ReportUncaughtExceptionsAsFatal);
            Assert.True(Logged(M.DependencyStatusPrefix() + "RanToCompletion" + M.DependencyResultSeparator() + "Available"));

            FirebaseMessaging.RaiseToken("token-1");
            Assert.True(Logged(M.TokenPrefix() + "token-1"));
        }

        [Fact]
        public void AnUnavailableDependencySubscribesNothingUntilARetrySucceeds()
        {
            int before = MessageLines("r0");
            FirebaseApp.Status = DependencyStatus.UnavailableOther;
            PushBootstrap.StartDependencyCheck();
            Assert.True(Logged(M.DependencyResultSeparator() + "UnavailableOther"));
            Assert.True(Logged(M.DependencyErrorFormat()));
            Assert.Equal(before, MessageLines("r-none"));

            FirebaseApp.Status = DependencyStatus.Available;
            PushBootstrap.RetryDependencyCheck();
            int n = 0;
            Assert.True(SpinWait.SpinUntil(() => MessageLines("r" + ++n) > before, 5000));
        }
    }
}
