/*
 * Holds one withdrawal order record mapped to JSON keys through Newtonsoft.Json attributes. It can
 * also render its fields as one line of text.
 */
using Newtonsoft.Json;
using OPS.Obfuscator.Attribute;

namespace Telemetry
{
    [DoNotObfuscateClass]
    public class WithDrawOrder
    {
        [JsonProperty("id")]
        public int Id;
        
        [JsonProperty("sceneId")]
        public string SecneId;

        [JsonProperty("amount")]
        public string Amount;

        [JsonProperty("paymentTypeCode")]
        public string PaymentTypeCode;

        [JsonProperty("status")]
        public int Status;

        [JsonProperty("ts")]
        public long Ts;

        /// <summary>
        /// Prints every field, in declaration order, after a fixed bracketed prefix.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[WithDrawConfig]id: {0} secneId: {1} amount: {2} paymentTypeCode: {3} status: {4} ts: {5}", Id, SecneId, Amount, PaymentTypeCode, Status, Ts);
        }
    }
}
