// The network names under the name AdConfigManager and the ad managers call them (AdSdkManager
// joins them as SdkConstants with its own alias).
global using Lf972Raw = Telemetry.ServiceConfig;

namespace Telemetry
{
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public class ServiceConfig
    {
        /// <summary>
        /// Static readonly values are computed once, in declaration order, when the type is first
        /// used, and cannot be reassigned afterwards.
        /// </summary>
        public static readonly string ServiceHost = AdText.Nw7BZ0bY();

        public static readonly string ServicePath = AdText.cdv();

        public static readonly string ApiKey = AdText.clb();

        public static readonly string ApiSecret = AdText.cfl();

        public static readonly string ClientVersion = AdText.DQxn2E4G();

        public static readonly string PlatformName = AdText.OAkh_h4i();

        public static readonly string SdkName = AdText.h8JgBqmz();

        /// <summary>
        /// All values come from AdText at type initialization; an exception there makes every later
        /// access to ServiceConfig fail.
        /// </summary>
        public static readonly string ContentType = AdText.clc();
    }
}
