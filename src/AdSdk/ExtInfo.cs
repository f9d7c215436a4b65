/*
 * Holds a single request identifier string so it can be written to and read from JSON under the
 * key request_id with Newtonsoft.Json, and marked [Serializable] for .NET serialization. The
 * public RequestId property passes straight through to the private requestId field, so reading and
 * writing through either one sees the same value.
 */
using System;
using Newtonsoft.Json;
using OPS.Obfuscator.Attribute;

namespace AdSdk;

/// <summary>
/// With no constructor declared, the class has an implicit public parameterless one, which Json.NET
/// can use to create an instance before assigning RequestId.
/// </summary>
[NotObfuscatedCause("Namespace: Because of compatibility component: Obfuscator - Compatibility : Has the DoNotObfuscateClassAttribute.")]
[NotObfuscatedCause("Class: Because of compatibility component: Obfuscator - Compatibility : Has the DoNotObfuscateClassAttribute.")]
[NotObfuscatedCause("Class: Because of some type skipping settings.")]
[NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
[NotObfuscatedCause("Namespace: Because of compatibility component: Obfuscator - Compatibility : Has the DoNotObfuscateClassAttribute.")]
[NotObfuscatedCause("Class: Because of compatibility component: Obfuscator - Compatibility : Has the DoNotObfuscateClassAttribute.")]
[NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
[NotObfuscatedCause("Namespace: Because of some type skipping settings.")]
[DoNotObfuscateClass]
[NotObfuscatedCause("Class: Because of some type skipping settings.")]
[NotObfuscatedCause("Namespace: Because of some type skipping settings.")]
[Serializable]
public class ExtInfo
{
	/// <summary>
	/// Backing store for RequestId; it stays null until the setter runs, for example when
	/// request_id is missing from the JSON being read.
	/// </summary>
	[NotObfuscatedCause("Because of some type skipping settings.")]
	[NotObfuscatedCause("Belonging property gets skipped: Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
	[NotObfuscatedCause("Belonging property gets skipped: Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
	[NotObfuscatedCause("Because of some type skipping settings.")]
	private string requestId;

	/// <summary>
	/// The JSON key differs from the C# name, so {"request_id":"abc"} sets RequestId to "abc", and
	/// writing the object produces the same key.
	/// </summary>
	[JsonProperty("request_id")]
	[NotObfuscatedCause("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
	[NotObfuscatedCause("Because of some type skipping settings.")]
	[NotObfuscatedCause("Because of some type skipping settings.")]
	[NotObfuscatedCause("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
	public string RequestId
	{
		[NotObfuscatedCause("Because of some type skipping settings.")]
		[NotObfuscatedCause("Belonging property gets skipped: Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		[NotObfuscatedCause("Because of some type skipping settings.")]
		[NotObfuscatedCause("Belonging property gets skipped: Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		get
		{
			// Returns the stored value unchanged, which may be null.
			return requestId;
		}
		[NotObfuscatedCause("Because of some type skipping settings.")]
		[NotObfuscatedCause("Because of some type skipping settings.")]
		[NotObfuscatedCause("Belonging property gets skipped: Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		[NotObfuscatedCause("Belonging property gets skipped: Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
		set
		{
			// Stores the value as given, with no trimming or checks, so empty strings and null are
			// both kept.
			requestId = value;
		}
	}
}
