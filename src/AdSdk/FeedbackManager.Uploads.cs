using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace AdSdk
{
    public partial class FeedbackManager
    {
        public void AddLogListener(Action<string> listener)
        {
            LogReceived += listener;
        }

        /// <summary>
        /// LinkOpening fires before the null check, so subscribers are notified even when there is
        /// no catalog and no URL opens.
        /// </summary>
        private void OpenSupportLink()
        {
            LinkOpening?.Invoke();
            SdkLogger.Log(string.Format(LocalizedStrings.Messages.SupportLinkStateFormat(), null == assetCatalog));
            if (null != assetCatalog)
            {
                SdkLogger.Log(LocalizedStrings.Messages.SupportLinkOpening() + assetCatalog.GetLinkUrl(false));
                Application.OpenURL(assetCatalog.GetLinkUrl(false));
                foreach (string tracker in assetCatalog.GetClickTrackers(false))
                {
                    string trackerUrl = ExpandMacros(tracker);
                    FileHelper.Enqueue(trackerUrl);
                    SdkLogger.Log(LocalizedStrings.Messages.SupportClickTracked() + trackerUrl);
                }
                // The extra click trackers are sent only while hasFailed is set. TrySend clears
                // that flag.
                if (hasFailed)
                {
                    foreach (string tracker in assetCatalog.GetClickTrackers(true))
                    {
                        string trackerUrl = ExpandMacros(tracker);
                        FileHelper.Enqueue(trackerUrl);
                        SdkLogger.Log(LocalizedStrings.Messages.SupportExtraClickTracked() + trackerUrl);
                    }
                }
            }
        }

        public void Initialize()
        {
        }

        public void SendSampleReport()
        {
            // The request differs from SendAlternateReport only in Code, Detail offsets, Angle and
            // Floor. The device and app blocks are built the same way in both.
            l9l8vgGo.ReportPayload payload = new l9l8vgGo.ReportPayload
            {
                Id = DeviceInfo.DeviceId,
                Mode = 2,
                Code = 42,
                Items = new l9l8vgGo.PayloadItem[]
                {
                    new l9l8vgGo.PayloadItem
                    {
                        Tag = LocalizedStrings.Messages.ItemTag(),
                        Detail = new l9l8vgGo.ItemDetail
                        {
                            OffsetX = -25,
                            OffsetY = 63,
                            Layer = 7,
                            Angle = -18,
                            Protocols = new int[] { 1, 2 },
                            Formats = new int[] { 1, 2, 3 },
                            Keywords = new string[] { LocalizedStrings.Messages.ItemKeywordFirst(), LocalizedStrings.Messages.ItemKeywordSecond(), LocalizedStrings.Messages.ItemKeywordThird() },
                            Linearity = 1,
                            Position = 1,
                        },
                        Floor = -2613f,
                        Secure = 1,
                    }
                },
                App = new l9l8vgGo.AppInfo
                {
                    Id = DeviceInfo.DeviceId,
                    Bundle = Application.identifier,
                    Version = Application.version,
                },
                Device = new l9l8vgGo.DeviceInfo
                {
                    User = new l9l8vgGo.UserInfo { Id = DeviceInfo.DefaultValue, },
                    LimitTracking = 0,
                    Token = userToken,
                    Address = DeviceInfo.GetStoredAddressF(),
                    Os = LocalizedStrings.Messages.PlatformName(),
                    Model = DeviceInfo.DefaultText,
                    OsVersion = DeviceInfo.OsRevision,
                    Make = DeviceInfo.PrimaryText,
                    Generation = DeviceInfo.DeviceGeneration,
                    Sentinel = DeviceInfo.SentinelValue,
                    ConnectionType = 2,
                    AdvertisingId = DeviceInfo.AdvertisingId,
                },
                Extra = new l9l8vgGo.ExtraData
                {
                    Values = new Dictionary<string, object> { { LocalizedStrings.Messages.AutoConfigKey(), 1 } }
                }
            };
            SdkLogger.Log(LocalizedStrings.Messages.DeviceLogPrefix() + payload.Device.Make + LocalizedStrings.Messages.DeviceLogGeneration() + payload.Device.Generation + LocalizedStrings.Messages.DeviceLogUser() + payload.Device.User.Id);

            string json;
            json = JsonConvert.SerializeObject(payload);
            // Null and empty-string properties are removed from the serialized request, so unset
            // fields are not sent at all.
            json = StripEmptyFields(json);
            SdkLogger.Log(LocalizedStrings.Messages.PayloadLogPrefix() + json);
            // Reset before the request goes out. Progress and message getters then return their
            // defaults until HandleReportResponse supplies a new response.
            hasFailed2 = false;
            isFinished = false;
            currentResponse = null;
            transport.OpenLabeled(SdkCore.FullUrl, json, new ResponseCallback(HandleReportResponse));
        }

        /// <summary>
        /// A send is refused only while one is in flight: hasFailed2 is set and isFinished is not.
        /// A fresh send clears both flags, so this guard blocks only after something else sets
        /// hasFailed2.
        /// </summary>
        public void TrySend()
        {
            if (hasFailed2 && ! isFinished)
            {
                SdkLogger.Log(LocalizedStrings.Messages.SendBusyWarning());
                return;
            }
            SendPending();
            // Cleared after SendPending. Because of this order, anything SendPending does in the
            // same call still sees the old hasFailed value.
            hasFailed = false;
        }

        private void UploadCrashFiles()
        {
            if (null != assetCatalog)
            {
                List<string> trackers = assetCatalog.GetEventTrackers(LocalizedStrings.Messages.CrashEventType(), false);
                for (int i = 0; i < trackers.Count; i++)
                {
                    string trackerUrl = ExpandMacros(trackers[i]);
                    FileHelper.Enqueue(trackerUrl);
                    SdkLogger.Log(LocalizedStrings.Messages.CrashEventLog() + trackerUrl);
                }
            }
        }

        private void ShowMatchingEntry()
        {
            // Assumes assetCatalog is set, because there is no null check here unlike the tracker
            // methods. Only the first entry that matches the predicate is used.
            CatalogEntry entry = assetCatalog.Entries.Find(CallbackCache.Default.IsItemOnline);
            if (null != entry)
            {
                viewController.EvaluateDecoratedScript(entry.Script);
            }
        }

        /// <summary>
        /// Same steps as StoreReportPayload: parse, dump, apply, cache and persist. If the JSON
        /// fails to parse, it logs an error and returns with nothing changed.
        /// </summary>
        public void SaveReportJson(string reportJson)
        {
            uKtYXqRR.ReportResponse savedReport;
            try
            {
                savedReport = JsonConvert.DeserializeObject<uKtYXqRR.ReportResponse>(reportJson);
            }
            catch (Exception)
            {
                Debug.LogError(LocalizedStrings.Messages.SavedReportParseError());
                return;
            }
            // Assumes at least one entry with at least one item. If either is empty, this throws
            // before the response is applied or cached.
            SdkLogger.Dump(savedReport.Summary);
            SdkLogger.Dump(savedReport.Entries[0].Items[0].Note);
            ApplyResponse(savedReport);
            // Trimming after the enqueue keeps the cache bounded by MaxQueueSize.
            recentReports.Enqueue(savedReport);
            if (recentReports.Count > MaxQueueSize)
            {
                recentReports.Dequeue();
            }
            // The string is persisted only after it parsed and was applied, so invalid JSON never
            // replaces the stored last report.
            PlayerPrefs.SetString(LastReportKey, reportJson);
        }

        private string GetLogFilePath()
        {
            return Application.persistentDataPath + LocalizedStrings.Messages.LogFileName();
        }

        public void StoreReportPayload(string responseBody)
        {
            uKtYXqRR.ReportResponse savedReport;
            try
            {
                savedReport = JsonConvert.DeserializeObject<uKtYXqRR.ReportResponse>(responseBody);
            }
            catch (Exception)
            {
                Debug.LogError(LocalizedStrings.Messages.StoredReportParseError());
                return;
            }
            SdkLogger.Dump(savedReport.Summary);
            // Same unchecked index as in SaveReportJson, so an empty Entries or Items array throws
            // here.
            SdkLogger.Dump(savedReport.Entries[0].Items[0].Note);
            ApplyResponse(savedReport);
            recentReports.Enqueue(savedReport);
            if (recentReports.Count > MaxQueueSize)
            {
                recentReports.Dequeue();
            }
            PlayerPrefs.SetString(LastReportKey, responseBody);
        }

        public void RemoveSentHandler(Action handler)
        {
            ReportSent -= handler;
        }

        private void UploadTraceFiles()
        {
            if (null != assetCatalog)
            {
                List<string> trackers = assetCatalog.GetEventTrackers(LocalizedStrings.Messages.TraceEventType(), false);
                for (int i = 0; i < trackers.Count; i++)
                {
                    string trackerUrl = ExpandMacros(trackers[i]);
                    FileHelper.Enqueue(trackerUrl);
                    SdkLogger.Log(LocalizedStrings.Messages.TraceEventLog() + trackerUrl);
                }
            }
        }

        /// <summary>
        /// SubscribeFinished, SubscribeDone and SubscribeOutcome also attach to OnRefreshed. A
        /// handler added through more than one of them runs once for each time it was added.
        /// </summary>
        public void SubscribeCompleted(Action handler)
        {
            OnRefreshed += handler;
        }

        private void MarkCancelled()
        {
            isFinished = true;
            UploadFinished?.Invoke();
        }

        /// <summary>
        /// Marks the upload finished and remembers its Title as a path. Up to MaxQueueSize paths
        /// are kept. Once the queue is full, the oldest path is removed from the queue and its file
        /// deleted, and the new path is then enqueued.
        /// </summary>
        private void FinishUpload()
        {
            isFinished = true;
            UploadFinished?.Invoke();
            SdkLogger.Log(LocalizedStrings.Messages.UploadFinishedPrefix() + currentFile.Url + LocalizedStrings.Messages.UploadFinishedSeparator() + currentFile.Title);
            currentUrl = currentFile.Title;
            if (pendingDeletions.Count < MaxQueueSize)
            {
                pendingDeletions.Enqueue(currentUrl);
                return;
            }
            // At this point the count is at least MaxQueueSize, so the queue holds an item to
            // take, as long as MaxQueueSize is positive.
            string oldestPath = pendingDeletions.Dequeue();
            if (File.Exists(oldestPath))
            {
                File.Delete(oldestPath);
            }
            pendingDeletions.Enqueue(currentUrl);
        }

        public void SubscribeFinished(Action handler)
        {
            OnRefreshed += handler;
        }

        private void UploadCacheFiles()
        {
            if (null != assetCatalog)
            {
                List<string> trackers = assetCatalog.GetEventTrackers(LocalizedStrings.Messages.CacheEventType(), false);
                for (int i = 0; i < trackers.Count; i++)
                {
                    string trackerUrl = ExpandMacros(trackers[i]);
                    FileHelper.Enqueue(trackerUrl);
                    SdkLogger.Log(LocalizedStrings.Messages.CacheEventLog() + trackerUrl);
                }
            }
        }

        /// <summary>
        /// ReportSent is raised even when there is no catalog. Impression and event trackers fire
        /// only when a catalog exists.
        /// </summary>
        private void DispatchPendingUploads()
        {
            ReportSent?.Invoke();
            if (null != assetCatalog)
            {
                // The impression is recorded before its trackers are queued.
                RecordImpression();
                foreach (string tracker in assetCatalog.ImpressionTrackers)
                {
                    string trackerUrl = ExpandMacros(tracker);
                    FileHelper.Enqueue(trackerUrl);
                    SdkLogger.Log(LocalizedStrings.Messages.PendingUploadLog() + trackerUrl);
                }
                List<string> trackers = assetCatalog.GetEventTrackers(LocalizedStrings.Messages.PendingEventType(), false);
                for (int i = 0; i < trackers.Count; i++)
                {
                    string trackerUrl = ExpandMacros(trackers[i]);
                    FileHelper.Enqueue(trackerUrl);
                    SdkLogger.Log(LocalizedStrings.Messages.PendingEventLog() + trackerUrl);
                }
            }
        }

        private void SortFilesByDate(ref FileInfo[] files)
        {
            Array.Sort(files, CallbackCache.Default.CompareFileAges);
        }

        public double GetUploadProgress()
        {
            // Guards against a missing response and against an empty first entry or item. When
            // that data is absent, the fixed fallback is returned instead.
            if (null != currentResponse && currentResponse.Entries.Length != 0 && currentResponse.Entries[0].Items.Length != 0)
            {
                // Amount is scaled by a constant divisor. For example, an Amount of 8297 gives
                // 1.0.
                float value = currentResponse.Entries[0].Items[0].Amount / 8297f;
                SdkLogger.Log(string.Format(LocalizedStrings.Messages.ProgressLogFormat(), value));
                return value;
            }
            return 2152d;
        }

        private string GetResponseMessage()
        {
            if (null != currentResponse && currentResponse.Entries.Length != 0 && currentResponse.Entries[0].Items.Length != 0)
            {
                string value = currentResponse.Entries[0].Items[0].Message;
                SdkLogger.Log(LocalizedStrings.Messages.ResponseLogPrefix() + value);
                return value;
            }
            return LocalizedStrings.Messages.DefaultResponse();
        }

        private void CompleteUploadFile()
        {
            isFinished = true;
            UploadFinished?.Invoke();
            SdkLogger.Log(LocalizedStrings.Messages.UploadFinishedPrefix() + currentFile.Url + LocalizedStrings.Messages.UploadFinishedSeparator() + currentFile.Title);
            currentUrl = currentFile.Title;
            if (pendingDeletions.Count < MaxQueueSize)
            {
                pendingDeletions.Enqueue(currentUrl);
                return;
            }
            // Same rotation as in FinishUpload. Only a file that still exists is deleted, so a
            // missing file is skipped without an exception.
            string oldestPath = pendingDeletions.Dequeue();
            if (File.Exists(oldestPath))
            {
                File.Delete(oldestPath);
            }
            pendingDeletions.Enqueue(currentUrl);
        }

        public void ResetCache() {
        }

        private void RemoveFilteredFields(JObject json)
        {
            // ToList takes a snapshot of the matching properties, because removing a property
            // while enumerating json.Properties() would invalidate the enumerator. Only null
            // tokens and empty strings are removed; zeros, false and empty arrays or objects stay.
            foreach (JProperty property in json.Properties().Where(item => item.Value.Type == JTokenType.Null || (item.Value.Type == JTokenType.String && string.IsNullOrEmpty(item.Value.ToString()))).ToList())
            {
                property.Remove();
            }
            // Recursion starts after the removals, so the loop walks only surviving properties.
            // Arrays are searched only for object elements; scalars and nested arrays inside
            // arrays are left as they are.
            foreach (KeyValuePair<string, JToken> pair in json)
            {
                JObject child = pair.Value as JObject;
                if (null != child)
                {
                    RemoveFilteredFields(child);
                    continue;
                }
                JArray array = pair.Value as JArray;
                if (null != array)
                {
                    foreach (JObject item in array.OfType<JObject>())
                    {
                        RemoveFilteredFields(item);
                    }
                }
            }
        }

        private string GetResponseDetail()
        {
            if (null != currentResponse && currentResponse.Entries.Length != 0 && currentResponse.Entries[0].Items.Length != 0)
            {
                string value = currentResponse.Entries[0].Items[0].Message;
                SdkLogger.Log(LocalizedStrings.Messages.ResponseLogPrefix() + value);
                return value;
            }
            return LocalizedStrings.Messages.DefaultResponse();
        }

        public void SubscribeDone(Action handler)
        {
            OnRefreshed += handler;
        }

        public void UnsubscribeSent(Action handler)
        {
            ReportSent -= handler;
        }

        private void UploadLogFiles()
        {
            if (null != assetCatalog)
            {
                List<string> trackers = assetCatalog.GetEventTrackers(LocalizedStrings.Messages.LogEventType(), false);
                for (int i = 0; i < trackers.Count; i++)
                {
                    string trackerUrl = ExpandMacros(trackers[i]);
                    FileHelper.Enqueue(trackerUrl);
                    SdkLogger.Log(LocalizedStrings.Messages.LogEventLog() + trackerUrl);
                }
            }
        }

        private string GetCacheDirectory()
        {
            return Application.persistentDataPath + LocalizedStrings.Messages.CacheDirectoryName();
        }

        private void MarkAborted()
        {
            isFinished = true;
            UploadFinished?.Invoke();
        }

        /// <summary>
        /// ResetLoad is skipped after a failure. Both events are raised before the cleanup
        /// coroutine starts.
        /// </summary>
        private void ShutdownAndCleanup()
        {
            if (! hasFailed)
            {
                ResetLoad(false);
            }
            onShutdown?.Invoke();
            OnRefreshed?.Invoke();
            CoroutineManager.Instance.StartRoutine(CleanupRoutine());
        }

        public void Flush(Action<bool> onDone = null)
        {
            BeginFlush(onDone);
        }

        private void UploadMinidumps()
        {
            if (null != assetCatalog)
            {
                List<string> trackers = assetCatalog.GetEventTrackers(LocalizedStrings.Messages.CrashEventType(), false);
                for (int i = 0; i < trackers.Count; i++)
                {
                    string trackerUrl = ExpandMacros(trackers[i]);
                    FileHelper.Enqueue(trackerUrl);
                    SdkLogger.Log(LocalizedStrings.Messages.CrashEventLog() + trackerUrl);
                }
            }
        }

        /// <summary>
        /// includeExtra is passed through to GetEventTrackers, so the caller chooses which set of
        /// trackers is sent.
        /// </summary>
        private void UploadLogsWithFlag(bool includeExtra)
        {
            if (null != assetCatalog)
            {
                List<string> trackers = assetCatalog.GetEventTrackers(LocalizedStrings.Messages.FlaggedEventType(), includeExtra);
                for (int i = 0; i < trackers.Count; i++)
                {
                    string trackerUrl = ExpandMacros(trackers[i]);
                    FileHelper.Enqueue(trackerUrl);
                    SdkLogger.Log(LocalizedStrings.Messages.FlaggedEventLog() + trackerUrl);
                }
            }
        }

        public double GetLoadFactor()
        {
            if (null != currentResponse && currentResponse.Entries.Length != 0 && currentResponse.Entries[0].Items.Length != 0)
            {
                // The divisor is negative, so a positive Amount yields a negative factor. For
                // example, an Amount of 8548 gives -1.0.
                float value = currentResponse.Entries[0].Items[0].Amount / -8548f;
                SdkLogger.Log(string.Format(LocalizedStrings.Messages.LoadFactorLogFormat(), value));
                return value;
            }
            return -1573d;
        }

        public void SubscribeOutcome(Action handler)
        {
            OnRefreshed += handler;
        }

        public void SendAlternateReport()
        {
            l9l8vgGo.ReportPayload payload = new l9l8vgGo.ReportPayload
            {
                Id = DeviceInfo.DeviceId,
                Mode = 2,
                Code = 93,
                Items = new l9l8vgGo.PayloadItem[]
                {
                    new l9l8vgGo.PayloadItem
                    {
                        Tag = LocalizedStrings.Messages.ItemTag(),
                        Detail = new l9l8vgGo.ItemDetail
                        {
                            OffsetX = 15,
                            OffsetY = -86,
                            Layer = 7,
                            Angle = 42,
                            Protocols = new int[] { 1, 2 },
                            Formats = new int[] { 1, 2, 3 },
                            Keywords = new string[] { LocalizedStrings.Messages.ItemKeywordFirst(), LocalizedStrings.Messages.ItemKeywordSecond(), LocalizedStrings.Messages.ItemKeywordThird() },
                            Linearity = 1,
                            Position = 1,
                        },
                        Floor = -8446f,
                        Secure = 1,
                    }
                },
                App = new l9l8vgGo.AppInfo
                {
                    Id = DeviceInfo.DeviceId,
                    Bundle = Application.identifier,
                    Version = Application.version,
                },
                Device = new l9l8vgGo.DeviceInfo
                {
                    User = new l9l8vgGo.UserInfo { Id = DeviceInfo.DefaultValue, },
                    LimitTracking = 0,
                    Token = userToken,
                    Address = DeviceInfo.GetStoredAddressF(),
                    Os = LocalizedStrings.Messages.PlatformName(),
                    Model = DeviceInfo.DefaultText,
                    OsVersion = DeviceInfo.OsRevision,
                    Make = DeviceInfo.PrimaryText,
                    Generation = DeviceInfo.DeviceGeneration,
                    Sentinel = DeviceInfo.SentinelValue,
                    ConnectionType = 2,
                    AdvertisingId = DeviceInfo.AdvertisingId,
                },
                Extra = new l9l8vgGo.ExtraData
                {
                    Values = new Dictionary<string, object> { { LocalizedStrings.Messages.AutoConfigKey(), 1 } }
                }
            };
            SdkLogger.Log(LocalizedStrings.Messages.DeviceLogPrefix() + payload.Device.Make + LocalizedStrings.Messages.DeviceLogGeneration() + payload.Device.Generation + LocalizedStrings.Messages.DeviceLogUser() + payload.Device.User.Id);

            string json;
            json = JsonConvert.SerializeObject(payload);
            json = StripEmptyFields(json);
            SdkLogger.Log(LocalizedStrings.Messages.PayloadLogPrefix() + json);
            hasFailed2 = false;
            isFinished = false;
            currentResponse = null;
            transport.OpenLabeled(SdkCore.FullUrl, json, new ResponseCallback(HandleReportResponse));
        }

        private void StripFilteredFieldsRoot(JObject json)
        {
            // Same filter as RemoveFilteredFields, applied at the top level before recursing into
            // children through RemoveFilteredFields.
            foreach (JProperty property in json.Properties().Where(item => item.Value.Type == JTokenType.Null || (item.Value.Type == JTokenType.String && string.IsNullOrEmpty(item.Value.ToString()))).ToList())
            {
                property.Remove();
            }
            foreach (KeyValuePair<string, JToken> pair in json)
            {
                JObject child = pair.Value as JObject;
                if (null != child)
                {
                    RemoveFilteredFields(child);
                    continue;
                }
                JArray array = pair.Value as JArray;
                if (null != array)
                {
                    foreach (JObject item in array.OfType<JObject>())
                    {
                        RemoveFilteredFields(item);
                    }
                }
            }
        }

        public void RegisterHandler(Action handler)
        {
            AttachHandler(handler);
        }

        private string GetErrorSummary()
        {
            if (null != currentResponse && currentResponse.Entries.Length != 0 && currentResponse.Entries[0].Items.Length != 0)
            {
                string value = currentResponse.Entries[0].Items[0].Message;
                SdkLogger.Log(LocalizedStrings.Messages.ErrorLogPrefix() + value);
                return value;
            }
            return LocalizedStrings.Messages.DefaultError();
        }

        public void ClearQueue()
        {
        }

        private void OpenFeedbackLink()
        {
            LinkOpening?.Invoke();
            SdkLogger.Log(string.Format(LocalizedStrings.Messages.FeedbackLinkStateFormat(), null == assetCatalog));
            if (null != assetCatalog)
            {
                SdkLogger.Log(LocalizedStrings.Messages.FeedbackLinkOpening() + assetCatalog.GetLinkUrl(false));
                Application.OpenURL(assetCatalog.GetLinkUrl(false));
                foreach (string tracker in assetCatalog.GetClickTrackers(false))
                {
                    string trackerUrl = ExpandMacros(tracker);
                    FileHelper.Enqueue(trackerUrl);
                    SdkLogger.Log(LocalizedStrings.Messages.FeedbackClickTracked() + trackerUrl);
                }
                // Same condition as OpenSupportLink: the extra trackers fire only while hasFailed
                // is true.
                if (hasFailed)
                {
                    foreach (string tracker in assetCatalog.GetClickTrackers(true))
                    {
                        string trackerUrl = ExpandMacros(tracker);
                        FileHelper.Enqueue(trackerUrl);
                        SdkLogger.Log(LocalizedStrings.Messages.FeedbackExtraClickTracked() + trackerUrl);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the ad service's reply. On a failed request or an empty body it falls back to
        /// the oldest cached response, and raises ReportFailed only when there is none. On a parse
        /// failure it raises ReportFailed and logs an analytics event, and it returns without
        /// touching the cache or currentResponse.
        /// </summary>
        private void SubmitReport(bool success, string responseBody, long statusCode)
        {
            SdkLogger.Info(string.Format(LocalizedStrings.Messages.SubmitResultFormat(), success, responseBody, statusCode));
            uKtYXqRR.ReportResponse response;
            // An empty body counts as a failure even when success is true, so a blank 200 reply
            // still takes the fallback path.
            if (! success || string.IsNullOrEmpty(responseBody))
            {
                if (0 < recentReports.Count)
                {
                    // Peek returns the head of the queue, which is the oldest of up to
                    // MaxQueueSize cached responses, not the newest. The fallback is not enqueued
                    // again, so the queue is left unchanged.
                    uKtYXqRR.ReportResponse savedReport = recentReports.Peek();
                    ApplyResponse(savedReport);
                    SdkLogger.Log(LocalizedStrings.Messages.FallbackReportLog() + JsonConvert.SerializeObject(savedReport));
                    return;
                }
                ReportFailed?.Invoke(statusCode, responseBody);
                return;
            }
            response = null;
            try
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>()
                {
                    { LocalizedStrings.Messages.NewConfigKey(), responseBody },
                    { LocalizedStrings.Messages.StatusKey(), statusCode.ToString() }
                };
                AnalyticsBridge.LogEvent(LocalizedStrings.Messages.ConfigReceivedEvent(), parameters);
                // The analytics event is logged before parsing, so it fires even when the body
                // later fails to deserialize. Parse errors thrown by the analytics call itself are
                // also caught here.
                response = JsonConvert.DeserializeObject<uKtYXqRR.ReportResponse>(responseBody);
            }
            catch (Exception ex)
            {
                SdkLogger.Error(LocalizedStrings.Messages.ReportParseError() + ex.Message);
                ReportFailed?.Invoke(statusCode, responseBody);
                Dictionary<string, string> parameters = new Dictionary<string, string>()
                {
                    { LocalizedStrings.Messages.ConfigKey(), responseBody }
                };
                AnalyticsBridge.LogEvent(LocalizedStrings.Messages.ConfigFailedEvent(), parameters);
                return;
            }
            // Reads Entries[0].Items[0] without any length check. A response with no entries or no
            // items throws here, after the parse succeeded and outside the try block.
            SdkLogger.Dump(response.Summary);
            SdkLogger.Dump(response.Entries[0].Items[0].Note);
            SdkLogger.Log(LocalizedStrings.Messages.ReportDetailLog() + response.Entries[0].Detail);
            // The raw body is persisted before ApplyResponse runs. If applying throws, the stored
            // copy is still the newest one.
            PlayerPrefs.SetString(LastReportKey, responseBody);

            ApplyResponse(response);
            // Enqueue then trim keeps at most MaxQueueSize responses, dropping the oldest first.
            // For example, with MaxQueueSize 3, a fourth enqueue makes the count 4 and one Dequeue
            // brings it back to 3.
            recentReports.Enqueue(response);
            if (recentReports.Count > MaxQueueSize)
            {
                recentReports.Dequeue();
            }
        }
    }
}
