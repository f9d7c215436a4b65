using System;

namespace Telemetry
{
    public class SplashAd : AdUnit
    {
        public override bool IsAdLoaded() => throw new NotImplementedException();
        public override void ShowAd(Action onClosed) => throw new NotImplementedException();
    }
}
