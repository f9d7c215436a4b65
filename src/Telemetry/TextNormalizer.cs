/*
 * Brings strings to one common form by replacing each occurrence of StaticData.LANG_CN with
 * StaticData.LANG_KM, then lowercasing with invariant-culture rules. All five methods share this
 * body, so they give equal results for equal input. Null or empty input yields an empty string,
 * never null.
 */
namespace Telemetry
{
    public static class TextNormalizer
    {
        public static string NormalizeKey(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            // The replacement runs before lowercasing, so LANG_CN is matched case-sensitively
            // against the input as given. The inserted LANG_KM text is lowercased as well.
            return str.Replace(StaticData.LANG_CN, StaticData.LANG_KM).ToLowerInvariant();
        }

        public static string NormalizeCode(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            return str.Replace(StaticData.LANG_CN, StaticData.LANG_KM).ToLowerInvariant();
        }

        public static string NormalizeText(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            return str.Replace(StaticData.LANG_CN, StaticData.LANG_KM).ToLowerInvariant();
        }

        public static string NormalizeValue(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            return str.Replace(StaticData.LANG_CN, StaticData.LANG_KM).ToLowerInvariant();
        }

        public static string NormalizeName(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            return str.Replace(StaticData.LANG_CN, StaticData.LANG_KM).ToLowerInvariant();
        }
    }
}
