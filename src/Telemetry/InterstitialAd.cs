using System;

namespace Telemetry
{
    public class InterstitialAd : SessionBehaviour
    {
        public override RecordData GetOrCreateSessionI() => throw new NotImplementedException();
        public override bool IsAdLoaded() => throw new NotImplementedException();
        public override void ShowAd(string placement, Action onClosed) => throw new NotImplementedException();
    }
}
