/*
 * Drives a media player hosted in a web view. The Play* methods build an HTML page from a URL and
 * MIME type and load it, the Evaluate* and Refresh* methods run JavaScript in the loaded page, and
 * the Dispatch* methods turn text messages from the page into calls on the public Action fields.
 * One isFullscreen flag, written through IsFullscreen or WriteFullscreen, is read both when a page
 * is built and when the layout is refreshed, so it must be set before either call to affect it.
 * Every literal (event names, script pieces, the HTML template) comes from AdText, so matching and
 * output depend only on those strings. Many members differ from a sibling only in which AdText
 * strings they log or name the view with.
 */
using System;
using OPS.Obfuscator.Attribute;

namespace Telemetry
{
    [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public class VideoPlayer : WebViewBase
    {
        /// <summary>
        /// Hands both callbacks to WebViewBase unchanged, then sets the view name; because this
        /// runs after the base constructor, it replaces any name the base assigned.
        /// </summary>
        public VideoPlayer(Action readyCallback, Action<string> messageCallback) : base(readyCallback, messageCallback)
        {
            this.ViewName = AdText.PlayerViewName();
        }

        /// <summary>
        /// Plain accessor over isFullscreen with no side effects. Setting it does not change the
        /// page already loaded; the new value takes effect the next time BuildVideoHtml or
        /// ApplyFullscreen runs.
        /// </summary>
        public bool IsFullscreen
        {
            get
            {
                return this.isFullscreen;
            }
            set
            {
                this.isFullscreen = value;
            }
        }

        /// <summary>
        /// The base class sees the message first, then the message is compared against each event
        /// string in turn. The checks are separate ifs, not an else-if chain, so a message that
        /// passes more than one test (for example one that equals an event string and also starts
        /// with the message prefix) runs every matching branch, in the order written. Equals is an
        /// ordinal, case-sensitive comparison, while StartsWith(string) uses the current culture. A
        /// null message throws NullReferenceException at the first Equals, after the base has
        /// handled it.
        /// </summary>
        protected override void DispatchMessage(string message)
        {
            base.DispatchMessage(message);
            if (message.Equals(AdText.PlayEvent()))
            {
                Logger.Log(AdText.PlayEvent());
                // The delegate is copied to a local before the null test, so a handler removed
                // between the test and the call cannot cause a NullReferenceException; a null
                // field means nobody is listening and the branch only logs.
                Action action = this.Played;
                if (action != null)
                {
                    action();
                }
            }
            if (message.Equals(AdText.PauseEvent()))
            {
                Logger.Log(AdText.PauseEvent());
                Action action2 = this.Paused;
                if (action2 != null)
                {
                    action2();
                }
            }
            if (message.Equals(AdText.EndEvent()))
            {
                Logger.Log(AdText.EndEvent());
                Action action3 = this.Ended;
                if (action3 != null)
                {
                    action3();
                }
            }
            if (message.Equals(AdText.SeekEvent()))
            {
                Logger.Log(AdText.SeekEvent());
                Action action4 = this.Seeked;
                if (action4 != null)
                {
                    action4();
                }
            }
            if (message.Equals(AdText.LoadEvent()))
            {
                Logger.Log(AdText.LoadEvent());
                Action action5 = this.Loaded;
                if (action5 != null)
                {
                    action5();
                }
            }
            if (message.Equals(AdText.StopEvent()))
            {
                Logger.Log(AdText.StopEvent());
                Action action6 = this.Stopped;
                if (action6 != null)
                {
                    action6();
                }
            }
            // Ready goes through OnInitialized, which shows the view before raising Initialized.
            if (message.Equals(AdText.ReadyEvent()))
            {
                Logger.Log(AdText.ReadyEvent());
                this.OnInitialized();
            }
            if (message.Equals(AdText.CloseEvent()))
            {
                Logger.Log(AdText.CloseEvent());
                this.OnClosed();
            }
            // This is a prefix match, not equality: the whole message, prefix included, is logged
            // and passed to OnMessage, which keeps only the part after '@'.
            if (message.StartsWith(AdText.MessagePrefix()))
            {
                Logger.Log(AdText.MessageLogPrefix() + message);
                this.OnMessage(message);
            }
            // Complete is raised through OnCompleted rather than inline, like Closed and
            // Initialized.
            if (message.Equals(AdText.CompleteEvent()))
            {
                Logger.Log(AdText.CompleteEvent());
                this.OnCompleted();
            }
        }

        /// <summary>
        /// Built once, when the type is first initialized, and shared by every instance.
        /// BuildVideoHtml never changes it, because string.Replace returns a new string.
        /// </summary>
        private static readonly string HtmlTemplate = AdText.VideoHtmlTemplate();

        /// <summary>
        /// The only state this class adds. BuildVideoHtml, ApplyFullscreen and every Read* getter
        /// read it; IsFullscreen and WriteFullscreen write it.
        /// </summary>
        private bool isFullscreen;

        /// <summary>
        /// These are public delegate fields, not events. Callers can add handlers with +=, but a
        /// plain assignment replaces every handler already attached, and outside code can also
        /// invoke them directly.
        /// </summary>
        public Action Loaded;

        public Action Stopped;

        public Action Played;

        public Action Paused;

        public Action Ended;

        public Action Seeked;

        /// <summary>
        /// Raised only through OnInitialized, after Show has been called.
        /// </summary>
        public Action Initialized;

        public Action Closed;

        /// <summary>
        /// Receives only the text after '@' from a prefixed message, never the whole message; see
        /// OnMessage for which shapes are dropped.
        /// </summary>
        public Action<string> MessageReceived;

        public Action Completed;

        /// <summary>
        /// Places the caller's script between the wrap prefix and suffix and evaluates the result
        /// in the page. The script is inserted as given, so it has to be valid text inside that
        /// wrapper.
        /// </summary>
        public void EvaluateWrappedScript(string script)
        {
            this.webView.EvaluateJS(AdText.WrapScriptPrefix() + script + AdText.WrapScriptSuffix());
        }

        /// <summary>
        /// Runs the status script unchanged. EvaluateStatusScriptB, C, D and E run the same script.
        /// </summary>
        public void EvaluateStatusScript()
        {
            this.webView.EvaluateJS(AdText.StatusScript());
        }

        /// <summary>
        /// Runs the refresh script. RefreshView, RefreshSurface, RefreshDisplay and RefreshContent
        /// run the same script.
        /// </summary>
        public void RefreshPlayer()
        {
            this.webView.EvaluateJS(AdText.RefreshScript());
        }

        /// <summary>
        /// Calls the base reset directly and so skips this class's ResetPlayerOverride. That
        /// override only forwards to the base, so the result is the same. The other Reset* and
        /// ResetComponent helpers follow the same pattern.
        /// </summary>
        protected virtual void OnReset()
        {
            base.ResetPlayerOverride();
        }

        /// <summary>
        /// Returns the flag as last set. Every other Read* method and the IsFullscreen getter
        /// return the same value.
        /// </summary>
        public bool ReadFullscreen()
        {
            return this.isFullscreen;
        }

        public void RefreshView()
        {
            this.webView.EvaluateJS(AdText.RefreshScript());
        }

        /// <summary>
        /// Builds the page from the current fullscreen flag, logs the full HTML between the
        /// play-video log prefix and suffix, and loads it under the play-video view name with zero
        /// for all four numeric arguments. Because the flag is read at this point, changing
        /// IsFullscreen later leaves this page alone until a RefreshLayout call or a new Play call.
        /// </summary>
        public virtual void PlayVideo(string url, string mimeType = "video/mp4")
        {
            string text = this.BuildVideoHtml(url, mimeType);
            Logger.Log(AdText.PlayVideoLogPrefix() + text + AdText.PlayVideoLogSuffix());
            this.LoadHtml(AdText.PlayVideoViewName(), 0, 0, 0, 0, text);
        }

        /// <summary>
        /// Same single call as OnReset.
        /// </summary>
        protected virtual void ResetPlayer()
        {
            base.ResetPlayerOverride();
        }

        /// <summary>
        /// Inserts track between the track script prefix and suffix as given.
        /// EvaluateCaptionScript, EvaluateCueScript and EvaluateTrackScriptAlt build the same
        /// script.
        /// </summary>
        public void EvaluateTrackScript(string track)
        {
            this.webView.EvaluateJS(AdText.TrackScriptPrefix() + track + AdText.TrackScriptSuffix());
        }

        public bool ReadFullscreenFlag()
        {
            return this.isFullscreen;
        }

        public void RefreshSurface()
        {
            this.webView.EvaluateJS(AdText.RefreshScript());
        }

        /// <summary>
        /// Passes the message straight to the base forwarding method, skipping this class's
        /// ForwardMessageOverride, which adds nothing anyway. Every Forward* method behaves this
        /// way and differs from the others only by name.
        /// </summary>
        protected virtual void ForwardMessage(string message)
        {
            base.ForwardMessageOverride(message);
        }

        /// <summary>
        /// The order matters: base layout work first, then the fullscreen script built from the
        /// current flag, then the layout script, so the layout script runs after the fullscreen
        /// state is applied. This calls base.RefreshLayoutOverride and not this class's override,
        /// which would run both scripts a second time.
        /// </summary>
        public virtual void RefreshLayout()
        {
            base.RefreshLayoutOverride();
            this.ApplyFullscreen();
            this.RunLayoutScript();
        }

        protected virtual void ForwardNotice(string message)
        {
            base.ForwardMessageOverride(message);
        }

        protected virtual void ForwardEvent(string message)
        {
            base.ForwardMessageOverride(message);
        }

        protected virtual void ForwardData(string message)
        {
            base.ForwardMessageOverride(message);
        }

        public bool ReadFullscreenMode()
        {
            return this.isFullscreen;
        }

        /// <summary>
        /// Sets the flag only. Call RefreshLayout afterwards to push the change into a page that is
        /// already loaded.
        /// </summary>
        public void WriteFullscreen(bool value)
        {
            this.isFullscreen = value;
        }

        /// <summary>
        /// Same steps as PlayVideo, but logs and names the view with the clip strings. PlayStream,
        /// PlayResource and PlayTrack are identical to this method.
        /// </summary>
        public virtual void PlayClip(string url, string mimeType = "video/mp4")
        {
            string text = this.BuildVideoHtml(url, mimeType);
            Logger.Log(AdText.PlayClipLogPrefix() + text + AdText.PlayClipLogSuffix());
            this.LoadHtml(AdText.PlayClipViewName(), 0, 0, 0, 0, text);
        }

        /// <summary>
        /// Has the same shape as DispatchMessage, but matches against the B event strings and logs
        /// the separate B log strings instead of the matched text. It starts with
        /// base.DispatchMessage and not this class's override, so the message is not also checked
        /// against the unsuffixed strings.
        /// </summary>
        protected virtual void DispatchCommand(string message)
        {
            base.DispatchMessage(message);
            if (message.Equals(AdText.PlayEventB()))
            {
                Logger.Log(AdText.PlayLogB());
                Action action = this.Played;
                if (action != null)
                {
                    action();
                }
            }
            if (message.Equals(AdText.PauseEventB()))
            {
                Logger.Log(AdText.PauseLogB());
                Action action2 = this.Paused;
                if (action2 != null)
                {
                    action2();
                }
            }
            if (message.Equals(AdText.EndEventB()))
            {
                Logger.Log(AdText.EndLogB());
                Action action3 = this.Ended;
                if (action3 != null)
                {
                    action3();
                }
            }
            if (message.Equals(AdText.SeekEventB()))
            {
                Logger.Log(AdText.SeekLogB());
                Action action4 = this.Seeked;
                if (action4 != null)
                {
                    action4();
                }
            }
            if (message.Equals(AdText.LoadEventB()))
            {
                Logger.Log(AdText.LoadLogB());
                Action action5 = this.Loaded;
                if (action5 != null)
                {
                    action5();
                }
            }
            if (message.Equals(AdText.StopEventB()))
            {
                Logger.Log(AdText.StopLogB());
                Action action6 = this.Stopped;
                if (action6 != null)
                {
                    action6();
                }
            }
            if (message.Equals(AdText.ReadyEventB()))
            {
                Logger.Log(AdText.ReadyLogB());
                this.OnInitialized();
            }
            if (message.Equals(AdText.CloseEventB()))
            {
                Logger.Log(AdText.CloseLogB());
                this.OnClosed();
            }
            // The B prefix test is also culture-sensitive, and the logged text is the B log prefix
            // followed by the whole message.
            if (message.StartsWith(AdText.MessagePrefixB()))
            {
                Logger.Log(AdText.MessageLogPrefixB() + message);
                this.OnMessage(message);
            }
            if (message.Equals(AdText.CompleteEventB()))
            {
                Logger.Log(AdText.CompleteLogB());
                this.OnCompleted();
            }
        }

        protected virtual void ForwardUpdate(string message)
        {
            base.ForwardMessageOverride(message);
        }

        public bool ReadFullscreenValue()
        {
            return this.isFullscreen;
        }

        /// <summary>
        /// Raises Closed if anyone is attached and otherwise does nothing.
        /// </summary>
        private void OnClosed()
        {
            Action closed = this.Closed;
            if (closed == null)
            {
                return;
            }
            closed();
        }

        protected virtual void ResetOnSuspend()
        {
            base.ResetPlayerOverride();
        }

        protected virtual void ResetOnResume()
        {
            base.ResetPlayerOverride();
        }

        protected virtual void ForwardReply(string message)
        {
            base.ForwardMessageOverride(message);
        }

        protected virtual void ForwardAlert(string message)
        {
            base.ForwardMessageOverride(message);
        }

        /// <summary>
        /// Adds nothing to the base behaviour. The Reset* helpers call the base version directly
        /// and never pass through here.
        /// </summary>
        protected override void ResetPlayerOverride()
        {
            base.ResetPlayerOverride();
        }

        /// <summary>
        /// Adds nothing to the base behaviour. The Forward* helpers call the base version directly
        /// and never pass through here.
        /// </summary>
        protected override void ForwardMessageOverride(string message)
        {
            base.ForwardMessageOverride(message);
        }

        /// <summary>
        /// Calls Show before raising Initialized, so handlers run after the view has been told to
        /// show. The view is shown even when no handler is attached.
        /// </summary>
        private void OnInitialized()
        {
            this.Show();
            Action initialized = this.Initialized;
            if (initialized == null)
            {
                return;
            }
            initialized();
        }

        /// <summary>
        /// position is a string placed between the seek prefix and suffix exactly as given. No
        /// number formatting happens here, so the caller chooses the text. EvaluateSeekScriptB and
        /// EvaluateSeekScriptAlt do the same thing.
        /// </summary>
        public void EvaluateSeekScript(string position)
        {
            this.webView.EvaluateJS(AdText.SeekScriptPrefix() + position + AdText.SeekScriptSuffix());
        }

        /// <summary>
        /// Uses the track prefix and suffix, so it produces exactly what EvaluateTrackScript
        /// produces for the same argument.
        /// </summary>
        public void EvaluateCaptionScript(string track)
        {
            this.webView.EvaluateJS(AdText.TrackScriptPrefix() + track + AdText.TrackScriptSuffix());
        }

        /// <summary>
        /// Same three steps, in the same order, as RefreshLayout.
        /// </summary>
        public virtual void RefreshLayoutQuick()
        {
            base.RefreshLayoutOverride();
            this.ApplyFullscreen();
            this.RunLayoutScript();
        }

        public void EvaluateStatusScriptB()
        {
            this.webView.EvaluateJS(AdText.StatusScript());
        }

        protected virtual void ResetOnFocus()
        {
            base.ResetPlayerOverride();
        }

        protected virtual void ForwardState(string message)
        {
            base.ForwardMessageOverride(message);
        }

        protected virtual void ForwardTrigger(string message)
        {
            base.ForwardMessageOverride(message);
        }

        /// <summary>
        /// Uses the same strings and logging as the DispatchMessage override, but calls the base
        /// version directly, so invoking it does not also run the override's branches.
        /// </summary>
        protected virtual void DispatchEvent(string message)
        {
            base.DispatchMessage(message);
            if (message.Equals(AdText.PlayEvent()))
            {
                Logger.Log(AdText.PlayEvent());
                Action action = this.Played;
                if (action != null)
                {
                    action();
                }
            }
            if (message.Equals(AdText.PauseEvent()))
            {
                Logger.Log(AdText.PauseEvent());
                Action action2 = this.Paused;
                if (action2 != null)
                {
                    action2();
                }
            }
            if (message.Equals(AdText.EndEvent()))
            {
                Logger.Log(AdText.EndEvent());
                Action action3 = this.Ended;
                if (action3 != null)
                {
                    action3();
                }
            }
            if (message.Equals(AdText.SeekEvent()))
            {
                Logger.Log(AdText.SeekEvent());
                Action action4 = this.Seeked;
                if (action4 != null)
                {
                    action4();
                }
            }
            if (message.Equals(AdText.LoadEvent()))
            {
                Logger.Log(AdText.LoadEvent());
                Action action5 = this.Loaded;
                if (action5 != null)
                {
                    action5();
                }
            }
            if (message.Equals(AdText.StopEvent()))
            {
                Logger.Log(AdText.StopEvent());
                Action action6 = this.Stopped;
                if (action6 != null)
                {
                    action6();
                }
            }
            if (message.Equals(AdText.ReadyEvent()))
            {
                Logger.Log(AdText.ReadyEvent());
                this.OnInitialized();
            }
            if (message.Equals(AdText.CloseEvent()))
            {
                Logger.Log(AdText.CloseEvent());
                this.OnClosed();
            }
            if (message.StartsWith(AdText.MessagePrefix()))
            {
                Logger.Log(AdText.MessageLogPrefix() + message);
                this.OnMessage(message);
            }
            if (message.Equals(AdText.CompleteEvent()))
            {
                Logger.Log(AdText.CompleteEvent());
                this.OnCompleted();
            }
        }

        protected virtual void ResetOnHold()
        {
            base.ResetPlayerOverride();
        }

        /// <summary>
        /// Same script as EvaluateTrackScript for the same argument.
        /// </summary>
        public void EvaluateCueScript(string track)
        {
            this.webView.EvaluateJS(AdText.TrackScriptPrefix() + track + AdText.TrackScriptSuffix());
        }

        protected virtual void ForwardHandle(string message)
        {
            base.ForwardMessageOverride(message);
        }

        protected virtual void ForwardPing(string message)
        {
            base.ForwardMessageOverride(message);
        }

        protected virtual void ResetOnTick()
        {
            base.ResetPlayerOverride();
        }

        public bool ReadFullscreenCurrent()
        {
            return this.isFullscreen;
        }

        /// <summary>
        /// Runs the base callback-aware play first and gives the callback only to that call. It
        /// then builds the page and loads it with LoadHtmlWithCallback, using the play-video log
        /// strings and view name rather than the clip ones. LoadHtmlWithCallback does not receive
        /// the callback, so when it fires is decided by the base call.
        /// </summary>
        public virtual void PlayClipWithCallback(string url, string mimeType = "video/mp4", Action callback = null)
        {
            base.PlayVideoWithCallbackOverride(url, mimeType, callback);
            string text = this.BuildVideoHtml(url, mimeType);
            Logger.Log(AdText.PlayVideoLogPrefix() + text + AdText.PlayVideoLogSuffix());
            this.LoadHtmlWithCallback(AdText.PlayVideoViewName(), 0, 0, 0, 0, text);
        }

        protected virtual void ResetOnSwap()
        {
            base.ResetPlayerOverride();
        }

        /// <summary>
        /// Matches the C event strings and logs the C log strings. It is identical to
        /// DispatchAction, and like the other variants it calls the base dispatcher rather than
        /// this class's override.
        /// </summary>
        protected virtual void DispatchActionAlt(string message)
        {
            base.DispatchMessage(message);
            if (message.Equals(AdText.PlayEventC()))
            {
                Logger.Log(AdText.PlayLogC());
                Action action = this.Played;
                if (action != null)
                {
                    action();
                }
            }
            if (message.Equals(AdText.PauseEventC()))
            {
                Logger.Log(AdText.PauseLogC());
                Action action2 = this.Paused;
                if (action2 != null)
                {
                    action2();
                }
            }
            if (message.Equals(AdText.EndEventC()))
            {
                Logger.Log(AdText.EndLogC());
                Action action3 = this.Ended;
                if (action3 != null)
                {
                    action3();
                }
            }
            if (message.Equals(AdText.SeekEventC()))
            {
                Logger.Log(AdText.SeekLogC());
                Action action4 = this.Seeked;
                if (action4 != null)
                {
                    action4();
                }
            }
            if (message.Equals(AdText.LoadEventC()))
            {
                Logger.Log(AdText.LoadLogC());
                Action action5 = this.Loaded;
                if (action5 != null)
                {
                    action5();
                }
            }
            if (message.Equals(AdText.StopEventC()))
            {
                Logger.Log(AdText.StopLogC());
                Action action6 = this.Stopped;
                if (action6 != null)
                {
                    action6();
                }
            }
            if (message.Equals(AdText.ReadyEventC()))
            {
                Logger.Log(AdText.ReadyLogC());
                this.OnInitialized();
            }
            if (message.Equals(AdText.CloseEventC()))
            {
                Logger.Log(AdText.CloseLogC());
                this.OnClosed();
            }
            if (message.StartsWith(AdText.MessagePrefixC()))
            {
                Logger.Log(AdText.MessageLogPrefixC() + message);
                this.OnMessage(message);
            }
            if (message.Equals(AdText.CompleteEventC()))
            {
                Logger.Log(AdText.CompleteLogC());
                this.OnCompleted();
            }
        }

        /// <summary>
        /// Same as DispatchActionAlt: the C strings, with each branch checked independently.
        /// </summary>
        protected virtual void DispatchAction(string message)
        {
            base.DispatchMessage(message);
            if (message.Equals(AdText.PlayEventC()))
            {
                Logger.Log(AdText.PlayLogC());
                Action action = this.Played;
                if (action != null)
                {
                    action();
                }
            }
            if (message.Equals(AdText.PauseEventC()))
            {
                Logger.Log(AdText.PauseLogC());
                Action action2 = this.Paused;
                if (action2 != null)
                {
                    action2();
                }
            }
            if (message.Equals(AdText.EndEventC()))
            {
                Logger.Log(AdText.EndLogC());
                Action action3 = this.Ended;
                if (action3 != null)
                {
                    action3();
                }
            }
            if (message.Equals(AdText.SeekEventC()))
            {
                Logger.Log(AdText.SeekLogC());
                Action action4 = this.Seeked;
                if (action4 != null)
                {
                    action4();
                }
            }
            if (message.Equals(AdText.LoadEventC()))
            {
                Logger.Log(AdText.LoadLogC());
                Action action5 = this.Loaded;
                if (action5 != null)
                {
                    action5();
                }
            }
            if (message.Equals(AdText.StopEventC()))
            {
                Logger.Log(AdText.StopLogC());
                Action action6 = this.Stopped;
                if (action6 != null)
                {
                    action6();
                }
            }
            if (message.Equals(AdText.ReadyEventC()))
            {
                Logger.Log(AdText.ReadyLogC());
                this.OnInitialized();
            }
            if (message.Equals(AdText.CloseEventC()))
            {
                Logger.Log(AdText.CloseLogC());
                this.OnClosed();
            }
            if (message.StartsWith(AdText.MessagePrefixC()))
            {
                Logger.Log(AdText.MessageLogPrefixC() + message);
                this.OnMessage(message);
            }
            if (message.Equals(AdText.CompleteEventC()))
            {
                Logger.Log(AdText.CompleteLogC());
                this.OnCompleted();
            }
        }

        public bool ReadFullscreenToggle()
        {
            return this.isFullscreen;
        }

        public void RefreshDisplay()
        {
            this.webView.EvaluateJS(AdText.RefreshScript());
        }

        /// <summary>
        /// Appends the on or off suffix to the fullscreen script according to the flag and
        /// evaluates the result, so the running page follows the flag without a reload. For
        /// example, with the flag true the page runs FullscreenScript() followed by FullscreenOn()
        /// as one string.
        /// </summary>
        private void ApplyFullscreen()
        {
            string text = AdText.FullscreenScript();
            if (this.IsFullscreen)
            {
                text += AdText.FullscreenOn();
            }
            else
            {
                text += AdText.FullscreenOff();
            }
            this.webView.EvaluateJS(text);
        }

        /// <summary>
        /// Same three steps, in the same order, as RefreshLayout.
        /// </summary>
        public virtual void RefreshLayoutFull()
        {
            base.RefreshLayoutOverride();
            this.ApplyFullscreen();
            this.RunLayoutScript();
        }

        /// <summary>
        /// Identical to DispatchCommand: the B strings, with the B log text.
        /// </summary>
        protected virtual void DispatchCommandAlt(string message)
        {
            base.DispatchMessage(message);
            if (message.Equals(AdText.PlayEventB()))
            {
                Logger.Log(AdText.PlayLogB());
                Action action = this.Played;
                if (action != null)
                {
                    action();
                }
            }
            if (message.Equals(AdText.PauseEventB()))
            {
                Logger.Log(AdText.PauseLogB());
                Action action2 = this.Paused;
                if (action2 != null)
                {
                    action2();
                }
            }
            if (message.Equals(AdText.EndEventB()))
            {
                Logger.Log(AdText.EndLogB());
                Action action3 = this.Ended;
                if (action3 != null)
                {
                    action3();
                }
            }
            if (message.Equals(AdText.SeekEventB()))
            {
                Logger.Log(AdText.SeekLogB());
                Action action4 = this.Seeked;
                if (action4 != null)
                {
                    action4();
                }
            }
            if (message.Equals(AdText.LoadEventB()))
            {
                Logger.Log(AdText.LoadLogB());
                Action action5 = this.Loaded;
                if (action5 != null)
                {
                    action5();
                }
            }
            if (message.Equals(AdText.StopEventB()))
            {
                Logger.Log(AdText.StopLogB());
                Action action6 = this.Stopped;
                if (action6 != null)
                {
                    action6();
                }
            }
            if (message.Equals(AdText.ReadyEventB()))
            {
                Logger.Log(AdText.ReadyLogB());
                this.OnInitialized();
            }
            if (message.Equals(AdText.CloseEventB()))
            {
                Logger.Log(AdText.CloseLogB());
                this.OnClosed();
            }
            if (message.StartsWith(AdText.MessagePrefixB()))
            {
                Logger.Log(AdText.MessageLogPrefixB() + message);
                this.OnMessage(message);
            }
            if (message.Equals(AdText.CompleteEventB()))
            {
                Logger.Log(AdText.CompleteLogB());
                this.OnCompleted();
            }
        }

        /// <summary>
        /// Uses the media log strings and view name and is identical to PlayMedia.
        /// </summary>
        public virtual void PlayAsset(string url, string mimeType = "video/mp4")
        {
            string text = this.BuildVideoHtml(url, mimeType);
            Logger.Log(AdText.PlayMediaLogPrefix() + text + AdText.PlayMediaLogSuffix());
            this.LoadHtml(AdText.PlayMediaViewName(), 0, 0, 0, 0, text);
        }

        public bool ReadFullscreenEnabled()
        {
            return this.isFullscreen;
        }

        public bool ReadFullscreenOn()
        {
            return this.isFullscreen;
        }

        /// <summary>
        /// Assembles the markup as tag prefix, url, type prefix, MIME type and tag suffix, then
        /// appends the on or off fullscreen text and puts the result in place of every occurrence
        /// of the placeholder in the shared template. Trace: url "a.mp4" with the default type and
        /// the flag false gives
        /// VideoTagPrefix()+"a.mp4"+VideoTypePrefix()+"video/mp4"+VideoTagSuffix()+FullscreenOff().
        /// Both arguments are inserted verbatim, and a null url or type joins as an empty string.
        /// </summary>
        private string BuildVideoHtml(string url, string mimeType = "video/mp4")
        {
            string text = AdText.VideoTagPrefix() + url + AdText.VideoTypePrefix() + mimeType + AdText.VideoTagSuffix();
            if (this.IsFullscreen)
            {
                text += AdText.FullscreenOn();
            }
            else
            {
                text += AdText.FullscreenOff();
            }
            // If the template does not contain the placeholder, Replace returns the template
            // unchanged and the media markup is lost.
            return VideoPlayer.HtmlTemplate.Replace(AdText.HtmlPlaceholder(), text);
        }

        public bool ReadFullscreenIs()
        {
            return this.isFullscreen;
        }

        /// <summary>
        /// Same script as EvaluateSeekScript.
        /// </summary>
        public void EvaluateSeekScriptB(string position)
        {
            this.webView.EvaluateJS(AdText.SeekScriptPrefix() + position + AdText.SeekScriptSuffix());
        }

        protected virtual void ResetOnUnload()
        {
            base.ResetPlayerOverride();
        }

        protected virtual void ForwardRelay(string message)
        {
            base.ForwardMessageOverride(message);
        }

        public void RefreshContent()
        {
            this.webView.EvaluateJS(AdText.RefreshScript());
        }

        /// <summary>
        /// Raises Completed if anyone is attached and otherwise does nothing.
        /// </summary>
        private void OnCompleted()
        {
            Action action = this.Completed;
            if (action == null)
            {
                return;
            }
            action();
        }

        /// <summary>
        /// Same steps as PlayVideo, but logs and names the view with the media strings.
        /// </summary>
        public virtual void PlayMedia(string url, string mimeType = "video/mp4")
        {
            string text = this.BuildVideoHtml(url, mimeType);
            Logger.Log(AdText.PlayMediaLogPrefix() + text + AdText.PlayMediaLogSuffix());
            this.LoadHtml(AdText.PlayMediaViewName(), 0, 0, 0, 0, text);
        }

        /// <summary>
        /// Identical to PlayClip.
        /// </summary>
        public virtual void PlayStream(string url, string mimeType = "video/mp4")
        {
            string text = this.BuildVideoHtml(url, mimeType);
            Logger.Log(AdText.PlayClipLogPrefix() + text + AdText.PlayClipLogSuffix());
            this.LoadHtml(AdText.PlayClipViewName(), 0, 0, 0, 0, text);
        }

        public void EvaluateSeekScriptAlt(string position)
        {
            this.webView.EvaluateJS(AdText.SeekScriptPrefix() + position + AdText.SeekScriptSuffix());
        }

        /// <summary>
        /// Same steps as PlayVideo, using the recording log strings and view name.
        /// </summary>
        public virtual void PlayRecording(string url, string mimeType = "video/mp4")
        {
            string text = this.BuildVideoHtml(url, mimeType);
            Logger.Log(AdText.PlayRecordingLogPrefix() + text + AdText.PlayRecordingLogSuffix());
            this.LoadHtml(AdText.PlayRecordingViewName(), 0, 0, 0, 0, text);
        }

        /// <summary>
        /// Identical to PlayClip.
        /// </summary>
        public virtual void PlayResource(string url, string mimeType = "video/mp4")
        {
            string text = this.BuildVideoHtml(url, mimeType);
            Logger.Log(AdText.PlayClipLogPrefix() + text + AdText.PlayClipLogSuffix());
            this.LoadHtml(AdText.PlayClipViewName(), 0, 0, 0, 0, text);
        }

        /// <summary>
        /// Splits on '@' and forwards only when the split yields exactly two parts, passing the
        /// second part. "x@42" becomes ["x","42"] and raises MessageReceived("42"); "x@" becomes
        /// ["x",""] and raises it with an empty string. Text with no '@' (one part) or with two '@'
        /// (three parts) is dropped without a callback, and without a log line beyond the one the
        /// dispatcher already wrote.
        /// </summary>
        private void OnMessage(string message)
        {
            string[] array = message.Split('@', StringSplitOptions.None);
            if (array.Length == 2)
            {
                Action<string> messageReceived = this.MessageReceived;
                if (messageReceived == null)
                {
                    return;
                }
                messageReceived(array[1]);
            }
        }

        /// <summary>
        /// Runs the layout script with no arguments. Each caller runs it after ApplyFullscreen.
        /// </summary>
        private void RunLayoutScript()
        {
            this.webView.EvaluateJS(AdText.LayoutScript());
        }

        /// <summary>
        /// A caller holding a WebViewBase reference reaches this override. It follows the same
        /// steps as PlayVideo with the same play-video strings.
        /// </summary>
        public override void PlayVideoOverride(string url, string mimeType = "video/mp4")
        {
            string text = this.BuildVideoHtml(url, mimeType);
            Logger.Log(AdText.PlayVideoLogPrefix() + text + AdText.PlayVideoLogSuffix());
            this.LoadHtml(AdText.PlayVideoViewName(), 0, 0, 0, 0, text);
        }

        /// <summary>
        /// Same three steps, in the same order, as RefreshLayout.
        /// </summary>
        public virtual void RefreshLayoutLazy()
        {
            base.RefreshLayoutOverride();
            this.ApplyFullscreen();
            this.RunLayoutScript();
        }

        protected virtual void ResetOnBuffer()
        {
            base.ResetPlayerOverride();
        }

        protected virtual void ResetOnVolume()
        {
            base.ResetPlayerOverride();
        }

        /// <summary>
        /// Identical to PlayClip.
        /// </summary>
        public virtual void PlayTrack(string url, string mimeType = "video/mp4")
        {
            string text = this.BuildVideoHtml(url, mimeType);
            Logger.Log(AdText.PlayClipLogPrefix() + text + AdText.PlayClipLogSuffix());
            this.LoadHtml(AdText.PlayClipViewName(), 0, 0, 0, 0, text);
        }

        /// <summary>
        /// Identical to PlayVideoWithCallback: the base call gets the callback, and the page is
        /// then loaded with the play-video strings.
        /// </summary>
        public virtual void PlayMediaWithCallback(string url, string mimeType = "video/mp4", Action callback = null)
        {
            base.PlayVideoWithCallbackOverride(url, mimeType, callback);
            string text = this.BuildVideoHtml(url, mimeType);
            Logger.Log(AdText.PlayVideoLogPrefix() + text + AdText.PlayVideoLogSuffix());
            this.LoadHtmlWithCallback(AdText.PlayVideoViewName(), 0, 0, 0, 0, text);
        }

        /// <summary>
        /// Overrides the base but still calls it first, so the base's callback handling runs before
        /// this class builds and loads its own page.
        /// </summary>
        public override void PlayVideoWithCallbackOverride(string url, string mimeType = "video/mp4", Action callback = null)
        {
            base.PlayVideoWithCallbackOverride(url, mimeType, callback);
            string text = this.BuildVideoHtml(url, mimeType);
            Logger.Log(AdText.PlayVideoLogPrefix() + text + AdText.PlayVideoLogSuffix());
            this.LoadHtmlWithCallback(AdText.PlayVideoViewName(), 0, 0, 0, 0, text);
        }

        /// <summary>
        /// Identical to DispatchCommand: the B strings, with the B log text.
        /// </summary>
        protected virtual void DispatchEventAlt(string message)
        {
            base.DispatchMessage(message);
            if (message.Equals(AdText.PlayEventB()))
            {
                Logger.Log(AdText.PlayLogB());
                Action action = this.Played;
                if (action != null)
                {
                    action();
                }
            }
            if (message.Equals(AdText.PauseEventB()))
            {
                Logger.Log(AdText.PauseLogB());
                Action action2 = this.Paused;
                if (action2 != null)
                {
                    action2();
                }
            }
            if (message.Equals(AdText.EndEventB()))
            {
                Logger.Log(AdText.EndLogB());
                Action action3 = this.Ended;
                if (action3 != null)
                {
                    action3();
                }
            }
            if (message.Equals(AdText.SeekEventB()))
            {
                Logger.Log(AdText.SeekLogB());
                Action action4 = this.Seeked;
                if (action4 != null)
                {
                    action4();
                }
            }
            if (message.Equals(AdText.LoadEventB()))
            {
                Logger.Log(AdText.LoadLogB());
                Action action5 = this.Loaded;
                if (action5 != null)
                {
                    action5();
                }
            }
            if (message.Equals(AdText.StopEventB()))
            {
                Logger.Log(AdText.StopLogB());
                Action action6 = this.Stopped;
                if (action6 != null)
                {
                    action6();
                }
            }
            if (message.Equals(AdText.ReadyEventB()))
            {
                Logger.Log(AdText.ReadyLogB());
                this.OnInitialized();
            }
            if (message.Equals(AdText.CloseEventB()))
            {
                Logger.Log(AdText.CloseLogB());
                this.OnClosed();
            }
            if (message.StartsWith(AdText.MessagePrefixB()))
            {
                Logger.Log(AdText.MessageLogPrefixB() + message);
                this.OnMessage(message);
            }
            if (message.Equals(AdText.CompleteEventB()))
            {
                Logger.Log(AdText.CompleteLogB());
                this.OnCompleted();
            }
        }

        /// <summary>
        /// Same single call to the base reset as OnReset.
        /// </summary>
        protected virtual void ResetComponent()
        {
            base.ResetPlayerOverride();
        }

        protected virtual void ForwardRequest(string message)
        {
            base.ForwardMessageOverride(message);
        }

        public bool ReadFullscreenSetting()
        {
            return this.isFullscreen;
        }

        protected virtual void ForwardSignal(string message)
        {
            base.ForwardMessageOverride(message);
        }

        /// <summary>
        /// A layout refresh made through a base-typed reference lands here; it adds the fullscreen
        /// and layout scripts, in that order, after the base work.
        /// </summary>
        public override void RefreshLayoutOverride()
        {
            base.RefreshLayoutOverride();
            this.ApplyFullscreen();
            this.RunLayoutScript();
        }

        public bool ReadFullscreenActive()
        {
            return this.isFullscreen;
        }

        protected virtual void ResetOnLoad()
        {
            base.ResetPlayerOverride();
        }

        /// <summary>
        /// Same script as EvaluateTrackScript for the same argument.
        /// </summary>
        public void EvaluateTrackScriptAlt(string track)
        {
            this.webView.EvaluateJS(AdText.TrackScriptPrefix() + track + AdText.TrackScriptSuffix());
        }

        /// <summary>
        /// Passes the message to the base forwarding method, like every other Forward* helper.
        /// </summary>
        protected virtual void ForwardCommand(string message)
        {
            base.ForwardMessageOverride(message);
        }

        /// <summary>
        /// Calls the base callback-aware play first, then builds the page from the current flag and
        /// loads it with LoadHtmlWithCallback under the play-video view name.
        /// </summary>
        public virtual void PlayVideoWithCallback(string url, string mimeType = "video/mp4", Action callback = null)
        {
            base.PlayVideoWithCallbackOverride(url, mimeType, callback);
            string text = this.BuildVideoHtml(url, mimeType);
            Logger.Log(AdText.PlayVideoLogPrefix() + text + AdText.PlayVideoLogSuffix());
            this.LoadHtmlWithCallback(AdText.PlayVideoViewName(), 0, 0, 0, 0, text);
        }

        protected virtual void ResetOnDispose()
        {
            base.ResetPlayerOverride();
        }

        /// <summary>
        /// Same wrapped evaluation as EvaluateWrappedScript.
        /// </summary>
        public void EvaluateWrappedScriptB(string script)
        {
            this.webView.EvaluateJS(AdText.WrapScriptPrefix() + script + AdText.WrapScriptSuffix());
        }

        protected virtual void ResetOnCue()
        {
            base.ResetPlayerOverride();
        }

        public bool ReadFullscreenHold()
        {
            return this.isFullscreen;
        }

        public bool ReadFullscreenStatus()
        {
            return this.isFullscreen;
        }

        protected virtual void ResetOnDrop()
        {
            base.ResetPlayerOverride();
        }

        protected virtual void ForwardSync(string message)
        {
            base.ForwardMessageOverride(message);
        }

        /// <summary>
        /// Same status script as EvaluateStatusScript.
        /// </summary>
        public void EvaluateStatusScriptC()
        {
            this.webView.EvaluateJS(AdText.StatusScript());
        }

        protected virtual void ForwardInput(string message)
        {
            base.ForwardMessageOverride(message);
        }

        /// <summary>
        /// Same wrapped evaluation as EvaluateWrappedScript.
        /// </summary>
        public void EvaluateWrappedScriptAlt(string script)
        {
            this.webView.EvaluateJS(AdText.WrapScriptPrefix() + script + AdText.WrapScriptSuffix());
        }

        /// <summary>
        /// Same status script as EvaluateStatusScript.
        /// </summary>
        public void EvaluateStatusScriptE()
        {
            this.webView.EvaluateJS(AdText.StatusScript());
        }

        /// <summary>
        /// Same status script as EvaluateStatusScript.
        /// </summary>
        public void EvaluateStatusScriptD()
        {
            this.webView.EvaluateJS(AdText.StatusScript());
        }
    }
}
