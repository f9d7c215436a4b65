using System;

namespace Telemetry
{
    /// <summary>
    /// Base of the interstitial units the ad helper keeps (the twin of AdSdk.IDownloadTask): each
    /// unit answers with its snapshot and its ready state, and shows its ad.
    /// </summary>
    public abstract class SessionBehaviour
    {
        public abstract RecordData GetOrCreateSessionI();

        public abstract bool IsAdLoaded();

        /// <summary>Shows the loaded ad at a placement; onClosed runs when it closes.</summary>
        public abstract void ShowAd(string placement, Action onClosed);

        public virtual RecordData mtIgJLxD() => GetOrCreateSessionI();

    }
}
