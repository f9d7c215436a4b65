// Stand-ins for the TopOn (AnyThink) and Vosaco ad SDKs (not the SDKs): init reports success on the
// next frame, or failure after FailNextInit is set.
using System;
using StandIn;

namespace AnyThinkAds.Api
{
    public interface ATSDKInitListener
    {
        void initSuccess();
        void initFail(string message);
    }

    public static class ATSDKAPI
    {
        /// <summary>Makes the next init fail.</summary>
        public static bool FailNextInit;
        public static string AppId { get; private set; }
        public static bool LogDebug { get; private set; }

        public static void setLogDebug(bool isDebug) => LogDebug = isDebug;

        public static void initSDK(string appId, string appKey, ATSDKInitListener listener)
        {
            AppId = appId;
            bool fail = FailNextInit;
            FailNextInit = false;
            EngineHost.RunOnMainThread(() =>
            {
                if (fail) listener?.initFail("init failed");
                else listener?.initSuccess();
            });
        }
    }
}

namespace VosacoSDK
{
    public static class VosacoVersion
    {
        public const string Version = "stand-in";
    }
}

namespace AD.VosacoSDK
{
    public static class VosacoAdSDK
    {
        /// <summary>Makes the next init fail.</summary>
        public static bool FailNextInit;
        public static string[] LastArguments { get; private set; }

        public static void Initialize(string first, string second, string third, string fourth, Action<bool, string> callback)
        {
            LastArguments = new[] { first, second, third, fourth };
            bool fail = FailNextInit;
            FailNextInit = false;
            EngineHost.RunOnMainThread(() => callback?.Invoke(!fail, fail ? "init failed" : "ok"));
        }
    }
}
