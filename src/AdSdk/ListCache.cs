/*
 * Keeps lists of T under string keys on top of the FileCache base, with list-style reads and edits
 * per key and a few reads across all keys. Reads call TryLoadEntry and fall back to a neutral
 * answer when no entry is found: 0 for counts, -1 for indexes, default(T), or a new empty list.
 * GetAt is the exception and throws instead. Edits go through Modify or Update, which load the
 * key's list or start an empty one, run the edit on it, then hand that same list to Pl_M5SuZ. As a
 * result, any edit on a missing key leaves an entry behind. Cross-key reads use LoadAll and skip
 * or replace null lists.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using OPS.Obfuscator.Attribute;

namespace AdSdk
{
    /// <summary>
    /// 存储 List 类型组数据
    /// </summary>
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class ListCache<T> : FileCache<List<T>>
    {
        /// <summary>
        /// 查询存储数据数量
        /// </summary>
        public int GetNumItems(string key)
        {
            // Returns the stored list's Count, or 0 when TryLoadEntry finds no entry. GetCount,
            // GetSize, GetTotal, GetLength and GetItemCount work the same way.
            if (TryLoadEntry(key, out List<T> currentList)) return currentList.Count;
            return 0;
        }

        /// <summary>
        /// 删除存储数据
        /// </summary>
        public void RemoveAt(string key, int index)
        {
            // Out-of-range indexes, negative ones included, leave the list unchanged, but Update
            // still passes the list on, so a missing key ends up with an empty list.
            // RemoveAtIndex, DeleteAt, RemoveItemAt and DropAt have the same body.
            Update<List<T>>(key, list =>
            {
                if (index >= 0 && index < list.Count)
                    list.RemoveAt(index);
                return list;
            });
        }
        

        public int CountWhere(string key, Func<T, bool> predicate)
        {
            // A missing key counts as zero matches; otherwise Enumerable.Count runs the predicate
            // once per element.
            if (!TryLoadEntry(key, out var list)) return 0;
            return list.Count(predicate);
        }

        /// <summary>
        /// 按条件替换列表中的第一个匹配项（存在则替换，无匹配则返回false）
        /// </summary>
        /// <param name="key">文件名</param>
        /// <param name="predicate">匹配条件（如 t => t.UniqueId == 101）</param>
        /// <param name="replacement">用于替换的新数据</param>
        /// <returns>是否成功替换（true=替换成功，false=无匹配项）</returns>
        public bool ReplaceFirstMatch(string key, Predicate<T> predicate, T replacement)
        {
            return Update<bool>(key, list =>
            {
                // Only the first match is replaced and later matches keep their values, unlike
                // UpdateWhere, which rewrites every match.
                int targetIndex = list.FindIndex(predicate);
                if (targetIndex >= 0)
                {
                    list[targetIndex] = replacement; 
                    return true;
                }
                return false;
            });
        }
        
        /// <summary>
        /// 查找
        /// </summary>
        public T Find(string key, Predicate<T> predicate)
        {
            // default(T) comes back both when the key is missing and when nothing matches, so the
            // result alone cannot tell these cases apart.
            if (!TryLoadEntry(key, out var list)) return default;
            return list.Find(predicate);
        }

        /// <summary>
        /// 通过索引读取列表中的数据
        /// </summary>
        public T GetAt(string key, int index)
        {
            // A missing key and an index outside 0..Count-1 both end in IndexOutOfRangeException.
            // This is the one read here that throws rather than returning a fallback, and the
            // indexer's getter relies on it.
            if (TryLoadEntry(key, out var list) && index >= 0 && index < list.Count)
            {
                return list[index];
            }
            throw new IndexOutOfRangeException();
        }

        /// <summary>
        /// 获取多有数据列表
        /// </summary>
        public List<T> GetAllItems()
        {
            var result = new List<T>(); 
        
            // Lists from every entry are concatenated in the order LoadAll yields them, and null
            // lists are skipped.
            foreach (var list in LoadAll().Values)
            {
                if (list != null)
                    result.AddRange(list); 
            }
        
            return result;
        }

        public void UnionWith(string key, IEnumerable<T> data, IEqualityComparer<T> comparer = null)
        {
            Update<List<T>>(key, list =>
            {
                // Enumerable.Union yields distinct items, stored ones first in their order and
                // then new ones from data, so duplicates already stored are dropped too. A null
                // comparer means default equality. Example: [1,2,2] united with [2,3] gives
                // [1,2,3].
                var merged = list.Union(data, comparer).ToList();
                // The merged result is copied back into the existing list object because that
                // object is what Update passes on afterwards.
                list.Clear();
                list.AddRange(merged);
                return list;
            });
        }
        
        /// <summary>
        /// 根据条件查找多个数据
        /// </summary>
        public List<T> FindAll(string key, Predicate<T> predicate)
        {
            if (!TryLoadEntry(key, out var list)) return new List<T>();
            return list.FindAll(predicate);
        }
        
        /// <summary>
        /// 应用全局变更
        /// </summary>
        public void TransformAll(string key, Func<T, T> transform)
        {
            Update<List<T>>(key, list =>
            {
                // Each element is replaced by transform's result in index order; for a missing key
                // the loop runs zero times over the new empty list.
                for (int i = 0; i < list.Count; i++)
                    list[i] = transform(list[i]);
                return list;
            });
        }
        
        public int FindIndexOf(string key, Predicate<T> match)
        {
            // Returns -1 both for a missing key and for no match.
            if (!TryLoadEntry(key, out var list)) return -1;
            return list.FindIndex(match);
        }
        
        /// <summary>
        /// 追加数据列表
        /// </summary>
        public void Append(string key, IEnumerable<T> data)
        {
            // Modify creates the list when the key is missing, so Append on a new key stores
            // exactly the items of data.
            Modify(key, list => list.AddRange(data));
        }

        public int GetCount(string key)
        {
            if (!TryLoadEntry(key, out var list)) return 0;
            return list.Count;
        }

        
        public int UpdateWhere(string key, Predicate<T> predicate, Func<T, T> newValue)
        {
            // Returns how many elements matched, and each match is replaced by newValue applied to
            // the old element. Example: [1,5,8] with predicate x>4 and newValue x*2 becomes
            // [1,10,16] and returns 2.
            return Update<int>(key, list =>
            {
                int count = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    if (predicate(list[i]))
                    {
                        list[i] = newValue(list[i]); 
                        count++;
                    }
                }
                return count;
            });
        }
        
        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="key"></param>
        /// <param name="comparison"></param>
        public void Sort(string key, Comparison<T> comparison)
        {
            Update<List<T>>(key, list => {
                // List.Sort is not stable, so elements that compare equal may swap places; OrderBy
                // below keeps their relative order.
                list.Sort(comparison);
                return list;
            });
        }
        
        /// <summary>
        /// 根据索引删除数据
        /// </summary>
        public void RemoveAtIndex(string key, int index)
        {
            Update<List<T>>(key, list =>
            {
                if (index >= 0 && index < list.Count)
                    list.RemoveAt(index);
                return list;
            });
        }

        /// <summary>
        /// 通过索引器访问数列表 [string key, int index]
        /// </summary>
        [NotObfuscatedCause("Because of compatibility component: .Net Framework - Compatibility : Is 'Item'")] 
        public T this[string key, int index]
        {
            [NotObfuscatedCause("Because of compatibility component: .Net Framework - Compatibility : Is 'Item'")]
            get => GetAt(key, index);
            // The setter discards SetAt's bool, so writing outside the list does nothing and
            // raises no error, while reading the same index throws.
            [NotObfuscatedCause("Because of compatibility component: .Net Framework - Compatibility : Is 'Item'")]
            set => SetAt(key, index, value);
        }
        
        public void MergeWith(string key, IEnumerable<T> other, Func<T, T, bool> equals)
        {
            Update<List<T>>(key, list =>
            {
                // Both sets are materialized with ToList before the list is mutated, because
                // removing from the list while the lazy Where queries still enumerate it would
                // throw. Stale elements are stored items with no equal in other, and distinct ones
                // are items of other with no equal stored item. Each check scans the other
                // collection, so the cost grows with the product of both sizes.
                var staleElements = list.Where(l => !other.Any(o => equals(l, o))).ToList();
                var distinctElements = other.Where(o => !list.Any(l => equals(l, o))).ToList();
                // Remove uses T's default equality rather than the equals delegate, but each stale
                // item is an element of the list itself, so it is found. Example: stored [A,B]
                // merged with [B,C] drops A, keeps B in place and appends C, giving [B,C].
                foreach (var stale in staleElements)
                    list.Remove(stale);
                list.AddRange(distinctElements);
                return list;
            });
        }

        /// <summary>
        /// 查询存储数据数量
        /// </summary>
        public int GetSize(string key)
        {
            if (TryLoadEntry(key, out var list)) 
                return list.Count;
            return 0;
        }

        /// <summary>
        /// 是否已存在相同存储值
        /// </summary>
        public bool Contains(string key, T data)
        {
            // Uses T's default equality through List.Contains.
            return TryLoadEntry(key, out var list) && list.Contains(data);
        }
        
        /// <summary>
        /// All arguments go straight to the FileCache base; this class adds no state of its own.
        /// </summary>
        public ListCache(
            string folderName = null, 
            TimeSpan? cacheExpiration = null,
            TimeSpan? memoryCacheExpiration = null,
            bool useMemoryCache = true) 
            : base(folderName, cacheExpiration, memoryCacheExpiration, useMemoryCache)
        {
        }

        public List<T> GetPage(string key, int PageIndex, int PageSize, Predicate<T> predicate = null)
        {
            if (TryLoadEntry(key, out var list))
            {
                // The predicate filters before paging, and PageIndex is 1-based: PageIndex 3 with
                // PageSize 10 skips 20 filtered items and returns items 20 to 29. A PageIndex of 1
                // or less gives a non-positive skip, which Skip treats as zero, so the first page
                // comes back.
                return (predicate != null
                        ? list.Where(t => predicate(t))
                        : list.AsEnumerable())
                    .Skip((PageIndex - 1) * PageSize)
                    .Take(PageSize)
                    .ToList();
            }
            return new List<T>();
        }

        /// <summary>
        /// 查询存储数据数量
        /// </summary>
        public int GetTotal(string key)
        {
            if (TryLoadEntry(key, out var list)) 
                return list.Count;
            return 0;
        }

        /// <summary>
        /// 根据索引删除数据
        /// </summary>
        public void DeleteAt(string key, int index)
        {
            Update<List<T>>(key, list =>
            {
                if (index >= 0 && index < list.Count)
                    list.RemoveAt(index);
                return list;
            });
        }
        
        /// <summary>
        /// 如果存储列表已存在，就删除提供的指定索引数据 如果存储列表中不存在数据，那么就创建一个新列表，然后再删除
        /// </summary>
        public void RemoveItemAt(string key, int index)
        {
            Update<List<T>>(key, list =>
            {
                if (index >= 0 && index < list.Count)
                    list.RemoveAt(index);
                return list;
            });
        }

        /// <summary>
        /// 增加查询条件排序
        /// </summary>
        public void OrderBy<TKey>(string key, Func<T, TKey> keySelector, bool Asc = true)
        {
            Update<List<T>>(key, list =>
            {
                // OrderBy and OrderByDescending are stable, and ToList materializes the result
                // before Clear empties the list the query reads from.
                var ordered = Asc 
                    ? list.OrderBy(keySelector).ToList() 
                    : list.OrderByDescending(keySelector).ToList();
                list.Clear();
                list.AddRange(ordered);
                return list;
            });
        }

        /// <summary>
        /// 清理数据
        /// </summary>
        public void Clear(string FileName)
        {
            // Stores an empty list under the key rather than removing the entry; Reset does the
            // same.
            Pl_M5SuZ(FileName, new List<T>());
        }

        /// <summary>
        /// 如果存储列表中已存在替换集合数据并存储到文件中 如果列表中不存在当前对应数据，那么则写入一个新的列表数据到存储文件中
        /// 修改替换集合
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="modification">修改操作</param>
        private void Modify(string fileName, Action<List<T>> modification)
        {
            // A null action returns before anything is loaded or stored.
            if (modification == null) return;
            if (TryLoadEntry(fileName, out var list))
            {
                // Both branches end by passing the list to Pl_M5SuZ; they differ only in whether
                // the edit starts from the stored list or a fresh empty one.
                modification(list);
                Pl_M5SuZ(fileName, list);
            }
            else
            {
                list = new List<T>();
                modification(list);
                Pl_M5SuZ(fileName, list);
            }
        }
        
        /// <summary>
        /// 如果存储列表中已存在替换集合数据并存储到文件中 如果列表中不存在当前对应数据，那么则写入一个新的列表数据到存储文件中
        /// 修改替换集合并返回结果
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="modification">修改操作</param>
        /// <returns>操作结果</returns>
        private TResult Update<TResult>(string fileName, Func<List<T>, TResult> modification, TResult defaultValue = default)
        {
            // defaultValue is returned only when modification is null; every other path returns
            // the delegate's own result after the list is passed on.
            if (modification == null) return defaultValue;

            if (TryLoadEntry(fileName, out var list))
            {
                var result = modification(list);
                // The list is passed on even when the delegate changed nothing, such as a failed
                // SetAt or an out-of-range removal.
                Pl_M5SuZ(fileName, list);
                return result;
            }
            else
            {
                list = new List<T>();
                var result = modification(list);
                Pl_M5SuZ(fileName, list);
                return result;
            }
        }
        
        public List<T0> ConvertAll<T0>(string key, Converter<T, T0> predicate)
        {
            if (!TryLoadEntry(key, out var list)) return new List<T0>();
            // Maps every element through the converter; a missing key yields an empty List<T0>.
            return list.ConvertAll(predicate);
        }

        /// <summary>
        /// 获取所有数据列表
        /// </summary>
        public Dictionary<string, List<T>> ToDictionary()
        {
            var dict = new Dictionary<string, List<T>>();
        
            foreach (var kv in LoadAll())
            {
                // Null values from LoadAll become new empty lists, so every key in the result maps
                // to a non-null list.
                dict[kv.Key] = kv.Value ?? new List<T>();
            }
        
            return dict;
        }


        /// <summary>
        /// 查询存储数据数量
        /// </summary>
        public int GetLength(string key)
        {
            if (TryLoadEntry(key, out var list)) 
                return list.Count;
            return 0;
        }

        /// <summary>
        /// 更新索引中的存储数据
        /// </summary>
        public bool SetAt(string key, int index, T value)
        {
            return Update<bool>(key, list =>
            {
                // Returns true only when index lies in 0..Count-1. Otherwise nothing changes and
                // false is returned, though Update still passes the list on.
                if (index >= 0 && index < list.Count)
                {
                    list[index] = value;
                    return true;
                }
                return false;
            });
        }

        
        public bool Exists(string key, Predicate<T> predicate)
        {
            // False when the key is missing or no element matches.
            return TryLoadEntry(key, out var list) && list.Exists(predicate);
        }


        /// <summary>
        /// 删除存储数据
        /// </summary>
        public bool Remove(string key, T data)
        {
            // list.Remove removes only the first element equal to data and reports whether it
            // found one. The false default applies only to a null delegate, which never reaches
            // here.
            return Update<bool>(key, list => list.Remove(data), false);
        }
        
        public int GetItemCount(string key)
        {
            if (TryLoadEntry(key, out var list)) return list.Count;
            return 0;
        }
        
        public void ForEach(string keyPrefix, Action<T> action)
        {
            // keyPrefix is used as one exact key, not as a prefix. Because the list is passed back
            // through Update after the loop, changes the action makes inside reference-type items
            // go along with it; a null action is skipped per item.
            Update<List<T>>(keyPrefix, list =>
            {
                foreach (var item in list)
                {
                    action?.Invoke(item);
                }
                return list;
            });
        }

        /// <summary>
        /// 按条件查找最后出现的索引
        /// </summary>
        public int FindLastIndex(string key, Predicate<T> predicate)
        {
            // Searches from the end, so with several matches the highest index is returned; -1 for
            // a missing key or no match.
            if (!TryLoadEntry(key, out var list)) return -1;
            return list.FindLastIndex(predicate);
        }
        
        /// <summary>
        /// 清理数据
        /// </summary>
        public void Reset(string FileName)
        {
            Pl_M5SuZ(FileName, new List<T>());
        }

        /// <summary>
        /// 按条件查找列表中相比对的数据
        /// </summary>
        public List<T> FindAllValues(Predicate<T> predicate)
        {
            var result = new List<T>();
            foreach (var l in LoadAll().Values)
            {
                if (l != null)
                {
                    // Matches from each entry's list are gathered in LoadAll order, and null lists
                    // are skipped.
                    result.AddRange(l.FindAll(predicate));
                }
            }
            return result;
        }

        /// <summary>
        /// 添加存储
        /// </summary>
        public void Add(string key, T data)
        {
            // Modify starts a new list for a missing key, so the first Add creates the entry with
            // one item.
            Modify(key, list => list.Add(data));
        }

        public void DropAt(string key, int index)
        {
            Update<List<T>>(key, list =>
            {
                if (index >= 0 && index < list.Count)
                    list.RemoveAt(index);
                return list;
            });
        }
        
        /// <summary>
        /// 批量移除符合条件的元素
        /// </summary>
        /// <returns>被移除的元素数量</returns>
        public int RemoveAll(string key, Predicate<T> predicate)
        {
            // Returns the count reported by List.RemoveAll; a missing key yields 0 and leaves an
            // empty list behind.
            return Update<int>(key, list => list.RemoveAll(predicate));
        }
    }
}
