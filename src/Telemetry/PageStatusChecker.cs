using System.Collections;
using UnityEngine.Networking;

namespace Telemetry
{
    /// <summary>
    /// Sends the tracker links of an ad (impression, click, ...): each URL is requested once with
    /// a GET; nothing waits for the answer, whose status is only logged.
    /// </summary>
    public static class PageStatusChecker
    {
        public static void RequestPageStatus(string url)
        {
            IEnumeratorTool.Run(Request(url));
        }

        private static IEnumerator Request(string url)
        {
            using (UnityWebRequest request = UnityWebRequest.Get(url))
            {
                yield return request.SendWebRequest();
                Logger.Log(url + " " + request.responseCode);
            }
        }
    }
}
