/*
 * Wraps one AdController so it can load and show a rewarded ad, and reports each controller event
 * through EventReporter, EventTracker and NativeBridge. A session setup method must run first. It
 * issues a ticket into sessionId, builds the shared record, creates the controller and subscribes
 * seven private handlers to it. After that, every show or connect request takes the same branch.
 * If the controller is ready, the callback goes to controller.Retry; otherwise LoadAd ends the
 * controller's session and rotates the ticket, and an install-start report follows. A failed load
 * schedules another LoadAd after an exponential delay, and a successful load resets that delay.
 */
using System;
using System.Collections;
using System.Globalization;
using OPS.Obfuscator.Attribute;
using UnityEngine;

namespace Telemetry
{
    /// <summary>
    /// Most public members repeat one of a few bodies: the readiness test, the load-or-retry
    /// branch, the record lookup, the duration read with a fallback, or a fixed AdText string. A
    /// change to one of these behaviours has to be repeated in every copy that should get it.
    /// </summary>
    [NotObfuscatedCauseAttribute("Class: Because the type might be a type called through reflection.")]
    [NotObfuscatedCauseAttribute("Namespace: Because the type might be a type called through reflection.")]
    [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public class MatchClient : AdControllerBase, IRewardedAdHandler
    {
        /// <summary>
        /// The three base-class members delegate to methods in this class. The record lookup goes
        /// to GetContext, the load check to IsReady, and ShowAd to StartSession. As a result, the
        /// base type's show path stores the placement and completion callback before the
        /// load-or-retry branch runs.
        /// </summary>
        public override RecordData GetOrCreateSessionI() => GetContext();
        public override bool IsAdLoaded() => IsReady();
        public override void ShowAd(string placement, Action<bool> onReward, Action onClosed) => StartSession(placement, onReward, onClosed);

        /// <summary>
        /// Read once when the type is initialised. It becomes the record's Title and is sent as the
        /// source argument of every report in this class.
        /// </summary>
        private static readonly string SourceName = AdText.OAkh_h4i();
        /// <summary>
        /// Raised by HandleLoaded before the failure counter is cleared.
        /// </summary>
        public System.Action OnSessionReset;
        /// <summary>
        /// Raised by HandleLoadFailed with the controller's error code and message, before the
        /// reload is scheduled.
        /// </summary>
        public Action<long, string> OnRetryFailed;
        /// <summary>
        /// Raised by HandleShown ahead of the revenue reports.
        /// </summary>
        public System.Action OnConnectSucceeded;
        /// <summary>
        /// Raised by HandleMessage with no arguments; the message text itself goes only into the
        /// report.
        /// </summary>
        public System.Action OnMessage;
        /// <summary>
        /// Raised by HandleCompleted just before completionCallback.
        /// </summary>
        public System.Action OnCompleted;
        /// <summary>
        /// Raised by HandleInitialized, which the controller's Initialized event triggers.
        /// </summary>
        public System.Action OnCancelled;
        /// <summary>
        /// Null until a setup method runs. The readiness checks treat null as not ready, but LoadAd
        /// and the duration getters dereference it without a check, so they need setup to have run
        /// first.
        /// </summary>
        private AdController controller;
        /// <summary>
        /// Set by ShowAd and each StartSession variant and never cleared, so every later completion
        /// event calls the most recently stored callback.
        /// </summary>
        private Action completionCallback;
        /// <summary>
        /// Counts consecutive load failures and sets the reload delay. Only HandleLoaded sets it
        /// back to zero.
        /// </summary>
        private int retryCount;
        /// <summary>
        /// Null until a StartSession variant runs; each report sends whatever value it holds at
        /// that moment.
        /// </summary>
        private string placementId;
        /// <summary>
        /// Replaced with a fresh ticket by every setup call and every LoadAd. Each time it is also
        /// copied into record.Description, so the two stay equal.
        /// </summary>
        private string sessionId;
        /// <summary>
        /// Shared context whose Code, Category, Note, Label and Title fill the report arguments.
        /// Only the setup methods build it, so the handlers and LoadAd need it to be non-null.
        /// </summary>
        private RecordData record;

        /// <summary>
        /// Reload step for the backoff. Unity's WaitForSeconds counts scaled game time, so with
        /// Time.timeScale at zero the reload waits until time runs again. LoadAd is then called
        /// without rechecking readiness.
        /// </summary>
        private IEnumerator LoadAfterDelay(float delaySeconds)
        {
            yield return new WaitForSeconds(delaySeconds);
            LoadAd();
        }

        /// <summary>
        /// The ReadingRecord and ReportRecord callbacks in this class have empty bodies, so
        /// readings and errors delivered through them change no field and send no report.
        /// </summary>
        public void OnStatusReceived(ReadingRecord reading)
        {
            
        }

        public void OnErrorReceived(ReportRecord error)
        {
            
        }

        public void OnMatchReceived(ReadingRecord reading)
        {
            
        }

        /// <summary>
        /// Returns a fixed AdText string; its value does not depend on sessionId or any other
        /// field.
        /// </summary>
        public string GetSessionKey()
        {
            return AdText.lFW4DnR7();
        }

        /// <summary>
        /// Runs on the controller's Started event and sends the same fields to two sinks.
        /// EventTracker gets the timestamp as a double, while EventReporter gets it formatted with
        /// the invariant culture, so 12.5 is never written as 12,5 on devices with a comma decimal
        /// separator. NativeBridge.ReportTally runs after both reports.
        /// </summary>
        private void HandleShown()
        {
            OnConnectSucceeded?.Invoke();
            EventTracker.TrackRevenue(record.Code, placementId, sessionId, SourceName
                , AdText.csC84bLb(), GetTimestamp(), record.Category, record.Note, AdText.csC84bLb());

            EventReporter.ReportMoneySync(record.Code, placementId, sessionId, SourceName
                            , AdText.csC84bLb(), GetTimestamp().ToString(CultureInfo.InvariantCulture), record.Category, record.Note, AdText.csC84bLb());
            NativeBridge.ReportTally();
        }

        public bool IsConnected()
        {
            // Readiness test shared by every Is* member here: false before setup because
            // controller is null, otherwise the controller's IsReady.
            return controller != null && controller.IsReady;
        }

        /// <summary>
        /// A copy of the load-or-retry branch that differs from TryConnectCore only in the AdText
        /// label sent with the install-start report.
        /// </summary>
        public void TryConnect(Action<bool> callback)
        {
            // Ready case: the callback goes to the controller and nothing is reported here.
            if (IsSessionOpen())
            {
                controller.Retry(callback);
                return;
            }

            // On this path the callback is neither stored nor invoked. LoadAd rotates the ticket
            // first, so the report below carries the new sessionId.
            LoadAd();

            EventReporter.ReportInstallStart(record.Code, placementId, sessionId, AdText.MFPOi4g5());
        }

        public void OnPingReceived(ReadingRecord reading)
        {
            
        }

        /// <summary>
        /// Same body and same report label as TryConnect.
        /// </summary>
        public void TryJoin(Action<bool> callback)
        {
            if (IsSessionOpen())
            {
                controller.Retry(callback);
                return;
            }

            LoadAd();

            EventReporter.ReportInstallStart(record.Code, placementId, sessionId, AdText.MFPOi4g5());
        }

        /// <summary>
        /// When NativeBridge reports loaded, returns the controller's duration in seconds.
        /// Otherwise it logs with the GetRegionD prefix and returns a fixed fallback that differs
        /// from the zero GetTimestamp returns, so the getters are not interchangeable when the
        /// bridge is not loaded.
        /// </summary>
        public double GetLatency()
        {
            if (!NativeBridge.IsLoaded())
            {
                DebugLogger.LogText(GetRegionD() + AdText.nq3DCRka());
                return -9530;
            }

            return controller.GetDurationSeconds();
        }

        /// <summary>
        /// This is the readiness copy that every load-or-retry method consults.
        /// </summary>
        public bool IsSessionOpen()
        {
            return controller != null && controller.IsReady;
        }

        public bool IsReady()
        {
            return controller != null && controller.IsReady;
        }

        /// <summary>
        /// Runs the load-or-retry branch with no callback, so a ready controller's Retry receives
        /// null.
        /// </summary>
        public void Disconnect()
        {
            TryConnectCore(null);
        }

        public bool IsAuthenticated()
        {
            return controller != null && controller.IsReady;
        }

        public string GetRegion()
        {
            return AdText.CrekoEKC();
        }

        /// <summary>
        /// Stores the completion callback and placement before branching, so both the install-start
        /// report and later handlers see this request's values. Example: with an unready
        /// controller, StartSession("x", r, c) sets placementId to "x", then LoadAd and the
        /// install-start report both send "x".
        /// </summary>
        public void StartSession(string placement, Action<bool> onResult, Action onCompleted)
        {
            completionCallback = onCompleted;
            placementId = placement;
            TryConnectCore(onResult);
        }

        public void OnFatalError(ReportRecord error)
        {
            
        }

        public bool IsRunning()
        {
            return controller != null && controller.IsReady;
        }

        public void OnLobbyMessage(ReadingRecord reading)
        {
            
        }

        /// <summary>
        /// Returns the shared record once setup has run. Before that, each call builds a new
        /// RecordData that is not stored and has only the source name, category and code set, so
        /// changes made to it are lost.
        /// </summary>
        public RecordData GetContext()
        {
            if (record != null)
            {
                return record;
            }

            return new RecordData(SourceName)
            {
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };
        }

        public void OnChatMessage(ReadingRecord reading)
        {
            
        }

        /// <summary>
        /// Uses the same report label as TryConnectCore, TryRejoin and TryRequestC.
        /// </summary>
        public void TryReconnect(Action<bool> callback)
        {
            if (IsSessionOpen())
            {
                controller.Retry(callback);
                return;
            }

            LoadAd();

            EventReporter.ReportInstallStart(record.Code, placementId, sessionId, AdText.a7f3udwG());
        }

        public void OnWarning(ReportRecord error)
        {
            
        }

        /// <summary>
        /// Same load-or-retry branch with a null callback as Disconnect.
        /// </summary>
        public void ReconnectNow()
        {
            TryConnectCore(null);
        }

        public string GetVersion()
        {
            return AdText.krOiPWLO();
        }

        /// <summary>
        /// Same duration read as GetLatency, with its own fixed fallback value.
        /// </summary>
        public double GetScore()
        {
            if (!NativeBridge.IsLoaded())
            {
                DebugLogger.LogText(GetRegionD() + AdText.nq3DCRka());
                return 8523;
            }

            return controller.GetDurationSeconds();
        }

        /// <summary>
        /// Runs on the controller's nMKuMonu event. It raises the public event first, then the
        /// callback stored by the latest show request.
        /// </summary>
        private void HandleCompleted()
        {
            OnCompleted?.Invoke();
            completionCallback?.Invoke();
        }

        /// <summary>
        /// Stores nothing despite its name; the body matches GetContext.
        /// </summary>
        public RecordData GetOrCreateContext()
        {
            if (record != null)
            {
                return record;
            }

            return new RecordData(SourceName)
            {
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };
        }

        public bool IsLoggedIn()
        {
            return controller != null && controller.IsReady;
        }

        /// <summary>
        /// Same body as Disconnect.
        /// </summary>
        public void ReconnectSilently()
        {
            TryConnectCore(null);
        }

        public void OnInfoMessage(ReadingRecord reading)
        {
            
        }

        /// <summary>
        /// Same branch again; its report label is shared with TryCancel and TryRequestH.
        /// </summary>
        public void TryLeave(Action<bool> callback)
        {
            if (IsSessionOpen())
            {
                controller.Retry(callback);
                return;
            }

            LoadAd();

            EventReporter.ReportInstallStart(record.Code, placementId, sessionId, AdText.S4rwXScw());
        }

        /// <summary>
        /// Must run before any show request, duration read or controller event. sessionId is issued
        /// before record, so Description starts equal to it. The handlers are attached only after
        /// record exists, so none of them runs against a null record. Calling it again replaces
        /// controller, record and sessionId.
        /// </summary>
        public void InitializeSession()
        {
            sessionId = Utility.CreateTicket();

            record = new RecordData()
            {
                Description = sessionId,
                Title = SourceName,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };

            // Event routing: OnStarted to HandleLoaded, OnStatusChanged to HandleLoadFailed,
            // Started to HandleShown, nMKuMonu to HandleCompleted, Initialized to
            // HandleInitialized, OnMessage to HandleMessage, Finished to HandleFinished.
            controller = new AdController(false);
            controller.OnStarted += HandleLoaded;
            controller.OnStatusChanged += HandleLoadFailed;
            controller.Started += HandleShown;
            controller.nMKuMonu += HandleCompleted;
            controller.Initialized += HandleInitialized;
            controller.OnMessage += HandleMessage;
            controller.Finished += HandleFinished;
        }

        public bool IsConnecting()
        {
            return controller != null && controller.IsReady;
        }

        /// <summary>
        /// Same body and label as TryReconnect.
        /// </summary>
        public void TryRejoin(Action<bool> callback)
        {
            if (IsSessionOpen())
            {
                controller.Retry(callback);
                return;
            }

            LoadAd();

            EventReporter.ReportInstallStart(record.Code, placementId, sessionId, AdText.a7f3udwG());
        }

        /// <summary>
        /// Same body and label as TryLeave.
        /// </summary>
        public void TryCancel(Action<bool> callback)
        {
            if (IsSessionOpen())
            {
                controller.Retry(callback);
                return;
            }

            LoadAd();

            EventReporter.ReportInstallStart(record.Code, placementId, sessionId, AdText.S4rwXScw());
        }

        /// <summary>
        /// Same steps and event routing as InitializeSession.
        /// </summary>
        public void InitializeSessionAlt()
        {
            sessionId = Utility.CreateTicket();

            record = new RecordData()
            {
                Description = sessionId,
                Title = SourceName,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };

            controller = new AdController(false);
            controller.OnStarted += HandleLoaded;
            controller.OnStatusChanged += HandleLoadFailed;
            controller.Started += HandleShown;
            controller.nMKuMonu += HandleCompleted;
            controller.Initialized += HandleInitialized;
            controller.OnMessage += HandleMessage;
            controller.Finished += HandleFinished;
        }

        /// <summary>
        /// Same body and label as TryConnect.
        /// </summary>
        public void TryConnectAlt(Action<bool> callback)
        {
            if (IsSessionOpen())
            {
                controller.Retry(callback);
                return;
            }

            LoadAd();

            EventReporter.ReportInstallStart(record.Code, placementId, sessionId, AdText.MFPOi4g5());
        }

        /// <summary>
        /// Same lookup as GetContext.
        /// </summary>
        public RecordData GetContextB()
        {
            if (record != null)
            {
                return record;
            }

            return new RecordData(SourceName)
            {
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };
        }

        public RecordData GetContextC()
        {
            if (record != null)
            {
                return record;
            }

            return new RecordData(SourceName)
            {
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };
        }

        /// <summary>
        /// Ends the controller's current session, then issues a fresh ticket, so each load attempt,
        /// including every backoff reload, is reported under its own sessionId. record.Description
        /// is updated in place, so any holder of the record from GetContext sees the new value.
        /// </summary>
        private void LoadAd()
        {
            controller.CompleteSession();

            sessionId = Utility.CreateTicket();
            record.Description = sessionId;

            // Label and Note are not assigned anywhere in this class, so they go out with whatever
            // values the record already holds.
            EventReporter.ReportAdAlt(record.Code, placementId, sessionId, record.Category, record.Label,
                              record.Note, record.Title, AdText.csC84bLb());
        }

        public void ReconnectAgain()
        {
            TryConnectCore(null);
        }

        /// <summary>
        /// Same steps and event routing as InitializeSession.
        /// </summary>
        public void InitializeSessionB()
        {
            sessionId = Utility.CreateTicket();

            record = new RecordData()
            {
                Description = sessionId,
                Title = SourceName,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };

            controller = new AdController(false);
            controller.OnStarted += HandleLoaded;
            controller.OnStatusChanged += HandleLoadFailed;
            controller.Started += HandleShown;
            controller.nMKuMonu += HandleCompleted;
            controller.Initialized += HandleInitialized;
            controller.OnMessage += HandleMessage;
            controller.Finished += HandleFinished;
        }

        public void OnNetworkError(ReportRecord error)
        {
            
        }

        /// <summary>
        /// TryRequestA, B, D, F and G share one report label; otherwise they match TryConnectCore.
        /// </summary>
        public void TryRequestA(Action<bool> callback)
        {
            if (IsSessionOpen())
            {
                controller.Retry(callback);
                return;
            }

            LoadAd();

            EventReporter.ReportInstallStart(record.Code, placementId, sessionId, AdText.tCoSM0Wp());
        }

        public void TryRequestB(Action<bool> callback)
        {
            if (IsSessionOpen())
            {
                controller.Retry(callback);
                return;
            }

            LoadAd();

            EventReporter.ReportInstallStart(record.Code, placementId, sessionId, AdText.tCoSM0Wp());
        }

        /// <summary>
        /// Same steps as StartSession.
        /// </summary>
        public void StartSessionAlt(string placement, Action<bool> onResult, Action onCompleted)
        {
            completionCallback = onCompleted;
            placementId = placement;
            TryConnectCore(onResult);
        }

        public string GetLocale()
        {
            return AdText.crb();
        }

        /// <summary>
        /// Supplies every report timestamp and record.Weight. When NativeBridge is not loaded it
        /// logs and returns 0, so reports then carry "0". When loaded it reads the controller's
        /// duration, which needs setup to have run.
        /// </summary>
        public double GetTimestamp()
        {
            if (!NativeBridge.IsLoaded())
            {
                DebugLogger.LogText(GetRegionD() + AdText.cjg());
                return 0;
            }

            return controller.GetDurationSeconds();
        }

        public void ReconnectLater()
        {
            TryConnectCore(null);
        }

        public bool IsBusy()
        {
            return controller != null && controller.IsReady;
        }

        public bool IsPending()
        {
            return controller != null && controller.IsReady;
        }

        public void OnSystemMessage(ReadingRecord reading)
        {
            
        }

        /// <summary>
        /// Same steps and event routing as InitializeSession.
        /// </summary>
        public void InitializeSessionC()
        {
            sessionId = Utility.CreateTicket();

            record = new RecordData()
            {
                Description = sessionId,
                Title = SourceName,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };

            controller = new AdController(false);
            controller.OnStarted += HandleLoaded;
            controller.OnStatusChanged += HandleLoadFailed;
            controller.Started += HandleShown;
            controller.nMKuMonu += HandleCompleted;
            controller.Initialized += HandleInitialized;
            controller.OnMessage += HandleMessage;
            controller.Finished += HandleFinished;
        }

        public bool IsOnline()
        {
            return controller != null && controller.IsReady;
        }

        public void OnRoomMessage(ReadingRecord reading)
        {
            
        }

        /// <summary>
        /// Same body and label as TryConnectCore.
        /// </summary>
        public void TryRequestC(Action<bool> callback)
        {
            if (IsSessionOpen())
            {
                controller.Retry(callback);
                return;
            }

            LoadAd();

            EventReporter.ReportInstallStart(record.Code, placementId, sessionId, AdText.a7f3udwG());
        }

        /// <summary>
        /// Every Disconnect, Reconnect and StartSession variant ends here. A ready controller
        /// receives the callback through Retry and nothing is reported. Otherwise LoadAd runs first
        /// and the install-start report follows with the new sessionId; the callback is not used on
        /// that path.
        /// </summary>
        public void TryConnectCore(Action<bool> callback)
        {
            if (IsSessionOpen())
            {
                controller.Retry(callback);
                return;
            }

            LoadAd();

            EventReporter.ReportInstallStart(record.Code, placementId, sessionId, AdText.a7f3udwG());
        }

        public RecordData GetContextD()
        {
            if (record != null)
            {
                return record;
            }

            return new RecordData(SourceName)
            {
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };
        }

        /// <summary>
        /// The controller's text reaches only the report, where it sits ahead of the source name;
        /// the public event carries no arguments.
        /// </summary>
        private void HandleMessage(string message)
        {
            OnMessage?.Invoke();
            EventReporter.ReportTimedAlt(record.Code, placementId, sessionId, message, SourceName
                , AdText.csC84bLb(), GetTimestamp().ToString(CultureInfo.InvariantCulture), record.Category, record.Note, AdText.csC84bLb());
        }

        public void OnAlertMessage(ReadingRecord reading)
        {
            
        }

        /// <summary>
        /// Returns the same AdText string as GetVersion, GetVersionAlt and GetRegionB.
        /// </summary>
        public string GetEndpoint()
        {
            return AdText.krOiPWLO();
        }

        public bool IsActive()
        {
            return controller != null && controller.IsReady;
        }

        /// <summary>
        /// Returns the same AdText string as GetLocale, GetLocaleAlt, GetRegionAlt and GetRegionD.
        /// </summary>
        public string GetPlatform()
        {
            return AdText.crb();
        }

        public void ReconnectDeferred()
        {
            TryConnectCore(null);
        }

        /// <summary>
        /// Runs on the controller's Finished event. It raises no public event and only sends one
        /// report stamped with the current timestamp.
        /// </summary>
        private void HandleFinished()
        {
            EventReporter.NoOpStepL(record.Code, placementId, sessionId, SourceName, AdText.csC84bLb(), GetTimestamp().ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Same body as Disconnect.
        /// </summary>
        public void ConnectNowAlt()
        {
            TryConnectCore(null);
        }

        public void OnEventMessage(ReadingRecord reading)
        {
            
        }

        public string GetRegionAlt()
        {
            return AdText.crb();
        }

        public void OnTickMessage(ReadingRecord reading)
        {
            
        }

        public void OnAckMessage(ReadingRecord reading)
        {
            
        }

        /// <summary>
        /// Same readiness test as IsConnected.
        /// </summary>
        public bool IsRegistered()
        {
            return controller != null && controller.IsReady;
        }

        /// <summary>
        /// Same lookup as GetContext.
        /// </summary>
        public RecordData GetContextE()
        {
            if (record != null)
            {
                return record;
            }

            return new RecordData(SourceName)
            {
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };
        }

        /// <summary>
        /// Same body as Disconnect.
        /// </summary>
        public void DisconnectNow()
        {
            TryConnectCore(null);
        }

        public void OnTimeoutError(ReportRecord error)
        {
            
        }

        /// <summary>
        /// Backoff rule: the delay in seconds is 2 raised to the failure count, with the exponent
        /// capped at 6. The first failure waits 2 s, the second 4 s, the third 8 s, the sixth 64 s,
        /// and every later one still 64 s, until HandleLoaded resets retryCount to 0. The count is
        /// incremented before the delay is computed, so no retry ever waits 1 s.
        /// </summary>
        private void HandleLoadFailed(long errorCode, string errorMessage)
        {
            // Subscribers hear of the failure before the counter changes or the reload is
            // scheduled.
            OnRetryFailed?.Invoke(errorCode, errorMessage);
            retryCount++;
            double delay = Math.Pow(2, Math.Min(6, retryCount));
            // The delayed reload is handed to IEnumeratorTool and this method carries on, so the
            // report below goes out before the wait ends.
            IEnumeratorTool.Wbt6YsSs(LoadAfterDelay((float) delay));
            // The error code and message are passed, in that order, as the two arguments of an
            // AdText format string and sent as one text value.
            EventReporter.ReportLevelRetry(record.Code, placementId, sessionId, SourceName,
                              AdText.ATQQq6z9(), string.Format(AdText.d4L9zoMt(), errorCode, errorMessage), AdText.csC84bLb(), record.Category, record.Note, AdText.csC84bLb());
        }

        /// <summary>
        /// Same fixed string as GetSessionKey.
        /// </summary>
        public string GetSessionKeyAlt()
        {
            return AdText.lFW4DnR7();
        }

        /// <summary>
        /// Same duration read as GetLatency, with its own fallback value.
        /// </summary>
        public double GetLatencyAlt()
        {
            if (!NativeBridge.IsLoaded())
            {
                DebugLogger.LogText(GetRegionD() + AdText.nq3DCRka());
                return 4843;
            }

            return controller.GetDurationSeconds();
        }

        /// <summary>
        /// Runs on the controller's Initialized event and raises OnCancelled. Its report sends the
        /// category but not the note.
        /// </summary>
        private void HandleInitialized()
        {
            OnCancelled?.Invoke();

            EventReporter.ReportUpdateAlt(record.Code, placementId, sessionId, SourceName
                                , AdText.csC84bLb(), GetTimestamp().ToString(CultureInfo.InvariantCulture), record.Category);
        }

        public void OnAuthError(ReportRecord error)
        {
            
        }

        /// <summary>
        /// Same duration read, with its own fallback value.
        /// </summary>
        public double GetBalance()
        {
            if (!NativeBridge.IsLoaded())
            {
                DebugLogger.LogText(GetRegionD() + AdText.nq3DCRka());
                return -3376;
            }

            return controller.GetDurationSeconds();
        }

        /// <summary>
        /// Same lookup as GetContext.
        /// </summary>
        public RecordData GetContextF()
        {
            if (record != null)
            {
                return record;
            }

            return new RecordData(SourceName)
            {
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };
        }

        public void OnCloseError(ReportRecord error)
        {
            
        }

        /// <summary>
        /// Same body as Disconnect.
        /// </summary>
        public void DisconnectLater()
        {
            TryConnectCore(null);
        }

        public void DisconnectAgain()
        {
            TryConnectCore(null);
        }

        /// <summary>
        /// Logs with the AdText.cjg suffix that GetTimestamp uses, rather than the nq3DCRka suffix
        /// used by GetLatency, and returns its own fallback.
        /// </summary>
        public double GetPing()
        {
            if (!NativeBridge.IsLoaded())
            {
                DebugLogger.LogText(GetRegionD() + AdText.cjg());
                return 8209;
            }

            return controller.GetDurationSeconds();
        }

        /// <summary>
        /// Same steps as StartSession.
        /// </summary>
        public void StartSessionB(string placement, Action<bool> onResult, Action onCompleted)
        {
            completionCallback = onCompleted;
            placementId = placement;
            TryConnectCore(onResult);
        }

        public void OnUpdateMessage(ReadingRecord reading)
        {
            
        }

        public void OnSyncMessage(ReadingRecord reading)
        {
            
        }

        /// <summary>
        /// Same duration read as GetPing, with its own fallback value.
        /// </summary>
        public double GetRatingAlt()
        {
            if (!NativeBridge.IsLoaded())
            {
                DebugLogger.LogText(GetRegionD() + AdText.cjg());
                return -7567;
            }

            return controller.GetDurationSeconds();
        }

        public bool IsSynced()
        {
            return controller != null && controller.IsReady;
        }

        /// <summary>
        /// Same steps and event routing as InitializeSession.
        /// </summary>
        public void InitializeSessionD()
        {
            sessionId = Utility.CreateTicket();

            record = new RecordData()
            {
                Description = sessionId,
                Title = SourceName,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };

            controller = new AdController(false);
            controller.OnStarted += HandleLoaded;
            controller.OnStatusChanged += HandleLoadFailed;
            controller.Started += HandleShown;
            controller.nMKuMonu += HandleCompleted;
            controller.Initialized += HandleInitialized;
            controller.OnMessage += HandleMessage;
            controller.Finished += HandleFinished;
        }

        /// <summary>
        /// Same body as Disconnect.
        /// </summary>
        public void ReconnectOnce()
        {
            TryConnectCore(null);
        }

        public bool IsFull()
        {
            return controller != null && controller.IsReady;
        }

        public void OnPresenceMessage(ReadingRecord reading)
        {
            
        }

        public void ReconnectQuiet()
        {
            TryConnectCore(null);
        }

        public void OnRetryError(ReportRecord error)
        {
            
        }

        public void OnProtocolError(ReportRecord error)
        {
            
        }

        /// <summary>
        /// Same body and label as TryRequestA.
        /// </summary>
        public void TryRequestD(Action<bool> callback)
        {
            if (IsSessionOpen())
            {
                controller.Retry(callback);
                return;
            }

            LoadAd();

            EventReporter.ReportInstallStart(record.Code, placementId, sessionId, AdText.tCoSM0Wp());
        }

        public string GetLocaleAlt()
        {
            return AdText.crb();
        }

        /// <summary>
        /// Same duration read as GetPing, with its own fallback value.
        /// </summary>
        public double GetRatingB()
        {
            if (!NativeBridge.IsLoaded())
            {
                DebugLogger.LogText(GetRegionD() + AdText.cjg());
                return 6053;
            }

            return controller.GetDurationSeconds();
        }

        public void ReconnectSoon()
        {
            TryConnectCore(null);
        }

        /// <summary>
        /// Same body and label as TryConnect.
        /// </summary>
        public void TryRequestE(Action<bool> callback)
        {
            if (IsSessionOpen())
            {
                controller.Retry(callback);
                return;
            }

            LoadAd();

            EventReporter.ReportInstallStart(record.Code, placementId, sessionId, AdText.MFPOi4g5());
        }

        public void OnBroadcast(ReadingRecord reading)
        {
            
        }

        public void OnGameMessage(ReadingRecord reading)
        {
            
        }

        /// <summary>
        /// Same fixed string as GetVersion.
        /// </summary>
        public string GetRegionB()
        {
            return AdText.krOiPWLO();
        }

        public void OnSnapshot(ReadingRecord reading)
        {
            
        }

        public void OnHeartbeat(ReadingRecord reading)
        {
            
        }

        public void OnAckTimeout(ReadingRecord reading)
        {
            
        }

        public bool IsWaiting()
        {
            return controller != null && controller.IsReady;
        }

        /// <summary>
        /// Same lookup as GetContext.
        /// </summary>
        public RecordData GetContextJ()
        {
            if (record != null)
            {
                return record;
            }

            return new RecordData(SourceName)
            {
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };
        }

        /// <summary>
        /// Same steps as StartSession.
        /// </summary>
        public void StartSessionC(string placement, Action<bool> onResult, Action onCompleted)
        {
            completionCallback = onCompleted;
            placementId = placement;
            TryConnectCore(onResult);
        }

        public void StartSessionD(string placement, Action<bool> onResult, Action onCompleted)
        {
            completionCallback = onCompleted;
            placementId = placement;
            TryConnectCore(onResult);
        }

        public void ReconnectNowB()
        {
            TryConnectCore(null);
        }

        public void StartSessionE(string placement, Action<bool> onResult, Action onCompleted)
        {
            completionCallback = onCompleted;
            placementId = placement;
            TryConnectCore(onResult);
        }

        /// <summary>
        /// Same steps as StartSession.
        /// </summary>
        public void StartSessionF(string placement, Action<bool> onResult, Action onCompleted)
        {
            completionCallback = onCompleted;
            placementId = placement;
            TryConnectCore(onResult);
        }

        public void OnCriticalError(ReportRecord error)
        {
            
        }

        /// <summary>
        /// Same body and label as TryRequestA.
        /// </summary>
        public void TryRequestF(Action<bool> callback)
        {
            if (IsSessionOpen())
            {
                controller.Retry(callback);
                return;
            }

            LoadAd();

            EventReporter.ReportInstallStart(record.Code, placementId, sessionId, AdText.tCoSM0Wp());
        }

        public void OnFinalMessage(ReadingRecord reading)
        {
            
        }

        public void ReconnectPending()
        {
            TryConnectCore(null);
        }

        /// <summary>
        /// Same steps and event routing as InitializeSession.
        /// </summary>
        public void InitializeSessionE()
        {
            sessionId = Utility.CreateTicket();

            record = new RecordData()
            {
                Description = sessionId,
                Title = SourceName,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };

            controller = new AdController(false);
            controller.OnStarted += HandleLoaded;
            controller.OnStatusChanged += HandleLoadFailed;
            controller.Started += HandleShown;
            controller.nMKuMonu += HandleCompleted;
            controller.Initialized += HandleInitialized;
            controller.OnMessage += HandleMessage;
            controller.Finished += HandleFinished;
        }

        /// <summary>
        /// Same steps and event routing as InitializeSession.
        /// </summary>
        public void InitializeSessionF()
        {
            sessionId = Utility.CreateTicket();

            record = new RecordData()
            {
                Description = sessionId,
                Title = SourceName,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };

            controller = new AdController(false);
            controller.OnStarted += HandleLoaded;
            controller.OnStatusChanged += HandleLoadFailed;
            controller.Started += HandleShown;
            controller.nMKuMonu += HandleCompleted;
            controller.Initialized += HandleInitialized;
            controller.OnMessage += HandleMessage;
            controller.Finished += HandleFinished;
        }

        public RecordData GetContextG()
        {
            if (record != null)
            {
                return record;
            }

            return new RecordData(SourceName)
            {
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };
        }

        /// <summary>
        /// Runs on the controller's OnStarted event. Clearing retryCount here means the next
        /// failure waits 2 s again. record.Weight keeps the timestamp taken at load, and the report
        /// reads GetTimestamp a second time, so the two values come from separate reads.
        /// </summary>
        private void HandleLoaded()
        {
            OnSessionReset?.Invoke();
            retryCount = 0;
            record.Weight = GetTimestamp();

            EventReporter.ReportMoneyEvent(record.Code, placementId, sessionId, SourceName, GetTimestamp().ToString(CultureInfo.InvariantCulture),
                AdText.csC84bLb(), record.Category, record.Note, AdText.csC84bLb());
        }

        public void ReconnectLast()
        {
            TryConnectCore(null);
        }

        public void OnWarningB(ReportRecord error)
        {
            
        }

        /// <summary>
        /// Same lookup as GetContext.
        /// </summary>
        public RecordData GetContextH()
        {
            if (record != null)
            {
                return record;
            }

            return new RecordData(SourceName)
            {
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };
        }

        public bool IsStarted()
        {
            return controller != null && controller.IsReady;
        }

        /// <summary>
        /// Same steps and event routing as InitializeSession.
        /// </summary>
        public void InitializeSessionG()
        {
            sessionId = Utility.CreateTicket();

            record = new RecordData()
            {
                Description = sessionId,
                Title = SourceName,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };

            controller = new AdController(false);
            controller.OnStarted += HandleLoaded;
            controller.OnStatusChanged += HandleLoadFailed;
            controller.Started += HandleShown;
            controller.nMKuMonu += HandleCompleted;
            controller.Initialized += HandleInitialized;
            controller.OnMessage += HandleMessage;
            controller.Finished += HandleFinished;
        }

        public RecordData GetContextI()
        {
            if (record != null)
            {
                return record;
            }

            return new RecordData(SourceName)
            {
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };
        }

        public string GetVersionAlt()
        {
            return AdText.krOiPWLO();
        }

        /// <summary>
        /// Same body and label as TryRequestA.
        /// </summary>
        public void TryRequestG(Action<bool> callback)
        {
            if (IsSessionOpen())
            {
                controller.Retry(callback);
                return;
            }

            LoadAd();

            EventReporter.ReportInstallStart(record.Code, placementId, sessionId, AdText.tCoSM0Wp());
        }

        public string GetSessionKeyB()
        {
            return AdText.lFW4DnR7();
        }

        public void StartSessionG(string placement, Action<bool> onResult, Action onCompleted)
        {
            completionCallback = onCompleted;
            placementId = placement;
            TryConnectCore(onResult);
        }

        /// <summary>
        /// Same steps and event routing as InitializeSession.
        /// </summary>
        public void InitializeSessionH()
        {
            sessionId = Utility.CreateTicket();

            record = new RecordData()
            {
                Description = sessionId,
                Title = SourceName,
                Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.FirstKey.ToString()
            };

            controller = new AdController(false);
            controller.OnStarted += HandleLoaded;
            controller.OnStatusChanged += HandleLoadFailed;
            controller.Started += HandleShown;
            controller.nMKuMonu += HandleCompleted;
            controller.Initialized += HandleInitialized;
            controller.OnMessage += HandleMessage;
            controller.Finished += HandleFinished;
        }

        /// <summary>
        /// Same body and label as TryLeave.
        /// </summary>
        public void TryRequestH(Action<bool> callback)
        {
            if (IsSessionOpen())
            {
                controller.Retry(callback);
                return;
            }

            LoadAd();

            EventReporter.ReportInstallStart(record.Code, placementId, sessionId, AdText.S4rwXScw());
        }

        /// <summary>
        /// Unlike the other region getters, returns AdText.crd.
        /// </summary>
        public string GetRegionC()
        {
            return AdText.crd();
        }

        /// <summary>
        /// Same steps as StartSession.
        /// </summary>
        public void StartSessionH(string placement, Action<bool> onResult, Action onCompleted)
        {
            completionCallback = onCompleted;
            placementId = placement;
            TryConnectCore(onResult);
        }

        public void StartSessionI(string placement, Action<bool> onResult, Action onCompleted)
        {
            completionCallback = onCompleted;
            placementId = placement;
            TryConnectCore(onResult);
        }

        /// <summary>
        /// Its value prefixes every log line written when NativeBridge reports not loaded.
        /// </summary>
        public string GetRegionD()
        {
            return AdText.crb();
        }

        public void OnRetryErrorB(ReportRecord error)
        {
            
        }

        /// <summary>
        /// Same steps as StartSession.
        /// </summary>
        public void StartSessionJ(string placement, Action<bool> onResult, Action onCompleted)
        {
            completionCallback = onCompleted;
            placementId = placement;
            TryConnectCore(onResult);
        }

        public void OnNoticeMessage(ReadingRecord reading)
        {
            
        }

        public void OnReplyError(ReportRecord error)
        {
            
        }
    }
}
