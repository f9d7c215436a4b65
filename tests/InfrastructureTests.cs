using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using AdSdk;
using StandIn;
using Telemetry;
using Xunit;

namespace Tests
{
    public class InfrastructureTests : EngineTest
    {
        private sealed class Ping : EventTarget
        {
            public int Value;
        }

        [Fact]
        public void MessageBusDeliversDeferredOnNextFrameNowAtOnceAndNothingAfterUnsubscribe()
        {
            var owner = new object();
            int got = 0;
            Action<Ping> handler = p => got += p.Value;
            owner.ListenWithPriority(handler);

            new Ping { Value = 1 }.Raise();
            Assert.Equal(0, got);
            EngineHost.RunFrames(1);
            Assert.Equal(1, got);

            new Ping { Value = 10 }.Register();
            Assert.Equal(11, got);

            owner.Unregister();
            new Ping { Value = 100 }.Register();
            new Ping { Value = 100 }.Raise();
            EngineHost.RunFrames(2);
            Assert.Equal(11, got);
        }

        [Fact]
        public void AdSdkDispatcherSharesTheBus()
        {
            var owner = new object();
            int got = 0;
            owner.Subscribe<Ping>(p => got += p.Value);
            new Ping { Value = 3 }.Send();
            Assert.Equal(3, got);
            owner.Dispatch();
            new Ping { Value = 3 }.Send();
            Assert.Equal(3, got);
        }

        private static IEnumerator Count(int[] counter)
        {
            while (true)
            {
                counter[0]++;
                yield return null;
            }
        }

        [Fact]
        public void CoroutineManagerRunsRoutineAcrossFramesAndStopsIt()
        {
            var counter = new int[1];
            var routine = Count(counter);
            CoroutineManager.Instance.StartRoutine(routine);
            Assert.Equal(1, counter[0]);
            EngineHost.RunFrames(3);
            Assert.Equal(4, counter[0]);
            CoroutineManager.Instance.StopRoutine(routine);
            EngineHost.RunFrames(3);
            Assert.Equal(4, counter[0]);
        }

        [Fact]
        public void DebugLoggerPrintsOnlyWhenLoggingIsOn()
        {
            var console = Console.Out;
            var captured = new StringWriter();
            Console.SetOut(captured);
            try
            {
                SDKConfig.IsPrintLog = false;
                DebugLogger.LogText("silent-line");
                SDKConfig.IsPrintLog = true;
                DebugLogger.LogText("spoken-line");
            }
            finally
            {
                Console.SetOut(console);
                SDKConfig.IsPrintLog = true;
            }
            var text = captured.ToString();
            Assert.DoesNotContain("silent-line", text);
            Assert.Contains("spoken-line", text);
        }

        [Fact]
        public void IntegrityCheckerDigestsTextAndFilesAndRejectsAChangedFile()
        {
            var expected = string.Concat(MD5.HashData(Encoding.Default.GetBytes("abc")).Select(b => b.ToString()));
            Assert.Equal(expected, IntegrityChecker.ComputeMd5Hex("abc"));

            var path = Path.Combine(DataDir, "stamped.bin");
            File.WriteAllText(path, "payload");
            Assert.True(IntegrityChecker.StampFile01(path));
            Assert.True(new FileInfo(path).Length > "payload".Length);
            File.AppendAllText(path, "tampered");
            Assert.False(IntegrityChecker.VerifyFile01(path));
        }

        [Fact]
        public void AesGcmRoundTripsAndRejectsTamperedText()
        {
            var key = Enumerable.Range(0, 32).Select(i => (byte)i).ToArray();
            var sealedText = Telemetry.AesGcmCipher.Encrypt(key, Encoding.UTF8.GetBytes("secret"));
            Assert.Equal("secret", Encoding.UTF8.GetString(Telemetry.AesGcmCipher.DecryptMessage(key, sealedText)));

            var bytes = Convert.FromBase64String(sealedText);
            bytes[bytes.Length - 1] ^= 1;
            Assert.Null(Telemetry.AesGcmCipher.DecryptMessage(key, Convert.ToBase64String(bytes)));

            var other = AdSdk.AesGcmCipher.SealBytesToBase64(key, Encoding.UTF8.GetBytes("secret"));
            Assert.Equal("secret", Encoding.UTF8.GetString(AdSdk.AesGcmCipher.UnsealFrame(key, other)));
        }

        [Fact]
        public void ChannelSettingsAndEntryReaderReadXml()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<root><SettingsNodePath TitleKey=\"Main\" LabelKey=\"Ads\">channel-a</SettingsNodePath>" +
                        "<TitleNodePath>Entries</TitleNodePath><ItemNodesPath>one</ItemNodesPath><ItemNodesPath>two</ItemNodesPath></root>");
            var settings = new ChannelSettings(doc.DocumentElement);
            Assert.Equal("channel-a", settings.Name);
            Assert.Equal("Main", settings.Title);
            Assert.Equal("Ads", settings.Label);
            Assert.Equal("null-LocationKey-null", settings.Location);

            var reader = new XmlEntryReader(doc.DocumentElement);
            Assert.Equal("Entries", reader.Title);
            Assert.Equal(new[] { "one", "two" }, reader.Items);
        }
    }
}
