using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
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
            int got = 0, scoped = 0, subscribed = 0, once = 0;
            Action<Ping> handler = p => got += p.Value;
            owner.ListenWithPriority(handler);
            owner.ListenScoped<Ping>(p => scoped += p.Value);
            owner.Subscribe<Ping>(p => subscribed += p.Value);
            MessageBus.Instance.SubscribeOnce<Ping>(p => once += p.Value, 0, owner);

            new Ping { Value = 1 }.Raise();
            Assert.Equal(0, got);
            EngineHost.RunFrames(1);
            Assert.Equal(1, got);

            new Ping { Value = 10 }.Register();
            Assert.Equal(11, got);
            Assert.Equal(11, scoped);
            Assert.Equal(11, subscribed);
            Assert.Equal(1, once);

            owner.Unregister();
            new Ping { Value = 100 }.Register();
            new Ping { Value = 100 }.Raise();
            EngineHost.RunFrames(2);
            Assert.Equal(11, got);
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
        public void IntegrityCheckerDigestsText()
        {
            var expected = string.Concat(MD5.HashData(Encoding.Default.GetBytes("abc")).Select(b => b.ToString()));
            Assert.Equal(expected, IntegrityChecker.ComputeMd5Hex("abc"));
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
    }
}
