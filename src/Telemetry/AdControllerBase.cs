using System;

namespace Telemetry
{
    /// <summary>
    /// Base of the rewarded units the ad helper keeps (the twin of AdSdk.IConnectable): each unit
    /// answers with its snapshot and its ready state, and shows its ad.
    /// </summary>
    public abstract class AdControllerBase
    {
        public abstract RecordData GetOrCreateSessionI();

        public abstract bool IsAdLoaded();

        /// <summary>
        /// Shows the loaded ad at a placement; onReward gets whether the reward was earned and
        /// onClosed runs when the ad closes.
        /// </summary>
        public abstract void ShowAd(string placement, Action<bool> onReward, Action onClosed);

        public virtual RecordData mtIgJLxD() => GetOrCreateSessionI();

    }
}
