/*
 * Builds key strings by wrapping a body from AdText between a fixed prefix and suffix. The prefix
 * and suffix are read once; every getter fetches its body anew on each call, CurrentKey through
 * CurrentKeyBody and the five Get…Key methods through KeyBody.
 */
namespace Telemetry
{
	using System.Runtime.CompilerServices;
	[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
	[OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
	public class ConfigKeys
	{
		/// <summary>
		/// Read once at class initialization, so later getters reuse this value without calling
		/// AdText again.
		/// </summary>
		public static readonly string KeyPrefix = AdText.KeyPrefixValue();
		public static readonly string KeySuffix = AdText.KeySuffixValue();
		[SpecialName]
		public static string GetPrimaryKey()
		{
			// With prefix "p", body "b" and suffix "s" this yields "pbs".
			return KeyPrefix + AdText.KeyBody() + KeySuffix;
		}

		public static string CurrentKey
		{
			get
			{
				return KeyPrefix + AdText.CurrentKeyBody() + KeySuffix;
			}
		}
		
		[SpecialName]
		public static string GetTertiaryKey()
		{
			return KeyPrefix + AdText.KeyBody() + KeySuffix;
		}
		
		[SpecialName]
		public static string GetQuaternaryKey()
		{
			return KeyPrefix + AdText.KeyBody() + KeySuffix;
		}
		
		[SpecialName]
		public static string GetQuinaryKey()
		{
			return KeyPrefix + AdText.KeyBody() + KeySuffix;
		}
		
		[SpecialName]
		public static string GetSecondaryKey()
		{
			return KeyPrefix + AdText.KeyBody() + KeySuffix;
		}
	}
}
