/*
 * Holds one ad unit's settings as a plain record that Newtonsoft.Json reads and writes through the
 * explicit key on each field's JsonProperty. The class has no methods and no constructor logic.
 * Any key absent from the JSON therefore leaves its field at the default: null for each string and
 * 0 for maxDisplay.
 */
using Newtonsoft.Json;

namespace Telemetry
{
	[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
	[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
	public class AdUnitInfo
	{
		/// <summary>
		/// The same networkNameStr key also appears on RevenueReport, so both records spell the
		/// network name identically in JSON.
		/// </summary>
		[JsonProperty("networkNameStr")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		public string networkNameStr;

		[JsonProperty("appID")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		public string appID;

		[JsonProperty("videoID")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		public string videoID;

		/// <summary>
		/// The JSON key is insID while the field is InstanceId. Renaming the field keeps the wire
		/// format, but editing the key string stops existing payloads from matching.
		/// </summary>
		[JsonProperty("insID")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		public string InstanceId;

		[JsonProperty("nativeID")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		public string nativeID;

		/// <summary>
		/// This is the only value-type field, so a missing key gives 0 instead of null, and callers
		/// cannot tell an absent limit from an explicit 0.
		/// </summary>
		[JsonProperty("maxDisplay")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		public int maxDisplay;

		/// <summary>
		/// The C# name drops the underscore in videoID_1; matching goes by the key string only.
		/// </summary>
		[JsonProperty("videoID_1")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		public string videoId1;

		/// <summary>
		/// Like videoId1, this keeps its JSON key videoID_2 separate from videoID, so a payload
		/// carrying only videoID leaves this field null.
		/// </summary>
		[JsonProperty("videoID_2")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		public string videoId2;

		/// <summary>
		/// This maps insID_1, not insID, so PrimaryInstanceId, SecondaryInstanceId and InstanceId
		/// are three separate values despite their similar names.
		/// </summary>
		[JsonProperty("insID_1")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		public string PrimaryInstanceId;

		[JsonProperty("insID_2")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		public string SecondaryInstanceId;

		/// <summary>
		/// Stored as received; nothing in the class validates or transforms it.
		/// </summary>
		[JsonProperty("token")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		public string token;
	}
}
