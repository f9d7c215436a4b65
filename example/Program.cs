// The start: the host's part a game plays. Boots the engine stand-in, starts the SDK through its
// entry class, runs frames until init reports and ads are ready, shows a rewarded video and an
// interstitial, tracks an event, prints each callback, then quits. Exits 0 only at its end.
using System;
using System.Collections.Generic;
using StandIn;
using Telemetry;

internal static class Program
{
    private static int Main()
    {
        EngineHost.Boot();
        EvleRexManager sdk = EvleRexManager.Instance;
        bool? initResult = null;
        sdk.Init(ok => { initResult = ok; Console.WriteLine("init: " + ok); }, "game-config",
            (ok, json) => Console.WriteLine("game config: " + ok + " " + json));
        if (!EngineHost.RunUntil(() => initResult == true && sdk.IsVideoReady() && sdk.IsInterReady(), 4000))
        {
            return Fail("init did not report, or no rewarded video and interstitial got ready");
        }
        Console.WriteLine("ready: video " + sdk.IsVideoReady() + ", interstitial " + sdk.IsInterReady() + ", splash " + sdk.IsSplashReady());

        bool closed = false;
        sdk.ShowRewardVideo("example_reward", reward => Console.WriteLine("reward: " + reward), () => { closed = true; Console.WriteLine("video closed"); });
        if (!EngineHost.RunUntil(() => closed, 400)) return Fail("rewarded video did not close");

        bool hidden = false;
        sdk.ShowInter("example_inter", () => { hidden = true; Console.WriteLine("interstitial hidden"); });
        if (!EngineHost.RunUntil(() => hidden, 400)) return Fail("interstitial did not close");

        sdk.Track("example_event", new Dictionary<string, string> { { "level", "1" } });
        Console.WriteLine("event tracked; country " + sdk.GetCountryCode() + ", SDK " + EvleRexManager.SdkVersion);
        EngineHost.RunFrames(5);
        EngineHost.Quit();
        Console.WriteLine("done");
        return 0;
    }

    private static int Fail(string why)
    {
        Console.WriteLine("example failed: " + why);
        EngineHost.Quit();
        return 1;
    }
}
