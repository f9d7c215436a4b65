/*
 * Holds one withdrawal configuration entry that is read from or written to JSON with
 * Newtonsoft.Json. Each field is bound to a fixed JSON property name.
 */
using Newtonsoft.Json;
using OPS.Obfuscator.Attribute;

namespace Telemetry
{
    [DoNotObfuscateClass]
    public class WithDrawConfig
    {
        /// <summary>
        /// The JSON key stays "sceneId" whatever the field is called, so renaming fields leaves the
        /// serialized form unchanged.
        /// </summary>
        [JsonProperty("sceneId")]
        public string SecneId;

        [JsonProperty("descr")]
        public string Desc;

        [JsonProperty("amount")]
        public string Amount;

        [JsonProperty("countryCode")]
        public string CountryCode;

        /// <summary>
        /// This stays 0 when the JSON omits it, as does MaxLimit.
        /// </summary>
        [JsonProperty("dailyLimit")]
        public int DailyLimit;

        [JsonProperty("maxLimit")]
        public int MaxLimit;

        [JsonProperty("paymentTypeCode")]
        public string PaymentTypeCode;

        public override string ToString()
        {
            return string.Format("[WithdrawConfig]secneId: {0} desc: {1} amount: {2} countryCode: {3} dailyLimit: {4} paymentTypeCode: {5}", SecneId, Desc, Amount, CountryCode, DailyLimit, MaxLimit, PaymentTypeCode);
        }
    }
}
