/*
 * Three static builders each fill a string-keyed dictionary with nine entries and serialize it
 * into one JSON object string with Json.NET. In every builder the keys come from EventKeys
 * methods, and the values follow the same pattern: two ConfigKeys fields, two AnalyticsClient call
 * results, the Unity application version, three EventKeys values and the device identifier. The
 * builders differ only in which EventKeys methods supply the keys and those three values.
 */
namespace Telemetry
{
    using Localization;
    using Newtonsoft.Json;
    using OPS.Obfuscator.Attribute;
    using System.Collections.Generic;
    using UnityEngine;

    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class DeviceInfoBuilder
    {
        public static string BuildDeviceInfoJson()
        {
            // Add throws if two EventKeys calls return the same key or a null key, so each key
            // within one builder must be distinct and non-null.
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add(EventKeys.car(), ConfigKeys.KeySuffix);
            data.Add(EventKeys.TYrAt1mq(), ConfigKeys.KeyPrefix);
            data.Add(EventKeys.xCMk4v9r(), AnalyticsClient.alFaxJCP());
            data.Add(EventKeys.WGAxb3Sg(), Application.version);
            // All three entries here take their value from the same EventKeys call, while the
            // other builders use a different call for each.
            data.Add(EventKeys.FPRytd_b(), EventKeys.csC84bLb());
            data.Add(EventKeys.AO66Q5FJ(), EventKeys.csC84bLb());
            data.Add(EventKeys.NQOVIgwd(), EventKeys.csC84bLb());
            // Unity supplies this identifier per device, so the payload identifies the device.
            data.Add(EventKeys.qKEMZlR9(), SystemInfo.deviceUniqueIdentifier);
            data.Add(EventKeys.XdcHTuBb(), AnalyticsClient.M82Ji8eT());
            return JsonConvert.SerializeObject(data);
        }

        /// <summary>
        /// Builds the same nine-entry shape as the method above, with its own key and value
        /// sources.
        /// </summary>
        public static string BuildExtendedDeviceInfoJson()
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add(EventKeys.t4DvN2Hm(), ConfigKeys.KeySuffix);
            data.Add(EventKeys.cas(), ConfigKeys.KeyPrefix);
            data.Add(EventKeys.wfllYWQj(), AnalyticsClient.alFaxJCP());
            data.Add(EventKeys.yEsdhgs9(), Application.version);
            data.Add(EventKeys.C2LbiMQr(), EventKeys.cat());
            data.Add(EventKeys.mSv2jzfq(), EventKeys.u8v_CimF());
            data.Add(EventKeys.alib67qL(), EventKeys.McEbnmuX());
            data.Add(EventKeys.cau(), SystemInfo.deviceUniqueIdentifier);
            data.Add(EventKeys.mB_3RqNP(), AnalyticsClient.M82Ji8eT());
            return JsonConvert.SerializeObject(data);
        }

        public static string BuildCompactDeviceInfoJson()
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add(EventKeys.c_lG5awW(), ConfigKeys.KeySuffix);
            data.Add(EventKeys.wdXjDdId(), ConfigKeys.KeyPrefix);
            data.Add(EventKeys.pTmZQcRi(), AnalyticsClient.alFaxJCP());
            data.Add(EventKeys.MfbOeWah(), Application.version);
            data.Add(EventKeys.Q7TQsvoD(), EventKeys.cav());
            data.Add(EventKeys.CQ1c_Vu6(), EventKeys.fzwW4hcy());
            data.Add(EventKeys.r0RGc3XD(), EventKeys.nhA84wPx());
            data.Add(EventKeys.qYsLx3W7(), SystemInfo.deviceUniqueIdentifier);
            data.Add(EventKeys.tQYaoPzj(), AnalyticsClient.M82Ji8eT());
            return JsonConvert.SerializeObject(data);
        }
    }

    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class ReportSession
    {
    }
}
