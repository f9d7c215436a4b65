using System.Linq;
using OPS.Obfuscator.Attribute;

namespace Telemetry
{


    /// <summary>
    /// 키별 리스트 데이터를 관리하기 위한 캐시 클래스
    /// </summary>
    /// <typeparam name="T">캐시할 데이터 타입</typeparam>
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class KeyedListStore<T> : SecureDataStore<System.Collections.Generic.List<T>>
    {
        /// <summary>
        /// 특정 키의 인덱스 위치의 항목을 삭제
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="index">삭제할 위치</param>
        public void RemoveItemAt(string key, int index)
        {
            ModifyList<System.Collections.Generic.List<T>>
            (
                key,
                (list) =>
                {
                    if (index >= 0 && index < list.Count)
                        list.RemoveAt(index);
                    return list;
                }
            );
        }

        /// <summary>
        /// 특정 키의 리스트를 빈 리스트로 설정
        /// </summary>
        /// <param name="key">캐시 키</param>
        public void ClearKey(string key)
        {
            // This overwrites the key with a new empty list instead of deleting it, so the key
            // still appears in SnapshotAll.
            RTV8sTEf(key, new System.Collections.Generic.List<T>());
        }

        /// <summary>
        /// 키의 항목 수를 반환
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <returns>항목 수 (키가 없으면 0)</returns>
        public int CountItems(string key)
        {
            // This only reads, so a missing key is neither created nor stored.
            if (TryLoadEntry(key, out var list))
                return list.Count;
            return 0;
        }

        /// <summary>
        /// 조건에 맞는 항목의 수를 반환
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="predicate">조건 식</param>
        /// <returns>조건에 맞는 항목 수</returns>
        public int CountMatching(string key, System.Func<T, bool> predicate)
        {
            if (TryLoadEntry(key, out var list))
                return list.Count(predicate);
            return 0;
        }

        /// <summary>
        /// 현재 캐시된 모든 키와 리스트를 반환
        /// </summary>
        /// <returns>캐시된 모든 키와 리스트</returns>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<T>> SnapshotAll()
        {
            System.Collections.Generic.Dictionary<string,System.Collections.Generic.List<T>> snapshot = new System.Collections.Generic.Dictionary<string,System.Collections.Generic.List<T>>();
            foreach (var entry in LoadAll())
            {
                // A stored null list is reported as an empty list, so callers never see null
                // values in the snapshot.
                snapshot[entry.Key] = entry.Value ?? new System.Collections.Generic.List<T>();
            }
            return snapshot;
        }

        /// <summary>
        /// 데이터 조회 및 수정을 위한 내부 래퍼 메서드
        /// </summary>
        /// <typeparam name="TResult">반환할 값의 타입</typeparam>
        /// <param name="key">캐시 키</param>
        /// <param name="func">데이터를 처리할 함수</param>
        /// <param name="defaultValue">func가 null일 경우 반환값</param>
        /// <returns>func 실행 결과</returns>
        private TResult ModifyList<TResult>(string key, System.Func<System.Collections.Generic.List<T>, TResult> func, TResult defaultValue = default)
        {
            // A null func returns defaultValue without loading or writing anything, so no entry is
            // created for the key.
            if (func == null)
                return defaultValue;

            // Every path that reaches func also writes the list back through RTV8sTEf, even when
            // func changed nothing. A call such as an out-of-range RemoveItemAt therefore still
            // rewrites the entry.
            if (TryLoadEntry(key, out var list))
            {
                // The value stored is the list object func was given, not func's return value. The
                // return value only goes back to the caller as the result.
                TResult result = func(list);
                RTV8sTEf(key, list);
                return result;
            }

            // 키가 없다면 새로 생성하여 처리
            list = new();
            // If func throws, RTV8sTEf is skipped. On this branch nothing is stored, and on the
            // branch above any in-place changes made before the throw are not written back.
            TResult createdResult = func(list);
            RTV8sTEf(key, list);
            return createdResult;

        }

        /// <summary>
        /// 키의 리스트를 주어진 항목 목록과 맞춤 (목록에 없는 항목은 제거, 리스트에 없는 항목은 추가)
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="items">기준 항목 목록</param>
        /// <param name="matcher">항목 일치 여부를 판단할 함수</param>
        public void ReplaceMatching(string key, System.Collections.Generic.IEnumerable<T> items, System.Func<T, T, bool> matcher)
        {
            ModifyList<System.Collections.Generic.List<T>>
            (
                key,
                (list) =>
                {
                    // Both difference sets are computed from the unchanged list before anything is
                    // removed or added. Doing the removals first would change what counts as
                    // "already present" when the additions are computed.
                    System.Collections.Generic.List<T> removedItems = list.Where((current) => !items.Any((source) => matcher(current, source))).ToList();

                    // Here is an example with matcher as equality: list [a, b] and items [b, c]
                    // give removedItems [a] and addedItems [c], so the result is [b, c]. The items
                    // sequence is enumerated once per list element and again here, so a one-shot
                    // enumerable will not give stable results.
                    System.Collections.Generic.List<T> addedItems = items.Where((source) =>
                        !list.Any((current) =>
                            matcher(current, source)
                        )
                    ).ToList();

                    foreach (T removed in removedItems)
                    {
                        // List.Remove removes the first element equal under default equality, not
                        // under matcher. With duplicates in the list, each pass removes one
                        // occurrence.
                        list.Remove(removed);
                    }
                    // Added items go at the end, so surviving items keep their order ahead of new
                    // ones.
                    list.AddRange(addedItems);
                    return list;
                }
            );
        }

        /// <summary>
        /// 키의 리스트에 항목이 존재하는지 확인
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="item">확인할 항목</param>
        /// <returns>존재 여부</returns>
        public bool ContainsItem(string key, T item)
        {
            if (TryLoadEntry(key, out var list))
                return list.Contains(item);
            return false;
        }

        /// <summary>
        /// 키의 모든 항목을 다른 타입으로 변환
        /// </summary>
        /// <typeparam name="TOutput">변환할 타입</typeparam>
        /// <param name="key">캐시 키</param>
        /// <param name="converter">변환 함수</param>
        /// <returns>변환된 항목 목록</returns>
        public System.Collections.Generic.List<TOutput> ConvertItems<TOutput>(string key, System.Converter<T, TOutput> converter)
        {
            if (!TryLoadEntry(key, out var list))
                return new System.Collections.Generic.List<TOutput>();
            return list.ConvertAll(converter);
        }

        /// <summary>
        /// 특정 키의 리스트를 빈 리스트로 설정
        /// </summary>
        /// <param name="key">캐시 키</param>
        public void ResetKey(string key)
        {
            RTV8sTEf(key, new System.Collections.Generic.List<T>());
        }

        /// <summary>
        /// 특정 키의 인덱스 위치의 항목을 가져오거나 설정
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="index">위치</param>
        public T this[string key, int index]
        {
            get
            {
                return GetItemAt(key, index);
            }
            set
            {
                SetAt(key, index, value);
            }
        }

        /// <summary>
        /// 특정 키의 인덱스 위치에 항목을 가져옴
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="index">가져올 위치</param>
        /// <returns>해당 위치의 항목</returns>
        public T GetItemAt(string key, int index)
        {
            // A missing key and an out-of-range index both end in the same exception, so callers
            // cannot tell them apart. The indexer getter inherits this.
            if (TryLoadEntry(key, out var list) && index >= 0 && index < list.Count)
                return list[index];

            throw new System.IndexOutOfRangeException();
        }

        /// <summary>
        /// 중복을 제거하여 여러 항목을 한번에 추가
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="items">추가할 항목 목록</param>
        /// <param name="comparer">중복 체크에 사용할 비교자 (선택 사항)</param>
        public void UnionWith(string key, System.Collections.Generic.IEnumerable<T> items, System.Collections.Generic.IEqualityComparer<T> comparer = null)
        {
            ModifyList<System.Collections.Generic.List<T>>
            (
                key,
                (list) =>
                {
                    System.Collections.Generic.List<T> union = list.Union(items, comparer).ToList();
                    list.Clear();
                    list.AddRange(union);
                    return list;
                }
            );
        }

        /// <summary>
        /// 특정 키의 리스트를 빈 리스트로 초기화
        /// </summary>
        /// <param name="key">캐시 키</param>
        public void EmptyKey(string key)
        {
            RTV8sTEf(key, new System.Collections.Generic.List<T>());
        }

        /// <summary>
        /// 조건에 맞는 첫 번째 항목의 인덱스를 반환
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="predicate">조건 식</param>
        /// <returns>인덱스 (없으면 -1)</returns>
        public int FindItemIndex(string key, System.Predicate<T> predicate)
        {
            if (!TryLoadEntry(key, out var list))
                return -1;
            // The result is -1 both when the key is missing and when no item matches.
            return list.FindIndex(predicate);
        }

        /// <summary>
        /// 특정 키의 리스트의 끝에 여러 항목을 추가
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="items">추가할 항목 목록</param>
        public void AppendRange(string key, System.Collections.Generic.IEnumerable<T> items)
        {
            UpdateList
            (
                key,
                (list) => list.AddRange(items)
            );
        }

        /// <summary>
        /// 리스트의 모든 항목을 변환 함수의 결과로 교체
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="transform">변환 함수</param>
        public void TransformItems(string key, System.Func<T, T> transform)
        {
            ModifyList<System.Collections.Generic.List<T>>
            (
                key,
                (list) =>
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        // The list is replaced slot by slot in index order. If transform throws
                        // partway, nothing is written back.
                        list[i] = transform(list[i]);
                    }
                    return list;
                }
            );
        }

        /// <summary>
        /// 조건에 맞는 항목을 검색
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="predicate">검색 조건</param>
        /// <returns>조건에 맞는 항목 목록</returns>
        public System.Collections.Generic.List<T> FindAllItems(string key, System.Predicate<T> predicate)
        {
            if (!TryLoadEntry(key, out var list))
                return new System.Collections.Generic.List<T>();
            return list.FindAll(predicate);
        }

        /// <summary>
        /// 특정 조건에 맞는 모든 키의 모든 항목을 검색
        /// </summary>
        /// <param name="predicate">검색 조건</param>
        /// <returns>조건에 맞는 항목 목록</returns>
        public System.Collections.Generic.List<T> FindAllAcrossKeys(System.Predicate<T> predicate)
        {
            System.Collections.Generic.List<T> results = new System.Collections.Generic.List<T>();

            // Entries whose stored list is null are skipped rather than throwing.
            foreach (var list in LoadAll().Values)
            {
                if (list != null)
                {
                    results.AddRange(list.FindAll(predicate));
                }
            }

            return results;
        }

        /// <summary>
        /// 키의 리스트에서 특정 인덱스에 항목 설정
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="index">위치</param>
        /// <param name="item">설정할 항목</param>
        /// <returns>성공 여부</returns>
        public bool SetAt(string key, int index, T item)
        {
            return ModifyList<bool>
            (
                key,
                (list) =>
                {
                    // An out-of-range index returns false and leaves the list as it was. The list
                    // is still written back, and a missing key becomes an empty entry.
                    if (index >= 0 && index < list.Count)
                    {
                        list[index] = item;
                        return true;
                    }
                    return false;
                }
            );

        }

        /// <summary>
        /// 특정 키의 리스트를 빈 리스트로 설정
        /// </summary>
        /// <param name="key">캐시 키</param>
        public void ClearEntries(string key)
        {
            RTV8sTEf(key, new System.Collections.Generic.List<T>());
        }

        /// <summary>
        /// 조건에 맞는 첫 번째 항목을 검색
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="predicate">검색 조건</param>
        /// <returns>조건에 맞는 항목 (없으면 기본값)</returns>
        public T FindItem(string key, System.Predicate<T> predicate)
        {           
            if (!TryLoadEntry(key, out var list))
            {
                // 기본값 반환
                return default;
            }
            // The result is default(T) both for a missing key and for no match. A stored default
            // item cannot be told apart from "not found".
            return list.Find(predicate);
        }

        /// <summary>
        /// 특정 키의 인덱스 위치의 항목을 삭제
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="index">삭제할 위치</param>
        public void RemoveEntryAt(string key, int index)
        {
            ModifyList<System.Collections.Generic.List<T>>
               (
                     key,
                    (list) =>
                    {
                        if (index >= 0 && index < list.Count)
                            list.RemoveAt(index);
                        return list;
                    }
             );
        }

        /// <summary>
        /// 조건에 맞는 항목이 존재하는지 확인
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="predicate">조건 식</param>
        /// <returns>존재 여부</returns>
        public bool ExistsItem(string key, System.Predicate<T> predicate)
        {
            if (TryLoadEntry(key, out var list))
            {
                return list.Exists(predicate);
            }
            return false;
        }

        /// <summary>
        /// 키의 리스트에서 페이지네이션 적용하여 가져오기
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="index">현재 페이지 인덱스 (1부터 시작)</param>
        /// <param name="limit">페이지당 항목 수</param>
        /// <param name="predicate">검색 조건 (선택 사항)</param>
        /// <returns>페이지네이션 적용된 항목 목록</returns>
        public System.Collections.Generic.List<T> GetPage(string key, int index, int limit, System.Predicate<T> predicate = null)
        {
            // A missing key gives an empty page rather than an error.
            if (TryLoadEntry(key, out var list))
            {
                // A null predicate means every item is kept.
                return list.Where((item) =>
                (predicate != null ? predicate(item) : true))
                .Skip(((index - 1) * limit)).Take(limit).ToList();
            }
            return new System.Collections.Generic.List<T>();
        }

        /// <summary>
        /// 특정 키의 리스트를 초기화 (빈 리스트로 설정)
        /// </summary>
        /// <param name="key">캐시 키</param>
        public void ClearItems(string key)
        {
            RTV8sTEf(key, new System.Collections.Generic.List<T>());
        }

        /// <summary>
        /// 키의 각 항목에 대해 특정 액션 수행
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="action">수행할 액션</param>
        public void ForEachItem(string key, System.Action<T> action)
        {
            ModifyList<System.Collections.Generic.List<T>>
            (
                key,
                (list) =>
                {
                    foreach (var item in list)
                    {
                        // A null action is tolerated. Even so, the list is still written back, and
                        // a missing key becomes an empty entry.
                        action?.Invoke(item);
                    }
                    return list;
                }
            );
        }

        /// <summary>
        /// 키의 리스트에 있는 항목 수를 반환
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <returns>항목 수</returns>
        public int CountEntries(string key)
        {
            if (TryLoadEntry(key, out var list))
                return list.Count;
            return 0;
        }

        /// <summary>
        /// 캐시 인스턴스를 초기화합니다.
        /// </summary>
        public KeyedListStore(string name = null, System.Nullable<System.TimeSpan> cacheDuration = default, System.Nullable<System.TimeSpan> accessDuration = default, bool extendDurationOnAccess = true) : base(name, cacheDuration, accessDuration, extendDurationOnAccess)
        {
        }

        /// <summary>
        /// 지정된 조건에 맞는 모든 항목을 삭제
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="predicate">삭제 조건</param>
        /// <returns>삭제된 항목 수</returns>
        public int RemoveWhere(string key, System.Predicate<T> predicate)
        {
            return ModifyList<int>
            (
                key,
                (list) =>
                {
                    // RemoveAll returns how many items were removed. A missing key returns 0 and
                    // leaves an empty entry.
                    return list.RemoveAll(predicate);
                }
            );
        }

        /// <summary>
        /// 모든 키의 모든 항목을 반환
        /// </summary>
        /// <returns>모든 항목 목록</returns>
        public System.Collections.Generic.List<T> GetAllItems()
        {
            System.Collections.Generic.List<T> items = new System.Collections.Generic.List<T>();

            // Items are concatenated in the order LoadAll yields the keys. Items from different
            // keys are not de-duplicated.
            foreach (var list in LoadAll().Values)
            {
                if (list != null)
                {
                    items.AddRange(list);
                }
            }

            return items;
        }

        /// <summary>
        /// 키의 리스트에 액션을 수행한 뒤 다시 저장 (키가 없으면 새 리스트 생성)
        /// </summary>
        private void UpdateList(string key, System.Action<System.Collections.Generic.List<T>> action)
        {
            // A null action exits before loading, so no entry is created.
            if (action is null)
                return;

            // Like ModifyList, this always writes the list back, and on a missing key it stores a
            // fresh list after the action runs.
            if (TryLoadEntry(key, out var list))
            {
                action(list);
                RTV8sTEf(key, list);
            }
            else
            {
                list = new();
                action(list);
                RTV8sTEf(key, list);
            }
        }

        /// <summary>
        /// 지정된 키에 새로운 항목을 추가
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="item">추가할 항목</param>
        public void AddItem(string key, T item)
        {
            // Duplicates are allowed, and each call appends.
            UpdateList(key, (list) => list.Add(item));
        }

        /// <summary>
        /// 특정 키의 리스트를 초기화 (빈 리스트로 설정)
        /// </summary>
        /// <param name="key">캐시 키</param>
        public void ResetEntries(string key)
        {
            RTV8sTEf(key, new System.Collections.Generic.List<T>());
        }

        /// <summary>
        /// 특정 키의 리스트를 초기화 (빈 리스트로 설정)
        /// </summary>
        /// <param name="key">캐시 키</param>
        public void WipeKey(string key)
        {
            RTV8sTEf(key, new System.Collections.Generic.List<T>());
        }

        /// <summary>
        /// 키의 리스트를 정렬
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="comparison">비교 함수</param>
        public void SortItems(string key, System.Comparison<T> comparison)
        {
            ModifyList<System.Collections.Generic.List<T>>
            (
                key,
                (list) =>
                {
                    // List.Sort is not stable, so items that compare equal may change their
                    // relative order.
                    list.Sort(comparison); return list;
                }
            );
        }

        /// <summary>
        /// 조건에 맞는 모든 항목을 변환 함수의 결과로 교체
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="predicate">찾을 조건</param>
        /// <param name="transform">교체할 항목을 만드는 함수</param>
        /// <returns>교체된 항목 수</returns>
        public int ReplaceWhere(string key, System.Predicate<T> predicate, System.Func<T, T> transform)
        {
            return ModifyList<int>
            (
                key,
                (list) =>
                {
                    int replacedCount = 0;
                    for (int i = 0; i < list.Count; i++)
                    {
                        // The predicate is checked against the item before transform runs. Each
                        // matching slot is transformed once, and the count equals the number of
                        // matches: three matching items out of five give 3.
                        if (predicate(list[i]))
                        {
                            list[i] = transform(list[i]);
                            replacedCount++;
                        }
                    }
                    return replacedCount;
                }
            );
        }

        /// <summary>
        /// 특정 키의 인덱스 위치의 항목을 삭제
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="index">삭제할 위치</param>
        public void DropItemAt(string key, int index)
        {
            ModifyList<System.Collections.Generic.List<T>>
           (
                  key,
                 (list) =>
                 {
                     if (index >= 0 && index < list.Count)
                         list.RemoveAt(index);
                     return list;
                 }
          );
        }

        /// <summary>
        /// 키의 리스트에서 항목을 제거
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="item">제거할 항목</param>
        /// <returns>제거 성공 여부</returns>
        public bool RemoveItem(string key, T item)
        {
            return ModifyList<bool>
            (
                key,
                (list) => list.Remove(item),
                false
            );
        }

        /// <summary>
        /// 조건에 맞는 첫 번째 항목 찾아 새로운 항목으로 교체
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="predicate">찾을 조건</param>
        /// <param name="newItem">교체할 항목</param>
        /// <returns>교체 성공 여부</returns>
        public bool ReplaceFirst(string key, System.Predicate<T> predicate, T newItem)
        {
            return ModifyList<bool>
            (
               key,
                (list) =>
                {
                    // Only the first match is replaced. Later matches are left as they were.
                    int index = list.FindIndex(predicate);
                    if (index >= 0)
                    {
                        list[index] = newItem;
                        return true;
                    }
                    return false;
                },
                false
            );
        }

        /// <summary>
        /// 키의 리스트를 초기화 (빈 리스트로 설정)
        /// </summary>
        /// <param name="key">캐시 키</param>
        public void ClearValues(string key)
        {
            RTV8sTEf(key, new System.Collections.Generic.List<T>());
        }

        /// <summary>
        /// 키의 리스트에서 인덱스 위치의 항목 삭제
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="index">삭제할 위치</param>
        public void DeleteItemAt(string key, int index)
        {
            ModifyList<System.Collections.Generic.List<T>>
            (
                  key,
                 (list) =>
                 {
                     if (index >= 0 && index < list.Count)
                         list.RemoveAt(index);
                     return list;
                 }
             );
        }

        /// <summary>
        /// 키의 모든 항목을 특정 속성에 따라 정렬
        /// </summary>
        /// <typeparam name="TKey">정렬 기준 속성 타입</typeparam>
        /// <param name="key">캐시 키</param>
        /// <param name="keySelector">정렬 기준 속성 선택 함수</param>
        /// <param name="ascending">오름차순 여부</param>
        public void SortBy<TKey>(string key, System.Func<T, TKey> keySelector, bool ascending = true)
        {
            ModifyList<System.Collections.Generic.List<T>>
            (
                key,
                (list) =>
                {
                    System.Collections.Generic.List<T> sorted = ascending ?
                        list.OrderBy(keySelector).ToList() :
                        list.OrderByDescending(keySelector).ToList();
                    list.Clear();
                    list.AddRange(sorted);
                    return list;
                }
            );
        }

        /// <summary>
        /// 키의 리스트에서 인덱스 위치의 항목 삭제
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="index">삭제할 위치</param>
        public void EraseItemAt(string key, int index)
        {
            ModifyList<System.Collections.Generic.List<T>>
           (
                  key,
                 (list) =>
                 {
                     if (index >= 0 && index < list.Count)
                         list.RemoveAt(index);
                     return list;
                 }
            );
        }

        /// <summary>
        /// 특정 키의 리스트를 초기화 (빈 리스트로 설정)
        /// </summary>
        /// <param name="key">캐시 키</param>
        public void ResetValues(string key)
        {
            RTV8sTEf(key, new System.Collections.Generic.List<T>());
        }

        /// <summary>
        /// 리스트에서 마지막으로 일치하는 항목의 인덱스를 반환
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="predicate">조건 식</param>
        /// <returns>인덱스 (없으면 -1)</returns>
        public int FindLastItemIndex(string key, System.Predicate<T> predicate)
        {
            if (!TryLoadEntry(key, out var list))
                return -1;
            return list.FindLastIndex(predicate);
        }

        /// <summary>
        /// 특정 키의 인덱스 위치의 항목을 삭제
        /// </summary>
        /// <param name="key">캐시 키</param>
        /// <param name="index">삭제할 위치</param>
        public void RemoveAtPosition(string key, int index)
        {
            ModifyList<System.Collections.Generic.List<T>>
            (
                  key,
                 (list) =>
                 {
                     if (index >= 0 && index < list.Count)
                         list.RemoveAt(index);
                     return list;
                 }
            );
        }
    }
}
