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

            EncryptedDataStore.RemoveEntry("name");
            EncryptedDataStore.StartRefreshAsync().Wait();
            FreshEncryptedStore();
            Assert.False(EncryptedDataStore.ContainsEntry("name"));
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
        public class Score
        {
            public string Name;
            public int Points;
        }

        /// <summary>One of the two typed file caches, through the calls its owners make.</summary>
        private sealed class Cache
        {
            public Action<string, Score, Action<bool>> Save;
            public Action<string, Action<Score>> Load;
            public Func<string, Score> Get;
            public Func<string, string> FileOf;
            public readonly System.Collections.Generic.List<string> Expired = new System.Collections.Generic.List<string>();
        }

        public static TheoryData<string> CacheSides => new TheoryData<string> { "AdSdk", "Telemetry" };

        private static Cache MakeCache(string side, string password = "secret", TimeSpan? lifetime = null)
        {
            var c = new Cache();
            if (side == "AdSdk")
            {
                var fc = new FileCache<Score>(password, lifetime);
                c.Save = fc.SaveEntryAsync;
                c.Load = fc.LoadEntryAsync;
                c.Get = k => fc.TryLoadEntry(k, out var v) ? v : null;
                c.FileOf = k => Path.Combine(fc.GetDirectory(), k + AdSdk.LocalizedStrings.Messages.cmm());
                fc.OnExpired += c.Expired.Add;
            }
            else
            {
                var sd = new SecureDataStore<Score>(password, lifetime);
                c.Save = sd.SaveEntryAsync;
                c.Load = sd.LoadEntryAsync;
                c.Get = k => sd.TryLoadEntry(k, out var v) ? v : null;
                c.FileOf = k => Path.Combine(sd.GetStorageLocation(), k + Localization.EventKeys.grmk6YYK());
                sd.OnExpired += c.Expired.Add;
            }
            return c;
        }

        private static void SaveAndWait(Cache cache, string key, Score value)
        {
            bool? saved = null;
            cache.Save(key, value, ok => saved = ok);
            Assert.True(RunUntil(() => saved.HasValue));
            Assert.True(saved.Value);
        }

        [Theory, MemberData(nameof(CacheSides))]
        public void CacheEntryStoredIsReadBackByAFreshCacheWithTheSamePasswordOnly(string side)
        {
            string key = Key("score");
            SaveAndWait(MakeCache(side), key, new Score { Name = "ann", Points = 12 });

            Score loaded = null;
            MakeCache(side).Load(key, s => loaded = s);
            Assert.True(RunUntil(() => loaded != null));
            Assert.Equal("ann", loaded.Name);
            Assert.Equal(12, loaded.Points);
            Assert.Null(MakeCache(side, "other").Get(key));
        }

        [Theory, MemberData(nameof(CacheSides))]
        public void CacheEntryPastItsLifetimeExpiresOnLoad(string side)
        {
            string key = Key("old");
            SaveAndWait(MakeCache(side), key, new Score { Name = "bob" });
            // the background cleanup judges by the file's write time; ahead of now it leaves the
            // entry to the load, which judges by the time stored inside
            File.SetLastWriteTime(MakeCache(side).FileOf(key), DateTime.Now.AddDays(1));

            var shortLived = MakeCache(side, lifetime: TimeSpan.Zero);
            Assert.Null(shortLived.Get(key));
            Assert.Equal(new[] { key }, shortLived.Expired);
            Assert.False(File.Exists(shortLived.FileOf(key)));
        }

        [Theory, MemberData(nameof(CacheSides))]
        public void CacheCleanupAtStartDropsEntriesWhoseFileOutlivedTheLifetime(string side)
        {
            string key = Key("stale");
            var cache = MakeCache(side);
            SaveAndWait(cache, key, new Score { Name = "cy" });
            string file = cache.FileOf(key);
            File.SetLastWriteTime(file, DateTime.Now.AddDays(-2));

            MakeCache(side);
            Assert.True(RunUntil(() => !File.Exists(file)));
            Assert.Null(cache.Get(key));
        }

        [Fact]
        public void ListCachesAddRemoveAndClearPerKey()
        {
            string key = Key("list");
            var a = new ListCache<string>("secret");
            a.Add(key, "x");
            a.Add(key, "y");
            a.Add(key, "x");
            Assert.True(a.Remove(key, "x"));
            Assert.False(a.Remove(key, "z"));
            Assert.Equal(2, new ListCache<string>("secret").GetCount(key));
            Assert.True(a.Contains(key, "y"));
            a.Clear(key);
            Assert.Equal(0, a.GetCount(key));

            var t = new KeyedListStore<string>("secret");
            t.AddItem(key, "x");
            t.AddItem(key, "y");
            t.AddItem(key, "x");
            Assert.True(t.RemoveItem(key, "x"));
            Assert.False(t.RemoveItem(key, "z"));
            Assert.Equal(2, new KeyedListStore<string>("secret").CountItems(key));
            Assert.True(t.ContainsItem(key, "y"));
            t.UnionWith(key, new[] { "a", "y" });
            t.SortBy(key, s => s);
            Assert.Equal(new[] { "a", "x", "y" }, t.FindAllItems(key, _ => true));
            t.ClearKey(key);
            Assert.Equal(0, t.CountItems(key));
        }
    }
}
