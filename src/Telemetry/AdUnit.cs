using System;

namespace Telemetry
{
    /// <summary>Base of the splash and app-open units (the twin of AdSdk.ICloseable).</summary>
    public abstract class AdUnit
    {
        public abstract bool IsAdLoaded();

        /// <summary>Shows the loaded ad; onClosed runs when it closes.</summary>
        public abstract void ShowAd(Action onClosed);
    }
}
