/*
 * Stores nine plain values (six strings, a double, a float and a bool) and renders them as one
 * line of text. Each value lives in a private field behind a property with no checks. Every Read
 * and Write method is a one-line wrapper that goes through that property, so all paths to a value
 * share the same field and the last write wins. ToString and BuildText interleave the current
 * values with text fragments returned by Localization.Messages, so the output depends on both. No
 * call order is required: a record can be rendered right after construction, when the strings are
 * null, the numbers are zero and the flag is false.
 */
using System.Runtime.CompilerServices;

using OPS.Obfuscator.Attribute;

namespace AdSdk
{
    /// <summary>
    /// A mutable record with no internal locking, so writes from several threads to the same
    /// instance are not coordinated here. Its only behaviour beyond storing values is producing
    /// text in ToString and BuildText.
    /// </summary>
    [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public class TextRecord
    {
        /// <summary>
        /// The backing fields start at the language defaults: null for the strings, 0 for amount
        /// and ratio, and false for isEnabled. They change only through the properties further
        /// down, which store values unchanged.
        /// </summary>
        private string prefix;
        private double amount;
        private string suffix;
        private string code;
        private string alias;
        private string note;
        private string remark;
        /// <summary>
        /// A float keeps about seven significant digits. For example, 1234567.89 written through a
        /// Ratio writer is stored as 1234568, and that rounded value is what the text shows.
        /// </summary>
        private float ratio;
        private bool isEnabled;

        /// <summary>
        /// Every ReadIsEnabled variant returns the same IsEnabled property. Callers using different
        /// variants therefore always see one shared value, not separate copies.
        /// </summary>
        [CompilerGenerated]
        public bool ReadIsEnabled()          { return IsEnabled; }
        /// <summary>
        /// Write methods assign through the property setter without validation. A null string is
        /// accepted, and string concatenation later turns it into nothing in the rendered text.
        /// </summary>
        [CompilerGenerated]
        public void WritePrefix(string value) { Prefix = value; }

        [CompilerGenerated]
        public bool ReadIsEnabled2()       { return IsEnabled; }

        /// <summary>
        /// The ReadCode variants all return the Code property. Any one of them reflects the most
        /// recent call to any WriteCode variant or to the Code setter.
        /// </summary>
        [CompilerGenerated]
        public string ReadCode()        { return Code; }
        [CompilerGenerated]
        public void WriteIsEnabled(bool value)     { IsEnabled = value; }
        [CompilerGenerated]
        public float ReadRatio()       { return Ratio; }
        /// <summary>
        /// The value is stored as a double and formatted only when text is built. There it passes
        /// through string.Format, so the digits and separator come from that format string and the
        /// current culture.
        /// </summary>
        [CompilerGenerated]
        public void WriteAmount(double value)        { Amount = value; }
        [CompilerGenerated]
        public string ReadCode2()       { return Code; }
        [CompilerGenerated]
        public void WriteAlias(string value)     { Alias = value; }

        [CompilerGenerated]
        public void WriteSuffix(string value)     { Suffix = value; }

        [CompilerGenerated]
        public void WriteIsEnabled2(bool value)       { IsEnabled = value; }
        [CompilerGenerated]
        public string ReadCode3()        { return Code; }

        /// <summary>
        /// This takes a float. A double argument needs an explicit cast, and the cast can drop
        /// precision before the value is stored.
        /// </summary>
        [CompilerGenerated]
        public void WriteRatio(float value)       { Ratio = value; }


        [CompilerGenerated]
        public void WriteIsEnabled3(bool value)       { IsEnabled = value; }
        [CompilerGenerated]
        public void WriteAmount2(double value)  { Amount = value; }
        [CompilerGenerated]
        public void WriteRatio2(float value)      { Ratio = value; }
        /// <summary>
        /// Returns Note as currently stored, which is null on a freshly constructed record until
        /// some WriteNote variant or the setter runs.
        /// </summary>
        [CompilerGenerated]
        public string ReadNote()        { return Note; }
        [CompilerGenerated]
        public void WriteAmount3(double value)     { Amount = value; }
        /// <summary>
        /// Code is placed in the rendered text between two message fragments. Changing it changes
        /// only that slot.
        /// </summary>
        [CompilerGenerated]
        public void WriteCode(string value)     { Code = value; }
        [CompilerGenerated]
        public string ReadCode4()      { return Code; }
        [CompilerGenerated]
        public void WriteIsEnabled4(bool value)     { IsEnabled = value; }
        /// <summary>
        /// Returns the raw double, not the formatted text. Callers that need the same rendering as
        /// BuildText must apply the same format themselves.
        /// </summary>
        [CompilerGenerated]
        public double ReadAmount()      { return Amount; }

        [CompilerGenerated]
        public bool ReadIsEnabled3()     { return IsEnabled; }


        [CompilerGenerated]
        public void WriteCode2(string value)      { Code = value; }

        [CompilerGenerated]
        public void WriteCode3(string value)    { Code = value; }
        /// <summary>
        /// Remark is the last string in the rendered text, placed just before the formatted ratio
        /// and flag.
        /// </summary>
        [CompilerGenerated]
        public void WriteRemark(string value)   { Remark = value; }

        [CompilerGenerated]
        public string ReadSuffix()       { return Suffix; }

        [CompilerGenerated]
        public void WriteIsEnabled5(bool value)     { IsEnabled = value; }

        [CompilerGenerated]
        public void WriteNote(string value)      { Note = value; }


        /// <summary>
        /// A plain auto-style property over the alias field. Alias is rendered between the Code and
        /// Note slots.
        /// </summary>
        public string Alias      { get => alias; set => alias = value; }

        [CompilerGenerated]
        public void WriteRemark2(string value) { Remark = value; }
        [CompilerGenerated]
        public void WritePrefix2(string value)  { Prefix = value; }

        [CompilerGenerated]
        public void WriteIsEnabled6(bool value)     { IsEnabled = value; }
        
        [CompilerGenerated]
        public bool ReadIsEnabled4()       { return IsEnabled; }


        /// <summary>
        /// Reads go through the Alias property rather than the field, so a change to the property's
        /// getter would apply here too.
        /// </summary>
        [CompilerGenerated]
        public string ReadAlias()     { return Alias; }
        [CompilerGenerated]
        public void WriteRemark3(string value)      { Remark = value; }

        [CompilerGenerated]
        public bool ReadIsEnabled5()       { return IsEnabled; }


        [CompilerGenerated]
        public void WritePrefix3(string value)      { Prefix = value; }
        [CompilerGenerated]
        public void WriteRemark4(string value)       { Remark = value; }
        [CompilerGenerated]
        public string ReadCode5()       { return Code; }
        [CompilerGenerated]
        public void WriteCode4(string value)      { Code = value; }
        [CompilerGenerated]
        public void WriteNote2(string value)       { Note = value; }
        [CompilerGenerated]
        public void WriteNote3(string value)       { Note = value; }
        [CompilerGenerated]
        public void WriteRemark5(string value)     { Remark = value; }

        [CompilerGenerated]
        public double ReadAmount2()      { return Amount; }

        [CompilerGenerated]
        public float ReadRatio2()       { return Ratio; }

        /// <summary>
        /// All fields keep their defaults. ToString on such a record passes 0, 0 and false into the
        /// format calls and leaves every string slot empty.
        /// </summary>
        public TextRecord()
        {
        }

        [CompilerGenerated]
        public double ReadAmount3()     { return Amount; }

        /// <summary>
        /// Amount is a double with no range check. Negative values, NaN and infinities are stored
        /// as given and rendered by string.Format in the current culture's form.
        /// </summary>
        public double Amount     { get => amount; set => amount = value; }

        /// <summary>
        /// No conversion happens here. Precision is lost only at the point a double is cast to
        /// float by the caller.
        /// </summary>
        public float Ratio     { get => ratio; set => ratio = value; }

        [CompilerGenerated]
        public string ReadRemark()     { return Remark; }
        [CompilerGenerated]
        public double ReadAmount4()     { return Amount; }
        [CompilerGenerated]
        public void WriteAlias2(string value)     { Alias = value; }
        [CompilerGenerated]
        public string ReadAlias2()     { return Alias; }
        [CompilerGenerated]
        public double ReadAmount5()     { return Amount; }
        [CompilerGenerated]
        public void WriteCode5(string value)      { Code = value; }
        [CompilerGenerated]
        public double ReadAmount6()     { return Amount; }
        [CompilerGenerated]
        public void WriteRemark6(string value)      { Remark = value; }

        /// <summary>
        /// The text is built in this order: a fragment, Prefix, a fragment, the formatted Amount, a
        /// fragment, Suffix, a fragment, Code, a fragment, Alias, a fragment, Note, a fragment,
        /// Remark, the fragment also used after Prefix, the formatted Ratio, and the formatted
        /// IsEnabled. Each value is cast to object so the single-argument string.Format overload is
        /// used. A null format string throws ArgumentNullException, and a malformed one throws
        /// FormatException.
        /// </summary>
        [NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
        [NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
        public override string ToString()   { return Localization.Messages.AQObsfjS() + Prefix + Localization.Messages.UCJHebaR() + string.Format(Localization.Messages.TRa1lqxE(), (object)Amount) + Localization.Messages.qnaLFkFb() + Suffix + Localization.Messages.Luf4sADY() + Code + Localization.Messages.p_Qx3sdX() + Alias + Localization.Messages.pHKYUXKN() + Note + Localization.Messages.K4wLC4f8() + Remark + Localization.Messages.UCJHebaR() + string.Format(Localization.Messages.khQa7tkK(), (object)Ratio) + string.Format(Localization.Messages.K4QcPjdF(), (object)IsEnabled); }

        /// <summary>
        /// Only Prefix is set. The other eight values keep their defaults until written, so
        /// rendering right away shows the prefix followed by empty and zero slots.
        /// </summary>
        public TextRecord(string prefix)
        {
            Prefix = prefix;
        }
        [CompilerGenerated]
        public void WriteNote4(string value) { Note = value; }
        [CompilerGenerated]
        public void WriteNote5(string value)      { Note = value; }
        [CompilerGenerated]
        public double ReadAmount7() { return Amount; }
        [CompilerGenerated]
        public bool ReadIsEnabled6()    { return IsEnabled; }
        [CompilerGenerated]
        public void WriteAmount4(double value)    { Amount = value; }
        /// <summary>
        /// Code has many Read and Write variants, but they all lead to this one property and its
        /// single field.
        /// </summary>
        public string Code     { get => code; set => code = value; }
        [CompilerGenerated]
        public void WriteAlias3(string value)      { Alias = value; }
        [CompilerGenerated]
        public void WriteCode6(string value)      { Code = value; }
        [CompilerGenerated]
        public void WriteIsEnabled7(bool value)  { IsEnabled = value; }
        [CompilerGenerated]
        public string ReadCode6()        { return Code; }
        [CompilerGenerated]
        public string ReadNote2()       { return Note; }
        /// <summary>
        /// Like the other Ratio writers, this replaces the stored float outright. Nothing
        /// accumulates between calls.
        /// </summary>
        [CompilerGenerated]
        public void WriteRatio3(float value)      { Ratio = value; }

        [CompilerGenerated]
        public void WritePrefix4(string value)       { Prefix = value; }
        [CompilerGenerated]
        public void WriteNote6(string value)       { Note = value; }
        [CompilerGenerated]
        public bool ReadIsEnabled7()      { return IsEnabled; }
        [CompilerGenerated]
        public void WriteSuffix2(string value)       { Suffix = value; }
        [CompilerGenerated]
        public bool ReadIsEnabled8()       { return IsEnabled; }
        [CompilerGenerated]
        public void WriteRatio4(float value)     { Ratio = value; }
        /// <summary>
        /// The flag is formatted through string.Format, which gives "True" or "False" for a bool
        /// under the default format. It is always the final piece of the rendered text.
        /// </summary>
        public bool IsEnabled     { get => isEnabled; set => isEnabled = value; }
        [CompilerGenerated]
        public double ReadAmount8()      { return Amount; }
        [CompilerGenerated]
        public void WriteNote7(string value)      { Note = value; }
        [CompilerGenerated]
        public void WritePrefix5(string value)      { Prefix = value; }
        [CompilerGenerated]
        public void WriteIsEnabled8(bool value)      { IsEnabled = value; }
        [CompilerGenerated]
        public void WritePrefix6(string value)      { Prefix = value; }
        [CompilerGenerated]
        public void WriteRatio5(float value)       { Ratio = value; }

        /// <summary>
        /// Remark's getter is used by ToString and BuildText, so whatever was stored last appears
        /// in both.
        /// </summary>
        public string Remark     { get => remark; set => remark = value; }
        [CompilerGenerated]
        public string ReadCode7()        { return Code; }
        [CompilerGenerated]
        public double ReadAmount9()       { return Amount; }
        [CompilerGenerated]
        public void WriteIsEnabled9(bool value)     { IsEnabled = value; }


        /// <summary>
        /// This builds exactly the same expression as ToString. Because it is virtual, a derived
        /// type can change this text without affecting ToString, and the reverse is also true. If
        /// the two should stay identical, any change to the format must be made in both places.
        /// </summary>
        [NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
        public virtual string BuildText()    { return Localization.Messages.AQObsfjS() + Prefix + Localization.Messages.UCJHebaR() + string.Format(Localization.Messages.TRa1lqxE(), (object)Amount) + Localization.Messages.qnaLFkFb() + Suffix + Localization.Messages.Luf4sADY() + Code + Localization.Messages.p_Qx3sdX() + Alias + Localization.Messages.pHKYUXKN() + Note + Localization.Messages.K4wLC4f8() + Remark + Localization.Messages.UCJHebaR() + string.Format(Localization.Messages.khQa7tkK(), (object)Ratio) + string.Format(Localization.Messages.K4QcPjdF(), (object)IsEnabled); }

        /// <summary>
        /// Another reader of the shared flag. It returns whatever BuildText would format in its
        /// final slot at this moment.
        /// </summary>
        [CompilerGenerated]
        public bool ReadIsEnabled9()       { return IsEnabled; }
        [CompilerGenerated]
        public void WriteRemark7(string value)     { Remark = value; }
        [CompilerGenerated]
        public string ReadRemark2()        { return Remark; }
        [CompilerGenerated]
        public void WriteNote8(string value)       { Note = value; }
        [CompilerGenerated]
        public string ReadAlias3()     { return Alias; }
        [CompilerGenerated]
        public string ReadNote3()       { return Note; }
        [CompilerGenerated]
        public void WriteRatio6(float value)     { Ratio = value; }
        [CompilerGenerated]
        public string ReadCode8()        { return Code; }
        /// <summary>
        /// Note is rendered between Alias and Remark. A null Note leaves that slot empty but keeps
        /// the fragments on either side.
        /// </summary>
        public string Note     { get => note; set => note = value; }
        [CompilerGenerated]
        public void WriteRemark8(string value)      { Remark = value; }
        [CompilerGenerated]
        public void WritePrefix7(string value)      { Prefix = value; }
        [CompilerGenerated]
        public void WriteSuffix3(string value)    { Suffix = value; }
        [CompilerGenerated]
        public void WriteNote9(string value)      { Note = value; }
        /// <summary>
        /// Returns the same stored double as the other ReadAmount variants, with no rounding
        /// applied.
        /// </summary>
        [CompilerGenerated]
        public double ReadAmount10()  { return Amount; }
        [CompilerGenerated]
        public bool ReadIsEnabled10()       { return IsEnabled; }
        [CompilerGenerated]
        public void WriteAlias4(string value)     { Alias = value; }
        [CompilerGenerated]
        public double ReadAmount11()  { return Amount; }

        /// <summary>
        /// Suffix follows the formatted Amount in the rendered text, separated from it by a message
        /// fragment.
        /// </summary>
        public string Suffix     { get => suffix; set => suffix = value; }
        [CompilerGenerated]
        public void WriteAmount5(double value)    { Amount = value; }
        [CompilerGenerated]
        public void WriteNote10(string value){ Note = value; }

        [CompilerGenerated]
        public bool ReadIsEnabled11()       { return IsEnabled; }


        [CompilerGenerated]
        public void WriteRemark9(string value)     { Remark = value; }

        [CompilerGenerated]
        public bool ReadIsEnabled12()      { return IsEnabled; }
        [CompilerGenerated]
        public string ReadRemark3()       { return Remark; }
        [CompilerGenerated]
        public void WriteNote11(string value){ Note = value; }
        /// <summary>
        /// The Suffix writers overwrite the one suffix field, so interleaved calls simply leave the
        /// last value in place.
        /// </summary>
        [CompilerGenerated]
        public void WriteSuffix4(string value)     { Suffix = value; }
        [CompilerGenerated]
        public void WriteRemark10(string value)      { Remark = value; }
        [CompilerGenerated]
        public string ReadCode9()         { return Code; }
        [CompilerGenerated]
        public string ReadRemark4()       { return Remark; }
        [CompilerGenerated]
        public bool ReadIsEnabled13()       { return IsEnabled; }
        [CompilerGenerated]
        public string ReadNote4()        { return Note; }
        [CompilerGenerated]
        public void WriteNote12(string value){ Note = value; }
        [CompilerGenerated]
        public void WriteSuffix5(string value)    { Suffix = value; }
        [CompilerGenerated]
        public void WritePrefix8(string value)       { Prefix = value; }
        /// <summary>
        /// A later Amount write, through any writer or the setter, replaces this value before the
        /// next render.
        /// </summary>
        [CompilerGenerated]
        public void WriteAmount6(double value)     { Amount = value; }

        [CompilerGenerated]
        public void WriteNote13(string value)       { Note = value; }
        [CompilerGenerated]
        public bool ReadIsEnabled14()     { return IsEnabled; }
        [CompilerGenerated]
        public void WriteRatio7(float value)       { Ratio = value; }
        [CompilerGenerated]
        public void WriteIsEnabled10(bool value)       { IsEnabled = value; }
        [CompilerGenerated]
        public void WriteRatio8(float value)      { Ratio = value; }
        [CompilerGenerated]
        public void WriteCode7(string value)      { Code = value; }
        [CompilerGenerated]
        public void WriteRemark11(string value)       { Remark = value; }
        [CompilerGenerated]
        public string ReadSuffix2()        { return Suffix; }

        /// <summary>
        /// Prefix is the only value set by a constructor. It is the first value placed after the
        /// opening fragment of the rendered text.
        /// </summary>
        public string Prefix     { get => prefix; set => prefix = value; }
        [CompilerGenerated]
        public void WriteRemark12(string value)      { Remark = value; }
        [CompilerGenerated]
        public void WriteIsEnabled11(bool value)      { IsEnabled = value; }
        [CompilerGenerated]
        public void WritePrefix9(string value)      { Prefix = value; }
        [CompilerGenerated]
        public void WriteCode8(string value)      { Code = value; }
        [CompilerGenerated]
        public void WriteCode9(string value)    { Code = value; }
        [CompilerGenerated]
        public void WriteRemark13(string value)     { Remark = value; }
        [CompilerGenerated]
        public void WriteRemark14(string value)     { Remark = value; }
        [CompilerGenerated]
        public void WriteIsEnabled12(bool value)     { IsEnabled = value; }
        [CompilerGenerated]
        public string ReadCode10()       { return Code; }
        [CompilerGenerated]
        public string ReadRemark5()     { return Remark; }
        [CompilerGenerated]
        public double ReadAmount12()       { return Amount; }
        [CompilerGenerated]
        public void WritePrefix10(string value)   { Prefix = value; }

        /// <summary>
        /// Returns Prefix as last written, whether by the constructor, the setter or any
        /// WritePrefix variant.
        /// </summary>
        [CompilerGenerated]
        public string ReadPrefix()     { return Prefix; }
        [CompilerGenerated]
        public string ReadCode11()      { return Code; }
        [CompilerGenerated]
        public void WriteIsEnabled13(bool value)      { IsEnabled = value; }
        [CompilerGenerated]
        public void WriteCode10(string value)      { Code = value; }

        [CompilerGenerated]
        public void WriteRemark15(string value)       { Remark = value; }
        [CompilerGenerated]
        public void WriteSuffix6(string value)      { Suffix = value; }
        [CompilerGenerated]
        public void WritePrefix11(string value)    { Prefix = value; }
        /// <summary>
        /// Stores the float unchanged. The text shows it through the ratio format string in the
        /// current culture.
        /// </summary>
        [CompilerGenerated]
        public void WriteRatio9(float value)       { Ratio = value; }
        [CompilerGenerated]
        public bool ReadIsEnabled15()     { return IsEnabled; }
        [CompilerGenerated]
        public void WriteRemark16(string value)     { Remark = value; }
        [CompilerGenerated]
        public void WriteRatio10(float value)       { Ratio = value; }
        [CompilerGenerated]
        public void WriteRemark17(string value)     { Remark = value; }
        [CompilerGenerated]
        public double ReadAmount13()   { return Amount; }

        /// <summary>
        /// The last reader of Amount. Like the others, it reads through the property, so all
        /// readers stay consistent with each other.
        /// </summary>
        [CompilerGenerated]
        public double ReadAmount14() { return Amount; }
    }
}
