/*
 * Holds one ad event as public fields and turns them into one line of text through the format
 * string returned by LocalizedStrings.Messages.dnm().
 */
using System;

namespace AdSdk
{
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public class AdEventReport
    {
        public string EventName;
        public string EventSource;
        public string EventDetail;
        public string EventChannel;
        public float EventDuration ;
        /// <summary>The rewarded-video unit id, which the units read under these names.</summary>
        public string AdUnitId { get => EventChannel; set => EventChannel = value; }
        /// <summary>
        /// AdUnitId, wFapg97f and SlotId all read and write EventChannel, so setting any one of
        /// them changes what the others and FormatReport return.
        /// </summary>
        public string wFapg97f { get => EventChannel; set => EventChannel = value; }
        public string SlotId { get => EventChannel; set => EventChannel = value; }
        public string FormatReport()
        {
            // Fills placeholders 0 to 4 in the order name, source, detail, channel, duration,
            // using the current culture.
            return String.Format(LocalizedStrings.Messages.dnm(),EventName, EventSource, EventDetail,EventChannel,EventDuration);
        }
    }
}
