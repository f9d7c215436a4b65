using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AdSdk;
using Backend;
using StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Base of the tests: each test gets its own SDK_DATA_DIR and a fresh engine stand-in; the
    /// backend stand-in starts on demand on a free loopback port.
    /// </summary>
    public abstract class EngineTest : IDisposable
    {
        protected readonly string DataDir;
        protected readonly string BackendDir;
        private BackendServer backend;

        protected EngineTest()
        {
            DataDir = Path.Combine(Path.GetTempPath(), "sdk-tests", Guid.NewGuid().ToString("N"));
            BackendDir = Path.Combine(DataDir, "backend");
            Directory.CreateDirectory(BackendDir);
            Environment.SetEnvironmentVariable("SDK_DATA_DIR", Path.Combine(DataDir, "app"));
            EngineHost.Reset();
        }

        /// <summary>The backend stand-in, serving BackendDir; SDK_BACKEND_URL points at it.</summary>
        protected BackendServer Backend
        {
            get
            {
                if (backend == null)
                {
                    backend = new BackendServer(BackendDir);
                    Environment.SetEnvironmentVariable("SDK_BACKEND_URL", backend.BaseUrl);
                }
                return backend;
            }
        }

        /// <summary>Writes the backend's answer for a path.</summary>
        protected void Serve(string path, string body)
        {
            _ = Backend;
            var file = Path.Combine(BackendDir, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, body);
        }

        protected const BindingFlags Statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// The SDK's static classes start and load once per process; these set them back as a new
        /// process finds them. FreshStart clears the named flags.
        /// </summary>
        protected static void FreshStart(Type type, params string[] flags)
        {
            foreach (string flag in flags)
            {
                type.GetField(flag, Statics).SetValue(null, false);
            }
        }

        /// <summary>Clears every flag, counter and handler of a static class, then sets the named fields.</summary>
        protected static void FreshStatics(Type type, params (string Name, object Value)[] values)
        {
            foreach (FieldInfo field in type.GetFields(Statics))
            {
                if (!field.IsInitOnly && !field.IsLiteral && (field.FieldType.IsPrimitive || typeof(Delegate).IsAssignableFrom(field.FieldType)))
                {
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                }
            }
            foreach (var value in values)
            {
                type.GetField(value.Name, Statics).SetValue(null, value.Value);
            }
        }

        /// <summary>The encrypted store as a new process finds it, in this test's data folder.</summary>
        protected static void FreshEncryptedStore()
        {
            EncryptedDataStore.StopAutoSave();
            typeof(EncryptedDataStore).GetField("data", Statics).SetValue(null, new Dictionary<string, object>());
            FreshStart(typeof(EncryptedDataStore), "isDirty", "isInitialized");
        }

        protected static bool RunUntil(Func<bool> condition, int maxFrames = 2000) => EngineHost.RunUntil(condition, maxFrames);

        public virtual void Dispose()
        {
            EngineHost.Reset();
            backend?.Dispose();
            Environment.SetEnvironmentVariable("SDK_BACKEND_URL", null);
            try { Directory.Delete(DataDir, true); } catch (Exception) { }
        }
    }
}
