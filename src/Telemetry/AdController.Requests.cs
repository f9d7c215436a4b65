using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using AdRecord = Telemetry.LY8GSipB.AdRecord;

namespace Telemetry
{
    public partial class AdController
    {
        /// <summary>
        /// 广告请求
        /// </summary>
        public void SendReport()
        {
            // This builds a single-entry request from device and app identifiers and then posts
            // it. ResendReport builds the same payload with different numeric fields.
            ReportPayload payload = new();
            payload.Id = DeviceIdentityProvider.DeviceUniqueId;
            payload.Mode = 2;
            payload.Code = 91;

            payload.Entries = new ReportEntry[]
            {
                new()
                {
                    TagId = AdText.ImpressionTag(),
                    Details = new()
                    {
                        Kind = 2,
                        Width = -76,
                        Position = 7,
                        Height = -73,
                        Protocols = new[] { 1, 2 },
                        PlaybackMethods = new[] { 1, 2, 3 },
                        MimeTypes = new[] { AdText.FirstMimeType(), AdText.SecondMimeType(), AdText.ThirdMimeType() },
                        Linearity = 1,
                        Skippable = 1
                    },
                    BidFloor = 9962f,
                    Secure = 1
                }
            };

            payload.App = new()
            {
                Id = DeviceIdentityProvider.DeviceUniqueId,
                Bundle = Application.identifier,
                Version = Application.version
            };

            payload.Device = new()
            {
                Info = new()
                {
                    Value = DeviceIdentityProvider.BundleId
                },
                Flag = 0,
                SessionId = sessionId,
                HostAddress = DeviceIdentityProvider.ResolveStoredHostAddress03(),
                Label = AdText.DeviceLabel(),
                StaticIdValue = DeviceIdentityProvider.StaticIdValue,
                Os = DeviceIdentityProvider.OsName,
                Identifier = DeviceIdentityProvider.StaticIdentifier,
                Generation = DeviceIdentityProvider.DeviceGeneration,
                Detail = DeviceIdentityProvider.DeviceDetail,
                ConnectionType = 2,
                AdvertisingId = DeviceIdentityProvider.AdvertisingId
            };

            payload.Extras = new()
            {
                Values = new Dictionary<string, object>
                {
                    { AdText.ExtraKey(), 1 }
                }
            };

            // Only the identifier, generation and bundle value are logged here. The full body is
            // logged after cleaning.
            string message = AdText.RequestLogPrefix() + payload.Device.Identifier + AdText.RequestLogGeneration() + payload.Device.Generation + AdText.RequestLogBundle() + payload.Device.Info.Value;
            Logger.Log(message);
            string body = Newtonsoft.Json.JsonConvert.SerializeObject(payload);

            // The serialized JSON is passed through CleanJsonText before it is logged and sent, so
            // the log shows the exact body posted.
            body = CleanJsonText(body);
            Logger.Log(AdText.RequestBodyPrefix() + body);

            // State is cleared before the request goes out, so a response to this request starts
            // from no current record and no cancel flag.
            isBusy = false;
            isCancelled = false;
            currentRecord = null;

            // Completion is reported through OnRequestCompleted, which the Options wrapper
            // registers for this request.
            httpClient.Describe(NativeBridge.FullPath, body, new Options(OnRequestCompleted));
        }

        private void ProcessQueuedFiles(bool force)
        {
            if (fileCatalog != null)
            {
                // The force flag is passed through to the catalog lookup. The other stage handlers
                // always pass false.
                List<string> urls = fileCatalog.GetUrls(AdText.QueuedEvent(), force);
                for (int i = 0; i < urls.Count; i++)
                {
                    // Each catalog URL goes through PrepareUrl before it is requested and logged.
                    string url = PrepareUrl(urls[i]);
                    PageStatusChecker.RequestPageStatus(url);
                    Logger.Log(AdText.QueuedLogPrefix() + url);
                }
            }
        }

        public event Action Initialized;

        private void ProcessFilesOnStart()
        {
            if (fileCatalog != null)
            {
                List<string> urls = fileCatalog.GetUrls(AdText.StartEvent(), false);
                for (int i = 0; i < urls.Count; i++)
                {
                    string url = PrepareUrl(urls[i]);
                    PageStatusChecker.RequestPageStatus(url);
                    Logger.Log(AdText.StartLogPrefix() + url);
                }
            }
        }

        /// <summary>
        /// 处理请求响应数据
        /// </summary>
        public void HandleResponse(string response)
        {
            AdRecord record;
            try
            {
                // Malformed JSON is logged and ignored. In that case the history, the cache and
                // the recent queue are left untouched.
                record = Newtonsoft.Json.JsonConvert.DeserializeObject<AdRecord>(response);
            }
            catch (Exception)
            {
                Debug.LogError(AdText.ParseError());
                return;
            }
            // A body such as the JSON literal null deserializes to null. It is dropped the same
            // way as unparsable input.
            if (record == null)
            {
                return;
            }
            Logger.Verbose(record.Id);
            Logger.Verbose(record.Groups[0].Items[0].Title);
            CacheRecord(record);

            // Only the newest MaxCachedCount records are kept: once the queue grows past the
            // limit, the oldest one is dropped, so the count never settles above MaxCachedCount.
            recentRecords.Enqueue(record);
            if (recentRecords.Count > MaxCachedCount)
            {
                recentRecords.Dequeue();
            }

            // 保存本地
            PlayerPrefs.SetString(HistoryKey, response);
        }

        private void RaiseMessage2(string message)
        {
            OnMessage?.Invoke(message);
        }

        private void ProcessFilesOnPause()
        {
            if (fileCatalog != null)
            {
                List<string> urls = fileCatalog.GetUrls(AdText.PauseEvent(), false);
                for (int i = 0; i < urls.Count; i++)
                {
                    string url = PrepareUrl(urls[i]);
                    PageStatusChecker.RequestPageStatus(url);
                    Logger.Log(AdText.PauseLogPrefix() + url);
                }
            }
        }

        public void AddMessageListener(Action<string> listener)
        {
            // This is a lock-free add. The combined delegate is published only if OnMessage is
            // still the value that was read. Otherwise the loop retries with the newer value, so
            // concurrent subscribers are not lost.
            Action<string> action = OnMessage;
            Action<string> action2;
            do
            {
                action2 = action;
                Action<string> value2 = (Action<string>)Delegate.Combine(action2, listener);
                // CompareExchange returns the value that was actually present. The loop ends only
                // when that value equals the snapshot the new delegate was built from.
                action = Interlocked.CompareExchange(ref OnMessage, value2, action2);
            }
            while (action != action2);
        }

        public double GetLatestScore()
        {
            // The record is read only when there is at least one group whose first group has at
            // least one item. Otherwise a sentinel is returned, and callers must tell the sentinel
            // apart from a real value.
            if (currentRecord != null && currentRecord.Groups.Length != 0 && currentRecord.Groups[0].Items.Length != 0)
            {
                float value = currentRecord.Groups[0].Items[0].Value;
                Logger.Log(string.Format(AdText.ValueFormat(), value));
                return value;
            }
            // The sentinel is returned when there is no current record or it has no items.
            return -6168d;
        }

        public void AddLoadedListener(Action listener)
        {
            Action action = OnCompleted;
            Action action2;
            do
            {
                action2 = action;
                Action value2 = (Action)Delegate.Combine(action2, listener);
                action = Interlocked.CompareExchange(ref OnCompleted, value2, action2);
            }
            while (action != action2);
        }

        public void AddClosedListener(Action listener)
        {
            Action action = OnStarted;
            Action action2;
            do
            {
                action2 = action;
                Action value2 = (Action)Delegate.Combine(action2, listener);
                action = Interlocked.CompareExchange(ref OnStarted, value2, action2);
            }
            while (action != action2);
        }

        private void MarkCancelledAndNotify()
        {
            isCancelled = true;
            OnStarted?.Invoke();
        }

        public void ShowAdThen(Action onFinished)
        {
            // The callback is stored before the ready check, so StartClosingRoutine can invoke it
            // later when playback finishes.
            app = onFinished;
            // When no ad is ready, the caller's callback still runs right away and the session is
            // reset, so callers always get their continuation.
            if (!IsReady)
            {
                app?.Invoke();
                CompleteSession();
                return;
            }
            adController.IsFullscreen = true;
            adController.RefreshLayoutOverride();
            RemoveStaleFiles(false);
        }

        /// <summary>
        /// 本地存储路径
        /// </summary>
        private string GetStoragePath()
        {
            // The folder text is appended directly, so it must carry its own leading separator.
            return Application.persistentDataPath + AdText.StorageFolder();
        }

        public void RequestReward(Action action)
        {
            RunWhenReadyQueued(action);
        }

        public void AddDismissedListener(Action listener)
        {
            // This adds to OnStarted, the same delegate used by AddClosedListener and
            // AddRewardedListener, so all three kinds of listener fire together.
            Action action = OnStarted;
            Action action2;
            do
            {
                action2 = action;
                Action value2 = (Action)Delegate.Combine(action2, listener);
                action = Interlocked.CompareExchange(ref OnStarted, value2, action2);
            }
            while (action != action2);
        }

        private void ProcessFilesOnResume()
        {
            if (fileCatalog != null)
            {
                List<string> urls = fileCatalog.GetUrls(AdText.ResumeEvent(), false);
                for (int i = 0; i < urls.Count; i++)
                {
                    string url = PrepareUrl(urls[i]);
                    PageStatusChecker.RequestPageStatus(url);
                    Logger.Log(AdText.ResumeLogPrefix() + url);
                }
            }
        }

        public void CompleteSession()
        {
            // While a playback is busy and not cancelled, the reset is refused and state stays as
            // it is. A cancelled or idle session resets normally.
            if (isBusy && !isCancelled)
            {
                Logger.Log(AdText.BusyMessage());
                return;
            }
            ResetState();
            forceSync = false;
        }

        private void LogFileWarning(string message)
        {
            Logger.Warning(AdText.FileLogPrefix() + currentLog.Name + AdText.FileLogSeparator() + message);
        }

        private void OnProgressChanged(float progress)
        {
        }

        public void PreloadAd(Action<bool> callback = null)
        {
            RequestSync(callback);
        }

        private string ExpandTemplate(string template)
        {
            if (string.IsNullOrEmpty(template))
            {
                return template;
            }
            // The template is URL-decoded before substitution, so macros that arrive
            // percent-encoded in the link still match.
            template = System.Web.HttpUtility.UrlDecode(template);
            // Each macro falls back to the empty macro value when its source is null, because
            // String.Replace rejects a null replacement.
            template = template
                .Replace(AdText.TimestampMacro(), string.Format(AdText.TimestampFormat(), GetTimestamp()))
                .Replace(AdText.DeviceIdMacro(), DeviceIdentityProvider.DeviceUniqueId ?? AdText.EmptyMacroValue())
                .Replace(AdText.FirstMacro(), GetFirstMacroValue() ?? AdText.EmptyMacroValue())
                .Replace(AdText.SecondMacro(), GetSecondMacroValue() ?? AdText.EmptyMacroValue())
                .Replace(AdText.ThirdMacro(), GetThirdMacroValue() ?? AdText.EmptyMacroValue())
                .Replace(AdText.FourthMacro(), GetFourthMacroValue() ?? AdText.EmptyMacroValue())
                .Replace(AdText.FifthMacro(), AdText.EmptyMacroValue())
                .Replace(AdText.SixthMacro(), AdText.EmptyMacroValue())
                .Replace(AdText.SeventhMacro(), AdText.SeventhMacroValue());
            return template;
        }

        public void FinishSession()
        {
            if (isBusy && !isCancelled)
            {
                Logger.Log(AdText.BusyMessage2());
                return;
            }
            ResetState();
            forceSync = false;
        }

        public void ShowBannerAd(Action<bool> callback = null)
        {
            // The stored callback is reported false and cleared by CompleteWithResult or
            // CompleteWithFlag, so it runs at most once through those paths.
            pendingCallback = callback;
            if (!IsReady)
            {
                // When no ad is ready, the callback gets false at once, before the session reset.
                pendingCallback?.Invoke(false);
                CompleteSession();
                return;
            }
            adController.IsFullscreen = false;
            adController.RefreshLayoutOverride();
            RemoveStaleFiles(false);
        }

        public void PreloadRewardedAd(Action<bool> callback = null)
        {
            RequestSync(callback);
        }

        public void ShowInlineAd(Action<bool> callback = null)
        {
            pendingCallback = callback;
            if (!IsReady)
            {
                pendingCallback?.Invoke(false);
                CompleteSession();
                return;
            }
            adController.IsFullscreen = false;
            adController.RefreshLayoutOverride();
            RemoveStaleFiles(false);
        }

        private void ProcessFilesOnError()
        {
            if (fileCatalog != null)
            {
                List<string> urls = fileCatalog.GetUrls(AdText.ErrorEvent(), false);
                for (int i = 0; i < urls.Count; i++)
                {
                    string url = PrepareUrl(urls[i]);
                    PageStatusChecker.RequestPageStatus(url);
                    Logger.Log(AdText.ErrorLogPrefix() + url);
                }
            }
        }

        public void RemoveOpenedListener(Action listener)
        {
            Action action = Initialized;
            Action action2;
            do
            {
                action2 = action;
                // Delegate.Remove returns the original chain when the listener is not subscribed,
                // so removing an unknown listener leaves Initialized unchanged.
                Action value2 = (Action)Delegate.Remove(action2, listener);
                action = Interlocked.CompareExchange(ref Initialized, value2, action2);
            }
            while (action != action2);
        }

        private void MarkCancelledAndClose()
        {
            isCancelled = true;
            OnStarted?.Invoke();
        }

        private void ProcessFilesOnQuit()
        {
            if (fileCatalog != null)
            {
                List<string> urls = fileCatalog.GetUrls(AdText.QuitEvent(), false);
                for (int i = 0; i < urls.Count; i++)
                {
                    string url = PrepareUrl(urls[i]);
                    PageStatusChecker.RequestPageStatus(url);
                    Logger.Log(AdText.QuitLogPrefix() + url);
                }
            }
        }

        public event Action Finished;

        public void OnAdLoadedHook()
        {
        }

        public void FinishPlayback()
        {
            if (isBusy && !isCancelled)
            {
                Logger.Log(AdText.BusyMessage2());
                return;
            }
            ResetState();
            forceSync = false;
        }

        public void RequestInterstitial(Action action)
        {
            RunWhenReadyQueued(action);
        }

        private string ExpandMessageTemplate(string template)
        {
            if (string.IsNullOrEmpty(template))
            {
                return template;
            }
            template = System.Web.HttpUtility.UrlDecode(template);
            // This uses the alternate macro set and its own fallback values, unlike
            // ExpandTemplate.
            template = template
                .Replace(AdText.TimestampMacroAlt(), string.Format(AdText.TimestampFormatAlt(), GetTimestamp()))
                .Replace(AdText.DeviceIdMacroAlt(), DeviceIdentityProvider.DeviceUniqueId ?? AdText.DeviceIdFallbackAlt())
                .Replace(AdText.FirstMacroAlt(), GetFirstMacroValue() ?? AdText.FirstFallbackAlt())
                .Replace(AdText.SecondMacroAlt(), GetSecondMacroValue() ?? AdText.SecondFallbackAlt())
                .Replace(AdText.ThirdMacroAlt(), GetThirdMacroValue() ?? AdText.ThirdFallbackAlt())
                .Replace(AdText.FourthMacroAlt(), GetFourthMacroValue() ?? AdText.FourthFallbackAlt())
                .Replace(AdText.FifthMacroAlt(), AdText.FifthValueAlt())
                .Replace(AdText.SixthMacroAlt(), AdText.SixthValueAlt())
                .Replace(AdText.SeventhMacroAlt(), AdText.SeventhValueAlt());
            return template;
        }

        private void StartClosingRoutine()
        {
            // The result callback fires with false only when forceSync is not set. The completion
            // callbacks and the close routine always run.
            if (!forceSync)
            {
                CompleteWithFlag(false);
            }
            // The stored show callback runs before OnCompleted and before the close routine
            // starts.
            app?.Invoke();
            OnCompleted?.Invoke();
            CoroutineManager.Instance.StartRoutine(CloseRoutine());
        }

        private void MarkCancelledAndRetry()
        {
            isCancelled = true;
            OnStarted?.Invoke();
        }

        private void OpenSupportPage()
        {
            // Open listeners are notified before the catalog check, so they fire even when there
            // is no catalog to open.
            Initialized?.Invoke();
            Logger.Log(string.Format(AdText.ClickLogFormat(), fileCatalog == null));
            if (fileCatalog != null)
            {
                Logger.Log(AdText.LandingLogPrefix() + fileCatalog.GetLandingUrl(false));
                // The landing page is opened before the click trackers are requested.
                Application.OpenURL(fileCatalog.GetLandingUrl(false));
                foreach (string item in fileCatalog.GetClickUrls(false))
                {
                    string url = PrepareUrl(item);
                    PageStatusChecker.RequestPageStatus(url);
                    Logger.Log(AdText.ClickLogPrefix() + url);
                }

                // The extra click trackers are requested only when forceSync is set.
                if (forceSync)
                {
                    foreach (string item in fileCatalog.GetClickUrls(true))
                    {
                        string url = PrepareUrl(item);
                        PageStatusChecker.RequestPageStatus(url);
                        Logger.Log(AdText.CompletedClickLogPrefix() + url);
                    }
                }
            }
        }

        public void OnAdClosedHook()
        {
        }

        private void RotateRecordFiles()
        {
            // The cancel flag is set before listeners run, so a CompleteSession-style call made
            // from inside an OnStarted handler passes the busy check and resets state.
            isCancelled = true;
            OnStarted?.Invoke();
            Logger.Log(AdText.RecordLogPrefix() + currentLog.Name + AdText.RecordLogSeparator() + currentLog.Label2);
            lastFilePath = currentLog.Label2;
            // Paths are held back until MaxCachedCount of them are queued. From then on, each new
            // call deletes the oldest queued file and queues the current one.
            if (pendingDeletes.Count < MaxCachedCount)
            {
                pendingDeletes.Enqueue(lastFilePath);
                return;
            }
            // The file may already be gone, so existence is checked first and a missing path is
            // dropped without an error.
            string file = pendingDeletes.Dequeue();
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            pendingDeletes.Enqueue(lastFilePath);
        }

        private void RotateLogFiles()
        {
            // The cancel flag is set before listeners run, so a CompleteSession-style call made
            // from inside an OnStarted handler passes the busy check and resets state.
            isCancelled = true;
            OnStarted?.Invoke();
            Logger.Log(AdText.RotationLogPrefix() + currentLog.Name + AdText.RotationLogSeparator() + currentLog.Label2);
            // CompleteWithResult and CompleteWithFlag clear the last path.
            lastFilePath = currentLog.Label2;
            if (pendingDeletes.Count < MaxCachedCount)
            {
                pendingDeletes.Enqueue(lastFilePath);
                return;
            }
            string file = pendingDeletes.Dequeue();
            if (File.Exists(file))
            {
                File.Delete(file);
            }
            pendingDeletes.Enqueue(lastFilePath);
        }

        /// <summary>
        /// 广告请求
        /// </summary>
        public void ResendReport()
        {
            ReportPayload payload = new();
            payload.Id = DeviceIdentityProvider.DeviceUniqueId;
            payload.Mode = 2;
            payload.Code = -88;

            payload.Entries = new ReportEntry[]
            {
                new()
                {
                    TagId = AdText.ImpressionTag(),
                    Details = new()
                    {
                        Kind = 2,
                        Width = -11,
                        Position = 7,
                        Height = 61,
                        Protocols = new[] { 1, 2 },
                        PlaybackMethods = new[] { 1, 2, 3 },
                        MimeTypes = new[] { AdText.FirstMimeType(), AdText.SecondMimeType(), AdText.ThirdMimeType() },
                        Linearity = 1,
                        Skippable = 1
                    },
                    BidFloor = 6425f,
                    Secure = 1
                }
            };

            payload.App = new()
            {
                Id = DeviceIdentityProvider.DeviceUniqueId,
                Bundle = Application.identifier,
                Version = Application.version
            };

            payload.Device = new()
            {
                Info = new()
                {
                    Value = DeviceIdentityProvider.BundleId
                },
                Flag = 0,
                SessionId = sessionId,
                HostAddress = DeviceIdentityProvider.ResolveStoredHostAddress03(),
                Label = AdText.DeviceLabel(),
                StaticIdValue = DeviceIdentityProvider.StaticIdValue,
                Os = DeviceIdentityProvider.OsName,
                Identifier = DeviceIdentityProvider.StaticIdentifier,
                Generation = DeviceIdentityProvider.DeviceGeneration,
                Detail = DeviceIdentityProvider.DeviceDetail,
                ConnectionType = 2,
                AdvertisingId = DeviceIdentityProvider.AdvertisingId
            };

            payload.Extras = new()
            {
                Values = new Dictionary<string, object>
                {
                    { AdText.ExtraKey(), 1 }
                }
            };

            string message = AdText.RequestLogPrefix() + payload.Device.Identifier + AdText.RequestLogGeneration() + payload.Device.Generation + AdText.RequestLogBundle() + payload.Device.Info.Value;
            Logger.Log(message);
            string body = Newtonsoft.Json.JsonConvert.SerializeObject(payload);

            body = CleanJsonText(body);
            Logger.Log(AdText.RequestBodyPrefix() + body);

            isBusy = false;
            isCancelled = false;
            currentRecord = null;

            httpClient.Describe(NativeBridge.FullPath, body, new Options(OnRequestCompleted));
        }

        private void ProcessFilesOnSessionEnd()
        {
            if (fileCatalog != null)
            {
                // This uses the start event and start log prefix, so it fires the same trackers as
                // ProcessFilesOnStart.
                List<string> urls = fileCatalog.GetUrls(AdText.StartEvent(), false);
                for (int i = 0; i < urls.Count; i++)
                {
                    string url = PrepareUrl(urls[i]);
                    PageStatusChecker.RequestPageStatus(url);
                    Logger.Log(AdText.StartLogPrefix() + url);
                }
            }
        }

        private void MarkCancelledAndWait()
        {
            isCancelled = true;
            OnStarted?.Invoke();
        }

        public void FinishRound()
        {
            if (isBusy && !isCancelled)
            {
                Logger.Log(AdText.BusyMessage3());
                return;
            }
            ResetState();
            forceSync = false;
        }

        public double GetLatestRating()
        {
            if (currentRecord != null && currentRecord.Groups.Length != 0 && currentRecord.Groups[0].Items.Length != 0)
            {
                float value = currentRecord.Groups[0].Items[0].Value;
                Logger.Log(string.Format(AdText.ValueFormatAlt(), value));
                return value;
            }
            return -1158d;
        }

        private void CompleteWithFlag(bool result)
        {
            isBusy = false;
            isCancelled = false;
            pendingCallback?.Invoke(result);
            pendingCallback = null;
            currentRecord = null;
            lastFilePath = null;
        }

        private string ExpandLinkTemplate(string template)
        {
            if (string.IsNullOrEmpty(template))
            {
                return template;
            }
            template = System.Web.HttpUtility.UrlDecode(template);
            template = template
                .Replace(AdText.TimestampMacroAlt(), string.Format(AdText.TimestampFormatAlt(), GetTimestamp()))
                .Replace(AdText.DeviceIdMacroAlt(), DeviceIdentityProvider.DeviceUniqueId ?? AdText.DeviceIdFallbackAlt())
                .Replace(AdText.FirstMacroAlt(), GetFirstMacroValue() ?? AdText.FirstFallbackAlt())
                .Replace(AdText.SecondMacroAlt(), GetSecondMacroValue() ?? AdText.SecondFallbackAlt())
                .Replace(AdText.ThirdMacroAlt(), GetThirdMacroValue() ?? AdText.ThirdFallbackAlt())
                .Replace(AdText.FourthMacroAlt(), GetFourthMacroValue() ?? AdText.FourthFallbackAlt())
                .Replace(AdText.FifthMacroAlt(), AdText.FifthValueAlt())
                .Replace(AdText.SixthMacroAlt(), AdText.SixthValueAlt())
                .Replace(AdText.SeventhMacroAlt(), AdText.SeventhValueAlt());
            return template;
        }

        public void AddRewardedListener(Action listener)
        {
            Action action = OnStarted;
            Action action2;
            do
            {
                action2 = action;
                Action value2 = (Action)Delegate.Combine(action2, listener);
                action = Interlocked.CompareExchange(ref OnStarted, value2, action2);
            }
            while (action != action2);
        }

        public void AddCompletedListener(Action listener)
        {
            Action action = OnCompleted;
            Action action2;
            do
            {
                action2 = action;
                Action value2 = (Action)Delegate.Combine(action2, listener);
                action = Interlocked.CompareExchange(ref OnCompleted, value2, action2);
            }
            while (action != action2);
        }

        private void RaiseMessageAlert(string message)
        {
            OnMessage?.Invoke(message);
        }

        public double GetLatestLevel()
        {
            if (currentRecord != null && currentRecord.Groups.Length != 0 && currentRecord.Groups[0].Items.Length != 0)
            {
                float value = currentRecord.Groups[0].Items[0].Value;
                Logger.Log(string.Format(AdText.ValueFormat(), value));
                return value;
            }
            return 4894d;
        }

        private void MarkCancelledAndSkip()
        {
            isCancelled = true;
            OnStarted?.Invoke();
        }

        public double GetLatestRank()
        {
            if (currentRecord != null && currentRecord.Groups.Length != 0 && currentRecord.Groups[0].Items.Length != 0)
            {
                float value = currentRecord.Groups[0].Items[0].Value;
                Logger.Log(string.Format(AdText.ValueFormatAlt(), value));
                return value;
            }
            return -5571d;
        }

        private void ProcessFilesOnSkip()
        {
            if (fileCatalog != null)
            {
                List<string> urls = fileCatalog.GetUrls(AdText.SkipEvent(), false);
                for (int i = 0; i < urls.Count; i++)
                {
                    string url = PrepareUrl(urls[i]);
                    PageStatusChecker.RequestPageStatus(url);
                    Logger.Log(AdText.SkipLogPrefix() + url);
                }
            }
        }

        private void ProcessFilesOnRetry()
        {
            if (fileCatalog != null)
            {
                // This uses the resume event, so it fires the same trackers as
                // ProcessFilesOnResume.
                List<string> urls = fileCatalog.GetUrls(AdText.ResumeEvent(), false);
                for (int i = 0; i < urls.Count; i++)
                {
                    string url = PrepareUrl(urls[i]);
                    PageStatusChecker.RequestPageStatus(url);
                    Logger.Log(AdText.ResumeLogPrefix() + url);
                }
            }
        }

        private void LogFileFailure(string message)
        {
            Logger.Warning(AdText.FileLogPrefix() + currentLog.Name + AdText.FileLogSeparator() + message);
        }

        private void OpenSupportLink()
        {
            Initialized?.Invoke();
            Logger.Log(string.Format(AdText.ClickLogFormat(), fileCatalog == null));
            if (fileCatalog != null)
            {
                Logger.Log(AdText.LandingLogPrefix() + fileCatalog.GetLandingUrl(false));
                Application.OpenURL(fileCatalog.GetLandingUrl(false));
                foreach (string item in fileCatalog.GetClickUrls(false))
                {
                    string url = PrepareUrl(item);
                    PageStatusChecker.RequestPageStatus(url);
                    Logger.Log(AdText.ClickLogPrefix() + url);
                }

                if (forceSync)
                {
                    foreach (string item in fileCatalog.GetClickUrls(true))
                    {
                        string url = PrepareUrl(item);
                        PageStatusChecker.RequestPageStatus(url);
                        Logger.Log(AdText.CompletedClickLogPrefix() + url);
                    }
                }
            }
        }

        private string PrepareUrl(string url) => ExpandTemplate(url);

        private string GetFirstMacroValue() => GetUserAgent();
        private string GetSecondMacroValue() => GetDeviceId();
        private string GetThirdMacroValue() => GetDeviceIdMd5();
        private string GetFourthMacroValue() => GetDeviceIdSha1();

        public void OnAdShownHook()
        {
        }

        public void OnAdFailedHook()
        {
        }

        public void OnAdRewardHook()
        {
        }
    }
}
