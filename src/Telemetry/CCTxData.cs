using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using OPS.Obfuscator.Attribute;
using UnityEngine;

namespace Telemetry
{
    [NotObfuscatedCause(
        "Namespace: Because of compatibility component: Unity - Compatibility : Has RuntimeInitializeOnLoadMethodAttribute.")]
    [NotObfuscatedCause(
        "Namespace: Because of compatibility component: Unity - Compatibility : Has RuntimeInitializeOnLoadMethodAttribute.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause(
        "Class: Because of compatibility component: Unity - Compatibility : Has RuntimeInitializeOnLoadMethodAttribute.")]
    [NotObfuscatedCause(
        "Class: Because of compatibility component: Unity - Compatibility : Has RuntimeInitializeOnLoadMethodAttribute.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class CCTxData
    {
        /// <summary>
        /// Rewritten by every start-style sender and read only by the two device reports; it stays
        /// null until the first start-style call, in which case Json.NET writes the nested start
        /// value as null.
        /// </summary>
        private static string sessionStart;
        /// <summary>
        /// Holds what IEnumeratorTool.Wbt6YsSs returned for the most recent ReportLoop; each
        /// start-style sender overwrites it, and the device reports pass it to cETXXMyb, which
        /// receives the default 0 if no start-style sender has run yet.
        /// </summary>
        private static int reportLoopId;

        /// <summary>
        /// Same body as PostPayload: it serializes and posts with no ShouldSkip check, so it sends
        /// even when the device reports the not-reachable label.
        /// </summary>
        public static void PostPayloadRaw(string eventName, Dictionary<string , object> payload)
        {
            var json = JsonConvert.SerializeObject(payload);
            ReportTransport.hy(eventName, json);
        }

        public static void SendWhenEnabled(string eventName, Dictionary<string , object> payload)
        {
            if (ShouldSkip())
            {
                return;
            }

            PostPayload(eventName, payload);
        }

        /// <summary>
        /// Unity calls a static method carrying RuntimeInitializeOnLoadMethod once at startup,
        /// after the first scene loads by default; this body is empty, so startup leaves
        /// sessionStart and reportLoopId at their defaults.
        /// </summary>
        [RuntimeInitializeOnLoadMethod]
        [NotObfuscatedCause("Because of compatibility component: Unity - Compatibility : Has RuntimeInitializeOnLoadMethodAttribute.")]
        [NotObfuscatedCause("Because of compatibility component: Unity - Compatibility : Has RuntimeInitializeOnLoadMethodAttribute.")]
        public static void Init()
        {
        }
        
        /// <summary>
        /// The post runs before sessionStart is refreshed, so this payload never carries a
        /// timestamp. Only the post is gated: sessionStart and reportLoopId are updated even when
        /// ShouldSkip drops the send.
        /// </summary>
        public static void SendStartupReport()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys.HWgDQ8t5(), 4}, { Localization.EventKeys.IktQgZc4(), 1}
            };
            // When ShouldSkip is true nothing is posted, but execution still continues to the two
            // assignments below.
            SendIfReachable(Localization.EventKeys.hFFbW6hx(), payload);
            // Taken after the send; a later device report sends this value as the start of the
            // span.
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            // Calling ReportLoop() only creates the enumerator; none of its body runs until
            // whatever Wbt6YsSs does with it advances it.
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }

        /// <summary>
        /// Same shape as SendStartupReport, but with the egqwxX18 and bUtRgTKU keys (values 4 and
        /// 1) under event key caq; SendResumeEvent and SendRetryEvent build the identical payload.
        /// </summary>
        public static void SendLaunchReport()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys.egqwxX18(), 4}, { Localization.EventKeys.bUtRgTKU(), 1}
            };
            SendIfReachable(Localization.EventKeys.caq(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }

        /// <summary>
        /// Returns true, meaning skip, when the reachability label is the not-reachable one
        /// (MmBOvfGi), so sends are dropped while offline.
        /// </summary>
        private static bool ShouldSkip()
        {
            return MobileData.NetworkReachabilityLabelD().Equals(Localization.EventKeys.MmBOvfGi());
        }

        public static void SendWhenPermitted(string eventName, Dictionary<string , object> payload)
        {
            if (ShouldSkip())
            {
                return;
            }

            PostPayload(eventName, payload);
        }

        /// <summary>
        /// Closes the span opened by a start-style sender: the nested object pairs the stored
        /// sessionStart with a stamp taken now, and sessionStart itself is left unchanged.
        /// </summary>
        public static void SendDeviceReport()
        {
            // The inner Dictionary<string,string> serializes as a JSON object inside the outer
            // one, so both stamps go out as JSON strings rather than numbers.
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys._O8SrmDr(), 9}, { Localization.EventKeys.oZjIH6vx(), 1},
                {Localization.EventKeys.DA7CNVGM(), new Dictionary<string, string>(){ {Localization.EventKeys.q8g2Y4uC(), sessionStart}, {Localization.EventKeys.B4BmfzVa(), MobileData.UnixSecondsPlus28800().ToString()}}}
            };
            SendIfReachable(Localization.EventKeys.rudt8IYZ(), payload);
            // Runs whether or not the post above was skipped, and it reuses the current
            // reportLoopId.
            IEnumeratorTool.cETXXMyb(reportLoopId);
        }
        
        /// <summary>
        /// Uses the _O8SrmDr and oZjIH6vx keys with 8 and 1 under event key SC3ObXEA;
        /// SendLevelEvent and SendInstallEvent build the same payload, and the device reports reuse
        /// these two keys with other first values.
        /// </summary>
        public static void SendSessionEvent()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys._O8SrmDr(), 8}, { Localization.EventKeys.oZjIH6vx(), 1}
            };
            SendIfReachable(Localization.EventKeys.SC3ObXEA(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }
        
        /// <summary>
        /// Matches SendSessionEvent in payload, event key and state updates.
        /// </summary>
        public static void SendLevelEvent()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys._O8SrmDr(), 8}, { Localization.EventKeys.oZjIH6vx(), 1}
            };
            SendIfReachable(Localization.EventKeys.SC3ObXEA(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }
        
        /// <summary>
        /// Uses the lL8jXVmt and hSq5_jEa keys with 8 and 1 under event key cap; SendQuitEvent,
        /// SendSettingsEvent and SendSurveyEvent match it exactly.
        /// </summary>
        public static void SendPurchaseEvent()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys.lL8jXVmt(), 8}, { Localization.EventKeys.hSq5_jEa(), 1}
            };
            SendIfReachable(Localization.EventKeys.cap(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }

        /// <summary>
        /// Another load-time hook with an empty body; Unity gives no fixed order among methods
        /// marked RuntimeInitializeOnLoadMethod.
        /// </summary>
        [RuntimeInitializeOnLoadMethod]
        public static void OnLoadHookA()
        {
        }
        
        /// <summary>
        /// Same payload and event key (hFFbW6hx) as SendStartupReport, including the timestamp and
        /// the new loop.
        /// </summary>
        public static void SendProgressEvent()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys.HWgDQ8t5(), 4}, { Localization.EventKeys.IktQgZc4(), 1}
            };
            SendIfReachable(Localization.EventKeys.hFFbW6hx(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }
        
        /// <summary>
        /// Identical to SendStartupReport.
        /// </summary>
        public static void SendAdEvent()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys.HWgDQ8t5(), 4}, { Localization.EventKeys.IktQgZc4(), 1}
            };
            SendIfReachable(Localization.EventKeys.hFFbW6hx(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }

        public static void PostPayload(string eventName, Dictionary<string , object> payload)
        {
            var json = JsonConvert.SerializeObject(payload);
            ReportTransport.hy(eventName, json);
        }
        
        /// <summary>
        /// Same gate and post as SendIfReachable.
        /// </summary>
        public static void SendWhenActive(string eventName, Dictionary<string , object> payload)
        {
            if (ShouldSkip())
            {
                return;
            }

            PostPayload(eventName, payload);
        }
        
        /// <summary>
        /// Uses _O8SrmDr and oZjIH6vx with 4 and 1 under event key cao, differing from
        /// SendSessionEvent only in the first value and the event key; SendCrashEvent,
        /// SendScoreEvent and SendRewardEvent match it.
        /// </summary>
        public static void SendTutorialEvent()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys._O8SrmDr(), 4}, { Localization.EventKeys.oZjIH6vx(), 1}
            };
            SendIfReachable(Localization.EventKeys.cao(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }
        
        /// <summary>
        /// Identical to SendTutorialEvent.
        /// </summary>
        public static void SendCrashEvent()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys._O8SrmDr(), 4}, { Localization.EventKeys.oZjIH6vx(), 1}
            };
            SendIfReachable(Localization.EventKeys.cao(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }

        public static void SendIfReporting(string eventName, Dictionary<string , object> payload)
        {
            if (ShouldSkip())
            {
                return;
            }

            PostPayload(eventName, payload);
        }

        public static void SendIfOnline(string eventName, Dictionary<string , object> payload)
        {
            if (ShouldSkip())
            {
                return;
            }

            PostPayload(eventName, payload);
        }
        
        /// <summary>
        /// Identical to SendLaunchReport.
        /// </summary>
        public static void SendResumeEvent()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys.egqwxX18(), 4}, { Localization.EventKeys.bUtRgTKU(), 1}
            };
            SendIfReachable(Localization.EventKeys.caq(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }
        
        /// <summary>
        /// Identical to SendPurchaseEvent.
        /// </summary>
        public static void SendQuitEvent()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys.lL8jXVmt(), 8}, { Localization.EventKeys.hSq5_jEa(), 1}
            };
            SendIfReachable(Localization.EventKeys.cap(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }

        public static void SendIfConnected(string eventName, Dictionary<string , object> payload)
        {
            if (ShouldSkip())
            {
                return;
            }

            PostPayload(eventName, payload);
        }

        public static void SendIfAvailable(string eventName, Dictionary<string , object> payload)
        {
            if (ShouldSkip())
            {
                return;
            }

            PostPayload(eventName, payload);
        }
        
        public static void SendIfReady(string eventName, Dictionary<string , object> payload)
        {
            if (ShouldSkip())
            {
                return;
            }

            PostPayload(eventName, payload);
        }

        /// <summary>
        /// Identical to SendLaunchReport, with the same caq event key.
        /// </summary>
        public static void SendRetryEvent()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys.egqwxX18(), 4}, { Localization.EventKeys.bUtRgTKU(), 1}
            };
            SendIfReachable(Localization.EventKeys.caq(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }

        /// <summary>
        /// Every built-in event sender posts through here. ShouldSkip is true only on an exact
        /// match with MmBOvfGi, so any other label, including an unexpected one, lets the post
        /// through.
        /// </summary>
        public static void SendIfReachable(string eventName, Dictionary<string , object> payload)
        {
            if (ShouldSkip())
            {
                return;
            }

            PostPayload(eventName, payload);
        }
        
        public static void SendIfAuthorized(string eventName, Dictionary<string , object> payload)
        {
            if (ShouldSkip())
            {
                return;
            }

            PostPayload(eventName, payload);
        }

        /// <summary>
        /// Identical to SendTutorialEvent.
        /// </summary>
        public static void SendScoreEvent()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys._O8SrmDr(), 4}, { Localization.EventKeys.oZjIH6vx(), 1}
            };
            SendIfReachable(Localization.EventKeys.cao(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }
        
        /// <summary>
        /// Identical to SendTutorialEvent.
        /// </summary>
        public static void SendRewardEvent()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys._O8SrmDr(), 4}, { Localization.EventKeys.oZjIH6vx(), 1}
            };
            SendIfReachable(Localization.EventKeys.cao(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }

        /// <summary>
        /// Empty load-time hook like Init and OnLoadHookA.
        /// </summary>
        [RuntimeInitializeOnLoadMethod]
        [NotObfuscatedCause("Because of compatibility component: Unity - Compatibility : Has RuntimeInitializeOnLoadMethodAttribute.")]
        public static void OnLoadHookC()
        {
        }

        /// <summary>
        /// The loop has no exit. After each WaitForSeconds(30) it calls ReportTransport.hu, so
        /// under Unity's coroutine scheduler hu fires about 30, 60 and 90 seconds of scaled game
        /// time after the start, and the wait stalls while Time.timeScale is 0. It ends only when
        /// whatever holds the enumerator stops advancing it.
        /// </summary>
        private static IEnumerator ReportLoop()
        {
            while (true)
            {
                yield return new WaitForSeconds(30);
                ReportTransport.hu();
            }
        }

        /// <summary>
        /// Identical to SendPurchaseEvent.
        /// </summary>
        public static void SendSettingsEvent()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys.lL8jXVmt(), 8}, { Localization.EventKeys.hSq5_jEa(), 1}
            };
            SendIfReachable(Localization.EventKeys.cap(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }

        public static void SendIfPending(string eventName, Dictionary<string , object> payload)
        {
            if (ShouldSkip())
            {
                return;
            }

            PostPayload(eventName, payload);
        }

        public static void SendIfAwake(string eventName, Dictionary<string , object> payload)
        {
            if (ShouldSkip())
            {
                return;
            }

            PostPayload(eventName, payload);
        }
        
        public static void SendIfQueued(string eventName, Dictionary<string , object> payload)
        {
            if (ShouldSkip())
            {
                return;
            }

            PostPayload(eventName, payload);
        }

        /// <summary>
        /// Identical to SendSessionEvent.
        /// </summary>
        public static void SendInstallEvent()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys._O8SrmDr(), 8}, { Localization.EventKeys.oZjIH6vx(), 1}
            };
            SendIfReachable(Localization.EventKeys.SC3ObXEA(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }
        
        /// <summary>
        /// Same gate and post as SendIfReachable; like every wrapper here, it builds no payload of
        /// its own and changes neither static field.
        /// </summary>
        public static void SendIfAllowedNow(string eventName, Dictionary<string , object> payload)
        {
            if (ShouldSkip())
            {
                return;
            }

            PostPayload(eventName, payload);
        }

        /// <summary>
        /// Another copy of the PostPayload body, posting without the reachability gate.
        /// </summary>
        public static void PostPayloadSerialized(string eventName, Dictionary<string , object> payload)
        {
            var json = JsonConvert.SerializeObject(payload);
            ReportTransport.hy(eventName, json);
        }
        
        /// <summary>
        /// Identical to SendStartupReport.
        /// </summary>
        public static void SendUpdateEvent()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys.HWgDQ8t5(), 4}, { Localization.EventKeys.IktQgZc4(), 1}
            };
            SendIfReachable(Localization.EventKeys.hFFbW6hx(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }
        
        /// <summary>
        /// Identical to SendStartupReport.
        /// </summary>
        public static void SendHeartbeatEvent()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys.HWgDQ8t5(), 4}, { Localization.EventKeys.IktQgZc4(), 1}
            };
            SendIfReachable(Localization.EventKeys.hFFbW6hx(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }

        /// <summary>
        /// Empty load-time hook.
        /// </summary>
        [RuntimeInitializeOnLoadMethod]
        public static void OnLoadHookD()
        {
        }
        
        /// <summary>
        /// Same as SendDeviceReport, except the first value is 53 instead of 9; it also sends the
        /// stored sessionStart with a fresh stamp and then passes reportLoopId to cETXXMyb.
        /// </summary>
        public static void SendDeviceReportExtended()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys._O8SrmDr(), 53}, { Localization.EventKeys.oZjIH6vx(), 1},
                {Localization.EventKeys.DA7CNVGM(), new Dictionary<string, string>(){ {Localization.EventKeys.q8g2Y4uC(), sessionStart}, {Localization.EventKeys.B4BmfzVa(), MobileData.UnixSecondsPlus28800().ToString()}}}
            };
            SendIfReachable(Localization.EventKeys.rudt8IYZ(), payload);
            IEnumeratorTool.cETXXMyb(reportLoopId);
        }

        /// <summary>
        /// Identical to SendPurchaseEvent.
        /// </summary>
        public static void SendSurveyEvent()
        {
            var payload = new Dictionary<string , object>
            {
                { Localization.EventKeys.lL8jXVmt(), 8}, { Localization.EventKeys.hSq5_jEa(), 1}
            };
            SendIfReachable(Localization.EventKeys.cap(), payload);
            sessionStart = MobileData.UnixSecondsPlus28800().ToString();
            reportLoopId = IEnumeratorTool.Wbt6YsSs(ReportLoop());
        }
    }
}
