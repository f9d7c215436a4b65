/*
 * Runs a load cycle that fetches a report, caches it and cleans up files on disk. Load passes the
 * caller's callback to s0tjRvCd. HandleFetchResult then parses the response body into a
 * ReportResponse, saves the raw body in PlayerPrefs under LastReportKey and keeps recent responses
 * in a queue capped at MaxQueueSize. If the fetch fails, it falls back to the oldest cached
 * response. The flags hasFailed2, isFinished and hasFailed are shared by several methods and
 * decide whether RequestStart may proceed, whether IsLoadComplete is true and whether the
 * completion callback fires with true or false. Other methods delete files named by assetCatalog,
 * open a catalog URL and trim the backup and cache folders to their newest entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Networking;

namespace AdSdk
{
    public partial class FeedbackManager
    {
        /// <summary>
        /// Raised by each Notify* method after ResetLoad and onShutdown have run.
        /// </summary>
        public event System.Action OnRefreshed;
        /// <summary>
        /// Uses Delegate.Combine, so adding the same handler twice makes it run twice on each
        /// raise.
        /// </summary>
        public void SubscribeRefreshed(System.Action handler) { this.OnRefreshed = (System.Action)System.Delegate.Combine(this.OnRefreshed, handler); }
        public void NoOpStart() { }
        /// <summary>
        /// Removes the handler from jVGKxB9H, the delegate that the DeleteAllPendingFiles methods
        /// invoke first. Removing a handler that was never added leaves the delegate unchanged.
        /// </summary>
        public void UnsubscribeCleanupAlt(System.Action handler) { this.jVGKxB9H = (System.Action)System.Delegate.Remove(this.jVGKxB9H, handler); }

        public event System.Action OnDismissed;
        /// <summary>
        /// Adds the handler to lK1N1OVw, which MarkFinished and FinishCurrentLoad invoke right
        /// after they set isFinished.
        /// </summary>
        public void SubscribeLoadStarted(System.Action handler) { this.lK1N1OVw = (System.Action)System.Delegate.Combine(this.lK1N1OVw, handler); }
        public void NoOpStop() { }
        public void UnsubscribeCleanupCopy(System.Action handler) { this.jVGKxB9H = (System.Action)System.Delegate.Remove(this.jVGKxB9H, handler); }

        /// <summary>
        /// Adds the handler to uytp5xtI, which the OpenCatalogLinks methods invoke before they log
        /// and open the catalog URL.
        /// </summary>
        public void SubscribePreRequest(System.Action handler) { this.uytp5xtI = (System.Action)System.Delegate.Combine(this.uytp5xtI, handler); }
        public void NoOpReset() { }
        public void UnsubscribeCleanup(System.Action handler) { this.jVGKxB9H = (System.Action)System.Delegate.Remove(this.jVGKxB9H, handler); }

        public void SubscribePreRequestExtra(System.Action handler) { this.uytp5xtI = (System.Action)System.Delegate.Combine(this.uytp5xtI, handler); }
        public void NoOpUpdate() { }

        /// <summary>
        /// PlayerPrefs key that holds the raw body of the last accepted response. The Prune methods
        /// read it back into recentReports.
        /// </summary>
        private static readonly string LastReportKey = LocalizedStrings.Messages.amzbsltk();
        /// <summary>
        /// Caps pendingDeletions in FinishCurrentLoad and recentReports after each enqueue. It is
        /// also the number of trailing files the Prune methods keep instead of deleting.
        /// </summary>
        private static readonly int MaxQueueSize = 5;

        /// <summary>
        /// Clears both flags before invoking the callback, so IsLoadComplete reports false while
        /// the callback runs. The callback is set to null afterwards, so it fires at most once per
        /// stored callback. Dropping currentResponse makes the Read* methods return their defaults
        /// until a new response is set.
        /// </summary>
        private void CompleteLoad(bool success)
        {
            this.hasFailed2 = false;
            this.isFinished = false;
            if (this.completionCallback != null) this.completionCallback(success);
            this.completionCallback = null;
            this.currentResponse = null;
            this.currentUrl = null;
        }

        /// <summary>
        /// Same steps as CompleteLoad. MarkFailed calls it with true and the Notify* methods call
        /// it with false, so the callback's argument tells which path ended the load.
        /// </summary>
        private void ResetLoad(bool success)
        {
            this.hasFailed2 = false;
            this.isFinished = false;
            if (this.completionCallback != null) this.completionCallback(success);
            this.completionCallback = null;
            this.currentResponse = null;
            this.currentUrl = null;
        }

        /// <summary>
        /// Refuses to start while hasFailed2 is set and isFinished is not, and only logs in that
        /// case. Otherwise it calls y8lQgLM5 and clears hasFailed, so that a later Notify* call
        /// runs ResetLoad(false) again.
        /// </summary>
        public void RequestStart()
        {
            if (this.hasFailed2 && !this.isFinished)
            {
                Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.dgd());
            }
            else
            {
                this.y8lQgLM5();
                this.hasFailed = false;
            }
        }

        public void RequestStartGuarded()
        {
            if (this.hasFailed2 && !this.isFinished)
            {
                Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.Y2h_GapW());
            }
            else
            {
                this.y8lQgLM5();
                this.hasFailed = false;
            }
        }

        /// <summary>
        /// Load and LoadWithCallback both hand the callback to s0tjRvCd unchanged. The callback
        /// defaults to null.
        /// </summary>
        public void Load(Action<bool> callback = null)
        {
            this.s0tjRvCd(callback);
        }

        public void LoadWithCallback(Action<bool> callback = null)
        {
            this.s0tjRvCd(callback);
        }

        private void ShowMatchingEntry2()
        {
            // List.Find returns the first entry accepted by IsItemOnline, or null. With no match
            // nothing is passed to the view controller.
            CatalogEntry entry = this.assetCatalog.CJl6x_PT.Find(new Predicate<CatalogEntry>(FeedbackManager.CallbackCache.Default.IsItemOnline));
            if (entry != null)
            {
                this.viewController.EvaluateDecoratedScript(entry.LGlRSYp4);
            }
        }

        private void ShowMatchingEntryAlt()
        {
            CatalogEntry entry = this.assetCatalog.CJl6x_PT.Find(new Predicate<CatalogEntry>(FeedbackManager.CallbackCache.Default.IsItemOnline));
            if (entry != null)
            {
                this.viewController.EvaluateDecoratedScript(entry.LGlRSYp4);
            }
        }

        /// <summary>
        /// Asks the catalog for the names selected by a message key and includeAll, maps each name
        /// to a path with E9oOzRKu, deletes it through FileHelper.kAPydnRO and logs the path. With
        /// no catalog nothing happens.
        /// </summary>
        private void DeleteFilteredFiles(bool includeAll)
        {
            if (this.assetCatalog != null)
            {
                List<string> names = this.assetCatalog.ealGrRJH(LocalizedStrings.Messages.eBIZIS9l(), includeAll);
                for (int i = 0; i < names.Count; i++)
                {
                    string path = this.E9oOzRKu(names[i]);
                    FileHelper.kAPydnRO(path);
                    Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.Nm9T71D6() + path);
                }
            }
        }

        /// <summary>
        /// Same loop as DeleteFilteredFiles with another key and includeAll fixed to false.
        /// </summary>
        private void DeleteKeyedFiles()
        {
            if (this.assetCatalog != null)
            {
                List<string> names = this.assetCatalog.ealGrRJH(LocalizedStrings.Messages.K_xB3xHv(), false);
                for (int i = 0; i < names.Count; i++)
                {
                    string path = this.E9oOzRKu(names[i]);
                    FileHelper.kAPydnRO(path);
                    Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.gRLfUxpe() + path);
                }
            }
        }

        /// <summary>
        /// Same loop with its own key. SetReadyCallback calls it with false.
        /// </summary>
        private void DeleteFlaggedFiles(bool includeAll)
        {
            if (this.assetCatalog != null)
            {
                List<string> names = this.assetCatalog.ealGrRJH(LocalizedStrings.Messages.kSOxjjLq(), includeAll);
                for (int i = 0; i < names.Count; i++)
                {
                    string path = this.E9oOzRKu(names[i]);
                    FileHelper.kAPydnRO(path);
                    Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.dgl() + path);
                }
            }
        }

        /// <summary>
        /// Same loop with its own key and includeAll false.
        /// </summary>
        private void DeletePrefixedFiles()
        {
            if (this.assetCatalog != null)
            {
                List<string> names = this.assetCatalog.ealGrRJH(LocalizedStrings.Messages.dfp(), false);
                for (int i = 0; i < names.Count; i++)
                {
                    string path = this.E9oOzRKu(names[i]);
                    FileHelper.kAPydnRO(path);
                    Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.vUcW1tup() + path);
                }
            }
        }

        /// <summary>
        /// Same loop with its own key and includeAll false.
        /// </summary>
        private void DeleteTaggedFiles()
        {
            if (this.assetCatalog != null)
            {
                List<string> names = this.assetCatalog.ealGrRJH(LocalizedStrings.Messages.dgm(), false);
                for (int i = 0; i < names.Count; i++)
                {
                    string path = this.E9oOzRKu(names[i]);
                    FileHelper.kAPydnRO(path);
                    Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.QTKY8aSb() + path);
                }
            }
        }

        /// <summary>
        /// Order of steps: invoke uytp5xtI, log whether the catalog is missing, open
        /// bGnXGGhO(false) through Application.OpenURL, then delete the files listed by
        /// gOushdC4(false). The files listed by gOushdC4(true) are deleted as well, but only when
        /// hasFailed is set.
        /// </summary>
        private void OpenCatalogLinks()
        {
            if (this.uytp5xtI != null)
            {
                this.uytp5xtI();
            }
            // The format argument is true when assetCatalog is null, and that case logs and stops
            // here.
            Hp9ANDYY.UjW18gST(string.Format(LocalizedStrings.Messages.dgp(), this.assetCatalog == null));
            if (this.assetCatalog != null)
            {
                Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.aDhPKylK() + this.assetCatalog.bGnXGGhO(false));
                Application.OpenURL(this.assetCatalog.bGnXGGhO(false));
                foreach (string name in this.assetCatalog.gOushdC4(false))
                {
                    string path = this.E9oOzRKu(name);
                    FileHelper.kAPydnRO(path);
                    Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.O0wDyP9l() + path);
                }
                // hasFailed is set by MarkFailed and cleared by RequestStart, so this second
                // deletion pass follows only a failed load that has not been restarted.
                if (this.hasFailed)
                {
                    foreach (string failedName in this.assetCatalog.gOushdC4(true))
                    {
                        string path = this.E9oOzRKu(failedName);
                        FileHelper.kAPydnRO(path);
                        Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.vHrsUkwp() + path);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as OpenCatalogLinks, with different log message keys.
        /// </summary>
        private void OpenCatalogLinksCopy()
        {
            if (this.uytp5xtI != null)
            {
                this.uytp5xtI();
            }
            Hp9ANDYY.UjW18gST(string.Format(LocalizedStrings.Messages.dfo(), this.assetCatalog == null));
            if (this.assetCatalog != null)
            {
                Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.Cq6F5NiH() + this.assetCatalog.bGnXGGhO(false));
                Application.OpenURL(this.assetCatalog.bGnXGGhO(false));
                foreach (string name in this.assetCatalog.gOushdC4(false))
                {
                    string path = this.E9oOzRKu(name);
                    FileHelper.kAPydnRO(path);
                    Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.bcplgb2w() + path);
                }
                if (this.hasFailed)
                {
                    foreach (string failedName in this.assetCatalog.gOushdC4(true))
                    {
                        string path = this.E9oOzRKu(failedName);
                        FileHelper.kAPydnRO(path);
                        Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.Naqbq_MD() + path);
                    }
                }
            }
        }

        /// <summary>
        /// Same steps and message keys as OpenCatalogLinks.
        /// </summary>
        private void OpenCatalogLinksAlt()
        {
            if (this.uytp5xtI != null)
            {
                this.uytp5xtI();
            }
            Hp9ANDYY.UjW18gST(string.Format(LocalizedStrings.Messages.dgp(), this.assetCatalog == null));
            if (this.assetCatalog != null)
            {
                Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.aDhPKylK() + this.assetCatalog.bGnXGGhO(false));
                Application.OpenURL(this.assetCatalog.bGnXGGhO(false));
                foreach (string name in this.assetCatalog.gOushdC4(false))
                {
                    string path = this.E9oOzRKu(name);
                    FileHelper.kAPydnRO(path);
                    Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.O0wDyP9l() + path);
                }
                if (this.hasFailed)
                {
                    foreach (string failedName in this.assetCatalog.gOushdC4(true))
                    {
                        string path = this.E9oOzRKu(failedName);
                        FileHelper.kAPydnRO(path);
                        Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.vHrsUkwp() + path);
                    }
                }
            }
        }

        /// <summary>
        /// Invokes jVGKxB9H before touching the catalog. rcwSnz3i is then called and its result
        /// discarded. After that, every name in pKmiTecd is deleted, followed by the names ealGrRJH
        /// returns for its key.
        /// </summary>
        private void DeleteAllPendingFilesAlt()
        {
            if (this.jVGKxB9H != null)
            {
                this.jVGKxB9H();
            }
            if (this.assetCatalog != null)
            {
                this.rcwSnz3i();
                foreach (string name in this.assetCatalog.pKmiTecd)
                {
                    string path = this.E9oOzRKu(name);
                    FileHelper.kAPydnRO(path);
                    Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.dfy() + path);
                }
                List<string> names = this.assetCatalog.ealGrRJH(LocalizedStrings.Messages.dfz(), false);
                for (int i = 0; i < names.Count; i++)
                {
                    string path = this.E9oOzRKu(names[i]);
                    FileHelper.kAPydnRO(path);
                    Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.nSQGg1VN() + path);
                }
            }
        }

        /// <summary>
        /// Same steps as DeleteAllPendingFilesAlt, with different message keys.
        /// </summary>
        private void DeleteAllPendingFiles()
        {
            if (this.jVGKxB9H != null)
            {
                this.jVGKxB9H();
            }
            if (this.assetCatalog != null)
            {
                this.rcwSnz3i();
                foreach (string name in this.assetCatalog.pKmiTecd)
                {
                    string path = this.E9oOzRKu(name);
                    FileHelper.kAPydnRO(path);
                    Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.BbieT9DM() + path);
                }
                List<string> names = this.assetCatalog.ealGrRJH(LocalizedStrings.Messages.EsmBZ_iI(), false);
                for (int i = 0; i < names.Count; i++)
                {
                    string path = this.E9oOzRKu(names[i]);
                    FileHelper.kAPydnRO(path);
                    Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.dfn() + path);
                }
            }
        }

        /// <summary>
        /// With hasFailed2 already set, setting isFinished makes IsLoadComplete true and lets
        /// RequestStart proceed again.
        /// </summary>
        private void MarkFinished()
        {
            this.isFinished = true;
            if (this.lK1N1OVw != null)
            {
                this.lK1N1OVw();
            }
        }

        /// <summary>
        /// Marks the load finished and raises lK1N1OVw, as MarkFinished does, then logs the current
        /// file and queues it for later deletion.
        /// </summary>
        private void FinishCurrentLoad()
        {
            this.isFinished = true;
            if (this.lK1N1OVw != null)
            {
                this.lK1N1OVw();
            }
            Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.P8z_Acvo() + this.currentFile.Url + LocalizedStrings.Messages.V09AxP2m() + this.currentFile.Title);
            // currentUrl takes currentFile.Title, not Url, and that value is the path enqueued
            // below and later deleted from disk.
            this.currentUrl = this.currentFile.Title;
            // The queue holds at most MaxQueueSize (5) paths. When it is full, the oldest path is
            // deleted from disk before the current one is enqueued.
            if (this.pendingDeletions.Count < MaxQueueSize)
            {
                this.pendingDeletions.Enqueue(this.currentUrl);
            }
            else
            {
                // Example: with five paths queued, the oldest one is dequeued and deleted if it
                // exists, then the new one is enqueued, so the count stays at five.
                string oldestPath = this.pendingDeletions.Dequeue();
                if (File.Exists(oldestPath))
                {
                    File.Delete(oldestPath);
                }
                this.pendingDeletions.Enqueue(this.currentUrl);
            }
        }

        /// <summary>
        /// JObject.Parse throws on text that is not a JSON object. The result is re-serialized by
        /// JObject.ToString after RemoveFilteredFields has edited the tree.
        /// </summary>
        private string NormalizeJson(string json)
        {
            JObject root = JObject.Parse(json);
            this.RemoveFilteredFields(root);
            return root.ToString();
        }

        private void LogProductStatusAlt()
        {
            // Reads currentFile.Url, so currentFile must be set before this is called.
            Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.tEJQZgNb() + this.currentFile.Url + LocalizedStrings.Messages.yqOFhpyx());
        }

        private void LogProductStatus()
        {
            Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.tEJQZgNb() + this.currentFile.Url + LocalizedStrings.Messages.yqOFhpyx());
        }

        /// <summary>
        /// Same flow as HandleFetchResult, with different message keys.
        /// </summary>
        private void HandleFetchResultAlt(bool success, string body, long code)
        {
            Hp9ANDYY.D4tE5zpK(string.Format(LocalizedStrings.Messages.VbsY7sRO(), success, body, code));
            ReportResponse response = null;
            // A failed fetch and an empty body are handled the same way: use a cached response if
            // one exists, otherwise report code and body to PWpXKczT.
            if (!success || string.IsNullOrEmpty(body))
            {
                if (this.recentReports.Count > 0)
                {
                    // Peek returns the front of the queue, which is the oldest cached response.
                    // Example: after A, B and C are cached, the fallback uses A.
                    response = this.recentReports.Peek();
                    this.bei3Pxlj(response);
                    Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.dga() + Newtonsoft.Json.JsonConvert.SerializeObject(response));
                }
                else if (this.PWpXKczT != null)
                {
                    this.PWpXKczT(code, body);
                }
            }
            else
            {
                try
                {
                    // The analytics event is sent before parsing, so it is recorded even when the
                    // body later fails to deserialize.
                    Dictionary<string, string> parameters = new Dictionary<string, string> { { LocalizedStrings.Messages.SiKVnEVQ(), body }, { LocalizedStrings.Messages.iAHGQK2m(), code.ToString() } };
                    AnalyticsBridge.RL881_bB(LocalizedStrings.Messages.CTMKyvQs(), parameters);
                    response = Newtonsoft.Json.JsonConvert.DeserializeObject<ReportResponse>(body);
                }
                catch (Exception ex)
                {
                    // On a parse error nothing is cached and PlayerPrefs is left unchanged; a
                    // second analytics event records the body.
                    Hp9ANDYY.cc(LocalizedStrings.Messages.lsJC2o3s() + ex.Message);
                    if (this.PWpXKczT != null)
                    {
                        this.PWpXKczT(code, body);
                    }
                    Dictionary<string, string> parameters = new Dictionary<string, string> { { LocalizedStrings.Messages.pr7PBdVg(), body } };
                    AnalyticsBridge.RL881_bB(LocalizedStrings.Messages.b3L2UBww(), parameters);
                    return;
                }
                // These lines need CMn_ZD0g and its first HPSmOUcH to be non-empty. They run
                // outside the try, so an exception here skips the PlayerPrefs write and the
                // caching.
                Hp9ANDYY.bmqRekIp(response.TdMYsB7j);
                Hp9ANDYY.bmqRekIp(response.CMn_ZD0g[0].HPSmOUcH[0].B8IMsEii);
                Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.wa5zKsOM() + response.CMn_ZD0g[0].BDygyLkL);
                PlayerPrefs.SetString(LastReportKey, body);
                this.bei3Pxlj(response);
                this.recentReports.Enqueue(response);
                // Example: a sixth enqueue makes the count 6, and the oldest entry is dropped to
                // return to 5.
                if (this.recentReports.Count > (MaxQueueSize))
                {
                    this.recentReports.Dequeue();
                }
            }
        }

        /// <summary>
        /// Builds the folder from wsTrGlye() plus a key, lists the files that match a pattern and
        /// orders them with SortFilesByDate. Files that end with the excluded suffix are skipped
        /// but still count in Length, so fewer than five files may be queued. Whatever is left is
        /// added to pendingDeletions with no cap check.
        /// </summary>
        private void PruneBackupFolder()
        {
            string folder = this.wsTrGlye() + LocalizedStrings.Messages.dgb();
            if (Directory.Exists(folder))
            {
                FileInfo[] files = new DirectoryInfo(folder).GetFiles(LocalizedStrings.Messages.SJPYw3qO());
                this.SortFilesByDate(ref files);
                for (int i = 0; i < files.Length; i++)
                {
                    if (!files[i].Name.EndsWith(LocalizedStrings.Messages.dgc()))
                    {
                        // Example: with 8 files and none excluded, indices 0–2 are deleted and
                        // indices 3–7 are queued.
                        if (i < files.Length - MaxQueueSize)
                        {
                            File.Delete(files[i].FullName);
                        }
                        else
                        {
                            this.pendingDeletions.Enqueue(files[i].FullName);
                        }
                    }
                }
            }
            // Restores the stored body into recentReports. DeserializeObject is not guarded here,
            // so a stored body that cannot be parsed throws from this method.
            if (PlayerPrefs.HasKey(LastReportKey))
            {
                ReportResponse response = Newtonsoft.Json.JsonConvert.DeserializeObject<ReportResponse>(PlayerPrefs.GetString(LastReportKey));
                this.recentReports.Enqueue(response);
            }
        }

        /// <summary>
        /// Same steps as PruneBackupFolder, with its own folder, pattern and excluded-suffix keys.
        /// </summary>
        private void PruneCacheFolder()
        {
            string folder = this.wsTrGlye() + LocalizedStrings.Messages.dge();
            if (Directory.Exists(folder))
            {
                FileInfo[] files = new DirectoryInfo(folder).GetFiles(LocalizedStrings.Messages.dgf());
                this.SortFilesByDate(ref files);
                for (int i = 0; i < files.Length; i++)
                {
                    if (!files[i].Name.EndsWith(LocalizedStrings.Messages.asbyW5ue()))
                    {
                        if (i < files.Length - MaxQueueSize)
                        {
                            File.Delete(files[i].FullName);
                        }
                        else
                        {
                            this.pendingDeletions.Enqueue(files[i].FullName);
                        }
                    }
                }
            }
            if (PlayerPrefs.HasKey(LastReportKey))
            {
                ReportResponse response = Newtonsoft.Json.JsonConvert.DeserializeObject<ReportResponse>(PlayerPrefs.GetString(LastReportKey));
                this.recentReports.Enqueue(response);
            }
        }

        /// <summary>
        /// Returns a path under Application.persistentDataPath with a fixed suffix appended and no
        /// separator inserted.
        /// </summary>
        private string GetCacheFolder()
        {
            return Application.persistentDataPath + LocalizedStrings.Messages.hKtiHNkX();
        }

        /// <summary>
        /// Fetch callback. On failure it falls back to the oldest cached report. On success it logs
        /// analytics, parses the body, stores the raw body under LastReportKey, hands the parsed
        /// report to bei3Pxlj and keeps it among the last MaxQueueSize reports.
        /// </summary>
        private void HandleFetchResult(bool success, string body, long code)
        {
            Hp9ANDYY.D4tE5zpK(string.Format(LocalizedStrings.Messages.Lsv1YMLe(), success, body, code));
            ReportResponse response = null;
            if (!success || string.IsNullOrEmpty(body))
            {
                if (this.recentReports.Count > 0)
                {
                    response = this.recentReports.Peek();
                    this.bei3Pxlj(response);
                    Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.dgh() + Newtonsoft.Json.JsonConvert.SerializeObject(response));
                }
                else if (this.PWpXKczT != null)
                {
                    this.PWpXKczT(code, body);
                }
            }
            else
            {
                try
                {
                    Dictionary<string, string> parameters = new Dictionary<string, string> { { LocalizedStrings.Messages.ldhGAz2l(), body }, { LocalizedStrings.Messages.MSTD0sL7(), code.ToString() } };
                    AnalyticsBridge.RL881_bB(LocalizedStrings.Messages.mX4paQGl(), parameters);
                    response = Newtonsoft.Json.JsonConvert.DeserializeObject<ReportResponse>(body);
                }
                catch (Exception ex)
                {
                    Hp9ANDYY.cc(LocalizedStrings.Messages.pcumeSQI() + ex.Message);
                    if (this.PWpXKczT != null)
                    {
                        this.PWpXKczT(code, body);
                    }
                    Dictionary<string, string> parameters = new Dictionary<string, string> { { LocalizedStrings.Messages.dgi(), body } };
                    AnalyticsBridge.RL881_bB(LocalizedStrings.Messages.oNegYqpi(), parameters);
                    return;
                }
                Hp9ANDYY.bmqRekIp(response.TdMYsB7j);
                Hp9ANDYY.bmqRekIp(response.CMn_ZD0g[0].HPSmOUcH[0].B8IMsEii);
                Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.LLn2sk3O() + response.CMn_ZD0g[0].BDygyLkL);
                PlayerPrefs.SetString(LastReportKey, body);
                this.bei3Pxlj(response);
                this.recentReports.Enqueue(response);
                if (this.recentReports.Count > (MaxQueueSize))
                {
                    this.recentReports.Dequeue();
                }
            }
        }

        /// <summary>
        /// The three checks run in order, so neither array is indexed when it is empty. When there
        /// is no response or no first item, the WeAIugnm message string is returned.
        /// </summary>
        private string ReadFallbackUrl()
        {
            if (this.currentResponse != null && this.currentResponse.CMn_ZD0g.Length > 0 && this.currentResponse.CMn_ZD0g[0].HPSmOUcH.Length > 0)
            {
                string id = this.currentResponse.CMn_ZD0g[0].HPSmOUcH[0].__3qB0KC;
                Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.KaMip3QQ() + id);
                return id;
            }
            return LocalizedStrings.Messages.WeAIugnm();
        }

        /// <summary>
        /// Same guard as ReadFallbackUrl, but it returns the cHHHa_3R field of the first item.
        /// </summary>
        private string ReadPrimaryUrl()
        {
            if (this.currentResponse != null && this.currentResponse.CMn_ZD0g.Length > 0 && this.currentResponse.CMn_ZD0g[0].HPSmOUcH.Length > 0)
            {
                string id = this.currentResponse.CMn_ZD0g[0].HPSmOUcH[0].cHHHa_3R;
                Hp9ANDYY.UjW18gST(LocalizedStrings.Messages.Ol8hOB2R() + id);
                return id;
            }
            return LocalizedStrings.Messages.WeAIugnm();
        }

        /// <summary>
        /// Float division by 5474, widened to double. Example: a field value of 10948 gives 2.0.
        /// Without a first item it returns -4738.
        /// </summary>
        public double ReadTertiaryScore()
        {
            if (this.currentResponse != null && this.currentResponse.CMn_ZD0g.Length > 0 && this.currentResponse.CMn_ZD0g[0].HPSmOUcH.Length > 0)
            {
                float score = this.currentResponse.CMn_ZD0g[0].HPSmOUcH[0].b0LDekW9 / 5474f;
                Hp9ANDYY.UjW18gST(string.Format(LocalizedStrings.Messages.OinVaZuv(), score));
                return score;
            }
            return -4738;
        }

        /// <summary>
        /// Divides the same field by 6041. Example: 12082 gives 2.0. Without a first item it
        /// returns -1403.
        /// </summary>
        public double ReadSecondaryScore()
        {
            if (this.currentResponse != null && this.currentResponse.CMn_ZD0g.Length > 0 && this.currentResponse.CMn_ZD0g[0].HPSmOUcH.Length > 0)
            {
                float score = this.currentResponse.CMn_ZD0g[0].HPSmOUcH[0].b0LDekW9 / 6041f;
                Hp9ANDYY.UjW18gST(string.Format(LocalizedStrings.Messages.wUblMCap(), score));
                return score;
            }
            return -1403;
        }

        /// <summary>
        /// Divides by a negative constant, so a positive field gives a negative score. Example:
        /// 14850 gives -2.0. Without a first item it returns -3489.
        /// </summary>
        public double ReadPrimaryScore()
        {
            if (this.currentResponse != null && this.currentResponse.CMn_ZD0g.Length > 0 && this.currentResponse.CMn_ZD0g[0].HPSmOUcH.Length > 0)
            {
                float score = this.currentResponse.CMn_ZD0g[0].HPSmOUcH[0].b0LDekW9 / -7425f;
                Hp9ANDYY.UjW18gST(string.Format(LocalizedStrings.Messages.OinVaZuv(), score));
                return score;
            }
            return -3489;
        }

        /// <summary>
        /// Logs through Hp9ANDYY.cc with currentFile.Url, so currentFile must be set.
        /// </summary>
        private void LogLoadError(string error)
        {
            Hp9ANDYY.cc(LocalizedStrings.Messages.NAavfCbu() + this.currentFile.Url + LocalizedStrings.Messages.JGf6Jamv() + error);
        }

        private void LogLoadWarning(string warning)
        {
            Hp9ANDYY.cc(LocalizedStrings.Messages.cErt1kKZ() + this.currentFile.Url + LocalizedStrings.Messages.eAgKVaKS() + warning);
        }

        /// <summary>
        /// Sets hasFailed before ResetLoad(true), so the callback receives true. A later Notify*
        /// call then skips its ResetLoad(false), and the callback does not fire a second time with
        /// false.
        /// </summary>
        private void MarkFailed()
        {
            this.hasFailed = true;
            this.ResetLoad(true);
        }

        /// <summary>
        /// If hasFailed is clear, ResetLoad(false) fires the callback first. Then onShutdown and
        /// OnRefreshed run, and finally bbq() is passed to CoroutineManager.XxZo2aAW.b_lqgr3X.
        /// </summary>
        private void NotifyCompleteQueued()
        {
            if (!this.hasFailed)
            {
                this.ResetLoad(false);
            }
            if (this.onShutdown != null)
            {
                this.onShutdown();
            }
            if (this.OnRefreshed != null)
            {
                this.OnRefreshed();
            }
            CoroutineManager.XxZo2aAW.b_lqgr3X(this.bbq());
        }

        /// <summary>
        /// Same steps as MarkFailed.
        /// </summary>
        private void MarkFailedAlt()
        {
            this.hasFailed = true;
            this.ResetLoad(true);
        }

        /// <summary>
        /// Same steps as NotifyCompleteQueued.
        /// </summary>
        private void NotifyCompleteNow()
        {
            if (!this.hasFailed)
            {
                this.ResetLoad(false);
            }
            if (this.onShutdown != null)
            {
                this.onShutdown();
            }
            if (this.OnRefreshed != null)
            {
                this.OnRefreshed();
            }
            CoroutineManager.XxZo2aAW.b_lqgr3X(this.bbq());
        }

        /// <summary>
        /// Same steps as NotifyCompleteQueued.
        /// </summary>
        private void NotifyComplete()
        {
            if (!this.hasFailed)
            {
                this.ResetLoad(false);
            }
            if (this.onShutdown != null)
            {
                this.onShutdown();
            }
            if (this.OnRefreshed != null)
            {
                this.OnRefreshed();
            }
            CoroutineManager.XxZo2aAW.b_lqgr3X(this.bbq());
        }

        /// <summary>
        /// Same steps as NotifyCompleteQueued.
        /// </summary>
        private void NotifyCompleteDuplicate()
        {
            if (!this.hasFailed)
            {
                this.ResetLoad(false);
            }
            if (this.onShutdown != null)
            {
                this.onShutdown();
            }
            if (this.OnRefreshed != null)
            {
                this.OnRefreshed();
            }
            CoroutineManager.XxZo2aAW.b_lqgr3X(this.bbq());
        }

        /// <summary>
        /// Stores the callback in onShutdown, which every Notify* method invokes again later. When
        /// D2vP9tpX is false, the callback also runs immediately, followed by p0hMPS5W. Otherwise
        /// the view controller is enabled and reset, and the flagged files are deleted.
        /// </summary>
        public void SetReadyCallback(Action callback)
        {
            this.onShutdown = callback;
            if (!this.D2vP9tpX)
            {
                if (this.onShutdown != null)
                {
                    this.onShutdown();
                }
                this.p0hMPS5W();
            }
            else
            {
                this.viewController.Enabled = true;
                this.viewController.ResetPlayback();
                this.DeleteFlaggedFiles(false);
            }
        }

        /// <summary>
        /// Same steps as SetReadyCallback.
        /// </summary>
        public void RegisterReadyCallback(Action callback)
        {
            this.onShutdown = callback;
            if (!this.D2vP9tpX)
            {
                if (this.onShutdown != null)
                {
                    this.onShutdown();
                }
                this.p0hMPS5W();
            }
            else
            {
                this.viewController.Enabled = true;
                this.viewController.ResetPlayback();
                this.DeleteFlaggedFiles(false);
            }
        }

        /// <summary>
        /// Removes the handler from uytp5xtI, the delegate that SubscribePreRequest and
        /// SubscribePreRequestExtra add to.
        /// </summary>
        public void UnsubscribePreRequest(Action handler)
        {
            this.uytp5xtI = (System.Action)Delegate.Remove(this.uytp5xtI, handler);
        }

        /// <summary>
        /// Passes the listener unchanged to bbr.
        /// </summary>
        public void ForwardListener(Action listener)
        {
            this.bbr(listener);
        }

        /// <summary>
        /// Caches a response supplied from outside. A parse error logs and returns with no state
        /// changed. Unlike HandleFetchResult, it sends no analytics and writes PlayerPrefs only
        /// after the queue is updated. It needs the same non-empty first group and first item.
        /// </summary>
        public void RestoreResponse(string json)
        {
            ReportResponse response;
            try
            {
                response = Newtonsoft.Json.JsonConvert.DeserializeObject<ReportResponse>(json);
            }
            catch (Exception)
            {
                Debug.LogError(LocalizedStrings.Messages.hpibrWrt());
                return;
            }
            Hp9ANDYY.bmqRekIp(response.TdMYsB7j);
            Hp9ANDYY.bmqRekIp(response.CMn_ZD0g[0].HPSmOUcH[0].B8IMsEii);
            this.bei3Pxlj(response);
            this.recentReports.Enqueue(response);
            if (this.recentReports.Count > (MaxQueueSize))
            {
                this.recentReports.Dequeue();
            }
            PlayerPrefs.SetString(LastReportKey, json);
        }

        /// <summary>
        /// Null or empty text is returned as is. The text is URL-decoded before substitution, so
        /// encoded placeholders are replaced too while substituted values stay as they are. Each
        /// Replace runs on the output of the previous one, and any null value is replaced by the
        /// WeAIugnm string.
        /// </summary>
        private string DecodeAndSubstitute(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            text = HttpUtility.UrlDecode(text);
            text = text.Replace(LocalizedStrings.Messages.duhA0FSz(), string.Format(LocalizedStrings.Messages.u2pf25SN(), this.rcwSnz3i())).Replace(LocalizedStrings.Messages.moGX9SsP(), DeviceInfo.DeviceId ?? LocalizedStrings.Messages.WeAIugnm()).Replace(LocalizedStrings.Messages.TZvje9Ws(), this.te0AQuEq() ?? LocalizedStrings.Messages.WeAIugnm()).Replace(LocalizedStrings.Messages.LnYtfhYi(), this.GetResponseDetail() ?? LocalizedStrings.Messages.WeAIugnm()).Replace(LocalizedStrings.Messages.xzu72D6q(), this.EvqoMcng() ?? LocalizedStrings.Messages.WeAIugnm()).Replace(LocalizedStrings.Messages.dgj(), this.Fb5kslUV() ?? LocalizedStrings.Messages.WeAIugnm()).Replace(LocalizedStrings.Messages.bnTLO060(), LocalizedStrings.Messages.WeAIugnm()).Replace(LocalizedStrings.Messages.gaZUZbi_(), LocalizedStrings.Messages.WeAIugnm()).Replace(LocalizedStrings.Messages.RHZjIqTI(), LocalizedStrings.Messages.KuLsHYv5());
            return text;
        }

        /// <summary>
        /// Adds the handler to vwQurIR8 with Delegate.Combine.
        /// </summary>
        public void SubscribeMessage(Action<string> handler)
        {
            this.vwQurIR8 = (System.Action<string>)System.Delegate.Combine(this.vwQurIR8, handler);
        }

        /// <summary>
        /// True only after MarkFinished or FinishCurrentLoad has run while hasFailed2 is set.
        /// ResetLoad and CompleteLoad clear both flags, so it turns false as soon as the callback
        /// fires.
        /// </summary>
        public bool IsLoadComplete()
        {
            return this.hasFailed2 && this.isFinished;
        }

        public bool IsLoadCompleteCopy()
        {
            return this.hasFailed2 && this.isFinished;
        }
    }
}
