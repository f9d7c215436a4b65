/*
 * Queues and runs HTTP requests through UnityWebRequest coroutines on one hidden, scene-persistent
 * component, capping how many run at once. StartRequest (or SendTextRequest1 for a UTF-8 text
 * body) builds a RequestData package, then either starts ExecuteRequest straight away or queues
 * the package when the cap is reached. ExecuteRequest makes up to maxRetries + 1 attempts and
 * records each live attempt in _pendingRequests, so that CancelRequest1 can abort it. When the
 * coroutine finishes it invokes the callbacks on the main thread and calls ReleaseConcurrent,
 * which frees the slot or hands it to the next queued package.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.Networking;

namespace Telemetry {
    /// <summary>
    /// DefaultExecutionOrder(-1000) makes Unity run this component's callbacks before those of
    /// scripts with the default order.
    /// </summary>
    [UnityEngine.DefaultExecutionOrder(-1000)]
    [OPS.Obfuscator.Attribute.NotObfuscatedCause("Class: Obfuscation of MonoBehaviours in Third Party Assemblies got deactivated by settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCause("Namespace: Obfuscation of MonoBehaviours in Third Party Assemblies got deactivated by settings.")]
    public sealed class HttpRequestTool : MonoBehaviour {
        /// <summary>
        /// 请求方式
        /// </summary>
        public enum HttpMethod {
            Get = 0,
            Post = 1,
            Put = 2,
            Delete = 3,
            Patch = 4,
        }

        /// <summary>
        /// 请求数据包
        /// </summary>
        private struct RequestData {
            public string requestId;
            public string url;
            public HttpMethod method;
            public byte[] body;
            public Action<bool, byte[]> bytesCallback;
            public Action<bool, string> textCallback;
            public float timeoutSeconds;
            public int maxRetries;
            public Dictionary<string, string> headers;
            public CancellationToken cancellationToken;
        }

        /// <summary>
        /// Guards only the lazy creation in Instance; the queue, the counter and the pending map
        /// are locked on the collections themselves.
        /// </summary>
        private static readonly object _lock = new();
        private static volatile HttpRequestTool _instance;
        /// <summary>
        /// Set by OnApplicationQuit or OnDestroy; once true, Instance returns null for the rest of
        /// the session.
        /// </summary>
        private static bool _applicationIsQuitting = false;
        
        // 请求队列
        private readonly Queue<RequestData> _requestQueue = new(16);
        // 正在执行的请求（线程安全）
        private readonly Dictionary<string, UnityWebRequest> _pendingRequests = new();
        
        // 并发配置
        [Header("请求配置")]
        [Tooltip("最大并发请求数")]
        public int MaxConcurrentRequests = 6;
        [Tooltip("默认请求超时时间(秒)")]
        public float DefaultTimeout = 8f;
        [Tooltip("自动重试次数")]
        public int MaxRetryCount = 2;
        
        /// <summary>
        /// Counts running ExecuteRequest coroutines and is changed only under the _requestQueue
        /// lock, so with a cap of 6 a seventh call is queued instead of started.
        /// </summary>
        private int _currentConcurrentCount = 0;
        
        // 对外实例（单例）
        public static HttpRequestTool Instance {
            // Uses double-checked locking: the volatile read skips the lock once the component
            // exists, and the second check inside the lock stops two callers from each creating a
            // GameObject.
            get {
                if (_applicationIsQuitting)
                    return null;

                if (_instance == null) {
                    lock (_lock) {
                        if (_instance == null) {
                            var go = new GameObject(AdText.ToolObjectName());
                            go.hideFlags = HideFlags.HideAndDontSave;
                            _instance = go.AddComponent<HttpRequestTool>();
                            DontDestroyOnLoad(go);
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 【核心方法】发起文本请求
        /// </summary>
        public string SendTextRequest1(string url, HttpMethod method = HttpMethod.Get, string jsonBody = null, Action<bool, string> onComplete = null, float? timeout = null, Dictionary<string, string> requestHeaders = null) {
            // A null jsonBody stays null, so the request goes out with no upload data instead of
            // an empty body.
            byte[] bodyBytes = jsonBody == null ? null : System.Text.Encoding.UTF8.GetBytes(jsonBody);
            return StartRequest(url, method, bodyBytes, null, onComplete, timeout, requestHeaders);
        }

        /// <summary>
        /// 【核心方法】发起二进制请求/上传
        /// </summary>
        public string StartRequest(string url, HttpMethod method = HttpMethod.Get, byte[] bodyBytes = null, Action<bool, byte[]> onRawComplete = null, Action<bool, string> onStringComplete = null, float? timeout = null, Dictionary<string, string> requestHeaders = null) {
            // The returned id is the key that CancelRequest1 uses, but it is only found while an
            // attempt is in flight, not while the package waits in the queue.
            var requestId = Guid.NewGuid().ToString(AdText.GuidFormat());
            var package = new RequestData {
                requestId = requestId,
                url = url.Replace(AdText.UrlSearchText(), AdText.UrlReplaceText()),
                method = method,
                body = bodyBytes,
                bytesCallback = onRawComplete,
                textCallback = onStringComplete,
                timeoutSeconds = timeout ?? DefaultTimeout,
                maxRetries = MaxRetryCount,
                headers = requestHeaders,
                cancellationToken = CancellationToken.None
            };

            // MaxConcurrentRequests is read only here, so lowering it later does not stop requests
            // that are already running.
            lock (_requestQueue) {
                if (_currentConcurrentCount < MaxConcurrentRequests) {
                    _currentConcurrentCount++;
                    StartCoroutine(ExecuteRequest(package));
                } else {
                    _requestQueue.Enqueue(package);
                }
            }
            return requestId;
        }

        /// <summary>
        /// 取消单个正在执行的请求
        /// </summary>
        public void CancelRequest1(string requestId) {
            // Removing the entry here is what ExecuteRequest checks to tell a cancellation apart
            // from a timeout; the cancelled request releases its slot and gets no callback.
            lock (_pendingRequests) {
                if (_pendingRequests.TryGetValue(requestId, out var instance)) {
                    instance.Abort();
                    _pendingRequests.Remove(requestId);
                }
            }
        }

        /// <summary>
        /// 清空等待中的请求队列
        /// </summary>
        public void ClearQueue1() {
            // Dropped packages never start, so their callbacks are never called.
            lock (_requestQueue) {
                _requestQueue.Clear();
            }
        }

        /// <summary>
        /// 应用退出时标记退出状态
        /// </summary>
        [OPS.Obfuscator.Attribute.NotObfuscatedCause("Because of compatibility component: Unity - Compatibility : Is MonoBehaviour Method.")]
        private void OnApplicationQuit() {
            _applicationIsQuitting = true;
        }
        private UnityWebRequest CreateWebRequest(RequestData package) {
            // Any method value other than Post, Put, Patch or Delete falls through to a GET.
            var request = package.method switch {
                HttpMethod.Post => new UnityWebRequest(package.url, AdText.PostVerb()) {
                    uploadHandler = new UploadHandlerRaw(package.body)
                },
                HttpMethod.Put => new UnityWebRequest(package.url, AdText.PutVerb()) {
                    uploadHandler = new UploadHandlerRaw(package.body)
                },
                HttpMethod.Patch => new UnityWebRequest(package.url, AdText.PatchVerb()) {
                    uploadHandler = new UploadHandlerRaw(package.body)
                },
                HttpMethod.Delete => UnityWebRequest.Delete(package.url),
                _ => UnityWebRequest.Get(package.url)
            };
            
            // Replaces any download handler the factory methods set, so that every method, DELETE
            // included, exposes its response body.
            request.downloadHandler = new DownloadHandlerBuffer();
            // The cast truncates, so 8.7 becomes 8 seconds; the coroutine also checks
            // package.timeoutSeconds as a float against real time.
            request.timeout = (int)package.timeoutSeconds;
            request.disposeDownloadHandlerOnDispose = true;
            request.disposeUploadHandlerOnDispose = true;

            if (package.headers != null) {
                foreach (var header in package.headers) {
                    request.SetRequestHeader(header.Key, header.Value);
                }
            }

            return request;
        }

        /// <summary>
        /// 销毁时标记退出状态
        /// </summary>
        [OPS.Obfuscator.Attribute.NotObfuscatedCause("Because of compatibility component: Unity - Compatibility : Is MonoBehaviour Method.")]
        private void OnDestroy() {
            _applicationIsQuitting = true;
        }

        /// <summary>
        /// 核心协程：执行请求（并发控制+重试逻辑）
        /// </summary>
        private System.Collections.IEnumerator ExecuteRequest(RequestData package) {
            var retryCount = 0;
            var success = false;
            byte[] result = null;

            // With maxRetries = 2 this allows at most three attempts.
            while (retryCount <= package.maxRetries && !package.cancellationToken.IsCancellationRequested) {
                // Each attempt builds a fresh request, which is disposed together with its
                // handlers when the loop body exits through continue, break or the next pass.
                using var request = CreateWebRequest(package);
                var requestId = package.requestId;
                
                lock (_pendingRequests)
                    _pendingRequests[requestId] = request;
                
                // 执行请求（带超时监控）
                var startTime = Time.realtimeSinceStartup;
                var timeoutTriggered = false;
                var asyncOp = request.SendWebRequest();
                
                // 等待请求完成/超时
                while (!asyncOp.isDone) {
                    // Real time is used, so a scaled or paused Time.timeScale does not stretch the
                    // timeout.
                    if (Time.realtimeSinceStartup - startTime > package.timeoutSeconds) {
                        timeoutTriggered = true;
                        request.Abort();
                        break;
                    }

                    yield return null;
                }
                
                // CancelRequest1 removes the entry itself, so a missing entry means this attempt was cancelled.
                bool cancelledByCaller;
                lock (_pendingRequests)
                    cancelledByCaller = !_pendingRequests.Remove(requestId);
                
                // 请求被取消
                if (cancelledByCaller || package.cancellationToken.IsCancellationRequested) {
                    // The slot is freed without invoking any callback.
                    ReleaseConcurrent();
                    yield break;
                }
                
                // 判断请求结果
                if (timeoutTriggered) {
                    // 超时重试
                    retryCount++;
                    // Timed-out requests are retried with a growing delay of 0.5 s and then 1.0 s;
                    // after the last timeout, success stays false and result stays null.
                    if (retryCount > package.maxRetries) {
                        break;
                    }
                    yield return new WaitForSeconds(0.5f * retryCount);
                    continue;
                }

                DebugLogger.LogText(string.Format(AdText.ResultLogFormat(), request.result.ToString(), request.responseCode));
                
                // Only a successful result sets success; every other exit reports false.
                if (request.result == UnityWebRequest.Result.Success) {
                    result = request.downloadHandler?.data;
                    success = true;
                    break;
                }
                
                // HTTP错误码判断
                if (request.responseCode >= 400) {
                    // 4xx/5xx错误，不重试
                    result = request.downloadHandler?.data;
                    // A 4xx or 5xx status ends the request at once and passes the error body to
                    // the callbacks with success false; any other failure falls through and is
                    // retried at once with no delay.
                    break;
                }
                
                // 其他错误（网络错误）重试
                retryCount++;
            }

            // 触发回调（保证在Unity主线程执行，线程安全！）
            try {
                // Because it runs inside a coroutine, this callback code runs on the main thread;
                // a null result reaches the text callback as an empty string.
                DebugLogger.LogText(string.Format(AdText.CompleteLogFormat(), success, result));
                package.bytesCallback?.Invoke(success, result);
                package.textCallback?.Invoke(success, result == null ? string.Empty : System.Text.Encoding.UTF8.GetString(result));
            } catch (Exception ex) {
                DebugLogger.WarnEntry(string.Format(AdText.CallbackErrorFormat(), ex));
            }
            
            // Runs even if a callback throws, because the try/catch logs the exception, so a
            // faulty callback cannot leak a concurrency slot.
            ReleaseConcurrent();
        }

        /// <summary>
        /// 释放并发额度+检查队列
        /// </summary>
        private void ReleaseConcurrent() {
            // Decrementing and then incrementing again within one lock hands the freed slot
            // straight to the oldest queued package, so another caller cannot take it in between.
            lock (_requestQueue) {
                _currentConcurrentCount--;
                if (_requestQueue.Count > 0) {
                    _currentConcurrentCount++;
                    StartCoroutine(ExecuteRequest(_requestQueue.Dequeue()));
                }
            }
        }
    }
}
