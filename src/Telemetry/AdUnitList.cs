/*
 * Wraps AdUnitInfo records in the Units field, which stays null until something assigns a list.
 */
using System.Collections.Generic;

namespace Telemetry
{
	[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
	[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
	public class AdUnitList
	{
		public List<AdUnitInfo> Units;
	}
}
