/*
 * Holds one public integer batch size, zero until assigned.
 */
using OPS.Obfuscator.Attribute;

namespace Telemetry
{
	[NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
	public class BatchInfo
	{
		public int Size = default(int);
	}
}
