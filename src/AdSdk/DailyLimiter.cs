/*
 * Keeps a per-key daily counter with an optional cap, persisted as JSON in Unity's persistent data
 * folder. Every public method first loads the file once through EnsureLoaded, then works on the
 * shared _dailyData dictionary under _lock, and most changes are written back at once by Save. A
 * limit of -1 means no cap: such entries are never counted or reset, and a new entry starts that
 * way until a SetLimit method gives it a cap. ResetIfNewDay zeroes a capped entry's count whenever
 * its LastReset is not today's local date. The TryConsume methods run SetLimit1, then
 * HasRemaining1, then Increment3.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.IO;
using Newtonsoft.Json;

namespace AdSdk {
	/// <summary>
	/// 广告统计计数器 - 独立工具类，支持任何广告类型使用
	/// 适用于 RewardedVideo（激励视频）、Interstitial（插屏广告）、Banner（横幅广告）等
	/// 
	/// 使用方法：
	/// 1. 设置每日展示上限：DailyLimiter.SetLimit1("激励视频", 30)
	/// 2. 检查是否可以展示：DailyLimiter.HasRemaining1("激励视频")
	/// 3. 记录展示：DailyLimiter.Increment3("激励视频")
	/// 4. 获取剩余次数：DailyLimiter.GetRemaining1("激励视频")
	/// 5. 重置统计：DailyLimiter.ResetCount1("激励视频")
	/// 
	/// 支持的广告类型标识建议：
	/// - "激励视频" 或 RewardedVideo
	/// - "插屏广告" 或 Interstitial
	/// - "横幅广告" 或 Banner
	/// - "原生广告" 或 Native
	/// </summary>
	public static class DailyLimiter
	{
		/// <summary>
		/// 用于存储每个key的每日展示数据的字典
		/// </summary>
		static Dictionary<string, CounterEntry> _dailyData = new Dictionary<string, CounterEntry>();

		/// <summary>
		/// 线程锁，保证线程安全
		/// </summary>
		static readonly object _lock = new object();

		/// <summary>
		/// 是否已加载过数据
		/// </summary>
		static bool _isLoaded = false;

		/// <summary>
		/// 确保数据已加载
		/// 在第一次使用时调用
		/// </summary>
		static void EnsureLoaded()
		{
			// The flag is read outside the lock, so once loading has finished later calls skip the
			// lock entirely.
			if (_isLoaded) return;
			lock (_lock)
			{
				// Load may replace _dailyData with a new dictionary. The flag is set only after
				// Load returns, so no method sees the loaded flag before the data is in place.
				Load();
				_isLoaded = true;
			}
		}

		/// <summary>
		/// 检查指定key是否可以展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>true表示可以展示，false表示已达上限</returns>
		public static bool HasRemaining1(string key)
		{
			// Loading comes before key validation, so even a call that then throws for a null or
			// empty key leaves the file loaded.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.Ju4n94xP());
			lock (_lock)
			{
				// An unknown key counts as available. No entry is created here, so a check alone
				// never adds anything to the file.
				if (!_dailyData.TryGetValue(key, out var data))
					return true;
				// Unlimited entries return before ResetIfNewDay, so their Count and LastReset stay
				// as they were.
				if (data.Limit == -1)
					return true; // 无限制
				// This may zero the count and save, so a cap used up yesterday is free again
				// before the comparison below.
				ResetIfNewDay(data);
				AdLogger.cfq(string.Format(LocalizedStrings.Messages.IDrbKAbp(), key, data.Limit, data.Count));
				// The comparison is strict. With Limit 30, a Count of 29 gives true and a Count of
				// 30 gives false. With Limit 0, the result is always false.
				return data.Count < data.Limit;
			}
		}

		/// <summary>
		/// 记录指定key的一次展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>当天已展示次数，-1表示无限制</returns>
		public static int Increment1(string key)
		{
			// Counts one showing without checking the cap, so Count can rise past Limit. Callers
			// that need the cap enforced check HasRemaining first, or use TryConsume.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.hSBMfbXU());
			lock (_lock)
			{
				// A key seen for the first time gets a CounterEntry with Limit -1, so the call
				// returns -1 at the next step and the entry is not saved yet. It reaches the file
				// only with the next Save from any method.
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				if (data.Limit == -1)
					return -1; // 无限制
				// The reset must come before the increment. Say yesterday's Count is 5. The reset
				// sets it to 0 and the increment makes it 1. In the other order the count would
				// become 6 and then be wiped to 0.
				ResetIfNewDay(data);
				data.Count++;
				// Each counted showing rewrites the whole file. The returned value is the count
				// after this showing, for example 1 for the first one of the day.
				Save();
				return data.Count;
			}
		}

		/// <summary>
		/// 检查并记录指定key的一次展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，不传则不修改上限</param>
		/// <returns>是否成功记录</returns>
		public static bool TryConsume1(string key, int limit = int.MinValue)
		{
			// int.MinValue marks "no limit given", so any other value, including -1, is passed to
			// SetLimit1. A value below -1 makes SetLimit1 throw before anything is counted.
			if (limit != int.MinValue) SetLimit1(key, limit);
			// The check and the count take the lock separately. Example with limit 3 on a fresh
			// key: the first three calls return true with counts 1, 2 and 3. The fourth sees 3 < 3
			// as false and returns false.
			if (!HasRemaining1(key))
				return false;
			// On a key that never got a cap, HasRemaining1 returns true and Increment3 returns -1.
			// The result here is true regardless of that return value.
			Increment3(key);
			return true;
		}

		/// <summary>
		/// 记录指定key的一次展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>当天已展示次数，-1表示无限制</returns>
		public static int Increment2(string key)
		{
			// The steps match Increment1: create an unlimited entry if missing, return -1 for
			// unlimited, otherwise reset on a new day, add one and save.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.oXVe76Ko());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				data.Count++;
				Save();
				return data.Count;
			}
		}

		/// <summary>
		/// 重置指定key的展示统计
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void ResetCount1(string key)
		{
			// There is no empty-key check. A null key makes the dictionary throw
			// ArgumentNullException. A missing key does nothing and writes nothing.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.TryGetValue(key, out var data))
				{
					// Stamping today means ResetIfNewDay leaves this zero alone until tomorrow.
					// The stamp is applied to unlimited entries as well.
					data.Count = 0;
					data.LastReset = DateTime.Today;
					Save();
				}
			}
		}

		/// <summary>
		/// 获取指定key当天的剩余可展示次数
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>剩余次数，-1表示无限制</returns>
		public static int GetRemaining1(string key)
		{
			// Returns -1 both for an unknown key and for an unlimited one, so callers see no
			// difference between the two cases.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.v6RQLSF1());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
					return -1;
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				// The result is clamped at zero. With Limit 30 and Count 25 the result is 5. If
				// the limit was lowered to 20 after 25 showings, the result is 0, not -5.
				return Math.Max(0, data.Limit - data.Count);
			}
		}

		/// <summary>
		/// 检查指定key是否可以展示（同HasRemaining1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>true表示可以展示，false表示已达上限</returns>
		public static bool HasRemaining2(string key)
		{
			// The same check as HasRemaining1, including the same validation and log message
			// getters. The log line is written only for capped entries.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.Ju4n94xP());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
					return true;
				if (data.Limit == -1)
					return true; // 无限制
				ResetIfNewDay(data);
				AdLogger.cfq(string.Format(LocalizedStrings.Messages.IDrbKAbp(), key, data.Limit, data.Count));
				return data.Count < data.Limit;
			}
		}

		/// <summary>
		/// 记录指定key的一次展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>当天已展示次数，-1表示无限制</returns>
		public static int Increment3(string key)
		{
			// Every TryConsume method counts through this method after HasRemaining1 approves.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.Ju4n94xP());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				// Increment3 does not check the cap again. If another thread counts between the
				// check and this line, Count can end one above Limit.
				data.Count++;
				Save();
				return data.Count;
			}
		}

		/// <summary>
		/// 检查并记录指定key的一次展示（同TryConsume1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，不传则不修改上限</param>
		/// <returns>是否成功记录</returns>
		public static bool TryConsume2(string key, int limit = int.MinValue)
		{
			// All the work is done by SetLimit1, HasRemaining1 and Increment3, so the result
			// matches TryConsume1 exactly.
			if (limit != int.MinValue) SetLimit1(key, limit);
			if (!HasRemaining1(key))
				return false;
			Increment3(key);
			return true;
		}

		/// <summary>
		/// 检查并记录指定key的一次展示（同TryConsume1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，不传则不修改上限</param>
		/// <returns>是否成功记录</returns>
		public static bool TryConsume3(string key, int limit = int.MinValue)
		{
			// Same three calls in the same order as TryConsume1. The limit is set before the
			// check, so the check already uses the new cap.
			if (limit != int.MinValue) SetLimit1(key, limit);
			if (!HasRemaining1(key))
				return false;
			Increment3(key);
			return true;
		}

		/// <summary>
		/// 记录指定key的一次展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>当天已展示次数，-1表示无限制</returns>
		public static int Increment4(string key)
		{
			// Same path as Increment1. Only the message getter passed to the ArgumentException
			// differs.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.dlw());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				data.Count++;
				Save();
				return data.Count;
			}
		}

		/// <summary>
		/// 检查指定key是否可以展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>true表示可以展示，false表示已达上限</returns>
		public static bool HasRemaining3(string key)
		{
			// The same logic as HasRemaining1, with different getters for the validation and log
			// messages.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.dlx());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
					return true;
				if (data.Limit == -1)
					return true; // 无限制
				ResetIfNewDay(data);
				AdLogger.cfq(string.Format(LocalizedStrings.Messages.AgGjvoeu(), key, data.Limit, data.Count));
				return data.Count < data.Limit;
			}
		}

		/// <summary>
		/// 记录指定key的一次展示（同Increment3方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>当天已展示次数，-1表示无限制</returns>
		public static int Increment5(string key)
		{
			// Same path as Increment3: an unlimited entry returns -1 and nothing is counted or
			// saved.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.oXVe76Ko());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				data.Count++;
				Save();
				return data.Count;
			}
		}

		/// <summary>
		/// 检查指定key是否设置为无每日上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>true表示该key无限制，false表示有上限或该key未设置</returns>
		public static bool IsExhausted1(string key)
		{
			// Returns true only when the key exists and its Limit is -1. A missing key returns
			// false. There is no day reset and no save, and a null key throws from the dictionary.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.TryGetValue(key, out var data))
				{
					return data.Limit == -1;
				}
				return false;
			}
		}

		/// <summary>
		/// 记录指定key的一次展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>当天已展示次数，-1表示无限制</returns>
		public static int Increment6(string key)
		{
			// Same steps as Increment1. A capped entry with Count 2 from today returns 3.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.Ju4n94xP());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				data.Count++;
				Save();
				return data.Count;
			}
		}

		/// <summary>
		/// 设置指定key的每日展示上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，-1表示无限制</param>
		public static void SetLimit2(string key, int limit)
		{
			// Sets or changes the cap. The key is checked before the range, so a bad key is
			// reported even when the limit is also bad.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.ytnSM0aX());
			// Accepted values are -1 for no cap, 0 for none allowed today, and any positive cap.
			// -2 and below throw.
			if (limit < -1)
				throw new ArgumentException(LocalizedStrings.Messages.Wm42djKv());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				// Only Limit changes. Count and LastReset are kept. Example: Count 5 with the
				// limit changed to 3 gives GetRemaining 0 and HasRemaining false. A change back to
				// -1 freezes the count until a cap is set again.
				data.Limit = limit;
				AdLogger.cfq(string.Format(LocalizedStrings.Messages.dCEkwIvO(), key, limit));
				Save();
			}
		}

		/// <summary>
		/// 移除指定key的统计数据
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void Remove1(string key)
		{
			// Removing an existing key saves at once. Removing a missing key changes nothing and
			// skips the write. A null key throws from the dictionary.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.Remove(key))
				{
					Save();
				}
			}
		}

		/// <summary>
		/// 记录指定key的一次展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>当天已展示次数，-1表示无限制</returns>
		public static int Increment8(string key)
		{
			// Same steps as Increment1. A cap of 0 does not stop this call: Count still goes from
			// 0 to 1.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.oXVe76Ko());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				data.Count++;
				Save();
				return data.Count;
			}
		}

		/// <summary>
		/// 移除指定key的统计数据
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void Remove2(string key)
		{
			// Same as Remove1. After removal the key reads as unknown: HasRemaining gives true and
			// GetRemaining gives -1.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.Remove(key))
				{
					Save();
				}
			}
		}

		/// <summary>
		/// 获取指定key当天的剩余可展示次数（同GetRemaining1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>剩余次数，-1表示无限制</returns>
		public static int GetRemaining2(string key)
		{
			// Same result as GetRemaining1, with a different validation message getter.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.Aa6TgoJi());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
					return -1;
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				return Math.Max(0, data.Limit - data.Count);
			}
		}

		/// <summary>
		/// 从持久化存储中加载数据
		/// </summary>
		static void Load()
		{
			// Load and Save build the same file path, so they always read and write the same file.
			string filePath = Path.Combine(Application.persistentDataPath, LocalizedStrings.Messages.tLHTJMys());
			// With no file present, _dailyData keeps its current contents, which are empty at
			// startup.
			if (File.Exists(filePath))
			{
				try
				{
					using (FileStream fileStream = new FileStream(filePath, FileMode.Open))
					using (StreamReader reader = new StreamReader(fileStream))
					{
						// Content that deserializes to null, such as the JSON literal null,
						// becomes an empty dictionary, so no method later meets a null dictionary.
						_dailyData = JsonConvert.DeserializeObject<Dictionary<string, CounterEntry>>(reader.ReadToEnd()) ?? new Dictionary<string, CounterEntry>();
						DateTime today = DateTime.Today;
						// Stale capped entries are zeroed and dated today in memory only. The file
						// still holds the old values until some later Save.
						foreach (var data in _dailyData.Values)
						{
							if (data.Limit != -1 && data.LastReset != today)
							{
								data.Count = 0;
								data.LastReset = today;
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Any read or parse error is logged and all counters start empty. The next
					// Save then overwrites the unreadable file.
					AdLogger.QfQYL2nx(LocalizedStrings.Messages.MRjrRxMi() + ex.Message);
					_dailyData = new Dictionary<string, CounterEntry>();
				}
			}
		}

		/// <summary>
		/// 检查指定key是否设置为无每日上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>true表示该key无限制，false表示有上限或该key未设置</returns>
		public static bool IsExhausted2(string key)
		{
			// Same as IsExhausted1: true means the key exists with no cap. A capped key at its
			// limit still returns false.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.TryGetValue(key, out var data))
				{
					return data.Limit == -1;
				}
				return false;
			}
		}

		/// <summary>
		/// 移除指定key的统计数据
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void Remove3(string key)
		{
			// Same as Remove1. The write happens only when Dictionary.Remove reports that a key
			// was actually removed.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.Remove(key))
				{
					Save();
				}
			}
		}

		/// <summary>
		/// 设置指定key的每日展示上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，-1表示无限制</param>
		public static void SetLimit3(string key, int limit)
		{
			// Same rules as SetLimit2. Only the getters used for the exception and log messages
			// differ.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.QZJr4MbN());
			if (limit < -1)
				throw new ArgumentException(LocalizedStrings.Messages.gPloD39C());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				data.Limit = limit;
				AdLogger.cfq(string.Format(LocalizedStrings.Messages.D0IY8zU9(), key, limit));
				Save();
			}
		}

		/// <summary>
		/// 保存数据到持久化存储
		/// </summary>
		static void Save()
		{
			// Callers run this while holding _lock, so the dictionary cannot change during
			// serialization.
			string filePath = Path.Combine(Application.persistentDataPath, LocalizedStrings.Messages.tLHTJMys());
			try
			{
				// FileMode.Create replaces an existing file or makes a new one, so the file always
				// holds one full snapshot.
				using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
				using (StreamWriter writer = new StreamWriter(fileStream))
				{
					// The whole dictionary is written each time, keyed by ad key, with the public
					// Count, Limit and LastReset fields of each entry.
					writer.Write(JsonConvert.SerializeObject(_dailyData));
				}
			}
			catch (Exception ex)
			{
				// Write errors are only logged, never thrown. Counting goes on in memory even if
				// the file on disk falls behind.
				AdLogger.QfQYL2nx(LocalizedStrings.Messages.CAeQk61r() + ex.Message);
			}
		}

		/// <summary>
		/// 记录指定key的一次展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>当天已展示次数，-1表示无限制</returns>
		public static int Increment9(string key)
		{
			// Same steps as Increment1. A key first capped by SetLimit starts at Count 0, so its
			// first call here returns 1.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.dlw());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				data.Count++;
				Save();
				return data.Count;
			}
		}

		/// <summary>
		/// 设置指定key的每日展示上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，-1表示无限制</param>
		public static void SetLimit4(string key, int limit)
		{
			// Same as SetLimit3. Setting 0 on a key makes every later TryConsume return false
			// until the cap is changed.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.QZJr4MbN());
			if (limit < -1)
				throw new ArgumentException(LocalizedStrings.Messages.gPloD39C());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				data.Limit = limit;
				AdLogger.cfq(string.Format(LocalizedStrings.Messages.D0IY8zU9(), key, limit));
				Save();
			}
		}

		/// <summary>
		/// 检查并记录指定key的一次展示（同TryConsume1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，不传则不修改上限</param>
		/// <returns>是否成功记录</returns>
		public static bool TryConsume5(string key, int limit = int.MinValue)
		{
			// Same three-step sequence as TryConsume1. Calling it with no limit never changes an
			// existing cap.
			if (limit != int.MinValue) SetLimit1(key, limit);
			if (!HasRemaining1(key))
				return false;
			Increment3(key);
			return true;
		}

		/// <summary>
		/// 记录指定key的一次展示（同Increment3方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>当天已展示次数，-1表示无限制</returns>
		public static int Increment10(string key)
		{
			// Same steps as Increment3. The day check runs before counting, so the first call
			// after midnight returns 1.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.Ju4n94xP());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				data.Count++;
				Save();
				return data.Count;
			}
		}

		/// <summary>
		/// 记录指定key的一次展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>当天已展示次数，-1表示无限制</returns>
		public static int Increment7(string key)
		{
			// Same steps as Increment1, using the same validation message getter.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.hSBMfbXU());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				data.Count++;
				Save();
				return data.Count;
			}
		}

		/// <summary>
		/// 记录指定key的一次展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>当天已展示次数，-1表示无限制</returns>
		public static int Increment11(string key)
		{
			// Same steps as Increment1. An unlimited key returns -1 and writes nothing.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.mxhzkZj9());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				data.Count++;
				Save();
				return data.Count;
			}
		}

		/// <summary>
		/// 检查指定key是否设置为无每日上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>true表示该key无限制，false表示有上限或该key未设置</returns>
		public static bool IsExhausted4(string key)
		{
			// Same as IsExhausted1. Only the stored Limit is read; Count and the date are not
			// looked at.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.TryGetValue(key, out var data))
				{
					return data.Limit == -1;
				}
				return false;
			}
		}

		/// <summary>
		/// 检查并记录指定key的一次展示（同TryConsume1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，不传则不修改上限</param>
		/// <returns>是否成功记录</returns>
		public static bool TryConsume4(string key, int limit = int.MinValue)
		{
			// Same as TryConsume1. Passing -1 removes the cap first, so this call and later ones
			// return true.
			if (limit != int.MinValue) SetLimit1(key, limit);
			if (!HasRemaining1(key))
				return false;
			Increment3(key);
			return true;
		}

		/// <summary>
		/// 检查指定key是否设置为无每日上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>true表示该key无限制，false表示有上限或该key未设置</returns>
		public static bool IsExhausted3(string key)
		{
			// Same as IsExhausted1. For a key only ever counted without a cap, the in-memory entry
			// has Limit -1, so the result is true.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.TryGetValue(key, out var data))
				{
					return data.Limit == -1;
				}
				return false;
			}
		}

		/// <summary>
		/// 记录指定key的一次展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>当天已展示次数，-1表示无限制</returns>
		public static int Increment12(string key)
		{
			// Same steps as Increment3. Each call rewrites the file, even when many showings are
			// counted in a row.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.Ju4n94xP());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				data.Count++;
				Save();
				return data.Count;
			}
		}

		/// <summary>
		/// 记录指定key的一次展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>当天已展示次数，-1表示无限制</returns>
		public static int Increment13(string key)
		{
			// Same steps as Increment3. An entry stamped before today is zeroed first, so the
			// count restarts at 1.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.Ju4n94xP());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				data.Count++;
				Save();
				return data.Count;
			}
		}

		/// <summary>
		/// 检查并记录指定key的一次展示（同TryConsume1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，不传则不修改上限</param>
		/// <returns>是否成功记录</returns>
		public static bool TryConsume7(string key, int limit = int.MinValue)
		{
			// Same as TryConsume1. Exceptions from the validation in SetLimit1 and HasRemaining1
			// pass through to the caller.
			if (limit != int.MinValue) SetLimit1(key, limit);
			if (!HasRemaining1(key))
				return false;
			Increment3(key);
			return true;
		}

		/// <summary>
		/// 获取指定key当天的剩余可展示次数
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>剩余次数，-1表示无限制</returns>
		public static int GetRemaining3(string key)
		{
			// Same as GetRemaining1. A new day resets the count first, so Limit 10 with
			// yesterday's Count 10 returns 10.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.Ju4n94xP());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
					return -1;
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				return Math.Max(0, data.Limit - data.Count);
			}
		}

		/// <summary>
		/// 获取指定key当天的剩余可展示次数（同GetRemaining1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>剩余次数，-1表示无限制</returns>
		public static int GetRemaining4(string key)
		{
			// Same as GetRemaining1. For Limit 0 the result is always 0.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.Ju4n94xP());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
					return -1;
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				return Math.Max(0, data.Limit - data.Count);
			}
		}

		/// <summary>
		/// 设置指定key的每日展示上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，-1表示无限制</param>
		public static void SetLimit5(string key, int limit)
		{
			// Same as SetLimit3. A brand-new key gets an entry dated today with Count 0 and the
			// given cap, and it is saved immediately.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.QZJr4MbN());
			if (limit < -1)
				throw new ArgumentException(LocalizedStrings.Messages.gPloD39C());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				data.Limit = limit;
				AdLogger.cfq(string.Format(LocalizedStrings.Messages.D0IY8zU9(), key, limit));
				Save();
			}
		}

		/// <summary>
		/// 记录指定key的一次展示（同Increment3方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>当天已展示次数，-1表示无限制</returns>
		public static int Increment17(string key)
		{
			// Same steps as Increment3. The return value is today's count after this showing, or
			// -1.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.mxhzkZj9());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				data.Count++;
				Save();
				return data.Count;
			}
		}

		/// <summary>
		/// 重置指定key的展示统计（同ResetCount1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void ResetCount5(string key)
		{
			// Same as ResetCount1. Zeroing allows a full new quota today: with Limit 5,
			// GetRemaining returns 5 afterwards.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.TryGetValue(key, out var data))
				{
					data.Count = 0;
					data.LastReset = DateTime.Today;
					Save();
				}
			}
		}

		/// <summary>
		/// 重置指定key的展示统计（同ResetCount1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void ResetCount3(string key)
		{
			// Same as ResetCount1. An unknown key is left out, so no entry is created.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.TryGetValue(key, out var data))
				{
					data.Count = 0;
					data.LastReset = DateTime.Today;
					Save();
				}
			}
		}

		/// <summary>
		/// 检查并记录指定key的一次展示（同TryConsume1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，不传则不修改上限</param>
		/// <returns>是否成功记录</returns>
		public static bool TryConsume8(string key, int limit = int.MinValue)
		{
			// Same as TryConsume1. A call that returns false has still saved any new limit it was
			// given.
			if (limit != int.MinValue) SetLimit1(key, limit);
			if (!HasRemaining1(key))
				return false;
			Increment3(key);
			return true;
		}

		/// <summary>
		/// 检查并记录指定key的一次展示（同TryConsume1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，不传则不修改上限</param>
		/// <returns>是否成功记录</returns>
		public static bool TryConsume9(string key, int limit = int.MinValue)
		{
			// Same as TryConsume1. A limit of 0 makes this call return false after saving the cap.
			if (limit != int.MinValue) SetLimit1(key, limit);
			if (!HasRemaining1(key))
				return false;
			Increment3(key);
			return true;
		}

		/// <summary>
		/// 重置指定key的展示统计（同ResetCount1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void ResetCount9(string key)
		{
			// Same as ResetCount1. The key is not validated, so an empty key just finds no entry.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.TryGetValue(key, out var data))
				{
					data.Count = 0;
					data.LastReset = DateTime.Today;
					Save();
				}
			}
		}

		/// <summary>
		/// 设置指定key的每日展示上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，-1表示无限制</param>
		public static void SetLimit6(string key, int limit)
		{
			// Same rules as SetLimit2, with the same message getters.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.ytnSM0aX());
			if (limit < -1)
				throw new ArgumentException(LocalizedStrings.Messages.Wm42djKv());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				data.Limit = limit;
				AdLogger.cfq(string.Format(LocalizedStrings.Messages.dCEkwIvO(), key, limit));
				Save();
			}
		}

		/// <summary>
		/// 设置指定key的每日展示上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，-1表示无限制</param>
		public static void SetLimit7(string key, int limit)
		{
			// Same as SetLimit2. Raising a cap from 3 to 5 with Count 3 leaves 2 more allowed
			// today.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.ytnSM0aX());
			if (limit < -1)
				throw new ArgumentException(LocalizedStrings.Messages.Wm42djKv());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				data.Limit = limit;
				AdLogger.cfq(string.Format(LocalizedStrings.Messages.dCEkwIvO(), key, limit));
				Save();
			}
		}

		/// <summary>
		/// 检查指定key是否设置为无每日上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>true表示该key无限制，false表示有上限或该key未设置</returns>
		public static bool IsExhausted5(string key)
		{
			// Same as IsExhausted1: reads only, takes the lock, and never saves.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.TryGetValue(key, out var data))
				{
					return data.Limit == -1;
				}
				return false;
			}
		}

		/// <summary>
		/// 设置指定key的每日展示上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，-1表示无限制</param>
		public static void SetLimit8(string key, int limit)
		{
			// Same as SetLimit2. Each call logs the key and the new limit through AdLogger.cfq,
			// then saves.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.ytnSM0aX());
			if (limit < -1)
				throw new ArgumentException(LocalizedStrings.Messages.Wm42djKv());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				data.Limit = limit;
				AdLogger.cfq(string.Format(LocalizedStrings.Messages.dCEkwIvO(), key, limit));
				Save();
			}
		}

		/// <summary>
		/// 移除指定key的统计数据
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void Remove4(string key)
		{
			// Same as Remove1. The key's cap goes with it, so a later Increment starts an
			// unlimited entry again.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.Remove(key))
				{
					Save();
				}
			}
		}

		/// <summary>
		/// 获取指定key当天的剩余可展示次数
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>剩余次数，-1表示无限制</returns>
		public static int GetRemaining5(string key)
		{
			// Same as GetRemaining2. An unknown key returns -1 and does not create an entry.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.Aa6TgoJi());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
					return -1;
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				return Math.Max(0, data.Limit - data.Count);
			}
		}

		/// <summary>
		/// 移除指定key的统计数据
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void Remove6(string key)
		{
			// Same as Remove1. The lock covers both the removal and the write.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.Remove(key))
				{
					Save();
				}
			}
		}

		/// <summary>
		/// 设置指定key的每日展示上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，-1表示无限制</param>
		public static void SetLimit1(string key, int limit)
		{
			// Every TryConsume method calls this one. The first call for an unknown key saves an
			// entry with Count 0 dated today.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.Ju4n94xP());
			if (limit < -1)
				throw new ArgumentException(LocalizedStrings.Messages.a76FZjKT());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				data.Limit = limit;
				AdLogger.cfq(string.Format(LocalizedStrings.Messages.aRacRKVc(), key, limit));
				Save();
			}
		}

		/// <summary>
		/// 移除指定key的统计数据
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void Remove5(string key)
		{
			// Same as Remove1. Removal cannot be undone from memory; the saved file then lacks the
			// key as well.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.Remove(key))
				{
					Save();
				}
			}
		}

		/// <summary>
		/// 检查并记录指定key的一次展示（同TryConsume1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，不传则不修改上限</param>
		/// <returns>是否成功记录</returns>
		public static bool TryConsume6(string key, int limit = int.MinValue)
		{
			// Same sequence as TryConsume1. A key already at its cap returns false without
			// counting.
			if (limit != int.MinValue) SetLimit1(key, limit);
			if (!HasRemaining1(key))
				return false;
			Increment3(key);
			return true;
		}

		/// <summary>
		/// 移除指定key的统计数据
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void Remove7(string key)
		{
			// Same as Remove1. A null key throws ArgumentNullException from Dictionary.Remove.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.Remove(key))
				{
					Save();
				}
			}
		}

		/// <summary>
		/// 重置指定key的展示统计（同ResetCount1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void ResetCount2(string key)
		{
			// Same as ResetCount1. The date is set even when Count was already 0, and the file is
			// still rewritten.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.TryGetValue(key, out var data))
				{
					data.Count = 0;
					data.LastReset = DateTime.Today;
					Save();
				}
			}
		}

		/// <summary>
		/// 检查指定key是否设置为无每日上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>true表示该key无限制，false表示有上限或该key未设置</returns>
		public static bool IsExhausted9(string key)
		{
			// Same as IsExhausted1. A key capped at 0 returns false.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.TryGetValue(key, out var data))
				{
					return data.Limit == -1;
				}
				return false;
			}
		}

		/// <summary>
		/// 移除指定key的统计数据
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void Remove8(string key)
		{
			// Same as Remove1. Nothing is saved when the key was absent.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.Remove(key))
				{
					Save();
				}
			}
		}

		/// <summary>
		/// 重置指定key的展示统计（同ResetCount1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void ResetCount7(string key)
		{
			// Same as ResetCount1. Without the date stamp, a later new-day check could zero the
			// count again.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.TryGetValue(key, out var data))
				{
					data.Count = 0;
					data.LastReset = DateTime.Today;
					Save();
				}
			}
		}

		/// <summary>
		/// 记录指定key的一次展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>当天已展示次数，-1表示无限制</returns>
		public static int Increment15(string key)
		{
			// Same steps as Increment1. A capped entry with Count 9 and Limit 10 returns 10, and
			// the next HasRemaining returns false.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.mxhzkZj9());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				data.Count++;
				Save();
				return data.Count;
			}
		}

		/// <summary>
		/// 获取指定key当天的剩余可展示次数（同GetRemaining1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>剩余次数，-1表示无限制</returns>
		public static int GetRemaining7(string key)
		{
			// Same as GetRemaining1. The day reset inside may also save the file, even though this
			// call only reads.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.Ju4n94xP());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
					return -1;
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				return Math.Max(0, data.Limit - data.Count);
			}
		}

		/// <summary>
		/// 重置指定key的展示统计
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void ResetCount6(string key)
		{
			// Same as ResetCount1. The reset is saved only when the key exists.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.TryGetValue(key, out var data))
				{
					data.Count = 0;
					data.LastReset = DateTime.Today;
					Save();
				}
			}
		}

		/// <summary>
		/// 检查指定key是否设置为无每日上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>true表示该key无限制，false表示有上限或该key未设置</returns>
		public static bool IsExhausted6(string key)
		{
			// Same as IsExhausted1. A key removed by a Remove method returns false again.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.TryGetValue(key, out var data))
				{
					return data.Limit == -1;
				}
				return false;
			}
		}

		/// <summary>
		/// 记录指定key的一次展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>当天已展示次数，-1表示无限制</returns>
		public static int Increment16(string key)
		{
			// Same steps as Increment1. Counting past the cap is allowed: Limit 2 with Count 2
			// becomes 3.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.mxhzkZj9());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				data.Count++;
				Save();
				return data.Count;
			}
		}

		/// <summary>
		/// 获取指定key当天的剩余可展示次数
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>剩余次数，-1表示无限制</returns>
		public static int GetRemaining6(string key)
		{
			// Same as GetRemaining1, using the same validation message getter.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.v6RQLSF1());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
					return -1;
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				return Math.Max(0, data.Limit - data.Count);
			}
		}

		/// <summary>
		/// 移除指定key的统计数据
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void Remove10(string key)
		{
			// Same as Remove1. The saved file shrinks by one entry only when the key was present.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.Remove(key))
				{
					Save();
				}
			}
		}

		/// <summary>
		/// 检查指定key是否设置为无每日上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>true表示该key无限制，false表示有上限或该key未设置</returns>
		public static bool IsExhausted7(string key)
		{
			// Same as IsExhausted1. A null key throws from TryGetValue.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.TryGetValue(key, out var data))
				{
					return data.Limit == -1;
				}
				return false;
			}
		}

		/// <summary>
		/// 移除指定key的统计数据
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void Remove9(string key)
		{
			// Same as Remove1. Later calls can recreate the key through SetLimit or Increment.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.Remove(key))
				{
					Save();
				}
			}
		}

		/// <summary>
		/// 重置指定key的展示统计（同ResetCount1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		public static void ResetCount8(string key)
		{
			// Same as ResetCount1. Unlimited entries are stamped too, but their Count is never
			// raised anyway.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.TryGetValue(key, out var data))
				{
					data.Count = 0;
					data.LastReset = DateTime.Today;
					Save();
				}
			}
		}

		/// <summary>
		/// 检查并记录指定key的一次展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，不传则不修改上限</param>
		/// <returns>是否成功记录</returns>
		public static bool TryConsume11(string key, int limit = int.MinValue)
		{
			// Same sequence as TryConsume1. The limit, the check and the count each take the lock
			// on their own.
			if (limit != int.MinValue) SetLimit1(key, limit);
			if (!HasRemaining1(key))
				return false;
			Increment3(key);
			return true;
		}

		/// <summary>
		/// 如果已经是新的一天，重置计数
		/// </summary>
		static void ResetIfNewDay(CounterEntry data)
		{
			// Unlimited entries keep their stored date and count. If such an entry gets a cap
			// later, the next call here compares that old date.
			if (data.Limit == -1) return; // 无限制的不重置
			DateTime today = DateTime.Today;
			// Only the calendar date matters. An entry stamped yesterday at 23:59 and read at
			// 00:01 is zeroed; two reads on the same day are not.
			if (data.LastReset != today)
			{
				data.Count = 0;
				data.LastReset = today;
				// Every caller holds _lock here, and the reset is saved at once so the file
				// matches memory.
				Save();
			}
		}

		/// <summary>
		/// 检查并记录指定key的一次展示（同TryConsume1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，不传则不修改上限</param>
		/// <returns>是否成功记录</returns>
		public static bool TryConsume10(string key, int limit = int.MinValue)
		{
			// Same as TryConsume1. Passing no limit on an unknown key always returns true and
			// counts nothing.
			if (limit != int.MinValue) SetLimit1(key, limit);
			if (!HasRemaining1(key))
				return false;
			Increment3(key);
			return true;
		}

		/// <summary>
		/// 检查指定key是否设置为无每日上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>true表示该key无限制，false表示有上限或该key未设置</returns>
		public static bool IsExhausted8(string key)
		{
			// Same as IsExhausted1. The stored Limit is compared with -1 only.
			if (!_isLoaded)
				EnsureLoaded();
			lock (_lock)
			{
				if (_dailyData.TryGetValue(key, out var data))
				{
					return data.Limit == -1;
				}
				return false;
			}
		}

		/// <summary>
		/// 记录指定key的一次展示
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>当天已展示次数，-1表示无限制</returns>
		public static int Increment14(string key)
		{
			// Same steps as Increment1, with the same validation message getter as Increment4.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.dlw());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				data.Count++;
				Save();
				return data.Count;
			}
		}

		/// <summary>
		/// 检查并记录指定key的一次展示（同TryConsume1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，不传则不修改上限</param>
		/// <returns>是否成功记录</returns>
		public static bool TryConsume12(string key, int limit = int.MinValue)
		{
			// Same sequence as TryConsume1. A limit below -1 other than int.MinValue throws from
			// SetLimit1.
			if (limit != int.MinValue) SetLimit1(key, limit);
			if (!HasRemaining1(key))
				return false;
			Increment3(key);
			return true;
		}

		/// <summary>
		/// 获取指定key当天的剩余可展示次数
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <returns>剩余次数，-1表示无限制</returns>
		public static int GetRemaining8(string key)
		{
			// Same as GetRemaining2. With Limit 4 and Count 1 the result is 3.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.Aa6TgoJi());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
					return -1;
				if (data.Limit == -1)
					return -1; // 无限制
				ResetIfNewDay(data);
				return Math.Max(0, data.Limit - data.Count);
			}
		}

		/// <summary>
		/// 设置指定key的每日展示上限
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，-1表示无限制</param>
		public static void SetLimit9(string key, int limit)
		{
			// Same as SetLimit3. A cap set here applies at once to the next HasRemaining or
			// GetRemaining call.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.QZJr4MbN());
			if (limit < -1)
				throw new ArgumentException(LocalizedStrings.Messages.gPloD39C());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				data.Limit = limit;
				AdLogger.cfq(string.Format(LocalizedStrings.Messages.D0IY8zU9(), key, limit));
				Save();
			}
		}

		/// <summary>
		/// 设置指定key的每日展示上限（同SetLimit1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，-1表示无限制</param>
		public static void SetLimit10(string key, int limit)
		{
			// Same message getters and rules as SetLimit1. The range check runs only after the key
			// passes.
			if (!_isLoaded)
				EnsureLoaded();
			if (string.IsNullOrEmpty(key))
				throw new ArgumentException(LocalizedStrings.Messages.Ju4n94xP());
			if (limit < -1)
				throw new ArgumentException(LocalizedStrings.Messages.a76FZjKT());
			lock (_lock)
			{
				if (!_dailyData.TryGetValue(key, out var data))
				{
					data = new CounterEntry();
					_dailyData[key] = data;
				}
				data.Limit = limit;
				AdLogger.cfq(string.Format(LocalizedStrings.Messages.aRacRKVc(), key, limit));
				Save();
			}
		}

		/// <summary>
		/// 检查并记录指定key的一次展示（同TryConsume1方法）
		/// </summary>
		/// <param name="key">广告类型标识，如"激励视频"、"插屏广告"等</param>
		/// <param name="limit">每日展示上限，不传则不修改上限</param>
		/// <returns>是否成功记录</returns>
		public static bool TryConsume13(string key, int limit = int.MinValue)
		{
			// Same sequence as TryConsume1. When it returns true, today's count has gone up by one
			// unless the key is unlimited.
			if (limit != int.MinValue) SetLimit1(key, limit);
			if (!HasRemaining1(key))
				return false;
			Increment3(key);
			return true;
		}

		/// <summary>
		/// 单个key的每日展示数据
		/// </summary>
		[Serializable]
		private class CounterEntry
		{
			/// <summary>
			/// Shows counted since LastReset. It is only raised by Increment and only zeroed by
			/// ResetIfNewDay, ResetCount and Load.
			/// </summary>
			public int Count;
			/// <summary>
			/// A new entry starts with no cap, so counting a key that was never given a limit
			/// returns -1.
			/// </summary>
			public int Limit = -1;
			/// <summary>
			/// Stamped with the day the entry was created. When deserializing, Newtonsoft
			/// constructs the entry first, so a JSON entry without this field keeps the current
			/// day.
			/// </summary>
			public DateTime LastReset = DateTime.Today;
		}
	}
}
