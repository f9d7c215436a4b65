/*
 * Keeps values of type T as one file per key under Unity's persistent data folder. Each file holds
 * the value and its save time as JSON, GZip-compressed when compression is on and then
 * AES-encrypted when a password is given. A separate index file lists the saved keys, and cleanup,
 * bulk load and clear walk that index rather than the folder; saves add to it and deletes remove
 * from it under KeysLock. Entries past the expiry window are deleted when read or during a cleanup
 * pass, which starts on construction and again from loads once the cleanup interval has passed.
 * Async loads, saves and deletes run in order through one queue drained by a single background
 * worker, while async load-all, clear and count calls run directly on the thread pool.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Threading.Tasks;
using OPS.Obfuscator.Attribute;
using UnityEngine;
using UnityEngine.Events;
using System.IO.Compression;
using EventKeys = Localization.EventKeys;

namespace Telemetry
{
    [NotObfuscatedCauseAttribute("Class: Because the type might be a type called through reflection.")]
    [NotObfuscatedCauseAttribute("Namespace: Because the type might be a type called through reflection.")]
    [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public partial class SecureDataStore<T> where T : class
    {
        #region Vars
        private const string StorageName = "SecureDataStorage";
        private const string KeysFileName = "data_keys.bin";
        /// <summary>
        /// Buffer size in bytes for the FileStream that TryLoadEntry reads entry files with.
        /// </summary>
        private const int BufferSize = 4096;
        
        /// <summary>
        /// How long an entry stays valid after it is saved. Loads compare it against the timestamp
        /// stored inside the entry, while cleanup passes compare it against the file's last-write
        /// time.
        /// </summary>
        private readonly TimeSpan _expireDuration;
        /// <summary>
        /// Minimum gap between the automatic cleanup passes that TryLoadEntry starts through
        /// TryScheduleCleanup.
        /// </summary>
        private readonly TimeSpan _cleanupInterval;
        /// <summary>
        /// Set by the constructor and at the start of every FpW6kwHX pass, and read by
        /// TryScheduleCleanup.
        /// </summary>
        private DateTime _lastCleanupTime;
        private readonly string _storagePath;
        private readonly string _password; // 密码
        private readonly bool _useCompression;      // 是否压缩
        private readonly bool _useEncryption;       // 是否加密
        /// <summary>
        /// Fixed salt fed to PBKDF2 together with the password. Because it never changes, the same
        /// password always derives the same key and IV, which is what lets Decrypt read files
        /// written in an earlier run.
        /// </summary>
        private static readonly byte[] Salt = System.Text.Encoding.UTF8.GetBytes("REPLACE_WITH_SALT");
        /// <summary>
        /// True while a ProcessTaskQueue worker is running. It is read and written only inside
        /// lock(_taskQueue), so at most one worker drains the queue at a time.
        /// </summary>
        private bool _isProcessing = false;
        /// <summary>
        /// Pending async operations in arrival order. The queue object also serves as the lock that
        /// guards both itself and _isProcessing.
        /// </summary>
        private readonly Queue<Action> _taskQueue = new Queue<Action>();
        /// <summary>
        /// Static fields of a generic class exist once per T. Stores of different T therefore hold
        /// different locks, even though they all use the same folder and index file.
        /// </summary>
        private static readonly object KeysLock = new object();
        #endregion

        /// <summary>
        /// Raised after a successful save, on the thread that ran it; for SaveEntryAsync that is
        /// the queue worker.
        /// </summary>
        public event UnityAction<string> OnKeyAdded;

        /// <summary>
        /// Raised at the end of every cleanup pass with the number of keys removed in that pass,
        /// including zero.
        /// </summary>
        public event UnityAction<int> OnCountChanged;

        /// <summary>
        /// Raised whenever TryLoadEntry returns an unexpired value, including loads made on behalf
        /// of LoadAll, LoadAllAsync and LoadEntryAsync.
        /// </summary>
        public event UnityAction<string> OnLoaded;

        /// <summary>
        /// Raised by each per-key delete method after its file is deleted. The ClearAll methods
        /// delete files without raising it.
        /// </summary>
        public event UnityAction<string> OnRemoved;

        /// <summary>
        /// Raised only by TryLoadEntry when the stored timestamp is past the expiry window. Cleanup
        /// passes and LoadAll delete expired files without raising it.
        /// </summary>
        public event UnityAction<string> OnExpired;
        
        #region Functions
        /// <summary>
        /// 初始化
        /// </summary>
        public SecureDataStore(string password = null, TimeSpan? expireDuration = null, TimeSpan? cleanupInterval = null, bool useCompression = true)
        {
            // Null arguments fall back to a 24-hour expiry and a 6-hour cleanup interval.
            _expireDuration = expireDuration ?? TimeSpan.FromHours(24);
            _cleanupInterval = cleanupInterval ?? TimeSpan.FromHours(6);
            _lastCleanupTime = DateTime.Now;
            _password = password;
            // Encryption is on only for a non-empty password, and the same flag covers the index
            // file. Files written under a different setting fail to decrypt or parse and end up in
            // the catch paths.
            _useEncryption = !string.IsNullOrEmpty(password);
            _useCompression = useCompression;

            // The folder does not depend on T or on the instance. Every store therefore shares one
            // index file, and shares an entry file whenever two stores use the same key.
            _storagePath = Path.Combine(Application.persistentDataPath, EventKeys.w9isox9y());
            // Created here so that later File.WriteAllBytes calls have a folder to write into.
            if (!Directory.Exists(_storagePath))
                Directory.CreateDirectory(_storagePath);
            // The first cleanup pass starts in the background right away and the constructor does
            // not wait for it, so calls made straight after construction can run alongside it.
            _ = System.Threading.Tasks.Task.Run(() => FpW6kwHX());
        }
        
        /// <summary>
        /// Reads the index file as raw bytes, decrypts them when a password is set, then parses the
        /// JSON into a list. The index is never compressed, even when entries are. Each call
        /// returns a fresh list, so callers can iterate or modify it while the file changes.
        /// </summary>
        private System.Collections.Generic.List<string> LoadKeys()
        {
            string filePath = Path.Combine(_storagePath, EventKeys.caw());
            // 1. 文件不存在直接返回空列表
            if (!File.Exists(filePath))
                return new System.Collections.Generic.List<string>();

            try
            {
                // 2. 读取文件并解析
                byte[] fileBytes;
                // Only the read itself is under KeysLock here. AddKey and RemoveKey hold the same
                // lock around the whole call, and Monitor locks are reentrant for the same thread,
                // so this nested lock does not block them.
                lock (KeysLock) fileBytes = File.ReadAllBytes(filePath);
                byte[] jsonBytes = _useEncryption ? Decrypt(fileBytes) : fileBytes;
                return JsonUtility.FromJson<ListHolder<string>>(
                    Encoding.UTF8.GetString(jsonBytes)
                ).ld;
            }
            catch
            {
                // Any failure, such as corrupt JSON or a wrong password, is treated as an empty
                // index. A following AddKey then saves a list that holds only its new key.
                return new System.Collections.Generic.List<string>();
            }
        }
        
        /// <summary>
        /// Serialises the list, encrypts it when a password is set and overwrites the index file.
        /// Failures are logged rather than thrown, so callers such as AddKey cannot tell whether
        /// the index was written.
        /// </summary>
        private void SaveKeys(System.Collections.Generic.List<string> keys)
        {
            try
            {
                var wrapper = new ListHolder<string>
                {
                    ld = keys // 直接引用，零拷贝
                };
                string json = JsonUtility.ToJson(wrapper);

                byte[] dataBytes = Encoding.UTF8.GetBytes(json);
                if (_useEncryption) dataBytes = Encrypt(dataBytes);
                
                lock (KeysLock)
                    File.WriteAllBytes(
                        Path.Combine(_storagePath, EventKeys.caw()),
                        dataBytes);
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.cax() + ex.Message);
            }
        }
        
        private void AddKey(string key)
        {
            // This is a read-modify-write of the whole index file. It holds KeysLock, so two
            // callers adding keys at the same moment cannot save a list missing the other's key.
            lock (KeysLock)
            {
                var keys = LoadKeys();
                if (!keys.Contains(key))
                {
                    keys.Add(key);
                    SaveKeys(keys);
                }
            }
        }
        
        /// <summary>
        /// Same read-modify-write as AddKey. The file is rewritten only when the key was present,
        /// so removing an absent key leaves the index untouched.
        /// </summary>
        private void RemoveKey(string key)
        {
            lock (KeysLock)
            {
                var keys = LoadKeys();
                if (keys.Remove(key))
                {
                    SaveKeys(keys);
                }
            }
        }
        #endregion
        
        #region Interface functions
        /// <summary>
        /// 读取数据
        /// </summary>
        public bool TryLoadEntry(string key, out T value)
        {
            // This may start a background cleanup pass, and the load continues without waiting for
            // it, so both can touch the same file.
            TryScheduleCleanup();
            string filePath = GetFilePath(key);
            if (File.Exists(filePath))
            {
                try
                {
                    // 1. 读文件 + 解密 + 解压
                    byte[] fileBytes;
                    // FileShare.Read lets other readers open the file at the same time but makes
                    // the open fail while a writer holds it. That failure is caught below like any
                    // other read error.
                    using (FileStream fs = new FileStream(filePath,
                               FileMode.Open, FileAccess.Read,
                               FileShare.Read, BufferSize))
                    {
                        fileBytes = new byte[fs.Length];
                        fs.Read(fileBytes, 0, (int)fs.Length);
                    }

                    // An entry saved with different compression or password settings throws in one
                    // of these two steps. It is then logged and reported as a miss, and the file
                    // is not deleted.
                    if (_useEncryption) fileBytes = Decrypt(fileBytes);
                    if (_useCompression) fileBytes = Decompress(fileBytes);

                    // 2. 解析 JSON → 结构体
                    var wrapper =
                        JsonUtility.FromJson<DataWrapper<T>
                            >(Encoding.UTF8.GetString(fileBytes));

                    // 3. 过期判断
                    if (DateTime.TryParse(wrapper.JwIbJ7LG, out var savedTime))
                    {
                        // Example with the 24-hour default: an entry saved at 10:00 and read at
                        // 09:59 the next day is 23h59m old and is returned. Read at 10:01 it is
                        // 24h01m old and is deleted. When the timestamp does not parse, neither
                        // branch runs and the method returns false with the file kept.
                        if (DateTime.Now - savedTime <= _expireDuration)
                        {
                            value = wrapper.lc;
                            OnLoaded?.Invoke(key);
                            return true;
                        }

                        // Deleting through DeleteStoredEntry drops the key from the index and
                        // fires OnRemoved before OnExpired.
                        DeleteStoredEntry(key);         // 删除过期
                        OnExpired?.Invoke(key);
                        Debug.Log(
                            EventKeys.cwHDMNas() +
                            key);
                    }
                }
                catch (Exception ex)
                {
                    // Read, decrypt, decompress and parse errors all end here, and the file stays
                    // on disk.
                    Debug.LogError(EventKeys.IbbTsqhy() +
                                   key + EventKeys.cba() + ex.Message);
                }
            }
            // Every miss (no file, expired, unparsable timestamp or error) leaves value as null,
            // since T is a class.
            value = default;
            return false;
        }
        
        /// <summary>
        /// 读取数据（异步）
        /// </summary>
        public void LoadEntryAsync(string key, Action<T> callback)
        {
            // Queued behind earlier async saves and deletes, so a load issued after SaveEntryAsync
            // for the same key sees that save. The callback runs on the worker thread and receives
            // null on any miss.
            EnqueueTask(delegate
            {
                if (TryLoadEntry(key, out var data))
                {
                    callback?.Invoke(data);
                    return;
                }
                callback?.Invoke(default);
            });
        }
        
        /// <summary>
        /// 保存数据（异步）
        /// </summary>
        public void SaveEntryAsync(string key, T data, Action<bool> callback = null)
        {
            // The callback runs on the queue worker after the write and the index update, and gets
            // false when RTV8sTEf caught an error.
            Action saveTask = delegate {
                bool result = RTV8sTEf(key, data);
                callback?.Invoke(result);
            };
            // 写操作并发控制
            EnqueueTask(saveTask);
        }
        
        /// <summary>
        /// 保存数据
        /// </summary>
        public bool RTV8sTEf(string key, T data)
        {
            // Writes synchronously on the calling thread, so unlike SaveEntryAsync it is not
            // ordered with queued work. The timestamp is DateTime.Now formatted as text in the
            // current culture, which TryLoadEntry parses back for its expiry check.
            try
            {
                var wrapper = new DataWrapper<T> { lc = data, JwIbJ7LG = DateTime.Now.ToString() };
                byte[] fileBytes = Encoding.UTF8.GetBytes(JsonUtility.ToJson(wrapper));
                // Compressed first and encrypted second, the order TryLoadEntry undoes.
                if (_useCompression) fileBytes = Compress(fileBytes);
                if (_useEncryption) fileBytes = Encrypt(fileBytes);
                // The file is written before the index is touched, so a key is added only after
                // this call's file write succeeded; if the write throws, the index is unchanged.
                File.WriteAllBytes(GetFilePath(key), fileBytes);
                AddKey(key);
                OnKeyAdded?.Invoke(key);
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError(key + EventKeys.cba() + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 清理过期数据，返回删除数量
        /// </summary>
        public int FpW6kwHX()
        {
            // Stamped before the scan, so loads during a long cleanup do not start another one.
            _lastCleanupTime = DateTime.Now;
            // The count includes every key dropped in this pass: missing files, expired files, and
            // files whose write time could not be read. Expiry here uses the file's last-write
            // time rather than the stored timestamp, so no entry is decrypted or parsed.
            int removed = 0;
            // LoadKeys returns a copy, so RemoveKey and DeleteStoredEntry rewriting the index
            // during the loop do not disturb the iteration.
            foreach (string key in LoadKeys())
            {
                string filePath = GetFilePath(key);
                // A listed key with no file is removed from the index and counted, even though no
                // file is deleted.
                if (!File.Exists(filePath))
                {
                    RemoveKey(key);
                    removed++;
                    continue;
                }
                try
                {
                    // Example with a 24-hour window: a file last written 25 hours ago is deleted,
                    // while one written 23 hours ago stays.
                    if (DateTime.Now - File.GetLastWriteTime(filePath) > _expireDuration)
                    {
                        DeleteStoredEntry(key);
                        removed++;
                    }
                }
                catch
                {
                    // The entry is also deleted when reading its write time throws. If that delete
                    // fails, DeleteStoredEntry logs it and returns false, but the count still goes
                    // up.
                    DeleteStoredEntry(key);
                    removed++;
                }
            }
            // Raised on whichever thread ran the pass, which is a pool thread when the pass was
            // started by the constructor, TryScheduleCleanup or the count methods.
            OnCountChanged?.Invoke(removed);
            return removed;
        }

        /// <summary>
        /// 获取所有数据
        /// </summary>
        public Dictionary<string, T> LoadAll()
        {
            // Runs on the caller's thread. Each key is checked for expiry twice: first by the
            // file's write time here, then by the stored timestamp inside TryLoadEntry.
            var result = new Dictionary<string, T>();
            var keys = LoadKeys();
            foreach (string key in keys)
            {
                string filePath = GetFilePath(key);
                // Index entries whose files are gone are pruned as they are found.
                if (!File.Exists(filePath))
                {
                    RemoveKey(key);
                    continue;
                }

                try
                {
                    DateTime lastWrite = File.GetLastWriteTime(filePath);
                    if (DateTime.Now - lastWrite > _expireDuration)
                    {
                        DeleteStoredEntry(key);
                        continue;
                    }

                    // TryLoadEntry may itself start a cleanup pass, and it raises OnLoaded for
                    // each value it returns.
                    if (TryLoadEntry(key, out var data))
                    {
                        // AddKey skips keys that are already listed, so the index normally holds
                        // each key once. A repeated key would make Add throw, and the catch below
                        // would log it.
                        result.Add(key, data);
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogError(EventKeys.yYR6ysDu() + key + EventKeys.cba() + ex.Message);
                }
            }
            return result;
        }
        
        /// <summary>
        /// 获取所有数据（异步）
        /// </summary>
        public void LoadAllAsync(Action<Dictionary<string, T>> callback)
        {
            // Runs on a pool thread outside the task queue, so it is not ordered with queued saves
            // or deletes. It does not prune missing files or pre-check write times; TryLoadEntry
            // returns false for a missing file and deletes expired ones itself. The callback runs
            // on the pool thread.
            _ = Task.Run(delegate
            {
                var result = new Dictionary<string, T>();
                var keys = LoadKeys();
                foreach (string key in keys)
                {
                    if (TryLoadEntry(key, out var data))
                    {
                        result.Add(key, data);
                    }
                }
                callback?.Invoke(result);
            });
        }
        
        /// <summary>
        /// 删除指定数据
        /// </summary>
        public bool DeleteStoredEntry(string key)
        {
            // Deletes the entry file, then drops the key from the index, raises OnRemoved and
            // logs. It returns false when there is no file, and in that case the index is left as
            // it is.
            var filePath = GetFilePath(key);
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    // The index is updated only after File.Delete succeeds. If the delete throws,
                    // the key stays listed and the error is logged.
                    RemoveKey(key);
                    OnRemoved?.Invoke(key);
                    Debug.Log(EventKeys.agBsKFU7() + key);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.vwoGxfPU() + key + EventKeys.cba() + ex.Message);
                return false;
            }
        }
        
        /// <summary>
        /// 删除指定数据
        /// </summary>
        public bool DeleteEntry(string key)
        {
            // Same steps and results as DeleteStoredEntry; only the log message keys differ.
            var filePath = GetFilePath(key);
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    RemoveKey(key);
                    OnRemoved?.Invoke(key);
                    Debug.Log(EventKeys.tWapYyUL() + key);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.doXYCwUH() + key + EventKeys.hcuIPm3v() + ex.Message);
                return false;
            }
        }
        
        public bool WipeEntry(string key)
        {
            // Same steps and results as DeleteEntry, with the same log keys.
            var filePath = GetFilePath(key);
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    RemoveKey(key);
                    OnRemoved?.Invoke(key);
                    Debug.Log(EventKeys.tWapYyUL() + key);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.doXYCwUH() + key + EventKeys.hcuIPm3v() + ex.Message);
                return false;
            }
        }
        
        public bool UnstoreEntry(string key)
        {
            // Same steps and results as DeleteEntry, with the same log keys.
            var filePath = GetFilePath(key);
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    RemoveKey(key);
                    OnRemoved?.Invoke(key);
                    Debug.Log(EventKeys.tWapYyUL() + key);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.doXYCwUH() + key + EventKeys.hcuIPm3v() + ex.Message);
                return false;
            }
        }
        
        public bool PurgeEntry(string key)
        {
            // Same steps and results as DeleteStoredEntry, logged with another set of message
            // keys.
            var filePath = GetFilePath(key);
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    RemoveKey(key);
                    OnRemoved?.Invoke(key);
                    Debug.Log(EventKeys.MrlEl_4M() + key);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.b6b1P6N0() + key + EventKeys.wcpjV91g() + ex.Message);
                return false;
            }
        }
        
        public bool EvictEntry(string key)
        {
            // Same steps and results as PurgeEntry.
            var filePath = GetFilePath(key);
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    RemoveKey(key);
                    OnRemoved?.Invoke(key);
                    Debug.Log(EventKeys.MrlEl_4M() + key);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.b6b1P6N0() + key + EventKeys.wcpjV91g() + ex.Message);
                return false;
            }
        }
        
        public bool ClearEntry(string key)
        {
            // Same steps and results as PurgeEntry.
            var filePath = GetFilePath(key);
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    RemoveKey(key);
                    OnRemoved?.Invoke(key);
                    Debug.Log(EventKeys.MrlEl_4M() + key);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.b6b1P6N0() + key + EventKeys.wcpjV91g() + ex.Message);
                return false;
            }
        }
        
        /// <summary>
        /// 删除指定 key
        /// </summary>
        public bool DropEntry(string key)
        {
            // Same steps, results and log keys as DeleteStoredEntry.
            var filePath = GetFilePath(key);
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    RemoveKey(key);
                    OnRemoved?.Invoke(key);
                    Debug.Log(EventKeys.agBsKFU7() + key);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.vwoGxfPU() + key + EventKeys.cba() + ex.Message);
                return false;
            }
        }
        
        public bool EraseEntry(string key)
        {
            // Same steps, results and log keys as DeleteStoredEntry.
            var filePath = GetFilePath(key);
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    RemoveKey(key);
                    OnRemoved?.Invoke(key);
                    Debug.Log(EventKeys.agBsKFU7() + key);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.vwoGxfPU() + key + EventKeys.cba() + ex.Message);
                return false;
            }
        }
        
        public bool ForgetEntry(string key)
        {
            // Same steps and results as DeleteStoredEntry, logged with another set of message
            // keys.
            var filePath = GetFilePath(key);
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    RemoveKey(key);
                    OnRemoved?.Invoke(key);
                    Debug.Log(EventKeys.Pdhxuynv() + key);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.jizKr4Rm() + key + EventKeys.yMYUV1XB() + ex.Message);
                return false;
            }
        }
        
        public bool DiscardEntry(string key)
        {
            // Same steps and results as ForgetEntry.
            var filePath = GetFilePath(key);
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    RemoveKey(key);
                    OnRemoved?.Invoke(key);
                    Debug.Log(EventKeys.Pdhxuynv() + key);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.jizKr4Rm() + key + EventKeys.yMYUV1XB() + ex.Message);
                return false;
            }
        }
        
        /// <summary>
        /// 删除数据(异步)
        /// </summary>
        public void DeleteEntryDeferred(string key, Action<bool> callback = null)
        {
            // Queues DeleteStoredEntry behind earlier async work. The callback receives its result
            // on the worker thread.
            EnqueueTask(delegate
            {
                bool result = DeleteStoredEntry(key);
                callback?.Invoke(result);
            });
        }
        
        public void DispatchEntryDeletion(string key, Action<bool> callback = null)
        {
            // Same as DeleteEntryDeferred: queues DeleteStoredEntry and hands its result to the
            // callback. The deletion methods below all behave the same way.
            EnqueueTask(delegate
            {
                bool result = DeleteStoredEntry(key);
                callback?.Invoke(result);
            });
        }
        
        public void QueueEntryDeletion(string key, Action<bool> callback = null)
        {
            EnqueueTask(delegate
            {
                bool result = DeleteStoredEntry(key);
                callback?.Invoke(result);
            });
        }
        
        public void EnqueueEntryDeletion(string key, Action<bool> callback = null)
        {
            EnqueueTask(delegate
            {
                bool result = DeleteStoredEntry(key);
                callback?.Invoke(result);
            });
        }
        
        public void PostEntryDeletion(string key, Action<bool> callback = null)
        {
            EnqueueTask(delegate
            {
                bool result = DeleteStoredEntry(key);
                callback?.Invoke(result);
            });
        }
        
        public void SubmitEntryDeletion(string key, Action<bool> callback = null)
        {
            EnqueueTask(delegate
            {
                bool result = DeleteStoredEntry(key);
                callback?.Invoke(result);
            });
        }
        
        public void BeginEntryDeletion(string key, Action<bool> callback = null)
        {
            EnqueueTask(delegate
            {
                bool result = DeleteStoredEntry(key);
                callback?.Invoke(result);
            });
        }
        
        public void ExecuteEntryDeletion(string key, Action<bool> callback = null)
        {
            EnqueueTask(delegate
            {
                bool result = DeleteStoredEntry(key);
                callback?.Invoke(result);
            });
        }
        
        public void StartEntryDeletion(string key, Action<bool> callback = null)
        {
            EnqueueTask(delegate
            {
                bool result = DeleteStoredEntry(key);
                callback?.Invoke(result);
            });
        }
        
        public void ApplyEntryDeletion(string key, Action<bool> callback = null)
        {
            EnqueueTask(delegate
            {
                bool result = DeleteStoredEntry(key);
                callback?.Invoke(result);
            });
        }
        
        public void HandleEntryDeletion(string key, Action<bool> callback = null)
        {
            EnqueueTask(delegate
            {
                bool result = DeleteStoredEntry(key);
                callback?.Invoke(result);
            });
        }
        
        public void ProcessEntryDeletion(string key, Action<bool> callback = null)
        {
            EnqueueTask(delegate
            {
                bool result = DeleteStoredEntry(key);
                callback?.Invoke(result);
            });
        }
        
        public void ChainEntryDeletion(string key, Action<bool> callback = null)
        {
            EnqueueTask(delegate
            {
                bool result = DeleteStoredEntry(key);
                callback?.Invoke(result);
            });
        }
        
        public void PerformEntryDeletion(string key, Action<bool> callback = null)
        {
            EnqueueTask(delegate
            {
                bool result = DeleteStoredEntry(key);
                callback?.Invoke(result);
            });
        }
        
        public void CommitEntryDeletion(string key, Action<bool> callback = null)
        {
            EnqueueTask(delegate
            {
                bool result = DeleteStoredEntry(key);
                callback?.Invoke(result);
            });
        }
        
        public void InvokeEntryDeletion(string key, Action<bool> callback = null)
        {
            EnqueueTask(delegate
            {
                bool result = DeleteStoredEntry(key);
                callback?.Invoke(result);
            });
        }
        
        /// <summary>
        /// 清除所有数据
        /// </summary>
        public bool ClearAllItems()
        {
            // Deletes every file the index lists and then the index file itself. No per-key events
            // are raised, and files not listed in the index are left in the folder.
            try
            {
                var keys = LoadKeys();
                foreach (string key in keys)
                {
                    var filePath = GetFilePath(key);
                    // Entries that are already gone are skipped. A delete that throws stops the
                    // loop and leaves the index in place, so a later call can still find the
                    // remaining keys.
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                // Held under KeysLock so that this delete cannot interleave with an AddKey or
                // RemoveKey rewrite of the same file.
                lock (KeysLock) File.Delete(Path.Combine(_storagePath, EventKeys.caw()));
                Debug.Log(EventKeys.caz());
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.zMBBlGjB() + ex.Message);
                return false;
            }
        }
        
        public bool ClearAllData()
        {
            // Deletes the listed entry files like ClearAllItems, then deletes the file named by
            // EventKeys.cbd() in the storage folder without taking KeysLock. File.Delete does not
            // throw when that file is absent.
            try
            {
                var keys = LoadKeys();
                foreach (string key in keys)
                {
                    var filePath = GetFilePath(key);
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                File.Delete(Path.Combine(_storagePath, EventKeys.cbd()));
                Debug.Log(EventKeys.FtHRIXyN());
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.hNQaQVjf() + ex.Message);
                return false;
            }
        }
        
        public bool ClearAllPairs()
        {
            // Same steps as ClearAllData.
            try
            {
                var keys = LoadKeys();
                foreach (string key in keys)
                {
                    var filePath = GetFilePath(key);
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                File.Delete(Path.Combine(_storagePath, EventKeys.cbd()));
                Debug.Log(EventKeys.FtHRIXyN());
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.hNQaQVjf() + ex.Message);
                return false;
            }
        }
        
        public bool ClearAllFiles()
        {
            // Same steps as ClearAllData.
            try
            {
                var keys = LoadKeys();
                foreach (string key in keys)
                {
                    var filePath = GetFilePath(key);
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                File.Delete(Path.Combine(_storagePath, EventKeys.cbd()));
                Debug.Log(EventKeys.FtHRIXyN());
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.hNQaQVjf() + ex.Message);
                return false;
            }
        }
        
        public bool ClearAllBlobs()
        {
            // Same steps as ClearAllData.
            try
            {
                var keys = LoadKeys();
                foreach (string key in keys)
                {
                    var filePath = GetFilePath(key);
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                File.Delete(Path.Combine(_storagePath, EventKeys.cbd()));
                Debug.Log(EventKeys.FtHRIXyN());
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.hNQaQVjf() + ex.Message);
                return false;
            }
        }
        
        public bool ClearAllKeys()
        {
            // Same steps as ClearAllData.
            try
            {
                var keys = LoadKeys();
                foreach (string key in keys)
                {
                    var filePath = GetFilePath(key);
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                File.Delete(Path.Combine(_storagePath, EventKeys.cbd()));
                Debug.Log(EventKeys.FtHRIXyN());
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.hNQaQVjf() + ex.Message);
                return false;
            }
        }
        
        public bool ClearAllValues()
        {
            // Same steps as ClearAllData, except that the final delete targets the file named by
            // EventKeys.FnFEtD92() and the log keys differ.
            try
            {
                var keys = LoadKeys();
                foreach (string key in keys)
                {
                    var filePath = GetFilePath(key);
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                File.Delete(Path.Combine(_storagePath, EventKeys.FnFEtD92()));
                Debug.Log(EventKeys.cbe());
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.cbf() + ex.Message);
                return false;
            }
        }
        
        public bool ClearAllGroups()
        {
            // Same steps as ClearAllData, except that the final delete targets the file named by
            // EventKeys.f2ysEMzQ() and the log keys differ.
            try
            {
                var keys = LoadKeys();
                foreach (string key in keys)
                {
                    var filePath = GetFilePath(key);
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                File.Delete(Path.Combine(_storagePath, EventKeys.f2ysEMzQ()));
                Debug.Log(EventKeys.fK2h_8t9());
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.YkrYMTFd() + ex.Message);
                return false;
            }
        }
        
        public bool ClearAllEntries()
        {
            // Same steps as ClearAllGroups.
            try
            {
                var keys = LoadKeys();
                foreach (string key in keys)
                {
                    var filePath = GetFilePath(key);
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                File.Delete(Path.Combine(_storagePath, EventKeys.f2ysEMzQ()));
                Debug.Log(EventKeys.fK2h_8t9());
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.YkrYMTFd() + ex.Message);
                return false;
            }
        }
        
        public bool ClearAllRecords()
        {
            // Same steps as ClearAllGroups.
            try
            {
                var keys = LoadKeys();
                foreach (string key in keys)
                {
                    var filePath = GetFilePath(key);
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                File.Delete(Path.Combine(_storagePath, EventKeys.f2ysEMzQ()));
                Debug.Log(EventKeys.fK2h_8t9());
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.YkrYMTFd() + ex.Message);
                return false;
            }
        }
        
        public bool ClearAllCache()
        {
            // Same steps as ClearAllGroups.
            try
            {
                var keys = LoadKeys();
                foreach (string key in keys)
                {
                    var filePath = GetFilePath(key);
                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }
                }
                File.Delete(Path.Combine(_storagePath, EventKeys.f2ysEMzQ()));
                Debug.Log(EventKeys.fK2h_8t9());
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError(EventKeys.YkrYMTFd() + ex.Message);
                return false;
            }
        }
        
        /// <summary>
        /// 清除所有数据(异步)
        /// </summary>
        public void ClearEntriesAsync(Action<bool> callback = null)
        {
            // Runs ClearAllItems on a pool thread outside the task queue, so queued saves may run
            // before or after it. The callback runs on that pool thread.
            _ = Task.Run(delegate
            {
                bool result = ClearAllItems();
                callback?.Invoke(result);
            });
        }
        
        public void ClearEntriesDeferred(Action<bool> callback = null)
        {
            // Same as ClearEntriesAsync.
            _ = Task.Run(delegate
            {
                bool result = ClearAllItems();
                callback?.Invoke(result);
            });
        }
        
        public void GetCountAsync(Action<int> callback = null)
        {
            // Runs a full cleanup pass on a pool thread and passes the callback the number of
            // entries that pass removed, not the number still stored.
            _ = Task.Run(delegate
            {
                int count = FpW6kwHX();
                callback?.Invoke(count);
            });
        }
        
        public void CountEntriesAsync(Action<int> callback = null)
        {
            // Same as GetCountAsync, as are the count methods below.
            _ = Task.Run(delegate
            {
                int count = FpW6kwHX();
                callback?.Invoke(count);
            });
        }
        
        public void CountEntriesDeferred(Action<int> callback = null)
        {
            _ = Task.Run(delegate
            {
                int count = FpW6kwHX();
                callback?.Invoke(count);
            });
        }
        
        public void FetchCountAsync(Action<int> callback = null)
        {
            _ = Task.Run(delegate
            {
                int count = FpW6kwHX();
                callback?.Invoke(count);
            });
        }
        
        public void QueryCountAsync(Action<int> callback = null)
        {
            _ = Task.Run(delegate
            {
                int count = FpW6kwHX();
                callback?.Invoke(count);
            });
        }
        
        public void ReadCountAsync(Action<int> callback = null)
        {
            _ = Task.Run(delegate
            {
                int count = FpW6kwHX();
                callback?.Invoke(count);
            });
        }
        
        /// <summary>
        /// 返回路径
        /// </summary>
        public string GetStorageLocation() => _storagePath;

        /// <summary>
        /// This getter and the ones below all return the same folder as GetStorageLocation.
        /// </summary>
        public string GetStorageFolder() => _storagePath;

        public string GetStorageRoot() => _storagePath;

        public string GetRootFolder() => _storagePath;

        public string GetStorageDirectory() => _storagePath;

        public string GetStoragePath() => _storagePath;

        public string GetBaseDirectory() => _storagePath;
        #endregion
        
        #region Private functions
        // 加密
        private byte[] Encrypt(byte[] data)
        {
            // AES with the library's default mode and padding. Key and IV both come from PBKDF2
            // over the password and Salt, so every file encrypted under a given password uses the
            // same pair.
            using (Aes aes = Aes.Create())
            {
                var pbkdf2 = new Rfc2898DeriveBytes(_password, Salt);
                // Successive GetBytes calls continue one derived stream. With the 256-bit default
                // key size, the first 32 bytes become the key and the next 16 become the IV.
                aes.Key = pbkdf2.GetBytes(aes.KeySize / 8);
                aes.IV = pbkdf2.GetBytes(aes.BlockSize / 8);

                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(data, 0, data.Length);
                        // Closing the CryptoStream flushes the final padded block into ms. ToArray
                        // still works on the closed MemoryStream and returns the complete
                        // ciphertext.
                        cs.Close();
                    }
                    return ms.ToArray();
                }
            }
        }

        // 解密
        private byte[] Decrypt(byte[] data)
        {
            // Rebuilds the same key and IV as Encrypt from the same password and salt. With a
            // wrong password the padding check on the last block usually fails and throws, and
            // every caller catches that.
            using (Aes aes = Aes.Create())
            {
                var pbkdf2 = new Rfc2898DeriveBytes(_password, Salt);
                aes.Key = pbkdf2.GetBytes(aes.KeySize / 8);
                aes.IV = pbkdf2.GetBytes(aes.BlockSize / 8);

                using (MemoryStream ms = new MemoryStream())
                {
                    // The ciphertext is written into a CryptoStream in write mode, so the
                    // plaintext accumulates in ms.
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(data, 0, data.Length);
                        cs.Close();
                    }
                    return ms.ToArray();
                }
            }
        }
        
        //GZip压缩
        private byte[] Compress(byte[] data)
        {
            using (var ms = new MemoryStream())
            {
                // The GZipStream must be disposed before ms.ToArray, because disposing writes the
                // remaining compressed data and the GZip trailer.
                using (var gzip = new GZipStream(ms, CompressionMode.Compress))
                {
                    gzip.Write(data, 0, data.Length);
                }
                return ms.ToArray();
            }
        }

        //GZip解压缩
        private byte[] Decompress(byte[] data)
        {
            // Throws on input that is not GZip data, for example an entry saved with compression
            // off and read with it on.
            using (var ms = new MemoryStream(data))
            using (var gzip = new GZipStream(ms, CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                gzip.CopyTo(output);
                return output.ToArray();
            }
        }
        
        /// <summary>
        /// Adds the task and starts a worker only when none is running, so queued tasks never run
        /// in parallel with each other.
        /// </summary>
        private void EnqueueTask(Action task)
        {
            lock (_taskQueue)
            {
                _taskQueue.Enqueue(task);
                if (!_isProcessing)
                {
                    _isProcessing = true;
                    _ = System.Threading.Tasks.Task.Run(ProcessTaskQueue);
                }
            }
        }
        
        /// <summary>
        /// Runs tasks one at a time in the order they were queued. Each task runs outside the lock
        /// so new work can be queued meanwhile, and an exception is logged before the loop moves on
        /// to the next task.
        /// </summary>
        private void ProcessTaskQueue()
        {
            while (true)
            {
                Action task;
                lock (_taskQueue)
                {
                    // The flag is cleared in the same lock that found the queue empty. A task
                    // enqueued while the worker is finishing is therefore either dequeued by this
                    // worker or starts a new one, and no task is left waiting without a worker.
                    if (_taskQueue.Count == 0)
                    {
                        _isProcessing = false;
                        break;
                    }
                    task = _taskQueue.Dequeue();
                }
                try { task(); }
                catch (Exception ex)
                {
                    Debug.LogError(EventKeys.cZf2IM81() + ex.Message);
                }
            }
        }
        
        /// <summary>
        /// The key is used unchanged as the file name, followed by the suffix from
        /// EventKeys.grmk6YYK(), so a key must be valid inside a file name.
        /// </summary>
        private string GetFilePath(string key)
        {
            return Path.Combine(_storagePath, key + EventKeys.grmk6YYK());
        }
        
        private void TryScheduleCleanup()
        {
            // Example with the 6-hour default: if the last pass was stamped at 00:00, a load at
            // 05:59 starts nothing and a load at 06:00 starts a pass on a pool thread.
            if (DateTime.Now - _lastCleanupTime >= _cleanupInterval)
            {
                _ = Task.Run(() => FpW6kwHX());
            }
        }
        #endregion
        
        #region Data classes
        /// <summary>
        /// Stored form of one entry: lc holds the value and JwIbJ7LG holds the save time as text.
        /// </summary>
        [Serializable]
        [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
        [NotObfuscatedCauseAttribute("Namespace: Is a nested class and has no namespace.")]
        private class DataWrapper<TValue>
        {
            // 字段名即 JSON 键名，保持不变以兼容已存数据
            public TValue lc;
            /// <summary>
            /// Written with DateTime.Now.ToString() and read with DateTime.TryParse, both of which
            /// use the current culture. The text therefore round-trips only while the culture stays
            /// the same; when parsing fails, the load returns false and keeps the file.
            /// </summary>
            public string JwIbJ7LG;
        }
        
        /// <summary>
        /// Wraps the key list in an object because JsonUtility serialises objects, not bare lists;
        /// ld holds the keys.
        /// </summary>
        [Serializable]
        [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
        [NotObfuscatedCauseAttribute("Namespace: Is a nested class and has no namespace.")]
        private class ListHolder<TItem>
        {
            // 字段名即 JSON 键名，保持不变以兼容已存数据
            public System.Collections.Generic.List<TItem> ld;
        }
        #endregion
    }
}
