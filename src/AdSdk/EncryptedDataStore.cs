/*
 * Keeps one process-wide string-keyed dictionary of settings that is loaded from and saved to a
 * single JSON file on disk, AES-encrypted when a key is given. One of the many open methods is
 * called first and fixes the path and key, reading any existing file into memory; any read or
 * write made before that opens the default file with DerivedKey. Getters and setters work on the
 * in-memory dictionary under a reader/writer lock, and setters raise a dirty flag. Saving copies
 * the dictionary, serializes and optionally encrypts it, then swaps a temp file into place under a
 * semaphore. A background loop, started through LoadStoreFile or one of the start methods, saves
 * on a fixed interval whenever the dirty flag is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Newtonsoft.Json;

namespace AdSdk
{
    /// <summary>
    /// All state is static, so the whole process shares one file path, one key, one dictionary and
    /// at most one auto-save loop; the many public wrappers all funnel into GetValue, SetValue, the
    /// open routine, the write routine, the loop routine or the cancel routine.
    /// </summary>
    public static class EncryptedDataStore
    {
        /// <summary>
        /// Set by the first open call and never changed afterwards; the write methods put their
        /// temp file next to it and then move that file onto this path.
        /// </summary>
        private static string filePath;
        /// <summary>
        /// A null key means the file is read and written as plain UTF-8 JSON; otherwise it is used
        /// as the AES key, which Aes accepts only at 16, 24 or 32 bytes (DerivedKey is 32).
        /// </summary>
        private static byte[] encryptionKey;
        /// <summary>
        /// Replaced as a whole when a file is loaded, so code must look it up through dataLock each
        /// time rather than hold on to the reference. After a reload its values are Json.NET types:
        /// whole numbers come back as long and decimals as double.
        /// </summary>
        private static Dictionary<string, object> data = new Dictionary<string, object>();
        /// <summary>
        /// Guards data only: lookups share the read lock, changes and the swap on load take the
        /// write lock. No file I/O or encryption happens while it is held.
        /// </summary>
        private static readonly ReaderWriterLockSlim dataLock = new ReaderWriterLockSlim();
        /// <summary>
        /// Lets one file write run at a time across every write method; a SemaphoreSlim is used
        /// because the lock is held across awaits, which ReaderWriterLockSlim, being tied to a
        /// thread, cannot do.
        /// </summary>
        private static readonly SemaphoreSlim fileLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Set at the end of the first open call, after which every open method returns at once and
        /// EnsureInitialized stops opening the default file.
        /// </summary>
        private static bool isInitialized = false;
        /// <summary>
        /// Non-null while an auto-save loop runs; the start methods check it so only one loop
        /// exists, and the cancel methods cancel, dispose and null it.
        /// </summary>
        private static CancellationTokenSource autoSaveCts;
        /// <summary>
        /// Written by setters on any thread and read and cleared by the loop's thread pool thread;
        /// volatile makes each thread see the latest value.
        /// </summary>
        private static volatile bool isDirty = false;
        /// <summary>
        /// Read on every loop iteration rather than captured, and overwritten only by the start
        /// call that actually begins a loop.
        /// </summary>
        private static int autoSaveIntervalMs = 5000;
        /// <summary>
        /// Computed during type initialization, so the 100,000-iteration PBKDF2 run in
        /// DeriveMasterKey happens before the class's static fields are first used, even when a
        /// caller later opens a file with its own key. The password comes from
        /// LocalizedStrings.Messages.WTSstxsT().
        /// </summary>
        public static readonly byte[] DerivedKey = DeriveMasterKey(LocalizedStrings.Messages.WTSstxsT(), Encoding.UTF8.GetBytes("YOUR_SALT_HERE"));

        /// <summary>
        /// The float is boxed into data as float; once saved and reloaded it comes back as a
        /// double, which GetValue&lt;float&gt; turns back into a float.
        /// </summary>
        public static void SetFloatSetting(string key, float value)
        {
            SetValue<float>(key, value);
        }

        /// <summary>
        /// A bool is stored as JSON true or false and reloads as a bool, so GetValue&lt;bool&gt;
        /// takes its direct path both before and after a reload.
        /// </summary>
        public static void SetBoolSetting(string key, bool value)
        {
            SetValue<bool>(key, value);
        }

        /// <summary>
        /// Goes through LoadStoreFile, so it opens the file under Application.persistentDataPath
        /// with DerivedKey and then starts a 3000 ms auto-save loop; LoadAccountFile and
        /// LoadSessionFile pass the same file name.
        /// </summary>
        public static void LoadProfileFile()
        {
            LoadStoreFile(Path.Combine(Application.persistentDataPath, LocalizedStrings.Messages.p7D2Wax0()));
        }

        /// <summary>
        /// Returns defaultValue for a missing key. A value of another type is turned into text by
        /// Convert.ChangeType, so a stored int 7 gives "7" and a stored true gives "True".
        /// </summary>
        public static string GetString(string key, string defaultValue = "")
        {
            return GetValue<string>(key, defaultValue);
        }

        /// <summary>
        /// Same lookup as GetString.
        /// </summary>
        public static string GetStringValue(string key, string defaultValue = "")
        {
            return GetValue<string>(key, defaultValue);
        }

        public static void SetBoolEntry(string key, bool value)
        {
            SetValue<bool>(key, value);
        }

        /// <summary>
        /// Same lookup as GetString; a key holding null returns null rather than defaultValue.
        /// </summary>
        public static string GetTextValue(string key, string defaultValue = "")
        {
            return GetValue<string>(key, defaultValue);
        }

        /// <summary>
        /// Uses the same file name as LoadDefaultFile, which is the file EnsureInitialized opens
        /// when nothing was opened first.
        /// </summary>
        public static void LoadUserFile()
        {
            LoadStoreFile(Path.Combine(Application.persistentDataPath, LocalizedStrings.Messages.JOcH_4L5()));
        }

        /// <summary>
        /// Fixes the store's path and key and loads the file if it exists. Only the first open call
        /// in the process has any effect.
        /// </summary>
        public static void OpenEncryptedFile(string path, byte[] key)
        {
            // A later call with another path or key is ignored without error, and the store keeps
            // the first file.
            if (isInitialized)
                return;
            // A null path throws before any field changes, so a failed call leaves the store
            // unopened; the exception's parameter name comes from LocalizedStrings.
            filePath = path ?? throw new ArgumentNullException(LocalizedStrings.Messages.dlz());
            // Stored before the file is read because Decrypt and the later writes both read the
            // field.
            encryptionKey = key;
            // With no file on disk, data is left as it is (empty on first use) and the store still
            // counts as opened; the first save creates the file.
            if (File.Exists(filePath))
                try
                {
                    string json;
                    // Decrypt expects the layout Encrypt writes: a 16-byte IV followed by the
                    // ciphertext.
                    if (encryptionKey != null) json = Decrypt(File.ReadAllBytes(filePath));
                    else json = File.ReadAllText(filePath);
                    // Json.NET returns null for empty text or the literal null, and the check then
                    // keeps the current dictionary instead of setting data to null.
                    var loaded = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    if (loaded != null)
                    {
                        // The swap takes the write lock so a thread already holding the read lock
                        // in GetValue finishes its lookup on one dictionary.
                        dataLock.EnterWriteLock();
                        try
                        {
                            data = loaded;
                        }
                        finally
                        {
                            dataLock.ExitWriteLock();
                        }
                    }
                }
                catch
                {
                    // Any failure while reading, decrypting or parsing, such as a wrong key, a
                    // file under 16 bytes, bad padding or invalid JSON, leaves an empty store; a
                    // later save writes that store over the file.
                    dataLock.EnterWriteLock();
                    try
                    {
                        data = new Dictionary<string, object>();
                    }
                    finally
                    {
                        dataLock.ExitWriteLock();
                    }
                }
            // Set after a failed load too, so the store is not reopened later with a different
            // key.
            isInitialized = true;
        }

        public static void SetFloatEntry(string key, float value)
        {
            SetValue<float>(key, value);
        }

        /// <summary>
        /// Opens through LoadStoreFile with the file name from umiTIApy; LoadSettingsFile,
        /// LoadArchiveFile and LoadBackupFile pass the same name.
        /// </summary>
        public static void LoadConfigFile()
        {
            LoadStoreFile(Path.Combine(Application.persistentDataPath, LocalizedStrings.Messages.umiTIApy()));
        }

        /// <summary>
        /// Same steps as OpenEncryptedFile, with the same first-call-wins rule and the same empty
        /// store on any read failure.
        /// </summary>
        public static void OpenFileWithKey(string path, byte[] key)
        {
            if (isInitialized)
                return;
            filePath = path ?? throw new ArgumentNullException(LocalizedStrings.Messages.dlz());
            encryptionKey = key;
            if (File.Exists(filePath))
                try
                {
                    string json;
                    if (encryptionKey != null) json = Decrypt(File.ReadAllBytes(filePath));
                    else json = File.ReadAllText(filePath);
                    var loaded = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    if (loaded != null)
                    {
                        dataLock.EnterWriteLock();
                        try
                        {
                            data = loaded;
                        }
                        finally
                        {
                            dataLock.ExitWriteLock();
                        }
                    }
                }
                catch
                {
                    dataLock.EnterWriteLock();
                    try
                    {
                        data = new Dictionary<string, object>();
                    }
                    finally
                    {
                        dataLock.ExitWriteLock();
                    }
                }
            isInitialized = true;
        }

        public static void SetFloatValue(string key, float value)
        {
            SetValue<float>(key, value);
        }

        /// <summary>
        /// Starts the background loop that saves through StartRefreshAsync every intervalMs
        /// milliseconds; every other start method runs this same loop.
        /// </summary>
        public static void StartAutoSave(int intervalMs = 5000)
        {
            // Returns while a loop runs, so a second start keeps the first loop's interval; a new
            // loop can start only after a cancel method has nulled autoSaveCts.
            if (autoSaveCts != null) return;
            autoSaveIntervalMs = intervalMs;
            autoSaveCts = new CancellationTokenSource();
            CancellationToken token = autoSaveCts.Token;
            // The task is not awaited by the caller; passing the token means the task never begins
            // if the token is cancelled before the thread pool picks it up.
            Task.Run(async () =>
                {
                    while (!token.IsCancellationRequested)
                    {
                        // The delay comes first, so the first save happens one interval after
                        // start. Cancelling makes Delay throw OperationCanceledException, which
                        // lies outside the inner try and ends the loop.
                        await Task.Delay(autoSaveIntervalMs, token).ConfigureAwait(false);
                        // StartRefreshAsync writes only when isDirty is set and sets it again if the
                        // write fails; the failure is swallowed here, so the next tick tries again.
                        try { await StartRefreshAsync().ConfigureAwait(false); }
                        catch { }
                    }
                },
                token);
        }

        public static void SetBoolValue(string key, bool value)
        {
            SetValue<bool>(key, value);
        }

        /// <summary>
        /// Empties the dictionary and raises isDirty, so the loop writes an empty store on its next
        /// tick; ClearStore empties it without raising the flag.
        /// </summary>
        public static void ClearEntries()
        {
            EnsureInitialized();
            dataLock.EnterWriteLock();
            try { data.Clear(); }
            finally { dataLock.ExitWriteLock(); }
            isDirty = true;
        }

        /// <summary>
        /// Writes the whole store at once whether or not isDirty is set, and leaves the flag as it
        /// is.
        /// </summary>
        public static async Task StartFlushAsync()
        {
            EnsureInitialized();
            Dictionary<string, object> snapshot;
            // Copies the dictionary under the read lock so serialization, encryption and disk I/O
            // run without blocking setters; changes made after the copy are not in this write.
            dataLock.EnterReadLock();
            try
            {
                snapshot = new Dictionary<string, object>(data);
            }
            finally { dataLock.ExitReadLock(); }
            // The copy is shallow: a mutable value object is shared with data and is serialized as
            // it is at this moment.
            string json = JsonConvert.SerializeObject(snapshot);
            byte[] bytes;
            // With no key the file holds plain UTF-8 JSON, matching the ReadAllText branch of the
            // open methods.
            if (encryptionKey != null) bytes = Encrypt(json);
            else bytes = Encoding.UTF8.GetBytes(json);
            // Every write method waits on this one semaphore, so two writes never interleave their
            // temp-file and move steps.
            await fileLock.WaitAsync().ConfigureAwait(false);
            try
            {
                // The full content goes to a temp file beside the real one first, so a failed
                // write leaves the previous file in place.
                string path = filePath + LocalizedStrings.Messages.bz542ixx();
                await File.WriteAllBytesAsync(path, bytes).ConfigureAwait(false);
                // File.Move without an overwrite argument throws when the target exists, so the
                // old file is deleted just before the move.
                if (File.Exists(filePath)) File.Delete(filePath);
                File.Move(path, filePath);
            }
            finally { fileLock.Release(); }
        }

        /// <summary>
        /// Same file name as LoadProfileFile; once either has opened the store, the other only
        /// starts the loop if none is running.
        /// </summary>
        public static void LoadAccountFile()
        {
            LoadStoreFile(Path.Combine(Application.persistentDataPath, LocalizedStrings.Messages.p7D2Wax0()));
        }

        /// <summary>
        /// Same steps as OpenEncryptedFile; only the name given to ArgumentNullException for a null
        /// path comes from a different LocalizedStrings method.
        /// </summary>
        public static void LoadEncryptedStore(string path, byte[] key)
        {
            if (isInitialized)
                return;
            filePath = path ?? throw new ArgumentNullException(LocalizedStrings.Messages.XfGqf2TX());
            encryptionKey = key;
            if (File.Exists(filePath))
                try
                {
                    string json;
                    if (encryptionKey != null) json = Decrypt(File.ReadAllBytes(filePath));
                    else json = File.ReadAllText(filePath);
                    var loaded = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    if (loaded != null)
                    {
                        dataLock.EnterWriteLock();
                        try
                        {
                            data = loaded;
                        }
                        finally
                        {
                            dataLock.ExitWriteLock();
                        }
                    }
                }
                catch
                {
                    dataLock.EnterWriteLock();
                    try
                    {
                        data = new Dictionary<string, object>();
                    }
                    finally
                    {
                        dataLock.ExitWriteLock();
                    }
                }
            isInitialized = true;
        }

        /// <summary>
        /// Reads a bool; a stored string "true" or "False" converts through Convert.ChangeType,
        /// while text such as "yes" fails to convert and gives defaultValue.
        /// </summary>
        public static bool GetFlag(string key, bool defaultValue = false)
        {
            return GetValue<bool>(key, defaultValue);
        }

        /// <summary>
        /// Cancels the pending Delay so the loop ends, disposes the source and nulls it so a start
        /// method can begin a new loop. With no loop it does nothing, and changes not yet saved
        /// stay in memory with isDirty still set.
        /// </summary>
        public static void StopAutoSave()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        /// <summary>
        /// Raises isDirty even when the key was absent, so the next loop tick writes the store
        /// anyway.
        /// </summary>
        public static void RemoveEntry(string key)
        {
            EnsureInitialized();
            dataLock.EnterWriteLock();
            try
            {
                data.Remove(key);
            }
            finally
            {
                dataLock.ExitWriteLock();
            }
            isDirty = true;
        }

        /// <summary>
        /// Same bool lookup as GetFlag.
        /// </summary>
        public static bool GetFlagValue(string key, bool defaultValue = false)
        {
            return GetValue<bool>(key, defaultValue);
        }

        /// <summary>
        /// Same bool lookup as GetFlag.
        /// </summary>
        public static bool GetBoolOrDefault(string key, bool defaultValue = false)
        {
            return GetValue<bool>(key, defaultValue);
        }

        /// <summary>
        /// Same write as StartFlushAsync: unconditional, under fileLock, with isDirty left
        /// unchanged.
        /// </summary>
        public static async Task StartSaveAsync()
        {
            EnsureInitialized();
            Dictionary<string, object> snapshot;
            dataLock.EnterReadLock();
            try
            {
                snapshot = new Dictionary<string, object>(data);
            }
            finally { dataLock.ExitReadLock(); }
            string json = JsonConvert.SerializeObject(snapshot);
            byte[] bytes;
            if (encryptionKey != null) bytes = Encrypt(json);
            else bytes = Encoding.UTF8.GetBytes(json);
            await fileLock.WaitAsync().ConfigureAwait(false);
            try
            {
                string path = filePath + LocalizedStrings.Messages.bz542ixx();
                await File.WriteAllBytesAsync(path, bytes).ConfigureAwait(false);
                if (File.Exists(filePath)) File.Delete(filePath);
                File.Move(path, filePath);
            }
            finally { fileLock.Release(); }
        }

        /// <summary>
        /// Returns the stored value, not whether the key exists: a key holding false returns false.
        /// </summary>
        public static bool IsFlagSet(string key, bool defaultValue = false)
        {
            return GetValue<bool>(key, defaultValue);
        }

        public static void SetFloatStored(string key, float value)
        {
            SetValue<float>(key, value);
        }

        /// <summary>
        /// Removes the key without raising isDirty, so the loop saves the removal only if another
        /// change has raised the flag; the direct write methods save it regardless.
        /// </summary>
        public static void RemoveKey(string key)
        {
            EnsureInitialized();
            dataLock.EnterWriteLock();
            try
            {
                data.Remove(key);
            }
            finally
            {
                dataLock.ExitWriteLock();
            }
        }

        public static void SetFloatField(string key, float value)
        {
            SetValue<float>(key, value);
        }

        /// <summary>
        /// Same steps as OpenEncryptedFile.
        /// </summary>
        public static void LoadStoreWithKey(string path, byte[] key)
        {
            if (isInitialized)
                return;
            filePath = path ?? throw new ArgumentNullException(LocalizedStrings.Messages.XfGqf2TX());
            encryptionKey = key;
            if (File.Exists(filePath))
                try
                {
                    string json;
                    if (encryptionKey != null) json = Decrypt(File.ReadAllBytes(filePath));
                    else json = File.ReadAllText(filePath);
                    var loaded = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    if (loaded != null)
                    {
                        dataLock.EnterWriteLock();
                        try
                        {
                            data = loaded;
                        }
                        finally
                        {
                            dataLock.ExitWriteLock();
                        }
                    }
                }
                catch
                {
                    dataLock.EnterWriteLock();
                    try
                    {
                        data = new Dictionary<string, object>();
                    }
                    finally
                    {
                        dataLock.ExitWriteLock();
                    }
                }
            isInitialized = true;
        }

        /// <summary>
        /// Called at the top of every read, write and removal. If nothing was opened yet, it opens
        /// the default file with DerivedKey and, through LoadStoreFile, also starts a 3000 ms
        /// auto-save loop.
        /// </summary>
        private static void EnsureInitialized()
        {
            if (!isInitialized)
                LoadDefaultFile();
        }

        /// <summary>
        /// After a save and reload the int comes back as a long; GetValue&lt;int&gt; converts it,
        /// so a stored 5 still reads as 5.
        /// </summary>
        public static void SetIntValue(string key, int value)
        {
            SetValue<int>(key, value);
        }

        /// <summary>
        /// Adds or overwrites the key. A null key makes the dictionary throw ArgumentNullException;
        /// the finally releases the lock and isDirty stays unchanged.
        /// </summary>
        public static void SetValue<T>(string key, T value)
        {
            EnsureInitialized();
            dataLock.EnterWriteLock();
            try { data[key] = value; }
            finally { dataLock.ExitWriteLock(); }
            // Raised after the change, so if a loop tick clears the flag between the two steps,
            // the flag is raised again here and the following tick saves the change.
            isDirty = true;
        }

        /// <summary>
        /// Same string lookup as GetString.
        /// </summary>
        public static string GetDisplayText(string key, string defaultValue = "")
        {
            return GetValue<string>(key, defaultValue);
        }

        /// <summary>
        /// Same as StopAutoSave.
        /// </summary>
        public static void StopAutoSaveTimer()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        public static bool GetFlagCheck(string key, bool defaultValue = false)
        {
            return GetValue<bool>(key, defaultValue);
        }

        /// <summary>
        /// A stored 0.5f reads back directly as a float; after a reload it is the double 0.5, which
        /// Convert.ChangeType turns into 0.5f.
        /// </summary>
        public static float GetFloatValue(string key, float defaultValue = 0f)
        {
            return GetValue<float>(key, defaultValue);
        }

        /// <summary>
        /// Reads the stored bool and does not check presence: a missing key returns defaultValue.
        /// </summary>
        public static bool HasFlag(string key, bool defaultValue = false)
        {
            return GetValue<bool>(key, defaultValue);
        }

        /// <summary>
        /// Writes only if something was set since the last successful dirty-flag save, and clears
        /// the flag before taking the snapshot. If the write throws, the flag is set again.
        /// </summary>
        public static async Task StartRefreshAsync()
        {
            // A caller arriving while a write is in flight finds the flag already cleared and
            // returns at once, unless a setter has raised it again meanwhile.
            if (isDirty)
            {
                isDirty = false;
                try { await StartWriteAsync().ConfigureAwait(false); }
                catch { isDirty = true; throw; }
            }
        }

        /// <summary>
        /// Reports presence only, so a key stored with a null value counts as present.
        /// </summary>
        public static bool ContainsEntry(string key)
        {
            EnsureInitialized();
            dataLock.EnterReadLock();
            try { return data.ContainsKey(key); }
            finally { dataLock.ExitReadLock(); }
        }

        public static void SetIntEntry(string key, int value)
        {
            SetValue<int>(key, value);
        }

        /// <summary>
        /// Same as StopAutoSave.
        /// </summary>
        public static void CancelAutoSave()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        /// <summary>
        /// Same presence check as ContainsEntry.
        /// </summary>
        public static bool HasEntry(string key)
        {
            EnsureInitialized();
            dataLock.EnterReadLock();
            try { return data.ContainsKey(key); }
            finally { dataLock.ExitReadLock(); }
        }

        /// <summary>
        /// Same unconditional write as StartFlushAsync.
        /// </summary>
        public static async Task StartPersistAsync()
        {
            EnsureInitialized();
            Dictionary<string, object> snapshot;
            dataLock.EnterReadLock();
            try
            {
                snapshot = new Dictionary<string, object>(data);
            }
            finally { dataLock.ExitReadLock(); }
            string json = JsonConvert.SerializeObject(snapshot);
            byte[] bytes;
            if (encryptionKey != null) bytes = Encrypt(json);
            else bytes = Encoding.UTF8.GetBytes(json);
            await fileLock.WaitAsync().ConfigureAwait(false);
            try
            {
                string path = filePath + LocalizedStrings.Messages.bz542ixx();
                await File.WriteAllBytesAsync(path, bytes).ConfigureAwait(false);
                if (File.Exists(filePath)) File.Delete(filePath);
                File.Move(path, filePath);
            }
            finally { fileLock.Release(); }
        }

        /// <summary>
        /// Same loop as StartAutoSave, sharing its single slot in autoSaveCts.
        /// </summary>
        public static void StartSaveLoop(int intervalMs = 5000)
        {
            if (autoSaveCts != null) return;
            autoSaveIntervalMs = intervalMs;
            autoSaveCts = new CancellationTokenSource();
            CancellationToken token = autoSaveCts.Token;
            Task.Run(async () =>
                {
                    while (!token.IsCancellationRequested)
                    {
                        await Task.Delay(autoSaveIntervalMs, token).ConfigureAwait(false);
                        try { await StartRefreshAsync().ConfigureAwait(false); }
                        catch { }
                    }
                },
                token);
        }

        public static void SetBoolField(string key, bool value)
        {
            SetValue<bool>(key, value);
        }

        /// <summary>
        /// Same as StopAutoSave.
        /// </summary>
        public static void CancelSaveLoop()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        public static void SetIntField(string key, int value)
        {
            SetValue<int>(key, value);
        }

        /// <summary>
        /// Awaiting this task surfaces a failed write as an exception, unlike the loop, which
        /// swallows it; either way isDirty is raised again on failure.
        /// </summary>
        public static Task StartBackgroundFlushAsync() => StartRefreshAsync();

        /// <summary>
        /// The open routine LoadStoreFile calls; like the other open methods, a missing file leaves
        /// an empty store and the first save creates it.
        /// </summary>
        public static void OpenFileOrCreate(string path, byte[] key)
        {
            if (isInitialized)
                return;
            filePath = path ?? throw new ArgumentNullException(LocalizedStrings.Messages.O2b6sMol());
            encryptionKey = key;
            if (File.Exists(filePath))
                try
                {
                    string json;
                    if (encryptionKey != null) json = Decrypt(File.ReadAllBytes(filePath));
                    else json = File.ReadAllText(filePath);
                    var loaded = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    if (loaded != null)
                    {
                        dataLock.EnterWriteLock();
                        try
                        {
                            data = loaded;
                        }
                        finally
                        {
                            dataLock.ExitWriteLock();
                        }
                    }
                }
                catch
                {
                    dataLock.EnterWriteLock();
                    try
                    {
                        data = new Dictionary<string, object>();
                    }
                    finally
                    {
                        dataLock.ExitWriteLock();
                    }
                }
            isInitialized = true;
        }

        /// <summary>
        /// A null string is stored as a present key with a null value; GetValue&lt;string&gt; then
        /// returns null rather than defaultValue.
        /// </summary>
        public static void SetTextValue(string key, string value)
        {
            SetValue<string>(key, value);
        }

        /// <summary>
        /// PBKDF2 with HMAC-SHA256, 100,000 iterations and a 32-byte output, which serves as an
        /// AES-256 key. The same password and salt always give the same key, so files saved in one
        /// run decrypt in the next; Rfc2898DeriveBytes rejects a salt shorter than eight bytes.
        /// </summary>
        public static byte[] DeriveMasterKey(string password, byte[] salt)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, 100000, HashAlgorithmName.SHA256))
                return pbkdf2.GetBytes(32);
        }

        public static void SetIntSetting(string key, int value)
        {
            SetValue<int>(key, value);
        }

        public static void SetIntOption(string key, int value)
        {
            SetValue<int>(key, value);
        }

        /// <summary>
        /// Produces the file layout Decrypt reads: the 16-byte IV in clear, then the AES ciphertext
        /// of the UTF-8 text, in the default CBC mode with PKCS7 padding.
        /// </summary>
        private static byte[] Encrypt(string plainText)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = encryptionKey;
                // A fresh random IV on every save means the same store encrypts to different bytes
                // each time.
                aes.GenerateIV();
                using (var encryptor = aes.CreateEncryptor())
                using (var ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    // Disposing the writer flushes it and disposes the CryptoStream, which writes
                    // the final padded block, so ToArray must come after these usings. Padding
                    // rounds the encoded text up to the next multiple of 16: 40 bytes of text
                    // become 48 bytes of ciphertext and a 64-byte file.
                    using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                    using (var writer = new StreamWriter(cs, Encoding.UTF8))
                        writer.Write(plainText);
                    // MemoryStream.ToArray still works after the CryptoStream has closed the
                    // stream.
                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Removes the key without raising isDirty, like RemoveKey.
        /// </summary>
        public static void RemoveItem(string key)
        {
            EnsureInitialized();
            dataLock.EnterWriteLock();
            try
            {
                data.Remove(key);
            }
            finally
            {
                dataLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Same bool lookup as GetFlag.
        /// </summary>
        public static bool GetBoolValue(string key, bool defaultValue = false)
        {
            return GetValue<bool>(key, defaultValue);
        }

        /// <summary>
        /// Same unconditional write as StartFlushAsync.
        /// </summary>
        public static async Task StartSyncAsync()
        {
            EnsureInitialized();
            Dictionary<string, object> snapshot;
            dataLock.EnterReadLock();
            try
            {
                snapshot = new Dictionary<string, object>(data);
            }
            finally { dataLock.ExitReadLock(); }
            string json = JsonConvert.SerializeObject(snapshot);
            byte[] bytes;
            if (encryptionKey != null) bytes = Encrypt(json);
            else bytes = Encoding.UTF8.GetBytes(json);
            await fileLock.WaitAsync().ConfigureAwait(false);
            try
            {
                string path = filePath + LocalizedStrings.Messages.bz542ixx();
                await File.WriteAllBytesAsync(path, bytes).ConfigureAwait(false);
                if (File.Exists(filePath)) File.Delete(filePath);
                File.Move(path, filePath);
            }
            finally { fileLock.Release(); }
        }

        /// <summary>
        /// Same as StopAutoSave.
        /// </summary>
        public static void CancelSyncLoop()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        public static void SetIntCounter(string key, int value)
        {
            SetValue<int>(key, value);
        }

        /// <summary>
        /// Same file name as LoadConfigFile.
        /// </summary>
        public static void LoadSettingsFile()
        {
            LoadStoreFile(Path.Combine(Application.persistentDataPath, LocalizedStrings.Messages.umiTIApy()));
        }

        /// <summary>
        /// Same float lookup as GetFloatValue.
        /// </summary>
        public static float GetFloatOption(string key, float defaultValue = 0f)
        {
            return GetValue<float>(key, defaultValue);
        }

        /// <summary>
        /// Same float lookup as GetFloatValue.
        /// </summary>
        public static float GetFloatSetting(string key, float defaultValue = 0f)
        {
            return GetValue<float>(key, defaultValue);
        }

        /// <summary>
        /// Same string lookup as GetString.
        /// </summary>
        public static string GetStringSetting(string key, string defaultValue = "")
        {
            return GetValue<string>(key, defaultValue);
        }

        /// <summary>
        /// Same steps as OpenEncryptedFile.
        /// </summary>
        public static void OpenStoreFile(string path, byte[] key)
        {
            if (isInitialized)
                return;
            filePath = path ?? throw new ArgumentNullException(LocalizedStrings.Messages.S9R1lDCG());
            encryptionKey = key;
            if (File.Exists(filePath))
                try
                {
                    string json;
                    if (encryptionKey != null) json = Decrypt(File.ReadAllBytes(filePath));
                    else json = File.ReadAllText(filePath);
                    var loaded = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    if (loaded != null)
                    {
                        dataLock.EnterWriteLock();
                        try
                        {
                            data = loaded;
                        }
                        finally
                        {
                            dataLock.ExitWriteLock();
                        }
                    }
                }
                catch
                {
                    dataLock.EnterWriteLock();
                    try
                    {
                        data = new Dictionary<string, object>();
                    }
                    finally
                    {
                        dataLock.ExitWriteLock();
                    }
                }
            isInitialized = true;
        }

        /// <summary>
        /// The open EnsureInitialized performs; it also starts a 3000 ms loop through
        /// LoadStoreFile.
        /// </summary>
        public static void LoadDefaultFile()
        {
            LoadStoreFile(Path.Combine(Application.persistentDataPath, LocalizedStrings.Messages.JOcH_4L5()));
        }

        /// <summary>
        /// Same steps as OpenEncryptedFile.
        /// </summary>
        public static void LoadStoreFromKey(string path, byte[] key)
        {
            if (isInitialized)
                return;
            filePath = path ?? throw new ArgumentNullException(LocalizedStrings.Messages.XfGqf2TX());
            encryptionKey = key;
            if (File.Exists(filePath))
                try
                {
                    string json;
                    if (encryptionKey != null) json = Decrypt(File.ReadAllBytes(filePath));
                    else json = File.ReadAllText(filePath);
                    var loaded = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    if (loaded != null)
                    {
                        dataLock.EnterWriteLock();
                        try
                        {
                            data = loaded;
                        }
                        finally
                        {
                            dataLock.ExitWriteLock();
                        }
                    }
                }
                catch
                {
                    dataLock.EnterWriteLock();
                    try
                    {
                        data = new Dictionary<string, object>();
                    }
                    finally
                    {
                        dataLock.ExitWriteLock();
                    }
                }
            isInitialized = true;
        }

        /// <summary>
        /// The write StartRefreshAsync uses: a snapshot under the read lock, then serialization,
        /// optional encryption, and the temp-file swap under fileLock.
        /// </summary>
        public static async Task StartWriteAsync()
        {
            EnsureInitialized();
            Dictionary<string, object> snapshot;
            dataLock.EnterReadLock();
            try
            {
                snapshot = new Dictionary<string, object>(data);
            }
            finally { dataLock.ExitReadLock(); }
            string json = JsonConvert.SerializeObject(snapshot);
            byte[] bytes;
            if (encryptionKey != null) bytes = Encrypt(json);
            else bytes = Encoding.UTF8.GetBytes(json);
            await fileLock.WaitAsync().ConfigureAwait(false);
            try
            {
                string path = filePath + LocalizedStrings.Messages.bz542ixx();
                await File.WriteAllBytesAsync(path, bytes).ConfigureAwait(false);
                if (File.Exists(filePath)) File.Delete(filePath);
                File.Move(path, filePath);
            }
            finally { fileLock.Release(); }
        }

        /// <summary>
        /// Same steps as OpenEncryptedFile.
        /// </summary>
        public static void OpenStoreWithKey(string path, byte[] key)
        {
            if (isInitialized)
                return;
            filePath = path ?? throw new ArgumentNullException(LocalizedStrings.Messages.O2b6sMol());
            encryptionKey = key;
            if (File.Exists(filePath))
                try
                {
                    string json;
                    if (encryptionKey != null) json = Decrypt(File.ReadAllBytes(filePath));
                    else json = File.ReadAllText(filePath);
                    var loaded = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    if (loaded != null)
                    {
                        dataLock.EnterWriteLock();
                        try
                        {
                            data = loaded;
                        }
                        finally
                        {
                            dataLock.ExitWriteLock();
                        }
                    }
                }
                catch
                {
                    dataLock.EnterWriteLock();
                    try
                    {
                        data = new Dictionary<string, object>();
                    }
                    finally
                    {
                        dataLock.ExitWriteLock();
                    }
                }
            isInitialized = true;
        }

        /// <summary>
        /// Same bool lookup as GetFlag.
        /// </summary>
        public static bool GetFlagOption(string key, bool defaultValue = false)
        {
            return GetValue<bool>(key, defaultValue);
        }

        /// <summary>
        /// Same presence check as ContainsEntry.
        /// </summary>
        public static bool HasKey(string key)
        {
            EnsureInitialized();
            dataLock.EnterReadLock();
            try { return data.ContainsKey(key); }
            finally { dataLock.ExitReadLock(); }
        }

        public static void SetIntSlot(string key, int value)
        {
            SetValue<int>(key, value);
        }

        public static bool GetBoolSetting(string key, bool defaultValue = false)
        {
            return GetValue<bool>(key, defaultValue);
        }

        /// <summary>
        /// Same string lookup as GetString.
        /// </summary>
        public static string GetStringOption(string key, string defaultValue = "")
        {
            return GetValue<string>(key, defaultValue);
        }

        /// <summary>
        /// Same string lookup as GetString.
        /// </summary>
        public static string GetStringEntry(string key, string defaultValue = "")
        {
            return GetValue<string>(key, defaultValue);
        }

        /// <summary>
        /// Stores the string as is; unlike numbers, it reloads with the same type.
        /// </summary>
        public static void SetStringValue(string key, string value)
        {
            SetValue<string>(key, value);
        }

        /// <summary>
        /// Same float lookup as GetFloatValue.
        /// </summary>
        public static float GetFloatEntry(string key, float defaultValue = 0f)
        {
            return GetValue<float>(key, defaultValue);
        }

        /// <summary>
        /// Same steps as OpenEncryptedFile; it takes a path, and reads the file itself.
        /// </summary>
        public static void OpenStoreBytes(string path, byte[] key)
        {
            if (isInitialized)
                return;
            filePath = path ?? throw new ArgumentNullException(LocalizedStrings.Messages.O2b6sMol());
            encryptionKey = key;
            if (File.Exists(filePath))
                try
                {
                    string json;
                    if (encryptionKey != null) json = Decrypt(File.ReadAllBytes(filePath));
                    else json = File.ReadAllText(filePath);
                    var loaded = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    if (loaded != null)
                    {
                        dataLock.EnterWriteLock();
                        try
                        {
                            data = loaded;
                        }
                        finally
                        {
                            dataLock.ExitWriteLock();
                        }
                    }
                }
                catch
                {
                    dataLock.EnterWriteLock();
                    try
                    {
                        data = new Dictionary<string, object>();
                    }
                    finally
                    {
                        dataLock.ExitWriteLock();
                    }
                }
            isInitialized = true;
        }

        /// <summary>
        /// Same file name as LoadConfigFile.
        /// </summary>
        public static void LoadArchiveFile()
        {
            LoadStoreFile(Path.Combine(Application.persistentDataPath, LocalizedStrings.Messages.umiTIApy()));
        }

        /// <summary>
        /// Empties the dictionary without raising isDirty, so the loop does not save the empty
        /// store unless another change raises the flag.
        /// </summary>
        public static void ClearStore()
        {
            EnsureInitialized();
            dataLock.EnterWriteLock();
            try { data.Clear(); }
            finally { dataLock.ExitWriteLock(); }
        }

        public static bool GetBoolFlag(string key, bool defaultValue = false)
        {
            return GetValue<bool>(key, defaultValue);
        }

        /// <summary>
        /// Same as StopAutoSave.
        /// </summary>
        public static void StopSaveTimer()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        /// <summary>
        /// Same as StopAutoSave; it cancels the loop, not a write already in progress.
        /// </summary>
        public static void CancelPendingSave()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        /// <summary>
        /// Same presence check as ContainsEntry.
        /// </summary>
        public static bool ContainsSetting(string key)
        {
            EnsureInitialized();
            dataLock.EnterReadLock();
            try { return data.ContainsKey(key); }
            finally { dataLock.ExitReadLock(); }
        }

        public static void SetStringField(string key, string value)
        {
            SetValue<string>(key, value);
        }

        /// <summary>
        /// Splits the input into the IV Encrypt wrote and the ciphertext after it. Input under 16
        /// bytes makes Array.Copy throw, and a wrong key usually fails at the padding check; every
        /// such exception reaches the open method's catch.
        /// </summary>
        private static string Decrypt(byte[] cipherData)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = encryptionKey;
                // 16 bytes is the AES block size and the IV length Encrypt prepends.
                var iv = new byte[16];
                Array.Copy(cipherData, 0, iv, 0, iv.Length);
                aes.IV = iv;
                // The MemoryStream reads the ciphertext straight out of cipherData from offset 16,
                // without copying it.
                using (var decryptor = aes.CreateDecryptor())
                using (var ms = new MemoryStream(cipherData, iv.Length,
                           cipherData.Length - iv.Length))
                using (var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                using (var reader = new StreamReader(cs, Encoding.UTF8)) return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Writes the current store to disk exactly like StartWriteAsync; it reads nothing from the
        /// file.
        /// </summary>
        public static async Task StartReloadAsync()
        {
            EnsureInitialized();
            Dictionary<string, object> snapshot;
            dataLock.EnterReadLock();
            try
            {
                snapshot = new Dictionary<string, object>(data);
            }
            finally { dataLock.ExitReadLock(); }
            string json = JsonConvert.SerializeObject(snapshot);
            byte[] bytes;
            if (encryptionKey != null) bytes = Encrypt(json);
            else bytes = Encoding.UTF8.GetBytes(json);
            await fileLock.WaitAsync().ConfigureAwait(false);
            try
            {
                string path = filePath + LocalizedStrings.Messages.bz542ixx();
                await File.WriteAllBytesAsync(path, bytes).ConfigureAwait(false);
                if (File.Exists(filePath)) File.Delete(filePath);
                File.Move(path, filePath);
            }
            finally { fileLock.Release(); }
        }

        /// <summary>
        /// Cancels the shared auto-save loop, like StopAutoSave.
        /// </summary>
        public static void CancelReloadTimer()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        /// <summary>
        /// Same float lookup as GetFloatValue.
        /// </summary>
        public static float GetFloatField(string key, float defaultValue = 0f)
        {
            return GetValue<float>(key, defaultValue);
        }

        /// <summary>
        /// Same file name as LoadDefaultFile.
        /// </summary>
        public static void LoadStateFile()
        {
            LoadStoreFile(Path.Combine(Application.persistentDataPath, LocalizedStrings.Messages.JOcH_4L5()));
        }

        /// <summary>
        /// Same float lookup as GetFloatValue.
        /// </summary>
        public static float GetFloatProperty(string key, float defaultValue = 0f)
        {
            return GetValue<float>(key, defaultValue);
        }

        /// <summary>
        /// Same steps as OpenEncryptedFile.
        /// </summary>
        public static void OpenStoreKeyed(string path, byte[] key)
        {
            if (isInitialized)
                return;
            filePath = path ?? throw new ArgumentNullException(LocalizedStrings.Messages.dlz());
            encryptionKey = key;
            if (File.Exists(filePath))
                try
                {
                    string json;
                    if (encryptionKey != null) json = Decrypt(File.ReadAllBytes(filePath));
                    else json = File.ReadAllText(filePath);
                    var loaded = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    if (loaded != null)
                    {
                        dataLock.EnterWriteLock();
                        try
                        {
                            data = loaded;
                        }
                        finally
                        {
                            dataLock.ExitWriteLock();
                        }
                    }
                }
                catch
                {
                    dataLock.EnterWriteLock();
                    try
                    {
                        data = new Dictionary<string, object>();
                    }
                    finally
                    {
                        dataLock.ExitWriteLock();
                    }
                }
            isInitialized = true;
        }

        /// <summary>
        /// Same file name as LoadDefaultFile.
        /// </summary>
        public static void LoadCacheFile()
        {
            LoadStoreFile(Path.Combine(Application.persistentDataPath, LocalizedStrings.Messages.JOcH_4L5()));
        }

        /// <summary>
        /// Same file name as LoadDefaultFile.
        /// </summary>
        public static void LoadHistoryFile()
        {
            LoadStoreFile(Path.Combine(Application.persistentDataPath, LocalizedStrings.Messages.JOcH_4L5()));
        }

        /// <summary>
        /// Same as StopAutoSave.
        /// </summary>
        public static void StopWatchTimer()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        public static void SetFloatAttribute(string key, float value)
        {
            SetValue<float>(key, value);
        }

        /// <summary>
        /// The start method LoadStoreFile calls, with 3000 ms; it otherwise runs the same loop as
        /// StartAutoSave.
        /// </summary>
        public static void StartAutoSaveTimer(int intervalMs = 5000)
        {
            if (autoSaveCts != null) return;
            autoSaveIntervalMs = intervalMs;
            autoSaveCts = new CancellationTokenSource();
            CancellationToken token = autoSaveCts.Token;
            Task.Run(async () =>
                {
                    while (!token.IsCancellationRequested)
                    {
                        await Task.Delay(autoSaveIntervalMs, token).ConfigureAwait(false);
                        try { await StartRefreshAsync().ConfigureAwait(false); }
                        catch { }
                    }
                },
                token);
        }

        /// <summary>
        /// Same steps as OpenEncryptedFile.
        /// </summary>
        public static void OpenStoreWithKeyFile(string path, byte[] key)
        {
            if (isInitialized)
                return;
            filePath = path ?? throw new ArgumentNullException(LocalizedStrings.Messages.S9R1lDCG());
            encryptionKey = key;
            if (File.Exists(filePath))
                try
                {
                    string json;
                    if (encryptionKey != null) json = Decrypt(File.ReadAllBytes(filePath));
                    else json = File.ReadAllText(filePath);
                    var loaded = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    if (loaded != null)
                    {
                        dataLock.EnterWriteLock();
                        try
                        {
                            data = loaded;
                        }
                        finally
                        {
                            dataLock.ExitWriteLock();
                        }
                    }
                }
                catch
                {
                    dataLock.EnterWriteLock();
                    try
                    {
                        data = new Dictionary<string, object>();
                    }
                    finally
                    {
                        dataLock.ExitWriteLock();
                    }
                }
            isInitialized = true;
        }

        public static void SetIntAttribute(string key, int value)
        {
            SetValue<int>(key, value);
        }

        /// <summary>
        /// Returns the stored value as T, converting it when the boxed type differs, and
        /// defaultValue when the key is missing or the value can't be converted.
        /// </summary>
        public static T GetValue<T>(string key, T defaultValue = default(T))
        {
            EnsureInitialized();
            dataLock.EnterReadLock();
            try
            {
                // Direct path, taken when the boxed type is exactly T, for example an int set
                // through SetValue<int> in this session.
                if (data.TryGetValue(key, out object value) && value is T typed)
                    return typed;
                try
                {
                    // Conversion path: a reloaded long 5 becomes int 5, but a long 3000000000
                    // overflows int and "abc" fails to parse, and both give defaultValue. A null
                    // value gives null for a reference T, and defaultValue for a value type.
                    if (data.TryGetValue(key, out value))
                        return (T)Convert.ChangeType(value, typeof(T));
                    // A missing key returns defaultValue. A null key instead throws from the first
                    // TryGetValue, outside the inner try, with the read lock released by the
                    // finally.
                    return defaultValue;
                }
                catch
                {
                    return defaultValue;
                }
            }
            finally { dataLock.ExitReadLock(); }
        }

        /// <summary>
        /// Forwards to StartRefreshAsync; it saves only when isDirty is set and does nothing else
        /// to the file.
        /// </summary>
        public static Task StartCompactAsync() => StartRefreshAsync();

        /// <summary>
        /// Opens the file with DerivedKey and then starts a 3000 ms loop. If the store is already
        /// open, the open does nothing and only the loop starts; if a loop is already running, its
        /// interval stays.
        /// </summary>
        public static void LoadStoreFile(string path)
        {
            OpenFileOrCreate(path, DerivedKey);
            // Comes after the open so filePath and encryptionKey are set before the first tick,
            // 3000 ms later, can write.
            StartAutoSaveTimer(3000);
        }

        public static bool GetBoolOption(string key, bool defaultValue = false)
        {
            return GetValue<bool>(key, defaultValue);
        }

        /// <summary>
        /// Removes the key without raising isDirty, like RemoveKey.
        /// </summary>
        public static void RemoveSetting(string key)
        {
            EnsureInitialized();
            dataLock.EnterWriteLock();
            try
            {
                data.Remove(key);
            }
            finally
            {
                dataLock.ExitWriteLock();
            }
        }

        public static void SetBoolAttribute(string key, bool value)
        {
            SetValue<bool>(key, value);
        }

        /// <summary>
        /// A stored int or a reloaded long converts to int; a value beyond int's range gives
        /// defaultValue.
        /// </summary>
        public static int GetIntValue(string key, int defaultValue = 0)
        {
            return GetValue<int>(key, defaultValue);
        }

        /// <summary>
        /// Same loop as StartAutoSave.
        /// </summary>
        public static void StartAutoSaveWorker(int intervalMs = 5000)
        {
            if (autoSaveCts != null) return;
            autoSaveIntervalMs = intervalMs;
            autoSaveCts = new CancellationTokenSource();
            CancellationToken token = autoSaveCts.Token;
            Task.Run(async () =>
                {
                    while (!token.IsCancellationRequested)
                    {
                        await Task.Delay(autoSaveIntervalMs, token).ConfigureAwait(false);
                        try { await StartRefreshAsync().ConfigureAwait(false); }
                        catch { }
                    }
                },
                token);
        }

        public static void SetBoolOption(string key, bool value)
        {
            SetValue<bool>(key, value);
        }

        /// <summary>
        /// Same presence check as ContainsEntry.
        /// </summary>
        public static bool ContainsStoredKey(string key)
        {
            EnsureInitialized();
            dataLock.EnterReadLock();
            try { return data.ContainsKey(key); }
            finally { dataLock.ExitReadLock(); }
        }

        /// <summary>
        /// Same as StopAutoSave.
        /// </summary>
        public static void CancelAutoSaveWorker()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        /// <summary>
        /// Same bool lookup as GetFlag.
        /// </summary>
        public static bool GetBoolAttribute(string key, bool defaultValue = false)
        {
            return GetValue<bool>(key, defaultValue);
        }

        /// <summary>
        /// Same loop as StartAutoSave.
        /// </summary>
        public static void StartPeriodicSave(int intervalMs = 5000)
        {
            if (autoSaveCts != null) return;
            autoSaveIntervalMs = intervalMs;
            autoSaveCts = new CancellationTokenSource();
            CancellationToken token = autoSaveCts.Token;
            Task.Run(async () =>
                {
                    while (!token.IsCancellationRequested)
                    {
                        await Task.Delay(autoSaveIntervalMs, token).ConfigureAwait(false);
                        try { await StartRefreshAsync().ConfigureAwait(false); }
                        catch { }
                    }
                },
                token);
        }

        /// <summary>
        /// Same steps as OpenEncryptedFile.
        /// </summary>
        public static void OpenStoreByPath(string path, byte[] key)
        {
            if (isInitialized)
                return;
            filePath = path ?? throw new ArgumentNullException(LocalizedStrings.Messages.S9R1lDCG());
            encryptionKey = key;
            if (File.Exists(filePath))
                try
                {
                    string json;
                    if (encryptionKey != null) json = Decrypt(File.ReadAllBytes(filePath));
                    else json = File.ReadAllText(filePath);
                    var loaded = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    if (loaded != null)
                    {
                        dataLock.EnterWriteLock();
                        try
                        {
                            data = loaded;
                        }
                        finally
                        {
                            dataLock.ExitWriteLock();
                        }
                    }
                }
                catch
                {
                    dataLock.EnterWriteLock();
                    try
                    {
                        data = new Dictionary<string, object>();
                    }
                    finally
                    {
                        dataLock.ExitWriteLock();
                    }
                }
            isInitialized = true;
        }

        /// <summary>
        /// Same loop as StartAutoSave.
        /// </summary>
        public static void StartFlushLoop(int intervalMs = 5000)
        {
            if (autoSaveCts != null) return;
            autoSaveIntervalMs = intervalMs;
            autoSaveCts = new CancellationTokenSource();
            CancellationToken token = autoSaveCts.Token;
            Task.Run(async () =>
                {
                    while (!token.IsCancellationRequested)
                    {
                        await Task.Delay(autoSaveIntervalMs, token).ConfigureAwait(false);
                        try { await StartRefreshAsync().ConfigureAwait(false); }
                        catch { }
                    }
                },
                token);
        }

        public static void SetIntNamed(string key, int value)
        {
            SetValue<int>(key, value);
        }

        /// <summary>
        /// Same loop as StartAutoSave.
        /// </summary>
        public static void StartWriteLoop(int intervalMs = 5000)
        {
            if (autoSaveCts != null) return;
            autoSaveIntervalMs = intervalMs;
            autoSaveCts = new CancellationTokenSource();
            CancellationToken token = autoSaveCts.Token;
            Task.Run(async () =>
                {
                    while (!token.IsCancellationRequested)
                    {
                        await Task.Delay(autoSaveIntervalMs, token).ConfigureAwait(false);
                        try { await StartRefreshAsync().ConfigureAwait(false); }
                        catch { }
                    }
                },
                token);
        }

        /// <summary>
        /// Same as StopAutoSave.
        /// </summary>
        public static void CancelTimerTask()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        /// <summary>
        /// Same presence check as ContainsEntry.
        /// </summary>
        public static bool HasStoredKey(string key)
        {
            EnsureInitialized();
            dataLock.EnterReadLock();
            try { return data.ContainsKey(key); }
            finally { dataLock.ExitReadLock(); }
        }

        public static void SetFloatNamed(string key, float value)
        {
            SetValue<float>(key, value);
        }

        /// <summary>
        /// Same loop as StartAutoSave.
        /// </summary>
        public static void StartPersistLoop(int intervalMs = 5000)
        {
            if (autoSaveCts != null) return;
            autoSaveIntervalMs = intervalMs;
            autoSaveCts = new CancellationTokenSource();
            CancellationToken token = autoSaveCts.Token;
            Task.Run(async () =>
                {
                    while (!token.IsCancellationRequested)
                    {
                        await Task.Delay(autoSaveIntervalMs, token).ConfigureAwait(false);
                        try { await StartRefreshAsync().ConfigureAwait(false); }
                        catch { }
                    }
                },
                token);
        }

        public static void SetBoolNamed(string key, bool value)
        {
            SetValue<bool>(key, value);
        }

        /// <summary>
        /// Same steps as OpenEncryptedFile; the key it takes is used as given, with no derivation.
        /// </summary>
        public static void LoadStoreWithCustomKey(string path, byte[] key)
        {
            if (isInitialized)
                return;
            filePath = path ?? throw new ArgumentNullException(LocalizedStrings.Messages.dlz());
            encryptionKey = key;
            if (File.Exists(filePath))
                try
                {
                    string json;
                    if (encryptionKey != null) json = Decrypt(File.ReadAllBytes(filePath));
                    else json = File.ReadAllText(filePath);
                    var loaded = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    if (loaded != null)
                    {
                        dataLock.EnterWriteLock();
                        try
                        {
                            data = loaded;
                        }
                        finally
                        {
                            dataLock.ExitWriteLock();
                        }
                    }
                }
                catch
                {
                    dataLock.EnterWriteLock();
                    try
                    {
                        data = new Dictionary<string, object>();
                    }
                    finally
                    {
                        dataLock.ExitWriteLock();
                    }
                }
            isInitialized = true;
        }

        /// <summary>
        /// Same conversion as GetIntValue.
        /// </summary>
        public static int GetIntSetting(string key, int defaultValue = 0)
        {
            return GetValue<int>(key, defaultValue);
        }

        /// <summary>
        /// Same bool lookup as GetFlag.
        /// </summary>
        public static bool GetBoolEntry(string key, bool defaultValue = false)
        {
            return GetValue<bool>(key, defaultValue);
        }

        /// <summary>
        /// Same steps as OpenEncryptedFile; it reads from the path, not from a byte array.
        /// </summary>
        public static void OpenStoreFromBytes(string path, byte[] key)
        {
            if (isInitialized)
                return;
            filePath = path ?? throw new ArgumentNullException(LocalizedStrings.Messages.XfGqf2TX());
            encryptionKey = key;
            if (File.Exists(filePath))
                try
                {
                    string json;
                    if (encryptionKey != null) json = Decrypt(File.ReadAllBytes(filePath));
                    else json = File.ReadAllText(filePath);
                    var loaded = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    if (loaded != null)
                    {
                        dataLock.EnterWriteLock();
                        try
                        {
                            data = loaded;
                        }
                        finally
                        {
                            dataLock.ExitWriteLock();
                        }
                    }
                }
                catch
                {
                    dataLock.EnterWriteLock();
                    try
                    {
                        data = new Dictionary<string, object>();
                    }
                    finally
                    {
                        dataLock.ExitWriteLock();
                    }
                }
            isInitialized = true;
        }

        /// <summary>
        /// Writes the store once, unconditionally, like StartWriteAsync; it starts no loop.
        /// </summary>
        public static async Task StartRefreshLoopAsync()
        {
            EnsureInitialized();
            Dictionary<string, object> snapshot;
            dataLock.EnterReadLock();
            try
            {
                snapshot = new Dictionary<string, object>(data);
            }
            finally { dataLock.ExitReadLock(); }
            string json = JsonConvert.SerializeObject(snapshot);
            byte[] bytes;
            if (encryptionKey != null) bytes = Encrypt(json);
            else bytes = Encoding.UTF8.GetBytes(json);
            await fileLock.WaitAsync().ConfigureAwait(false);
            try
            {
                string path = filePath + LocalizedStrings.Messages.bz542ixx();
                await File.WriteAllBytesAsync(path, bytes).ConfigureAwait(false);
                if (File.Exists(filePath)) File.Delete(filePath);
                File.Move(path, filePath);
            }
            finally { fileLock.Release(); }
        }

        public static void SetFlag(string key, bool value)
        {
            SetValue<bool>(key, value);
        }

        /// <summary>
        /// Same unconditional single write as StartWriteAsync.
        /// </summary>
        public static async Task StartMaintenanceAsync()
        {
            EnsureInitialized();
            Dictionary<string, object> snapshot;
            dataLock.EnterReadLock();
            try
            {
                snapshot = new Dictionary<string, object>(data);
            }
            finally { dataLock.ExitReadLock(); }
            string json = JsonConvert.SerializeObject(snapshot);
            byte[] bytes;
            if (encryptionKey != null) bytes = Encrypt(json);
            else bytes = Encoding.UTF8.GetBytes(json);
            await fileLock.WaitAsync().ConfigureAwait(false);
            try
            {
                string path = filePath + LocalizedStrings.Messages.bz542ixx();
                await File.WriteAllBytesAsync(path, bytes).ConfigureAwait(false);
                if (File.Exists(filePath)) File.Delete(filePath);
                File.Move(path, filePath);
            }
            finally { fileLock.Release(); }
        }

        /// <summary>
        /// Same file name as LoadProfileFile.
        /// </summary>
        public static void LoadSessionFile()
        {
            LoadStoreFile(Path.Combine(Application.persistentDataPath, LocalizedStrings.Messages.p7D2Wax0()));
        }

        /// <summary>
        /// Same as StopAutoSave.
        /// </summary>
        public static void CancelMaintenance()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        public static void SetFlagValue(string key, bool value)
        {
            SetValue<bool>(key, value);
        }

        /// <summary>
        /// Same bool lookup as GetFlag.
        /// </summary>
        public static bool GetFlagEntry(string key, bool defaultValue = false)
        {
            return GetValue<bool>(key, defaultValue);
        }

        /// <summary>
        /// Same loop as StartAutoSave.
        /// </summary>
        public static void StartBackgroundSave(int intervalMs = 5000)
        {
            if (autoSaveCts != null) return;
            autoSaveIntervalMs = intervalMs;
            autoSaveCts = new CancellationTokenSource();
            CancellationToken token = autoSaveCts.Token;
            Task.Run(async () =>
                {
                    while (!token.IsCancellationRequested)
                    {
                        await Task.Delay(autoSaveIntervalMs, token).ConfigureAwait(false);
                        try { await StartRefreshAsync().ConfigureAwait(false); }
                        catch { }
                    }
                },
                token);
        }

        /// <summary>
        /// Same steps as OpenEncryptedFile.
        /// </summary>
        public static void OpenStoreWithSecret(string path, byte[] key)
        {
            if (isInitialized)
                return;
            filePath = path ?? throw new ArgumentNullException(LocalizedStrings.Messages.O2b6sMol());
            encryptionKey = key;
            if (File.Exists(filePath))
                try
                {
                    string json;
                    if (encryptionKey != null) json = Decrypt(File.ReadAllBytes(filePath));
                    else json = File.ReadAllText(filePath);
                    var loaded = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    if (loaded != null)
                    {
                        dataLock.EnterWriteLock();
                        try
                        {
                            data = loaded;
                        }
                        finally
                        {
                            dataLock.ExitWriteLock();
                        }
                    }
                }
                catch
                {
                    dataLock.EnterWriteLock();
                    try
                    {
                        data = new Dictionary<string, object>();
                    }
                    finally
                    {
                        dataLock.ExitWriteLock();
                    }
                }
            isInitialized = true;
        }

        /// <summary>
        /// Same as StopAutoSave.
        /// </summary>
        public static void CancelScheduledSave()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        /// <summary>
        /// Same file name as LoadConfigFile.
        /// </summary>
        public static void LoadBackupFile()
        {
            LoadStoreFile(Path.Combine(Application.persistentDataPath, LocalizedStrings.Messages.umiTIApy()));
        }

        /// <summary>
        /// Same as StopAutoSave.
        /// </summary>
        public static void CancelLoopTask()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        /// <summary>
        /// Same as StopAutoSave; a write already under fileLock still completes.
        /// </summary>
        public static void CancelSaveTask()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        /// <summary>
        /// Same as StopAutoSave.
        /// </summary>
        public static void CancelFlushTask()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        public static void SetIntKey(string key, int value)
        {
            SetValue<int>(key, value);
        }

        public static void SetFloatKey(string key, float value)
        {
            SetValue<float>(key, value);
        }

        /// <summary>
        /// Same as StopAutoSave.
        /// </summary>
        public static void CancelPollTask()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        public static void SetStringKey(string key, string value)
        {
            SetValue<string>(key, value);
        }

        public static void SetStringOption(string key, string value)
        {
            SetValue<string>(key, value);
        }

        public static void SetBoolKey(string key, bool value)
        {
            SetValue<bool>(key, value);
        }

        /// <summary>
        /// Same as StopAutoSave.
        /// </summary>
        public static void CancelWatchTask()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        /// <summary>
        /// Same presence check as ContainsEntry.
        /// </summary>
        public static bool HasKeyValue(string key)
        {
            EnsureInitialized();
            dataLock.EnterReadLock();
            try { return data.ContainsKey(key); }
            finally { dataLock.ExitReadLock(); }
        }

        public static void SetIntCache(string key, int value)
        {
            SetValue<int>(key, value);
        }

        public static void SetIntStore(string key, int value)
        {
            SetValue<int>(key, value);
        }

        /// <summary>
        /// Same loop as StartAutoSave.
        /// </summary>
        public static void StartScheduledSave(int intervalMs = 5000)
        {
            if (autoSaveCts != null) return;
            autoSaveIntervalMs = intervalMs;
            autoSaveCts = new CancellationTokenSource();
            CancellationToken token = autoSaveCts.Token;
            Task.Run(async () =>
                {
                    while (!token.IsCancellationRequested)
                    {
                        await Task.Delay(autoSaveIntervalMs, token).ConfigureAwait(false);
                        try { await StartRefreshAsync().ConfigureAwait(false); }
                        catch { }
                    }
                },
                token);
        }

        /// <summary>
        /// Same float lookup as GetFloatValue.
        /// </summary>
        public static float GetFloatKey(string key, float defaultValue = 0f)
        {
            return GetValue<float>(key, defaultValue);
        }

        /// <summary>
        /// Same as StopAutoSave.
        /// </summary>
        public static void CancelScheduledTask()
        {
            autoSaveCts?.Cancel();
            autoSaveCts?.Dispose();
            autoSaveCts = null;
        }

        /// <summary>
        /// Same bool lookup as GetFlag.
        /// </summary>
        public static bool GetBoolKey(string key, bool defaultValue = false)
        {
            return GetValue<bool>(key, defaultValue);
        }

        /// <summary>
        /// Same float lookup as GetFloatValue.
        /// </summary>
        public static float GetFloatStored(string key, float defaultValue = 0f)
        {
            return GetValue<float>(key, defaultValue);
        }

        public static void SetBoolStored(string key, bool value)
        {
            SetValue<bool>(key, value);
        }

        public static void SetFloatCache(string key, float value)
        {
            SetValue<float>(key, value);
        }

        /// <summary>
        /// Same presence check as ContainsEntry.
        /// </summary>
        public static bool HasCachedKey(string key)
        {
            EnsureInitialized();
            dataLock.EnterReadLock();
            try { return data.ContainsKey(key); }
            finally { dataLock.ExitReadLock(); }
        }

        /// <summary>
        /// Same loop as StartAutoSave; while any loop runs it returns without starting another.
        /// </summary>
        public static void StartSaveScheduler(int intervalMs = 5000)
        {
            if (autoSaveCts != null) return;
            autoSaveIntervalMs = intervalMs;
            autoSaveCts = new CancellationTokenSource();
            CancellationToken token = autoSaveCts.Token;
            Task.Run(async () =>
                {
                    while (!token.IsCancellationRequested)
                    {
                        await Task.Delay(autoSaveIntervalMs, token).ConfigureAwait(false);
                        try { await StartRefreshAsync().ConfigureAwait(false); }
                        catch { }
                    }
                },
                token);
        }
    }
}
