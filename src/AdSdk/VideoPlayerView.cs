/*
 * Wraps a web view as a video player. Loading builds a page from a shared template, filling in the
 * video URL, the type and an enabled or disabled option, and passes it to the base class to show
 * or load. After that the page is steered by sending script strings to webView.EvaluateJS. Replies
 * from the page arrive as strings at OnUrlChanged and at a family of protected virtual handlers;
 * each one first calls WebViewBase's OnUrlChanged, then checks the string against one set of event
 * texts and raises the matching Action fields. The enabled flag is read only when a page is built
 * and when a refresh or reset method runs, so set it before loading or follow the change with one
 * of those methods.
 */
using System;
using UnityEngine;

namespace AdSdk
{
    /// <summary>
    /// Player built on WebViewBase. Callers attach handlers to the Action fields, set Enabled, call
    /// one of the load or play methods, and then control playback with the Evaluate methods. The
    /// two constructor callbacks go straight to the base class. webView, viewName, ShowContent,
    /// LoadContent and RefreshContent are used here but not declared here.
    /// </summary>
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public class VideoPlayerView : WebViewBase
    {
        /// <summary>
        /// These are public delegate fields, not events, so any holder of the view can assign to
        /// one (which replaces every earlier subscriber) or invoke it. Each dispatcher raises a
        /// field only when it is non-null. OnReady fires when a message equals the ready text of
        /// that dispatcher's set.
        /// </summary>
        public Action OnReady;
        public Action OnEnded;
        public Action OnPlay;
        public Action OnPause;
        public Action OnStop;
        public Action OnSeek;
        /// <summary>
        /// Raised by HandleRefresh only after RefreshContent has returned.
        /// </summary>
        public Action OnRefreshed;
        /// <summary>
        /// Raised through HandleLoadStarted when a load-start text arrives. None of the load or
        /// play methods in this class raise it directly.
        /// </summary>
        public Action OnLoadStarted;
        /// <summary>
        /// Receives only the text after the '@' of a prefixed message, and only when the message
        /// holds exactly one '@'; see HandleMessage.
        /// </summary>
        public Action<string> OnMessage;
        /// <summary>
        /// Raised through HandleClosed when a close text arrives.
        /// </summary>
        public Action OnClosed;

        /// <summary>
        /// Starts false, so a page built before Enabled is set gets the DisabledValue() option.
        /// Only ApplyEnabledState and BuildVideoSource read it. Changing it does not touch a page
        /// that is already loaded until a refresh or reset method runs.
        /// </summary>
        private bool enabled = false;
        /// <summary>
        /// Static readonly: it is fetched once, when the type is initialized, and every instance
        /// shares it. BuildVideoSource leaves it unchanged because string.Replace returns a new
        /// string.
        /// </summary>
        private static readonly string videoTemplate = LocalizedStrings.Messages.VideoTemplate();

        /// <summary>
        /// Resets through WebViewBase.ResetPlayback, then sends the enabled-state script, then the
        /// init script. The base. call is non-virtual, so this class's ResetPlayback override does
        /// not run and each script goes out once. RefreshPlayerState, RefreshPlayerDisplay,
        /// RefreshPlayerPosition, RefreshPlayerVolume, RefreshPlaybackStatus,
        /// RefreshPlaybackPosition, RefreshPlayerSpeed and the ResetPlayback override run the same
        /// three steps in the same order.
        /// </summary>
        public virtual void RefreshScriptState()
        {
            base.ResetPlayback();

            ApplyEnabledState();
            ApplyInitScript();
        }

        /// <summary>
        /// Sends the fixed ControlScript() string and takes no input. EvaluateStopScript,
        /// EvaluatePauseScript, EvaluateHaltScript and EvaluateResumeScript send that same string.
        /// </summary>
        public void EvaluateBasicScript()
        {
            string script = (LocalizedStrings.Messages.ControlScript());
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Puts value between CallPrefix1() and CallSuffix1() exactly as given, with no escaping. A
        /// null value concatenates as an empty string, so only the prefix and suffix are sent.
        /// EvaluateTaggedScript, EvaluateQuotedScript, EvaluateBracketedScript and
        /// EvaluateFramedScript build the same string for the same value.
        /// </summary>
        public void EvaluateWrappedScript(string value)
        {
            string script = LocalizedStrings.Messages.CallPrefix1() + value + LocalizedStrings.Messages.CallSuffix1();
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// A plain get and set over the enabled field. The setter sends no script, so the page
        /// keeps its old option until ApplyEnabledState runs through a refresh or reset method.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Same base reset, enabled-state script and init script as RefreshScriptState.
        /// </summary>
        public virtual void RefreshPlayerState()
        {
            base.ResetPlayback();

            ApplyEnabledState();
            ApplyInitScript();
        }

        /// <summary>
        /// Wraps value in CallPrefix2() and CallSuffix2(). EvaluateDecoratedScript,
        /// EvaluateDelimitedScript and EvaluateReplacedScript produce the same script for the same
        /// value.
        /// </summary>
        public void EvaluatePrefixedScript(string value)
        {
            string script = LocalizedStrings.Messages.CallPrefix2() + value + LocalizedStrings.Messages.CallSuffix2();
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Dispatcher for the event texts numbered 1, which OnCommandReceived and
        /// OnPlayerActionReceived also check. Every check is its own if, not an else-if, so a
        /// message matching several texts fires each match in the order written. Equals(string)
        /// compares ordinally and is case-sensitive. A message that matches nothing only reaches
        /// the base handler.
        /// </summary>
        protected virtual void OnMessageReceived(string message)
        {
            // base.OnUrlChanged binds to WebViewBase's version, so the OnUrlChanged override in
            // this class is not entered from here. If the base call returns, a null message throws
            // NullReferenceException at the first Equals.
            base.OnUrlChanged(message);

            // On a match the log text numbered 1 is written, then OnPlay is raised if a subscriber
            // is attached. The pause, stop, seek, ready and ended branches below follow the same
            // pattern.
            if (message.Equals(LocalizedStrings.Messages.PlayEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PlayLog1()));
                if (OnPlay != null)
                {
                    OnPlay();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.PauseEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PauseLog1()));
                if (OnPause != null)
                {
                    OnPause();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.StopEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.StopLog1()));
                if (OnStop != null)
                {
                    OnStop();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.SeekEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.SeekLog1()));
                if (OnSeek != null)
                {
                    OnSeek();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.ReadyEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.ReadyLog1()));
                if (OnReady != null)
                {
                    OnReady();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.EndedEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.EndedLog1()));
                if (OnEnded != null)
                {
                    OnEnded();
                }
            }
            // Refresh and load-start go through private helpers instead of raising a field
            // directly. HandleRefresh also calls RefreshContent before it notifies.
            if (message.Equals(LocalizedStrings.Messages.RefreshEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.RefreshLog1()));
                HandleRefresh();
            }
            if (message.Equals(LocalizedStrings.Messages.LoadStartEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.LoadStartLog1()));
                HandleLoadStarted();
            }
            // StartsWith(string) uses the current culture by default, unlike the ordinal Equals
            // checks around it. The whole raw message is logged, then HandleMessage extracts the
            // payload.
            if (message.StartsWith(LocalizedStrings.Messages.MessagePrefix1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.MessageLog1() + message));
                HandleMessage(message);
            }
            // The close check comes last, so on a message that also matched an earlier text,
            // OnClosed is raised after the others.
            if (message.Equals(LocalizedStrings.Messages.CloseEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.CloseLog1()));
                HandleClosed();
            }
        }

        /// <summary>
        /// Calls WebViewBase.ResetPresentation directly and skips this class's ResetPresentation
        /// override, which itself only forwards to the base. ResetSurface, ResetOverlay,
        /// ResetCaption, ResetTimeline, ResetLayout, ResetControls, ResetOverlayView,
        /// ResetVideoView and ResetVideoSurface have the same body.
        /// </summary>
        protected virtual void ResetView()
        {
            base.ResetPresentation();
        }

        /// <summary>
        /// Dispatcher for the texts numbered 2, which OnEventReceived also checks. Its logs use the
        /// log texts numbered 2. The order of checks and the raised fields match OnMessageReceived.
        /// </summary>
        protected virtual void OnNotificationReceived(string message)
        {
            // Runs the base handling before any check, as in every dispatcher in this class.
            base.OnUrlChanged(message);

            if (message.Equals(LocalizedStrings.Messages.PlayEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PlayLog2()));
                if (OnPlay != null)
                {
                    OnPlay();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.PauseEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PauseLog2()));
                if (OnPause != null)
                {
                    OnPause();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.StopEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.StopLog2()));
                if (OnStop != null)
                {
                    OnStop();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.SeekEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.SeekLog2()));
                if (OnSeek != null)
                {
                    OnSeek();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.ReadyEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.ReadyLog2()));
                if (OnReady != null)
                {
                    OnReady();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.EndedEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.EndedLog2()));
                if (OnEnded != null)
                {
                    OnEnded();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.RefreshEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.RefreshLog2()));
                HandleRefresh();
            }
            if (message.Equals(LocalizedStrings.Messages.LoadStartEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.LoadStartLog2()));
                HandleLoadStarted();
            }
            // Matches on MessagePrefix2(), then logs MessageLog2() followed by the full raw
            // message before HandleMessage splits it.
            if (message.StartsWith(LocalizedStrings.Messages.MessagePrefix2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.MessageLog2() + message));
                HandleMessage(message);
            }
            if (message.Equals(LocalizedStrings.Messages.CloseEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.CloseLog2()));
                HandleClosed();
            }
        }

        /// <summary>
        /// Forwards to WebViewBase.ResetPresentation, the same as ResetView.
        /// </summary>
        protected virtual void ResetSurface()
        {
            base.ResetPresentation();
        }

        /// <summary>
        /// Forwards to WebViewBase.ResetPresentation, the same as ResetView.
        /// </summary>
        protected virtual void ResetOverlay()
        {
            base.ResetPresentation();
        }

        /// <summary>
        /// Sent after ApplyEnabledState in every refresh method and in ResetPlayback. Nothing is
        /// added to the string, so each call sends the same init script.
        /// </summary>
        private void ApplyInitScript()
        {
            string script = (LocalizedStrings.Messages.InitScript());
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Wraps value in CallPrefix3() and CallSuffix3(). EvaluateStateScript and
        /// EvaluateTrackedScript build the same string.
        /// </summary>
        public void EvaluateSuffixedScript(string value)
        {
            string script = LocalizedStrings.Messages.CallPrefix3() + value + LocalizedStrings.Messages.CallSuffix3();
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Uses the CallPrefix2() and CallSuffix2() pair, so it sends what EvaluatePrefixedScript
        /// sends for the same value.
        /// </summary>
        public void EvaluateDecoratedScript(string value)
        {
            string script = LocalizedStrings.Messages.CallPrefix2() + value + LocalizedStrings.Messages.CallSuffix2();
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Wraps value in CallPrefix4() and CallSuffix4(). EvaluateSurroundedScript is the only
        /// other method using this pair.
        /// </summary>
        public void EvaluateEnclosedScript(string value)
        {
            string script = LocalizedStrings.Messages.CallPrefix4() + value + LocalizedStrings.Messages.CallSuffix4();
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Uses the same texts, logs and order as OnNotificationReceived. A message equal to
        /// PlayEvent2() raises OnPlay, RefreshEvent2() runs HandleRefresh, and so on through
        /// CloseEvent2().
        /// </summary>
        protected virtual void OnEventReceived(string message)
        {
            base.OnUrlChanged(message);

            if (message.Equals(LocalizedStrings.Messages.PlayEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PlayLog2()));
                if (OnPlay != null)
                {
                    OnPlay();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.PauseEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PauseLog2()));
                if (OnPause != null)
                {
                    OnPause();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.StopEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.StopLog2()));
                if (OnStop != null)
                {
                    OnStop();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.SeekEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.SeekLog2()));
                if (OnSeek != null)
                {
                    OnSeek();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.ReadyEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.ReadyLog2()));
                if (OnReady != null)
                {
                    OnReady();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.EndedEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.EndedLog2()));
                if (OnEnded != null)
                {
                    OnEnded();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.RefreshEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.RefreshLog2()));
                HandleRefresh();
            }
            if (message.Equals(LocalizedStrings.Messages.LoadStartEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.LoadStartLog2()));
                HandleLoadStarted();
            }
            // Any message beginning with MessagePrefix2() goes to HandleMessage, even if it was
            // not matched by an earlier check.
            if (message.StartsWith(LocalizedStrings.Messages.MessagePrefix2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.MessageLog2() + message));
                HandleMessage(message);
            }
            if (message.Equals(LocalizedStrings.Messages.CloseEvent2()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.CloseLog2()));
                HandleClosed();
            }
        }

        /// <summary>
        /// The single place that raises OnLoadStarted, reached from each dispatcher's load-start
        /// branch. When no subscriber is attached, nothing happens beyond the log line the caller
        /// already wrote.
        /// </summary>
        private void HandleLoadStarted()
        {
            if (OnLoadStarted != null)
            {
                OnLoadStarted();
            }
        }

        /// <summary>
        /// Checks the numbered-1 texts exactly as OnMessageReceived does. The two are separate
        /// virtual methods, so overriding one leaves the other unchanged.
        /// </summary>
        protected virtual void OnCommandReceived(string message)
        {
            base.OnUrlChanged(message);

            if (message.Equals(LocalizedStrings.Messages.PlayEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PlayLog1()));
                if (OnPlay != null)
                {
                    OnPlay();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.PauseEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PauseLog1()));
                if (OnPause != null)
                {
                    OnPause();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.StopEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.StopLog1()));
                if (OnStop != null)
                {
                    OnStop();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.SeekEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.SeekLog1()));
                if (OnSeek != null)
                {
                    OnSeek();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.ReadyEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.ReadyLog1()));
                if (OnReady != null)
                {
                    OnReady();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.EndedEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.EndedLog1()));
                if (OnEnded != null)
                {
                    OnEnded();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.RefreshEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.RefreshLog1()));
                HandleRefresh();
            }
            if (message.Equals(LocalizedStrings.Messages.LoadStartEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.LoadStartLog1()));
                HandleLoadStarted();
            }
            if (message.StartsWith(LocalizedStrings.Messages.MessagePrefix1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.MessageLog1() + message));
                HandleMessage(message);
            }
            if (message.Equals(LocalizedStrings.Messages.CloseEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.CloseLog1()));
                HandleClosed();
            }
        }

        /// <summary>
        /// Uses the CallPrefix3() and CallSuffix3() pair, as EvaluateSuffixedScript does.
        /// </summary>
        public void EvaluateStateScript(string value)
        {
            string script = LocalizedStrings.Messages.CallPrefix3() + value + LocalizedStrings.Messages.CallSuffix3();
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Appends EnabledValue() or DisabledValue() to EnabledScript(), depending on the flag at
        /// call time, and sends the result. With Enabled true, the sent text is EnabledScript()
        /// followed by EnabledValue(). BuildVideoSource appends the same pair of values, so a
        /// freshly built page and a later refresh carry the same option text.
        /// </summary>
        private void ApplyEnabledState()
        {
            string script = (LocalizedStrings.Messages.EnabledScript());
            // The choice is made on each call, so toggling Enabled reaches the page only at the
            // next refresh or reset.
            if (Enabled) script += (LocalizedStrings.Messages.EnabledValue()); else script += (LocalizedStrings.Messages.DisabledValue());
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Public override that re-sends the enabled state and the init script after the base
        /// reset. Virtual dispatch sends a ResetPlayback call made through a WebViewBase reference
        /// here as well, so a base-level reset of this view also restores both scripts.
        /// </summary>
        public override void ResetPlayback()
        {
            base.ResetPlayback();

            ApplyEnabledState();
            ApplyInitScript();
        }

        /// <summary>
        /// The third method on the CallPrefix3() and CallSuffix3() pair.
        /// </summary>
        public void EvaluateTrackedScript(string value)
        {
            string script = LocalizedStrings.Messages.CallPrefix3() + value + LocalizedStrings.Messages.CallSuffix3();
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Dispatcher for the texts numbered 3, which OnPlayerStateReceived and OnRequestReceived
        /// also check. Each branch raises the same Action or helper as in the numbered-1
        /// dispatchers; only the texts compared and logged differ.
        /// </summary>
        protected virtual void OnPlayerNotificationReceived(string message)
        {
            base.OnUrlChanged(message);

            if (message.Equals(LocalizedStrings.Messages.PlayEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PlayLog3()));
                if (OnPlay != null)
                {
                    OnPlay();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.PauseEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PauseLog3()));
                if (OnPause != null)
                {
                    OnPause();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.StopEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.StopLog3()));
                if (OnStop != null)
                {
                    OnStop();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.SeekEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.SeekLog3()));
                if (OnSeek != null)
                {
                    OnSeek();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.ReadyEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.ReadyLog3()));
                if (OnReady != null)
                {
                    OnReady();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.EndedEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.EndedLog3()));
                if (OnEnded != null)
                {
                    OnEnded();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.RefreshEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.RefreshLog3()));
                HandleRefresh();
            }
            if (message.Equals(LocalizedStrings.Messages.LoadStartEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.LoadStartLog3()));
                HandleLoadStarted();
            }
            // Whichever prefix matched, HandleMessage always splits on '@'.
            if (message.StartsWith(LocalizedStrings.Messages.MessagePrefix3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.MessageLog3() + message));
                HandleMessage(message);
            }
            if (message.Equals(LocalizedStrings.Messages.CloseEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.CloseLog3()));
                HandleClosed();
            }
        }

        /// <summary>
        /// Returns the enabled field, the same value as the Enabled getter. ReadEnabledFlag,
        /// QueryEnabledFlag and GetEnabledFlag return the same field.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool IsEnabledFlag()
        {
            return enabled;
        }

        /// <summary>
        /// Builds the page from the template, logs the full HTML between LoadLogPrefix() and
        /// LoadLogSuffix(), and passes it to ShowContent with LoadCommand() and four zero
        /// arguments. It does not call the base LoadVideoWithCallback and takes no callback.
        /// mimeType defaults to "video/mp4".
        /// </summary>
        public virtual void LoadVideoSource(string url, string mimeType = "video/mp4")
        {
            string html = BuildVideoSource(url, mimeType);
            // The complete generated HTML, including the URL, goes to the debug log.
            global::DebugLog.Log(LocalizedStrings.Messages.LoadLogPrefix() + html + LocalizedStrings.Messages.LoadLogSuffix());
            ShowContent(LocalizedStrings.Messages.LoadCommand(), 0, 0, 0, 0, html);
        }

        /// <summary>
        /// Same base reset, enabled-state script and init script as RefreshScriptState.
        /// </summary>
        public virtual void RefreshPlayerDisplay()
        {
            base.ResetPlayback();

            ApplyEnabledState();
            ApplyInitScript();
        }

        /// <summary>
        /// Adds nothing to the base behaviour; the error string reaches WebViewBase.OnErrorRaised
        /// unchanged.
        /// </summary>
        protected override void OnErrorRaised(string error)
        {
            base.OnErrorRaised(error);
        }

        /// <summary>
        /// Uses the CallPrefix4() and CallSuffix4() pair, the same as EvaluateEnclosedScript.
        /// </summary>
        public void EvaluateSurroundedScript(string value)
        {
            string script = LocalizedStrings.Messages.CallPrefix4() + value + LocalizedStrings.Messages.CallSuffix4();
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// A numbered-3 dispatcher with the same checks, logs and order as
        /// OnPlayerNotificationReceived.
        /// </summary>
        protected virtual void OnPlayerStateReceived(string message)
        {
            base.OnUrlChanged(message);

            if (message.Equals(LocalizedStrings.Messages.PlayEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PlayLog3()));
                if (OnPlay != null)
                {
                    OnPlay();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.PauseEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PauseLog3()));
                if (OnPause != null)
                {
                    OnPause();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.StopEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.StopLog3()));
                if (OnStop != null)
                {
                    OnStop();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.SeekEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.SeekLog3()));
                if (OnSeek != null)
                {
                    OnSeek();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.ReadyEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.ReadyLog3()));
                if (OnReady != null)
                {
                    OnReady();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.EndedEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.EndedLog3()));
                if (OnEnded != null)
                {
                    OnEnded();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.RefreshEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.RefreshLog3()));
                HandleRefresh();
            }
            if (message.Equals(LocalizedStrings.Messages.LoadStartEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.LoadStartLog3()));
                HandleLoadStarted();
            }
            // A prefixed message is logged with MessageLog3() before it is split.
            if (message.StartsWith(LocalizedStrings.Messages.MessagePrefix3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.MessageLog3() + message));
                HandleMessage(message);
            }
            if (message.Equals(LocalizedStrings.Messages.CloseEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.CloseLog3()));
                HandleClosed();
            }
        }

        /// <summary>
        /// Uses the CallPrefix1() and CallSuffix1() pair, as EvaluateWrappedScript does.
        /// </summary>
        public void EvaluateTaggedScript(string value)
        {
            string script = LocalizedStrings.Messages.CallPrefix1() + value + LocalizedStrings.Messages.CallSuffix1();
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Uses the CallPrefix1() and CallSuffix1() pair, as EvaluateWrappedScript does.
        /// </summary>
        public void EvaluateQuotedScript(string value)
        {
            string script = LocalizedStrings.Messages.CallPrefix1() + value + LocalizedStrings.Messages.CallSuffix1();
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Sends the fixed AudioScript() string unchanged. EvaluateUnmuteScript and
        /// EvaluateVolumeScript send the same string.
        /// </summary>
        public void EvaluateMuteScript()
        {
            string script = (LocalizedStrings.Messages.AudioScript());
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Override of the base URL hook. Of all the dispatchers here, this is the only one the
        /// base class can reach through virtual dispatch. It uses the unnumbered texts and, unlike
        /// the numbered dispatchers, logs the matched event text itself rather than a separate log
        /// text. OnPlayerUrlChanged applies the same checks.
        /// </summary>
        protected override void OnUrlChanged(string message)
        {
            // The base handling runs first, so subscribers see the view after the base has
            // processed the same string.
            base.OnUrlChanged(message);

            if (message.Equals(LocalizedStrings.Messages.PlayEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PlayEvent()));
                if (OnPlay != null)
                {
                    OnPlay();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.PauseEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PauseEvent()));
                if (OnPause != null)
                {
                    OnPause();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.StopEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.StopEvent()));
                if (OnStop != null)
                {
                    OnStop();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.SeekEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.SeekEvent()));
                if (OnSeek != null)
                {
                    OnSeek();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.ReadyEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.ReadyEvent()));
                if (OnReady != null)
                {
                    OnReady();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.EndedEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.EndedEvent()));
                if (OnEnded != null)
                {
                    OnEnded();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.RefreshEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.RefreshEvent()));
                HandleRefresh();
            }
            if (message.Equals(LocalizedStrings.Messages.LoadStartEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.LoadStartEvent()));
                HandleLoadStarted();
            }
            // The prefix match uses MessagePrefix(), while the log line uses MessageLogPrefix()
            // plus the raw message.
            if (message.StartsWith(LocalizedStrings.Messages.MessagePrefix()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.MessageLogPrefix() + message));
                HandleMessage(message);
            }
            // A message equal to CloseEvent() raises only OnClosed. No reset or unload is done
            // here.
            if (message.Equals(LocalizedStrings.Messages.CloseEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.CloseEvent()));
                HandleClosed();
            }
        }

        /// <summary>
        /// Returns the same enabled field as IsEnabledFlag.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool ReadEnabledFlag()
        {
            return enabled;
        }

        /// <summary>
        /// Uses the CallPrefix1() and CallSuffix1() pair, as EvaluateWrappedScript does.
        /// </summary>
        public void EvaluateBracketedScript(string value)
        {
            string script = LocalizedStrings.Messages.CallPrefix1() + value + LocalizedStrings.Messages.CallSuffix1();
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Sends AudioScript() unchanged, the same text as EvaluateMuteScript.
        /// </summary>
        public void EvaluateUnmuteScript()
        {
            string script = (LocalizedStrings.Messages.AudioScript());
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Dispatcher for the texts numbered 4, which OnPlayerMessageReceived, OnPlayerDataReceived
        /// and OnPlayerStatusReceived also check. The branches raise the same fields as the other
        /// dispatchers.
        /// </summary>
        protected virtual void OnSourceReceived(string message)
        {
            base.OnUrlChanged(message);

            if (message.Equals(LocalizedStrings.Messages.PlayEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PlayLog4()));
                if (OnPlay != null)
                {
                    OnPlay();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.PauseEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PauseLog4()));
                if (OnPause != null)
                {
                    OnPause();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.StopEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.StopLog4()));
                if (OnStop != null)
                {
                    OnStop();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.SeekEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.SeekLog4()));
                if (OnSeek != null)
                {
                    OnSeek();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.ReadyEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.ReadyLog4()));
                if (OnReady != null)
                {
                    OnReady();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.EndedEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.EndedLog4()));
                if (OnEnded != null)
                {
                    OnEnded();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.RefreshEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.RefreshLog4()));
                HandleRefresh();
            }
            if (message.Equals(LocalizedStrings.Messages.LoadStartEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.LoadStartLog4()));
                HandleLoadStarted();
            }
            // Matches on MessagePrefix4(), logs the raw message with MessageLog4(), then extracts
            // the payload in HandleMessage.
            if (message.StartsWith(LocalizedStrings.Messages.MessagePrefix4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.MessageLog4() + message));
                HandleMessage(message);
            }
            if (message.Equals(LocalizedStrings.Messages.CloseEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.CloseLog4()));
                HandleClosed();
            }
        }

        /// <summary>
        /// Override that calls the base version first with url, mimeType and callback, then builds
        /// the page itself and passes it to LoadContent with PlayCommand(). Only the base receives
        /// the callback; this method never invokes it. With the defaults, LoadVideoWithCallback(u)
        /// builds a page for u with type "video/mp4" and the current enabled option.
        /// </summary>
        public override void LoadVideoWithCallback(string url, string mimeType = "video/mp4", Action callback = null)
        {
            // The base call comes before the page is built, so whatever the base does with the URL
            // happens ahead of LoadContent.
            base.LoadVideoWithCallback(url, mimeType, callback);

            string html = BuildVideoSource(url, mimeType);
            // Logs with PlayLogPrefix() and PlayLogSuffix(), which PlayVideoWithOptions also uses.
            global::DebugLog.Log(LocalizedStrings.Messages.PlayLogPrefix() + html + LocalizedStrings.Messages.PlayLogSuffix());
            LoadContent(LocalizedStrings.Messages.PlayCommand(), 0, 0, 0, 0, html);
        }

        /// <summary>
        /// Same three steps as RefreshScriptState.
        /// </summary>
        public virtual void RefreshPlayerPosition()
        {
            base.ResetPlayback();

            ApplyEnabledState();
            ApplyInitScript();
        }

        /// <summary>
        /// Same three steps as RefreshScriptState.
        /// </summary>
        public virtual void RefreshPlayerVolume()
        {
            base.ResetPlayback();

            ApplyEnabledState();
            ApplyInitScript();
        }

        /// <summary>
        /// Uses the CallPrefix1() and CallSuffix1() pair, as EvaluateWrappedScript does.
        /// </summary>
        public void EvaluateFramedScript(string value)
        {
            string script = LocalizedStrings.Messages.CallPrefix1() + value + LocalizedStrings.Messages.CallSuffix1();
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Uses the CallPrefix2() and CallSuffix2() pair, as EvaluatePrefixedScript does.
        /// </summary>
        public void EvaluateDelimitedScript(string value)
        {
            string script = LocalizedStrings.Messages.CallPrefix2() + value + LocalizedStrings.Messages.CallSuffix2();
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Forwards to WebViewBase.ResetPresentation, the same as ResetView.
        /// </summary>
        protected virtual void ResetCaption()
        {
            base.ResetPresentation();
        }

        /// <summary>
        /// Forwards to WebViewBase.ResetPresentation, the same as ResetView.
        /// </summary>
        protected virtual void ResetTimeline()
        {
            base.ResetPresentation();
        }

        /// <summary>
        /// Calls WebViewBase.LoadVideoWithCallback directly, so this class's override, with its own
        /// LoadContent using PlayCommand(), does not run. The page is loaded once here, with
        /// PlayCommand2() and the log texts numbered 2. LoadVideoWithOptions has the same body.
        /// </summary>
        public virtual void PlayVideoSource(string url, string mimeType = "video/mp4", Action callback = null)
        {
            base.LoadVideoWithCallback(url, mimeType, callback);

            string html = BuildVideoSource(url, mimeType);
            global::DebugLog.Log(LocalizedStrings.Messages.PlayLogPrefix2() + html + LocalizedStrings.Messages.PlayLogSuffix2());
            LoadContent(LocalizedStrings.Messages.PlayCommand2(), 0, 0, 0, 0, html);
        }

        /// <summary>
        /// Sends ControlScript(), the same string as EvaluateBasicScript.
        /// </summary>
        public void EvaluateStopScript()
        {
            string script = (LocalizedStrings.Messages.ControlScript());
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Sends ControlScript(), the same string as EvaluateBasicScript.
        /// </summary>
        public void EvaluatePauseScript()
        {
            string script = (LocalizedStrings.Messages.ControlScript());
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Because this is an override, a base-class call to ResetPresentation runs this version,
        /// which adds nothing before forwarding to the base.
        /// </summary>
        protected override void ResetPresentation()
        {
            base.ResetPresentation();
        }

        /// <summary>
        /// Forwards to WebViewBase.ResetPresentation, the same as ResetView.
        /// </summary>
        protected virtual void ResetLayout()
        {
            base.ResetPresentation();
        }

        /// <summary>
        /// Uses the CallPrefix2() and CallSuffix2() pair, as EvaluatePrefixedScript does.
        /// </summary>
        public void EvaluateReplacedScript(string value)
        {
            string script = LocalizedStrings.Messages.CallPrefix2() + value + LocalizedStrings.Messages.CallSuffix2();
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// The third dispatcher on the numbered-3 texts, with checks identical to
        /// OnPlayerNotificationReceived.
        /// </summary>
        protected virtual void OnRequestReceived(string message)
        {
            base.OnUrlChanged(message);

            if (message.Equals(LocalizedStrings.Messages.PlayEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PlayLog3()));
                if (OnPlay != null)
                {
                    OnPlay();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.PauseEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PauseLog3()));
                if (OnPause != null)
                {
                    OnPause();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.StopEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.StopLog3()));
                if (OnStop != null)
                {
                    OnStop();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.SeekEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.SeekLog3()));
                if (OnSeek != null)
                {
                    OnSeek();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.ReadyEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.ReadyLog3()));
                if (OnReady != null)
                {
                    OnReady();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.EndedEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.EndedLog3()));
                if (OnEnded != null)
                {
                    OnEnded();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.RefreshEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.RefreshLog3()));
                HandleRefresh();
            }
            if (message.Equals(LocalizedStrings.Messages.LoadStartEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.LoadStartLog3()));
                HandleLoadStarted();
            }
            if (message.StartsWith(LocalizedStrings.Messages.MessagePrefix3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.MessageLog3() + message));
                HandleMessage(message);
            }
            if (message.Equals(LocalizedStrings.Messages.CloseEvent3()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.CloseLog3()));
                HandleClosed();
            }
        }

        /// <summary>
        /// Same three steps as RefreshScriptState.
        /// </summary>
        public virtual void RefreshPlaybackStatus()
        {
            base.ResetPlayback();

            ApplyEnabledState();
            ApplyInitScript();
        }

        /// <summary>
        /// Sends ControlScript(), the same string as EvaluateBasicScript.
        /// </summary>
        public void EvaluateHaltScript()
        {
            string script = (LocalizedStrings.Messages.ControlScript());
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Splits on every '@' and forwards only when there are exactly two parts. For "p@hello"
        /// the parts are "p" and "hello", so OnMessage receives "hello". "p@a@b" gives three parts
        /// and "p" gives one, and both are dropped with no log beyond the caller's. "p@" gives an
        /// empty second part, which is forwarded as an empty string.
        /// </summary>
        private void HandleMessage(string message)
        {
            string[] s = message.Split('@');
            if (s.Length == 2)
            {
                if (OnMessage != null) OnMessage(s[1]);
            }
        }

        /// <summary>
        /// Returns the same enabled field as IsEnabledFlag.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool QueryEnabledFlag()
        {
            return enabled;
        }

        /// <summary>
        /// Calls RefreshContent before raising OnRefreshed, so subscribers run after the content
        /// refresh. If RefreshContent throws, OnRefreshed is not raised.
        /// </summary>
        private void HandleRefresh()
        {
            RefreshContent();

            if (OnRefreshed != null)
            {
                OnRefreshed();
            }
        }

        /// <summary>
        /// Sends ControlScript(), the same string as EvaluateBasicScript.
        /// </summary>
        public void EvaluateResumeScript()
        {
            string script = (LocalizedStrings.Messages.ControlScript());
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Raises OnClosed only if a subscriber is attached. The view's state is not changed here.
        /// </summary>
        private void HandleClosed()
        {
            if (OnClosed != null)
            {
                OnClosed();
            }
        }

        /// <summary>
        /// Forwards to WebViewBase.ResetPresentation, the same as ResetView.
        /// </summary>
        protected virtual void ResetControls()
        {
            base.ResetPresentation();
        }

        /// <summary>
        /// A numbered-4 dispatcher with the same checks, logs and order as OnSourceReceived.
        /// </summary>
        protected virtual void OnPlayerMessageReceived(string message)
        {
            base.OnUrlChanged(message);

            if (message.Equals(LocalizedStrings.Messages.PlayEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PlayLog4()));
                if (OnPlay != null)
                {
                    OnPlay();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.PauseEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PauseLog4()));
                if (OnPause != null)
                {
                    OnPause();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.StopEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.StopLog4()));
                if (OnStop != null)
                {
                    OnStop();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.SeekEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.SeekLog4()));
                if (OnSeek != null)
                {
                    OnSeek();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.ReadyEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.ReadyLog4()));
                if (OnReady != null)
                {
                    OnReady();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.EndedEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.EndedLog4()));
                if (OnEnded != null)
                {
                    OnEnded();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.RefreshEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.RefreshLog4()));
                HandleRefresh();
            }
            if (message.Equals(LocalizedStrings.Messages.LoadStartEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.LoadStartLog4()));
                HandleLoadStarted();
            }
            if (message.StartsWith(LocalizedStrings.Messages.MessagePrefix4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.MessageLog4() + message));
                HandleMessage(message);
            }
            if (message.Equals(LocalizedStrings.Messages.CloseEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.CloseLog4()));
                HandleClosed();
            }
        }

        /// <summary>
        /// A numbered-4 dispatcher with the same checks, logs and order as OnSourceReceived.
        /// </summary>
        protected virtual void OnPlayerDataReceived(string message)
        {
            base.OnUrlChanged(message);

            if (message.Equals(LocalizedStrings.Messages.PlayEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PlayLog4()));
                if (OnPlay != null)
                {
                    OnPlay();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.PauseEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PauseLog4()));
                if (OnPause != null)
                {
                    OnPause();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.StopEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.StopLog4()));
                if (OnStop != null)
                {
                    OnStop();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.SeekEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.SeekLog4()));
                if (OnSeek != null)
                {
                    OnSeek();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.ReadyEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.ReadyLog4()));
                if (OnReady != null)
                {
                    OnReady();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.EndedEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.EndedLog4()));
                if (OnEnded != null)
                {
                    OnEnded();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.RefreshEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.RefreshLog4()));
                HandleRefresh();
            }
            if (message.Equals(LocalizedStrings.Messages.LoadStartEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.LoadStartLog4()));
                HandleLoadStarted();
            }
            if (message.StartsWith(LocalizedStrings.Messages.MessagePrefix4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.MessageLog4() + message));
                HandleMessage(message);
            }
            if (message.Equals(LocalizedStrings.Messages.CloseEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.CloseLog4()));
                HandleClosed();
            }
        }

        /// <summary>
        /// Assembles the source fragment in this order: SourcePrefix(), url, TypeAttribute(),
        /// mimeType, OptionsPrefix(), then EnabledValue() or DisabledValue(). It then substitutes
        /// the fragment for every TemplatePlaceholder() in videoTemplate. For url "a.mp4" with the
        /// default type and Enabled false, the fragment is SourcePrefix() + "a.mp4" +
        /// TypeAttribute() + "video/mp4" + OptionsPrefix() + DisabledValue().
        /// </summary>
        private string BuildVideoSource(string url, string mimeType = "video/mp4")
        {
            string source = LocalizedStrings.Messages.SourcePrefix();
            // url and mimeType are inserted exactly as passed. A null for either concatenates as
            // an empty string.
            source += url;
            source += LocalizedStrings.Messages.TypeAttribute() + mimeType;
            source += LocalizedStrings.Messages.OptionsPrefix();
            if (Enabled) source += (LocalizedStrings.Messages.EnabledValue()); else source += (LocalizedStrings.Messages.DisabledValue());

            // If the template holds no placeholder, Replace returns it unchanged and the built
            // page carries no URL.
            return videoTemplate.Replace(LocalizedStrings.Messages.TemplatePlaceholder(), source);
        }

        /// <summary>
        /// A numbered-4 dispatcher with the same checks, logs and order as OnSourceReceived.
        /// </summary>
        protected virtual void OnPlayerStatusReceived(string message)
        {
            base.OnUrlChanged(message);

            if (message.Equals(LocalizedStrings.Messages.PlayEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PlayLog4()));
                if (OnPlay != null)
                {
                    OnPlay();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.PauseEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PauseLog4()));
                if (OnPause != null)
                {
                    OnPause();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.StopEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.StopLog4()));
                if (OnStop != null)
                {
                    OnStop();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.SeekEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.SeekLog4()));
                if (OnSeek != null)
                {
                    OnSeek();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.ReadyEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.ReadyLog4()));
                if (OnReady != null)
                {
                    OnReady();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.EndedEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.EndedLog4()));
                if (OnEnded != null)
                {
                    OnEnded();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.RefreshEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.RefreshLog4()));
                HandleRefresh();
            }
            if (message.Equals(LocalizedStrings.Messages.LoadStartEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.LoadStartLog4()));
                HandleLoadStarted();
            }
            if (message.StartsWith(LocalizedStrings.Messages.MessagePrefix4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.MessageLog4() + message));
                HandleMessage(message);
            }
            if (message.Equals(LocalizedStrings.Messages.CloseEvent4()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.CloseLog4()));
                HandleClosed();
            }
        }

        /// <summary>
        /// Same three steps as RefreshScriptState.
        /// </summary>
        public virtual void RefreshPlaybackPosition()
        {
            base.ResetPlayback();

            ApplyEnabledState();
            ApplyInitScript();
        }

        /// <summary>
        /// Calls WebViewBase.OnErrorRaised directly and skips this class's OnErrorRaised override.
        /// Since that override only forwards, the result is the same unless a subclass overrides
        /// OnErrorRaised.
        /// </summary>
        protected virtual void OnPlayerErrorRaised(string error)
        {
            base.OnErrorRaised(error);
        }

        /// <summary>
        /// Same body as PlayVideoSource: the base load with the callback, then one LoadContent with
        /// PlayCommand2().
        /// </summary>
        public virtual void LoadVideoWithOptions(string url, string mimeType = "video/mp4", Action callback = null)
        {
            base.LoadVideoWithCallback(url, mimeType, callback);

            string html = BuildVideoSource(url, mimeType);
            global::DebugLog.Log(LocalizedStrings.Messages.PlayLogPrefix2() + html + LocalizedStrings.Messages.PlayLogSuffix2());
            LoadContent(LocalizedStrings.Messages.PlayCommand2(), 0, 0, 0, 0, html);
        }

        /// <summary>
        /// Checks the numbered-1 texts exactly as OnMessageReceived does.
        /// </summary>
        protected virtual void OnPlayerActionReceived(string message)
        {
            base.OnUrlChanged(message);

            if (message.Equals(LocalizedStrings.Messages.PlayEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PlayLog1()));
                if (OnPlay != null)
                {
                    OnPlay();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.PauseEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PauseLog1()));
                if (OnPause != null)
                {
                    OnPause();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.StopEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.StopLog1()));
                if (OnStop != null)
                {
                    OnStop();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.SeekEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.SeekLog1()));
                if (OnSeek != null)
                {
                    OnSeek();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.ReadyEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.ReadyLog1()));
                if (OnReady != null)
                {
                    OnReady();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.EndedEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.EndedLog1()));
                if (OnEnded != null)
                {
                    OnEnded();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.RefreshEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.RefreshLog1()));
                HandleRefresh();
            }
            if (message.Equals(LocalizedStrings.Messages.LoadStartEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.LoadStartLog1()));
                HandleLoadStarted();
            }
            if (message.StartsWith(LocalizedStrings.Messages.MessagePrefix1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.MessageLog1() + message));
                HandleMessage(message);
            }
            if (message.Equals(LocalizedStrings.Messages.CloseEvent1()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.CloseLog1()));
                HandleClosed();
            }
        }

        /// <summary>
        /// Override that builds and shows the page without calling the base version. It uses
        /// ShowContent with PlayCommand(), where LoadVideoSource uses ShowContent with
        /// LoadCommand(), and logs with PlayLogPrefix() and PlayLogSuffix().
        /// </summary>
        public override void PlayVideoWithOptions(string url, string mimeType = "video/mp4")
        {
            string html = BuildVideoSource(url, mimeType);
            global::DebugLog.Log(LocalizedStrings.Messages.PlayLogPrefix() + html + LocalizedStrings.Messages.PlayLogSuffix());
            ShowContent(LocalizedStrings.Messages.PlayCommand(), 0, 0, 0, 0, html);
        }

        protected virtual void ResetOverlayView()
        {
            base.ResetPresentation();
        }

        /// <summary>
        /// Returns the same enabled field as IsEnabledFlag.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public bool GetEnabledFlag()
        {
            return enabled;
        }

        /// <summary>
        /// Same three steps as RefreshScriptState.
        /// </summary>
        public virtual void RefreshPlayerSpeed()
        {
            base.ResetPlayback();

            ApplyEnabledState();
            ApplyInitScript();
        }

        /// <summary>
        /// Same unnumbered checks and logging as the OnUrlChanged override. It is protected virtual
        /// rather than an override, so the base class has no path that calls it.
        /// </summary>
        protected virtual void OnPlayerUrlChanged(string message)
        {
            base.OnUrlChanged(message);

            if (message.Equals(LocalizedStrings.Messages.PlayEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PlayEvent()));
                if (OnPlay != null)
                {
                    OnPlay();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.PauseEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.PauseEvent()));
                if (OnPause != null)
                {
                    OnPause();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.StopEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.StopEvent()));
                if (OnStop != null)
                {
                    OnStop();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.SeekEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.SeekEvent()));
                if (OnSeek != null)
                {
                    OnSeek();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.ReadyEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.ReadyEvent()));
                if (OnReady != null)
                {
                    OnReady();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.EndedEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.EndedEvent()));
                if (OnEnded != null)
                {
                    OnEnded();
                }
            }
            if (message.Equals(LocalizedStrings.Messages.RefreshEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.RefreshEvent()));
                HandleRefresh();
            }
            if (message.Equals(LocalizedStrings.Messages.LoadStartEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.LoadStartEvent()));
                HandleLoadStarted();
            }
            if (message.StartsWith(LocalizedStrings.Messages.MessagePrefix()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.MessageLogPrefix() + message));
                HandleMessage(message);
            }
            if (message.Equals(LocalizedStrings.Messages.CloseEvent()))
            {
                global::DebugLog.Log((LocalizedStrings.Messages.CloseEvent()));
                HandleClosed();
            }
        }

        /// <summary>
        /// Passes both callbacks to WebViewBase unchanged, then sets viewName. The base constructor
        /// has already finished when viewName is assigned, so any use of viewName inside it still
        /// sees the base value.
        /// </summary>
        public VideoPlayerView(Action onLoaded, Action<string> onFailed) : base(onLoaded, onFailed)
        {
            viewName = (LocalizedStrings.Messages.ViewName());
        }

        /// <summary>
        /// Forwards to WebViewBase.ResetPresentation, the same as ResetView.
        /// </summary>
        protected virtual void ResetVideoView()
        {
            base.ResetPresentation();
        }

        /// <summary>
        /// Sends AudioScript(), the same text as EvaluateMuteScript and EvaluateUnmuteScript.
        /// </summary>
        public void EvaluateVolumeScript()
        {
            string script = (LocalizedStrings.Messages.AudioScript());
            webView.EvaluateJS(script);
        }

        /// <summary>
        /// Forwards to WebViewBase.ResetPresentation, the same as ResetView.
        /// </summary>
        protected virtual void ResetVideoSurface()
        {
            base.ResetPresentation();
        }

    }
}
