using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Telemetry
{
    public static class LY8GSipB
    {
        /// <summary>
        /// The ad server's answer, as AdController parses and caches it: an id and its ads, each
        /// with creatives. The files name the members in three ways; the JSON names are the
        /// first ones, the others read and write the same values.
        /// </summary>
        public class AdRecord
        {
            [JsonProperty("id")] public string Id;
            [JsonProperty("ads")] public AdGroup[] Ads;

            [JsonIgnore] public string Summary { get => Id; set => Id = value; }
            [JsonIgnore] public string RequestId { get => Id; set => Id = value; }
            [JsonIgnore] public string wweolHzc { get => Id; set => Id = value; }
            [JsonIgnore] public AdGroup[] Groups { get => Ads; set => Ads = value; }
            [JsonIgnore] public AdGroup[] m6H_BfPz { get => Ads; set => Ads = value; }
        }

        public class AdGroup
        {
            [JsonProperty("key")] public string Key;
            [JsonProperty("creatives")] public AdCreative[] Creatives;

            [JsonIgnore] public string oiaDDujn { get => Key; set => Key = value; }
            [JsonIgnore] public AdCreative[] Items { get => Creatives; set => Creatives = value; }
            [JsonIgnore] public AdCreative[] w6DXMYvs { get => Creatives; set => Creatives = value; }
        }

        /// <summary>
        /// One creative: its id (also the name of its cached media file), the media URL, its
        /// value in thousandths and its markup, the JSON of the FileManifest.
        /// </summary>
        public class AdCreative
        {
            [JsonProperty("id")] public string Id;
            [JsonProperty("url")] public string Url;
            [JsonProperty("duration")] public float Duration;
            [JsonProperty("details")] public string Details;

            [JsonIgnore] public string FileName { get => Id; set => Id = value; }
            [JsonIgnore] public string nKV6kJtI { get => Id; set => Id = value; }
            [JsonIgnore] public string aCrxEDMu { get => Url; set => Url = value; }
            [JsonIgnore] public float Value { get => Duration; set => Duration = value; }
            [JsonIgnore] public float huWccyzM { get => Duration; set => Duration = value; }
            [JsonIgnore] public string Title { get => Details; set => Details = value; }
            [JsonIgnore] public string TrackingId { get => Details; set => Details = value; }
            [JsonIgnore] public string Px_UN1bO { get => Details; set => Details = value; }
        }
    }

    /// <summary>
    /// The catalog of a creative (its markup): the tracker and click links by event, the landing
    /// link, and the scripts the player may run. A link marked "after" is sent only once the
    /// ad was completed (the forced lists).
    /// </summary>
    public class FileManifest
    {
        private const string ClickEvent = "click";
        private const string LandingEvent = "landing";

        [JsonProperty("links")] public List<CatalogLink> Links = new List<CatalogLink>();
        [JsonProperty("entries")] public List<CatalogEntry> Entries = new List<CatalogEntry>();

        public List<string> GetUrls(string key, bool forced)
        {
            return Links.Where(link => link.Event == key && link.After == forced).Select(link => link.Url).ToList();
        }

        public List<string> GetEntries(string key, bool forced) => GetUrls(key, forced);
        public List<string> CollectFiles(string key, bool forced) => GetUrls(key, forced);
        public List<string> GetTrackingUrls(string key, bool forced) => GetUrls(key, forced);
        public List<string> yieUKoxD(string key, bool forced) => GetUrls(key, forced);

        public string GetLandingUrl(bool forced) => GetUrls(LandingEvent, forced).FirstOrDefault();
        public string GetLink(bool forced) => GetLandingUrl(forced);
        public string CKjkb5Yy(bool forced) => GetLandingUrl(forced);

        public List<string> GetClickUrls(bool forced) => GetUrls(ClickEvent, forced);
        public List<string> GetLinks(bool forced) => GetClickUrls(forced);
        public List<string> WrfDW50Q(bool forced) => GetClickUrls(forced);
    }

    public class CatalogLink
    {
        [JsonProperty("event")] public string Event;
        [JsonProperty("url")] public string Url;
        [JsonProperty("after")] public bool After;
    }

    public class CatalogEntry
    {
        [JsonProperty("script")] public string Script;
    }

    /// <summary>
    /// Holds the request parts under the names the obfuscated files use (ReportPayload.X):
    /// ReportPayload derives from it, so each part is reachable both plainly and as
    /// ReportPayload.X. DeviceInfo is the request's user part.
    /// </summary>
    public class ReportParts
    {
        public class ReportPayload : Telemetry.ReportPayload { }
        public class ReportEntry : Telemetry.ReportEntry { }
        public class ReportDetails : Telemetry.ReportDetails { }
        public class ReportAppInfo : Telemetry.ReportAppInfo { }
        public class ReportDeviceInfo : Telemetry.ReportDeviceInfo { }
        public class ReportExtras : Telemetry.ReportExtras { }

        public class DeviceInfo
        {
            [JsonProperty("id")] public string Value;

            [JsonIgnore] public string BundleId { get => Value; set => Value = value; }
            [JsonIgnore] public string yCjxiJWs { get => Value; set => Value = value; }
        }
    }

    /// <summary>
    /// The ad request AdController posts: who asks, the slot, the app, the device and its user,
    /// and extras. As with AdRecord, the files use three names for each member.
    /// </summary>
    public class ReportPayload : ReportParts
    {
        [JsonProperty("id")] public string Id;
        [JsonProperty("mode")] public int Mode;
        [JsonProperty("code")] public int Code;
        [JsonProperty("entries")] public Telemetry.ReportEntry[] Entries;
        [JsonProperty("app")] public Telemetry.ReportAppInfo App;
        [JsonProperty("device")] public Telemetry.ReportDeviceInfo Device;
        [JsonProperty("extras")] public Telemetry.ReportExtras Extras;

        [JsonIgnore] public string UserId { get => Id; set => Id = value; }
        [JsonIgnore] public string AAaUBFdJ { get => Id; set => Id = value; }
        [JsonIgnore] public int Version { get => Mode; set => Mode = value; }
        [JsonIgnore] public int aoc { get => Mode; set => Mode = value; }
        [JsonIgnore] public int EventType { get => Code; set => Code = value; }
        [JsonIgnore] public int D04IADwg { get => Code; set => Code = value; }
        [JsonIgnore] public Telemetry.ReportEntry[] ipxnaIVU { get => Entries; set => Entries = value; }
        [JsonIgnore] public Telemetry.ReportAppInfo VTZndBcr { get => App; set => App = value; }
        [JsonIgnore] public Telemetry.ReportDeviceInfo YYUxvyXB { get => Device; set => Device = value; }
        [JsonIgnore] public Telemetry.ReportExtras _lWsvCl4 { get => Extras; set => Extras = value; }
    }

    public class ReportEntry
    {
        [JsonProperty("tag")] public string TagId;
        [JsonProperty("details")] public ReportDetails Details;
        [JsonProperty("floor")] public float BidFloor;
        [JsonProperty("secure")] public int Secure;

        [JsonIgnore] public string Name { get => TagId; set => TagId = value; }
        [JsonIgnore] public string mQ03Y0iN { get => TagId; set => TagId = value; }
        [JsonIgnore] public ReportDetails MZt4nuA2 { get => Details; set => Details = value; }
        [JsonIgnore] public float Value { get => BidFloor; set => BidFloor = value; }
        [JsonIgnore] public float UicieWmh { get => BidFloor; set => BidFloor = value; }
        [JsonIgnore] public int Count { get => Secure; set => Secure = value; }
        [JsonIgnore] public int phstetDm { get => Secure; set => Secure = value; }
    }

    public class ReportDetails
    {
        [JsonProperty("kind")] public int Kind;
        [JsonProperty("width")] public int Width;
        [JsonProperty("position")] public int Position;
        [JsonProperty("height")] public int Height;
        [JsonProperty("protocols")] public int[] Protocols;
        [JsonProperty("playback")] public int[] PlaybackMethods;
        [JsonProperty("mimes")] public string[] MimeTypes;
        [JsonProperty("linearity")] public int Linearity;
        [JsonProperty("skippable")] public int Skippable;

        [JsonIgnore] public int PositionX { get => Kind; set => Kind = value; }
        [JsonIgnore] public int QbUQEts5 { get => Kind; set => Kind = value; }
        [JsonIgnore] public int PositionY { get => Width; set => Width = value; }
        [JsonIgnore] public int GecekywB { get => Width; set => Width = value; }
        [JsonIgnore] public int Level { get => Position; set => Position = value; }
        [JsonIgnore] public int iufnwWh3 { get => Position; set => Position = value; }
        [JsonIgnore] public int Offset { get => Height; set => Height = value; }
        [JsonIgnore] public int SYJDv0Bt { get => Height; set => Height = value; }
        [JsonIgnore] public int[] Flags { get => Protocols; set => Protocols = value; }
        [JsonIgnore] public int[] aoi { get => Protocols; set => Protocols = value; }
        [JsonIgnore] public int[] Steps { get => PlaybackMethods; set => PlaybackMethods = value; }
        [JsonIgnore] public int[] MOiHD4xj { get => PlaybackMethods; set => PlaybackMethods = value; }
        [JsonIgnore] public string[] Tags { get => MimeTypes; set => MimeTypes = value; }
        [JsonIgnore] public string[] aog { get => MimeTypes; set => MimeTypes = value; }
        [JsonIgnore] public int Mode { get => Linearity; set => Linearity = value; }
        [JsonIgnore] public int D2khOeP9 { get => Linearity; set => Linearity = value; }
        [JsonIgnore] public int State { get => Skippable; set => Skippable = value; }
        [JsonIgnore] public int VCpCior0 { get => Skippable; set => Skippable = value; }
    }

    public class ReportAppInfo
    {
        [JsonProperty("id")] public string Id;
        [JsonProperty("bundle")] public string Bundle;
        [JsonProperty("version")] public string Version;

        [JsonIgnore] public string UserId { get => Id; set => Id = value; }
        [JsonIgnore] public string ZGwZKU5W { get => Id; set => Id = value; }
        [JsonIgnore] public string BundleId { get => Bundle; set => Bundle = value; }
        [JsonIgnore] public string dQtLWhRP { get => Bundle; set => Bundle = value; }
        [JsonIgnore] public string aop { get => Version; set => Version = value; }
    }

    public class ReportDeviceInfo
    {
        [JsonProperty("user")] public ReportParts.DeviceInfo Info;
        [JsonProperty("flag")] public int Flag;
        [JsonProperty("session")] public string SessionId;
        [JsonProperty("host")] public string HostAddress;
        [JsonProperty("label")] public string Label;
        [JsonProperty("static")] public string StaticIdValue;
        [JsonProperty("os")] public string Os;
        [JsonProperty("identifier")] public string Identifier;
        [JsonProperty("generation")] public string Generation;
        [JsonProperty("model")] public string Detail;
        [JsonProperty("connection")] public int ConnectionType;
        [JsonProperty("ifa")] public string AdvertisingId;

        [JsonIgnore] public ReportParts.DeviceInfo pwAHsSEe { get => Info; set => Info = value; }
        [JsonIgnore] public int Type { get => Flag; set => Flag = value; }
        [JsonIgnore] public int zyWuNPrc { get => Flag; set => Flag = value; }
        [JsonIgnore] public string A9SWpDOR { get => SessionId; set => SessionId = value; }
        [JsonIgnore] public string Wsth_nWz { get => HostAddress; set => HostAddress = value; }
        [JsonIgnore] public string Channel { get => Label; set => Label = value; }
        [JsonIgnore] public string uWKqBO2o { get => Label; set => Label = value; }
        [JsonIgnore] public string StaticId { get => StaticIdValue; set => StaticIdValue = value; }
        [JsonIgnore] public string usoX9ck1 { get => StaticIdValue; set => StaticIdValue = value; }
        [JsonIgnore] public string OsName { get => Os; set => Os = value; }
        [JsonIgnore] public string fiKej2EH { get => Os; set => Os = value; }
        [JsonIgnore] public string rl3WyRDC { get => Identifier; set => Identifier = value; }
        [JsonIgnore] public string AUQ_g9hK { get => Generation; set => Generation = value; }
        [JsonIgnore] public string Model { get => Detail; set => Detail = value; }
        [JsonIgnore] public string HkWvwyhh { get => Detail; set => Detail = value; }
        [JsonIgnore] public int Platform { get => ConnectionType; set => ConnectionType = value; }
        [JsonIgnore] public int aow { get => ConnectionType; set => ConnectionType = value; }
        [JsonIgnore] public string lvqSb4Ik { get => AdvertisingId; set => AdvertisingId = value; }
    }

    public class ReportExtras
    {
        [JsonProperty("values")] public Dictionary<string, object> Values;

        [JsonIgnore] public Dictionary<string, object> sUSS1vNI { get => Values; set => Values = value; }
    }
}
