using System.Collections.Generic;

namespace Telemetry
{
    /// <summary>The init config the server answers: enabled channels and start-up switches.</summary>
    public class AdConfig
    {
        public List<string> Channels;
        public int MeditationAutoInit;
        public int MustAfCallback;
    }
}
