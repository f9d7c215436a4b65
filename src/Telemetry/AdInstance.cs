using System;

namespace Telemetry
{
    public class AdInstance
    {
    }
}
