using System;
using System.IO;
using System.Linq;
using AdSdk;
using Telemetry;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Download job of both copies (AdSdk HttpFileDownloader, Telemetry HttpDownloader): real HTTP
    /// against the backend stand-in, fresh and resumed with a byte range.
    /// </summary>
    public class DownloadTests : EngineTest
    {
        /// <summary>One downloader with its callbacks recorded; the pause flag is the one its loop checks.</summary>
        private sealed class Download
        {
            public volatile bool Started, Done, PauseAfterFirstChunk, PauseAsked;
            public volatile string Error;
            public float Progress;
            public Action<bool> SetPaused;
            public Action<string, string, bool> Run;

            public void OnProgress(float p)
            {
                Progress = p;
                if (PauseAfterFirstChunk && p > 0f && p < 1f && !PauseAsked)
                {
                    SetPaused(true);
                    PauseAsked = true;
                }
            }
        }

        public static TheoryData<string> Sides => new TheoryData<string> { "AdSdk", "Telemetry" };

        private static Download Make(string side)
        {
            var d = new Download();
            if (side == "AdSdk")
            {
                var h = new HttpFileDownloader();
                d.SetPaused = v => h.IsMuted = v;
                d.Run = (url, path, resume) => h.ConfigureStream(url, path, resume ? SwitchState.On : SwitchState.Off,
                    () => d.Started = true, () => d.Done = true, d.OnProgress, e => d.Error = e);
            }
            else
            {
                var t = new HttpDownloader();
                d.SetPaused = v => t.IsActive = v;
                d.Run = (url, path, resume) => t.Initialize(url, path, resume ? LoadMode.Resume : LoadMode.Start,
                    () => d.Started = true, () => d.Done = true, d.OnProgress, e => d.Error = e);
            }
            return d;
        }

        private byte[] ServeMedia(string name, int size)
        {
            var bytes = new byte[size];
            new System.Random(size).NextBytes(bytes);
            _ = Backend;
            File.WriteAllBytes(Path.Combine(BackendDir, name), bytes);
            return bytes;
        }

        private static string Target(string name) => Path.Combine(Application.persistentDataPath, name);

        private static bool Closed(string path)
        {
            try { using (File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) return true; }
            catch (IOException) { return false; }
        }

        [Theory, MemberData(nameof(Sides))]
        public void ServedFileDownloadsWithStartProgressAndCompletion(string side)
        {
            var bytes = ServeMedia("clip.bin", 20000);
            var d = Make(side);
            d.Run(Backend.BaseUrl + "clip.bin", Target("clip.bin"), false);
            Assert.True(RunUntil(() => d.Done || d.Error != null));
            Assert.Null(d.Error);
            Assert.True(d.Started);
            Assert.Equal(1f, d.Progress);
            Assert.Equal(bytes, File.ReadAllBytes(Target("clip.bin")));
        }

        [Theory, MemberData(nameof(Sides))]
        public void InterruptedDownloadResumesFromWhatIsOnDiskWithAByteRange(string side)
        {
            var bytes = ServeMedia("big.bin", 200000);
            string path = Target("big.bin");
            var d = Make(side);
            d.PauseAfterFirstChunk = true;
            d.Run(Backend.BaseUrl + "big.bin", path, false);
            Assert.True(RunUntil(() => d.PauseAsked && Closed(path)));
            Assert.False(d.Done);
            long partial = new FileInfo(path).Length;
            Assert.InRange(partial, 1, bytes.Length - 1);

            d.PauseAfterFirstChunk = false;
            d.SetPaused(false);
            d.Run(Backend.BaseUrl + "big.bin", path, true);
            Assert.True(RunUntil(() => d.Done || d.Error != null));
            Assert.Null(d.Error);
            Assert.Equal(bytes, File.ReadAllBytes(path));
            Assert.Equal("bytes=" + partial + "-", Backend.To("big.bin").Last().Headers["Range"]);
        }

        [Theory, MemberData(nameof(Sides))]
        public void GetThroughTheDownloaderAnswersBodyAndStatusAndAMissingPathFails(string side)
        {
            Serve("info.txt", "hello");
            var got = new System.Collections.Generic.List<(bool, string, long)>();
            foreach (var name in new[] { "info.txt", "none.txt" })
            {
                if (side == "AdSdk") new HttpFileDownloader().Open(Backend.BaseUrl + name, (ok, text, code) => got.Add((ok, text, code)));
                else new HttpDownloader().Title(Backend.BaseUrl + name, (ok, text, code) => got.Add((ok, text, code)));
            }
            Assert.Equal(new[] { (true, "hello", 200L), (false, "", 0L) }, got);
        }

        [Theory, MemberData(nameof(Sides))]
        public void MissingFileReportsFailureAndNoCompletion(string side)
        {
            _ = Backend;
            var d = Make(side);
            d.Run(Backend.BaseUrl + "none.bin", Target("none.bin"), false);
            Assert.True(RunUntil(() => d.Error != null));
            Assert.False(d.Done);
        }
    }
}
