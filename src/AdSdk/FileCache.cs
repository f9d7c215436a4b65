/*
 * Stores objects of type T as one file per key in a folder under Unity's persistent data path.
 * Each object is wrapped in JSON with its save time, then optionally GZip-compressed and
 * AES-encrypted with a key derived from the passphrase. A manifest file in the same folder lists
 * the saved keys: saving adds a key, deleting removes it, and bulk loading, clearing and pruning
 * walk that list. Save, load and remove requests made through the Async methods share one queue,
 * drained in order by a single background task, while clearing, pruning and bulk loading each run
 * on their own Task.Run. Expired entries are deleted when read or during pruning, and results
 * reach callers through callbacks and UnityAction events on the worker thread.
 */
using UnityEngine;
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine.Events;
using OPS.Obfuscator.Attribute;

namespace AdSdk
{
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Namespace: Because the type might be a type called through reflection.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Class: Because the type might be a type called through reflection.")]
    public partial class FileCache<T> where T : class
    {
        // Static configuration
        private const int BUFFER_SIZE = 4096;
        /// <summary>
        /// Fixed salt passed to Rfc2898DeriveBytes together with the security key; encryption and
        /// decryption derive key and IV from the same pair, so changing these bytes leaves existing
        /// files undecryptable and they show up as logged load errors.
        /// </summary>
        private static readonly byte[] KeySalt = System.Text.Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");

        /// <summary>
        /// Age limit for entries. TryLoadEntry compares it with the stored timestamp inclusively,
        /// while pruning and LoadAll compare it with the file's last write time strictly; with 24h,
        /// an entry saved at 10:00 still loads at 10:00 the next day and is deleted at 10:01.
        /// </summary>
        private readonly TimeSpan _defaultExpiration;
        /// <summary>
        /// Time after which a read triggers another background prune.
        /// </summary>
        private readonly TimeSpan _autoMaintenanceInterval;
        private readonly string _storageDirectory;
        /// <summary>
        /// Set at construction and at the start of every PruneExpiredEntries call;
        /// EnsureMaintenanceDone measures elapsed time from it.
        /// </summary>
        private DateTime _lastMaintenanceTime;

        // Configuration
        private readonly string _securityKey;
        /// <summary>
        /// True only when a non-empty key was given; it gates both the entry files and the
        /// manifest, so files written under a different setting fail to read.
        /// </summary>
        private readonly bool _enableEncryption;
        /// <summary>
        /// Applies to entry files only: the manifest is never compressed.
        /// </summary>
        private readonly bool _enableCompression;

        // Asynchronous operation support
        private readonly Queue<Action> _taskQueue = new Queue<Action>();
        /// <summary>
        /// Guarded by locking _taskQueue; it is true while a ProcessQueue loop is running, so
        /// Schedule starts at most one drainer at a time.
        /// </summary>
        private bool _isProcessingQueue = false;
        /// <summary>
        /// Serializes the manifest read-modify-write in AddKeyToManifest, RemoveKeyFromManifest and
        /// ClearAll; a bare LoadManifestData call does not take it.
        /// </summary>
        private readonly object _manifestLock = new object();

        // Event definitions
        public event UnityAction<string> OnLoaded;
        /// <summary>
        /// Raised by DeleteEntry only when a file was actually deleted, including deletions caused
        /// by expiry or pruning.
        /// </summary>
        public event UnityAction<string> OnRemoved;
        /// <summary>
        /// Raised only by TryLoadEntry, after the expired file has been removed; pruning reports
        /// through OnRemoved and OnPruned instead.
        /// </summary>
        public event UnityAction<string> OnExpired;
        /// <summary>
        /// Raised after a successful save, once the file and manifest have been written.
        /// </summary>
        public event UnityAction<string> OnLogged;
        /// <summary>
        /// Raised after every prune pass with its removal count, including zero.
        /// </summary>
        public event UnityAction<int> OnPruned;


        #region Constructor
        /// <summary>
        /// Defaults are 24 hours to expire and 6 hours between automatic prunes; a null or empty
        /// key turns encryption off.
        /// </summary>
        public FileCache(
            string securityKey = null,
            TimeSpan? defaultExpiration = null,
            TimeSpan? autoMaintenanceInterval = null,
            bool enableCompression = true)
        {
            _defaultExpiration = defaultExpiration ?? TimeSpan.FromHours(24);
            _autoMaintenanceInterval = autoMaintenanceInterval ?? TimeSpan.FromHours(6);
            _lastMaintenanceTime = DateTime.Now;

            _securityKey = securityKey;
            _enableEncryption = !string.IsNullOrEmpty(securityKey);
            _enableCompression = enableCompression;

            // The folder name comes from e_C5cZe8() and does not depend on T, so instances share
            // one folder and manifest whenever that call returns the same name.
            _storageDirectory = Path.Combine(Application.persistentDataPath, LocalizedStrings.Messages.e_C5cZe8());
            if (!Directory.Exists(_storageDirectory))
            {
                Directory.CreateDirectory(_storageDirectory);
            }

            // The prune is started without waiting, so it can overlap the first queued operations.
            Task.Run(() => PruneExpiredEntries());
        }
        #endregion

        #region Secure Storage Methods
        #region Save Data
        /// <param name="key">data key identifier</param>
        /// <param name="data">storage object data</param>
        /// <param name="onComplete">callback notification for save success</param>
        public void SaveEntryAsync(string key, T data, Action<bool> onComplete = null)
        {
            // Queued rather than run directly, so saves, loads and removes made through these
            // methods finish in call order; the callback receives Pl_M5SuZ's result on the worker
            // thread.
            Schedule(new Action(() =>
            {
                bool result = Pl_M5SuZ(key, data);
                onComplete?.Invoke(result);
            }));
        }
        #endregion
        #region Load Data
        /// <param name="key">data key identifier</param>
        /// <param name="onComplete">callback passing loaded data</param>
        public void LoadEntryAsync(string key, Action<T> onComplete)
        {
            // The callback receives null for a missing, expired or unreadable entry, since T is a
            // reference type.
            Schedule(new Action(() =>
            {
                T data;
                if (TryLoadEntry(key, out data))
                {
                    onComplete?.Invoke(data);
                }
                else
                {
                    onComplete?.Invoke(default(T));
                }
            }));
        }
        #endregion
        #region Remove Data
        /// <param name="key">data key identifier</param>
        /// <param name="onComplete">callback notification for removal success</param>
        public void RemoveEntryAsync(string key, Action<bool> onComplete = null)
        {
            // The callback gets false when no file existed for the key.
            Schedule(new Action(() =>
            {
                bool result = DeleteEntry(key);
                onComplete?.Invoke(result);
            }));
        }
        #endregion
        #endregion

        #region Other Methods
        #region Clear All Data
        /// <param name="onComplete">callback passing clear success</param>
        public void ClearAllAsync(Action<bool> onComplete = null)
        {
            // Bypasses the operation queue, so it can run between queued saves; only its manifest
            // access is serialized through _manifestLock.
            Task.Run(() =>
            {
                bool isCleared = ClearAll();
                onComplete?.Invoke(isCleared);
            });
        }
        #endregion
        #region Perform Maintenance
        /// <param name="onComplete">callback passing removed entry count</param>
        public void PruneAsync(Action<int> onComplete = null)
        {
            // Also bypasses the queue; the callback receives the same count that OnPruned reports.
            Task.Run(() =>
            {
                int result = PruneExpiredEntries();
                onComplete?.Invoke(result);
            });
        }
        #endregion
        #region Get All Valid Data
        /// <param name="onComplete">callback passing all loadable data dictionary</param>
        public void LoadAllAsync(Action<Dictionary<string, T>> onComplete)
        {
            // Unlike LoadAll, this checks neither file times nor stale manifest keys: expiry is
            // left to TryLoadEntry's timestamp check, and keys with missing files are just
            // skipped.
            Task.Run(() =>
            {
                var result = new Dictionary<string, T>();
                foreach (string key in LoadManifestData())
                {
                    T data;
                    if (TryLoadEntry(key, out data))
                    {
                        result.Add(key, data);
                    }
                }
                onComplete?.Invoke(result);
            });
        }
        #endregion
        #endregion

        #region Background Task Scheduling
        /// <summary>
        /// Enqueueing and the flag check share one lock, so two concurrent calls cannot both start
        /// a drainer.
        /// </summary>
        private void Schedule(Action action)
        {
            lock (_taskQueue)
            {
                _taskQueue.Enqueue(action);
                if (!_isProcessingQueue)
                {
                    _isProcessingQueue = true;
                    Task.Run(ProcessQueue);
                }
            }
        }

        /// <summary>
        /// Actions run outside the lock so new work can be enqueued meanwhile; the empty check,
        /// clearing the flag and leaving happen under the same lock, so a later item is either
        /// picked up here or starts a new loop.
        /// </summary>
        private void ProcessQueue()
        {
            while (true)
            {
                Action action;
                lock (_taskQueue)
                {
                    if (_taskQueue.Count == 0)
                    {
                        _isProcessingQueue = false;
                        break;
                    }
                    action = _taskQueue.Dequeue();
                }

                // Each action is isolated, so an exception, such as one from a caller's callback,
                // is logged and the remaining items still run.
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogError(LocalizedStrings.Messages.D2oOPF86() + e.Message);
                }
            }
        }
        #endregion

        #region Load Data Method
        /// <summary>
        /// Undoes the save pipeline in reverse: read the raw bytes, decrypt, decompress, parse the
        /// JSON, then check the age of the stored timestamp.
        /// </summary>
        public bool TryLoadEntry(string key, out T value)
        {
            // May start a background prune; the load continues without waiting for it.
            EnsureMaintenanceDone();

            string filePath = GetFilePath(key);
            if (File.Exists(filePath))
            {
                try
                {
                    byte[] dataBytes;
                    // Reads the whole file into a buffer sized to the file length.
                    using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, BUFFER_SIZE))
                    {
                        dataBytes = new byte[fs.Length];
                        fs.Read(dataBytes, 0, (int)fs.Length);
                    }

                    if (_enableEncryption)
                    {
                        dataBytes = DecryptData(dataBytes);
                    }

                    if (_enableCompression)
                    {
                        dataBytes = DecompressData(dataBytes);
                    }

                    string json = System.Text.Encoding.UTF8.GetString(dataBytes);
                    TimestampedEntry<T> package = JsonUtility.FromJson<TimestampedEntry<T>>(json);

                    DateTime savedTime;
                    // If the timestamp does not parse, the method falls through to return false
                    // and the file is left in place.
                    if (DateTime.TryParse(package.Timestamp, out savedTime))
                    {
                        DateTime now = DateTime.Now;
                        // Example: with a 24h limit, a timestamp of 09:00 yesterday read at 08:59
                        // today gives 23:59, which loads.
                        if (now - savedTime <= _defaultExpiration)
                        {
                            value = package.Value;
                            OnLoaded?.Invoke(key);
                            return true;
                        }
                        else
                        {
                            // The file and its manifest key are removed before OnExpired fires, so
                            // handlers see the entry already gone.
                            DeleteEntry(key);
                            OnExpired?.Invoke(key);
                            UnityEngine.Debug.Log(LocalizedStrings.Messages.cml() + key);
                        }
                    }
                }
                catch (Exception e)
                {
                    // A wrong key, bad GZip data or bad JSON all end up here; the method returns
                    // false and the file stays on disk.
                    UnityEngine.Debug.LogError(LocalizedStrings.Messages.WWNEJpFa() + key + LocalizedStrings.Messages.f8NZJFJu() + e.Message);
                }
            }

            value = default(T);
            return false;
        }
        #endregion

        #region Compression and Encryption Methods
        /// <summary>
        /// The GZipStream is disposed before ToArray so its final block and footer reach the target
        /// stream.
        /// </summary>
        private byte[] CompressData(byte[] data)
        {
            using (MemoryStream target = new MemoryStream())
            {
                using (GZipStream gzip = new GZipStream(target, CompressionMode.Compress))
                {
                    gzip.Write(data, 0, data.Length);
                }
                return target.ToArray();
            }
        }

        /// <summary>
        /// Expects a complete GZip stream as written by CompressData.
        /// </summary>
        private byte[] DecompressData(byte[] data)
        {
            using (MemoryStream compressedStream = new MemoryStream(data))
            {
                using (GZipStream gzip = new GZipStream(compressedStream, CompressionMode.Decompress))
                {
                    using (MemoryStream decompressedStream = new MemoryStream())
                    {
                        gzip.CopyTo(decompressedStream);
                        return decompressedStream.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Key and IV are taken one after the other from the same derived byte stream; with
        /// Aes.Create defaults that is 32 key bytes followed by 16 IV bytes. The same passphrase
        /// and salt give the same pair each time, which is what lets DecryptData reproduce them.
        /// </summary>
        private byte[] EncryptData(byte[] data)
        {
            using (Aes aes = Aes.Create())
            {
                Rfc2898DeriveBytes keyGenerator = new Rfc2898DeriveBytes(_securityKey, KeySalt);
                aes.Key = keyGenerator.GetBytes(aes.KeySize / 8);
                aes.IV = keyGenerator.GetBytes(aes.BlockSize / 8);

                using (MemoryStream encryptedStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(encryptedStream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(data, 0, data.Length);
                        // Closing flushes the final padded block into the memory stream before
                        // ToArray reads it.
                        cryptoStream.Close();
                    }
                    return encryptedStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Uses the decryptor in write mode: ciphertext goes in and plaintext collects in the
        /// memory stream. A wrong key or damaged data usually surfaces as a padding
        /// CryptographicException on Close.
        /// </summary>
        private byte[] DecryptData(byte[] data)
        {
            using (Aes aes = Aes.Create())
            {
                Rfc2898DeriveBytes keyGenerator = new Rfc2898DeriveBytes(_securityKey, KeySalt);
                aes.Key = keyGenerator.GetBytes(aes.KeySize / 8);
                aes.IV = keyGenerator.GetBytes(aes.BlockSize / 8);

                using (MemoryStream decryptedStream = new MemoryStream())
                {
                    using (CryptoStream cryptoStream = new CryptoStream(decryptedStream, aes.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(data, 0, data.Length);
                        cryptoStream.Close();
                    }
                    return decryptedStream.ToArray();
                }
            }
        }
        #endregion

        #region Manifest Data Operations
        // Load the key manifest
        private List<string> LoadManifestData()
        {
            // The manifest sits beside the entry files under the name from cmn().
            string manifestPath = Path.Combine(_storageDirectory, LocalizedStrings.Messages.cmn());
            if (File.Exists(manifestPath))
            {
                try
                {
                    byte[] encryptedData = File.ReadAllBytes(manifestPath);
                    // Decrypted when encryption is on, but never decompressed, matching
                    // SaveManifestData.
                    byte[] decryptedData = _enableEncryption ? DecryptData(encryptedData) : encryptedData;
                    string json = System.Text.Encoding.UTF8.GetString(decryptedData);
                    return JsonUtility.FromJson<KeyList<string>>(json).Keys;
                }
                catch
                {
                    // Any read, decrypt or parse failure yields an empty list, so the next
                    // AddKeyToManifest replaces such a manifest with a list holding only the new
                    // key.
                    return new List<string>();
                }
            }
            return new List<string>();
        }

        // Save the key manifest
        private void SaveManifestData(List<string> keys)
        {
            try
            {
                // Wrapped because JsonUtility serializes objects, not a bare list at the top
                // level.
                KeyList<string> manifest = new KeyList<string> { Keys = keys };
                string json = JsonUtility.ToJson(manifest);
                byte[] dataBytes = System.Text.Encoding.UTF8.GetBytes(json);

                if (_enableEncryption)
                {
                    dataBytes = EncryptData(dataBytes);
                }

                string manifestPath = Path.Combine(_storageDirectory, LocalizedStrings.Messages.cmn());
                // Replaces the whole manifest file on each write.
                File.WriteAllBytes(manifestPath, dataBytes);
            }
            catch (Exception e)
            {
                // Failures are only logged, so Pl_M5SuZ still returns true when its file was
                // written but the manifest was not.
                UnityEngine.Debug.LogError(LocalizedStrings.Messages.cms() + e.Message);
            }
        }

        /// <summary>
        /// Read-modify-write under the lock; an existing key is skipped, so the manifest holds each
        /// key once.
        /// </summary>
        private void AddKeyToManifest(string key)
        {
            lock (_manifestLock)
            {
                List<string> savedData = LoadManifestData();
                if (!savedData.Contains(key))
                {
                    savedData.Add(key);
                    SaveManifestData(savedData);
                }
            }
        }

        /// <summary>
        /// Rewrites the manifest only when the key was actually present.
        /// </summary>
        private void RemoveKeyFromManifest(string key)
        {
            lock (_manifestLock)
            {
                List<string> savedData = LoadManifestData();
                if (savedData.Remove(key))
                {
                    SaveManifestData(savedData);
                }
            }
        }
        #endregion

        #region Internal Private Methods
        /// <summary>
        /// Example: with a 6h interval and the last prune at 00:00, a read at 06:00 starts one; the
        /// timestamp is reset inside PruneExpiredEntries, not here.
        /// </summary>
        private void EnsureMaintenanceDone()
        {
            if (DateTime.Now - _lastMaintenanceTime >= _autoMaintenanceInterval)
            {
                Task.Run(() => PruneExpiredEntries());
            }
        }

        private string GetFilePath(string key)
        {
            // The key is used directly as the file name, followed by the suffix from cmm().
            return Path.Combine(_storageDirectory, key + LocalizedStrings.Messages.cmm());
        }
        #endregion

        #region Public Data Methods
        // Save Data
        public bool Pl_M5SuZ(string key, T data)
        {
            try
            {
                // The timestamp is local time formatted with the current culture, which
                // TryLoadEntry parses back with DateTime.TryParse.
                TimestampedEntry<T> package = new TimestampedEntry<T> { Value = data, Timestamp = DateTime.Now.ToString() };
                byte[] dataBytes = System.Text.Encoding.UTF8.GetBytes(JsonUtility.ToJson(package));

                // Compressed first and encrypted last, the order TryLoadEntry undoes.
                if (_enableCompression)
                {
                    dataBytes = CompressData(dataBytes);
                }

                if (_enableEncryption)
                {
                    dataBytes = EncryptData(dataBytes);
                }

                // The file is written before the manifest, so a failure here leaves the manifest
                // unchanged and returns false.
                File.WriteAllBytes(GetFilePath(key), dataBytes);
                AddKeyToManifest(key);
                OnLogged?.Invoke(key);
                return true;
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(key + LocalizedStrings.Messages.f8NZJFJu() + e.Message);
                return false;
            }
        }
        // Remove Specified Data
        public bool DeleteEntry(string key)
        {
            string filePath = GetFilePath(key);

            try
            {
                // When no file exists it returns false and leaves the manifest untouched, even if
                // the key is still listed.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);

                    // Deletion order is file, then manifest key, then event and log.
                    RemoveKeyFromManifest(key);

                    OnRemoved?.Invoke(key);

                    UnityEngine.Debug.Log(LocalizedStrings.Messages.TkF3iQ4V() + key);
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(LocalizedStrings.Messages.hcdMyU92() + key + LocalizedStrings.Messages.f8NZJFJu() + e.Message);
                return false;
            }
        }
        // Clear All Data
        public bool ClearAll()
        {
            // Deletes only files named in the manifest; other files in the folder remain. No
            // OnRemoved events are raised for cleared entries.
            try
            {
                lock (_manifestLock)
                {
                    List<string> keys = LoadManifestData();
                    foreach (string key in keys)
                    {
                        string filePath = GetFilePath(key);
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }
                    }
                    string manifestPath = Path.Combine(_storageDirectory, LocalizedStrings.Messages.cmn());
                    // File.Delete does not throw for a missing file, so clearing with no manifest
                    // still succeeds.
                    File.Delete(manifestPath);
                }
                UnityEngine.Debug.Log(LocalizedStrings.Messages.cmo());
                return true;
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(LocalizedStrings.Messages.cmp() + e.Message);
                return false;
            }
        }
        // Perform Maintenance Task
        public int PruneExpiredEntries()
        {
            // Reset first, so reads during a long prune do not start another one.
            _lastMaintenanceTime = DateTime.Now;

            // The loop walks a snapshot of the manifest; removals below rewrite the file, not this
            // list.
            List<string> keys = LoadManifestData();
            int removedCount = 0;

            foreach (string key in keys)
            {
                string filePath = GetFilePath(key);
                // Keys whose files are gone are dropped from the manifest and counted as removed.
                if (!File.Exists(filePath))
                {
                    RemoveKeyFromManifest(key);
                    removedCount++;
                    continue;
                }
                try
                {
                    // Age here comes from the file's last write time, not from the stored
                    // timestamp.
                    DateTime fileTime = File.GetLastWriteTime(filePath);
                    DateTime now = DateTime.Now;
                    if (now - fileTime > _defaultExpiration)
                    {
                        DeleteEntry(key);
                        removedCount++;
                    }
                }
                catch
                {
                    // Any error while reading the file time deletes the entry and counts it.
                    DeleteEntry(key);
                    removedCount++;
                }
            }

            OnPruned?.Invoke(removedCount);

            if (removedCount > 0)
            {
                UnityEngine.Debug.Log(string.Format(LocalizedStrings.Messages.cmv(), removedCount));
            }

            return removedCount;
        }
        // Get All Valid Data
        public Dictionary<string, T> LoadAll()
        {
            // Synchronous variant that also cleans up: missing files lose their manifest key and
            // entries older than the limit by write time are deleted before TryLoadEntry checks
            // the stored timestamp again.
            Dictionary<string, T> validData = new Dictionary<string, T>();
            List<string> keys = LoadManifestData();

            foreach (string key in keys)
            {
                string filePath = GetFilePath(key);
                if (!File.Exists(filePath))
                {
                    RemoveKeyFromManifest(key);
                    continue;
                }

                try
                {
                    DateTime fileTime = File.GetLastWriteTime(filePath);
                    DateTime now = DateTime.Now;
                    if (now - fileTime > _defaultExpiration)
                    {
                        DeleteEntry(key);
                        continue;
                    }

                    T data;
                    if (TryLoadEntry(key, out data))
                    {
                        validData.Add(key, data);
                    }
                }
                catch (Exception e)
                {
                    // A failure for one key is logged and the loop goes on, so the result holds
                    // whatever entries did load.
                    UnityEngine.Debug.LogError(LocalizedStrings.Messages.EtZ0OWO9() + key + LocalizedStrings.Messages.f8NZJFJu() + e.Message);
                }
            }

            return validData;
        }
        // Get Save Directory
        public string GetDirectory()
        {
            return _storageDirectory;
        }
        #endregion


        #region KeyList Class Definition
        /// <summary>
        /// Serialized form of the manifest: a single list field that JsonUtility can write and
        /// read.
        /// </summary>
        [Serializable]
        [NotObfuscatedCause("Namespace: Is a nested class and has no namespace.")]
        [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
        [NotObfuscatedCause("Namespace: Is a nested class and has no namespace.")]
        [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
        private class KeyList<TItem>
        {
            public List<TItem> Keys;
        }

        #endregion

        #region TimestampedEntry Class Definition
        /// <summary>
        /// Stored envelope for each entry; the time is held as a string because JsonUtility does
        /// not serialize DateTime.
        /// </summary>
        [Serializable]
        [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
        [NotObfuscatedCause("Namespace: Is a nested class and has no namespace.")]
        [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
        [NotObfuscatedCause("Namespace: Is a nested class and has no namespace.")]
        private class TimestampedEntry<TEntry>
        {
            public TEntry Value;
            public string Timestamp;
        }
        #endregion
    }
}
