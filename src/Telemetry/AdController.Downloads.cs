using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using AdRecord = Telemetry.LY8GSipB.AdRecord;

namespace Telemetry
{
    public partial class AdController
    {
        private void StripEmptyProperties(JObject json)
        {
            foreach (JProperty property in (from candidate in json.Properties()
                where candidate.Value.ToString() == string.Empty || candidate.Value.ToString() == AdText.w2llGoSY() || candidate.Value.ToString() == "null" || candidate.Value.ToString() == AdText._xg0U6jk()
                select candidate).ToList())
            {
                property.Remove();
            }

            foreach (KeyValuePair<string, JToken> pair in json)
            {
                JObject child = pair.Value as JObject;
                if (child != null)
                {
                    RemoveFilteredProperties(child);
                }
                else
                {
                    JArray array = pair.Value as JArray;
                    if (array != null)
                    {
                        foreach (JObject item in array.OfType<JObject>())
                        {
                            RemoveFilteredProperties(item);
                        }
                    }
                }
            }
        }

        private void HandleFrameDelta(float deltaTime)
        {
        }

        private void HandleFrameDeltaLate(float deltaTime)
        {
        }

        private void HandleFrameDeltaFixed(float deltaTime)
        {
        }

        public void SendSessionReport()
        {
            ReportPayload.ReportPayload report = new ReportPayload.ReportPayload
            {
                AAaUBFdJ = DeviceIdentityProvider.DeviceUniqueId,
                aoc = 2,
                D04IADwg = 75,
                ipxnaIVU = new ReportPayload.ReportEntry[1]
                {
                    new ReportPayload.ReportEntry
                    {
                        mQ03Y0iN = AdText.ffnoyKnJ(),
                        MZt4nuA2 = new ReportPayload.ReportDetails
                        {
                            QbUQEts5 = 89,
                            GecekywB = -42,
                            iufnwWh3 = 7,
                            SYJDv0Bt = -27,
                            aoi = new int[2] { 1, 2 },
                            MOiHD4xj = new int[3] { 1, 2, 3 },
                            aog = new string[3]
                            {
                                AdText.eUL_CUJn(),
                                AdText.c2rUrG87(),
                                AdText.PForNqit()
                            },
                            D2khOeP9 = 1,
                            VCpCior0 = 1
                        },
                        UicieWmh = 6422f,
                        phstetDm = 1
                    }
                },
                VTZndBcr = new ReportPayload.ReportAppInfo
                {
                    ZGwZKU5W = DeviceIdentityProvider.DeviceUniqueId,
                    dQtLWhRP = Application.identifier,
                    aop = Application.version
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
                    uWKqBO2o = AdText.RTaj6DDR(),
                    usoX9ck1 = DeviceIdentityProvider.StaticIdValue,
                    fiKej2EH = DeviceIdentityProvider.OsName,
                    rl3WyRDC = DeviceIdentityProvider.StaticIdentifier,
                    AUQ_g9hK = DeviceIdentityProvider.DeviceGeneration,
                    HkWvwyhh = DeviceIdentityProvider.SWDO5SpJ,
                    aow = 2,
                    lvqSb4Ik = DeviceIdentityProvider.AdvertisingId
                },
                _lWsvCl4 = new ReportPayload.ReportExtras
                {
                    sUSS1vNI = new Dictionary<string, object>
                    {
                        {
                            AdText.zWF1eD1w(),
                            1
                        }
                    }
                }
            };
            global::Logger.ijSBBz59(AdText.crp() + report.YYUxvyXB.rl3WyRDC + AdText.l1ngBB0I() + report.YYUxvyXB.AUQ_g9hK + AdText.NGYzZ9rS() + report.YYUxvyXB.pwAHsSEe.yCjxiJWs);
            string json = JsonConvert.SerializeObject(report);
            json = CleanJsonText(json);
            global::Logger.ijSBBz59(AdText.HNbgr2v6() + json);
            isBusy = false;
            isCancelled = false;
            currentRecord = null;
            httpClient.Describe(NativeBridge.FullPath, json, aqu);
        }

        private string GetPrimaryUrl2()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length != 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length != 0)
            {
                string url = currentRecord.m6H_BfPz[0].w6DXMYvs[0].aCrxEDMu;
                global::Logger.ijSBBz59(AdText.csf() + url);
                return url;
            }

            return AdText.csC84bLb();
        }

        public void RemoveFinished(Action handler)
        {
            Action current = nMKuMonu;
            Action previous;
            do
            {
                previous = current;
                Action updated = (Action)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref nMKuMonu, updated, previous);
            }
            while (current != previous);
        }

        public void TryResumeDownload()
        {
            if (isBusy && !isCancelled)
            {
                global::Logger.ijSBBz59(AdText.K6zY1Ayr());
            }
            else
            {
                SendRequest();
                forceSync = false;
            }
        }

        private void CompleteWithResult(bool success)
        {
            isBusy = false;
            isCancelled = false;
            pendingCallback?.Invoke(success);
            pendingCallback = null;
            currentRecord = null;
            lastFilePath = null;
        }

        public void DetachFinishedListener(Action handler)
        {
            Action current = nMKuMonu;
            Action previous;
            do
            {
                previous = current;
                Action updated = (Action)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref nMKuMonu, updated, previous);
            }
            while (current != previous);
        }

        private string GetAlternateUrl()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length != 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length != 0)
            {
                string url = currentRecord.m6H_BfPz[0].w6DXMYvs[0].nKV6kJtI;
                global::Logger.ijSBBz59(AdText.ZkrnfMnh() + url);
                return url;
            }

            return AdText.csC84bLb();
        }

        private void HandleTimeScale(float timeScale)
        {
        }

        private void OpenPrivacyLink()
        {
            Initialized?.Invoke();
            global::Logger.ijSBBz59(string.Format(AdText.leT0lpwz(), fileCatalog == null));
            if (fileCatalog != null)
            {
                global::Logger.ijSBBz59(AdText.X9GlLHac() + fileCatalog.CKjkb5Yy(false));
                Application.OpenURL(fileCatalog.CKjkb5Yy(false));
                foreach (string item in fileCatalog.WrfDW50Q(false))
                {
                    string text = ExpandPlaceholders3(item);
                    PageStatusChecker.RequestPageStatus(text);
                    global::Logger.ijSBBz59(AdText.uWR6VO7o() + text);
                }

                if (forceSync)
                {
                    foreach (string item2 in fileCatalog.WrfDW50Q(true))
                    {
                        string text2 = ExpandPlaceholders3(item2);
                        PageStatusChecker.RequestPageStatus(text2);
                        global::Logger.ijSBBz59(AdText.ToC9nDnl() + text2);
                    }
                }
            }
        }

        private string GetPersistentPath()
        {
            return Application.persistentDataPath + AdText.lwgj3N8_();
        }

        public void Initialize3()
        {
        }

        public void AddFinished(Action handler)
        {
            Action current = nMKuMonu;
            Action previous;
            do
            {
                previous = current;
                Action updated = (Action)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref nMKuMonu, updated, previous);
            }
            while (current != previous);
        }

        public void AddStarted(Action handler)
        {
            Action current = Initialized;
            Action previous;
            do
            {
                previous = current;
                Action updated = (Action)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref Initialized, updated, previous);
            }
            while (current != previous);
        }

        public void AttachFinishedListener(Action handler)
        {
            Action current = nMKuMonu;
            Action previous;
            do
            {
                previous = current;
                Action updated = (Action)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref nMKuMonu, updated, previous);
            }
            while (current != previous);
        }

        public double GetDelaySeconds()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length != 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length != 0)
            {
                float num = currentRecord.m6H_BfPz[0].w6DXMYvs[0].huWccyzM;
                global::Logger.ijSBBz59(string.Format(AdText.La6nZlUX(), num));
                return num;
            }

            return 1741.0;
        }

        private void CacheLinks()
        {
            if (fileCatalog != null)
            {
                List<string> list = fileCatalog.yieUKoxD(AdText.mZIujCQj(), false);
                for (int i = 0; i < list.Count; i++)
                {
                    string text = ExpandPlaceholders3(list[i]);
                    PageStatusChecker.RequestPageStatus(text);
                    global::Logger.ijSBBz59(AdText.csx() + text);
                }
            }
        }

        public double GetTimeoutSeconds()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length != 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length != 0)
            {
                float num = currentRecord.m6H_BfPz[0].w6DXMYvs[0].huWccyzM;
                global::Logger.ijSBBz59(string.Format(AdText.od8yjNtC(), num));
                return num;
            }

            return -1466.0;
        }

        private void OpenTermsLink()
        {
            Initialized?.Invoke();
            global::Logger.ijSBBz59(string.Format(AdText.leT0lpwz(), fileCatalog == null));
            if (fileCatalog != null)
            {
                global::Logger.ijSBBz59(AdText.X9GlLHac() + fileCatalog.CKjkb5Yy(false));
                Application.OpenURL(fileCatalog.CKjkb5Yy(false));
                foreach (string item in fileCatalog.WrfDW50Q(false))
                {
                    string text = ExpandPlaceholders3(item);
                    PageStatusChecker.RequestPageStatus(text);
                    global::Logger.ijSBBz59(AdText.uWR6VO7o() + text);
                }

                if (forceSync)
                {
                    foreach (string item2 in fileCatalog.WrfDW50Q(true))
                    {
                        string text2 = ExpandPlaceholders3(item2);
                        PageStatusChecker.RequestPageStatus(text2);
                        global::Logger.ijSBBz59(AdText.ToC9nDnl() + text2);
                    }
                }
            }
        }

        private string GetCacheDirectory()
        {
            return Application.persistentDataPath + AdText.qH0R39Ao();
        }

        public double GetRetryScale()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length != 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length != 0)
            {
                float num = currentRecord.m6H_BfPz[0].w6DXMYvs[0].huWccyzM;
                global::Logger.ijSBBz59(string.Format(AdText.cst(), num));
                return num;
            }

            return 0.0;
        }

        public void AttachStartedHandler(Action handler)
        {
            Action current = Initialized;
            Action previous;
            do
            {
                previous = current;
                Action updated = (Action)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref Initialized, updated, previous);
            }
            while (current != previous);
        }

        private string GetMirrorUrl()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length != 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length != 0)
            {
                string url = currentRecord.m6H_BfPz[0].w6DXMYvs[0].aCrxEDMu;
                global::Logger.ijSBBz59(AdText.wxPV4lIM() + url);
                return url;
            }

            return AdText.pnPAPxuB();
        }

        public void RemoveStarted(Action handler)
        {
            Action current = Initialized;
            Action previous;
            do
            {
                previous = current;
                Action updated = (Action)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref Initialized, updated, previous);
            }
            while (current != previous);
        }

        private string ResolveTemplateUrl(string template)
        {
            if (string.IsNullOrEmpty(template))
            {
                return template;
            }

            template = HttpUtility.UrlDecode(template);
            template = template.Replace(AdText.TzDKkDl0(), string.Format(AdText.z0_mtOea(), GetRetryScale())).Replace(AdText.ediALVIJ(), DeviceIdentityProvider.DeviceUniqueId ?? AdText.QbgoMqPi()).Replace(AdText.cta(), GetPrimaryUrl2() ?? AdText.v7VqaqaC())
                .Replace(AdText.dnrQttas(), GetPrimaryPageUrl() ?? AdText.RAjI7wb9())
                .Replace(AdText.ctb(), GetPrimaryUrl() ?? AdText.OMxduCN2())
                .Replace(AdText.bPu2qTls(), GetAlternateUrl() ?? AdText.g4hduCSb())
                .Replace(AdText.ScLki19Q(), AdText.w2llGoSY())
                .Replace(AdText.cNuHtysK(), AdText._xg0U6jk())
                .Replace(AdText.zcnYG6oq(), AdText.eV4XDm0y());
            return template;
        }

        public void RequestConsent(Action<bool> callback = null)
        {
            pendingCallback = callback;
            if (!IsReady)
            {
                pendingCallback?.Invoke(obj: false);
                CompleteSession();
            }
            else
            {
                adController.IsFullscreen = false;
                adController.RefreshLayoutOverride();
                RemoveStaleFiles(false);
            }
        }

        private string ExpandPlaceholders2(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            text = HttpUtility.UrlDecode(text);
            text = text.Replace(AdText.ZjLEhadK(), string.Format(AdText.qE3Vm7Rk(), GetRetryScale())).Replace(AdText.lSbBCf0C(), DeviceIdentityProvider.DeviceUniqueId ?? AdText.LZ_X5Udd()).Replace(AdText.JzKJaYf_(), GetPrimaryUrl2() ?? AdText.VxRuCCVv()).Replace(AdText.crx(), GetPrimaryPageUrl() ?? AdText.eiw_A6me())
                .Replace(AdText.yyjScqDE(), GetPrimaryUrl() ?? AdText.tOACugyu())
                .Replace(AdText.cry(), GetAlternateUrl() ?? AdText.a6iTJvzl())
                .Replace(AdText.Q6qHAZ1j(), AdText.vbzZJFLO())
                .Replace(AdText.uOKzMnfT(), AdText.bHnoG5xu())
                .Replace(AdText.b6JqoThR(), AdText.crz());
            return text;
        }

        private string ExpandPlaceholdersCopy(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            text = HttpUtility.UrlDecode(text);
            text = text.Replace(AdText.ZjLEhadK(), string.Format(AdText.qE3Vm7Rk(), GetRetryScale())).Replace(AdText.lSbBCf0C(), DeviceIdentityProvider.DeviceUniqueId ?? AdText.LZ_X5Udd()).Replace(AdText.JzKJaYf_(), GetPrimaryUrl2() ?? AdText.VxRuCCVv()).Replace(AdText.crx(), GetPrimaryPageUrl() ?? AdText.eiw_A6me())
                .Replace(AdText.yyjScqDE(), GetPrimaryUrl() ?? AdText.tOACugyu())
                .Replace(AdText.cry(), GetAlternateUrl() ?? AdText.a6iTJvzl())
                .Replace(AdText.Q6qHAZ1j(), AdText.vbzZJFLO())
                .Replace(AdText.uOKzMnfT(), AdText.bHnoG5xu())
                .Replace(AdText.b6JqoThR(), AdText.crz());
            return text;
        }

        public void UnsubscribeFinished(Action handler)
        {
            Action current = nMKuMonu;
            Action previous;
            do
            {
                previous = current;
                Action updated = (Action)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref nMKuMonu, updated, previous);
            }
            while (current != previous);
        }

        private void RotateCachedFile()
        {
            isCancelled = true;
            OnStarted?.Invoke();
            global::Logger.ijSBBz59(AdText.cse() + currentLog.Name + AdText.oeDn_7B9() + currentLog.Label2);
            lastFilePath = currentLog.Label2;
            if (pendingDeletes.Count < MaxCachedCount)
            {
                pendingDeletes.Enqueue(lastFilePath);
            }
            else
            {
                string path = pendingDeletes.Dequeue();
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                pendingDeletes.Enqueue(lastFilePath);
            }
        }

        public void DetachStarted(Action handler)
        {
            Action current = Initialized;
            Action previous;
            do
            {
                previous = current;
                Action updated = (Action)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref Initialized, updated, previous);
            }
            while (current != previous);
        }

        public void SubscribeStarted(Action handler)
        {
            Action current = Initialized;
            Action previous;
            do
            {
                previous = current;
                Action updated = (Action)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref Initialized, updated, previous);
            }
            while (current != previous);
        }

        public void RegisterStarted(Action handler)
        {
            Action current = Initialized;
            Action previous;
            do
            {
                previous = current;
                Action updated = (Action)Delegate.Combine(previous, handler);
                current = Interlocked.CompareExchange(ref Initialized, updated, previous);
            }
            while (current != previous);
        }

        public void UnsubscribeStarted(Action handler)
        {
            Action current = Initialized;
            Action previous;
            do
            {
                previous = current;
                Action updated = (Action)Delegate.Remove(previous, handler);
                current = Interlocked.CompareExchange(ref Initialized, updated, previous);
            }
            while (current != previous);
        }

        private void RunCompletionCallbacks()
        {
            if (!forceSync)
            {
                CompleteWithFlag(false);
            }

            app?.Invoke();
            nMKuMonu?.Invoke();
            CoroutineManager.Instance.ltmedN19(CloseRoutine());
        }

        public void OnReset()
        {
        }

        private string GetBackupUrl()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length != 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length != 0)
            {
                string url = currentRecord.m6H_BfPz[0].w6DXMYvs[0].aCrxEDMu;
                global::Logger.ijSBBz59(AdText.aDojvKXM() + url);
                return url;
            }

            return AdText.css();
        }

        private string ExpandTokens(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            text = HttpUtility.UrlDecode(text);
            text = text.Replace(AdText.csa(), string.Format(AdText.aR_9c_qC(), GetRetryScale())).Replace(AdText.rTEp9dT4(), DeviceIdentityProvider.DeviceUniqueId ?? AdText.csC84bLb()).Replace(AdText.lGzaCCtz(), GetPrimaryUrl2() ?? AdText.csC84bLb())
                .Replace(AdText.csb(), GetPrimaryPageUrl() ?? AdText.csC84bLb())
                .Replace(AdText.px9iRsZm(), GetPrimaryUrl() ?? AdText.csC84bLb())
                .Replace(AdText.LthrsnVf(), GetAlternateUrl() ?? AdText.csC84bLb())
                .Replace(AdText.IKMou5Ce(), AdText.csC84bLb())
                .Replace(AdText.Du5OD3rt(), AdText.csC84bLb())
                .Replace(AdText.wN4twF59(), AdText.csc());
            return text;
        }

        private string GetFallbackUrl()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length != 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length != 0)
            {
                string url = currentRecord.m6H_BfPz[0].w6DXMYvs[0].aCrxEDMu;
                global::Logger.ijSBBz59(AdText.csf() + url);
                return url;
            }

            return AdText.csC84bLb();
        }

        public double GetBackoffFactor()
        {
            if (currentRecord != null && currentRecord.m6H_BfPz.Length != 0 && currentRecord.m6H_BfPz[0].w6DXMYvs.Length != 0)
            {
                float num = currentRecord.m6H_BfPz[0].w6DXMYvs[0].huWccyzM;
                global::Logger.ijSBBz59(string.Format(AdText.csd(), num));
                return num;
            }

            return 2965.0;
        }

        public void TryResumeSession()
        {
            if (isBusy && !isCancelled)
            {
                global::Logger.ijSBBz59(AdText.GfqZTbCW());
            }
            else
            {
                SendRequest();
                forceSync = false;
            }
        }

        private void RaiseMessage3(string message)
        {
            OnMessage?.Invoke(message);
        }

        public void Shutdown(Action<bool> callback = null)
        {
            RequestSync(callback);
        }

        private void LogCurrentFile()
        {
            global::Logger.ijSBBz59(AdText.cse() + currentLog.Name + AdText.KCj_JP1d());
        }

        private void MarkForced()
        {
            forceSync = true;
            CompleteWithFlag(true);
        }

        private string ResolveTokens(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            text = HttpUtility.UrlDecode(text);
            text = text.Replace(AdText.q4Y4CqOq(), string.Format(AdText.RKQW_O3r(), GetRetryScale())).Replace(AdText.Vsu0dTbt(), DeviceIdentityProvider.DeviceUniqueId ?? AdText.jHjv8G4T()).Replace(AdText.eujJwxzR(), GetPrimaryUrl2() ?? AdText.oxjPsRyY())
                .Replace(AdText.E8_nevDc(), GetPrimaryPageUrl() ?? AdText.SD564amp())
                .Replace(AdText.yv8IROFd(), GetPrimaryUrl() ?? AdText.crt())
                .Replace(AdText.cru(), GetAlternateUrl() ?? AdText.QnSUs_Vl())
                .Replace(AdText.xcOibqYI(), AdText.GoKGPOl3())
                .Replace(AdText.crv(), AdText.SbGYTg1i())
                .Replace(AdText.crw(), AdText.GVL0Kpo4());
            return text;
        }

        private string GetStoragePath2()
        {
            return Application.persistentDataPath + AdText.qH0R39Ao();
        }

        private void CacheOptionalLinks()
        {
            if (fileCatalog != null)
            {
                List<string> list = fileCatalog.yieUKoxD(AdText.OBgpZEXU(), false);
                for (int i = 0; i < list.Count; i++)
                {
                    string text = ExpandPlaceholders3(list[i]);
                    PageStatusChecker.RequestPageStatus(text);
                    global::Logger.ijSBBz59(AdText.Dugtt4KD() + text);
                }
            }
        }

        public void CacheResponse(string json)
        {
            AdRecord record;
            try
            {
                record = JsonConvert.DeserializeObject<AdRecord>(json);
            }
            catch (Exception)
            {
                Debug.LogError(AdText.GwFfyAI8());
                return;
            }

            global::Logger.AdXHtKsM(record.wweolHzc);
            global::Logger.AdXHtKsM(record.m6H_BfPz[0].w6DXMYvs[0].Px_UN1bO);
            StartSession(record);
            recentRecords.Enqueue(record);
            if (recentRecords.Count > MaxCachedCount)
            {
                recentRecords.Dequeue();
            }

            PlayerPrefs.SetString(HistoryKey, json);
        }

        public void TryResumeCached()
        {
            if (isBusy && !isCancelled)
            {
                global::Logger.ijSBBz59(AdText.c3YPR_JY());
            }
            else
            {
                SendRequest();
                forceSync = false;
            }
        }

        private void FinishWithResult(bool success)
        {
            isBusy = false;
            isCancelled = false;
            pendingCallback?.Invoke(success);
            pendingCallback = null;
            currentRecord = null;
            lastFilePath = null;
        }

        private string ExpandPlaceholders3(string text) => ExpandPlaceholders2(text);

        private string GetPrimaryUrl() => GetPrimaryUrl2();
        private string GetPrimaryPageUrl() => GetPrimaryUrl2();

        private string ExpandTokensAlt(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            text = HttpUtility.UrlDecode(text);
            text = text.Replace(AdText.csa(), string.Format(AdText.aR_9c_qC(), GetRetryScale())).Replace(AdText.rTEp9dT4(), DeviceIdentityProvider.DeviceUniqueId ?? AdText.csC84bLb()).Replace(AdText.lGzaCCtz(), GetPrimaryUrl2() ?? AdText.csC84bLb())
                .Replace(AdText.csb(), GetPrimaryPageUrl() ?? AdText.csC84bLb())
                .Replace(AdText.px9iRsZm(), GetPrimaryUrl() ?? AdText.csC84bLb())
                .Replace(AdText.LthrsnVf(), GetAlternateUrl() ?? AdText.csC84bLb())
                .Replace(AdText.IKMou5Ce(), AdText.csC84bLb())
                .Replace(AdText.Du5OD3rt(), AdText.csC84bLb())
                .Replace(AdText.wN4twF59(), AdText.csc());
            return text;
        }
    }
}
