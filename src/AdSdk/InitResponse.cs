using System.Collections.Generic;

namespace AdSdk
{
    /// <summary>The init config the server answers: enabled channels and start-up switches.</summary>
    public class InitResponse
    {
        public List<string> Channels;
        public int MeditationAutoInit;
        public int MustAfCallback;
    }
}
