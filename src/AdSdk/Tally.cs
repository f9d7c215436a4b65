/*
 * Holds a single public integer Count, which starts at zero because the constructor sets nothing.
 */
using OPS.Obfuscator.Attribute;

namespace AdSdk
{
    [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public class Tally
    {
        public int Count;

        public Tally()
        {
        }
    }
}
