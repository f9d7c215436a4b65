/*
 * Holds one A/B experiment entry read from JSON with Newtonsoft.Json: the group id, the experiment
 * id and its variables. After deserialization, AssignGroupIdsToVariables copies both ids into each
 * variable, so each variable knows which group and experiment it came from.
 */
using Newtonsoft.Json;
using OPS.Obfuscator.Attribute;

namespace Telemetry
{
    [JsonObject]
    [NotObfuscatedCause("Because of some type skipping settings.")]
    [DoNotObfuscateClass]
    [NotObfuscatedCause("Because of compatibility component: Obfuscator - Compatibility : Has the DoNotObfuscateClassAttribute.")]
    public class ABConfigData
    {

        /// <summary>
        /// 实验组
        /// </summary>
        [JsonProperty("exptGroupId")]
        [NotObfuscatedCause("Because of some type skipping settings.")]
        [NotObfuscatedCause("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
        public string GroupId;

        /// <summary>
        /// AB测试Id
        /// </summary>
        [JsonProperty("exptId")]
        [NotObfuscatedCause("Because of some type skipping settings.")]
        [NotObfuscatedCause("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
        public string GId;

        /// <summary>
        /// 组下所有数据
        /// </summary>
        [JsonProperty("variables")]
        [NotObfuscatedCause("Because of some type skipping settings.")]
        [NotObfuscatedCause("Because of compatibility component: JSON - Compatibility : Has a JsonPropertyAttribute.")]
        public VariableData[] variableDatas;

        #region AssignGroupIdsToVariables

        /// <summary>
        /// 为所有 VariableData 分配 ParentGroupId
        /// </summary>
        [NotObfuscatedCause("Because of some type skipping settings.")]
        public void AssignGroupIdsToVariables()
        {
            // A payload with no "variables" key, or a null one, leaves the array null, so the
            // method returns and changes nothing.
            if (variableDatas == null) return;

            // Call this only after deserialization has filled GroupId and GId; called earlier,
            // each variable would receive null for both ids.
            foreach (var variable in variableDatas)
            {
                variable.ParentGroupId = GroupId;
                variable.ParentGId = GId;
            }
        }
        #endregion

        /// <summary>
        /// Newtonsoft calls this parameterless constructor before it sets any field, so all three
        /// fields are still null while the constructor body runs.
        /// </summary>
        [JsonConstructor]
        public ABConfigData()
        {
            // Runs on every instance creation, so each deserialized entry writes one log line.
            DebugLogger.LogText(Localization.EventKeys.ckp());
        }
    }
}
