/*
 * Carries one revenue record (arpu, country, network name), mapped by Newtonsoft.Json through its
 * JsonProperty keys, and renders it as text. Each formatting method passes the same three fields,
 * in the order arpu, country, networkNameStr, to string.Format. The template comes from AdText, so
 * it addresses those fields as {0}, {1} and {2}.
 */
using System;
using Newtonsoft.Json;

namespace Telemetry
{
	[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
	[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
	public class RevenueReport
	{
		[JsonProperty("arpu")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		public float arpu;

		[JsonProperty("country")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		public string country;

		[JsonProperty("networkNameStr")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		public string networkNameStr;

		public virtual string FormatReport()
		{
			// Formatting uses the current culture, so an arpu of 1.5 may print as 1,5 in some
			// locales. A template index above {2} throws FormatException.
			return string.Format(AdText.PYQyVmgL(), arpu, country, networkNameStr);
		}

		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
		public override string ToString()
		{
			// This takes its template from a different AdText member than the other formatters do.
			return string.Format(AdText.EMG7IdUP(), arpu, country, networkNameStr);
		}

		public RevenueReport()
		{
		}

		public virtual string FormatSummary()
		{
			// Shares its template source with FormatCompact, so the two return equal strings
			// unless a subclass overrides one of them.
			return string.Format(AdText.vs7IqP7G(), arpu, country, networkNameStr);
		}

		public virtual string FormatDetails()
		{
			// Uses the same template source as FormatReport; overriding one method does not change
			// the other.
			return string.Format(AdText.PYQyVmgL(), arpu, country, networkNameStr);
		}

		public virtual string FormatCompact()
		{
			return string.Format(AdText.vs7IqP7G(), arpu, country, networkNameStr);
		}
	}
}
