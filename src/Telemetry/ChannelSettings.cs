/*
 * Reads one settings element from an XML node into eight string properties and logs them. The
 * constructor finds the element by a path from AdText, takes the element's text as Name and seven
 * of its attributes as the other properties, then writes one log line joining each value after its
 * prefix. The properties are plain get/set pairs, so callers can overwrite any value after
 * construction.
 */
using System.Xml;
using XmlNodeExtensions = AdSdk.XmlNodeExtensions;
using OPS.Obfuscator.Attribute;

namespace Telemetry
{
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class ChannelSettings
    {
        #region  常量，变数

        /// <summary>
        /// Each field stays null unless the constructor finds the settings element; the setters
        /// accept any value, null included.
        /// </summary>
        private string title;
        private string label;
        private string location;
        private string owner;
        private string category;
        private string status;
        private string summary;
        private string name;

        #endregion

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        public string Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        public string Category
        {
            get { return category; }
            set { category = value; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        public string Summary
        {
            get { return summary; }
            set { summary = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        #region 构造函数

        public ChannelSettings(XmlNode node)
        {
            // A null node throws here, since SelectSingleNode is called on it; when several
            // elements match the path, only the first is read.
            XmlNode parent = node.SelectSingleNode(AdText.SettingsNodePath());
            // When no element matches, every property stays null and the log line below still
            // runs.
            if (parent != null)
            {
                Name = XmlNodeExtensions.GetInnerTextOrFallback(parent);
                Title = XmlNodeExtensions.GetAttributeOrSurrounded(parent, AdText.TitleKey());
                Label = XmlNodeExtensions.GetAttributeOrSurrounded(parent, AdText.LabelKey());
                Location = XmlNodeExtensions.GetAttributeOrSurrounded(parent, AdText.LocationKey());
                Owner = XmlNodeExtensions.GetAttributeOrSurrounded(parent, AdText.OwnerKey());
                Category = XmlNodeExtensions.GetAttributeOrSurrounded(parent, AdText.CategoryKey());
                Status = XmlNodeExtensions.GetAttributeOrSurrounded(parent, AdText.StatusKey());
                Summary = XmlNodeExtensions.GetAttributeOrSurrounded(parent, AdText.SummaryKey());
            }
            // String concatenation treats null as empty text, so when the element is missing the
            // prefixes are logged with nothing after them.
            global::Logger.Log(AdText.TitleLogPrefix() + Title + AdText.LabelLogPrefix() + Label + AdText.LocationLogPrefix() + Location + AdText.OwnerLogPrefix() + Owner + AdText.CategoryLogPrefix() + Category + AdText.StatusLogPrefix() + Status + AdText.SummaryLogPrefix() + Summary + AdText.NameLogPrefix() + Name);
        }

        #endregion
    }
}
