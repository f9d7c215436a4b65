using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;

using UnityEngine;
using AdRecord = Telemetry.LY8GSipB.AdRecord;

namespace Telemetry
{
    public partial class AdController
    {
        public void UploadSession()
        {
            ReportPayload.ReportPayload payload = new ReportPayload.ReportPayload
            {
                AAaUBFdJ = DeviceIdentityProvider.DeviceUniqueId,
                aoc = 2,
                D04IADwg = 12,
                ipxnaIVU = new ReportPayload.ReportEntry[] { new ReportPayload.ReportEntry
                    {
                        mQ03Y0iN = AdText.o6sYbNoa(),
                        MZt4nuA2 = new ReportPayload.ReportDetails
                        {
                            QbUQEts5 = 94,
                            GecekywB = -35,
                            iufnwWh3 = 7,
                            SYJDv0Bt = 64,
                            aoi = new int[]{ 1, 2 },
                            MOiHD4xj = new int[]{ 1, 2, 3 },
                            aog = new string[]{ AdText.crr(), AdText.crs(), AdText.Fzvs20rf() },
                            D2khOeP9 = 1,
                            VCpCior0 = 1,
                        },
                        UicieWmh = -7450f,
                        phstetDm = 1,
                    },
                },
                VTZndBcr = new ReportPayload.ReportAppInfo
                {
                    ZGwZKU5W = DeviceIdentityProvider.DeviceUniqueId,
                    dQtLWhRP = Application.identifier,
                    aop = Application.version,
                },
                YYUxvyXB = new ReportPayload.ReportDeviceInfo
                {
                    pwAHsSEe = new ReportPayload.DeviceInfo
                    {
                        yCjxiJWs = DeviceIdentityProvider.BundleId
                    },
                    zyWuNPrc = 0,
                    A9SWpDOR = sessionId,
                    Wsth_nWz = DeviceIdentityProvider.ResolveStoredHostAddress03(),
                    uWKqBO2o = AdText.aseGD2Qf(),
                    usoX9ck1 = DeviceIdentityProvider.StaticIdValue,
                    fiKej2EH = DeviceIdentityProvider.OsName,
                    rl3WyRDC = DeviceIdentityProvider.StaticIdentifier,
                    AUQ_g9hK = DeviceIdentityProvider.DeviceGeneration,
                    HkWvwyhh = DeviceIdentityProvider.SWDO5SpJ,
                    aow = 2,
                    lvqSb4Ik = DeviceIdentityProvider.AdvertisingId,
                },
                _lWsvCl4 = new ReportPayload.ReportExtras
                {
                    sUSS1vNI = new Dictionary<string, object>
                    {
                        { AdText.BS9yoFHA(), 1 },
                    },
                },
            };

            global::Logger.ijSBBz59(AdText.rnzLQlqL() + payload.YYUxvyXB.rl3WyRDC + AdText.GO5SatBH() + payload.YYUxvyXB.AUQ_g9hK + AdText.xvjdgINb() + payload.YYUxvyXB.pwAHsSEe.yCjxiJWs);

            string jsonStr = JsonConvert.SerializeObject(payload);
            // The serialized text goes through CleanJsonText before it is logged and sent, so the
            // logged body matches the body posted to NativeBridge.FullPath.
            jsonStr = CleanJsonText(jsonStr);

            global::Logger.ijSBBz59(AdText.wpjRo8OG() + jsonStr);
            // Both flags and the current record are cleared before the request goes out, so
            // IsReady reads false until a new record arrives and a ready step sets the flags
            // again.
            isBusy = false;
            isCancelled = false;
            currentRecord = null;
            httpClient.Describe(NativeBridge.FullPath, jsonStr, new Options(aqu));
        }

        public void RemoveLogListener(Action<string> handler)
        {
            OnMessage -= handler;
        }

        public bool IsReady
        {
            // Ready only when both flags are set. UploadSession and ResetSession clear both, and
            // the MarkReady variants and FinalizeRecord set only isCancelled, so isBusy must also
            // be set somewhere before this reports true.
            get => isBusy && isCancelled;
        }

        public void RequestSync(Action<bool> O3nLHMae = null)
        {
            pendingCallback = O3nLHMae;
            // When not ready, the callback gets false at once and the session is completed. No
            // layout change or file cleanup happens on that path.
            if (!IsReady)
            {
                pendingCallback?.Invoke(false);
                CompleteSession();
            }
            else
            {
                // IsFullscreen false marks this path as the non-fullscreen variant. The
                // RequestAppAction methods set it to true, and the layout is refreshed before
                // stale files are removed.
                adController.IsFullscreen = false;
                adController.RefreshLayoutOverride();
                RemoveStaleFiles(false);
            }
        }

        public void TryFinish2()
        {
            // Refuses to finish while busy and not yet ready. Otherwise it runs p6xnV5fm and
            // resets forceSync only after that call has run.
            if (isBusy && !isCancelled)
            {
                global::Logger.ijSBBz59(AdText.BrloH0Pz());
                return;
            }
            p6xnV5fm();
            forceSync = false;
        }

        void CleanupOldFiles()
        {
            String adCacheDir = GetDataDirectory() + AdText.MSd3jcKv();
            if (Directory.Exists(adCacheDir))
            {
                FileInfo[] fileArray = new DirectoryInfo(adCacheDir).GetFiles(AdText.nPBORF0V());
                Nep8LCYL(ref fileArray);
                // Files are visited in the order Nep8LCYL leaves the array. Only the first Length
                // - MaxCachedCount entries are candidates, so the last MaxCachedCount files are
                // kept. If there are no more than MaxCachedCount files, the loop does not run.
                for (int i = 0; i < fileArray.Length - MaxCachedCount; i++)
                {
                    // Names ending in the AdText.csz() suffix are never deleted here, even when
                    // they fall in the range to be removed.
                    if (!fileArray[i].Name.EndsWith(AdText.csz()))
                    {
                        if (i < fileArray.Length - MaxCachedCount)
                        {
                            File.Delete(fileArray[i].FullName);
                        }
                        else
                        {
                            pendingDeletes.Enqueue(fileArray[i].FullName);
                        }
                    }
                }
            }

            // Only the single record last written under HistoryKey is restored into recentRecords;
            // older history entries are not persisted. A stored value that fails to parse throws
            // here, because this call has no try/catch.
            if (PlayerPrefs.HasKey(HistoryKey))
            {
                AdRecord matchItem = JsonConvert.DeserializeObject<AdRecord>(PlayerPrefs.GetString(HistoryKey));
                recentRecords.Enqueue(matchItem);
            }
        }

        /// <summary>
        /// Strips every null or empty-text property at every depth, so unset fields of a request
        /// are not sent. For {"a":1,"b":{"c":null,"d":[{"e":""}]}} the result is
        /// {"a":1,"b":{"d":[{}]}}. The input is changed in place.
        /// </summary>
        void RemoveFilteredProperties(JObject config)
        {
            // ToList takes a snapshot of the properties first. Removing properties from a JObject
            // while enumerating it directly would invalidate the enumerator.
            foreach (var property in config.Properties().Where(CrashReporterDelegates.Instance.IsEmptyProperty).ToList())
            {
                property.Remove();
            }

            // Object values are recursed into. Arrays are scanned only for JObject elements, so
            // nested arrays and scalars inside arrays stay as they are.
            foreach (var item in config)
            {
                var objectValue = item.Value as JObject;
                if (objectValue != null)
                {
                    RemoveFilteredProperties(objectValue);
                }
                else
                {
                    var arrayValue = item.Value as JArray;
                    if (arrayValue != null)
                    {
                        foreach (var nestedConfig in arrayValue.OfType<JObject>())
                        {
                            RemoveFilteredProperties(nestedConfig);
                        }
                    }
                }
            }
        }

        public void RunWhenReady2(Action ZGqjvgqd)
        {
            RunWhenReadyQueued(ZGqjvgqd);
        }

        public void AddReadyCallback(Action handler)
        {
            Initialized += handler;
        }

        string GetStorageRoot()
        {
            // Built by plain string concatenation, so the AdText suffix must supply its own path
            // separator.
            return Application.persistentDataPath + AdText.lwgj3N8_();
        }

        void MarkReady()
        {
            isCancelled = true;
            OnStarted?.Invoke();
        }

        void MarkReadyNotify()
        {
            isCancelled = true;
            OnStarted?.Invoke();
        }

        public void RequestSyncAndWait(Action<bool> yMoTWjr3 = null)
        {
            pendingCallback = yMoTWjr3;
            if (!IsReady)
            {
                pendingCallback?.Invoke(false);
                CompleteSession();
            }
            else
            {
                adController.IsFullscreen = false;
                adController.RefreshLayoutOverride();
                RemoveStaleFiles(false);
            }
        }

        void LogInfoAlt(String MUosKx4_)
        {
            global::Logger.TdwfS5C0(AdText.YZwiE1Jh() + currentLog.Name + AdText.DCo7vbOQ() + MUosKx4_);
        }

        String GetPrimaryKey()
        {
            // currentRecord and both arrays are checked before [0][0] is read. Otherwise the
            // AdText.FFP5pxGt() fallback is returned. The nKV6kJtI value itself may still be null.
            if (currentRecord != null && currentRecord.m6H_BfPz.Length > 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length > 0)
            {
                String material = currentRecord.m6H_BfPz[0].w6DXMYvs[0].nKV6kJtI;
                global::Logger.ijSBBz59(AdText.SMXUFjtW() + material);

                return material;
            }
            return AdText.FFP5pxGt();
        }

        public double GetScaledValue2()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length > 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length > 0)
            {
                // The raw huWccyzM value is divided by 7865. For example, 15730 gives 2.0. Without
                // a usable record this returns the sentinel -9646 instead.
                float effectLevel = currentRecord.m6H_BfPz[0].w6DXMYvs[0].huWccyzM / 7865f;
                global::Logger.ijSBBz59(String.Format(AdText.cy2NUbjd(), effectLevel));

                return effectLevel;
            }
            return -9646d;
        }

        String GetSecondaryKey()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length > 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length > 0)
            {
                String material = currentRecord.m6H_BfPz[0].w6DXMYvs[0].nKV6kJtI;
                global::Logger.ijSBBz59(AdText.SMXUFjtW() + material);

                return material;
            }
            return AdText.FFP5pxGt();
        }

        public void RestoreRecord(String rXS9m9Ki)
        {
            AdRecord json_;
            try
            {
                // A parse failure is logged and the method returns with no state changed.
                // JsonConvert can also return null without throwing, for example for the text
                // "null".
                json_ = JsonConvert.DeserializeObject<AdRecord>(rXS9m9Ki);
            }
            catch (Exception)
            {
                Debug.LogError(AdText.rltJm5RQ());
                return;
            }

            global::Logger.AdXHtKsM(json_.wweolHzc);
            // Indexes [0][0] without a length check, so a record with an empty m6H_BfPz or
            // w6DXMYvs array throws here. Unlike a parse failure, that exception is not caught.
            global::Logger.AdXHtKsM(json_.m6H_BfPz[0].w6DXMYvs[0].Px_UN1bO);
            wTNNX29p(json_);

            // recentRecords is capped at MaxCachedCount by dropping the oldest entry. With a cap
            // of 3, a fourth record evicts the first.
            recentRecords.Enqueue(json_);
            if (recentRecords.Count > MaxCachedCount)
            {
                recentRecords.Dequeue();
            }
            // The raw input string is stored, not a re-serialized record. The next CleanupOldFiles
            // call restores exactly this text.
            PlayerPrefs.SetString(HistoryKey, rXS9m9Ki);
        }

        public void AddReadyHandler(Action handler)
        {
            OnStarted += handler;
        }

        public void RequestAppAction(Action mmdpgQMY)
        {
            // Stores the action in app before it may be invoked immediately, so CompleteSession
            // can see the same action.
            app = mmdpgQMY;
            if (!IsReady)
            {
                app?.Invoke();
                CompleteSession();
            }
            else
            {
                adController.IsFullscreen = true;
                adController.RefreshLayoutOverride();
                RemoveStaleFiles(false);
            }
        }

        String DecodeUrlTemplate(String url)
        {
            if (String.IsNullOrEmpty(url))
            {
                return url;
            }

            // The URL is decoded once before placeholders are swapped. Placeholders that were
            // percent-encoded therefore match too, and the substituted values are inserted
            // unencoded.
            url = HttpUtility.UrlDecode(url);
            // Replacements run in this order on the output of the previous one. A substituted
            // value that happens to contain a later placeholder would also be replaced. Each null
            // value falls back to its paired AdText default.
            url = url.Replace(AdText.ZjLEhadK(), String.Format(AdText.qE3Vm7Rk(), hKO6_4_U()))
                .Replace(AdText.lSbBCf0C(), DeviceIdentityProvider.DeviceUniqueId ?? AdText.LZ_X5Udd())
                .Replace(AdText.JzKJaYf_(), Z9yCAHCv() ?? AdText.VxRuCCVv())
                .Replace(AdText.crx(), yYVIAgzd() ?? AdText.eiw_A6me())
                .Replace(AdText.yyjScqDE(), CcsabZUV() ?? AdText.tOACugyu())
                .Replace(AdText.cry(), iylfNjTp() ?? AdText.a6iTJvzl())
                .Replace(AdText.Q6qHAZ1j(), AdText.vbzZJFLO())
                .Replace(AdText.uOKzMnfT(), AdText.bHnoG5xu())
                .Replace(AdText.b6JqoThR(), AdText.crz());

            return url;
        }

        String GetEntryLabel()
        {
            // Only m6H_BfPz needs to be non-empty here, because oiaDDujn is read from the outer
            // entry rather than from w6DXMYvs.
            if (currentRecord != null && currentRecord.m6H_BfPz.Length > 0)
            {
                String landingPage = currentRecord.m6H_BfPz[0].oiaDDujn;
                global::Logger.ijSBBz59(AdText.xGgZQ8HN() + landingPage);

                return landingPage;
            }
            return AdText.d2pANIdT();
        }

        void ProcessEntries(bool a)
        {
            if (fileCatalog != null)
            {
                // Each URL from the catalog goes through slyVscd3 before it is requested and
                // logged.
                List<String> clickUrlSet = fileCatalog.yieUKoxD(AdText.YTF5SIbR(), a);
                for (int i = 0; i < clickUrlSet.Count; i++)
                {
                    String clickUrlDecode = slyVscd3(clickUrlSet[i]);
                    PageStatusChecker.RequestPageStatus(clickUrlDecode);
                    global::Logger.ijSBBz59(AdText.JKSNHomY() + clickUrlDecode);
                }
            }
        }

        void RemoveFilteredPropertiesDeep(JObject JDeXjcT)
        {
            foreach (var property in JDeXjcT.Properties().Where(
                property => property.Value.Type != JTokenType.Object &&
                property.Value.Type != JTokenType.Array).ToList())
            {
                property.Remove();
            }

            foreach (var item in JDeXjcT)
            {
                var objectValue = item.Value as JObject;
                if (objectValue != null)
                {
                    RemoveFilteredProperties(objectValue);
                }
                else
                {
                    var arrayValue = item.Value as JArray;
                    if (arrayValue != null)
                    {
                        foreach (var nestedConfig in arrayValue.OfType<JObject>())
                        {
                            RemoveFilteredProperties(nestedConfig);
                        }
                    }
                }
            }
        }

        void ProcessLegacyEntries()
        {
            if (fileCatalog != null)
            {
                List<String> clickUrlSet = fileCatalog.yieUKoxD(AdText.ELme_nhl(), false);
                for (int i = 0; i < clickUrlSet.Count; i++)
                {
                    String clickUrlDecode = slyVscd3(clickUrlSet[i]);
                    PageStatusChecker.RequestPageStatus(clickUrlDecode);
                    global::Logger.ijSBBz59(AdText.pWuek0sv() + clickUrlDecode);
                }
            }
        }

        public void RemoveReadyHandler(Action handler)
        {
            OnStarted -= handler;
        }

        String GetPrimaryToken()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length > 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length > 0)
            {
                String landingPage = currentRecord.m6H_BfPz[0].w6DXMYvs[0].aCrxEDMu;
                global::Logger.ijSBBz59(AdText.bRyI5ytp() + landingPage);

                return landingPage;
            }
            return AdText.sYakUy25();
        }

        void OpenTrackingUrl()
        {
            global::Logger.ijSBBz59(AdText.cse() + currentLog.Name + AdText.KCj_JP1d());
        }

        public void RestoreRecordFromJson(string t7dqqJbR)
        {
            AdRecord json_;
            try
            {
                json_ = JsonConvert.DeserializeObject<AdRecord>(t7dqqJbR);
            }
            catch (Exception)
            {
                Debug.LogError(AdText.GwFfyAI8());
                return;
            }

            global::Logger.AdXHtKsM(json_.wweolHzc);
            global::Logger.AdXHtKsM(json_.m6H_BfPz[0].w6DXMYvs[0].Px_UN1bO);
            wTNNX29p(json_);

            recentRecords.Enqueue(json_);
            if (recentRecords.Count > MaxCachedCount)
            {
                recentRecords.Dequeue();
            }
            PlayerPrefs.SetString(HistoryKey, t7dqqJbR);
        }

        public void RemoveReadyHandlerSafe(Action handler)
        {
            OnStarted -= handler;
        }

        String GetPrimaryLabel()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length > 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length > 0)
            {
                String landingPage = currentRecord.m6H_BfPz[0].w6DXMYvs[0].aCrxEDMu;
                global::Logger.ijSBBz59(AdText.Ip7_xNyj() + landingPage);

                return landingPage;
            }
            return AdText.fzU1YZfT();
        }

        void RaiseLogMessage(String JIybpP7Y)
        {
            OnMessage?.Invoke(JIybpP7Y);
        }

        void HandleTimerTick(float U8eEuSAI)
        {
        }

        public void RequestSyncDefault(Action<bool> BIomMgem = null)
        {
            RequestSync(BIomMgem);
        }

        void HandleTimerTickAlt(float U8eEuSAI_)
        {
        }

        void RaiseLogMessageDirect(String xZDhCrsc)
        {
            OnMessage?.Invoke(xZDhCrsc);
        }

        void ResetSession(bool MpGCqb6X)
        {
            isBusy = false;
            isCancelled = false;
            // The pending callback is cleared after it is invoked, so one sync request gets at
            // most one result from this path.
            pendingCallback?.Invoke(MpGCqb6X);
            pendingCallback = null;
            currentRecord = null;
            lastFilePath = null;
        }

        String GetPrimaryName()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length > 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length > 0)
            {
                String landingPage = currentRecord.m6H_BfPz[0].w6DXMYvs[0].aCrxEDMu;
                global::Logger.ijSBBz59(AdText.Ip7_xNyj() + landingPage);

                return landingPage;
            }
            return AdText.fzU1YZfT();
        }

        void OpenStoreAndShare()
        {
            // Initialized listeners are raised even when fileCatalog is null.
            Initialized?.Invoke();

            global::Logger.ijSBBz59(String.Format(AdText.EkEG8YPK(), (fileCatalog == null)));
            if (fileCatalog != null)
            {
                global::Logger.ijSBBz59(AdText.xVT7gcqP() + fileCatalog.CKjkb5Yy(false));
                // CKjkb5Yy(false) is evaluated twice, once for the log and once to open the URL.
                Application.OpenURL(fileCatalog.CKjkb5Yy(false));
                foreach (var clickUrl in fileCatalog.WrfDW50Q(false))
                {
                    String clickUrlDecode = slyVscd3(clickUrl);
                    PageStatusChecker.RequestPageStatus(clickUrlDecode);
                    global::Logger.ijSBBz59(AdText.crn() + clickUrlDecode);
                }
                // forceSync adds the second URL set on top of the first; it does not replace it.
                if (forceSync)
                {
                    foreach (var clickUrl in fileCatalog.WrfDW50Q(true))
                    {
                        String clickUrlDecode = slyVscd3(clickUrl);
                        PageStatusChecker.RequestPageStatus(clickUrlDecode);
                        global::Logger.ijSBBz59(AdText.lx8etrv7() + clickUrlDecode);
                    }
                }
            }
        }

        public void HandleStop()
        {
        }

        void ProcessDefaultEntries()
        {
            if (fileCatalog != null)
            {
                List<String> impressionUrlSet = fileCatalog.yieUKoxD(AdText.hvW1xgTK(), false);
                for (int i = 0; i < impressionUrlSet.Count; i++)
                {
                    String impressionUrlDecode = slyVscd3(impressionUrlSet[i]);
                    PageStatusChecker.RequestPageStatus(impressionUrlDecode);
                    global::Logger.ijSBBz59(AdText.Hd38qTSy() + impressionUrlDecode);
                }
            }
        }

        void FinalizeRecord()
        {
            isCancelled = true;
            OnStarted?.Invoke();
            global::Logger.ijSBBz59(AdText.igpF5uEv() + currentLog.Name + AdText.fxIxjDXt() + currentLog.Label2);
            // lastFilePath is taken from currentLog.Label2 after the ready event has fired.
            // Handlers of OnStarted therefore still see the previous lastFilePath.
            lastFilePath = currentLog.Label2;

            // pendingDeletes holds at most MaxCachedCount paths. Once it is full, the oldest path
            // is removed from the queue and its file is deleted if it still exists, and the new
            // lastFilePath is enqueued.
            if (pendingDeletes.Count < MaxCachedCount)
            {
                pendingDeletes.Enqueue(lastFilePath);
            }
            else
            {
                String filePath = pendingDeletes.Dequeue();
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                pendingDeletes.Enqueue(lastFilePath);
            }
        }

        String GetBackupKey()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length > 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length > 0)
            {
                String material = currentRecord.m6H_BfPz[0].w6DXMYvs[0].nKV6kJtI;
                global::Logger.ijSBBz59(AdText.wHTNFsAl() + material);

                return material;
            }
            return AdText.QgS4Bjue();
        }

        public void RequestAppActionOnce(Action mmdpgQMY)
        {
            app = mmdpgQMY;
            if (!IsReady)
            {
                app?.Invoke();
                CompleteSession();
            }
            else
            {
                adController.IsFullscreen = true;
                adController.RefreshLayoutOverride();
                RemoveStaleFiles(false);
            }
        }

        public void HandleStart()
        {
        }

        public void RequestSyncOptional(Action<bool> O3nLHMae = null)
        {
            RequestSync(O3nLHMae);
        }

        public void RemoveLogHandler(Action<string> handler)
        {
            OnMessage -= handler;
        }

        public double GetRawValue2()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length > 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length > 0)
            {
                // Returns the raw huWccyzM value with no scaling, or the sentinel -4858 when no
                // record is usable.
                float effectLevel = currentRecord.m6H_BfPz[0].w6DXMYvs[0].huWccyzM;
                global::Logger.ijSBBz59(String.Format(AdText.La6nZlUX(), effectLevel));

                return effectLevel;
            }
            return -4858d;
        }

        String NormalizeJson(string dg3711SX)
        {
            // JObject.Parse throws on text that is not a JSON object. This method has no
            // try/catch, so the exception goes to the caller.
            JObject jo = JObject.Parse(dg3711SX);
            RemoveFilteredProperties(jo);

            return jo.ToString();
        }

        void HandleDelayTick(float NN3W6Nk_)
        {
        }

        void HandleDelayTickAlt(float NN3W6Nk_)
        {
        }

        public void AddCompletionListener(Action handler)
        {
            nMKuMonu += handler;
        }

        String GetAlternateKey()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length > 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length > 0)
            {
                String material = currentRecord.m6H_BfPz[0].w6DXMYvs[0].nKV6kJtI;
                global::Logger.ijSBBz59(AdText.SMXUFjtW() + material);

                return material;
            }
            return AdText.FFP5pxGt();
        }

        void LogInfo(string MUosKx4_)
        {
            global::Logger.TdwfS5C0(AdText.YZwiE1Jh() + currentLog.Name + AdText.DCo7vbOQ() + MUosKx4_);
        }

        public bool GetIsReady() => isBusy && isCancelled;

        /// <summary>
        /// CompleteSession's step: requests the next ad.
        /// </summary>
        public void ResetState()
        {
            SendRequest();
        }

        public void RequestSyncOnce(Action<bool> O3nLHMae = null)
        {
            pendingCallback = O3nLHMae;
            if (!IsReady)
            {
                pendingCallback?.Invoke(false);
                CompleteSession();
            }
            else
            {
                adController.IsFullscreen = false;
                adController.RefreshLayoutOverride();
                RemoveStaleFiles(false);
            }
        }

        void RemoveFilteredPropertiesOnce(JObject config)
        {
            foreach (var property in config.Properties().Where(
                property => property.Value.Type != JTokenType.Object &&
                property.Value.Type != JTokenType.Array).ToList())
            {
                property.Remove();
            }

            foreach (var item in config)
            {
                var objectValue = item.Value as JObject;
                if (objectValue != null)
                {
                    RemoveFilteredProperties(objectValue);
                }
                else
                {
                    var arrayValue = item.Value as JArray;
                    if (arrayValue != null)
                    {
                        foreach (var nestedConfig in arrayValue.OfType<JObject>())
                        {
                            RemoveFilteredProperties(nestedConfig);
                        }
                    }
                }
            }
        }

        public void RestoreRecordAsync(string rXS9m9Ki)
        {
            AdRecord json_;
            try
            {
                json_ = JsonConvert.DeserializeObject<AdRecord>(rXS9m9Ki);
            }
            catch (Exception)
            {
                Debug.LogError(AdText.rltJm5RQ());
                return;
            }

            global::Logger.AdXHtKsM(json_.wweolHzc);
            global::Logger.AdXHtKsM(json_.m6H_BfPz[0].w6DXMYvs[0].Px_UN1bO);
            wTNNX29p(json_);

            recentRecords.Enqueue(json_);
            if (recentRecords.Count > MaxCachedCount)
            {
                recentRecords.Dequeue();
            }
            PlayerPrefs.SetString(HistoryKey, rXS9m9Ki);
        }

        String GetPrimaryTitle()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length > 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length > 0)
            {
                String landingPage = currentRecord.m6H_BfPz[0].w6DXMYvs[0].aCrxEDMu;
                global::Logger.ijSBBz59(AdText.csf() + landingPage);

                return landingPage;
            }
            return AdText.csC84bLb();
        }

        void MarkReadyQuiet()
        {
            isCancelled = true;
            OnStarted?.Invoke();
        }

        void QueueShare()
        {
            // Sets forceSync before completing, so OpenStoreAndShare also fires the WrfDW50Q(true)
            // URLs.
            forceSync = true;
            CompleteWithFlag(true);
        }

        String slyVscd3(String url) => DecodeUrlTemplate(url);

        object hKO6_4_U() => GetBuildVersion();
        String Z9yCAHCv() => GetUserAgent();
        String yYVIAgzd() => GetDeviceId();
        String CcsabZUV() => GetDeviceIdMd5();
        String iylfNjTp() => GetDeviceIdSha1();

        void Nep8LCYL(ref FileInfo[] files) => SortFilesByWriteTime(ref files);

        public double GetFallbackValue2()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length > 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length > 0)
            {
                // Same value as GetRawValue2, but the sentinel here is 4801. Because it is
                // positive, callers cannot tell it apart from a real value by sign alone.
                float effectLevel = currentRecord.m6H_BfPz[0].w6DXMYvs[0].huWccyzM;
                global::Logger.ijSBBz59(String.Format(AdText.csd(), effectLevel));

                return effectLevel;
            }
            return 4801d;
        }
    }
}
