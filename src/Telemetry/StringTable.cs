/*
 * Six shared labels are fetched from AdText once, when the class is initialized, and then kept
 * read-only, so later changes to what AdText returns never reach these fields.
 */
using System;

namespace Telemetry
{
    public class StringTable
    {
        public static readonly String FirstLabel = AdText.GetFirstLabel();
        public static readonly String SecondLabel = AdText.GetSecondLabel();
        public static readonly String ThirdLabel = AdText.GetThirdLabel();
        public static readonly String FourthLabel = AdText.GetFourthLabel();
        public static readonly String FifthLabel = AdText.GetFifthLabel();
        public static readonly String SixthLabel = AdText.GetSixthLabel();
    }
}
