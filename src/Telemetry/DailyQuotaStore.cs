/*
 * Keeps per-key daily usage counters with an optional cap, stored as JSON in a file under Unity's
 * persistent data path. The first call into any public method loads that file into the shared
 * entries dictionary, and every later dictionary access runs under syncRoot. A limit of -1 means
 * unlimited and is also the default for a new entry: checks pass, increments return -1 and the day
 * rollover is skipped. For capped entries, ResetIfNewDay zeroes the count the first time a key is
 * touched on a new calendar day, and Save rewrites the whole file after resets, limit changes,
 * increments and removals. The Try… methods chain an optional SetCap, the HasRemainingUses check
 * and RecordUse.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Telemetry
{
    public static class DailyQuotaStore
    {
        /// <summary>
        /// File name joined to UnityEngine.Application.persistentDataPath by both Save and Load, so
        /// changing it makes Load look at a different path and start with no stored counters.
        /// </summary>
        private const string DataFileName = "KeyedDailyDisplayData.dat";
        /// <summary>
        /// Map from caller key to its mutable QuotaEntry. Methods change entries in place, so a
        /// change is seen by every later lookup. Load may replace the whole dictionary, and every
        /// access happens while syncRoot is held.
        /// </summary>
        private static Dictionary<string, QuotaEntry> entries = new Dictionary<string, QuotaEntry>();
        /// <summary>
        /// One lock guards entries, the first Load and every Save, so file writes never overlap
        /// each other or a dictionary change.
        /// </summary>
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Set to true only after Load returns. Public methods read it without the lock as a cheap
        /// test before calling EnsureInitialized.
        /// </summary>
        private static bool initialized = false;

        // 确保计数器系统已初始化
        private static void EnsureInitialized()
        {
            // Fast path: once loading has finished, later calls return here without taking the
            // lock.
            if (initialized)
            {
                return;
            }

            // Load runs under syncRoot, so callers that reach EnsureInitialized meanwhile wait
            // here. Any method that takes the lock later sees the loaded dictionary.
            lock (syncRoot)
            {
                Load();
                initialized = true;
            }
        }

        // 检查并重置过期的日期计数器
        private static void ResetIfNewDay(QuotaEntry entry)
        {
            // 如果阈值为无限大，就不重置
            if (entry.Limit == -1)
            {
                return;
            }

            // Unlimited entries have already returned above and keep their old date. For capped
            // ones, any difference from today's local date counts as a new day, whether the stored
            // date is earlier or later. For example, LastReset yesterday with Used 3 becomes Used
            // 0 with LastReset today.
            System.DateTime today = System.DateTime.Today;

            // 如果当前日期与记录的日期不一致，重置计数器
            if (entry.LastReset != today)
            {
                // The reset is saved here, so a zeroed count persists even when the caller only
                // reads, as the check and remaining-count methods do.
                entry.Used = 0;
                entry.LastReset = today;
                Save();
            }
        }

        // 将计数器数据保存到文件
        private static void Save()
        {
            // The path is rebuilt on every save from Unity's persistent data folder and
            // DataFileName.
            string path = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, DataFileName);

            try
            {
                // FileMode.Create truncates an existing file, so each save writes the full
                // dictionary from scratch rather than appending.
                using (System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Create))
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(stream))
                {
                    // Newtonsoft writes every entry's public fields, Used, Limit and LastReset, as
                    // one JSON object keyed by the entry keys.
                    writer.Write(JsonConvert.SerializeObject(entries));
                }
            }
            catch (System.Exception e)
            {
                // A failed write is only reported. The in-memory change that led to the save
                // stays, so memory and file differ until a later save succeeds.
                DebugLogger.ReportErrorNote("保存计数器数据失败: " + e.Message);
            }
        }

        // 从文件加载计数器数据
        private static void Load()
        {
            // Same path as Save, built from the persistent data folder and DataFileName.
            string path = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, DataFileName);

            // When no file exists yet, entries keeps its current contents, which on first start is
            // the empty dictionary from the field initializer.
            if (System.IO.File.Exists(path))
            {
                try
                {
                    using (System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Open))
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
                    {
                        // A document that deserializes to null, such as the JSON literal null,
                        // yields an empty dictionary. Newtonsoft builds each QuotaEntry through
                        // its parameterless constructor and then sets the fields found in the
                        // file, so a missing Limit stays -1.
                        entries = JsonConvert.DeserializeObject<Dictionary<string, QuotaEntry>>(reader.ReadToEnd())
                            ?? new Dictionary<string, QuotaEntry>();

                        System.DateTime today = System.DateTime.Today;

                        // 如果不是无限大且日期不是今天，重置
                        foreach (QuotaEntry entry in entries.Values)
                        {
                            // Capped entries whose stored date is not today are zeroed here in
                            // memory only. Nothing is written until a later call reaches Save.
                            if (entry.Limit != -1 && entry.LastReset != today)
                            {
                                entry.Used = 0;
                                entry.LastReset = today;
                            }
                        }
                    }
                }
                catch (System.Exception e)
                {
                    // Any open, read or parse error leaves an empty dictionary. The file on disk
                    // is left as it is until the next Save overwrites it.
                    DebugLogger.ReportErrorNote("加载计数器数据失败: " + e.Message);

                    // 初始化为空字典
                    entries = new Dictionary<string, QuotaEntry>();
                }
            }
        }

        /// <summary>
        /// Reports whether the key may be used again today, without counting a use. Unknown and
        /// unlimited keys pass. A capped key is first rolled to today by ResetIfNewDay and then
        /// passes while Used is below Limit.
        /// </summary>
        public static bool CanStillUse(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            // The key is validated after initialization, so the very first call still triggers
            // Load even when its key is then rejected.
            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                // A missing key passes without an entry being created, so nothing is written.
                if (!entries.TryGetValue(key, out entry))
                {
                    return true;
                }

                if (entry.Limit == -1)
                {
                    return true;
                }

                ResetIfNewDay(entry);
                DebugLogger.LogText(string.Format("检查可显示状态: {0}, 阈值:{1}, 当前值:{2}", key, entry.Limit, entry.Used));
                // With Limit 3, Used 2 gives true and Used 3 gives false. Limit 0 always gives
                // false.
                return entry.Used < entry.Limit;
            }
        }

        /// <summary>
        /// True only when the key has an entry whose Limit is -1. An unknown key gives false. There
        /// is no empty-key check and no day rollover, and a null key makes Dictionary.TryGetValue
        /// throw ArgumentNullException.
        /// </summary>
        public static bool IsBlocked(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    return entry.Limit == -1;
                }

                return false;
            }
        }

        /// <summary>
        /// Sets Used to 0 and LastReset to today for an existing key, then saves. Limit is kept,
        /// and entries with Limit -1 are reset too. An unknown key changes nothing and writes
        /// nothing.
        /// </summary>
        public static void ResetUsage(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    entry.Used = 0;
                    entry.LastReset = System.DateTime.Today;
                    Save();
                }
            }
        }

        /// <summary>
        /// Counts one use and returns the new Used value, or -1 for an unlimited entry. The
        /// rollover runs before the increment, so the first use on a new day returns 1. Limit is
        /// not compared here, so Used can rise past the cap.
        /// </summary>
        public static int RecordUse(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    // A brand-new entry starts with Limit -1, so the branch below returns -1 at
                    // once and Used stays 0. The entry reaches the file only when a later Save
                    // runs.
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                if (entry.Limit == -1)
                {
                    return -1;
                }

                ResetIfNewDay(entry);
                // Example: Limit 5, LastReset yesterday and Used 5 roll over to 0, then 1 is saved
                // and returned.
                entry.Used++;
                Save();
                return entry.Used;
            }
        }

        /// <summary>
        /// Gives the same answer as IsBlocked: true for an existing entry with Limit -1, and false
        /// for unknown keys or any capped entry.
        /// </summary>
        public static bool IsDisabled(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    return entry.Limit == -1;
                }

                return false;
            }
        }

        /// <summary>
        /// True only for a stored entry whose Limit is exactly -1. Neither the date nor Used is
        /// looked at, and nothing is written.
        /// </summary>
        public static bool IsLocked(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    return entry.Limit == -1;
                }

                return false;
            }
        }

        // 可用剩余值显示，返回剩余值，-1表示阈值无效
        public static int GetRemaining(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                // An unknown key also returns -1, so callers cannot tell a key that was never
                // configured from an unlimited one.
                if (!entries.TryGetValue(key, out entry))
                {
                    return -1;
                }

                if (entry.Limit == -1)
                {
                    return -1;
                }

                ResetIfNewDay(entry);
                // The result is clamped at zero. Limit 5 with Used 7, which can happen after the
                // limit is lowered, returns 0, while Limit 5 with Used 2 returns 3.
                return System.Math.Max(0, entry.Limit - entry.Used);
            }
        }

        /// <summary>
        /// Resets an existing key's count to 0, stamps today's date and saves. Because LastReset
        /// becomes today, the automatic rollover will not fire again for this key until tomorrow.
        /// </summary>
        public static void ClearUsage(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    entry.Used = 0;
                    entry.LastReset = System.DateTime.Today;
                    Save();
                }
            }
        }

        /// <summary>
        /// Read-only test that returns true when a stored entry has Limit -1 and false otherwise,
        /// including for keys never seen.
        /// </summary>
        public static bool IsSuspended(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    return entry.Limit == -1;
                }

                return false;
            }
        }

        /// <summary>
        /// Availability check. Unknown or unlimited keys give true. Otherwise ResetIfNewDay runs,
        /// possibly saving a reset, and the result is Used &lt; Limit. Each capped check logs the
        /// key, limit and count.
        /// </summary>
        public static bool IsWithinAllowance(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return true;
                }

                if (entry.Limit == -1)
                {
                    return true;
                }

                ResetIfNewDay(entry);
                DebugLogger.LogText(string.Format("检查可显示状态: {0}, 阈值:{1}, 当前值:{2}", key, entry.Limit, entry.Used));
                return entry.Used < entry.Limit;
            }
        }

        /// <summary>
        /// Today's remaining uses: -1 for unknown or unlimited keys, otherwise Limit minus Used
        /// after the rollover, never below 0. Limit 4 with Used 1 returns 3.
        /// </summary>
        public static int ReadRemaining(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return -1;
                }

                if (entry.Limit == -1)
                {
                    return -1;
                }

                ResetIfNewDay(entry);
                return System.Math.Max(0, entry.Limit - entry.Used);
            }
        }

        /// <summary>
        /// Increments and saves with the same steps as RecordUse. A fresh key gets an unlimited
        /// entry, so its first call returns -1 rather than 1.
        /// </summary>
        public static int CountUse(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                if (entry.Limit == -1)
                {
                    return -1;
                }

                ResetIfNewDay(entry);
                entry.Used++;
                Save();
                return entry.Used;
            }
        }

        /// <summary>
        /// Increment path matching RecordUse. Because no cap check is made, Limit 2 with Used 2
        /// today still returns 3.
        /// </summary>
        public static int TallyUse(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                if (entry.Limit == -1)
                {
                    return -1;
                }

                ResetIfNewDay(entry);
                entry.Used++;
                Save();
                return entry.Used;
            }
        }

        /// <summary>
        /// Returns true for unknown or unlimited keys, and otherwise whether Used is still below
        /// Limit after any day rollover. The count is never increased.
        /// </summary>
        public static bool HasUsesLeft(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return true;
                }

                if (entry.Limit == -1)
                {
                    return true;
                }

                ResetIfNewDay(entry);
                DebugLogger.LogText(string.Format("检查可显示状态: {0}, 阈值:{1}, 当前值:{2}", key, entry.Limit, entry.Used));
                return entry.Used < entry.Limit;
            }
        }

        /// <summary>
        /// Checks only for the unlimited marker: true when the entry exists with Limit -1, false
        /// when it is missing or capped.
        /// </summary>
        public static bool IsRevoked(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    return entry.Limit == -1;
                }

                return false;
            }
        }

        /// <summary>
        /// Deletes the key's entry and saves only when something was removed. Afterwards the key
        /// acts as never seen: checks pass and remaining-count methods return -1.
        /// </summary>
        public static void RemoveEntry(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                if (entries.Remove(key))
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// Check-then-count helper that returns whether a use was allowed and recorded. The
        /// int.MinValue default means the stored limit is kept. Any other value first goes through
        /// SetCap, which throws for values below -1.
        /// </summary>
        public static bool TryUse(string key, int limit = int.MinValue)
        {
            if (limit != int.MinValue)
            {
                // SetCap stores the limit and saves on every call but leaves Used alone, so
                // passing the same limit each time keeps today's count.
                SetCap(key, limit);
            }

            // Example with limit 2 on a fresh key: the first and second calls see Used 0 and 1 and
            // return true. The third sees 2 < 2 fail and returns false without counting.
            if (!HasRemainingUses(key))
            {
                return false;
            }

            // The value returned by RecordUse is not used. An unlimited key, including a fresh key
            // with no limit given, still yields true while Used stays 0.
            RecordUse(key);
            return true;
        }

        /// <summary>
        /// Non-counting availability test: an unknown key or Limit -1 passes, and a capped key
        /// passes while its possibly just-reset Used is below Limit.
        /// </summary>
        public static bool HasAnyUsesLeft(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return true;
                }

                if (entry.Limit == -1)
                {
                    return true;
                }

                ResetIfNewDay(entry);
                DebugLogger.LogText(string.Format("检查可显示状态: {0}, 阈值:{1}, 当前值:{2}", key, entry.Limit, entry.Used));
                return entry.Used < entry.Limit;
            }
        }

        /// <summary>
        /// Returns whether the stored entry carries Limit -1. A missing key gives false, and a null
        /// key throws from TryGetValue.
        /// </summary>
        public static bool IsForbidden(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    return entry.Limit == -1;
                }

                return false;
            }
        }

        /// <summary>
        /// True when the key is unknown, unlimited, or capped with Used &lt; Limit after the day
        /// check. With Limit 1 and one use today it returns false until tomorrow's rollover.
        /// </summary>
        public static bool IsAllowanceLeft(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return true;
                }

                if (entry.Limit == -1)
                {
                    return true;
                }

                ResetIfNewDay(entry);
                DebugLogger.LogText(string.Format("检查可显示状态: {0}, 阈值:{1}, 当前值:{2}", key, entry.Limit, entry.Used));
                return entry.Used < entry.Limit;
            }
        }

        /// <summary>
        /// Same sequence as TryUse: optional SetCap, then HasRemainingUses, then RecordUse. It
        /// returns false only when a capped key has already reached its limit today.
        /// </summary>
        public static bool TryConsume(string key, int limit = int.MinValue)
        {
            if (limit != int.MinValue)
            {
                SetCap(key, limit);
            }

            if (!HasRemainingUses(key))
            {
                return false;
            }

            RecordUse(key);
            return true;
        }

        /// <summary>
        /// Zeroes Used and sets LastReset to today for a known key, then writes the file. Missing
        /// keys are ignored without a save.
        /// </summary>
        public static void ZeroUsage(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    entry.Used = 0;
                    entry.LastReset = System.DateTime.Today;
                    Save();
                }
            }
        }

        // 设置计数器阈值，-1表示无限制
        public static void SetLimit(string key, int limit)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            // Values below -1 are rejected. 0 is accepted and makes every later check for the key
            // fail.
            if (limit < -1)
            {
                throw new System.ArgumentException("阈值不能为负数（除了-1表示无限制）");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                // A new entry gets LastReset = today from its constructor, so no rollover happens
                // for it until the next day.
                if (!entries.TryGetValue(key, out entry))
                {
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                // Used and LastReset are left as they are. Lowering Limit from 10 to 3 when Used
                // is 5 makes checks fail and remaining counts return 0 until the next day's reset.
                entry.Limit = limit;
                DebugLogger.LogText(string.Format("设置阈值: {0} = {1}", key, limit));
                // Saved at once, including when the entry was just created.
                Save();
            }
        }

        /// <summary>
        /// Remaining uses today without counting one: Max(0, Limit - Used) after the rollover, or
        /// -1 for unknown and unlimited keys.
        /// </summary>
        public static int PeekRemaining(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return -1;
                }

                if (entry.Limit == -1)
                {
                    return -1;
                }

                ResetIfNewDay(entry);
                return System.Math.Max(0, entry.Limit - entry.Used);
            }
        }

        /// <summary>
        /// Removes the entry if present and rewrites the file. A missing key leaves both memory and
        /// file untouched.
        /// </summary>
        public static void DeleteEntry(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                if (entries.Remove(key))
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// Drops the key's counter. Save runs only when Dictionary.Remove reports that an entry was
        /// deleted.
        /// </summary>
        public static void DropEntry(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                if (entries.Remove(key))
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// Returns -1 when the key has no entry or Limit -1. Otherwise it returns the clamped
        /// difference Limit - Used after ResetIfNewDay, for example Limit 3 with Used 3 gives 0.
        /// </summary>
        public static int FetchRemaining(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return -1;
                }

                if (entry.Limit == -1)
                {
                    return -1;
                }

                ResetIfNewDay(entry);
                return System.Math.Max(0, entry.Limit - entry.Used);
            }
        }

        /// <summary>
        /// Returns whether another use fits today's cap, without changing Used. A capped key whose
        /// date rolled over passes again, because the rollover zeroes Used first.
        /// </summary>
        public static bool CanCallAgain(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return true;
                }

                if (entry.Limit == -1)
                {
                    return true;
                }

                ResetIfNewDay(entry);
                DebugLogger.LogText(string.Format("检查可显示状态: {0}, 阈值:{1}, 当前值:{2}", key, entry.Limit, entry.Used));
                return entry.Used < entry.Limit;
            }
        }

        /// <summary>
        /// Manual reset for an existing key: Used becomes 0, LastReset becomes today and the file
        /// is saved. Limit is not changed.
        /// </summary>
        public static void ResetEntry(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    entry.Used = 0;
                    entry.LastReset = System.DateTime.Today;
                    Save();
                }
            }
        }

        /// <summary>
        /// Reports the unlimited marker only: Limit == -1 on a stored entry. Unknown keys give
        /// false.
        /// </summary>
        public static bool IsClosed(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    return entry.Limit == -1;
                }

                return false;
            }
        }

        /// <summary>
        /// Optional cap update, availability check and one recorded use, in that order. Returns
        /// true when the use was allowed, including for unlimited keys where nothing is counted.
        /// </summary>
        public static bool TryRecordUse(string key, int limit = int.MinValue)
        {
            if (limit != int.MinValue)
            {
                SetCap(key, limit);
            }

            if (!HasRemainingUses(key))
            {
                return false;
            }

            RecordUse(key);
            return true;
        }

        /// <summary>
        /// Remaining count with the rollover applied first. For example, LastReset yesterday, Limit
        /// 4 and Used 4 becomes Used 0, and 4 is returned.
        /// </summary>
        public static int QueryRemaining(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return -1;
                }

                if (entry.Limit == -1)
                {
                    return -1;
                }

                ResetIfNewDay(entry);
                return System.Math.Max(0, entry.Limit - entry.Used);
            }
        }

        /// <summary>
        /// Stores a daily cap for the key, creating an unlimited entry first when none exists, then
        /// logs and saves. Accepts -1 to make the key unlimited and throws for anything lower.
        /// </summary>
        public static void ApplyLimit(string key, int limit)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            if (limit < -1)
            {
                throw new System.ArgumentException("阈值不能为负数（除了-1表示无限制）");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                entry.Limit = limit;
                DebugLogger.LogText(string.Format("设置阈值: {0} = {1}", key, limit));
                Save();
            }
        }

        /// <summary>
        /// Adds one use and returns the new Used value, or -1 when the entry is unlimited, which
        /// includes a key seen here for the first time.
        /// </summary>
        public static int LogUse(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                if (entry.Limit == -1)
                {
                    return -1;
                }

                ResetIfNewDay(entry);
                entry.Used++;
                Save();
                return entry.Used;
            }
        }

        /// <summary>
        /// Creates or updates the entry's Limit after validating the key and value, leaving today's
        /// count unchanged, and saves.
        /// </summary>
        public static void AssignLimit(string key, int limit)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            if (limit < -1)
            {
                throw new System.ArgumentException("阈值不能为负数（除了-1表示无限制）");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                entry.Limit = limit;
                DebugLogger.LogText(string.Format("设置阈值: {0} = {1}", key, limit));
                Save();
            }
        }

        /// <summary>
        /// Returns false without counting when a capped key has no uses left today. Otherwise it
        /// records a use through RecordUse and returns true. A limit argument other than
        /// int.MinValue is stored first.
        /// </summary>
        public static bool TryAcquire(string key, int limit = int.MinValue)
        {
            if (limit != int.MinValue)
            {
                SetCap(key, limit);
            }

            if (!HasRemainingUses(key))
            {
                return false;
            }

            RecordUse(key);
            return true;
        }

        /// <summary>
        /// Same flow as TryUse. For example, with a stored Limit 1 and Used 0, the first call
        /// returns true and sets Used to 1, and a second call the same day returns false.
        /// </summary>
        public static bool TryTake(string key, int limit = int.MinValue)
        {
            if (limit != int.MinValue)
            {
                SetCap(key, limit);
            }

            if (!HasRemainingUses(key))
            {
                return false;
            }

            RecordUse(key);
            return true;
        }

        /// <summary>
        /// True for unknown keys, for unlimited keys, and for capped keys still under Limit after
        /// the date check. Capped checks are logged.
        /// </summary>
        public static bool HasCallsLeft(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return true;
                }

                if (entry.Limit == -1)
                {
                    return true;
                }

                ResetIfNewDay(entry);
                DebugLogger.LogText(string.Format("检查可显示状态: {0}, 阈值:{1}, 当前值:{2}", key, entry.Limit, entry.Used));
                return entry.Used < entry.Limit;
            }
        }

        /// <summary>
        /// Clears today's count for a known key and saves, whatever its Limit. Unknown keys do
        /// nothing.
        /// </summary>
        public static void RestartUsage(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    entry.Used = 0;
                    entry.LastReset = System.DateTime.Today;
                    Save();
                }
            }
        }

        /// <summary>
        /// Limit setter that validates, creates the entry when needed, assigns Limit, logs and
        /// saves. A limit of 0 makes the key unusable until it is raised.
        /// </summary>
        public static void DefineLimit(string key, int limit)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            if (limit < -1)
            {
                throw new System.ArgumentException("阈值不能为负数（除了-1表示无限制）");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                entry.Limit = limit;
                DebugLogger.LogText(string.Format("设置阈值: {0} = {1}", key, limit));
                Save();
            }
        }

        /// <summary>
        /// Read-only apart from the rollover save. The key must be non-empty, and the result is
        /// Used &lt; Limit for capped entries and true otherwise.
        /// </summary>
        public static bool IsQuotaAvailable(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return true;
                }

                if (entry.Limit == -1)
                {
                    return true;
                }

                ResetIfNewDay(entry);
                DebugLogger.LogText(string.Format("检查可显示状态: {0}, 阈值:{1}, 当前值:{2}", key, entry.Limit, entry.Used));
                return entry.Used < entry.Limit;
            }
        }

        /// <summary>
        /// Sets the per-day cap for a key. Used keeps its value, so with Used 4, setting the cap to
        /// 4 makes the next check fail at once.
        /// </summary>
        public static void SetDailyLimit(string key, int limit)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            if (limit < -1)
            {
                throw new System.ArgumentException("阈值不能为负数（除了-1表示无限制）");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                entry.Limit = limit;
                DebugLogger.LogText(string.Format("设置阈值: {0} = {1}", key, limit));
                Save();
            }
        }

        /// <summary>
        /// Check-and-record wrapper over SetCap, HasRemainingUses and RecordUse. The default
        /// argument int.MinValue leaves the stored limit as it is.
        /// </summary>
        public static bool TrySpend(string key, int limit = int.MinValue)
        {
            if (limit != int.MinValue)
            {
                SetCap(key, limit);
            }

            if (!HasRemainingUses(key))
            {
                return false;
            }

            RecordUse(key);
            return true;
        }

        /// <summary>
        /// Sets Used back to 0 and LastReset to today for a stored key, then saves. Unknown keys
        /// are skipped silently.
        /// </summary>
        public static void RewindUsage(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    entry.Used = 0;
                    entry.LastReset = System.DateTime.Today;
                    Save();
                }
            }
        }

        /// <summary>
        /// Returns whether a use is still allowed today. Unknown or unlimited keys give true, and
        /// capped keys are compared after ResetIfNewDay, for example Limit 2 with Used 1 gives
        /// true.
        /// </summary>
        public static bool StillHasQuota(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return true;
                }

                if (entry.Limit == -1)
                {
                    return true;
                }

                ResetIfNewDay(entry);
                DebugLogger.LogText(string.Format("检查可显示状态: {0}, 阈值:{1}, 当前值:{2}", key, entry.Limit, entry.Used));
                return entry.Used < entry.Limit;
            }
        }

        /// <summary>
        /// Restores the full daily allowance of an existing key: with Limit 5 and Used 4, remaining
        /// becomes 5. Unknown keys are not created.
        /// </summary>
        public static void ResetCounter(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    entry.Used = 0;
                    entry.LastReset = System.DateTime.Today;
                    Save();
                }
            }
        }

        /// <summary>
        /// Non-counting check. The empty-key check throws before the lock is taken, and capped keys
        /// log their state before returning Used &lt; Limit.
        /// </summary>
        public static bool CanUseMore(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return true;
                }

                if (entry.Limit == -1)
                {
                    return true;
                }

                ResetIfNewDay(entry);
                DebugLogger.LogText(string.Format("检查可显示状态: {0}, 阈值:{1}, 当前值:{2}", key, entry.Limit, entry.Used));
                return entry.Used < entry.Limit;
            }
        }

        // 检查是否可以显示广告（但不增加计数）
        public static bool HasQuotaLeft(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    // Nothing is created for an unknown key, so the file is not touched on this
                    // path.
                    return true;
                }

                // 如果是阈值为无限大，永远返回true
                if (entry.Limit == -1)
                {
                    return true;
                }

                // 检查日期是否需要重置
                ResetIfNewDay(entry);
                DebugLogger.LogText(string.Format("检查可显示状态: {0}, 阈值:{1}, 当前值:{2}", key, entry.Limit, entry.Used));
                // With Limit 5, Used 4 gives true and Used 5 gives false. Calling this repeatedly
                // never changes Used.
                return entry.Used < entry.Limit;
            }
        }

        /// <summary>
        /// Optional SetCap, then HasRemainingUses, then RecordUse. Because the limit is re-saved on
        /// each call with an argument, every call writes the file at least once when a limit is
        /// passed.
        /// </summary>
        public static bool TryCount(string key, int limit = int.MinValue)
        {
            if (limit != int.MinValue)
            {
                SetCap(key, limit);
            }

            if (!HasRemainingUses(key))
            {
                return false;
            }

            RecordUse(key);
            return true;
        }

        /// <summary>
        /// Replaces the key's Limit, creating the entry if missing, without resetting the day's
        /// count. The value is validated as -1 or above, then logged and saved.
        /// </summary>
        public static void ChangeLimit(string key, int limit)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            if (limit < -1)
            {
                throw new System.ArgumentException("阈值不能为负数（除了-1表示无限制）");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                entry.Limit = limit;
                DebugLogger.LogText(string.Format("设置阈值: {0} = {1}", key, limit));
                Save();
            }
        }

        /// <summary>
        /// Validated limit update that creates the entry when needed, keeps Used and LastReset,
        /// logs the new value and saves.
        /// </summary>
        public static void UpdateLimit(string key, int limit)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            if (limit < -1)
            {
                throw new System.ArgumentException("阈值不能为负数（除了-1表示无限制）");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                entry.Limit = limit;
                DebugLogger.LogText(string.Format("设置阈值: {0} = {1}", key, limit));
                Save();
            }
        }

        /// <summary>
        /// True when the key exists with Limit -1. Missing keys and capped entries give false.
        /// Nothing else is read or changed.
        /// </summary>
        public static bool IsFrozen(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    return entry.Limit == -1;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns true after recording a use, or false when a capped key has reached its limit
        /// today. A limit argument other than int.MinValue is saved first through SetCap.
        /// </summary>
        public static bool TryEnter(string key, int limit = int.MinValue)
        {
            if (limit != int.MinValue)
            {
                SetCap(key, limit);
            }

            if (!HasRemainingUses(key))
            {
                return false;
            }

            RecordUse(key);
            return true;
        }

        /// <summary>
        /// Same chain as TryUse. A fresh key with no limit passes and gets an unlimited entry, so
        /// every later call also passes.
        /// </summary>
        public static bool TryPass(string key, int limit = int.MinValue)
        {
            if (limit != int.MinValue)
            {
                SetCap(key, limit);
            }

            if (!HasRemainingUses(key))
            {
                return false;
            }

            RecordUse(key);
            return true;
        }

        /// <summary>
        /// Checks only whether a stored entry's Limit equals -1. It does no key validation beyond
        /// TryGetValue, so a null key throws there.
        /// </summary>
        public static bool IsHalted(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    return entry.Limit == -1;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns true when the entry exists and its Limit is -1, which is the value every new
        /// entry starts with. An unknown key returns false.
        /// </summary>
        public static bool IsUnlimited(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    return entry.Limit == -1;
                }

                return false;
            }
        }

        /// <summary>
        /// The limit setter used by every Try… helper: it throws for an empty key or a limit below
        /// -1, creates the entry when missing, sets Limit without touching Used, logs and saves.
        /// </summary>
        public static void SetCap(string key, int limit)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            if (limit < -1)
            {
                throw new System.ArgumentException("阈值不能为负数（除了-1表示无限制）");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                entry.Limit = limit;
                DebugLogger.LogText(string.Format("设置阈值: {0} = {1}", key, limit));
                Save();
            }
        }

        /// <summary>
        /// Forgets the key's counter and limit. Save runs only when Remove found the key, and a
        /// later increment recreates it as unlimited.
        /// </summary>
        public static void ForgetEntry(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                if (entries.Remove(key))
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// Sets the cap after validation, creating an unlimited entry first if needed, and saves.
        /// Today's Used count carries over to the new cap.
        /// </summary>
        public static void ConfigureLimit(string key, int limit)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            if (limit < -1)
            {
                throw new System.ArgumentException("阈值不能为负数（除了-1表示无限制）");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                entry.Limit = limit;
                DebugLogger.LogText(string.Format("设置阈值: {0} = {1}", key, limit));
                Save();
            }
        }

        /// <summary>
        /// Zeroes Used and sets LastReset to today for a known key, then saves. It does not check
        /// for an empty key, and a null key throws from TryGetValue.
        /// </summary>
        public static void ResetTally(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    entry.Used = 0;
                    entry.LastReset = System.DateTime.Today;
                    Save();
                }
            }
        }

        /// <summary>
        /// Deletes the entry when present and saves. Afterwards the checks report true and the
        /// remaining-count methods report -1 for this key.
        /// </summary>
        public static void EraseEntry(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                if (entries.Remove(key))
                {
                    Save();
                }
            }
        }

        // 设置计数器阈值，-1表示无限制
        public static void StoreLimit(string key, int limit)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                // Validated before locking: an empty key or a limit below -1 throws before any
                // change, so the file stays as it was.
                throw new System.ArgumentException("存储标识符不能为空");
            }

            if (limit < -1)
            {
                throw new System.ArgumentException("阈值不能为负数（除了-1表示无限制）");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                entry.Limit = limit;
                DebugLogger.LogText(string.Format("设置阈值: {0} = {1}", key, limit));
                Save();
            }
        }

        /// <summary>
        /// Remaining uses today: -1 when the key is unknown or unlimited, otherwise Limit - Used
        /// clamped at 0 after the rollover.
        /// </summary>
        public static int LookupRemaining(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return -1;
                }

                if (entry.Limit == -1)
                {
                    return -1;
                }

                ResetIfNewDay(entry);
                return System.Math.Max(0, entry.Limit - entry.Used);
            }
        }

        /// <summary>
        /// Returns how many uses are left today without counting one. For example, Limit 6 and Used
        /// 2 give 4, and Limit 0 gives 0.
        /// </summary>
        public static int ObtainRemaining(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return -1;
                }

                if (entry.Limit == -1)
                {
                    return -1;
                }

                ResetIfNewDay(entry);
                return System.Math.Max(0, entry.Limit - entry.Used);
            }
        }

        /// <summary>
        /// Returns true while a capped key's Used, after any new-day reset, is below Limit, and
        /// true at once for unknown or unlimited keys.
        /// </summary>
        public static bool IsUnderLimit(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return true;
                }

                if (entry.Limit == -1)
                {
                    return true;
                }

                ResetIfNewDay(entry);
                DebugLogger.LogText(string.Format("检查可显示状态: {0}, 阈值:{1}, 当前值:{2}", key, entry.Limit, entry.Used));
                return entry.Used < entry.Limit;
            }
        }

        /// <summary>
        /// Sets the cap for one calendar day's count. The entry is created if missing and the
        /// change is logged and saved, while Used and LastReset stay.
        /// </summary>
        public static void DefineDailyLimit(string key, int limit)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            if (limit < -1)
            {
                throw new System.ArgumentException("阈值不能为负数（除了-1表示无限制）");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                entry.Limit = limit;
                DebugLogger.LogText(string.Format("设置阈值: {0} = {1}", key, limit));
                Save();
            }
        }

        /// <summary>
        /// Manual count reset for an existing key with a save. Limit stays, so a capped key gets
        /// its full allowance back at once.
        /// </summary>
        public static void ResetCount(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    entry.Used = 0;
                    entry.LastReset = System.DateTime.Today;
                    Save();
                }
            }
        }

        /// <summary>
        /// Removes the key from the dictionary and saves only if it was there, so calling it for an
        /// unknown key has no effect.
        /// </summary>
        public static void PurgeEntry(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                if (entries.Remove(key))
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// Resets Used to 0 and LastReset to today, then saves, for keys already in the dictionary.
        /// Unknown keys are not added.
        /// </summary>
        public static void ResetTotal(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    entry.Used = 0;
                    entry.LastReset = System.DateTime.Today;
                    Save();
                }
            }
        }

        /// <summary>
        /// Removes the entry and rewrites the file when something was removed. A null key makes
        /// Dictionary.Remove throw.
        /// </summary>
        public static void UnregisterEntry(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                if (entries.Remove(key))
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// Deletes the key's entry, saving only on a successful remove. The key then behaves like
        /// one never seen.
        /// </summary>
        public static void TakeOutEntry(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                if (entries.Remove(key))
                {
                    Save();
                }
            }
        }

        // 可用剩余值显示，返回剩余值，-1表示阈值无效
        public static int RemainingCount(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            // An unknown key gives -1 here as well, the same value returned for an unlimited one.
            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return -1;
                }

                if (entry.Limit == -1)
                {
                    return -1;
                }

                ResetIfNewDay(entry);
                return System.Math.Max(0, entry.Limit - entry.Used);
            }
        }

        /// <summary>
        /// Availability check that never counts: unknown or unlimited keys pass, and capped keys
        /// pass while Used &lt; Limit after the day check, with each capped check logged.
        /// </summary>
        public static bool IsUnderQuota(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return true;
                }

                if (entry.Limit == -1)
                {
                    return true;
                }

                ResetIfNewDay(entry);
                DebugLogger.LogText(string.Format("检查可显示状态: {0}, 阈值:{1}, 当前值:{2}", key, entry.Limit, entry.Used));
                return entry.Used < entry.Limit;
            }
        }

        /// <summary>
        /// True only when the entry exists and holds Limit -1. There is no date check or save.
        /// </summary>
        public static bool IsDenied(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    return entry.Limit == -1;
                }

                return false;
            }
        }

        /// <summary>
        /// Stores an optional limit, returns false when a capped key has none left today, and
        /// otherwise records one use and returns true.
        /// </summary>
        public static bool TryClaim(string key, int limit = int.MinValue)
        {
            if (limit != int.MinValue)
            {
                SetCap(key, limit);
            }

            if (!HasRemainingUses(key))
            {
                return false;
            }

            RecordUse(key);
            return true;
        }

        /// <summary>
        /// Sets the key's count back to 0 dated today and saves. Entries that do not exist are left
        /// absent.
        /// </summary>
        public static void ResetUses(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    entry.Used = 0;
                    entry.LastReset = System.DateTime.Today;
                    Save();
                }
            }
        }

        /// <summary>
        /// Adds a use and returns the new count. A fresh or unlimited key returns -1 without
        /// counting, and a capped key past its limit keeps counting upward.
        /// </summary>
        public static int AddUse(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                if (entry.Limit == -1)
                {
                    return -1;
                }

                ResetIfNewDay(entry);
                entry.Used++;
                Save();
                return entry.Used;
            }
        }

        /// <summary>
        /// Same three steps as TryUse. For example, with limit 3 passed on each call, the fourth
        /// call of a day returns false and leaves Used at 3.
        /// </summary>
        public static bool TryRedeem(string key, int limit = int.MinValue)
        {
            if (limit != int.MinValue)
            {
                SetCap(key, limit);
            }

            if (!HasRemainingUses(key))
            {
                return false;
            }

            RecordUse(key);
            return true;
        }

        /// <summary>
        /// Remaining allowance for today, or -1 for unknown or unlimited keys. The rollover inside
        /// may save when the stored date is not today.
        /// </summary>
        public static int GetAvailable(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return -1;
                }

                if (entry.Limit == -1)
                {
                    return -1;
                }

                ResetIfNewDay(entry);
                return System.Math.Max(0, entry.Limit - entry.Used);
            }
        }

        /// <summary>
        /// Optional SetCap, then a check through HasRemainingUses, then RecordUse. It returns true
        /// only when the use was allowed.
        /// </summary>
        public static bool TryEnterUse(string key, int limit = int.MinValue)
        {
            if (limit != int.MinValue)
            {
                SetCap(key, limit);
            }

            if (!HasRemainingUses(key))
            {
                return false;
            }

            RecordUse(key);
            return true;
        }

        /// <summary>
        /// Validates and stores a new Limit, creating the entry if needed. Raising the cap from 3
        /// to 5 with Used 3 makes 2 more uses available today.
        /// </summary>
        public static void AdjustLimit(string key, int limit)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            if (limit < -1)
            {
                throw new System.ArgumentException("阈值不能为负数（除了-1表示无限制）");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                entry.Limit = limit;
                DebugLogger.LogText(string.Format("设置阈值: {0} = {1}", key, limit));
                Save();
            }
        }

        /// <summary>
        /// Clears today's count for an existing key and saves. Calling it on an unknown key does
        /// nothing.
        /// </summary>
        public static void ResetTimes(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    entry.Used = 0;
                    entry.LastReset = System.DateTime.Today;
                    Save();
                }
            }
        }

        /// <summary>
        /// Resets a known key's Used to 0 and LastReset to today, then persists the change.
        /// </summary>
        public static void ReinitUsage(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    entry.Used = 0;
                    entry.LastReset = System.DateTime.Today;
                    Save();
                }
            }
        }

        /// <summary>
        /// Removes the key's entry and saves only when it existed.
        /// </summary>
        public static void WithdrawEntry(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                if (entries.Remove(key))
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// Restores the full daily allowance of an existing key by zeroing Used and dating it
        /// today, then saves.
        /// </summary>
        public static void ResetAllowance(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    entry.Used = 0;
                    entry.LastReset = System.DateTime.Today;
                    Save();
                }
            }
        }

        /// <summary>
        /// Starts the key's day over: Used becomes 0 and LastReset today, so the automatic rollover
        /// will not run for it again until the date changes.
        /// </summary>
        public static void ResetWindow(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    entry.Used = 0;
                    entry.LastReset = System.DateTime.Today;
                    Save();
                }
            }
        }

        /// <summary>
        /// Cap setter with the same validation: a missing key, or a limit below -1, throws, and
        /// otherwise the entry is created if needed, updated, logged and saved.
        /// </summary>
        public static void DefineCap(string key, int limit)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            if (limit < -1)
            {
                throw new System.ArgumentException("阈值不能为负数（除了-1表示无限制）");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    entry = new QuotaEntry();
                    entries[key] = entry;
                }

                entry.Limit = limit;
                DebugLogger.LogText(string.Format("设置阈值: {0} = {1}", key, limit));
                Save();
            }
        }

        /// <summary>
        /// Deletes the key's counter and limit. The file is rewritten only when Remove succeeds.
        /// </summary>
        public static void DiscardEntry(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                if (entries.Remove(key))
                {
                    Save();
                }
            }
        }

        /// <summary>
        /// Reports whether a use would still be allowed today: true for unknown or unlimited keys,
        /// otherwise Used &lt; Limit after ResetIfNewDay.
        /// </summary>
        public static bool HasUsesRemaining(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return true;
                }

                if (entry.Limit == -1)
                {
                    return true;
                }

                ResetIfNewDay(entry);
                DebugLogger.LogText(string.Format("检查可显示状态: {0}, 阈值:{1}, 当前值:{2}", key, entry.Limit, entry.Used));
                return entry.Used < entry.Limit;
            }
        }

        /// <summary>
        /// Optional SetCap, HasRemainingUses, then RecordUse. For a fresh key with limit 1, the
        /// first call returns true and the second returns false.
        /// </summary>
        public static bool TryRegisterUse(string key, int limit = int.MinValue)
        {
            if (limit != int.MinValue)
            {
                SetCap(key, limit);
            }

            if (!HasRemainingUses(key))
            {
                return false;
            }

            RecordUse(key);
            return true;
        }

        /// <summary>
        /// Non-counting check: true for unknown or unlimited keys, otherwise whether Used &lt;
        /// Limit once the day rollover has run. Capped checks are logged.
        /// </summary>
        public static bool HasQuotaRemaining(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return true;
                }

                if (entry.Limit == -1)
                {
                    return true;
                }

                ResetIfNewDay(entry);
                DebugLogger.LogText(string.Format("检查可显示状态: {0}, 阈值:{1}, 当前值:{2}", key, entry.Limit, entry.Used));
                return entry.Used < entry.Limit;
            }
        }

        /// <summary>
        /// Leftover uses today: Max(0, Limit - Used) for capped keys after the rollover, and -1
        /// otherwise.
        /// </summary>
        public static int GetLeftover(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return -1;
                }

                if (entry.Limit == -1)
                {
                    return -1;
                }

                ResetIfNewDay(entry);
                return System.Math.Max(0, entry.Limit - entry.Used);
            }
        }

        /// <summary>
        /// Returns the clamped remaining count for capped keys and -1 for unknown or unlimited
        /// ones. For example, Limit 2 with Used 0 gives 2.
        /// </summary>
        public static int GetSpare(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    return -1;
                }

                if (entry.Limit == -1)
                {
                    return -1;
                }

                ResetIfNewDay(entry);
                return System.Math.Max(0, entry.Limit - entry.Used);
            }
        }

        /// <summary>
        /// Resets a stored key's consumed count to 0 with today's date and saves. Unknown keys are
        /// ignored.
        /// </summary>
        public static void ResetConsumed(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (entries.TryGetValue(key, out entry))
                {
                    entry.Used = 0;
                    entry.LastReset = System.DateTime.Today;
                    Save();
                }
            }
        }

        /// <summary>
        /// The check the Try… helpers call before RecordUse. It needs a non-empty key, passes
        /// unknown and unlimited keys, and otherwise returns Used &lt; Limit after the day
        /// rollover.
        /// </summary>
        public static bool HasRemainingUses(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentException("存储标识符不能为空");
            }

            lock (syncRoot)
            {
                QuotaEntry entry;
                if (!entries.TryGetValue(key, out entry))
                {
                    // 没有记录意味着从未显示过，可以显示
                    return true;
                }

                // Unlimited entries skip the rollover and the log line entirely.
                if (entry.Limit == -1)
                {
                    return true;
                }

                // The rollover must run before the comparison: yesterday's Used 3 with Limit 3
                // would otherwise block the first use of a new day.
                ResetIfNewDay(entry);
                DebugLogger.LogText(string.Format("检查可显示状态: {0}, 阈值:{1}, 当前值:{2}", key, entry.Limit, entry.Used));
                return entry.Used < entry.Limit;
            }
        }

        /// <summary>
        /// Removes the key and saves only when it was present. Later lookups treat the key as
        /// unknown.
        /// </summary>
        public static void DeleteKey(string key)
        {
            if (!initialized)
            {
                EnsureInitialized();
            }

            lock (syncRoot)
            {
                if (entries.Remove(key))
                {
                    Save();
                }
            }
        }

        // 计数器：记录计数、阈值和最后日期
        [System.Serializable]
        private class QuotaEntry
        {
            /// <summary>
            /// Starts at 0. It is raised by the increment methods and only ever lowered back to 0
            /// by resets and rollovers.
            /// </summary>
            public int Used; // 当前计数值
            /// <summary>
            /// New entries default to unlimited, so a key is capped only after one of the limit
            /// setters runs. Those setters accept -1 or any value from 0 up.
            /// </summary>
            public int Limit = -1; // 阈值，-1表示无限制
            /// <summary>
            /// Compared with DateTime.Today, so the rollover depends on the device's local date.
            /// </summary>
            public DateTime LastReset; // 上次记录的日期

            public QuotaEntry()
            {
                // Newtonsoft also runs this constructor when loading and then overwrites LastReset
                // with the stored value when the file has one.
                LastReset = DateTime.Today;
            }
        }
    }
}
