using System.Globalization;
using StandIn;
using UnityEngine;
using Xunit;
using Keys = Localization.EventKeys;
using TMobileData = Telemetry.MobileData;

namespace Tests
{
    public class DeviceTests : EngineTest
    {
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        public override void Dispose()
        {
            Application.platform = RuntimePlatform.LinuxPlayer;
            SystemInfo.deviceModel = "StandIn Phone";
            Screen.width = 1080;
            Screen.height = 1920;
            CultureInfo.CurrentCulture = culture;
            culture.ClearCachedData();
            base.Dispose();
        }

        [Fact]
        public void StableDeviceIdIsCreatedOnBootAndKeptAcrossARestart()
        {
            Application.platform = RuntimePlatform.Android;
            EngineHost.Boot();
            string id = PlayerPrefs.GetString(Keys.A4ehG7Eg(), null);
            Assert.False(string.IsNullOrEmpty(id));

            EngineHost.Quit();
            EngineHost.Reset();
            Assert.Equal(id, PlayerPrefs.GetString(Keys.A4ehG7Eg(), null));
            EngineHost.Boot();
            Assert.Equal(id, TMobileData.ResolveStableId());
            Assert.Equal(id, AdSdk.MobileData.GetDeviceKey());
        }

        [Fact]
        public void StableIdKeepsAStoredIdAndTouchesNothingOffMobile()
        {
            Application.platform = RuntimePlatform.IPhonePlayer;
            PlayerPrefs.SetString(Keys.A4ehG7Eg(), "dev-42");
            EngineHost.Boot();
            Assert.Equal("dev-42", TMobileData.ResolveStableId());

            PlayerPrefs.DeleteAll();
            Application.platform = RuntimePlatform.LinuxPlayer;
            EngineHost.Boot();
            Assert.False(PlayerPrefs.HasKey(Keys.A4ehG7Eg()));
            Assert.Equal(Keys.csC84bLb(), TMobileData.ResolveStableId());
        }

        [Fact]
        public void DeviceAndCountryValuesComeFromTheSettingsAndTheIpLookup()
        {
            SystemInfo.deviceModel = "Pixel 9";
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            CultureInfo.CurrentCulture.ClearCachedData();
            Serve(Telemetry.AdText.uerOvAPg(), "{\"" + Telemetry.AdText.QvcRBZq3() + "\":\"198.51.100.23\"}");

            Assert.Equal("BR", Telemetry.Utility.CurrentName);
            Assert.Equal("BR", AdSdk.DeviceInfo.DefaultValue);
            Assert.Equal("Pixel 9", AdSdk.DeviceInfo.SentinelValue);

            string local = Telemetry.DeviceIdentityProvider.ResolveStoredHostAddress03();
            Assert.NotEqual("198.51.100.23", local);
            Assert.True(RunUntil(() => PlayerPrefs.HasKey(Telemetry.AdText.XcjO9d4H())));
            Assert.Equal("198.51.100.23", Telemetry.DeviceIdentityProvider.ResolveStoredHostAddress03());
        }

        [Fact]
        public void FailedIpLookupStoresNothingAndKeepsTheLocalAddress()
        {
            _ = Backend;
            string local = Telemetry.DeviceIdentityProvider.ResolveStoredHostAddress03();
            Assert.True(RunUntil(() => Backend.To(Telemetry.AdText.uerOvAPg()).Count > 0));
            EngineHost.RunFrames(5);
            Assert.False(PlayerPrefs.HasKey(Telemetry.AdText.XcjO9d4H()));
            Assert.Equal(local, Telemetry.DeviceIdentityProvider.ResolveStoredHostAddress03());
        }

        [Fact]
        public void EpochTimestampsCountFromNineteenSeventy()
        {
            long now = long.Parse(TMobileData.UnixEpochMillis());
            var stamps = new System.Func<string>[]
            {
                TMobileData.EpochMillisFromYearNeg40, TMobileData.EpochMillisFromYearNeg15, TMobileData.EpochMillisFromYearNeg51,
                TMobileData.EpochMillisFromYearNeg51B, TMobileData.EpochMillisFromYearNeg56, TMobileData.EpochMillisFromYearNeg96,
                TMobileData.EpochMillisFromYearNeg92, TMobileData.EpochMillisFromYearNeg18, TMobileData.EpochMillisFromYearNeg47,
                TMobileData.EpochMillisFromYearNeg37, TMobileData.EpochMillisFromYearNeg73, TMobileData.EpochMillisFromYearNeg42
            };
            foreach (var stamp in stamps)
                Assert.InRange(long.Parse(stamp()) - now, 0, 60000);
        }

        [Fact]
        public void OnlyANearlySquareHighResolutionScreenIsTierTwo()
        {
            Screen.width = 1536;
            Screen.height = 2048;
            Assert.Equal(2, TMobileData.ScreenTierA());
            Screen.width = 1080;
            Screen.height = 2400;
            Assert.Equal(1, TMobileData.ScreenTierA());
        }
    }
}
