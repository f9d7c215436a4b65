// Stand-in for the Unity engine's static services the SDK reads: Application, SystemInfo, Screen,
// Time, Debug, PlayerPrefs (a JSON file under persistentDataPath), JsonUtility (fields only),
// Random, Mathf, the Android bridge (no JVM) and UnityEngine.iOS.Device.
// Values that the engine fixes per device are settable here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Bulgarian = 4, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Finnish = 13, French, German, Greek, Hebrew, Indonesian = 20, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
        Hindi = 43, Hungarian = 18
    }

    public enum DeviceType { Handheld = 1 }
    public enum NPOTSupport { Full = 2 }
    public enum LogType { Error, Warning = 2, Log, Exception }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static bool isEditor { get; set; }
        public static string version { get; set; } = "1.0.0";
        public static string identifier { get; set; } = "com.example.game";
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>The folder in SDK_DATA_DIR, else ./data.</summary>
        public static string persistentDataPath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("SDK_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Directory.GetCurrentDirectory(), "data");
                dir = Path.GetFullPath(dir);
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string temporaryCachePath
        {
            get
            {
                var dir = Path.Combine(persistentDataPath, "cache");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        /// <summary>URLs handed to OpenURL, in order.</summary>
        public static readonly List<string> openedUrls = new List<string>();

        public static void OpenURL(string url)
        {
            lock (openedUrls) openedUrls.Add(url);
            Debug.Log("OpenURL " + url);
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = "stand-in-device-0001";
        public static string operatingSystem { get; set; } = "Android OS 13 / API-33";
        public static string deviceModel { get; set; } = "StandIn Phone";
        public static string deviceName { get; set; } = "standin";
        public static DeviceType deviceType { get; set; } = DeviceType.Handheld;
        public static Rendering.GraphicsDeviceType graphicsDeviceType { get; set; } = Rendering.GraphicsDeviceType.Vulkan;
        public static NPOTSupport npotSupport { get; set; } = NPOTSupport.Full;
        public static int graphicsDeviceID { get; set; }
        public static string graphicsDeviceName { get; set; } = "StandIn GPU";
        public static string graphicsDeviceVendor { get; set; } = "StandIn";
        public static int graphicsDeviceVendorID { get; set; }
        public static string graphicsDeviceVersion { get; set; } = "Vulkan 1.1";
        public static int graphicsMemorySize { get; set; } = 1024;
        public static bool graphicsMultiThreaded { get; set; } = true;
        public static int graphicsShaderLevel { get; set; } = 50;
        public static int maxTextureSize { get; set; } = 8192;
        public static int processorCount { get; set; } = Environment.ProcessorCount;
        public static int processorFrequency { get; set; } = 2000;
        public static string processorType { get; set; } = "ARM64";
        public static int systemMemorySize { get; set; } = 4096;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class Time
    {
        public static float realtimeSinceStartup => StandIn.EngineHost.Clock;
        public static float deltaTime => StandIn.EngineHost.FrameStep;
        public static float timeScale { get; set; } = 1f;
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    public static class Debug
    {
        private sealed class ConsoleLogger : ILogger
        {
            public bool logEnabled { get; set; } = true;
        }

        public static ILogger unityLogger { get; } = new ConsoleLogger();

        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);

        private static void Write(LogType type, object message)
        {
            if (!unityLogger.logEnabled) return;
            var text = type == LogType.Log ? "" : "[" + type + "] ";
            Console.Out.WriteLine(text + message);
        }
    }

    /// <summary>Saved key/value data in a JSON file under persistentDataPath; thread-safe.</summary>
    public static class PlayerPrefs
    {
        private static readonly object gate = new object();
        private static Dictionary<string, object> values;
        private static string loadedFrom;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        private static Dictionary<string, object> Values
        {
            get
            {
                var path = FilePath;
                if (values == null || loadedFrom != path)
                {
                    values = File.Exists(path)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path)) ?? new Dictionary<string, object>()
                        : new Dictionary<string, object>();
                    loadedFrom = path;
                }
                return values;
            }
        }

        internal static void Reload()
        {
            lock (gate) values = null;
        }

        public static bool HasKey(string key) { lock (gate) return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (gate) Values.Remove(key); }
        public static void DeleteAll() { lock (gate) Values.Clear(); }
        public static void SetString(string key, string value) { lock (gate) Values[key] = value; }
        public static void SetInt(string key, int value) { lock (gate) Values[key] = (long)value; }
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue)
        {
            lock (gate) return Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        }
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue)
        {
            lock (gate) return Values.TryGetValue(key, out var v) && v is long l ? (int)l : defaultValue;
        }
        public static void Save()
        {
            lock (gate)
            {
                var path = FilePath;
                File.WriteAllText(path, JsonConvert.SerializeObject(Values, Formatting.Indented));
            }
        }
    }

    /// <summary>The engine's JSON: public (and [SerializeField]) fields only, key names kept.</summary>
    public static class JsonUtility
    {
        private sealed class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                var members = new List<MemberInfo>();
                foreach (var f in objectType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) members.Add(f);
                return members;
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }
        }

        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new FieldsOnly() };

        public static string ToJson(object obj) => obj == null ? "" : JsonConvert.SerializeObject(obj, settings);
        public static string ToJson(object obj, bool prettyPrint) => obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);
        public static object FromJson(string json, Type type) => JsonConvert.DeserializeObject(json, type, settings);
    }

    public static class Random
    {
        private static readonly System.Random rng = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) { lock (rng) return maxExclusive <= minInclusive ? minInclusive : rng.Next(minInclusive, maxExclusive); }
        public static float Range(float minInclusive, float maxInclusive) { lock (rng) return minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive); }
    }

    public static class Mathf
    {
        public static int Min(int a, int b) => Math.Min(a, b);
    }

    /// <summary>No JVM here: calls return default values.</summary>
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public FieldType GetStatic<FieldType>(string fieldName) => default;
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) => default;
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType { Vulkan = 21 }
}

namespace UnityEngine.iOS
{
    public enum DeviceGeneration { Unknown = 0 }

    public static class Device
    {
        public static DeviceGeneration generation { get; set; } = DeviceGeneration.Unknown;
        public static string advertisingIdentifier { get; set; } = "00000000-0000-0000-0000-000000000000";
    }
}
