using System.Collections.Generic;

namespace Telemetry
{
    /// <summary>
    /// The SDK's own ad network, the PlatformName branch of AdConfigManager.DispatchAdEvents. Its
    /// config entry makes the network's units once (SessionController for interstitials,
    /// MatchClient for rewarded ads), starts their first load and hands them to the ad helper.
    /// FullPath is where their ad requests go; each shown ad is counted for the day.
    /// </summary>
    public static class NativeBridge
    {
        /// <summary>
        /// The ad server's request address. It must be absolute: the request is posted with
        /// .NET's WebRequest (HttpDownloader).
        /// </summary>
        public static string FullPath = "";

        private static Dictionary<string, object> startupArgs;

        public static bool IsLoaded()
        {
            return startupArgs != null;
        }

        public static void DispatchStartupArgs(Dictionary<string, object> args)
        {
            bool first = startupArgs == null;
            startupArgs = args;
            if (!first)
            {
                return;
            }
            SessionController session = new SessionController();
            session.InitSession();
            MatchClient client = new MatchClient();
            client.InitializeSession();
            EvleRex_AdHelper.Behaviours.Add(session);
            EvleRex_AdHelper.Controllers.Add(client);
            session.ReloadPending();
            client.ReconnectSilently();
        }

        public static void ReportTally()
        {
            DailyQuotaStore.RecordUse(ServiceConfig.PlatformName + ServiceConfig.ContentType);
        }
    }
}
