/*
 * Wraps one AdController for a rewarded-ad flow and reports each of its events through
 * EventReporter. One of the InitSession* methods must run first: it creates a ticket, a RecordData
 * describing the session and the controller, then subscribes six private handlers to the
 * controller's events. Load requests store the placement key and go through RequestLoad or one of
 * its copies, which registers the caller's callback and, when the controller is not ready, first
 * reloads the session under a new ticket. Each handler raises one public Action field and then
 * reports with the current code, placement key, ticket and category. A failure schedules a reload
 * after a delay that doubles per failure up to 64 seconds, and a started event resets that count.
 */
using System;
using System.Collections;
using System.Globalization;
using Telemetry;
using UnityEngine;

namespace Telemetry
{
	/// <summary>
	/// The handlers, RequestLoad and ReloadAd dereference adController and clientInfo without
	/// checks, so an InitSession* method must run before any load request or controller event. Only
	/// the IsX probes, the pause and resume methods and the GetClientInfo* methods tolerate a class
	/// that was never initialized.
	/// </summary>
	public class SessionController : SessionBehaviour, IRewardedAdHandler
	{
        /// <summary>
        /// Returns the live clientInfo after initialization; before that it returns a new default
        /// record on each call.
        /// </summary>
        public override RecordData GetOrCreateSessionI() => GetClientInfo();
        public override bool IsAdLoaded() => IsReady();
        /// <summary>
        /// ShowAd goes through LoadKeyed, so placement becomes placementKey and onClosed is the
        /// callback that RequestLoad registers with the controller.
        /// </summary>
        public override void ShowAd(string placement, Action onClosed) => LoadKeyed(placement, onClosed);

		/// <summary>
		/// Every LoadKeyed* variant does the same two steps. The key must be stored before
		/// RequestLoad because its install report, and every later event report, reads
		/// placementKey.
		/// </summary>
		public void LoadKeyedQuick(string key, Action onLoaded)
		{
			this.placementKey = key;
			this.RequestLoad(onLoaded);
		}

		public void LoadKeyedReplay(string key, Action onLoaded)
		{
			this.placementKey = key;
			this.RequestLoad(onLoaded);
		}

		/// <summary>
		/// Returns false before any InitSession* call because adController is still null. After
		/// that it mirrors the controller's IsReady flag.
		/// </summary>
		public bool IsReady()
		{
			return this.adController != null && this.adController.IsReady;
		}

		/// <summary>
		/// Builds a fresh ticket and uses it as the record's Description so both stay equal. Weight
		/// and Label are not set here: Weight is filled on the first started event, and Label keeps
		/// its default.
		/// </summary>
		public void InitSession()
		{
			this.sessionTicket = Utility.CreateTicket();
			this.clientInfo = new RecordData
			{
				Description = this.sessionTicket,
				Title = SessionController.DefaultTitle,
				Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
				Code = EventReporter.ReportKeys.SecondKey.ToString(),
				Note = EventReporter.ProfileKeys.SecondProfileKey
			};
			this.adController = new AdController(false);
			// Event wiring: OnStarted goes to HandleStarted, OnStatusChanged to
			// HandleStatusChanged, Started to HandleCompleted, nMKuMonu to HandleClosed,
			// Initialized to HandleInitialized, and OnMessage to HandleMessage.
			this.adController.OnStarted += new Action(this.HandleStarted);
			this.adController.OnStatusChanged += new Action<long, string>(this.HandleStatusChanged);
			this.adController.Started += new Action(this.HandleCompleted);
			this.adController.nMKuMonu += new Action(this.HandleClosed);
			this.adController.Initialized += new Action(this.HandleInitialized);
			this.adController.OnMessage += new Action<string>(this.HandleMessage);
		}

		public void LoadKeyed(string key, Action onLoaded)
		{
			this.placementKey = key;
			this.RequestLoad(onLoaded);
		}

		public void LoadKeyedNow(string key, Action onLoaded)
		{
			this.placementKey = key;
			this.RequestLoad(onLoaded);
		}

		/// <summary>
		/// IsAvailable, IsConnected, IsOnline, IsLoaded, IsSessionActive and IsBound all use the
		/// same null-and-ready test as IsReady.
		/// </summary>
		public bool IsAvailable()
		{
			return this.adController != null && this.adController.IsReady;
		}

		public bool IsConnected()
		{
			return this.adController != null && this.adController.IsReady;
		}

		public bool IsOnline()
		{
			return this.adController != null && this.adController.IsReady;
		}

		public bool IsLoaded()
		{
			return this.adController != null && this.adController.IsReady;
		}

		public bool IsSessionActive()
		{
			return this.adController != null && this.adController.IsReady;
		}

		public bool IsBound()
		{
			return this.adController != null && this.adController.IsReady;
		}

		/// <summary>
		/// Same steps as InitSession. Calling any InitSession* again replaces the ticket, the
		/// record and the controller with new instances.
		/// </summary>
		public void InitSessionEarly()
		{
			this.sessionTicket = Utility.CreateTicket();
			this.clientInfo = new RecordData
			{
				Description = this.sessionTicket,
				Title = SessionController.DefaultTitle,
				Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
				Code = EventReporter.ReportKeys.SecondKey.ToString(),
				Note = EventReporter.ProfileKeys.SecondProfileKey
			};
			this.adController = new AdController(false);
			this.adController.OnStarted += new Action(this.HandleStarted);
			this.adController.OnStatusChanged += new Action<long, string>(this.HandleStatusChanged);
			this.adController.Started += new Action(this.HandleCompleted);
			this.adController.nMKuMonu += new Action(this.HandleClosed);
			this.adController.Initialized += new Action(this.HandleInitialized);
			this.adController.OnMessage += new Action<string>(this.HandleMessage);
		}

		/// <summary>
		/// Same steps as InitSession, including the six event subscriptions.
		/// </summary>
		public void InitSessionFresh()
		{
			this.sessionTicket = Utility.CreateTicket();
			this.clientInfo = new RecordData
			{
				Description = this.sessionTicket,
				Title = SessionController.DefaultTitle,
				Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
				Code = EventReporter.ReportKeys.SecondKey.ToString(),
				Note = EventReporter.ProfileKeys.SecondProfileKey
			};
			this.adController = new AdController(false);
			this.adController.OnStarted += new Action(this.HandleStarted);
			this.adController.OnStatusChanged += new Action<long, string>(this.HandleStatusChanged);
			this.adController.Started += new Action(this.HandleCompleted);
			this.adController.nMKuMonu += new Action(this.HandleClosed);
			this.adController.Initialized += new Action(this.HandleInitialized);
			this.adController.OnMessage += new Action<string>(this.HandleMessage);
		}

		/// <summary>
		/// Same steps as InitSession.
		/// </summary>
		public void InitSessionSync()
		{
			this.sessionTicket = Utility.CreateTicket();
			this.clientInfo = new RecordData
			{
				Description = this.sessionTicket,
				Title = SessionController.DefaultTitle,
				Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
				Code = EventReporter.ReportKeys.SecondKey.ToString(),
				Note = EventReporter.ProfileKeys.SecondProfileKey
			};
			this.adController = new AdController(false);
			this.adController.OnStarted += new Action(this.HandleStarted);
			this.adController.OnStatusChanged += new Action<long, string>(this.HandleStatusChanged);
			this.adController.Started += new Action(this.HandleCompleted);
			this.adController.nMKuMonu += new Action(this.HandleClosed);
			this.adController.Initialized += new Action(this.HandleInitialized);
			this.adController.OnMessage += new Action<string>(this.HandleMessage);
		}

		/// <summary>
		/// Same steps as InitSession.
		/// </summary>
		public void InitSessionBase()
		{
			this.sessionTicket = Utility.CreateTicket();
			this.clientInfo = new RecordData
			{
				Description = this.sessionTicket,
				Title = SessionController.DefaultTitle,
				Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
				Code = EventReporter.ReportKeys.SecondKey.ToString(),
				Note = EventReporter.ProfileKeys.SecondProfileKey
			};
			this.adController = new AdController(false);
			this.adController.OnStarted += new Action(this.HandleStarted);
			this.adController.OnStatusChanged += new Action<long, string>(this.HandleStatusChanged);
			this.adController.Started += new Action(this.HandleCompleted);
			this.adController.nMKuMonu += new Action(this.HandleClosed);
			this.adController.Initialized += new Action(this.HandleInitialized);
			this.adController.OnMessage += new Action<string>(this.HandleMessage);
		}

		/// <summary>
		/// Same steps as InitSession.
		/// </summary>
		public void InitSessionLocal()
		{
			this.sessionTicket = Utility.CreateTicket();
			this.clientInfo = new RecordData
			{
				Description = this.sessionTicket,
				Title = SessionController.DefaultTitle,
				Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
				Code = EventReporter.ReportKeys.SecondKey.ToString(),
				Note = EventReporter.ProfileKeys.SecondProfileKey
			};
			this.adController = new AdController(false);
			this.adController.OnStarted += new Action(this.HandleStarted);
			this.adController.OnStatusChanged += new Action<long, string>(this.HandleStatusChanged);
			this.adController.Started += new Action(this.HandleCompleted);
			this.adController.nMKuMonu += new Action(this.HandleClosed);
			this.adController.Initialized += new Action(this.HandleInitialized);
			this.adController.OnMessage += new Action<string>(this.HandleMessage);
		}

		/// <summary>
		/// Same steps as InitSession.
		/// </summary>
		public void InitSessionStandard()
		{
			this.sessionTicket = Utility.CreateTicket();
			this.clientInfo = new RecordData
			{
				Description = this.sessionTicket,
				Title = SessionController.DefaultTitle,
				Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
				Code = EventReporter.ReportKeys.SecondKey.ToString(),
				Note = EventReporter.ProfileKeys.SecondProfileKey
			};
			this.adController = new AdController(false);
			this.adController.OnStarted += new Action(this.HandleStarted);
			this.adController.OnStatusChanged += new Action<long, string>(this.HandleStatusChanged);
			this.adController.Started += new Action(this.HandleCompleted);
			this.adController.nMKuMonu += new Action(this.HandleClosed);
			this.adController.Initialized += new Action(this.HandleInitialized);
			this.adController.OnMessage += new Action<string>(this.HandleMessage);
		}

		/// <summary>
		/// Same steps as InitSession.
		/// </summary>
		public void InitSessionPlain()
		{
			this.sessionTicket = Utility.CreateTicket();
			this.clientInfo = new RecordData
			{
				Description = this.sessionTicket,
				Title = SessionController.DefaultTitle,
				Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
				Code = EventReporter.ReportKeys.SecondKey.ToString(),
				Note = EventReporter.ProfileKeys.SecondProfileKey
			};
			this.adController = new AdController(false);
			this.adController.OnStarted += new Action(this.HandleStarted);
			this.adController.OnStatusChanged += new Action<long, string>(this.HandleStatusChanged);
			this.adController.Started += new Action(this.HandleCompleted);
			this.adController.nMKuMonu += new Action(this.HandleClosed);
			this.adController.Initialized += new Action(this.HandleInitialized);
			this.adController.OnMessage += new Action<string>(this.HandleMessage);
		}

		/// <summary>
		/// Raises OnCancelled first, then reports the event. The timestamp is formatted with the
		/// invariant culture so the decimal separator does not depend on the device locale. When
		/// NativeBridge is not loaded, ReadTimestamp yields 0.0 and the report carries "0".
		/// </summary>
		private void HandleInitialized()
		{
			Action action = this.OnCancelled;
			if (action != null)
			{
				action();
			}
			EventReporter.ReportUpdateAlt(this.clientInfo.Code, this.placementKey, this.sessionTicket, SessionController.DefaultTitle, b.AdText.csC84bLb(), this.ReadTimestamp().ToString(CultureInfo.InvariantCulture), this.clientInfo.Category);
		}

		/// <summary>
		/// Closes the current controller session and then swaps in a new ticket. Description is
		/// updated to match before the report runs, so the report and all later events carry the
		/// new ticket rather than the one that was just completed.
		/// </summary>
		private void ReloadAd()
		{
			this.adController.CompleteSession();
			this.sessionTicket = Utility.CreateTicket();
			this.clientInfo.Description = this.sessionTicket;
			EventReporter.ReportAdAlt(this.clientInfo.Code, this.placementKey, this.sessionTicket, this.clientInfo.Category, this.clientInfo.Label, this.clientInfo.Note, this.clientInfo.Title, b.AdText.csC84bLb());
		}

		/// <summary>
		/// Raises OnReset and then sets retryCount to 0, so the next failure backs off from 2
		/// seconds again rather than continuing from the previous count. ReadTimestamp is called
		/// once for Weight and once more for the report, so the two values come from separate
		/// reads.
		/// </summary>
		private void HandleStarted()
		{
			Action onReset = this.OnReset;
			if (onReset != null)
			{
				onReset();
			}
			this.retryCount = 0;
			this.clientInfo.Weight = this.ReadTimestamp();
			EventReporter.ReportMoneyEvent(this.clientInfo.Code, this.placementKey, this.sessionTicket, SessionController.DefaultTitle, this.ReadTimestamp().ToString(CultureInfo.InvariantCulture), b.AdText.csC84bLb(), this.clientInfo.Category, this.clientInfo.Note, b.AdText.csC84bLb());
		}

		/// <summary>
		/// Same two steps as LoadKeyed.
		/// </summary>
		public void LoadKeyedFinal(string key, Action onLoaded)
		{
			this.placementKey = key;
			this.RequestLoad(onLoaded);
		}

		/// <summary>
		/// The record argument is not used. The null-conditional call makes this a no-op before
		/// initialization; otherwise it clears the controller's callbacks.
		/// </summary>
		public void ResumeSession(ReadingRecord record)
		{
			this.adController?.ClearCallbacks();
		}

		/// <summary>
		/// Same as ResumeSession.
		/// </summary>
		public void ResumeSessionAlt(ReadingRecord record)
		{
			this.adController?.ClearCallbacks();
		}

		/// <summary>
		/// Does the same as the resume methods: it clears the controller's callbacks, and it is a
		/// no-op before initialization.
		/// </summary>
		public void StopSession(ReadingRecord record)
		{
			this.adController?.ClearCallbacks();
		}

		public void ResumeSessionLate(ReadingRecord record)
		{
			this.adController?.ClearCallbacks();
		}

		/// <summary>
		/// Forwards to the controller's OnIdle. The record argument is ignored, and the call is
		/// skipped while adController is null.
		/// </summary>
		public void PauseSession(ReadingRecord record)
		{
			this.adController?.OnIdle();
		}

		/// <summary>
		/// Same as PauseSession.
		/// </summary>
		public void PauseSessionAlt(ReadingRecord record)
		{
			this.adController?.OnIdle();
		}

		/// <summary>
		/// Same as PauseSession.
		/// </summary>
		public void PauseSessionLate(ReadingRecord record)
		{
			this.adController?.OnIdle();
		}

		/// <summary>
		/// Same steps as InitSession.
		/// </summary>
		public void InitSessionSimple()
		{
			this.sessionTicket = Utility.CreateTicket();
			this.clientInfo = new RecordData
			{
				Description = this.sessionTicket,
				Title = SessionController.DefaultTitle,
				Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
				Code = EventReporter.ReportKeys.SecondKey.ToString(),
				Note = EventReporter.ProfileKeys.SecondProfileKey
			};
			this.adController = new AdController(false);
			this.adController.OnStarted += new Action(this.HandleStarted);
			this.adController.OnStatusChanged += new Action<long, string>(this.HandleStatusChanged);
			this.adController.Started += new Action(this.HandleCompleted);
			this.adController.nMKuMonu += new Action(this.HandleClosed);
			this.adController.Initialized += new Action(this.HandleInitialized);
			this.adController.OnMessage += new Action<string>(this.HandleMessage);
		}

		/// <summary>
		/// Raises OnClosed before pendingCallback. Each is invoked only if it is non-null at the
		/// moment it is read.
		/// </summary>
		private void HandleClosed()
		{
			Action onClosed = this.OnClosed;
			if (onClosed != null)
			{
				onClosed();
			}
			Action callback = this.pendingCallback;
			if (callback != null)
			{
				callback();
			}
		}

		/// <summary>
		/// retryCount is incremented before the delay is computed. The first failure waits 2^1 = 2
		/// s, the second 4 s, the fifth 32 s, and the sixth and every later failure 2^6 = 64 s,
		/// because Math.Min caps the exponent. The delayed reload is handed to
		/// IEnumeratorTool.Wbt6YsSs as a coroutine. The report then formats code and message into
		/// one text.
		/// </summary>
		private void HandleStatusChanged(long code, string message)
		{
			Action<long, string> onError = this.OnError;
			if (onError != null)
			{
				onError(code, message);
			}
			this.retryCount++;
			double num = Math.Pow(2.0, (double)Math.Min(6, this.retryCount));
			IEnumeratorTool.Wbt6YsSs(this.ReloadAfterDelay((float)num));
			EventReporter.ReportLevelRetry(this.clientInfo.Code, this.placementKey, this.sessionTicket, SessionController.DefaultTitle, b.AdText.ATQQq6z9(), string.Format(b.AdText.d4L9zoMt(), code, message), b.AdText.csC84bLb(), this.clientInfo.Category, this.clientInfo.Note, b.AdText.csC84bLb());
		}

		/// <summary>
		/// WaitForSeconds counts scaled game time, so with Time.timeScale at 0 the reload does not
		/// fire. It calls ReloadAd directly, which means no callback is registered and no
		/// install-start report is sent on this path.
		/// </summary>
		private IEnumerator ReloadAfterDelay(float seconds)
		{
			yield return new WaitForSeconds(seconds);
			this.ReloadAd();
		}

		/// <summary>
		/// Same two steps as LoadKeyed.
		/// </summary>
		public void LoadKeyedOnce(string key, Action onLoaded)
		{
			this.placementKey = key;
			this.RequestLoad(onLoaded);
		}

		public void LoadKeyedExtra(string key, Action onLoaded)
		{
			this.placementKey = key;
			this.RequestLoad(onLoaded);
		}

		/// <summary>
		/// Same two steps as LoadKeyed.
		/// </summary>
		public void LoadKeyedAgain(string key, Action onLoaded)
		{
			this.placementKey = key;
			this.RequestLoad(onLoaded);
		}

		public void LoadKeyedSafely(string key, Action onLoaded)
		{
			this.placementKey = key;
			this.RequestLoad(onLoaded);
		}

		public void LoadKeyedLater(string key, Action onLoaded)
		{
			this.placementKey = key;
			this.RequestLoad(onLoaded);
		}

		/// <summary>
		/// Same two steps as LoadKeyed.
		/// </summary>
		public void LoadKeyedLast(string key, Action onLoaded)
		{
			this.placementKey = key;
			this.RequestLoad(onLoaded);
		}

		public void LoadKeyedPlain(string key, Action onLoaded)
		{
			this.placementKey = key;
			this.RequestLoad(onLoaded);
		}

		public void LoadKeyedDeferred(string key, Action onLoaded)
		{
			this.placementKey = key;
			this.RequestLoad(onLoaded);
		}

		/// <summary>
		/// Same two steps as LoadKeyed.
		/// </summary>
		public void LoadKeyedRetry(string key, Action onLoaded)
		{
			this.placementKey = key;
			this.RequestLoad(onLoaded);
		}

		public void LoadKeyedTagged(string key, Action onLoaded)
		{
			this.placementKey = key;
			this.RequestLoad(onLoaded);
		}

		public void LoadKeyedDelayed(string key, Action onLoaded)
		{
			this.placementKey = key;
			this.RequestLoad(onLoaded);
		}

		/// <summary>
		/// ReloadPending and every Reload* variant call RequestLoad with a null callback and keep
		/// the current placementKey.
		/// </summary>
		public void ReloadPending()
		{
			this.RequestLoad(null);
		}

		public void ReloadAgain()
		{
			this.RequestLoad(null);
		}

		public void ReloadNow()
		{
			this.RequestLoad(null);
		}

		public void ReloadLater()
		{
			this.RequestLoad(null);
		}

		public void ReloadDeferred()
		{
			this.RequestLoad(null);
		}

		public void ReloadSilently()
		{
			this.RequestLoad(null);
		}

		public void ReloadFast()
		{
			this.RequestLoad(null);
		}

		/// <summary>
		/// When the controller is ready, the callback is registered and the method returns, with no
		/// reload and no report. Otherwise ReloadAd runs first, so the install-start report carries
		/// the new ticket. For example, with no ready ad, ticket T1 is completed, T2 is created,
		/// and the report names T2.
		/// </summary>
		public void RequestLoad(Action onLoaded)
		{
			if (this.IsSessionActive())
			{
				this.adController.RegisterLoadedCallback(onLoaded);
				return;
			}
			// In this branch onLoaded is handed to the controller after the session is reloaded.
			this.ReloadAd();
			this.adController.RegisterLoadedCallback(onLoaded);
			EventReporter.ReportInstallStart(this.clientInfo.Code, this.placementKey, this.sessionTicket, b.AdText.a7f3udwG());
		}

		/// <summary>
		/// Same logic as RequestLoad. The SafeLoad* and ReloadOrQueue/ReloadWithCallback copies
		/// differ from it only in the last text passed to ReportInstallStart.
		/// </summary>
		public void SafeLoadDeferred(Action onLoaded)
		{
			if (this.IsSessionActive())
			{
				this.adController.RegisterLoadedCallback(onLoaded);
				return;
			}
			this.ReloadAd();
			this.adController.RegisterLoadedCallback(onLoaded);
			EventReporter.ReportInstallStart(this.clientInfo.Code, this.placementKey, this.sessionTicket, b.AdText.gZ_hvZc5());
		}

		public void ReloadOrQueue(Action onLoaded)
		{
			if (this.IsSessionActive())
			{
				this.adController.RegisterLoadedCallback(onLoaded);
				return;
			}
			this.ReloadAd();
			this.adController.RegisterLoadedCallback(onLoaded);
			EventReporter.ReportInstallStart(this.clientInfo.Code, this.placementKey, this.sessionTicket, b.AdText.gZ_hvZc5());
		}

		public void SafeLoad(Action onLoaded)
		{
			if (this.IsSessionActive())
			{
				this.adController.RegisterLoadedCallback(onLoaded);
				return;
			}
			this.ReloadAd();
			this.adController.RegisterLoadedCallback(onLoaded);
			EventReporter.ReportInstallStart(this.clientInfo.Code, this.placementKey, this.sessionTicket, b.AdText.gZ_hvZc5());
		}

		public void SafeLoadNow(Action onLoaded)
		{
			if (this.IsSessionActive())
			{
				this.adController.RegisterLoadedCallback(onLoaded);
				return;
			}
			this.ReloadAd();
			this.adController.RegisterLoadedCallback(onLoaded);
			EventReporter.ReportInstallStart(this.clientInfo.Code, this.placementKey, this.sessionTicket, b.AdText.gZ_hvZc5());
		}

		/// <summary>
		/// Same logic as RequestLoad, with its own final report argument.
		/// </summary>
		public void ReloadWithCallback(Action onLoaded)
		{
			if (this.IsSessionActive())
			{
				this.adController.RegisterLoadedCallback(onLoaded);
				return;
			}
			this.ReloadAd();
			this.adController.RegisterLoadedCallback(onLoaded);
			EventReporter.ReportInstallStart(this.clientInfo.Code, this.placementKey, this.sessionTicket, b.AdText.opwb_JfY());
		}

		public void SafeLoadChecked(Action onLoaded)
		{
			if (this.IsSessionActive())
			{
				this.adController.RegisterLoadedCallback(onLoaded);
				return;
			}
			this.ReloadAd();
			this.adController.RegisterLoadedCallback(onLoaded);
			EventReporter.ReportInstallStart(this.clientInfo.Code, this.placementKey, this.sessionTicket, b.AdText.opwb_JfY());
		}

		public void SafeLoadFinal(Action onLoaded)
		{
			if (this.IsSessionActive())
			{
				this.adController.RegisterLoadedCallback(onLoaded);
				return;
			}
			this.ReloadAd();
			this.adController.RegisterLoadedCallback(onLoaded);
			EventReporter.ReportInstallStart(this.clientInfo.Code, this.placementKey, this.sessionTicket, b.AdText.opwb_JfY());
		}

		/// <summary>
		/// Same logic as RequestLoad, with its own final report argument.
		/// </summary>
		public void SafeLoadWithCallback(Action onLoaded)
		{
			if (this.IsSessionActive())
			{
				this.adController.RegisterLoadedCallback(onLoaded);
				return;
			}
			this.ReloadAd();
			this.adController.RegisterLoadedCallback(onLoaded);
			EventReporter.ReportInstallStart(this.clientInfo.Code, this.placementKey, this.sessionTicket, b.AdText.Ozt_3pt7());
		}

		public void SafeLoadOrQueue(Action onLoaded)
		{
			if (this.IsSessionActive())
			{
				this.adController.RegisterLoadedCallback(onLoaded);
				return;
			}
			this.ReloadAd();
			this.adController.RegisterLoadedCallback(onLoaded);
			EventReporter.ReportInstallStart(this.clientInfo.Code, this.placementKey, this.sessionTicket, b.AdText.Ozt_3pt7());
		}

		public void SafeLoadAlt(Action onLoaded)
		{
			if (this.IsSessionActive())
			{
				this.adController.RegisterLoadedCallback(onLoaded);
				return;
			}
			this.ReloadAd();
			this.adController.RegisterLoadedCallback(onLoaded);
			EventReporter.ReportInstallStart(this.clientInfo.Code, this.placementKey, this.sessionTicket, b.AdText.ctJSIQKo());
		}

		/// <summary>
		/// Same logic as RequestLoad, and it passes the same final report argument as RequestLoad.
		/// </summary>
		public void SafeLoadRetry(Action onLoaded)
		{
			if (this.IsSessionActive())
			{
				this.adController.RegisterLoadedCallback(onLoaded);
				return;
			}
			this.ReloadAd();
			this.adController.RegisterLoadedCallback(onLoaded);
			EventReporter.ReportInstallStart(this.clientInfo.Code, this.placementKey, this.sessionTicket, b.AdText.a7f3udwG());
		}

		public void ReloadSoon()
		{
			this.RequestLoad(null);
		}

		/// <summary>
		/// Same steps as InitSession.
		/// </summary>
		public void InitSessionLate()
		{
			this.sessionTicket = Utility.CreateTicket();
			this.clientInfo = new RecordData
			{
				Description = this.sessionTicket,
				Title = SessionController.DefaultTitle,
				Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
				Code = EventReporter.ReportKeys.SecondKey.ToString(),
				Note = EventReporter.ProfileKeys.SecondProfileKey
			};
			this.adController = new AdController(false);
			this.adController.OnStarted += new Action(this.HandleStarted);
			this.adController.OnStatusChanged += new Action<long, string>(this.HandleStatusChanged);
			this.adController.Started += new Action(this.HandleCompleted);
			this.adController.nMKuMonu += new Action(this.HandleClosed);
			this.adController.Initialized += new Action(this.HandleInitialized);
			this.adController.OnMessage += new Action<string>(this.HandleMessage);
		}

		/// <summary>
		/// When NativeBridge is not loaded, this logs and returns a fixed fallback value. Otherwise
		/// it returns the controller's duration, which assumes adController has already been
		/// created.
		/// </summary>
		public double ReadScore()
		{
			if (!NativeBridge.IsLoaded())
			{
				DebugLogger.LogText(this.GetLogPrefix() + b.AdText.njMTi4Sx());
				return 8284.0;
			}
			return this.adController.GetDurationSeconds();
		}

		/// <summary>
		/// Same pattern as ReadScore, with its own fallback value and log text.
		/// </summary>
		public double ReadScoreFallback()
		{
			if (!NativeBridge.IsLoaded())
			{
				DebugLogger.LogText(this.GetLogPrefix() + b.AdText.pe0blq1I());
				return -8096.0;
			}
			return this.adController.GetDurationSeconds();
		}

		/// <summary>
		/// Same pattern as ReadScore, with its own fallback value.
		/// </summary>
		public double ReadLevel()
		{
			if (!NativeBridge.IsLoaded())
			{
				DebugLogger.LogText(this.GetLogPrefix() + b.AdText.VSjBE4ye());
				return -2637.0;
			}
			return this.adController.GetDurationSeconds();
		}

		public double ReadRating()
		{
			if (!NativeBridge.IsLoaded())
			{
				DebugLogger.LogText(this.GetLogPrefix() + b.AdText.njMTi4Sx());
				return 7050.0;
			}
			return this.adController.GetDurationSeconds();
		}

		public double ReadProgress()
		{
			if (!NativeBridge.IsLoaded())
			{
				DebugLogger.LogText(this.GetLogPrefix() + b.AdText.VSjBE4ye());
				return 5201.0;
			}
			return this.adController.GetDurationSeconds();
		}

		/// <summary>
		/// Same pattern as ReadScore. Each Read* method has its own fixed fallback, so callers can
		/// only rely on the loaded case giving the controller's duration.
		/// </summary>
		public double ReadBalance()
		{
			if (!NativeBridge.IsLoaded())
			{
				DebugLogger.LogText(this.GetLogPrefix() + b.AdText.VSjBE4ye());
				return -3219.0;
			}
			return this.adController.GetDurationSeconds();
		}

		public double ReadTokens()
		{
			if (!NativeBridge.IsLoaded())
			{
				DebugLogger.LogText(this.GetLogPrefix() + b.AdText.pe0blq1I());
				return -882.0;
			}
			return this.adController.GetDurationSeconds();
		}

		public double ReadPoints()
		{
			if (!NativeBridge.IsLoaded())
			{
				DebugLogger.LogText(this.GetLogPrefix() + b.AdText.VSjBE4ye());
				return -2860.0;
			}
			return this.adController.GetDurationSeconds();
		}

		/// <summary>
		/// Every event report and clientInfo.Weight use this reader. Its fallback is 0.0, so
		/// reports made while NativeBridge is not loaded carry zero.
		/// </summary>
		public double ReadTimestamp()
		{
			if (!NativeBridge.IsLoaded())
			{
				DebugLogger.LogText(this.GetLogPrefix() + b.AdText.cjg());
				return 0.0;
			}
			return this.adController.GetDurationSeconds();
		}

		public double ReadCoins()
		{
			if (!NativeBridge.IsLoaded())
			{
				DebugLogger.LogText(this.GetLogPrefix() + b.AdText.pe0blq1I());
				return -6087.0;
			}
			return this.adController.GetDurationSeconds();
		}

		public double ReadGems()
		{
			if (!NativeBridge.IsLoaded())
			{
				DebugLogger.LogText(this.GetLogPrefix() + b.AdText.njMTi4Sx());
				return -8788.0;
			}
			return this.adController.GetDurationSeconds();
		}

		/// <summary>
		/// Same pattern as ReadScore, with its own fallback value and log text.
		/// </summary>
		public double ReadLives()
		{
			if (!NativeBridge.IsLoaded())
			{
				DebugLogger.LogText(this.GetLogPrefix() + b.AdText.vO1sdJUL());
				return -9197.0;
			}
			return this.adController.GetDurationSeconds();
		}

		/// <summary>
		/// GetLogPrefix, GetTag, GetSource, GetChannel and GetLabel all return the result of the
		/// same call. GetBuildId and GetVersion share a second one.
		/// </summary>
		public string GetLogPrefix()
		{
			return b.AdText.wLVXS7vr();
		}

		public string GetTag()
		{
			return b.AdText.wLVXS7vr();
		}

		public string GetBuildId()
		{
			return b.AdText.oEsidRrK();
		}

		public string GetSource()
		{
			return b.AdText.wLVXS7vr();
		}

		public string GetChannel()
		{
			return b.AdText.wLVXS7vr();
		}

		public string GetLabel()
		{
			return b.AdText.wLVXS7vr();
		}

		public string GetVersion()
		{
			return b.AdText.oEsidRrK();
		}

		/// <summary>
		/// Once initialized, this returns the shared clientInfo object itself, so changes a caller
		/// makes show up in later reports. Before that it builds a new record on each call, with
		/// DefaultTitle, Category and Code set as InitSession sets them, and Description and Note
		/// left unset.
		/// </summary>
		public RecordData GetClientInfo()
		{
			if (this.clientInfo != null)
			{
				return this.clientInfo;
			}
			return new RecordData(SessionController.DefaultTitle)
			{
				Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
				Code = EventReporter.ReportKeys.SecondKey.ToString()
			};
		}

		/// <summary>
		/// Same as GetClientInfo: after initialization it returns the shared clientInfo instance,
		/// not a separate object.
		/// </summary>
		public RecordData GetClientInfoCopy()
		{
			if (this.clientInfo != null)
			{
				return this.clientInfo;
			}
			return new RecordData(SessionController.DefaultTitle)
			{
				Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
				Code = EventReporter.ReportKeys.SecondKey.ToString()
			};
		}

		public RecordData GetClientInfoCached()
		{
			if (this.clientInfo != null)
			{
				return this.clientInfo;
			}
			return new RecordData(SessionController.DefaultTitle)
			{
				Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
				Code = EventReporter.ReportKeys.SecondKey.ToString()
			};
		}

		public RecordData GetClientInfoLocal()
		{
			if (this.clientInfo != null)
			{
				return this.clientInfo;
			}
			return new RecordData(SessionController.DefaultTitle)
			{
				Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
				Code = EventReporter.ReportKeys.SecondKey.ToString()
			};
		}

		/// <summary>
		/// Same as GetClientInfo.
		/// </summary>
		public RecordData GetClientInfoShared()
		{
			if (this.clientInfo != null)
			{
				return this.clientInfo;
			}
			return new RecordData(SessionController.DefaultTitle)
			{
				Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
				Code = EventReporter.ReportKeys.SecondKey.ToString()
			};
		}

		public RecordData GetClientInfoCurrent()
		{
			if (this.clientInfo != null)
			{
				return this.clientInfo;
			}
			return new RecordData(SessionController.DefaultTitle)
			{
				Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
				Code = EventReporter.ReportKeys.SecondKey.ToString()
			};
		}

		/// <summary>
		/// Same as GetClientInfo.
		/// </summary>
		public RecordData GetClientInfoSafe()
		{
			if (this.clientInfo != null)
			{
				return this.clientInfo;
			}
			return new RecordData(SessionController.DefaultTitle)
			{
				Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
				Code = EventReporter.ReportKeys.SecondKey.ToString()
			};
		}

		/// <summary>
		/// The IgnoreResult* methods have empty bodies and discard the record they receive.
		/// </summary>
		public void IgnoreResultEnd(ReportRecord record)
		{
		}

		public void IgnoreResultLast(ReportRecord record)
		{
		}

		public void IgnoreResultFinal(ReportRecord record)
		{
		}

		public void IgnoreResultAgain(ReportRecord record)
		{
		}

		public void IgnoreResult(ReportRecord record)
		{
		}

		public void IgnoreResultAlt(ReportRecord record)
		{
		}

		public void IgnoreResultLate(ReportRecord record)
		{
		}

		/// <summary>
		/// Raises OnWarning without passing the message on. The text reaches only the report,
		/// together with the current timestamp.
		/// </summary>
		private void HandleMessage(string message)
		{
			Action action = this.OnWarning;
			if (action != null)
			{
				action();
			}
			EventReporter.ReportTimedAlt(this.clientInfo.Code, this.placementKey, this.sessionTicket, message, SessionController.DefaultTitle, b.AdText.csC84bLb(), this.ReadTimestamp().ToString(CultureInfo.InvariantCulture), this.clientInfo.Category, this.clientInfo.Note, b.AdText.csC84bLb());
		}

		/// <summary>
		/// Raises OnSucceeded, then sends three reports in a fixed order. ReportMoneySync receives
		/// the timestamp as an invariant-culture string, and TrackRevenue receives it as the raw
		/// double from a separate read. NativeBridge.ReportTally runs last.
		/// </summary>
		private void HandleCompleted()
		{
			Action action = this.OnSucceeded;
			if (action != null)
			{
				action();
			}
			EventReporter.ReportMoneySync(this.clientInfo.Code, this.placementKey, this.sessionTicket, SessionController.DefaultTitle, b.AdText.csC84bLb(), this.ReadTimestamp().ToString(CultureInfo.InvariantCulture), this.clientInfo.Category, this.clientInfo.Note, b.AdText.csC84bLb());
			EventTracker.TrackRevenue(this.clientInfo.Code, this.placementKey, this.sessionTicket, SessionController.DefaultTitle, b.AdText.csC84bLb(), this.ReadTimestamp(), this.clientInfo.Category, this.clientInfo.Note, b.AdText.csC84bLb());
			NativeBridge.ReportTally();
		}

		/// <summary>
		/// The public Action fields are plain delegates, not events, so any caller can replace or
		/// invoke them. Each handler copies its field to a local before the null check, so a field
		/// cleared between the check and the call cannot throw.
		/// </summary>
		public Action OnReset;

		/// <summary>
		/// Receives the code and message from the controller's status change before the retry is
		/// scheduled.
		/// </summary>
		public Action<long, string> OnError;

		public Action OnSucceeded;

		public Action OnWarning;

		public Action OnClosed;

		public Action OnCancelled;

		/// <summary>
		/// Null until an InitSession* method runs, and replaced by a new instance on each later
		/// call.
		/// </summary>
		private AdController adController;

		private Action pendingCallback;

		/// <summary>
		/// Counts failures since the last started event and sets the exponent of the retry delay,
		/// which is capped at 6.
		/// </summary>
		private int retryCount;

		/// <summary>
		/// Holds the last key given to a LoadKeyed* method. It stays null until one runs, and the
		/// Reload* methods keep whatever is already stored.
		/// </summary>
		private string placementKey;

		/// <summary>
		/// Replaced on each InitSession* call and on each ReloadAd, and always kept equal to
		/// clientInfo.Description.
		/// </summary>
		private string sessionTicket;

		private RecordData clientInfo;

		/// <summary>
		/// Computed once when the type is initialized, and shared by every record and report in
		/// this class.
		/// </summary>
		private static readonly string DefaultTitle = b.AdText.OAkh_h4i();
	}
}
