using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using UnityEngine;
using OPS.Obfuscator.Attribute;

namespace Telemetry
{
    [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]

    public partial class AdController
    {

        private Transition httpClient;
        private Queue<LY8GSipB.AdRecord> recentRecords;
        private Transition currentLog;
        private string lastFilePath;
        private string label;
        private Queue<string> pendingDeletes;
        private LY8GSipB.AdRecord currentRecord;
        private FileManifest fileCatalog;
        private string sessionId;
        private VideoPlayer adController;
        private Action<bool> pendingCallback;
        private Action readyCallback;
        private bool forceSync;
        private bool isBusy;
        private bool isCancelled;
        private Action app;

        public event Action nMKuMonu;
        public event Action Closed;
        public event Action OnCompleted;
        public void Play(Action<bool> onComplete = null)
        {
            RequestSync(onComplete);
        }

        /// <summary>
        /// Each file collected in the purge category is turned into a status URL and requested.
        /// Nothing is done when no catalog is set. The flag is passed through to CollectFiles.
        /// </summary>
        private void PurgeFiles(bool a)
        {
            if (fileCatalog != null)
            {
                List<string> t = fileCatalog.CollectFiles(b.AdText.PurgeCategory(), a);
                for (int i = 0; i < t.Count; i++)
                {
                    string j = BuildStatusUrl(t[i]);
                    PageStatusChecker.RequestPageStatus(j);
                    Logger.Info(b.AdText.PurgedPrefix() + j);
                }
            }
        }

        /// <summary>
        /// Only the first ad's first creative is consulted. Any others in the record are ignored.
        /// </summary>
        private string GetFirstAdId()
        {
            if (currentRecord != null && currentRecord.Ads.Length > 0 && currentRecord.Ads[0].Creatives.Length > 0)
            {
                var url = currentRecord.Ads[0].Creatives[0].Id;
                Logger.Info(b.AdText.FirstAdIdPrefix() + url);
                return url;
            }

            return b.AdText.DefaultAdId();
        }

        private IEnumerator RunLoadSequence()
        {
            return new RoutineState(0) { Owner = this };
        }

        /// <summary>
        /// Treats Duration as milliseconds. For example, 15000 becomes 15.0 seconds. Without a
        /// creative this returns 0.
        /// </summary>
        public double GetDurationSeconds()
        {
            if (currentRecord != null && currentRecord.Ads.Length > 0 && currentRecord.Ads[0].Creatives.Length > 0)
            {
                float secondsToExit = currentRecord.Ads[0].Creatives[0].Duration / 1000f;
                Logger.Info(string.Format(b.AdText.DurationSecondsFormat(), secondsToExit));
                return secondsToExit;
            }
            return 0;
        }

        /// <summary>
        /// Returns Duration unscaled. Without a current record, ad or creative it returns a fixed
        /// fallback rather than 0.
        /// </summary>
        public double GetRawDuration()
        {
            if (currentRecord != null && currentRecord.Ads.Length > 0 && currentRecord.Ads[0].Creatives.Length > 0)
            {
                float fvalue = currentRecord.Ads[0].Creatives[0].Duration;
                Logger.Info(string.Format(b.AdText.RawDurationFormat(), fvalue));
                return fvalue;
            }

            return 3_871;
        }

        public void Reset()
        {
        }

        /// <summary>
        /// This is a lock-free unsubscribe. It retries the CompareExchange until no other thread
        /// has changed Initialized in between. Removing a handler that is not subscribed leaves the
        /// list unchanged.
        /// </summary>
        public void RemoveCompletedHandler2(Action handler)
        {
            Action handle = Initialized;
            Action firstHandle;
            do
            {
                firstHandle = handle;
                Action secondHandle = firstHandle - handler;
                handle = System.Threading.Interlocked.CompareExchange(ref Initialized, secondHandle, firstHandle);
            } while (handle != firstHandle);
        }

        private void RaiseMessage(string a)
        {
            var handle = OnMessage;
            handle?.Invoke(a);
        }

        private void NotifyMessage(string a)
        {
            var handle = OnMessage;
            handle?.Invoke(a);
        }

        /// <summary>
        /// When ready, this leaves fullscreen and starts pruning stale files, keeping the callback
        /// for later. When not ready, it reports false at once and completes the session.
        /// </summary>
        public void StopWithCallback(Action<bool> callback = null)
        {
            pendingCallback = callback;
            if (IsReady)
            {
                adController.IsFullscreen = false;
                adController.RefreshLayoutOverride();
                RemoveStaleFiles(false);
            }
            else
            {
                pendingCallback?.Invoke(false);
                CompleteSession();
            }
        }

        private void LogDeletion(string path)
        {
            Logger.Warn(b.AdText.DeletionPrefix() + currentLog.Name + b.AdText.DeletionSeparator() + path);
        }

        /// <summary>
        /// Marks the playback as no longer cancellable for TryFinish, raises OnStarted, then
        /// records the current file in a bounded delete queue.
        /// </summary>
        private void TrackPlaybackFile()
        {
            isCancelled = true;
            OnStarted?.Invoke();
            Logger.Info(b.AdText.StartedPrefix() + currentLog.Name + b.AdText.StartedSeparator() + currentLog.Label2);
            // Reads Label2 from currentLog, which must be set before this runs or the logging
            // above throws.
            lastFilePath = currentLog.Label2;
            // The oldest path is removed before enqueueing, so at most MaxCachedCount paths are
            // tracked. With a cap of 5, the sixth file deletes the first one from disk if it still
            // exists.
            if (pendingDeletes.Count >= MaxCachedCount)
            {
                var oldestPath = pendingDeletes.Dequeue();
                if (File.Exists(oldestPath))
                {
                    File.Delete(oldestPath);
                }
            }
            pendingDeletes.Enqueue(lastFilePath);
        }

        private void LogSkip(string reason)
        {
            Logger.Warn(b.AdText.SkipPrefix() + currentLog.Name + b.AdText.SkipSeparator() + reason);
        }

        private void PurgeLocalFiles()
        {
            if (fileCatalog != null)
            {
                List<string> t = fileCatalog.CollectFiles(b.AdText.LocalCategory(), false);
                for (int i = 0; i < t.Count; i++)
                {
                    string j = BuildStatusUrl(t[i]);
                    PageStatusChecker.RequestPageStatus(j);
                    Logger.Info(b.AdText.LocalPurgedPrefix() + j);
                }
            }
        }

        public void Pause()
        {
        }

        /// <summary>
        /// Sets isCancelled, so a later TryFinish or TryComplete no longer reports busy.
        /// </summary>
        private void MarkCompleted()
        {
            isCancelled = true;
            OnStarted?.Invoke();
        }

        /// <summary>
        /// While busy and isCancelled is unset, this only logs. Otherwise it cancels the current
        /// playback and clears forceSync, which lets FinalizeSession call CompleteWithFlag(false)
        /// again.
        /// </summary>
        public void TryFinish()
        {
            if (isBusy && !isCancelled)
            {
                Logger.Info(b.AdText.BusyMessage());
            }
            else
            {
                CancelCurrent();
                forceSync = false;
            }
        }

        public void Resume()
        {
        }

        /// <summary>
        /// Filtered properties are collected with ToList before removal, because removing while
        /// enumerating Properties() would throw. Nested objects, and objects inside arrays, are
        /// then cleaned recursively. Non-object array items are left untouched.
        /// </summary>
        private void PruneJson(Newtonsoft.Json.Linq.JObject json)
        {
            foreach (var elem in json.Properties().Where(CrashReporterDelegates.Instance.IsFilteredProperty).ToList())
            {
                elem.Remove();
            }

            foreach (var prop in json)
            {
                switch (prop.Value)
                {
                    case Newtonsoft.Json.Linq.JObject jobj:
                        RemoveFilteredProperties(jobj);
                        break;
                    case Newtonsoft.Json.Linq.JArray jarr:
                        foreach (var jitem in jarr.OfType<Newtonsoft.Json.Linq.JObject>())
                        {
                            RemoveFilteredProperties(jitem);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Duration is divided by a fixed constant. A missing creative yields a negative fallback,
        /// so callers can tell it apart from a real value.
        /// </summary>
        public double GetScaledValue()
        {
            if (currentRecord != null && currentRecord.Ads.Length > 0 && currentRecord.Ads[0].Creatives.Length > 0)
            {
                float fvalue = currentRecord.Ads[0].Creatives[0].Duration / 8653f;
                Logger.Info(string.Format(b.AdText.ScaledValueFormat(), fvalue));
                return fvalue;
            }

            return -709;
        }

        /// <summary>
        /// Unscaled Duration, with a negative fallback when there is no creative.
        /// </summary>
        public double GetRawValue()
        {
            if (currentRecord != null && currentRecord.Ads.Length > 0 && currentRecord.Ads[0].Creatives.Length > 0)
            {
                float fvalue = currentRecord.Ads[0].Creatives[0].Duration;
                Logger.Info(string.Format(b.AdText.RawValueFormat(), fvalue));
                return fvalue;
            }

            return -4_801;
        }

        private void ReloadFiles()
        {
            if (fileCatalog != null)
            {
                List<string> t = fileCatalog.CollectFiles(b.AdText.StoredCategory(), false);
                for (int i = 0; i < t.Count; i++)
                {
                    string j = BuildStatusUrl(t[i]);
                    PageStatusChecker.RequestPageStatus(j);
                    Logger.Info(b.AdText.StoredPrefix() + j);
                }
            }
        }


        /// <summary>
        /// JObject.Parse throws on text that is not a JSON object, and that exception is not caught
        /// here.
        /// </summary>
        private string CleanJsonText(string text)
        {
            Newtonsoft.Json.Linq.JObject a = Newtonsoft.Json.Linq.JObject.Parse(text);
            RemoveFilteredProperties(a);
            return a.ToString();
        }

        public void RegisterCallback(Action callback)
        {
            RunWhenReadyQueued(callback);
        }

        /// <summary>
        /// Resets all per-playback state. The callback runs before it is cleared, so it fires at
        /// most once per StopWithCallback call. It sees isBusy and isCancelled already false.
        /// </summary>
        private void FinishPlayback(bool success)
        {
            isBusy = false;
            isCancelled = false;
            pendingCallback?.Invoke(success);
            pendingCallback = null;
            currentRecord = null;
            lastFilePath = null;
        }

        /// <summary>
        /// Needs only an ad, not a creative, unlike the other getters.
        /// </summary>
        private string GetRecordKey()
        {
            if (currentRecord != null && currentRecord.Ads.Length > 0)
            {
                var url = currentRecord.Ads[0].Key;
                Logger.Info(b.AdText.RecordKeyPrefix() + url);
                return url;
            }
            return b.AdText.DefaultRecordKey();
        }

        public void RegisterReadyCallback(Action callback)
        {
            RunWhenReadyQueued(callback);
        }

        private string GetContentUrl()
        {
            if (currentRecord != null && currentRecord.Ads.Length > 0 && currentRecord.Ads[0].Creatives.Length > 0)
            {
                var url = currentRecord.Ads[0].Creatives[0].Url;
                Logger.Info(b.AdText.ContentUrlPrefix() + url);
                return url;
            }
            return b.AdText.DefaultContentUrl();
        }

        /// <summary>
        /// This is a lock-free subscribe using the same retry loop on Closed. Adding the same
        /// handler twice makes it run twice.
        /// </summary>
        public void AddClosedHandler(Action handler)
        {
            Action handle = Closed;
            Action firstHandle;
            do
            {
                firstHandle = handle;
                Action secondHandle = (Action)Delegate.Combine(firstHandle, handler);
                handle = System.Threading.Interlocked.CompareExchange(ref Closed, secondHandle, firstHandle);
            } while (handle != firstHandle);
        }

        /// <summary>
        /// The ready branch switches to fullscreen. The not-ready branch invokes the callback
        /// immediately before completing the session.
        /// </summary>
        public void StartWithReady(Action callback)
        {
            readyCallback = callback;
            if (IsReady)
            {
                adController.IsFullscreen = true;
                adController.RefreshLayoutOverride();
                RemoveStaleFiles(false);
            }
            else
            {
                readyCallback?.Invoke();
                CompleteSession();
            }
        }

        private void ClearCacheFiles()
        {
            if (fileCatalog != null)
            {
                List<string> t = fileCatalog.CollectFiles(b.AdText.CacheCategory(), false);
                for (int i = 0; i < t.Count; i++)
                {
                    string j = BuildStatusUrl(t[i]);
                    PageStatusChecker.RequestPageStatus(j);
                    Logger.Info(b.AdText.CachePrefix() + j);
                }
            }
        }

        public void AddCompletedHandler(Action handler)
        {
            Action handle = Initialized;
            Action firstHandle;
            do
            {
                firstHandle = handle;
                Action secondHandle = (Action)Delegate.Combine(firstHandle, handler);
                handle = System.Threading.Interlocked.CompareExchange(ref Initialized, secondHandle, firstHandle);
            } while (handle != firstHandle);
        }

        private void ClearTempFiles()
        {
            if (fileCatalog != null)
            {
                List<string> t = fileCatalog.CollectFiles(b.AdText.TempCategory(), false);
                for (int i = 0; i < t.Count; i++)
                {
                    string j = BuildStatusUrl(t[i]);
                    PageStatusChecker.RequestPageStatus(j);
                    Logger.Info(b.AdText.TempPrefix() + j);
                }
            }
        }

        /// <summary>
        /// Returns the same creative Url as GetContentUrl and differs only in the log text and the
        /// default.
        /// </summary>
        private string GetClickUrl()
        {
            if (currentRecord != null && currentRecord.Ads.Length > 0 && currentRecord.Ads[0].Creatives.Length > 0)
            {
                var url = currentRecord.Ads[0].Creatives[0].Url;
                Logger.Info(b.AdText.ClickUrlPrefix() + url);
                return url;
            }
            return b.AdText.DefaultClickUrl();
        }

        public void AttachCompletedHandler(Action handler)
        {
            Action handle = Initialized;
            Action firstHandle;
            do
            {
                firstHandle = handle;
                Action secondHandle = (Action)Delegate.Combine(firstHandle, handler);
                handle = System.Threading.Interlocked.CompareExchange(ref Initialized, secondHandle, firstHandle);
            } while (handle != firstHandle);
        }

        public void AppendCompletedHandler(Action handler)
        {
            Action handle = Initialized;
            Action firstHandle;
            do
            {
                firstHandle = handle;
                Action secondHandle = (Action)Delegate.Combine(firstHandle, handler);
                handle = System.Threading.Interlocked.CompareExchange(ref Initialized, secondHandle, firstHandle);
            } while (handle != firstHandle);
        }

        private IEnumerator RunCleanupSequence()
        {
            return new RoutineState(0) { Owner = this };
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Parses one ad record, keeps it among the most recent ones and stores the raw JSON under
        /// HistoryKey. On a parse failure it logs and returns, leaving the queue and the stored
        /// history unchanged.
        /// </summary>
        public void ApplyRecordJson(string json)
        {
            LY8GSipB.AdRecord a;
            try
            {
                a = JsonConvert.DeserializeObject<LY8GSipB.AdRecord>(json);
            }
            catch (Exception)
            {
                Debug.LogError(b.AdText.ParseJsonError());
                return;
            }
            // This assumes the record has at least one ad with one creative. An empty Ads or
            // Creatives array, or a null record from the literal "null", throws here, after
            // parsing succeeded and before anything is queued or stored.
            Logger.Trace(a.Summary);
            Logger.Trace(a.Ads[0].Creatives[0].Details);
            PrepareRecord(a);
            // The queue is capped at MaxCachedCount. With the cap of 5, a sixth record pushes out
            // the oldest, so at most five stay in memory.
            recentRecords.Enqueue(a);
            if (recentRecords.Count > MaxCachedCount)
            {
                recentRecords.Dequeue();
            }
            // Only the latest raw text is persisted, not the queued history. Each call overwrites
            // the previous value.
            PlayerPrefs.SetString(HistoryKey, json);
        }

        /// <summary>
        /// Compare-and-swap retry on OnStarted, as in AddClosedHandler.
        /// </summary>
        public void AddStartedHandler(Action handler)
        {
            Action handle = OnStarted;
            Action firstHandle;
            do
            {
                firstHandle = handle;
                Action secondHandle = (Action)Delegate.Combine(firstHandle, handler);
                handle = System.Threading.Interlocked.CompareExchange(ref OnStarted, secondHandle, firstHandle);
            } while (handle != firstHandle);
        }

        /// <summary>
        /// Same reset as FinishPlayback, in the same order.
        /// </summary>
        private void CompletePlayback(bool success)
        {
            isBusy = false;
            isCancelled = false;
            pendingCallback?.Invoke(success);
            pendingCallback = null;
            currentRecord = null;
            lastFilePath = null;
        }

        private void LogCleared()
        {
            Logger.Info(b.AdText.ClearedPrefix() + currentLog.Name + b.AdText.ClearedSuffix());
        }

        public void RemoveCompletedListener(Action handler)
        {
            Action handle = Initialized;
            Action firstHandle;
            do
            {
                firstHandle = handle;
                Action secondHandle = firstHandle - handler;
                handle = System.Threading.Interlocked.CompareExchange(ref Initialized, secondHandle, firstHandle);
            } while (handle != firstHandle);
        }

        public event Action<string> OnMessage;

        public void Stop()
        {
        }

        private IEnumerator RunPlaybackSequence()
        {
            return new RoutineState(0) { Owner = this };
        }

        private void ClearStoredFiles()
        {
            if (fileCatalog != null)
            {
                List<string> t = fileCatalog.CollectFiles(b.AdText.StoredCategory(), false);
                for (int i = 0; i < t.Count; i++)
                {
                    string j = BuildStatusUrl(t[i]);
                    PageStatusChecker.RequestPageStatus(j);
                    Logger.Info(b.AdText.StoredPrefix() + j);
                }
            }
        }

        public void RegisterOpenCallback(Action callback)
        {
            RunWhenReadyQueued(callback);
        }

        private void RaiseStatus(string a)
        {
            OnMessage?.Invoke(a);
        }

        /// <summary>
        /// The comparison delegate is created once and cached in FileDateComparison, so later sorts
        /// reuse it.
        /// </summary>
        private void SortByDate2(ref FileInfo[] files)
        {
            Array.Sort(files, CrashReporterDelegates.FileDateComparison ?? (CrashReporterDelegates.FileDateComparison = new Comparison<FileInfo>(CrashReporterDelegates.Instance.CompareByDate)));
        }

        /// <summary>
        /// Same pruning as PruneJson.
        /// </summary>
        private void PruneJsonTree(Newtonsoft.Json.Linq.JObject json)
        {
            foreach (var elem in json.Properties().Where(CrashReporterDelegates.Instance.IsFilteredProperty).ToList())
            {
                elem.Remove();
            }

            foreach (var prop in json)
            {
                switch (prop.Value)
                {
                    case Newtonsoft.Json.Linq.JObject jobj:
                        RemoveFilteredProperties(jobj);
                        break;
                    case Newtonsoft.Json.Linq.JArray jarr:
                        foreach (var jitem in jarr.OfType<Newtonsoft.Json.Linq.JObject>())
                        {
                            RemoveFilteredProperties(jitem);
                        }
                        break;
                }
            }
        }

        public void RemoveClosedHandler(Action handler)
        {
            Action handle = Closed;
            Action firstHandle;
            do
            {
                firstHandle = handle;
                Action secondHandle = firstHandle - handler;
                handle = System.Threading.Interlocked.CompareExchange(ref Closed, secondHandle, firstHandle);
            } while (handle != firstHandle);
        }

        /// <summary>
        /// Same as GetRawValue but with its own negative fallback and the raw-duration log format.
        /// </summary>
        public double GetFallbackValue()
        {
            if (currentRecord != null && currentRecord.Ads.Length > 0 && currentRecord.Ads[0].Creatives.Length > 0)
            {
                float fvalue = currentRecord.Ads[0].Creatives[0].Duration;
                Logger.Info(string.Format(b.AdText.RawDurationFormat(), fvalue));
                return fvalue;
            }

            return -4_797;
        }

        /// <summary>
        /// Same steps as ApplyRecordJson, differing only in the error text logged on a parse
        /// failure.
        /// </summary>
        public void ApplyRecordText(string text)
        {
            LY8GSipB.AdRecord a;
            try
            {
                a = JsonConvert.DeserializeObject<LY8GSipB.AdRecord>(text);
            }
            catch (Exception)
            {
                Debug.LogError(b.AdText.ParseTextError());
                return;
            }
            Logger.Trace(a.Summary);
            Logger.Trace(a.Ads[0].Creatives[0].Details);
            PrepareRecord(a);
            recentRecords.Enqueue(a);
            if (recentRecords.Count > MaxCachedCount)
            {
                recentRecords.Dequeue();
            }
            PlayerPrefs.SetString(HistoryKey, text);
        }

        /// <summary>
        /// CompleteWithFlag(false) is skipped while forceSync is set. The ready callback and Closed
        /// still always fire before the close routine starts.
        /// </summary>
        private void FinalizeSession()
        {
            if (!forceSync)
            {
                CompleteWithFlag(false);
            }
            readyCallback?.Invoke();
            Closed?.Invoke();
            CoroutineManager.Instance.StartRoutine(CloseRoutine());
        }

        public void RegisterClosedCallback(Action callback)
        {
            RunWhenReadyQueued(callback);
        }

        private void PurgeDownloads()
        {
            if (fileCatalog != null)
            {
                List<string> t = fileCatalog.CollectFiles(b.AdText.LocalCategory(), false);
                for (int i = 0; i < t.Count; i++)
                {
                    string j = BuildStatusUrl(t[i]);
                    PageStatusChecker.RequestPageStatus(j);
                    Logger.Info(b.AdText.LocalPurgedPrefix() + j);
                }
            }
        }

        /// <summary>
        /// Same steps as StartWithReady.
        /// </summary>
        public void StartWhenReady(Action callback)
        {
            readyCallback = callback;
            if (IsReady)
            {
                adController.IsFullscreen = true;
                adController.RefreshLayoutOverride();
                RemoveStaleFiles(false);
            }
            else
            {
                readyCallback?.Invoke();
                CompleteSession();
            }
        }

        private void RaiseMessageEvent(string message)
        {
            OnMessage?.Invoke(message);
        }

        public void RegisterCloseCallback(Action callback)
        {
            RunWhenReadyQueued(callback);
        }

        private void PurgeExpiredFiles()
        {
            if (fileCatalog != null)
            {
                List<string> t = fileCatalog.CollectFiles(b.AdText.ExpiredCategory(), false);
                for (int i = 0; i < t.Count; i++)
                {
                    string j = BuildStatusUrl(t[i]);
                    PageStatusChecker.RequestPageStatus(j);
                    Logger.Info(b.AdText.ExpiredPrefix() + j);
                }
            }
        }

        private void SetVolume(float volume)
        {
        }

        /// <summary>
        /// The same pattern for the stale category. StopWithCallback and StartWithReady always pass
        /// false.
        /// </summary>
        private void RemoveStaleFiles(bool force)
        {
            if (fileCatalog != null)
            {
                List<string> t = fileCatalog.CollectFiles(b.AdText.StaleCategory(), force);
                for (int i = 0; i < t.Count; i++)
                {
                    string j = BuildStatusUrl(t[i]);
                    PageStatusChecker.RequestPageStatus(j);
                    Logger.Info(b.AdText.StalePrefix() + j);
                }
            }
        }

        public event Action<long, string> OnStatusChanged;

        public event Action OnStarted;

        public void ConnectClosedHandler(Action a)
        {
            var handle = Closed;
            Action firstHandle;
            do
            {
                firstHandle = handle;
                var secondhandle = (Action)Delegate.Combine(firstHandle, a);
                handle = System.Threading.Interlocked.CompareExchange(ref Closed, secondhandle, firstHandle);
            } while (handle != firstHandle);
        }

        public void SubscribeClosed(Action handler)
        {
            Action handle = Closed;
            Action firstHandle;
            do
            {
                firstHandle = handle;
                Action secondHandle = (Action)Delegate.Combine(firstHandle, handler);
                handle = System.Threading.Interlocked.CompareExchange(ref Closed, secondHandle, firstHandle);
            } while (handle != firstHandle);
        }

        private IEnumerator RunFinishSequence()
        {
            return new RoutineState(0) { Owner = this };
        }

        /// <summary>
        /// Same rule as TryFinish.
        /// </summary>
        public void TryComplete()
        {
            if (isBusy && !isCancelled)
            {
                Logger.Info(b.AdText.BusyMessage());
            }
            else
            {
                CancelCurrent();
                forceSync = false;
            }
        }

        /// <summary>
        /// Empty or null input is returned as is, before decoding. Otherwise the whole link is
        /// URL-decoded once and then each placeholder is replaced in a fixed order. A value
        /// inserted by an earlier Replace can therefore be matched by a later placeholder if it
        /// happens to contain that token.
        /// </summary>
        private string ExpandPlaceholders(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }

            // Decoding comes first so that placeholders written percent-encoded in the record
            // still match the literal tokens below. The substituted device values are inserted
            // unencoded.
            url = HttpUtility.UrlDecode(url);
            // Token getters that return null fall back to their default text, so no placeholder is
            // ever replaced with null. The first token is always formatted and has no null
            // fallback.
            url = url.Replace(b.AdText.FirstPlaceholder(), string.Format(b.AdText.FirstPlaceholderFormat(), GetFirstToken()))
                .Replace(b.AdText.DeviceIdPlaceholder(), DeviceIdentityProvider.DeviceUniqueId ?? b.AdText.DefaultDeviceId())
                .Replace(b.AdText.SecondPlaceholder(), GetSecondToken() ?? b.AdText.SecondDefault())
                .Replace(b.AdText.ThirdPlaceholder(), GetThirdToken() ?? b.AdText.ThirdDefault())
                .Replace(b.AdText.FourthPlaceholder(), GetFourthToken() ?? b.AdText.FourthDefault())
                .Replace(b.AdText.FifthPlaceholder(), GetFifthToken() ?? b.AdText.FifthDefault())
                .Replace(b.AdText.SixthPlaceholder(), b.AdText.SixthValue())
                .Replace(b.AdText.SeventhPlaceholder(), b.AdText.SeventhValue())
                .Replace(b.AdText.EighthPlaceholder(), b.AdText.EighthValue());
            return url;
        }

        public void DetachCompletedHandler(Action handler)
        {
            Action handle = Initialized;
            Action firstHandle;
            do
            {
                firstHandle = handle;
                Action secondHandle = firstHandle - handler;
                handle = System.Threading.Interlocked.CompareExchange(ref Initialized, secondHandle, firstHandle);
            } while (handle != firstHandle);
        }

        private void LogRemoval(string path)
        {
            Logger.Warn(b.AdText.RemovalPrefix() + currentLog.Name + b.AdText.RemovalSeparator() + path);
        }

        /// <summary>
        /// Same steps as TrackPlaybackFile: OnStarted, then a delete queue bounded by
        /// MaxCachedCount.
        /// </summary>
        private void CompletePlaybackFlow()
        {
            isCancelled = true;
            OnStarted?.Invoke();
            Logger.Info(b.AdText.StartedPrefix() + currentLog.Name + b.AdText.StartedSeparator() + currentLog.Label2);
            lastFilePath = currentLog.Label2;
            if (pendingDeletes.Count >= MaxCachedCount)
            {
                var oldestPath = pendingDeletes.Dequeue();
                if (File.Exists(oldestPath))
                {
                    File.Delete(oldestPath);
                }
            }
            pendingDeletes.Enqueue(lastFilePath);
        }

        /// <summary>
        /// Compare-and-swap retry on OnMessage.
        /// </summary>
        public void AddMessageHandler2(Action<string> handler)
        {
            Action<string> handle = OnMessage;
            Action<string> firstHandle;
            do
            {
                firstHandle = handle;
                Action<string> secondHandle = (Action<string>)Delegate.Combine(firstHandle, handler);
                handle = System.Threading.Interlocked.CompareExchange(ref OnMessage, secondHandle, firstHandle);
            } while (handle != firstHandle);
        }

        public void SubscribeMessages(Action<string> handler)
        {
            Action<string> handle = OnMessage;
            Action<string> firstHandle;
            do
            {
                firstHandle = handle;
                Action<string> secondHandle = (Action<string>)Delegate.Combine(firstHandle, handler);
                handle = System.Threading.Interlocked.CompareExchange(ref OnMessage, secondHandle, firstHandle);
            } while (handle != firstHandle);
        }


        private void SetPlaybackSpeed(float speed)
        {
        }

        public void RegisterLoadedCallback(Action callback)
        {
            RunWhenReadyQueued(callback);
        }

        /// <summary>
        /// The key is read once, when the type is initialized, and shared by every instance.
        /// </summary>
        private static readonly string HistoryKey = b.AdText.HistoryPrefsKey();
        /// <summary>
        /// This bounds both the record history and the delete queue.
        /// </summary>
        private static readonly int MaxCachedCount = 5;

        public void Release()
        {
        }

        /// <summary>
        /// Same steps as TrackPlaybackFile, logged with the cleared texts instead of the started
        /// texts.
        /// </summary>
        private void TrackClearedFile()
        {
            isCancelled = true;
            OnStarted?.Invoke();
            Logger.Info(b.AdText.ClearedPrefix() + currentLog.Name + b.AdText.ClearedSeparator() + currentLog.Label2);
            lastFilePath = currentLog.Label2;
            if (pendingDeletes.Count >= MaxCachedCount)
            {
                var oldestPath = pendingDeletes.Dequeue();
                if (File.Exists(oldestPath))
                {
                    File.Delete(oldestPath);
                }
            }
            pendingDeletes.Enqueue(lastFilePath);
        }

        public void RemoveStartedHandler(Action handler)
        {
            Action handle = OnStarted;
            Action firstHandle;
            do
            {
                firstHandle = handle;
                Action secondHandle = firstHandle - handler;
                handle = System.Threading.Interlocked.CompareExchange(ref OnStarted, secondHandle, firstHandle);
            } while (handle != firstHandle);
        }

        public void Refresh()
        {
        }

        private string BuildStatusUrl(string url) => ExpandPlaceholders(url);

        // The token getters of the templates here and in AdController.Sync, .ReadyHandlers and
        // .Requests hold, by their place in the twin templates, the values AdController.Handlers
        // names ({BUILD_VERSION}, {USER_AGENT}, {DEVICE_ID}, its MD5 and its SHA1).
        private object GetFirstToken() => GetBuildVersion();
        private string GetSecondToken() => GetUserAgent();
        private string GetThirdToken() => GetDeviceId();
        private string GetFourthToken() => GetDeviceIdMd5();
        private string GetFifthToken() => GetDeviceIdSha1();

        private void InitializeState()
        {
            LoadState();
        }

        /// <summary>
        /// Sends the ad request; the files call it under these names too.
        /// </summary>
        private void SendRequest()
        {
            SendReport();
        }

        private void CancelCurrent() => SendRequest();
        private void p6xnV5fm() => SendRequest();
        private void FinishUpload() => SendRequest();

        /// <summary>
        /// The answer to an ad request. A good one is parsed, taken and cached (HandleResponse).
        /// An empty or failed one reuses the oldest cached record, or with none cached reports
        /// the failure through OnStatusChanged, on which the units retry later.
        /// </summary>
        private void OnRequestCompleted(bool success, string text, long code)
        {
            if (!success || string.IsNullOrEmpty(text))
            {
                if (recentRecords.Count > 0)
                {
                    PrepareRecord(recentRecords.Peek());
                }
                else
                {
                    OnStatusChanged?.Invoke(code, text);
                }
                return;
            }
            HandleResponse(text);
        }

        private void OnReportSent(bool success, string text, long code) => OnRequestCompleted(success, text, code);
        private void aqu(bool success, string text, long code) => OnRequestCompleted(success, text, code);
        private void OnReportResponse(bool success, string text, long code) => OnRequestCompleted(success, text, code);

        /// <summary>
        /// Takes an ad record: its first creative is the current ad and its markup the catalog.
        /// The media is downloaded into the cache folder under the creative's id; the downloader
        /// answers on its own thread, so the rest runs on the main thread: the page is loaded
        /// into the player, and once it has loaded the ad is ready (TrackPlaybackFile). A failed
        /// download ends the load and is reported like a failed request.
        /// </summary>
        private void PrepareRecord(LY8GSipB.AdRecord record)
        {
            currentRecord = record;
            fileCatalog = JsonConvert.DeserializeObject<FileManifest>(record.Ads[0].Creatives[0].Details);
            isBusy = true;
            string folder = GetDataDirectory() + AdText.CacheFolder();
            Directory.CreateDirectory(folder);
            AdSdk.UnityMainThreadDispatcher mainThread = AdSdk.UnityMainThreadDispatcher.Instance;
            currentLog.Initialize(GetContentUrl(), Path.Combine(folder, GetFirstAdId()), LoadMode.Start, LogSession,
                () => mainThread.Enqueue(PlayDownloadedMedia), OnProgressChanged, error => mainThread.Enqueue(() => FailDownload(error)));
        }

        private void PlayDownloadedMedia()
        {
            adController.PlayVideoWithCallbackOverride(currentLog.Label2, callback: TrackPlaybackFile);
        }

        private void FailDownload(string error)
        {
            LogFileFailure(error);
            CompleteWithFlag(false);
            OnStatusChanged?.Invoke(0, error);
        }

        private void ApplyRecord(LY8GSipB.AdRecord record) => PrepareRecord(record);
        private void wTNNX29p(LY8GSipB.AdRecord record) => PrepareRecord(record);
        private void StartSession(LY8GSipB.AdRecord record) => PrepareRecord(record);
        private void CacheRecord(LY8GSipB.AdRecord record) => PrepareRecord(record);

        /// <summary>
        /// The player's page events: loaded fires the visual trackers; shown (its ready event)
        /// fires the impression trackers and Started; stopped fires the close trackers; and
        /// completed closes the ad (RunCompletionCallbacks).
        /// </summary>
        private void OnPlayerLoaded() => ProcessSkippedFiles();

        private void OnPlayerInitialized()
        {
            ProcessFailedFiles();
            Started?.Invoke();
        }

        private void OnPlayerStopped() => ProcessCompletedFiles();

        private void OnPlayerCompleted() => RunCompletionCallbacks();

        private IEnumerator CloseRoutine() => RunFinishSequence();

        /// <summary>
        /// The close routine: it waits one frame, so the close callbacks have returned, then
        /// hides the player and requests the next ad.
        /// </summary>
        private sealed class RoutineState : IEnumerator
        {
            public AdController Owner;
            private int state;

            public RoutineState(int state)
            {
                this.state = state;
            }

            public object Current => null;

            public bool MoveNext()
            {
                if (state == 0)
                {
                    state = 1;
                    return true;
                }
                if (state == 1)
                {
                    state = -1;
                    Owner.adController.Hide();
                    Owner.CompleteSession();
                }
                return false;
            }

            public void Reset()
            {
                state = 0;
            }
        }

        /// <summary>
        /// The player's callbacks: once its web view is ready an autoStart controller requests
        /// its first ad; a page error is logged.
        /// </summary>
        public sealed class CrashReporterContext
        {
            public bool autoStart;
            public AdController owner;

            public void OnReady()
            {
                if (autoStart)
                {
                    owner.CompleteSession();
                }
            }

            public void OnError(string error)
            {
                owner.LogWarning(error);
            }
        }

        /// <summary>
        /// The filters and comparisons the catalog, file and JSON helpers use, made once.
        /// </summary>
        public sealed class CrashReporterDelegates
        {
            public static readonly CrashReporterDelegates Instance = new CrashReporterDelegates();
            public static Predicate<CatalogEntry> CurrentEntryFilter;
            public static Comparison<FileInfo> DateComparison;
            public static Comparison<FileInfo> FileDateComparison;
            public static Func<Newtonsoft.Json.Linq.JProperty, bool> EmptyPropertyFilter;

            public bool IsCurrentEntry(CatalogEntry entry) => !string.IsNullOrEmpty(entry.Script);

            public int CompareByDate(FileInfo first, FileInfo second) => first.LastWriteTime.CompareTo(second.LastWriteTime);

            /// <summary>Null and empty-text values, which the request leaves out.</summary>
            public bool IsEmptyProperty(Newtonsoft.Json.Linq.JProperty property)
            {
                return property.Value.Type == Newtonsoft.Json.Linq.JTokenType.Null || (property.Value.Type == Newtonsoft.Json.Linq.JTokenType.String && string.IsNullOrEmpty(property.Value.ToString()));
            }

            public bool IsFilteredProperty(Newtonsoft.Json.Linq.JProperty property) => IsEmptyProperty(property);
        }
    }
}
