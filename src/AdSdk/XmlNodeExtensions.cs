/*
 * Reads a node's text or one of its attributes as a string. The text readers return InnerText, or
 * an empty string when the node is null. The attribute readers return the attribute's value, or a
 * marker built around the attribute name when it can't be found. Each member either repeats or
 * forwards to one of these two bodies.
 */
using System.Xml;
using OPS.Obfuscator.Attribute;  //!OPS!!Do not obfuscate this line!!

namespace AdSdk
{
	[NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
	public static class XmlNodeExtensions
	{
		#region Getting
		
		#region [string]
		/// <summary>
		/// The cast to object makes the null test a plain reference comparison. InnerText joins the
		/// text of all descendants, so an element with nested children yields their text
		/// concatenated.
		/// </summary>
		public static string GetInnerText(this XmlNode XnMy)
		{
			return ((object)XnMy != null) ? XnMy.InnerText : string.Empty;
		}
		public static string GetInnerTextOrDefault(this XmlNode XnMy)
		{
			return ((object)XnMy != null) ? XnMy.InnerText : string.Empty;
		}
		/// <summary>
		/// Attributes is null for nodes that are not elements, so it is checked before the named
		/// entry. A missing attribute yields a marker rather than null: asking for "id" gives
		/// "null-id-null". An attribute that is present but empty returns an empty string, so
		/// callers can tell the two cases apart.
		/// </summary>
		public static string GetAttributeOrDefault(this XmlNode XnMy, string attrName)
		{
			if( ((object)XnMy.Attributes != null) && ((object)XnMy.Attributes[attrName] != null) )
				return XnMy.Attributes[attrName].Value;
			else
				return "null-" + attrName + "-null";
		}
		/// <summary>
		/// Forwards to GetAttributeOrDefault, so it returns the same value or marker.
		/// </summary>
		public static string GetAttributeOrSurrounded(this XmlNode XnMy, string attrName) => GetAttributeOrDefault(XnMy, attrName);
		/// <summary>
		/// Forwards to GetInnerTextOrDefault and shares its empty-string result for a null node.
		/// </summary>
		public static string GetInnerTextOrFallback(this XmlNode XnMy) => GetInnerTextOrDefault(XnMy);
		public static string GetTextContent(this XmlNode XnMy)
		{
			return ((object)XnMy != null) ? XnMy.InnerText : string.Empty;
		}
		public static string GetTextValue(this XmlNode XnMy)
		{
			return ((object)XnMy != null) ? XnMy.InnerText : string.Empty;
		}
		public static string GetNodeText(this XmlNode XnMy)
		{
			return ((object)XnMy != null) ? XnMy.InnerText : string.Empty;
		}
		/// <summary>
		/// Same body as GetAttributeOrDefault. A change to the marker format must be made in every
		/// copy so callers that compare against it see one format.
		/// </summary>
		public static string GetAttributeOrPlaceholder(this XmlNode XnMy, string attrName)
		{
			if( ((object)XnMy.Attributes != null) && ((object)XnMy.Attributes[attrName] != null) )
				return XnMy.Attributes[attrName].Value;
			else
				return "null-" + attrName + "-null";
		}
		public static string ReadAttribute(this XmlNode XnMy, string attrName)
		{
			if( ((object)XnMy.Attributes != null) && ((object)XnMy.Attributes[attrName] != null) )
				return XnMy.Attributes[attrName].Value;
			else
				return "null-" + attrName + "-null";
		}
		public static string GetInnerTextSafe(this XmlNode XnMy)
		{
			return ((object)XnMy != null) ? XnMy.InnerText : string.Empty;
		}
		public static string ReadAttributeSafe(this XmlNode XnMy, string attrName)
		{
			if( ((object)XnMy.Attributes != null) && ((object)XnMy.Attributes[attrName] != null) )
				return XnMy.Attributes[attrName].Value;
			else
				return "null-" + attrName + "-null";
		}
		public static string FindAttributeValue(this XmlNode XnMy, string attrName)
		{
			if( ((object)XnMy.Attributes != null) && ((object)XnMy.Attributes[attrName] != null) )
				return XnMy.Attributes[attrName].Value;
			else
				return "null-" + attrName + "-null";
		}
		public static string ExtractText(this XmlNode XnMy)
		{
			return ((object)XnMy != null) ? XnMy.InnerText : string.Empty;
		}
		public static string LookupAttribute(this XmlNode XnMy, string attrName)
		{
			if( ((object)XnMy.Attributes != null) && ((object)XnMy.Attributes[attrName] != null) )
				return XnMy.Attributes[attrName].Value;
			else
				return "null-" + attrName + "-null";
		}
		public static string GetAttributeString(this XmlNode XnMy, string attrName)
		{
			if( ((object)XnMy.Attributes != null) && ((object)XnMy.Attributes[attrName] != null) )
				return XnMy.Attributes[attrName].Value;
			else
				return "null-" + attrName + "-null";
		}
		public static string ToTextValue(this XmlNode XnMy)
		{
			return ((object)XnMy != null) ? XnMy.InnerText : string.Empty;
		}
		public static string GetPlainText(this XmlNode XnMy)
		{
			return ((object)XnMy != null) ? XnMy.InnerText : string.Empty;
		}
		/// <summary>
		/// No trimming is done, so a whitespace-only node returns its whitespace unchanged.
		/// </summary>
		public static string ReadText(this XmlNode XnMy)
		{
			return ((object)XnMy != null) ? XnMy.InnerText : string.Empty;
		}
		#endregion

		#endregion
	}
}
