/*
 * Stores one reading's value, unit, threshold and label, and renders them as text through
 * string.Format with templates fetched from Localization.EventKeys. Every formatting method passes
 * the four fields in the same order, so placeholders {0} to {3} map to Value, Unit, Threshold and
 * Label. Several methods share a template, so their output is identical.
 */
using OPS.Obfuscator.Attribute;

namespace Telemetry
{
	[NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
	public class ReadingRecord
	{
		/// <summary>
		/// Fields are public and mutable, so each string reflects their values at call time, not at
		/// construction.
		/// </summary>
		public double Value = default(double);
		public string Unit = default(string);
		public double Threshold = default(double);
		public string Label = default(string);
		public string ToDisplayString()
		{
			return string.Format(Localization.EventKeys.YpHgR1wt(), Value, Unit, Threshold, Label);
		}
		public string ToCompactString()
		{
			return string.Format(Localization.EventKeys.t200tbWf(), Value, Unit, Threshold, Label);
		}
		public string ToSummaryString()
		{
			return string.Format(Localization.EventKeys.YpHgR1wt(), Value, Unit, Threshold, Label);
		}
		public string ToDetailedString()
		{
			return string.Format(Localization.EventKeys.YpHgR1wt(), Value, Unit, Threshold, Label);
		}
		/// <summary>
		/// Copies arguments into fields without checks; a null unit or label is kept, and
		/// string.Format renders it as empty text.
		/// </summary>
		public ReadingRecord(double value, string unit, double threshold, string label)
		{
			Value = value;
			Unit = unit;
			Threshold = threshold;
			Label = label;
		}
		public string ToShortString()
		{
			return string.Format(Localization.EventKeys.t200tbWf(), Value, Unit, Threshold, Label);
		}
		public string ToLongString()
		{
			// Only method using gTygey6X.
			return string.Format(Localization.EventKeys.gTygey6X(), Value, Unit, Threshold, Label);
		}
		public string ToTableString()
		{
			return string.Format(Localization.EventKeys.t200tbWf(), Value, Unit, Threshold, Label);
		}
		public string ToLogString()
		{
			return string.Format(Localization.EventKeys.YpHgR1wt(), Value, Unit, Threshold, Label);
		}
		public string ToExportString()
		{
			return string.Format(Localization.EventKeys.t200tbWf(), Value, Unit, Threshold, Label);
		}
		public string ToReportString()
		{
			return string.Format(Localization.EventKeys.YpHgR1wt(), Value, Unit, Threshold, Label);
		}
		public string ToCsvString()
		{
			return string.Format(Localization.EventKeys.t200tbWf(), Value, Unit, Threshold, Label);
		}
		public string ToPrintString()
		{
			// Only method using IyTN9REM.
			return string.Format(Localization.EventKeys.IyTN9REM(), Value, Unit, Threshold, Label);
		}
	}
}
