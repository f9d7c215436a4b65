/*
 * Downloads a file from Url over HTTP into the local path held in Title, either fresh or by
 * resuming from what is already on disk, and also sends one-off GET and POST requests whose
 * replies are reported back. ConfigureStream picks the download path. A fresh download starts in
 * BeginDownload and finishes on OnDownloadResponse's callback thread, while a resume runs
 * ResumeDownload on a dedicated thread. Both loops write 2048-byte chunks, update positionTicks
 * and Progress, stop early when IsMuted is set, report completion through options and failures
 * through headers, and end by releasing the shared request, response, streams and thread through
 * Pause.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;

namespace AdSdk
{
    public class HttpFileDownloader : MediaPlayerBase
    {
        /// <summary>
        /// Current request. ResumeDownload replaces it with the probe request and then the range
        /// request, and Pause aborts and clears it.
        /// </summary>
        private HttpWebRequest request;

        private HttpWebResponse response;

        private Thread workerThread;

        /// <summary>
        /// Target file opened for writing. Pause flushes and closes it, so bytes written before a
        /// pause stay on disk for a later resume.
        /// </summary>
        private FileStream fileStream;

        private Stream responseStream;

        /// <summary>
        /// Runs on the callback thread of the request started by BeginDownload. Any exception goes
        /// to headers with its message, including a read that fails because Pause closed the
        /// stream. The finally always releases everything through Pause.
        /// </summary>
        private void OnDownloadResponse(IAsyncResult asyncResult)
        {
            try
            {
                response = request.EndGetResponse(asyncResult) as HttpWebResponse;
                // Set before the status check. For example, a 1000-byte body with 300 bytes
                // written gives Progress 0.3.
                durationTicks = response.ContentLength;
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // Any earlier partial file is removed first, so the length read back is 0 and
                    // Progress starts at 0.
                    if (File.Exists(Title))
                    {
                        File.Delete(Title);
                    }
                    fileStream = new FileStream(Title, FileMode.OpenOrCreate, FileAccess.Write);
                    positionTicks = fileStream.Length;
                    Progress = ((float)positionTicks / (float)durationTicks);
                    responseStream = response.GetResponseStream();
                    byte[] buffer = new byte[2048];
                    int read = -1;
                    while ((read = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        // Checked after each read and before writing, so the chunk just read is
                        // dropped once IsMuted is set. The return still passes through finally,
                        // which calls Pause again and finds every field already cleared.
                        if (IsMuted)
                        {
                            Pause();
                            return;
                        }
                        fileStream.Write(buffer, 0, read);
                        positionTicks += read;
                        Progress = ((float)positionTicks / (float)durationTicks);
                    }
                    // Reached only when Read returns 0 at the end of the body, not when the loop
                    // is left through IsMuted.
                    if (options != null)
                    {
                        options();
                    }
                }
                else if (headers != null)
                {
                    // A non-200 reply goes to headers with its status description, and nothing is
                    // written to disk.
                    headers(response.StatusDescription);
                }
            }
            catch (Exception ex)
            {
                if (headers != null)
                {
                    headers(ex.Message);
                }
            }
            finally
            {
                Pause();
            }
        }

        /// <summary>
        /// Off starts a fresh asynchronous download and On starts a resume on a new thread. Any
        /// other mode runs only the base setup.
        /// </summary>
        public override void ConfigureStream(string url, string path, SwitchState mode = SwitchState.Off, RefreshCallback onRefresh = null, ActionCallback onAction = null, ProgressCallback onProgress = null, ErrorCallback onError = null)
        {
            base.ConfigureStream(url, path, mode, onRefresh, onAction, onProgress, onError);
            if (mode == SwitchState.Off)
            {
                BeginDownload();
            }
            else if (mode == SwitchState.On)
            {
                StartResumeThread();
            }
        }

        /// <summary>
        /// Resumes onto the bytes already in Title. A first request learns the full length, and a
        /// second asks only for the missing range. It runs on workerThread, so its blocking
        /// GetResponse calls do not hold up the caller.
        /// </summary>
        private void ResumeDownload()
        {
            try
            {
                // Append creates the file if it is missing, so a first resume starts at position
                // 0.
                fileStream = new FileStream(Title, FileMode.Append, FileAccess.Write);
                positionTicks = fileStream.Length;
                request = WebRequest.Create(Url) as HttpWebRequest;
                request.Method = LocalizedStrings.Messages.ProbeMethod();
                request.Timeout = bufferMs;
                response = request.GetResponse() as HttpWebResponse;
                // This first response only supplies ContentLength; its body is never read.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    durationTicks = response.ContentLength;
                    Progress = ((float)positionTicks / (float)durationTicks);
                    if (source != null)
                    {
                        source();
                    }
                    // For example, 600 bytes on disk of 1000 gives 0.6, so a range from byte 600
                    // is requested. With 1000 of 1000 on disk, the code skips straight to
                    // reporting completion.
                    if (Progress < 1f)
                    {
                        fileStream.Seek(positionTicks, SeekOrigin.Begin);
                        request = WebRequest.Create(Url) as HttpWebRequest;
                        request.Method = userAgent;
                        request.Timeout = bufferMs;
                        // Asks for the bytes from positionTicks to the end. A server that honors
                        // the range replies 206, and the chunks are appended after the existing
                        // data.
                        request.AddRange((int)positionTicks);
                        response = request.GetResponse() as HttpWebResponse;
                        if (response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.PartialContent)
                        {
                            if (response.StatusCode == HttpStatusCode.OK)
                            {
                                // A 200 reply carries the whole body, so the file starts over.
                                fileStream.Close();
                                fileStream = new FileStream(Title, FileMode.Create, FileAccess.Write);
                                positionTicks = 0;
                            }
                            responseStream = response.GetResponseStream();
                            byte[] buffer = new byte[2048];
                            int read = -1;
                            while ((read = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                if (IsMuted)
                                {
                                    Pause();
                                    return;
                                }
                                fileStream.Write(buffer, 0, read);
                                positionTicks += read;
                                // durationTicks is the full length from the probe, so Progress
                                // keeps counting on top of the bytes already present.
                                Progress = ((float)positionTicks / (float)durationTicks);
                            }
                            if (options != null)
                            {
                                options();
                            }
                        }
                        else if (headers != null)
                        {
                            headers(response.StatusDescription);
                        }
                    }
                    else
                    {
                        // The file on disk already holds at least the full length, so Progress is
                        // set to exactly 1 and options still runs.
                        Progress = 1f;
                        if (options != null)
                        {
                            options();
                        }
                    }
                }
                else if (headers != null)
                {
                    headers(response.StatusDescription);
                }
            }
            catch (Exception ex)
            {
                if (headers != null)
                {
                    headers(ex.Message);
                }
            }
            finally
            {
                Pause();
            }
        }

        /// <summary>
        /// Blocks the calling thread until SendGet returns, which can take up to its 20-second
        /// timeout. credentials gets true only for a non-empty body, along with the body and the
        /// status code.
        /// </summary>
        public override void Open(string url, ResponseCallback callback = null)
        {
            base.Open(url, callback);
            (string, int) result = SendGet(url);
            credentials?.Invoke(!string.IsNullOrEmpty(result.Item1), result.Item1, result.Item2);
        }

        /// <summary>
        /// Returns the response body and the numeric status. On any exception both keep their
        /// defaults, an empty string and 0, and the message is only logged. A non-success status
        /// makes GetResponse throw WebException, so that case is also reported as 0.
        /// </summary>
        private (string, int) SendGet(string url)
        {
            string body = string.Empty;
            string error = string.Empty;
            int status = 0;
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Timeout = 20000;
                httpWebRequest.Method = LocalizedStrings.Messages.FetchMethod();
                httpWebRequest.KeepAlive = true;
                httpWebRequest.Headers.Add(LocalizedStrings.Messages.FetchHeaderName(), LocalizedStrings.Messages.FetchHeaderValue());
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                using (StreamReader reader = new StreamReader(httpWebResponse.GetResponseStream()))
                {
                    string value = reader.ReadToEnd();
                    status = (int)httpWebResponse.StatusCode;
                    Debug.Log(LocalizedStrings.Messages.FetchLogPrefix() + value);
                    body = value;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            if (error != string.Empty)
            {
                Debug.LogError(error);
            }
            return (body, status);
        }

        /// <summary>
        /// Starts a fresh download without blocking, and OnDownloadResponse handles the response.
        /// source runs as soon as the request is sent, before any reply arrives.
        /// </summary>
        private void BeginDownload()
        {
            try
            {
                request = WebRequest.Create(Url) as HttpWebRequest;
                request.Timeout = bufferMs;
                request.Method = userAgent;
                AsyncCallback asyncCallback = OnDownloadResponse;
                request.BeginGetResponse(asyncCallback, null);
                if (source != null)
                {
                    source();
                }
            }
            catch (Exception ex)
            {
                if (headers != null)
                {
                    headers(ex.Message);
                }
                // Only exceptions from setting up or sending the request land here. Failures after
                // the reply arrives are handled in OnDownloadResponse.
                if (request != null)
                {
                    request.Abort();
                }
            }
        }

        public override void OpenLabeled(string url, string body, ResponseCallback callback = null)
        {
            base.OpenLabeled(url, body, callback);
            (string, int) result = SendPost(url, body);
            credentials?.Invoke(!string.IsNullOrEmpty(result.Item1), result.Item1, result.Item2);
        }

        private void StartResumeThread()
        {
            // This is a foreground thread, so the process keeps running until the resume finishes
            // or fails.
            workerThread = new Thread(ResumeDownload)
            {
                IsBackground = false
            };
            workerThread.Start();
        }

        /// <summary>
        /// Releases resources in order: response stream, response, request, and then the file after
        /// a flush. Each field is set to null, so a repeated call does nothing more, as happens at
        /// the end of a muted download.
        /// </summary>
        public override void Pause()
        {
            // Closing the stream during a running read makes that read throw on the downloading
            // thread. That thread then reports through headers and calls Pause again.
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
            if (fileStream != null)
            {
                fileStream.Flush();
                fileStream.Close();
                fileStream = null;
            }
            if (workerThread != null)
            {
                // The worker is not aborted (.NET threads cannot be); with its handles released
                // above, its read fails and it ends on its own.
                workerThread = null;
            }
        }

        /// <summary>
        /// Follows the same contract as SendGet but first writes body as UTF-8. An exception while
        /// sending also yields an empty body and status 0.
        /// </summary>
        private (string, int) SendPost(string url, string body)
        {
            string responseBody = string.Empty;
            string error = string.Empty;
            int status = 0;
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Timeout = 20000;
                httpWebRequest.Method = LocalizedStrings.Messages.PostMethod();
                httpWebRequest.KeepAlive = true;
                httpWebRequest.ContentType = LocalizedStrings.Messages.PostContentType();
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                // The request body must be fully written and its stream closed before GetResponse
                // sends the request.
                using (Stream stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                using (StreamReader reader = new StreamReader(httpWebResponse.GetResponseStream()))
                {
                    string value = reader.ReadToEnd();
                    status = (int)httpWebResponse.StatusCode;
                    Debug.Log(LocalizedStrings.Messages.PostLogPrefix() + value);
                    responseBody = value;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            if (error != string.Empty)
            {
                Debug.LogError(error);
            }
            return (responseBody, status);
        }
    }
}
