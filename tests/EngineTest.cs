using System;
using System.IO;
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
