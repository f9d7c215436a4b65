using System;

namespace Telemetry
{
    public class InterstitialAd3
    {
    }
}
