using System;
using Unity.Advertisement.IosSupport;

namespace AdSdk
{
    /// <summary>
    /// Tells the analytics start the tracking-authorization state (the ATT status as an int).
    /// StateChanged and IDkkhxv5 are one event, Initialize and mMib4hUS one method.
    /// </summary>
    public static class LifecycleEvents
    {
        public static event Action<int> StateChanged;

        public static event Action<int> IDkkhxv5
        {
            add { StateChanged += value; }
            remove { StateChanged -= value; }
        }

        /// <summary>
        /// Reads the current status and raises StateChanged with it at once, so listeners must
        /// subscribe first.
        /// </summary>
        public static void Initialize()
        {
            StateChanged?.Invoke((int)ATTrackingStatusBinding.GetAuthorizationTrackingStatus());
        }

        public static void mMib4hUS()
        {
            Initialize();
        }
    }
}
