using System;
using OPS.Obfuscator.Attribute;

namespace Telemetry
{
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class ProfileData
    {
        public String Name;
        public String Address;
        public String City;
        public String Region;
        public String PostalCode;
        public String Phone;
        public String Reference;
        public Double Score;
        public String Notes;
        public String Tag;
    }

    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class ReportRecord
    {
        /// <summary>
        /// Null string fields are rendered as empty text by string.Format.
        /// </summary>
        public String Identifier;
        public String Category;
        public String Description;
        public String Source;
        /// <summary>
        /// Formatted with the current culture, so the decimal separator changes with device
        /// settings.
        /// </summary>
        public float Amount;

        /// <summary>
        /// No format provider is passed, so the current culture applies here too, despite the
        /// method's name.
        /// </summary>
        public string ToInvariantString()
        {
            return string.Format(b.AdText.dbi(), Identifier, Category, Description, Source, Amount);
        }
        public string ToPrimaryString()
        {
            // Several layouts share the same template getter, so changing what it returns changes
            // all of them.
            return string.Format(b.AdText.w0uJh1sP(), Identifier, Category, Description, Source, Amount);
        }
        public string ToSecondaryString()
        {
            return string.Format(b.AdText.w0uJh1sP(), Identifier, Category, Description, Source, Amount);
        }
        public string ToTertiaryString()
        {
            return string.Format(b.AdText.AJRzT8P3(), Identifier, Category, Description, Source, Amount);
        }
        public string ToLocalString()
        {
            return string.Format(b.AdText.w0uJh1sP(), Identifier, Category, Description, Source, Amount);
        }
        public string ToCompactString()
        {
            return string.Format(b.AdText.AJRzT8P3(), Identifier, Category, Description, Source, Amount);
        }
        public string ToVerboseString()
        {
            return string.Format(b.AdText.AJRzT8P3(), Identifier, Category, Description, Source, Amount);
        }
        public string ToAlternateString()
        {
            return string.Format(b.AdText.MIfipcGN(), Identifier, Category, Description, Source, Amount);
        }
        public string ToCurrentCultureString()
        {
            return string.Format(b.AdText.dbj(), Identifier, Category, Description, Source, Amount);
        }
        public string ToAlternateCompactString()
        {
            return string.Format(b.AdText.MIfipcGN(), Identifier, Category, Description, Source, Amount);
        }
        public string ToDetailedString()
        {
            return string.Format(b.AdText.AJRzT8P3(), Identifier, Category, Description, Source, Amount);
        }

        public string ToExtendedString()
        {
            return string.Format(b.AdText.AJRzT8P3(), Identifier, Category, Description, Source, Amount);
        }

        public string ToShortString()
        {
            return string.Format(b.AdText.MIfipcGN(), Identifier, Category, Description, Source, Amount);
        }
    }
}
