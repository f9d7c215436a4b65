/*
 * Fetches a resource over HTTP into the file at Label2, and also sends blocking GET and POST
 * requests whose body and status code are passed to Settings. Initialize picks the download path.
 * Start sends an asynchronous request whose callback, ResponseCallback, recreates the file and
 * copies the whole body. Resume runs ThreadDownload on a new thread, which keeps the bytes already
 * on disk and asks for the rest with a Range header. Both paths share the request, response,
 * stream and file fields, update StartTime, EndTime and Progress as 2048-byte chunks arrive,
 * invoke Handler on success or Completed with a message on failure, and end in Reset.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;
using OPS.Obfuscator.Attribute;
using DownloadMode = Telemetry.LoadMode;
using StartedHandler = Telemetry.Target;
using CompletedHandler = Telemetry.Callback;
using FailedHandler = Telemetry.ProgressChanged;
using ProgressHandler = Telemetry.CompletionHandler;
using UploadCallback = Telemetry.Options;

namespace Telemetry
{
    /// <summary>
    /// The fields below hold the state of one transfer at a time and are cleared by Reset.
    /// </summary>
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class HttpDownloader : Transition
    {
        /// <summary>
        /// web请求对象
        /// </summary>
        HttpWebRequest request = null;
        /// <summary>
        /// web响应对象
        /// </summary>
        HttpWebResponse response = null;
        /// <summary>
        /// 线程对象
        /// </summary>
        Thread t = null;
        /// <summary>
        /// 文件流对象
        /// </summary>
        FileStream mFileStream = null;
        /// <summary>
        /// 维护流对象
        /// </summary>
        Stream responseStream = null;

        /// <summary>
        /// 获取文件长度异步回调
        /// </summary>
        /// <param name="asyncResult"></param>
        private void ResponseCallback(IAsyncResult asyncResult)
        {
            // Any exception from EndGetResponse, reading or file I/O is caught and reaches
            // Completed as its message.
            try
            {
                // 将IAsyncResult对象转换成HttpWebResponse对象
                response = request.EndGetResponse(asyncResult) as HttpWebResponse;
                // 服务器返回状态（返回OK表示成功）
                EndTime = response.ContentLength;
                if ((int)response.StatusCode == 200)
                {
                    // The file is deleted and created fresh, so StartTime below is 0 and this path
                    // never continues a partial file; ThreadDownload is the path that does.
                    if (File.Exists(Label2)) File.Delete(Label2);
                    mFileStream = new FileStream(Label2, FileMode.Create, FileAccess.Write);
                    StartTime = mFileStream.Length;
                    Progress = (float)StartTime / EndTime;

                    responseStream = response.GetResponseStream();
                    // Read returns 0 at the end of the stream, which ends the loop. Example: a
                    // 5000-byte body is read as 2048, 2048 and 904 bytes, giving Progress 0.4096,
                    // 0.8192 and 1.
                    byte[] bArr = new byte[2048];
                    int size = responseStream.Read(bArr, 0, bArr.Length);
                    while (size > 0)
                    {
                        // When IsActive is true, the copy stops and neither Handler nor Completed
                        // runs. Finally then calls Reset again, which finds every field already
                        // null.
                        if (IsActive)
                        {
                            Reset();
                            return;
                        }
                        mFileStream.Write(bArr, 0, size);
                        StartTime += size;
                        Progress = (float)StartTime / EndTime;
                        size = responseStream.Read(bArr, 0, bArr.Length);
                    }
                    // Handler runs after the last chunk is written; the file is flushed and closed
                    // afterwards by Reset in finally.
                    if (Handler != null)
                        Handler();
                }
                else
                {
                    // Error statuses make EndGetResponse throw, so only a status that raises no
                    // exception and is not 200 ends up here.
                    if (Completed != null)
                        Completed(response.StatusDescription);
                }
            }
            catch (Exception ex)
            {
                if (Completed != null)
                    Completed(ex.Message);
            }
            finally
            {
                // Runs on every exit, including the early return above.
                Reset();
            }
        }

        /// <summary>
        /// 开始下载
        /// </summary>
        private void StartDownload()
        {
            // Only the sending of the request happens here. The body is read later in
            // ResponseCallback, so Source is invoked before any status is known.
            try
            {
                // 创建http请求对象
                request = WebRequest.Create(Name) as HttpWebRequest;
                // MaxIterations supplies the timeout value in milliseconds.
                request.Timeout = MaxIterations;
                request.Method = DefaultLabel;
                // 执行异步获取响应请求，在回调函数中获取文件大小并创建文件流，然后通过流下载文件。
                AsyncCallback responseCallback = new AsyncCallback(ResponseCallback);
                // BeginGetResponse returns without waiting for the server; ResponseCallback
                // receives the response later.
                request.BeginGetResponse(responseCallback, null);

                if (Source != null)
                    Source();
            }
            catch (Exception ex)
            {
                // Reached when creating or sending the request throws, for instance on a malformed
                // Name.
                if (Completed != null)
                    Completed(ex.Message);

                // Request is null here if WebRequest.Create itself threw.
                if (request != null)
                    request.Abort();
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public override void Reset()
        {
            // Releases the response stream, response, request and file in that order. Each field
            // is set to null, so a second call does nothing and the next transfer starts from
            // cleared fields.
            if (responseStream != null)
            {
                responseStream.Close();
                responseStream = null;
            }

            if (response != null)
            {
                response.Close();
                response = null;
            }

            if (request != null)
            {
                request.Abort();
                request = null;
            }

            if (mFileStream != null)
            {
                // Flush before Close writes any buffered bytes to disk.
                mFileStream.Flush();
                mFileStream.Close();
                mFileStream = null;
            }
            if (t != null)
            {
                // Only the reference is dropped; Reset neither stops the thread nor waits for it.
                t = null;
            }
        }

        /// <summary>
        /// Get请求
        /// </summary>
        /// <param name="urlPath"></param>
        /// <param name="callBack"></param>
        public override void Title(string urlPath, UploadCallback callBack = null)
        {
            base.Title(urlPath, callBack);
            // Blocks the calling thread until the request completes or fails.
            var ret = HttpGetSync(urlPath);
            // Success is true only for a non-empty body. A failure, including an error status,
            // arrives as an empty body with status 0.
            Settings?.Invoke(!string.IsNullOrEmpty(ret.Item1), ret.Item1, ret.Item2);
        }

        private (string, int) HttpGetSync(string link)
        {
            // These defaults are returned unchanged when any step throws.
            string result = string.Empty;
            string ex = string.Empty;
            int statusCode = 0;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(link);
                request.Timeout = 20000;
                request.Method = Localization.EventKeys.TjyYpDaW();
                request.KeepAlive = true;
                request.Headers.Add(Localization.EventKeys.RBdDGbgW(), Localization.EventKeys.NikHkPPt());

                // GetResponse throws WebException for error statuses such as 404, so statusCode is
                // set only when a response arrives without an exception.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                string ret = new StreamReader(response.GetResponseStream()).ReadToEnd();
                statusCode = (Int32)response.StatusCode;
                Debug.Log(Localization.EventKeys.oSA5qKzn() + ret);

                result = ret;
            }
            catch (Exception ex1)
            {
                ex = ex1.Message;
            }
            // The message is logged only when an exception was caught.
            if (ex != string.Empty) Debug.LogError(ex);

            return (result, statusCode);
        }

        /// <summary>
        /// 开始线程通讯
        /// </summary>
        private void StartThread()
        {
            t = new Thread(ThreadDownload);

            // A foreground thread keeps the process alive until the resume download returns.
            t.IsBackground = false;
            t.Start();                      //启动线程
        }

        /// <summary>
        /// Post请求
        /// </summary>
        /// <param name="urlPath"></param>
        /// <param name="eventValue"></param>
        /// <param name="callBack"></param>
        public override void Describe(string urlPath, string eventValue, UploadCallback callBack = null)
        {
            base.Describe(urlPath, eventValue, callBack);
            // Blocks like Title; the Settings arguments follow the same rules as for GET.
            var ret = HttpPostSync(urlPath, eventValue);
            Settings?.Invoke(!string.IsNullOrEmpty(ret.Item1), ret.Item1, ret.Item2);
        }

        /// <summary>
        /// 初始化下载地址和保存路径并开始下载
        /// </summary>
        /// <param name="urlPath">下载地址</param>
        /// <param name="packageName">保存路径</param>
        /// <param name="apiType">下载方式</param>
        /// <param name="apiActionSuccess">开始回调</param>
        /// <param name="apiActionFail">完成回调</param>
        /// <param name="customrWebRequest">失败回调</param>
        /// <param name="registerrWebRequest">进度回调</param>
        public override void Initialize(string urlPath, string packageName, DownloadMode apiType = DownloadMode.Start, StartedHandler apiActionSuccess = null, CompletedHandler apiActionFail = null, FailedHandler customrWebRequest = null, ProgressHandler registerrWebRequest = null)
        {
            base.Initialize(urlPath, packageName, apiType, apiActionSuccess, apiActionFail, customrWebRequest, registerrWebRequest);
            // For any mode other than Start or Resume, nothing is started beyond base.Initialize.
            // Start returns at once after sending, and Resume does all its work on the new thread.
            if (apiType == DownloadMode.Start)
            {
                StartDownload();
            }
            else if (apiType == DownloadMode.Resume)
            {
                StartThread();
            }
        }

        //同步HTTP Post请求
        private (string, int) HttpPostSync(string urlPath, string queryString)
        {
            string result = string.Empty;
            string ex = string.Empty;
            int statusCode = 0;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urlPath);
                request.Timeout = 20000;
                request.Method = Localization.EventKeys.chb();
                request.KeepAlive = true;
                request.ContentType = Localization.EventKeys.gFlXDWl9();

                // The body is the UTF-8 bytes of queryString. A null queryString throws here and
                // is reported as an empty result with status 0.
                var data = System.Text.Encoding.UTF8.GetBytes(queryString);
                string ret;
                // The using block closes the request stream before the response is requested.
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }

                // As in the GET case, error statuses throw instead of setting statusCode.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                ret = new StreamReader(response.GetResponseStream()).ReadToEnd();
                statusCode = (Int32)response.StatusCode;
                Debug.Log(Localization.EventKeys.b5OO4cGd() + ret);

                result = ret;
            }
            catch (Exception ex1)
            {
                ex = ex1.Message;
            }
            if (ex != string.Empty) Debug.LogError(ex);

            return (result, statusCode);
        }

        /// <summary>
        /// 开始下载
        /// </summary>
        private void ThreadDownload()
        {
            try
            {
                // OpenOrCreate keeps any bytes already in the file, so StartTime starts at the
                // existing length, which is the offset to resume from.
                mFileStream = new FileStream(Label2, FileMode.OpenOrCreate, FileAccess.Write);
                // 读取文件流的总长度
                StartTime = mFileStream.Length;
                // 创建http请求对象
                request = WebRequest.Create(Name) as HttpWebRequest;
                // This first request only learns the full size; its body is not read, and the
                // fields are replaced by the ranged request below.
                request.Method = Localization.EventKeys.cuq();
                request.Timeout = MaxIterations;
                // 执行同步请求获取资源大小
                response = request.GetResponse() as HttpWebResponse;
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // Example: a 10000-byte resource with 4000 bytes on disk gives Progress 0.4
                    // and goes on to the ranged request.
                    EndTime = response.ContentLength;
                    Progress = (float)StartTime / EndTime;

                    if (Source != null)
                        Source();

                    // Progress of 1 or more means the file is at least as long as the resource.
                    // For an empty resource and an empty file, 0f/0 is NaN, the comparison is
                    // false, and the skip branch also runs.
                    if (Progress < 1f)//大小一致且大于0则跳过开启下载。
                    {
                        // Moves the write position past the existing data so new bytes are
                        // appended.
                        mFileStream.Seek(StartTime, SeekOrigin.Begin);
                        request = WebRequest.Create(Name) as HttpWebRequest;
                        request.Method = DefaultLabel;
                        request.Timeout = MaxIterations;
                        // Asks for the bytes from StartTime to the end; the offset must fit in an
                        // int.
                        request.AddRange((int)StartTime);
                        response = request.GetResponse() as HttpWebResponse;
                        // 206 means the server honoured the range, and the bytes are appended at
                        // the seek position.
                        if (response.StatusCode == System.Net.HttpStatusCode.OK || response.StatusCode == HttpStatusCode.PartialContent)
                        {
                            if (response.StatusCode == System.Net.HttpStatusCode.OK)
                            {
                                // A 200 reply carries the whole body, so the file starts over.
                                mFileStream.Close();
                                mFileStream = new FileStream(Label2, FileMode.Create, FileAccess.Write);
                                StartTime = 0;
                            }
                            responseStream = response.GetResponseStream();

                            // StartTime counts on from the resume offset. With 4000 of 10000 bytes
                            // on disk, the first 2048-byte chunk gives Progress 0.6048.
                            byte[] bArr = new byte[2048];
                            int size = responseStream.Read(bArr, 0, bArr.Length);

                            while (size > 0)
                            {
                                //满足停止下载条件就中断下载操作
                                if (IsActive)
                                {
                                    // The bytes written so far stay in the file after Reset
                                    // flushes it, so a later Resume continues from them.
                                    Reset();
                                    return;
                                }
                                mFileStream.Write(bArr, 0, size);
                                StartTime += size;
                                Progress = (float)StartTime / EndTime;
                                size = responseStream.Read(bArr, 0, bArr.Length);
                            }
                            if (Handler != null)
                                Handler();
                        }
                        else
                        {
                            // Any other status that raises no exception ends the ranged download
                            // here.
                            if (Completed != null)
                                Completed(response.StatusDescription);
                        }
                    }
                    else
                    {
                        // Set to exactly 1, since a longer existing file would give a ratio above
                        // 1.
                        Progress = 1;
                        if (Handler != null)
                            Handler();
                    }
                }
                else
                {
                    if (Completed != null)
                        Completed(response.StatusDescription);
                }
                // Finally still runs after this return, so Reset closes everything after each
                // outcome.
                return;
            }
            catch (Exception ex2)
            {
                // WebException for error statuses and file I/O errors reach Completed as their
                // message.
                if (Completed != null)
                    Completed(ex2.Message);
            }
            finally
            { Reset(); }
        }
    }
}
