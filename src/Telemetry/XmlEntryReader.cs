/*
 * Reads a title and a list of item strings from one XML node, logging each value as it is read.
 */
using System.Xml;
using XmlNodeExtensions = AdSdk.XmlNodeExtensions;
using Localization;
using OPS.Obfuscator.Attribute;

namespace Telemetry
{
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class XmlEntryReader
    {
        public string Title;
        /// <summary>
        /// Stays null when SelectNodes returns null, so callers must check it before use.
        /// </summary>
        public string[] Items;

        public XmlEntryReader(XmlNode node)
        {
            Title = XmlNodeExtensions.GetInnerTextOrFallback(node.SelectSingleNode(EventKeys.TitleNodePath()));
            Logger.Log(EventKeys.TitleLogPrefix() + Title);
            
            XmlNodeList itemNodes = node.SelectNodes(EventKeys.ItemNodesPath());
            if (itemNodes != null)
            {
                // The array is sized to the node count, so the index i stays in range.
                Items = new string[itemNodes.Count];
                int i = 0;
                foreach (XmlNode itemNode in itemNodes)
                {
                    Items[i] = itemNode.InnerText;
                    // Passes the item's zero-based index and its text to the log format.
                    Logger.Log(string.Format(EventKeys.ItemLogFormat(), i, Items[i]));
                    i++;
                }
            }
        }
    }
}
