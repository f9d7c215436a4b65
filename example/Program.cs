// The start: the host's part a game plays. Boots the engine stand-in, points the SDK's own ad
// network at the backend, starts the SDK through its entry class, runs frames until init reports
// and ads (the own-server units among them) are ready, shows a rewarded video and an
// interstitial, tracks an event, prints each callback, then quits. Exits 0 only at its end.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;
using Telemetry;

internal static class Program
{
    private static int Main()
    {
        EngineHost.Boot();
        // The game points the SDK's own ad network at its ad server.
        NativeBridge.FullPath = Environment.GetEnvironmentVariable("SDK_BACKEND_URL") + "own-ad";
        EvleRexManager sdk = EvleRexManager.Instance;
        bool? initResult = null;
        sdk.Init(ok => { initResult = ok; Console.WriteLine("init: " + ok); }, "game-config",
            (ok, json) => Console.WriteLine("game config: " + ok + " " + json));
        if (!EngineHost.RunUntil(() => initResult == true && sdk.IsVideoReady() && sdk.IsInterReady(), 4000))
        {
            return Fail("init did not report, or no rewarded video and interstitial got ready");
        }
        Console.WriteLine("ready: video " + sdk.IsVideoReady() + ", interstitial " + sdk.IsInterReady() + ", splash " + sdk.IsSplashReady());
        if (!EngineHost.RunUntil(() => EvleRex_AdHelper.Controllers.OfType<MatchClient>().Any(c => c.IsReady())
            && EvleRex_AdHelper.Behaviours.OfType<SessionController>().Any(s => s.IsReady()), 4000))
        {
            return Fail("the own-server units did not get ready");
        }
        Console.WriteLine("own-server units ready: rewarded and interstitial");

        bool closed = false;
        sdk.ShowRewardVideo("example_reward", reward => Console.WriteLine("reward: " + reward), () => { closed = true; Console.WriteLine("video closed"); });
        PlayOwnServerPage();
        if (!EngineHost.RunUntil(() => closed, 400)) return Fail("rewarded video did not close");

        bool hidden = false;
        sdk.ShowInter("example_inter", () => { hidden = true; Console.WriteLine("interstitial hidden"); });
        PlayOwnServerPage();
        if (!EngineHost.RunUntil(() => hidden, 400)) return Fail("interstitial did not close");

        sdk.Track("example_event", new Dictionary<string, string> { { "level", "1" } });
        Console.WriteLine("event tracked; country " + sdk.GetCountryCode() + ", SDK " + EvleRexManager.SdkVersion);
        EngineHost.RunFrames(5);
        EngineHost.Quit();
        Console.WriteLine("done");
        return 0;
    }

    /// <summary>
    /// Where a show landed on an own-server unit, its page is open in the web view: the page's
    /// part is played as the page would (ready, played through, closed, completed) until the
    /// page is hidden again.
    /// </summary>
    private static void PlayOwnServerPage()
    {
        WebViewObject page = WebViewObject.Instances.LastOrDefault(w => w.Visible);
        if (page == null) return;
        Console.WriteLine("own-server ad page shown");
        foreach (string message in new[] { AdText.ReadyEvent(), AdText.SeekEvent(), AdText.CloseEvent(), AdText.CompleteEvent() })
        {
            page.SendMessageFromPage(message);
        }
        EngineHost.RunUntil(() => !page.Visible, 400);
    }

    private static int Fail(string why)
    {
        Console.WriteLine("example failed: " + why);
        EngineHost.Quit();
        return 1;
    }
}
