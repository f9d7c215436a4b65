using System.Collections.Generic;
using Newtonsoft.Json;

namespace Telemetry
{
    /// <summary>
    /// One variable of an A/B experiment group: its key and its value as JSON text, plus the ids of
    /// the group it came from.
    /// </summary>
    public class VariableData
    {
        [JsonProperty("key")]
        public string Key;

        [JsonProperty("value")]
        public string Json;

        [JsonIgnore]
        public string ParentGroupId;

        [JsonIgnore]
        public string ParentGId;

        public Dictionary<string, object> GetValue() => JsonConvert.DeserializeObject<Dictionary<string, object>>(Json);

        public List<Dictionary<string, object>> GetValues() => JsonConvert.DeserializeObject<List<Dictionary<string, object>>>(Json);
    }

    /// <summary>Reads the A/B experiment configs of a config answer (a JSON array).</summary>
    public static class g_DHdt57
    {
        public static IEnumerable<ABConfigData> tY_7SiuD(string json) =>
            JsonConvert.DeserializeObject<List<ABConfigData>>(json) ?? new List<ABConfigData>();
    }

    /// <summary>The text TextNormalizer folds, and what it folds it to (as DictionaryKeyExtensions does).</summary>
    public static class StaticData
    {
        public static string LANG_CN => b.AdText.iG_Rh4k_();
        public static string LANG_KM => b.AdText.csC84bLb();
    }
}
