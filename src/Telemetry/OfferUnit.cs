using System;

namespace Telemetry
{
    public class OfferUnit : AdControllerBase
    {
        public override RecordData GetOrCreateSessionI() => throw new NotImplementedException();
        public override bool IsAdLoaded() => throw new NotImplementedException();
        public override void ShowAd(string placement, Action<bool> onReward, Action onClosed) => throw new NotImplementedException();
    }
}
