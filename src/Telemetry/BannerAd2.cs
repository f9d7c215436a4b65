using System;

namespace Telemetry
{
    public class BannerAd2
    {
    }
}
