/*
 * Holds one reading as four public fields set by the constructor and turns them into text. Every
 * Format method passes the fields to string.Format in the order Amount, Currency, Rate, Note, so a
 * template refers to them as {0} to {3}. Methods ending in Invariant take the template from
 * InvariantRecordFormat, and the rest take it from RecordFormat.
 */
using OPS.Obfuscator.Attribute;

namespace AdSdk
{
    [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public class ReadingRecord
    {
        /// <summary>
        /// The fields stay public and writable, so any later formatting reflects changes made after
        /// construction.
        /// </summary>
        public double Amount;
        public string Currency;
        public double Rate;
        public string Note;

        public string FormatSummary()
        {
            // With no format provider, string.Format renders Amount and Rate in the current
            // culture, a null Currency or Note prints as empty, and a template index above {3}
            // throws FormatException.
            return string.Format(LocalizedStrings.Messages.RecordFormat(), Amount, Currency, Rate, Note);
        }

        public string FormatDetail()
        {
            return string.Format(LocalizedStrings.Messages.RecordFormat(), Amount, Currency, Rate, Note);
        }

        public string FormatShort()
        {
            return string.Format(LocalizedStrings.Messages.RecordFormat(), Amount, Currency, Rate, Note);
        }

        public string FormatSummaryInvariant()
        {
            // This takes the same arguments as FormatSummary, and only the template source
            // differs.
            return string.Format(LocalizedStrings.Messages.InvariantRecordFormat(), Amount, Currency, Rate, Note);
        }

        public string FormatDetailInvariant()
        {
            return string.Format(LocalizedStrings.Messages.InvariantRecordFormat(), Amount, Currency, Rate, Note);
        }

        public string FormatShortInvariant()
        {
            return string.Format(LocalizedStrings.Messages.InvariantRecordFormat(), Amount, Currency, Rate, Note);
        }

        public string FormatTitle()
        {
            return string.Format(LocalizedStrings.Messages.RecordFormat(), Amount, Currency, Rate, Note);
        }

        public string FormatTitleInvariant()
        {
            return string.Format(LocalizedStrings.Messages.InvariantRecordFormat(), Amount, Currency, Rate, Note);
        }

        public string FormatBrief()
        {
            return string.Format(LocalizedStrings.Messages.RecordFormat(), Amount, Currency, Rate, Note);
        }

        public string FormatBriefInvariant()
        {
            return string.Format(LocalizedStrings.Messages.InvariantRecordFormat(), Amount, Currency, Rate, Note);
        }

        public ReadingRecord(double amount, string currency, double rate, string note)
        {
            Amount = amount;
            Currency = currency;
            Rate = rate;
            Note = note;
        }
    }
}
