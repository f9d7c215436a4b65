using System.Collections.Generic;
using Newtonsoft.Json;

namespace Telemetry
{
    /// <summary>
    /// Holds CCTxData's reports: hy keeps an event name with its JSON, hu (called by the flush
    /// loop) posts what it holds to the own server's event URL in one request.
    /// </summary>
    public class ReportTransport
    {
        private static readonly List<KeyValuePair<string, string>> pending = new List<KeyValuePair<string, string>>();

        public static void hy(string evt, string json)
        {
            lock (pending) pending.Add(new KeyValuePair<string, string>(evt, json));
        }

        public static void hu()
        {
            string body;
            lock (pending)
            {
                if (pending.Count == 0) return;
                body = JsonConvert.SerializeObject(pending);
                pending.Clear();
            }
            IEnumeratorTool.Wbt6YsSs(AnalyticsClient.SendRequest(AnalyticsClient.EventUrl, body));
        }
    }
}
