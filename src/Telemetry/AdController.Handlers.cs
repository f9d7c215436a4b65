using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using AdRecord = Telemetry.LY8GSipB.AdRecord;

namespace Telemetry
{
    public partial class AdController
    {
        /// <summary>
        /// Completed is raised only by FinishAndClose, after the caller's callback, and nothing
        /// calls FinishAndClose, so it is never raised. Started is raised when the player shows
        /// the ad (OnPlayerInitialized).
        /// </summary>
        public event Action Completed;
        public event Action Started;

        private string GetRecordsFolderPath()
        {
            return Application.persistentDataPath + "/debug-carbon";
        }

        private string GetArchiveFolderPath()
        {
            return Application.persistentDataPath + "/debug-paper";
        }

        private string GetLegacyFolderPath()
        {
            return Application.persistentDataPath + "/debug-carbon";
        }

        private string GetCacheFolderPath()
        {
            return Application.persistentDataPath + "/debug-energy_B";
        }

        /// <summary>
        /// The three Add/Remove Pause methods all target OnStarted. Adding the same handler through
        /// two of them subscribes it twice.
        /// </summary>
        public void AddPauseHandler(Action handler)
        {
            OnStarted += handler;
        }

        public void AddPauseWatcher(Action handler)
        {
            OnStarted += handler;
        }

        public void AddPauseObserver(Action handler)
        {
            OnStarted += handler;
        }

        public void RemovePauseHandler(Action handler)
        {
            OnStarted -= handler;
        }

        public void RemovePauseWatcher(Action handler)
        {
            OnStarted -= handler;
        }

        public void RemovePauseObserver(Action handler)
        {
            OnStarted -= handler;
        }

        /// <summary>
        /// The Failure, Error and Success handlers all subscribe to Initialized, which HandleClick
        /// raises on every click.
        /// </summary>
        public void AddFailureHandler(Action handler)
        {
            Initialized += handler;
        }

        public void AddErrorHandler(Action handler)
        {
            Initialized += handler;
        }

        public void AddSuccessHandler(Action handler)
        {
            Initialized += handler;
        }

        public void RemoveFailureHandler(Action handler)
        {
            Initialized -= handler;
        }

        public void RemoveErrorHandler(Action handler)
        {
            Initialized -= handler;
        }

        public void AddMessageHandler(Action<string> handler)
        {
            OnMessage += handler;
        }

        public void AddMessageListener2(Action<string> handler)
        {
            OnMessage += handler;
        }

        public void AddCompletedHandler2(Action handler)
        {
            Completed += handler;
        }

        public void RemoveCompletedHandler(Action handler)
        {
            Completed -= handler;
        }
		
		/// <summary>
		/// Every message level goes to the same OnMessage event, so subscribers cannot tell levels
		/// apart.
		/// </summary>
		private void RaiseErrorMessage(string message)
		{
			OnMessage?.Invoke(message);
		}

		private void RaiseDebugMessage(string message)
		{
			OnMessage?.Invoke(message);
		}

		private void RaiseInfoMessage(string message)
		{
			OnMessage?.Invoke(message);
		}
        private void RaiseWarningMessage(string message)
        {
            OnMessage?.Invoke(message);
        }
        private void RaiseLogMessage2(string message)
        {
            OnMessage?.Invoke(message);
        }
        
        private void CleanupOldFiles2()
        {
            // Only *.cfg files in the replay folder are considered. Nothing happens if the folder
            // does not exist.
            string replayPath = GetDataDirectory() + "/replay";
            if (Directory.Exists(replayPath))
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(replayPath);
                FileInfo[] fileInfos = directoryInfo.GetFiles("*.cfg");
                SortFilesByWriteTime(ref fileInfos);
                // The loop runs only while more than MaxCachedCount files remain, so it removes
                // the first (Length - MaxCachedCount) entries after sorting. For example, 12 files
                // with a limit of 5 remove entries 0 to 6, and 5 or fewer files remove nothing.
                for (int i = 0; i < fileInfos.Length - MaxCachedCount; i++)
                {
                    if (!fileInfos[i].Name.EndsWith(".tmp")) // Ensure that a temporary file is not accidentally deleted
                    {
                        if (i < fileInfos.Length - MaxCachedCount)
                        {
                            File.Delete(fileInfos[i].FullName);
                        }
                        else
                        {
                            pendingDeletes.Enqueue(fileInfos[i].FullName);
                        }
                    }
                }
            }

            // This restores the last record saved by ParseAndStoreRecord, so the queue survives a
            // restart with at least that one entry.
            if (PlayerPrefs.HasKey(HistoryKey))
            {
                AdRecord record = JsonConvert.DeserializeObject<AdRecord>(PlayerPrefs.GetString(HistoryKey));
                recentRecords.Enqueue(record);
            }
        }
        
        public void BuildAndUploadReport()
        {
            ReportPayload payload = new ReportPayload
            {
                AAaUBFdJ = DeviceIdentityProvider.DeviceUniqueId,
                aoc = 2,
                D04IADwg = -15,
                ipxnaIVU = new ReportEntry[]
                {
                    new ReportEntry
                    {
                        UicieWmh = -7134f,
                        mQ03Y0iN = "production",
                        MZt4nuA2 = new ReportDetails
                        {
                            QbUQEts5 = -66,
                            GecekywB = -20,
                            iufnwWh3 = 7,
                            SYJDv0Bt = 57,
                            aoi = new[] { 1, 2 },
                            MOiHD4xj = new[] { 1, 2, 3 },
                            aog = new[] { "Android ID: ", "IDFV: ", "device_uuid: " },
							D2khOeP9 = 1,
							VCpCior0 = 1
                        },
                        phstetDm = 1
                    }
                },
                VTZndBcr = new ReportAppInfo
                {
                    ZGwZKU5W = DeviceIdentityProvider.DeviceUniqueId,
                    dQtLWhRP = Application.identifier,
                    aop = Application.version
                },
                YYUxvyXB = new ReportDeviceInfo
                {
                    pwAHsSEe = new ReportPayload.DeviceInfo
                    {
                        yCjxiJWs = DeviceIdentityProvider.BundleId,
                    },
                    zyWuNPrc = 0,
                    A9SWpDOR = sessionId,
                    Wsth_nWz = DeviceIdentityProvider.ResolveStoredHostAddress03(),
                    uWKqBO2o = AdText.ClientType(),
                    usoX9ck1 = DeviceIdentityProvider.StaticIdValue,
                    fiKej2EH = DeviceIdentityProvider.OsName,
                    rl3WyRDC = DeviceIdentityProvider.StaticIdentifier,
                    AUQ_g9hK = DeviceIdentityProvider.DeviceGeneration,
                    HkWvwyhh = DeviceIdentityProvider.DeviceModel,
                    aow = 2,
                    lvqSb4Ik = DeviceIdentityProvider.AdvertisingId
                },
                _lWsvCl4 = new ReportExtras { sUSS1vNI = new Dictionary<string, object> { { "is_affiliate_app", 1 } } }
            };

            Logger.Log("访问参数: SJ0RVQuq=" + payload.YYUxvyXB.rl3WyRDC + ", qomlAjgP=" + payload.YYUxvyXB.AUQ_g9hK + ", eMzPDpkx=" + payload.YYUxvyXB.pwAHsSEe.yCjxiJWs);
            string requestBody = JsonConvert.SerializeObject(payload);
            requestBody = CleanJsonText(requestBody);
            Logger.Log("获取广告信息接口加密后的值:" + requestBody);

            // State is reset before the request goes out, so OnReportResponse starts without a
            // record or busy/cancel flags left over from an earlier request.
            isBusy = false;
            isCancelled = false;
            currentRecord = null;
            httpClient.Describe(NativeBridge.FullPath, requestBody, new Options(OnReportResponse));
        }

        public void RunWhenReady(Action callback)
        {
            // The callback is stored in app, so FinishAndClose can run it later when the ad
            // closes.
            app = callback;
            // When not ready, nothing is shown. The callback runs at once and the session is
            // completed here.
            if (!IsReady)
            {
                app?.Invoke();
                CompleteSession();
                return;
            }

            // Fullscreen is set before the layout refresh, so the refresh uses the new mode.
            adController.IsFullscreen = true;
            adController.RefreshLayoutOverride();
            RemoveStaleFiles(false);
        }

        public void RunWhenReadyDeferred(Action callback)
        {
            app = callback;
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

        public void RunWhenReadyQueued(Action callback)
        {
            app = callback;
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

        public void StopLoading(Action<bool> callback = null)
        {
            pendingCallback = callback;
            // When not ready, the callback gets false straight away and is not kept for later.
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

        public void Synchronize(Action<bool> callback = null)
        {
            RequestSync(callback);
        }

        private void ProcessFirstEntry()
        {
            // Only the first entry matching IsPrimaryEntry is evaluated. A catalog without one
            // does nothing.
            CatalogEntry entry = fileCatalog.Entries.Find(IsPrimaryEntry);
            if (entry != null)
            {
                adController.EvaluateWrappedScriptAlt(entry.Script);
            }
        }

        private void RetryFirstEntry()
        {
            CatalogEntry entry = fileCatalog.Entries.Find(IsPrimaryEntry);
            if (entry != null)
            {
                adController.EvaluateWrappedScriptAlt(entry.Script);
            }
        }

        private void SortFilesByDate(ref FileInfo[] files)
        {
            Array.Sort(files, (f1, f2) => f1.LastWriteTime.CompareTo(f2.LastWriteTime));
        }
        
        private void RotateCurrentLog()
        {
            isCancelled = true;
            // isCancelled is set before OnStarted fires, so a handler that calls TryFinishUpload
            // can finish immediately.
            OnStarted?.Invoke();
            Logger.Log("ad title:" + currentLog.Name + " title url:" + currentLog.Label2);
            lastFilePath = currentLog.Label2;
            // The queue holds at most MaxCachedCount paths. When it is full, the oldest path is
            // removed and its file deleted before the new path is added.
            if (pendingDeletes.Count < MaxCachedCount)
            {
                pendingDeletes.Enqueue(lastFilePath);
            }
            else
            {
                string key = pendingDeletes.Dequeue();
                // Only files under persistentDataPath are deleted, whatever path the record
                // supplied.
                if (IsInsideDataFolder(key) && File.Exists(key))
                {
                    File.Delete(key);
                }
                pendingDeletes.Enqueue(lastFilePath);
            }
        }

        /// <summary>
        /// This returns true only when path resolves to a location strictly under
        /// Application.persistentDataPath.
        /// </summary>
        private static bool IsInsideDataFolder(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            try
            {
                // A separator is appended so a sibling such as "/data2/x" does not match the root
                // "/data". Trimming first avoids a doubled separator when the root already ends
                // with one.
                string root = Path.GetFullPath(Application.persistentDataPath)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string full = Path.GetFullPath(path);
                // The comparison is ordinal and case-sensitive, so a path that differs only in
                // letter case is rejected.
                return full.StartsWith(root, StringComparison.Ordinal);
            }
            catch (Exception)
            {
                return false;
            }
        }
        
        private void RotateFallbackLog()
        {
            isCancelled = true;
            // Like RotateCurrentLog, this sets isCancelled, which lets TryFinishUpload proceed
            // even while busy.
            OnStarted?.Invoke();
            Logger.Log("ad title:" + currentLog.Name + " title image url:" + currentLog.Label2);
            lastFilePath = currentLog.Label2;
            if (pendingDeletes.Count < MaxCachedCount)
            {
                pendingDeletes.Enqueue(lastFilePath);
            }
            else
            {
                string key = pendingDeletes.Dequeue();
                if (IsInsideDataFolder(key) && File.Exists(key))
                {
                    File.Delete(key);
                }
                pendingDeletes.Enqueue(lastFilePath);
            }
        }

        private void PauseUpload()
        {
            isCancelled = true;
            OnStarted?.Invoke();
        }

        private void HaltUpload()
        {
            isCancelled = true;
            OnStarted?.Invoke();
        }
        
        /// <summary>
        /// The landing page opens before the click trackers fire. The second set of click links
        /// (GetClickUrls(true)) is sent only when forceSync is set.
        /// </summary>
        private void HandleClick()
        {
            Initialized?.Invoke();
            Logger.Log("ad getting url click 1" + (fileCatalog == null));
            if (fileCatalog != null)
            {
                Logger.Log("ad getting url click 2" + fileCatalog.GetLandingUrl(false));
                Application.OpenURL(fileCatalog.GetLandingUrl(false));
                List<string> adClickEventURLS = fileCatalog.GetClickUrls(false);
                foreach (string t in adClickEventURLS)
                {
                    string url = ExpandTrackingUrl(t);
                    PageStatusChecker.RequestPageStatus(url);
                    Logger.Log("发送点击链接:" + url);
                }

                if (forceSync)
                {
                    List<string> item = fileCatalog.GetClickUrls(true);
                    foreach (string t in item)
                    {
                        string url = ExpandTrackingUrl(t);
                        PageStatusChecker.RequestPageStatus(url);
                        Logger.Log("发送后置点击链接:" + url);
                    }
                }
            }
        }

        /// <summary>
        /// When forceSync is set, completion is assumed to have happened already through
        /// EnableFallback, so it is not repeated here. The caller's callback runs before the
        /// Completed event.
        /// </summary>
        private void FinishAndClose()
        {
            if (!forceSync)
            {
                CompleteWithFlag(false);
            }

            app?.Invoke();
            Completed?.Invoke();
            CoroutineManager.Instance.RunRoutine(CloseRoutine());
        }

        public void TryFinishUpload()
        {
            // A busy upload is left alone unless it has been cancelled. The rotate and pause paths
            // set isCancelled to allow finishing early.
            if (isBusy && !isCancelled)
            {
                Logger.Log(AdText.UploadInProgress());
                return;
            }

            FinishUpload();
            // forceSync is cleared only after FinishUpload, so FinishUpload still sees the value
            // set by EnableFallback.
            forceSync = false;
        }

        private void CompleteUpload(bool success)
        {
            isBusy = false;
            isCancelled = false;
            // The callback is cleared after it is invoked, so each pending callback fires once per
            // upload.
            pendingCallback?.Invoke(success);
            pendingCallback = null;
            currentRecord = null;
            lastFilePath = null;
        }

        private void CompleteUploadFallback(bool success)
        {
            isBusy = false;
            isCancelled = false;
            pendingCallback?.Invoke(success);
            pendingCallback = null;
            currentRecord = null;
            lastFilePath = null;
        }

        private void EnableFallback()
        {
            // The flag must be set before CompleteWithFlag, so that a later FinishAndClose does
            // not complete a second time.
            forceSync = true;
            CompleteWithFlag(true);
        }
        
        private void OnProgressChanged2(float progress)
        {
        }

        private string GetSessionId2()
        {
            string result = AdText.DefaultAdType();
            // The default from AdText is kept unless a record with at least one group and one item
            // exists. Only the first item of the first group is read.
            if (currentRecord != null && currentRecord.m6H_BfPz.Length > 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length > 0)
            {
                result = currentRecord.m6H_BfPz[0].w6DXMYvs[0].nKV6kJtI;
                Logger.Log("广告类型:" + result);
            }

            return result;
        }

        private string GetDeviceKey()
        {
            string result = AdText.DefaultVideoUrl();
            if (currentRecord != null && currentRecord.m6H_BfPz.Length > 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length > 0)
            {
                result = currentRecord.m6H_BfPz[0].w6DXMYvs[0].aCrxEDMu;
                Logger.Log("视频:" + result);
            }

            return result;
        }

        public double GetCurrentValue()
        {
            // These getters return a fixed default when no record is loaded. Otherwise they return
            // the first item's huWccyzM.
            float num = -3149f;
            if (currentRecord != null && currentRecord.m6H_BfPz.Length > 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length > 0)
            {
                num = currentRecord.m6H_BfPz[0].w6DXMYvs[0].huWccyzM;
                Logger.Log("banner权重=" + num);
            }

            return num;
        }

        public double GetSpeedRatio()
        {
            double num = 6250f;
            if (currentRecord != null && currentRecord.m6H_BfPz.Length > 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length > 0)
            {
                // The weight is scaled down here. For example, huWccyzM = 14034 gives 14034 / 7017
                // = 2.0.
                num = currentRecord.m6H_BfPz[0].w6DXMYvs[0].huWccyzM / 7017f;
                Logger.Log("wow权重=" + num);
            }

            return num;
        }

        public double GetPeakValue()
        {
            float num = 1915f;
            if (currentRecord != null && currentRecord.m6H_BfPz.Length > 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length > 0)
            {
                num = currentRecord.m6H_BfPz[0].w6DXMYvs[0].huWccyzM;
                Logger.Log("cloud权重=" + num);
            }

            return num;
        }

        
        private void LogTransfer(string urlValue)
        {
            Logger.LogWarning("shared_id:" + currentLog.Name + "  urlValue:" + urlValue);
        }
        private void ProcessFailedFiles()
        {
            if (fileCatalog != null)
            {
                // Each tracker kind ("impression", "visual", "click", "close") is expanded and
                // requested one URL at a time, in list order. Nothing is sent when there is no
                // catalog.
                List<string> list = fileCatalog.GetTrackingUrls("impression", false);
                for (int i = 0; i < list.Count; i++)
                {
                    string text = ExpandTrackingUrl(list[i]);
                    PageStatusChecker.RequestPageStatus(text);
                    Logger.Log("发送展现链接:" + text);
                }
            }
        }
        private void ProcessSkippedFiles()
        {
            if (fileCatalog != null)
            {
                List<string> list = fileCatalog.GetTrackingUrls("visual", false);
                for (int i = 0; i < list.Count; i++)
                {
                    string text = ExpandTrackingUrl(list[i]);
                    PageStatusChecker.RequestPageStatus(text);
                    Logger.Log("发送可见性链接:" + text);
                }
            }
        }
        private void ProcessPendingFiles()
        {
            if (fileCatalog != null)
            {
                List<string> list = fileCatalog.GetTrackingUrls("click", false);
                for (int i = 0; i < list.Count; i++)
                {
                    string text = ExpandTrackingUrl(list[i]);
                    PageStatusChecker.RequestPageStatus(text);
                    Logger.Log("发送点击链接:" + text);
                }
            }
        }
        private void ProcessCompletedFiles()
        {
            if (fileCatalog != null)
            {
                List<string> list = fileCatalog.GetTrackingUrls("close", false);
                for (int i = 0; i < list.Count; i++)
                {
                    string text = ExpandTrackingUrl(list[i]);
                    PageStatusChecker.RequestPageStatus(text);
                    Logger.Log("发送关闭链接:" + text);
                }
            }
        }

        private void RemoveTimestampProperties(JObject jsonObject)
        {
            // Matching properties are copied with ToList before removal, because removing from a
            // JObject while enumerating it throws.
            foreach (JProperty item in jsonObject.Properties().Where(IsTimestampProperty).ToList())
            {
                item.Remove();
            }

            // Nested objects, and objects inside arrays, are visited. Scalars inside arrays are
            // skipped.
            foreach (KeyValuePair<string, JToken> item in jsonObject)
            {
                if (item.Value is JObject)
                {
                    RemoveFilteredProperties((JObject)item.Value);
                }
                else if (item.Value is JArray)
                {
                    foreach (JObject item2 in ((JArray)item.Value).OfType<JObject>())
                    {
                        RemoveFilteredProperties(item2);
                    }
                }
            }
        }

        public void NoOperation()
        {
        }

        public void Idle()
        {
        }

        public void ClearCallbacks()
        {
        }
        
        public void ParseAndStoreRecord(string json)
        {
            AdRecord record = null;
            try
            {
                // Malformed JSON is logged and ignored. The queue and PlayerPrefs are left
                // unchanged.
                record = JsonConvert.DeserializeObject<AdRecord>(json);
            }
            catch (Exception)
            {
                Debug.LogError("序列化解密广告信息json失败");
                return;
            }

            Logger.LogVerbose(record.wweolHzc);
            Logger.LogVerbose(record.m6H_BfPz[0].w6DXMYvs[0].Px_UN1bO);
            PrepareRecord(record);

            // The queue keeps at most MaxCachedCount records and drops the oldest first.
            recentRecords.Enqueue(record);
            if (recentRecords.Count > MaxCachedCount)
            {
                recentRecords.Dequeue();
            }

            // The raw JSON is stored, not the prepared record, so CleanupOldFiles2 can rebuild the
            // record on the next start.
            PlayerPrefs.SetString(HistoryKey, json);
        }

        private string DecodeUrlPlaceholders(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }

            // URL-decoding comes first, so encoded braces such as %7BDEVICE_ID%7D become
            // {DEVICE_ID} and then match the placeholders below.
            url = HttpUtility.UrlDecode(url);
            // Order between {DEVICE_ID} and {DEVICE_ID_MD5} does not matter, because the closing
            // brace keeps "{DEVICE_ID}" from matching inside the longer token. Missing values
            // leave a "__NAME__" marker in the URL.
            url = url.Replace("{BUILD_VERSION}", string.Format("{0}", GetBuildVersion())).Replace("{CUSTOM_IDFA}", DeviceIdentityProvider.DeviceUniqueId ?? "__CUSTOM_IDFA__")
                .Replace("{USER_AGENT}", GetUserAgent() ?? "__USER_AGENT__").Replace("{DEVICE_ID}", GetDeviceId() ?? "__DEVICE_ID__")
                .Replace("{DEVICE_ID_MD5}", GetDeviceIdMd5() ?? "__DEVICE_ID_MD5__")
                .Replace("{DEVICE_ID_SHA1}", GetDeviceIdSha1() ?? "__DEVICE_ID_SHA1__")
                .Replace("{DEVICE_ID_SHA256}", "__DEVICE_ID_SHA256__")
                .Replace("{EVENT_TIMESTAMP}", "__EVENT_TIMESTAMP__")
                .Replace("{CUSTOM_LATITUDE}", "__CUSTOM_LATITUDE__");
            return url;
        }

        private string ExpandTrackingUrl(string url) => DecodeUrlPlaceholders(url);

        private string GetBuildVersion() => Application.version;

        /// <summary>No user agent is known here, so {USER_AGENT} keeps its marker.</summary>
        private string GetUserAgent() => null;

        private string GetDeviceId() => DeviceIdentityProvider.DeviceUniqueId;

        private string GetDeviceIdMd5() => AdSdk.IntegrityChecker.ComputeMd5Hex(GetDeviceId());

        private string GetDeviceIdSha1() => Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(GetDeviceId()))).ToLowerInvariant();

        private bool IsPrimaryEntry(CatalogEntry entry) => CrashReporterDelegates.Instance.IsCurrentEntry(entry);

        private bool IsTimestampProperty(JProperty property) => property.Value.Type == JTokenType.Date;

        private void SortFilesByWriteTime(ref FileInfo[] files) => SortFilesByDate(ref files);

        private string DecodeUrlTemplate2(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }

            url = HttpUtility.UrlDecode(url);
            // Unlike the other decoders, any missing value here becomes "0" rather than a
            // "__NAME__" marker. SHA256, timestamp and latitude are always "0".
            url = url.Replace("{BUILD_VERSION}", string.Format("{0}", GetBuildVersion())).Replace("{CUSTOM_IDFA}", DeviceIdentityProvider.DeviceUniqueId ?? "0")
                .Replace("{USER_AGENT}", GetUserAgent() ?? "0").Replace("{DEVICE_ID}", GetDeviceId() ?? "0")
                .Replace("{DEVICE_ID_MD5}", GetDeviceIdMd5() ?? "0").Replace("{DEVICE_ID_SHA1}", GetDeviceIdSha1() ?? "0")
                .Replace("{DEVICE_ID_SHA256}", "0").Replace("{EVENT_TIMESTAMP}", "0")
                .Replace("{CUSTOM_LATITUDE}", "0");
            return url;
        }

        private string DecodeAndReplaceTokens(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }

            url = HttpUtility.UrlDecode(url);
            url = url.Replace("{BUILD_VERSION}", string.Format("{0}", GetBuildVersion())).Replace("{CUSTOM_IDFA}", DeviceIdentityProvider.DeviceUniqueId ?? "__CUSTOM_IDFA__")
                .Replace("{USER_AGENT}", GetUserAgent() ?? "__USER_AGENT__").Replace("{DEVICE_ID}", GetDeviceId() ?? "__DEVICE_ID__")
                .Replace("{DEVICE_ID_MD5}", GetDeviceIdMd5() ?? "__DEVICE_ID_MD5__").Replace("{DEVICE_ID_SHA1}", GetDeviceIdSha1() ?? "__DEVICE_ID_SHA1__")
                .Replace("{DEVICE_ID_SHA256}", "__DEVICE_ID_SHA256__").Replace("{EVENT_TIMESTAMP}", "__EVENT_TIMESTAMP__")
                .Replace("{CUSTOM_LATITUDE}", "__CUSTOM_LATITUDE__");
            return url;
        }

        private string DecodeUrlTokens(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }

            url = HttpUtility.UrlDecode(url);
            url = url.Replace("{BUILD_VERSION}", string.Format("{0}", GetBuildVersion())).Replace("{CUSTOM_IDFA}", DeviceIdentityProvider.DeviceUniqueId ?? "__CUSTOM_IDFA__")
                .Replace("{USER_AGENT}", GetUserAgent() ?? "__USER_AGENT__").Replace("{DEVICE_ID}", GetDeviceId() ?? "__DEVICE_ID__")
                .Replace("{DEVICE_ID_MD5}", GetDeviceIdMd5() ?? "__DEVICE_ID_MD5__").Replace("{DEVICE_ID_SHA1}", GetDeviceIdSha1() ?? "__DEVICE_ID_SHA1__")
                .Replace("{DEVICE_ID_SHA256}", "__DEVICE_ID_SHA256__").Replace("{EVENT_TIMESTAMP}", "__EVENT_TIMESTAMP__")
                .Replace("{CUSTOM_LATITUDE}", "__CUSTOM_LATITUDE__");
            return url;
        }
    }
}
