// Stand-in for the AppsFlyer SDK (not the SDK): sendEvent prints the event and its values (and
// keeps them in SentEvents); after startSDK the conversion data in ConversionData is delivered to
// the listener on the next frame, or the fail callback when none is set.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using StandIn;
using UnityEngine;

namespace AppsFlyerSDK
{
    public interface IAppsFlyerConversionData
    {
        void onConversionDataSuccess(string conversionData);
        void onConversionDataFail(string error);
        void onAppOpenAttribution(string attributionData);
        void onAppOpenAttributionFailure(string error);
    }

    public static class AppsFlyer
    {
        /// <summary>Conversion data to deliver after startSDK; null delivers the fail callback.</summary>
        public static Dictionary<string, object> ConversionData;
        public static readonly List<(string Name, Dictionary<string, string> Values)> SentEvents = new List<(string, Dictionary<string, string>)>();
        public static string DevKey { get; private set; }
        public static bool Started { get; private set; }
        private static MonoBehaviour listener;

        public static void initSDK(string devKey, string appId, MonoBehaviour gameObject)
        {
            DevKey = devKey;
            listener = gameObject;
        }

        public static void startSDK()
        {
            Started = true;
            var target = listener as IAppsFlyerConversionData;
            if (target == null) return;
            var data = ConversionData;
            EngineHost.RunOnMainThread(() =>
            {
                if (data != null) target.onConversionDataSuccess(JsonConvert.SerializeObject(data));
                else target.onConversionDataFail("no conversion data");
            });
        }

        public static void setIsDebug(bool shouldEnable) { }
        public static void waitForATTUserAuthorizationWithTimeoutInterval(int timeoutInterval) { }

        public static void sendEvent(string eventName, Dictionary<string, string> eventValues)
        {
            var copy = eventValues == null ? new Dictionary<string, string>() : new Dictionary<string, string>(eventValues);
            lock (SentEvents) SentEvents.Add((eventName, copy));
            Console.Out.WriteLine("AppsFlyer event " + eventName + " " + string.Join(", ", copy.Select(kv => kv.Key + "=" + kv.Value)));
        }

        public static void AFLog(string methodName, string str) => Console.Out.WriteLine("AppsFlyer " + methodName + ": " + str);

        public static Dictionary<string, object> CallbackStringToDictionary(string str) =>
            JsonConvert.DeserializeObject<Dictionary<string, object>>(str) ?? new Dictionary<string, object>();
    }
}
