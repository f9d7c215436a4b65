using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace AdSdk
{
	public class WebViewTool : MonoBehaviour
	{
		public event Action<string> PathReceived;
		public event Action<string> ErrorReceived;
		public event Action<string> MessageReceived;
		public event Action<string> PageLoaded;
		public event Action Loaded;
		private static WebViewTool instance;
		protected WebViewObject webView;
		protected string currentUrl;
		protected string loadedPath;
		public string viewName = LocalizedStrings.Messages.DeawauwF();
		public event Action Finished;
		private bool fillRequested;

		/// <summary>
		/// If a second component appears, it destroys its whole GameObject, so nothing else should
		/// be attached to that object.
		/// </summary>
		private void Awake()
		{
			if (instance != null && instance != this)
			{
				Destroy(base.gameObject);
				return;
			}
			instance = this;
			DontDestroyOnLoad(base.gameObject);
		}

		/// <summary>
		/// The instance is created lazily: first an existing one is found in the scene, otherwise a
		/// hidden object that persists across scene loads is made. The three static methods below
		/// repeat this behaviour exactly.
		/// </summary>
		public static WebViewTool Instance
		{
			get
			{
				if (instance == null)
				{
					instance = FindObjectOfType<WebViewTool>();
					if (instance == null)
					{
						GameObject gameObject = new GameObject(LocalizedStrings.Messages.A6Q5pbrw());
						instance = gameObject.AddComponent<WebViewTool>();
						DontDestroyOnLoad(gameObject);
						gameObject.hideFlags = HideFlags.HideInHierarchy;
					}
				}
				return instance;
			}
		}

		public static WebViewTool GetOrCreateInstance()
		{
			if (instance == null)
			{
				instance = FindObjectOfType<WebViewTool>();
				if (instance == null)
				{
					GameObject gameObject = new GameObject(LocalizedStrings.Messages.A6Q5pbrw());
					instance = gameObject.AddComponent<WebViewTool>();
					DontDestroyOnLoad(gameObject);
					gameObject.hideFlags = HideFlags.HideInHierarchy;
				}
			}
			return instance;
		}

		public static WebViewTool AcquireInstance()
		{
			if (instance == null)
			{
				instance = FindObjectOfType<WebViewTool>();
				if (instance == null)
				{
					GameObject gameObject = new GameObject(LocalizedStrings.Messages.A6Q5pbrw());
					instance = gameObject.AddComponent<WebViewTool>();
					DontDestroyOnLoad(gameObject);
					gameObject.hideFlags = HideFlags.HideInHierarchy;
				}
			}
			return instance;
		}

		public static WebViewTool ResolveInstance()
		{
			if (instance == null)
			{
				instance = FindObjectOfType<WebViewTool>();
				if (instance == null)
				{
					GameObject gameObject = new GameObject(LocalizedStrings.Messages.A6Q5pbrw());
					instance = gameObject.AddComponent<WebViewTool>();
					DontDestroyOnLoad(gameObject);
					gameObject.hideFlags = HideFlags.HideInHierarchy;
				}
			}
			return instance;
		}

		private IEnumerator ScreenFillRoutine()
		{
			// A top margin equal to Screen.height leaves the view no height, so the page loads
			// without taking up any of the screen.
			fillRequested = true;
			string html = LocalizedStrings.Messages.cyj();
			yield return ShowPageRoutine(LocalizedStrings.Messages.jK2cave0(), 0, Screen.height, 0, 0, html);
		}

		public void LoadPageAt(string url, int left = 0, int top = 0, int right = 0, int bottom = 0, string html = "")
		{
			base.StartCoroutine(ShowPageRoutine(url, left, top, right, bottom, html));
		}

		public void LoadPageDelayed(string url, int left = 0, int top = 0, int right = 0, int bottom = 0, string html = "")
		{
			base.StartCoroutine(ShowPageRoutine(url, left, top, right, bottom, html));
		}

		public void LoadPageImmediate(string url, int left = 0, int top = 0, int right = 0, int bottom = 0, string html = "")
		{
			base.StartCoroutine(ShowPageRoutine(url, left, top, right, bottom, html));
		}

		public void LoadPageDirect(string url, int left = 0, int top = 0, int right = 0, int bottom = 0, string html = "")
		{
			base.StartCoroutine(ShowPageRoutine(url, left, top, right, bottom, html));
		}

		public void LoadPageQueued(string url, int left = 0, int top = 0, int right = 0, int bottom = 0, string html = "")
		{
			base.StartCoroutine(ShowPageRoutine(url, left, top, right, bottom, html));
		}

		public void LoadPageSafe(string url, int left = 0, int top = 0, int right = 0, int bottom = 0, string html = "")
		{
			base.StartCoroutine(ShowPageRoutine(url, left, top, right, bottom, html));
		}

		public void LoadPageNamed(string url, int left = 0, int top = 0, int right = 0, int bottom = 0, string html = "")
		{
			base.StartCoroutine(ShowPageRoutine(url, left, top, right, bottom, html));
		}

		/// <summary>
		/// This is the only entry point that loads with the view hidden.
		/// </summary>
		public void LoadWebPage(string url, int left = 0, int top = 0, int right = 0, int bottom = 0, string html = "")
		{
			base.StartCoroutine(HiddenPageRoutine(url, left, top, right, bottom, html));
		}

		public void LoadPageRetry(string url, int left = 0, int top = 0, int right = 0, int bottom = 0, string html = "")
		{
			base.StartCoroutine(ShowPageRoutine(url, left, top, right, bottom, html));
		}

		public void LoadPageLater(string url, int left = 0, int top = 0, int right = 0, int bottom = 0, string html = "")
		{
			base.StartCoroutine(ShowPageRoutine(url, left, top, right, bottom, html));
		}

		/// <summary>
		/// Each call first destroys any existing view, so only one view exists at a time and a
		/// later call replaces an earlier one that is still waiting to initialize.
		/// </summary>
		private IEnumerator ShowPageRoutine(string url, int left, int top, int right, int bottom, string html)
		{
			DestroyWebView();
			webView = new GameObject(viewName).AddComponent<WebViewObject>();
			// Only the handlers passed here receive view callbacks from this class:
			// RouteRawMessage for page messages, RunPageLoadSetup for load completion,
			// NotifyMessage for relayed data, and the error and log handlers.
			webView.Init(RouteRawMessage, OnErrorRaised, OnErrorDetail, RunPageLoadSetup, NotifyMessage, OnTagLog, OnInfoNote, false, true, LocalizedStrings.Messages.WeAIugnm(), 0, 0, true, 0, true, true, false);
			// SetMargins, SetVisibility and LoadURL are issued only after the native view reports
			// ready, so the coroutine waits one frame per check.
			while (!webView.IsInitialized())
			{
				yield return null;
			}
			// The final false passes the margins as absolute pixels from each screen edge. For
			// example, on a 1080x1920 screen, margins 0,100,0,200 leave a 1080x1620 view.
			webView.SetMargins(left, top, right, bottom, false);
			webView.SetVisibility(true);
			// loadedPath keeps the requested string, whether it is a remote address or a file
			// name, so that the cache branch below can build its path from it.
			loadedPath = url;
			// The prefix test ignores case. Anything that fails it is treated as a file name under
			// the cache folder, not as an address.
			if (url.StartsWith(LocalizedStrings.Messages.lrf7ndYH(), StringComparison.OrdinalIgnoreCase))
			{
				webView.LoadURL(url.Replace(LocalizedStrings.Messages.MZK4MmF9(), LocalizedStrings.Messages.wQ2pTADD()));
			}
			else
			{
				// Path.Combine returns the second argument unchanged when it is already rooted, so
				// an absolute url writes outside the cache folder. A null url has already thrown
				// at StartsWith.
				string text = Path.Combine(Application.temporaryCachePath, loadedPath);
				// The file is overwritten on every call. An empty html writes an empty file, and
				// an invalid path throws here, which ends the coroutine with the view visible but
				// empty.
				File.WriteAllText(text, html);
				// If the suffix test fails, the file is still written but nothing is loaded into
				// the view.
				if (text.EndsWith(LocalizedStrings.Messages.g3THkO_P()))
				{
					webView.LoadURL(LocalizedStrings.Messages.bNzcBtf4() + text.Replace(LocalizedStrings.Messages.MZK4MmF9(), LocalizedStrings.Messages.wQ2pTADD()));
				}
			}
		}

		/// <summary>
		/// This is the same sequence as ShowPageRoutine except that the view stays hidden. A caller
		/// must use RevealWebView or ShowWebView to display it.
		/// </summary>
		private IEnumerator HiddenPageRoutine(string url, int left, int top, int right, int bottom, string html)
		{
			DestroyWebView();
			webView = new GameObject(viewName).AddComponent<WebViewObject>();
			webView.Init(RouteRawMessage, OnErrorRaised, OnErrorDetail, RunPageLoadSetup, NotifyMessage, OnTagLog, OnInfoNote, false, true, LocalizedStrings.Messages.WeAIugnm(), 0, 0, true, 0, true, true, false);
			while (!webView.IsInitialized())
			{
				yield return null;
			}
			webView.SetMargins(left, top, right, bottom, false);
			webView.SetVisibility(false);
			loadedPath = url;
			if (url.StartsWith(LocalizedStrings.Messages.lrf7ndYH(), StringComparison.OrdinalIgnoreCase))
			{
				webView.LoadURL(url.Replace(LocalizedStrings.Messages.MZK4MmF9(), LocalizedStrings.Messages.wQ2pTADD()));
			}
			else
			{
				string text = Path.Combine(Application.temporaryCachePath, loadedPath);
				File.WriteAllText(text, html);
				if (text.EndsWith(LocalizedStrings.Messages.g3THkO_P()))
				{
					webView.LoadURL(LocalizedStrings.Messages.bNzcBtf4() + text.Replace(LocalizedStrings.Messages.MZK4MmF9(), LocalizedStrings.Messages.wQ2pTADD()));
				}
			}
		}

		private void RunLoadedScript()
		{
			string script = LocalizedStrings.Messages.C35J5ghj();
			webView?.EvaluateJS(script);
		}

		private void ResetScripts()
		{
			string script = LocalizedStrings.Messages.ENnQUgMV();
			webView?.EvaluateJS(script);
		}

		private void InjectScript(string code)
		{
			// Each snippet is wrapped between a fixed opening and a fixed closing string before it
			// is evaluated.
			string script = LocalizedStrings.Messages.WbI0C4Nl() + code + LocalizedStrings.Messages.czb();
			webView?.EvaluateJS(script);
		}

		/// <summary>
		/// The reset script runs before any injection, and the scripts are then injected in list
		/// order. An empty list only resets, a null list throws at the foreach, and with no view
		/// every call does nothing.
		/// </summary>
		public void ExecuteScripts(List<string> scripts)
		{
			ResetScripts();
			foreach (string script in scripts)
			{
				InjectScript(script);
			}
		}

		public void ExecuteAllScripts(List<string> scripts)
		{
			ResetScripts();
			foreach (string script in scripts)
			{
				InjectScript(script);
			}
		}

		public void ExecuteScriptBatch(List<string> scripts)
		{
			ResetScripts();
			foreach (string script in scripts)
			{
				InjectScript(script);
			}
		}

		public void RunScripts(List<string> scripts)
		{
			ResetScripts();
			foreach (string script in scripts)
			{
				InjectScript(script);
			}
		}

		public void ExecuteScriptSet(List<string> scripts)
		{
			ResetScripts();
			foreach (string script in scripts)
			{
				InjectScript(script);
			}
		}

		/// <summary>
		/// This removes every Finished subscriber at once, including those added by other callers.
		/// </summary>
		public void ClearFinished()
		{
			this.Finished = null;
		}

		public void ResetFinished()
		{
			this.Finished = null;
		}

		public void ClearFinishedHandlers()
		{
			this.Finished = null;
		}

		protected virtual void OnLoadStarted()
		{
			Debug.Log(LocalizedStrings.Messages.La3sqMki());
		}

		protected virtual void OnLoadCompleted()
		{
			Debug.Log(LocalizedStrings.Messages.La3sqMki());
		}

		protected virtual void OnSecondaryLog()
		{
			Debug.Log(LocalizedStrings.Messages.La3sqMki());
		}

		protected virtual void OnAnyLog()
		{
			Debug.Log(LocalizedStrings.Messages.La3sqMki());
		}

		protected virtual void OnReadyNotice()
		{
			Debug.Log(LocalizedStrings.Messages.La3sqMki());
		}

		protected virtual void OnPageRequested()
		{
			Debug.Log(LocalizedStrings.Messages.v86IqDB_());
		}

		protected virtual void OnRequestLog()
		{
			Debug.Log(LocalizedStrings.Messages.v86IqDB_());
		}

		protected virtual void OnReadyLog()
		{
			Debug.Log(LocalizedStrings.Messages.v86IqDB_());
		}

		protected virtual void OnOpenLog()
		{
			Debug.Log(LocalizedStrings.Messages.v86IqDB_());
		}

		protected virtual void OnIdleLog()
		{
			Debug.Log(LocalizedStrings.Messages.LkqmBQQQ());
		}

		protected virtual void OnStatusLog()
		{
			Debug.Log(LocalizedStrings.Messages.xaX5KFO6());
		}

		protected virtual void OnConsoleLog(string message)
		{
			Debug.Log(LocalizedStrings.Messages.C5lFSLM1() + message);
		}

		protected virtual void OnHookLog(string message)
		{
			Debug.Log(LocalizedStrings.Messages.eDNSd67B() + message);
		}

		protected virtual void OnDebugLog(string message)
		{
			Debug.Log(LocalizedStrings.Messages.eDNSd67B() + message);
		}

		protected virtual void OnTraceLog(string message)
		{
			Debug.Log(LocalizedStrings.Messages.eDNSd67B() + message);
		}

		protected virtual void OnAlertLog(string message)
		{
			Debug.Log(LocalizedStrings.Messages.eDNSd67B() + message);
		}

		protected virtual void OnNoticeLog(string message)
		{
			Debug.Log(LocalizedStrings.Messages.cyz() + message);
		}

		protected virtual void OnInfoNote(string message)
		{
			Debug.Log(LocalizedStrings.Messages.cyz() + message);
		}

		protected virtual void OnDetailNote(string message)
		{
			Debug.Log(LocalizedStrings.Messages.cyz() + message);
		}

		protected virtual void OnTagLog(string message)
		{
			Debug.Log(LocalizedStrings.Messages.UpcGX8iy() + message);
		}

		protected virtual void OnMessageLog(string message)
		{
			Debug.Log(LocalizedStrings.Messages._m0gFehr() + message);
		}

		protected virtual void OnDetailLog(string message)
		{
			Debug.Log(LocalizedStrings.Messages.cyw() + message);
		}

		protected virtual void OnVerboseLog(string message)
		{
			Debug.Log(LocalizedStrings.Messages.cyw() + message);
		}

		protected virtual void OnTraceNote(string message)
		{
			Debug.Log(LocalizedStrings.Messages.D1ofFSpA() + message);
		}

		protected virtual void SettlePageLoad(string page)
		{
			Debug.Log(LocalizedStrings.Messages.O0Qi0RtC() + page);
			string text = LocalizedStrings.Messages.cze();
			text = LocalizedStrings.Messages.jpmKpxaJ();
			webView?.EvaluateJS(text + LocalizedStrings.Messages.D7DgMDiQ());
			webView?.EvaluateJS(LocalizedStrings.Messages.GgjuYFlA());
			RunLoadedScript();
			PageLoaded?.Invoke(page);
			this.Loaded?.Invoke();
		}

		protected virtual void WrapUpPageLoad(string page)
		{
			Debug.Log(LocalizedStrings.Messages.O0Qi0RtC() + page);
			string text = LocalizedStrings.Messages.cze();
			text = LocalizedStrings.Messages.jpmKpxaJ();
			webView?.EvaluateJS(text + LocalizedStrings.Messages.D7DgMDiQ());
			webView?.EvaluateJS(LocalizedStrings.Messages.GgjuYFlA());
			RunLoadedScript();
			PageLoaded?.Invoke(page);
			this.Loaded?.Invoke();
		}

		protected virtual void CommitPageLoad(string page)
		{
			Debug.Log(LocalizedStrings.Messages.O0Qi0RtC() + page);
			string text = LocalizedStrings.Messages.cze();
			text = LocalizedStrings.Messages.jpmKpxaJ();
			webView?.EvaluateJS(text + LocalizedStrings.Messages.D7DgMDiQ());
			webView?.EvaluateJS(LocalizedStrings.Messages.GgjuYFlA());
			RunLoadedScript();
			PageLoaded?.Invoke(page);
			this.Loaded?.Invoke();
		}

		protected virtual void ConcludePageLoad(string page)
		{
			Debug.Log(LocalizedStrings.Messages.O0Qi0RtC() + page);
			string text = LocalizedStrings.Messages.cze();
			text = LocalizedStrings.Messages.jpmKpxaJ();
			webView?.EvaluateJS(text + LocalizedStrings.Messages.D7DgMDiQ());
			webView?.EvaluateJS(LocalizedStrings.Messages.GgjuYFlA());
			RunLoadedScript();
			PageLoaded?.Invoke(page);
			this.Loaded?.Invoke();
		}

		protected virtual void ApplyPageLoad(string page)
		{
			Debug.Log(LocalizedStrings.Messages.O0Qi0RtC() + page);
			string text = LocalizedStrings.Messages.cze();
			text = LocalizedStrings.Messages.jpmKpxaJ();
			webView?.EvaluateJS(text + LocalizedStrings.Messages.D7DgMDiQ());
			webView?.EvaluateJS(LocalizedStrings.Messages.GgjuYFlA());
			RunLoadedScript();
			PageLoaded?.Invoke(page);
			this.Loaded?.Invoke();
		}

		protected virtual void ProcessLoadedPage(string page)
		{
			Debug.Log(LocalizedStrings.Messages.cyu() + page);
			string text = LocalizedStrings.Messages.nDrlhD7P();
			text = LocalizedStrings.Messages.SnwXiHjB();
			webView?.EvaluateJS(text + LocalizedStrings.Messages.cyv());
			webView?.EvaluateJS(LocalizedStrings.Messages.V2IjYLfM());
			RunLoadedScript();
			PageLoaded?.Invoke(page);
			this.Loaded?.Invoke();
		}

		protected virtual void CompletePageLoad(string page)
		{
			Debug.Log(LocalizedStrings.Messages.cyu() + page);
			string text = LocalizedStrings.Messages.nDrlhD7P();
			text = LocalizedStrings.Messages.SnwXiHjB();
			webView?.EvaluateJS(text + LocalizedStrings.Messages.cyv());
			webView?.EvaluateJS(LocalizedStrings.Messages.V2IjYLfM());
			RunLoadedScript();
			PageLoaded?.Invoke(page);
			this.Loaded?.Invoke();
		}

		protected virtual void FinalizePageLoad(string page)
		{
			Debug.Log(LocalizedStrings.Messages.cyu() + page);
			string text = LocalizedStrings.Messages.nDrlhD7P();
			text = LocalizedStrings.Messages.SnwXiHjB();
			webView?.EvaluateJS(text + LocalizedStrings.Messages.cyv());
			webView?.EvaluateJS(LocalizedStrings.Messages.V2IjYLfM());
			RunLoadedScript();
			PageLoaded?.Invoke(page);
			this.Loaded?.Invoke();
		}

		protected virtual void EndPageLoad(string page)
		{
			Debug.Log(LocalizedStrings.Messages.cyu() + page);
			string text = LocalizedStrings.Messages.nDrlhD7P();
			text = LocalizedStrings.Messages.SnwXiHjB();
			webView?.EvaluateJS(text + LocalizedStrings.Messages.cyv());
			webView?.EvaluateJS(LocalizedStrings.Messages.V2IjYLfM());
			RunLoadedScript();
			PageLoaded?.Invoke(page);
			this.Loaded?.Invoke();
		}

		/// <summary>
		/// The scripts run before PageLoaded and Loaded fire, so subscribers see the page after the
		/// injection. PageLoaded is always raised before Loaded.
		/// </summary>
		protected virtual void RunPageLoadSetup(string page)
		{
			Debug.Log(LocalizedStrings.Messages.cza() + page);
			string text = LocalizedStrings.Messages.WeAIugnm();
			text = LocalizedStrings.Messages.h0MtYAt0();
			webView?.EvaluateJS(text + LocalizedStrings.Messages.AXgN2oWx());
			webView?.EvaluateJS(LocalizedStrings.Messages.mr3bZx25());
			RunLoadedScript();
			PageLoaded?.Invoke(page);
			this.Loaded?.Invoke();
		}

		protected virtual void FinishPageSetup(string page)
		{
			Debug.Log(LocalizedStrings.Messages.cza() + page);
			string text = LocalizedStrings.Messages.WeAIugnm();
			text = LocalizedStrings.Messages.h0MtYAt0();
			webView?.EvaluateJS(text + LocalizedStrings.Messages.AXgN2oWx());
			webView?.EvaluateJS(LocalizedStrings.Messages.mr3bZx25());
			RunLoadedScript();
			PageLoaded?.Invoke(page);
			this.Loaded?.Invoke();
		}

		protected virtual void ProcessPageLoad(string page)
		{
			Debug.Log(LocalizedStrings.Messages.uDPB3CZJ() + page);
			string text = LocalizedStrings.Messages.qBVKsMSm();
			text = LocalizedStrings.Messages.jq0cq9qm();
			webView?.EvaluateJS(text + LocalizedStrings.Messages.v814oCjQ());
			webView?.EvaluateJS(LocalizedStrings.Messages.Ot1C1KQu());
			RunLoadedScript();
			PageLoaded?.Invoke(page);
			this.Loaded?.Invoke();
		}

		/// <summary>
		/// This handler and the others of the same shape differ only in which prefix and message
		/// strings they compare against. Only RouteRawMessage is passed to Init.
		/// </summary>
		protected virtual void RouteIncomingMessage(string str)
		{
			Debug.Log(LocalizedStrings.Messages.X5Zj36YY() + str);
			if (str.StartsWith(LocalizedStrings.Messages.cfsPKHeY()))
			{
				currentUrl = str.Substring(3);
				Debug.Log(LocalizedStrings.Messages.YP8L9577() + currentUrl);
				this.PathReceived?.Invoke(currentUrl);
			}
			else if (str == LocalizedStrings.Messages.YRV59fAQ())
			{
				OnLoadCompleted();
			}
			else if (str == LocalizedStrings.Messages.hL1dpOxD())
			{
				RaiseFinished();
			}
		}

		protected virtual void RouteMessageAlt(string str)
		{
			Debug.Log(LocalizedStrings.Messages.X5Zj36YY() + str);
			if (str.StartsWith(LocalizedStrings.Messages.cfsPKHeY()))
			{
				currentUrl = str.Substring(3);
				Debug.Log(LocalizedStrings.Messages.YP8L9577() + currentUrl);
				this.PathReceived?.Invoke(currentUrl);
			}
			else if (str == LocalizedStrings.Messages.YRV59fAQ())
			{
				OnLoadCompleted();
			}
			else if (str == LocalizedStrings.Messages.hL1dpOxD())
			{
				RaiseFinished();
			}
		}

		protected virtual void HandleIncomingMessage(string str)
		{
			Debug.Log(LocalizedStrings.Messages.X5Zj36YY() + str);
			if (str.StartsWith(LocalizedStrings.Messages.cfsPKHeY()))
			{
				currentUrl = str.Substring(3);
				Debug.Log(LocalizedStrings.Messages.YP8L9577() + currentUrl);
				this.PathReceived?.Invoke(currentUrl);
			}
			else if (str == LocalizedStrings.Messages.YRV59fAQ())
			{
				OnLoadCompleted();
			}
			else if (str == LocalizedStrings.Messages.hL1dpOxD())
			{
				RaiseFinished();
			}
		}

		protected virtual void RouteEventMessage(string str)
		{
			Debug.Log(LocalizedStrings.Messages.X5Zj36YY() + str);
			if (str.StartsWith(LocalizedStrings.Messages.cfsPKHeY()))
			{
				currentUrl = str.Substring(3);
				Debug.Log(LocalizedStrings.Messages.YP8L9577() + currentUrl);
				this.PathReceived?.Invoke(currentUrl);
			}
			else if (str == LocalizedStrings.Messages.YRV59fAQ())
			{
				OnLoadCompleted();
			}
			else if (str == LocalizedStrings.Messages.hL1dpOxD())
			{
				RaiseFinished();
			}
		}

		protected virtual void RouteCommand(string str)
		{
			Debug.Log(LocalizedStrings.Messages.FDkp14Ad() + str);
			if (str.StartsWith(LocalizedStrings.Messages.cyy()))
			{
				currentUrl = str.Substring(3);
				Debug.Log(LocalizedStrings.Messages.N7gJvfXW() + currentUrl);
				this.PathReceived?.Invoke(currentUrl);
			}
			else if (str == LocalizedStrings.Messages.flSSfZLZ())
			{
				OnLoadCompleted();
			}
			else if (str == LocalizedStrings.Messages.vHRzkeoY())
			{
				RaiseFinished();
			}
		}

		protected virtual void RouteCommandMessage(string str)
		{
			Debug.Log(LocalizedStrings.Messages.FDkp14Ad() + str);
			if (str.StartsWith(LocalizedStrings.Messages.cyy()))
			{
				currentUrl = str.Substring(3);
				Debug.Log(LocalizedStrings.Messages.N7gJvfXW() + currentUrl);
				this.PathReceived?.Invoke(currentUrl);
			}
			else if (str == LocalizedStrings.Messages.flSSfZLZ())
			{
				OnLoadCompleted();
			}
			else if (str == LocalizedStrings.Messages.vHRzkeoY())
			{
				RaiseFinished();
			}
		}

		protected virtual void DispatchMessage(string str)
		{
			Debug.Log(LocalizedStrings.Messages.FDkp14Ad() + str);
			if (str.StartsWith(LocalizedStrings.Messages.cyy()))
			{
				currentUrl = str.Substring(3);
				Debug.Log(LocalizedStrings.Messages.N7gJvfXW() + currentUrl);
				this.PathReceived?.Invoke(currentUrl);
			}
			else if (str == LocalizedStrings.Messages.flSSfZLZ())
			{
				OnLoadCompleted();
			}
			else if (str == LocalizedStrings.Messages.vHRzkeoY())
			{
				RaiseFinished();
			}
		}

		/// <summary>
		/// Messages are checked in order: the prefixed path form first, then the exact
		/// load-complete and close strings. Any other text is logged and ignored.
		/// </summary>
		protected virtual void RouteRawMessage(string str)
		{
			Debug.Log(LocalizedStrings.Messages.FDkp14Ad() + str);
			if (str.StartsWith(LocalizedStrings.Messages.cyy()))
			{
				// Substring(3) always drops exactly three characters. It strips the whole prefix
				// only while the prefix is three characters long. currentUrl keeps the last path
				// received and stays null until the first one arrives.
				currentUrl = str.Substring(3);
				Debug.Log(LocalizedStrings.Messages.N7gJvfXW() + currentUrl);
				this.PathReceived?.Invoke(currentUrl);
			}
			else if (str == LocalizedStrings.Messages.flSSfZLZ())
			{
				OnLoadCompleted();
			}
			else if (str == LocalizedStrings.Messages.vHRzkeoY())
			{
				// The close message comes from the view that RaiseFinished destroys. Unity
				// destroys objects at the end of the frame, so the callback can still return
				// normally.
				RaiseFinished();
			}
		}

		protected virtual void RouteScriptMessage(string str)
		{
			Debug.Log(LocalizedStrings.Messages.cys() + str);
			if (str.StartsWith(LocalizedStrings.Messages.hOuCGSkE()))
			{
				currentUrl = str.Substring(3);
				Debug.Log(LocalizedStrings.Messages.S4Hnt23U() + currentUrl);
				this.PathReceived?.Invoke(currentUrl);
			}
			else if (str == LocalizedStrings.Messages.Gt5e121s())
			{
				OnLoadCompleted();
			}
			else if (str == LocalizedStrings.Messages.cyt())
			{
				RaiseFinished();
			}
		}

		/// <summary>
		/// The raw string is passed on as is. It is not parsed here.
		/// </summary>
		protected virtual void NotifyMessage(string jsonData)
		{
			Debug.Log(LocalizedStrings.Messages.N2ukIv1X() + jsonData);
			this.MessageReceived?.Invoke(jsonData);
		}

		protected virtual void NotifyBroadcastMessage(string jsonData)
		{
			Debug.Log(LocalizedStrings.Messages.N2ukIv1X() + jsonData);
			this.MessageReceived?.Invoke(jsonData);
		}

		protected virtual void NotifyAnyMessage(string jsonData)
		{
			Debug.Log(LocalizedStrings.Messages.ACQFa2hD() + jsonData);
			this.MessageReceived?.Invoke(jsonData);
		}

		protected virtual void RaiseMessage(string jsonData)
		{
			Debug.Log(LocalizedStrings.Messages.ACQFa2hD() + jsonData);
			this.MessageReceived?.Invoke(jsonData);
		}

		protected virtual void PublishMessage(string jsonData)
		{
			Debug.Log(LocalizedStrings.Messages.ACQFa2hD() + jsonData);
			this.MessageReceived?.Invoke(jsonData);
		}

		protected virtual void NotifyRecordedMessage(string jsonData)
		{
			Debug.Log(LocalizedStrings.Messages.ACQFa2hD() + jsonData);
			this.MessageReceived?.Invoke(jsonData);
		}

		protected virtual void NotifyOnlyMessage(string jsonData)
		{
			Debug.Log(LocalizedStrings.Messages.OFB2bPZE() + jsonData);
			this.MessageReceived?.Invoke(jsonData);
		}

		protected virtual void NotifyPublishedMessage(string jsonData)
		{
			Debug.Log(LocalizedStrings.Messages.OFB2bPZE() + jsonData);
			this.MessageReceived?.Invoke(jsonData);
		}

		protected virtual void NotifyStreamedMessage(string jsonData)
		{
			Debug.Log(LocalizedStrings.Messages.OFB2bPZE() + jsonData);
			this.MessageReceived?.Invoke(jsonData);
		}

		protected virtual void NotifyRaisedMessage(string jsonData)
		{
			Debug.Log(LocalizedStrings.Messages.OFB2bPZE() + jsonData);
			this.MessageReceived?.Invoke(jsonData);
		}

		protected virtual void NotifyDetachedMessage(string jsonData)
		{
			Debug.Log(LocalizedStrings.Messages.OFB2bPZE() + jsonData);
			this.MessageReceived?.Invoke(jsonData);
		}

		protected virtual void OnLoadFailed(string err)
		{
			Debug.LogError(LocalizedStrings.Messages.YeflawxO() + err);
		}

		protected virtual void OnErrorDetail(string err)
		{
			Debug.LogError(LocalizedStrings.Messages.YeflawxO() + err);
		}

		protected virtual void OnErrorSummary(string err)
		{
			Debug.LogError(LocalizedStrings.Messages.YeflawxO() + err);
		}

		protected virtual void OnErrorLog(string err)
		{
			Debug.LogError(LocalizedStrings.Messages.aq8NO0sa() + err);
		}

		protected virtual void OnErrorReport(string err)
		{
			Debug.LogError(LocalizedStrings.Messages.aq8NO0sa() + err);
		}

		protected virtual void OnErrorRaised(string err)
		{
			Debug.LogError(LocalizedStrings.Messages.aq8NO0sa() + err);
		}

		protected virtual void OnErrorAlert(string err)
		{
			Debug.LogError(LocalizedStrings.Messages.NMo0CKeS() + err);
		}

		protected virtual void OnErrorNotice(string err)
		{
			Debug.LogError(LocalizedStrings.Messages.NMo0CKeS() + err);
		}

		protected virtual void OnErrorTrace(string err)
		{
			Debug.LogError(LocalizedStrings.Messages.NMo0CKeS() + err);
		}

		protected virtual void OnErrorLogged(string err)
		{
			Debug.LogError(LocalizedStrings.Messages.PYaZg3Va() + err);
		}

		protected virtual void OnFailureLog(string err)
		{
			Debug.LogError(LocalizedStrings.Messages.PYaZg3Va() + err);
		}

		protected virtual void OnFailureReport(string err)
		{
			Debug.LogError(LocalizedStrings.Messages.PYaZg3Va() + err);
		}

		protected virtual void OnErrorEvent(string err)
		{
			Debug.LogError(LocalizedStrings.Messages.ex5TzMBm() + err);
		}

		protected virtual void OnCriticalError(string err)
		{
			Debug.LogError(LocalizedStrings.Messages.ex5TzMBm() + err);
		}

		protected virtual void OnErrorNote(string err)
		{
			Debug.LogError(LocalizedStrings.Messages.ex5TzMBm() + err);
		}

		/// <summary>
		/// Destroying the component also removes the view. The static reference is cleared only
		/// when it points to this instance, so destroying a rejected duplicate leaves the live
		/// singleton in place.
		/// </summary>
		private void OnDestroy()
		{
			DestroyWebView();
			if (instance == this)
			{
				instance = null;
			}
		}

		/// <summary>
		/// The field is cleared only when the view's object still exists. Destroy takes effect at
		/// the end of the frame.
		/// </summary>
		private void DestroyWebView()
		{
			if (webView != null && webView.gameObject != null)
			{
				Destroy(webView.gameObject);
				webView = null;
			}
		}

		/// <summary>
		/// The view is removed before the Finished handlers run, so the handlers find no view.
		/// Handlers remain subscribed after being invoked.
		/// </summary>
		public void RaiseFinishedOnce()
		{
			DestroyWebView();
			this.Finished?.Invoke();
		}

		public void RaiseFinishedNow()
		{
			DestroyWebView();
			this.Finished?.Invoke();
		}

		public void RaiseFinished()
		{
			DestroyWebView();
			this.Finished?.Invoke();
		}

		public void RaiseFinishedAndClear()
		{
			DestroyWebView();
			this.Finished?.Invoke();
		}

		public void RaiseFinishedAndStop()
		{
			DestroyWebView();
			this.Finished?.Invoke();
		}

		/// <summary>
		/// This returns the last path reported by the page, not the address passed to a load call.
		/// It is null until a path message arrives.
		/// </summary>
		public string GetPageAddress()
		{
			return this.currentUrl;
		}

		public string GetLastUrl()
		{
			return this.currentUrl;
		}

		public string GetPageUrl()
		{
			return this.currentUrl;
		}

		public string GetActiveUrl()
		{
			return this.currentUrl;
		}

		public string CurrentUrl => currentUrl;

		public string GetCurrentUrl()
		{
			return this.currentUrl;
		}

		public string GetLatestUrl()
		{
			return this.currentUrl;
		}

		/// <summary>
		/// Adding the same handler twice makes it run twice. Removing a handler that was never
		/// added does nothing.
		/// </summary>
		public void AddFinishedCallback(Action handler)
		{
			this.Finished += handler;
		}

		public void AppendFinishedListener(Action handler)
		{
			this.Finished += handler;
		}

		public void AppendFinished(Action handler)
		{
			this.Finished += handler;
		}

		public void AddFinishedHandler(Action handler)
		{
			this.Finished += handler;
		}

		public void SubscribeFinished(Action handler)
		{
			this.Finished += handler;
		}

		public void RegisterFinished(Action handler)
		{
			this.Finished += handler;
		}

		public void AttachFinished(Action handler)
		{
			this.Finished += handler;
		}

		public void BindFinished(Action handler)
		{
			this.Finished += handler;
		}

		public void AddFinishedListener(Action handler)
		{
			this.Finished += handler;
		}

		public void ConnectFinished(Action handler)
		{
			this.Finished += handler;
		}

		public void HookFinished(Action handler)
		{
			this.Finished += handler;
		}

		public void ListenFinished(Action handler)
		{
			this.Finished += handler;
		}

		public void SubscribeFinishedListener(Action handler)
		{
			this.Finished += handler;
		}

		public void InsertFinished(Action handler)
		{
			this.Finished += handler;
		}

		public void DeleteFinished(Action handler)
		{
			this.Finished -= handler;
		}

		public void RemoveFinishedHandler(Action handler)
		{
			this.Finished -= handler;
		}

		public void UnsubscribeFinished(Action handler)
		{
			this.Finished -= handler;
		}

		public void DetachFinished(Action handler)
		{
			this.Finished -= handler;
		}

		public void StopFinishedListener(Action handler)
		{
			this.Finished -= handler;
		}

		public void StopFinished(Action handler)
		{
			this.Finished -= handler;
		}

		public void ReleaseFinishedListener(Action handler)
		{
			this.Finished -= handler;
		}

		public void RemoveFinishedListener(Action handler)
		{
			this.Finished -= handler;
		}

		public void DropFinished(Action handler)
		{
			this.Finished -= handler;
		}

		public void ReleaseFinished(Action handler)
		{
			this.Finished -= handler;
		}

		public void AddLoadedHandler(Action handler)
		{
			this.Loaded += handler;
		}

		public void ReleaseLoadedHandler(Action handler)
		{
			this.Loaded -= handler;
		}

		public void DeleteLoaded(Action handler)
		{
			this.Loaded -= handler;
		}

		public void DropLoaded(Action handler)
		{
			this.Loaded -= handler;
		}

		public void RemoveLoadedHandler(Action handler)
		{
			this.Loaded -= handler;
		}

		public void ReleaseLoaded(Action handler)
		{
			this.Loaded -= handler;
		}

		public void RemoveLoadedCallback(Action handler)
		{
			this.Loaded -= handler;
		}

		public void StopLoaded(Action handler)
		{
			this.Loaded -= handler;
		}

		public void UnbindLoaded(Action handler)
		{
			this.Loaded -= handler;
		}

		public void DetachLoaded(Action handler)
		{
			this.Loaded -= handler;
		}

		public void UnlistenLoaded(Action handler)
		{
			this.Loaded -= handler;
		}

		public void UnhookLoaded(Action handler)
		{
			this.Loaded -= handler;
		}

		public void DeregisterLoaded(Action handler)
		{
			this.Loaded -= handler;
		}

		public void AddMessageHandler(Action<string> handler)
		{
			this.MessageReceived += handler;
		}

		public void AttachMessage(Action<string> handler)
		{
			this.MessageReceived += handler;
		}

		public void ListenMessage(Action<string> handler)
		{
			this.MessageReceived += handler;
		}

		public void SubscribeMessage(Action<string> handler)
		{
			this.MessageReceived += handler;
		}

		public void ConnectMessage(Action<string> handler)
		{
			this.MessageReceived += handler;
		}

		public void HookMessage(Action<string> handler)
		{
			this.MessageReceived += handler;
		}

		public void BindMessage(Action<string> handler)
		{
			this.MessageReceived += handler;
		}

		public void DetachMessage(Action<string> handler)
		{
			this.MessageReceived -= handler;
		}

		public void RemoveMessageHandler(Action<string> handler)
		{
			this.MessageReceived -= handler;
		}

		public void CancelMessage(Action<string> handler)
		{
			this.MessageReceived -= handler;
		}

		public void EndMessage(Action<string> handler)
		{
			this.MessageReceived -= handler;
		}

		public void DisconnectMessage(Action<string> handler)
		{
			this.MessageReceived -= handler;
		}

		public void UnlistenMessage(Action<string> handler)
		{
			this.MessageReceived -= handler;
		}

		public void ClearMessageHandler(Action<string> handler)
		{
			this.MessageReceived -= handler;
		}

		public void DropMessage(Action<string> handler)
		{
			this.MessageReceived -= handler;
		}

		public void ReleaseMessage(Action<string> handler)
		{
			this.MessageReceived -= handler;
		}

		public void StopMessage(Action<string> handler)
		{
			this.MessageReceived -= handler;
		}

		public void ListenPath(Action<string> handler)
		{
			this.PathReceived += handler;
		}

		public void SubscribePath(Action<string> handler)
		{
			this.PathReceived += handler;
		}

		public void AddPathHandler(Action<string> handler)
		{
			this.PathReceived += handler;
		}

		public void DetachPath(Action<string> handler)
		{
			this.PathReceived -= handler;
		}

		public void RemovePathHandler(Action<string> handler)
		{
			this.PathReceived -= handler;
		}

		public void UnsubscribePath(Action<string> handler)
		{
			this.PathReceived -= handler;
		}

		public void AddPageLoadedHandler(Action<string> handler)
		{
			this.PageLoaded += handler;
		}

		public void RemoveErrorHandler(Action<string> handler)
		{
			this.ErrorReceived -= handler;
		}

		public void AddErrorHandler(Action<string> handler)
		{
			this.ErrorReceived += handler;
		}

		public void ListenError(Action<string> handler)
		{
			this.ErrorReceived += handler;
		}

		public void SubscribeError(Action<string> handler)
		{
			this.ErrorReceived += handler;
		}

		/// <summary>
		/// This returns false when no view exists yet, for example before a load coroutine has
		/// created one or after Finished was raised.
		/// </summary>
		public bool RevealWebView()
		{
			if (webView == null)
			{
				return false;
			}
			webView.SetVisibility(true);
			return true;
		}

		public void HideWebView()
		{
			if (!(webView == null))
			{
				webView.SetVisibility(false);
			}
		}

		public bool MakeWebViewVisible()
		{
			if (webView == null)
			{
				return false;
			}
			webView.SetVisibility(true);
			return true;
		}

		public bool ShowWebView()
		{
			if (webView == null)
			{
				return false;
			}
			webView.SetVisibility(true);
			return true;
		}

		public void ConcealWebView()
		{
			if (!(webView == null))
			{
				webView.SetVisibility(false);
			}
		}

		/// <summary>
		/// This has no effect before a view exists. Margins are not stored, so the next load uses
		/// its own arguments instead.
		/// </summary>
		public void SetWebViewMargins(int left, int top, int right, int bottom)
		{
			if (webView != null)
			{
				webView.SetMargins(left, top, right, bottom, false);
			}
		}

		public void ApplyWebViewMargins(int left, int top, int right, int bottom)
		{
			if (webView != null)
			{
				webView.SetMargins(left, top, right, bottom, false);
			}
		}

		public void PlaceWebViewMargins(int left, int top, int right, int bottom)
		{
			if (webView != null)
			{
				webView.SetMargins(left, top, right, bottom, false);
			}
		}

		public void SetWebViewBounds(int left, int top, int right, int bottom)
		{
			if (webView != null)
			{
				webView.SetMargins(left, top, right, bottom, false);
			}
		}

		public void SetWebViewRegion(int left, int top, int right, int bottom)
		{
			if (webView != null)
			{
				webView.SetMargins(left, top, right, bottom, false);
			}
		}

		public void SetWebViewPlacement(int left, int top, int right, int bottom)
		{
			if (webView != null)
			{
				webView.SetMargins(left, top, right, bottom, false);
			}
		}

		public void SetWebViewRect(int left, int top, int right, int bottom)
		{
			if (webView != null)
			{
				webView.SetMargins(left, top, right, bottom, false);
			}
		}

		public void SetWebViewSize(int left, int top, int right, int bottom)
		{
			if (webView != null)
			{
				webView.SetMargins(left, top, right, bottom, false);
			}
		}

		public void SetWebViewSpacing(int left, int top, int right, int bottom)
		{
			if (webView != null)
			{
				webView.SetMargins(left, top, right, bottom, false);
			}
		}

		public void SetWebViewFrame(int left, int top, int right, int bottom)
		{
			if (webView != null)
			{
				webView.SetMargins(left, top, right, bottom, false);
			}
		}

		public void SetWebViewPosition(int left, int top, int right, int bottom)
		{
			if (webView != null)
			{
				webView.SetMargins(left, top, right, bottom, false);
			}
		}

		public void SetWebViewInsets(int left, int top, int right, int bottom)
		{
			if (webView != null)
			{
				webView.SetMargins(left, top, right, bottom, false);
			}
		}

		public void SetWebViewGeometry(int left, int top, int right, int bottom)
		{
			if (webView != null)
			{
				webView.SetMargins(left, top, right, bottom, false);
			}
		}

		public void SetWebViewExtent(int left, int top, int right, int bottom)
		{
			if (webView != null)
			{
				webView.SetMargins(left, top, right, bottom, false);
			}
		}

		public void BeginShowWebView()
		{
			base.StartCoroutine(ScreenFillRoutine());
		}

		public void ShowWebViewLater()
		{
			base.StartCoroutine(ScreenFillRoutine());
		}

		public void ShowWebViewDeferred()
		{
			base.StartCoroutine(ScreenFillRoutine());
		}
	}
}
