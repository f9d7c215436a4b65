using System;
using System.IO;
using System.Reflection;
using AdSdk;
using Newtonsoft.Json.Linq;
using Telemetry;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Storage jobs: daily limits, the encrypted key-value store, the typed caches and the daily
    /// launch tracker. The stores are static and load once per process, so a "fresh start" sets
    /// their loaded flag back, as a new process would find it.
    /// </summary>
    public class StorageTests : EngineTest
    {
        private static void FreshStart(Type store, string loadedFlag) =>
            store.GetField(loadedFlag, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);

        private static string Key(string name) => name + Guid.NewGuid().ToString("N");

        public static TheoryData<string> DailyStores => new TheoryData<string> { "AdSdk", "Telemetry" };

        /// <summary>A daily store with the three calls the ad managers make.</summary>
        private sealed class Daily
        {
            public Type Store; public string Flag; public string File;
            public Action<string, int> SetCap; public Func<string, bool> Has; public Func<string, int> Use;
        }

        private static Daily DailyStore(string name) => name == "AdSdk"
            ? new Daily { Store = typeof(DailyLimiter), Flag = "_isLoaded", File = AdSdk.LocalizedStrings.Messages.tLHTJMys(),
                SetCap = DailyLimiter.SetLimit1, Has = DailyLimiter.HasRemaining1, Use = DailyLimiter.Increment3 }
            : new Daily { Store = typeof(DailyQuotaStore), Flag = "initialized", File = "KeyedDailyDisplayData.dat",
                SetCap = DailyQuotaStore.SetCap, Has = DailyQuotaStore.HasRemainingUses, Use = DailyQuotaStore.RecordUse };

        [Theory, MemberData(nameof(DailyStores))]
        public void DailyCapRefusesPastItSurvivesRestartAndResetsNextDay(string name)
        {
            var d = DailyStore(name);
            FreshStart(d.Store, d.Flag);
            string key = Key("rewarded");
            d.SetCap(key, 2);
            Assert.True(d.Has(key));
            Assert.Equal(1, d.Use(key));
            Assert.Equal(2, d.Use(key));
            Assert.False(d.Has(key));

            FreshStart(d.Store, d.Flag);
            Assert.False(d.Has(key));

            // the file as a day later finds it
            string file = Path.Combine(Application.persistentDataPath, d.File);
            var saved = JObject.Parse(File.ReadAllText(file));
            saved[key]["LastReset"] = DateTime.Today.AddDays(-1);
            File.WriteAllText(file, saved.ToString());
            FreshStart(d.Store, d.Flag);
            Assert.True(d.Has(key));
            Assert.Equal(1, d.Use(key));
        }

        [Theory, MemberData(nameof(DailyStores))]
        public void DailyGuardsBadKeysAndCapsUnknownKeysAreUnlimitedAndZeroRefuses(string name)
        {
            var d = DailyStore(name);
            Assert.Throws<ArgumentException>(() => d.SetCap("", 1));
            Assert.Throws<ArgumentException>(() => d.SetCap(null, 1));
            Assert.Throws<ArgumentException>(() => d.Has(""));
            Assert.Throws<ArgumentException>(() => d.Use(null));
            Assert.Throws<ArgumentException>(() => d.SetCap(Key("k"), -2));

            string open = Key("open");
            Assert.Equal(-1, d.Use(open));
            Assert.True(d.Has(open));
            d.SetCap(open, -1);
            Assert.Equal(-1, d.Use(open));
            Assert.True(d.Has(open));

            string closed = Key("closed");
            d.SetCap(closed, 0);
            Assert.False(d.Has(closed));
        }
        /// <summary>As a new process finds the encrypted store: nothing loaded, no save loop.</summary>
        private static void FreshEncryptedStore()
        {
            EncryptedDataStore.StopAutoSave();
            var t = typeof(EncryptedDataStore);
            t.GetField("data", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new System.Collections.Generic.Dictionary<string, object>());
            t.GetField("isDirty", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            FreshStart(t, "isInitialized");
        }

        private static string EncryptedFile => Path.Combine(Application.persistentDataPath, AdSdk.LocalizedStrings.Messages.JOcH_4L5());

        [Fact]
        public void EncryptedStoreReadsEachKindBackAfterRestartAndKeepsNoPlainText()
        {
            FreshEncryptedStore();
            EncryptedDataStore.SetStringValue("name", "plain-words");
            EncryptedDataStore.SetIntOption("count", 7);
            EncryptedDataStore.SetFloatValue("ratio", 0.5f);
            EncryptedDataStore.SetBoolValue("flag", true);
            EncryptedDataStore.SetStringValue("gone", "x");
            EncryptedDataStore.RemoveEntry("gone");
            Assert.False(EncryptedDataStore.ContainsEntry("gone"));
            EncryptedDataStore.StartRefreshAsync().Wait();

            string onDisk = System.Text.Encoding.UTF8.GetString(File.ReadAllBytes(EncryptedFile));
            Assert.DoesNotContain("plain-words", onDisk);
            Assert.DoesNotContain("count", onDisk);

            FreshEncryptedStore();
            Assert.True(EncryptedDataStore.ContainsEntry("name"));
            Assert.Equal("plain-words", EncryptedDataStore.GetString("name"));
            Assert.Equal(7, EncryptedDataStore.GetIntValue("count"));
            Assert.Equal(0.5f, EncryptedDataStore.GetFloatValue("ratio"));
            Assert.True(EncryptedDataStore.GetBoolValue("flag"));
            Assert.False(EncryptedDataStore.ContainsEntry("gone"));
            Assert.Equal(3, EncryptedDataStore.GetIntValue("missing", 3));
        }

        [Fact]
        public void EncryptedStoreStartsEmptyFromAnUnreadableFileAndTheNextSaveReplacesIt()
        {
            File.WriteAllText(EncryptedFile, "not encrypted at all");
            FreshEncryptedStore();
            Assert.False(EncryptedDataStore.ContainsEntry("name"));
            EncryptedDataStore.SetIntOption("count", 1);
            EncryptedDataStore.StartRefreshAsync().Wait();
            Assert.False(File.Exists(EncryptedFile + AdSdk.LocalizedStrings.Messages.bz542ixx()));

            FreshEncryptedStore();
            Assert.Equal(1, EncryptedDataStore.GetIntValue("count"));
        }

        [Fact]
        public void DailyLaunchIsCountedOnceADayAndATamperedCountComesBackFromTheBackup()
        {
            FreshEncryptedStore();
            var days = new System.Collections.Generic.List<int>();
            DailyLaunchTracker.RecordDailyLaunch(days.Add);
            DailyLaunchTracker.RecordDailyLaunch(days.Add);
            FreshEncryptedStore();
            DailyLaunchTracker.RecordDailyLaunch(days.Add);
            Assert.Equal(new[] { 1 }, days);

            // the stored first date as tomorrow finds it
            string dateKey = AdSdk.LocalizedStrings.Messages.UhYnQrMJ();
            string yesterday = DateTime.Today.AddDays(-1).ToString(AdSdk.LocalizedStrings.Messages.theyBZGI());
            EncryptedDataStore.SetStringValue(dateKey, yesterday);
            DailyLaunchTracker.RecordDailyLaunch(days.Add);
            Assert.Equal(new[] { 1, 2 }, days);

            EncryptedDataStore.SetStringValue(dateKey, yesterday);
            EncryptedDataStore.SetIntOption(AdSdk.LocalizedStrings.Messages.nqHxCq6O(), 0);
            DailyLaunchTracker.RecordDailyLaunch(days.Add);
            Assert.Equal(new[] { 1, 2, 3 }, days);
        }
    }
}
