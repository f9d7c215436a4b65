/*
 * Holds the shared state of a media player (URL, title, label, a quality state and a set of
 * callbacks) and leaves every playback action, such as Play, Pause, Stop and Restart, as an empty
 * virtual method for subclasses to override. Two groups of setup methods feed this state. The Open
 * and Set methods store a URL, sometimes a label, and the ResponseCallback. The Configure methods
 * store the URL, title, quality and the four other callbacks. Progress changes go through the
 * Progress setter or one of its method twins, which store the value and then call progressHandler,
 * so a Configure call must come first for progress to reach a listener.
 */
using OPS.Obfuscator.Attribute;
using System;
namespace AdSdk
{
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    public class MediaPlayerBase
    {
        protected int bufferMs = 100000;

        public string Url;

        public string Title;

        public string Label;

        /// <summary>
        /// Starts at 0 and is written only by the Progress setter, SetProgress, UpdateProgress and
        /// ApplyProgress, each of which also notifies progressHandler.
        /// </summary>
        private float progressValue;

        protected long positionTicks;

        protected long durationTicks;

        private bool muted;

        /// <summary>
        /// Holds the enum's default value until a Configure method stores a state; those methods
        /// themselves default the argument to SwitchState.Default.
        /// </summary>
        protected SwitchState quality;

        /// <summary>
        /// Of the callbacks held in these fields, only progressHandler is invoked inside this
        /// class; source, options, headers and credentials are only stored.
        /// </summary>
        protected RefreshCallback source;

        protected ActionCallback options;

        protected ProgressCallback progressHandler;

        protected ErrorCallback headers;

        /// <summary>
        /// Set only by the Open and Set methods; the Configure methods leave it unchanged.
        /// </summary>
        protected ResponseCallback credentials;

        /// <summary>
        /// The setter stores the value before invoking progressHandler, so progress read inside the
        /// handler is already the new value; with no handler the invoke is skipped and only the
        /// value changes.
        /// </summary>
        protected float Progress
        {
            get
            {
                return progressValue;
            }
            set
            {
                progressValue = value;
                progressHandler?.Invoke(value);
            }
        }

        /// <summary>
        /// Shares its flag with SetMuted, ToggleMuted, ChangeMuted and AssignMuted; no callback
        /// fires when it changes.
        /// </summary>
        public bool IsMuted
        {
            get
            {
                return muted;
            }
            set
            {
                muted = value;
            }
        }

        /// <summary>
        /// Evaluated once for each instance, as a field initializer during construction.
        /// </summary>
        protected string userAgent = LocalizedStrings.Messages.ZovhrmaB();

        /// <summary>
        /// Replaces Url and credentials together, as SetUrl, SetPath, SetLink, SetTarget,
        /// SetAddress and Open also do; Title and Label keep their previous values.
        /// </summary>
        public virtual void OpenSource(string url, ResponseCallback onResponse = null)
        {
            Url = url;
            credentials = onResponse;
        }

        public virtual void Open(string url, ResponseCallback onResponse = null)
        {
            Url = url;
            credentials = onResponse;
        }

        /// <summary>
        /// Empty here, as are Pause, Resume, Refresh, Stop, Rewind, Reload, Close2, Shutdown,
        /// Flush2 and Restart, so calling them on a plain MediaPlayerBase has no effect.
        /// </summary>
        public virtual void Play()
        {
        }

        /// <summary>
        /// Example: after Configure with an onProgress handler, SetProgress(0.5f) makes GetProgress
        /// return 0.5 and calls onProgress(0.5f) once.
        /// </summary>
        protected void SetProgress(float value)
        {
            progressValue = value;
            progressHandler?.Invoke(value);
        }

        /// <summary>
        /// Also stores Label; Title is left untouched, and the other labeled Open methods do the
        /// same three assignments.
        /// </summary>
        public virtual void OpenLabeled(string url, string label, ResponseCallback onResponse = null)
        {
            Url = url;
            Label = label;
            credentials = onResponse;
        }

        /// <summary>
        /// Returns the last stored value without notifying anyone; ReadProgress and FetchProgress
        /// read the same field.
        /// </summary>
        protected float GetProgress()
        {
            return progressValue;
        }

        public virtual void SetUrl(string url, ResponseCallback onResponse = null)
        {
            Url = url;
            credentials = onResponse;
        }

        public virtual void Pause()
        {
        }

        /// <summary>
        /// Assigns all seven values at once, so any callback left out becomes null and a previously
        /// registered progress handler stops being called. The other Configure methods repeat these
        /// exact assignments. Label and credentials are not touched.
        /// </summary>
        public virtual void Configure(string url, string title, SwitchState state = SwitchState.Default, RefreshCallback onRefresh = null, ActionCallback onAction = null, ProgressCallback onProgress = null, ErrorCallback onError = null)
        {
            Url = url;
            Title = title;
            quality = state;
            source = onRefresh;
            options = onAction;
            progressHandler = onProgress;
            headers = onError;
        }

        public virtual void ConfigureSource(string url, string title, SwitchState state = SwitchState.Default, RefreshCallback onRefresh = null, ActionCallback onAction = null, ProgressCallback onProgress = null, ErrorCallback onError = null)
        {
            Url = url;
            Title = title;
            quality = state;
            source = onRefresh;
            options = onAction;
            progressHandler = onProgress;
            headers = onError;
        }

        /// <summary>
        /// Identical in effect to Configure; an override can change that for one variant without
        /// affecting the others.
        /// </summary>
        public virtual void ConfigureStream(string url, string title, SwitchState state = SwitchState.Default, RefreshCallback onRefresh = null, ActionCallback onAction = null, ProgressCallback onProgress = null, ErrorCallback onError = null)
        {
            Url = url;
            Title = title;
            quality = state;
            source = onRefresh;
            options = onAction;
            progressHandler = onProgress;
            headers = onError;
        }

        public virtual void Resume()
        {
        }

        public virtual void ConfigureAdvanced(string url, string title, SwitchState state = SwitchState.Default, RefreshCallback onRefresh = null, ActionCallback onAction = null, ProgressCallback onProgress = null, ErrorCallback onError = null)
        {
            Url = url;
            Title = title;
            quality = state;
            source = onRefresh;
            options = onAction;
            progressHandler = onProgress;
            headers = onError;
        }

        /// <summary>
        /// Same store-then-notify step as the Progress setter.
        /// </summary>
        protected void UpdateProgress(float value)
        {
            progressValue = value;
            progressHandler?.Invoke(value);
        }

        public virtual void ConfigureMedia(string url, string title, SwitchState state = SwitchState.Default, RefreshCallback onRefresh = null, ActionCallback onAction = null, ProgressCallback onProgress = null, ErrorCallback onError = null)
        {
            Url = url;
            Title = title;
            quality = state;
            source = onRefresh;
            options = onAction;
            progressHandler = onProgress;
            headers = onError;
        }

        public virtual void OpenNamed(string url, string label, ResponseCallback onResponse = null)
        {
            Url = url;
            Label = label;
            credentials = onResponse;
        }

        /// <summary>
        /// Identical in effect to Configure.
        /// </summary>
        public virtual void ConfigureHttp(string url, string title, SwitchState state = SwitchState.Default, RefreshCallback onRefresh = null, ActionCallback onAction = null, ProgressCallback onProgress = null, ErrorCallback onError = null)
        {
            Url = url;
            Title = title;
            quality = state;
            source = onRefresh;
            options = onAction;
            progressHandler = onProgress;
            headers = onError;
        }

        public virtual void SetPath(string url, ResponseCallback onResponse = null)
        {
            Url = url;
            credentials = onResponse;
        }

        public virtual void Refresh()
        {
        }

        /// <summary>
        /// Same store-then-notify step as the Progress setter and SetProgress.
        /// </summary>
        protected void ApplyProgress(float value)
        {
            progressValue = value;
            progressHandler?.Invoke(value);
        }

        /// <summary>
        /// Stores the second argument in Label, not Title, like the other labeled Open methods.
        /// </summary>
        public virtual void OpenTitled(string url, string label, ResponseCallback onResponse = null)
        {
            Url = url;
            Label = label;
            credentials = onResponse;
        }

        /// <summary>
        /// Plain assignment with no notification, same as setting IsMuted.
        /// </summary>
        public void SetMuted(bool value)
        {
            muted = value;
        }

        /// <summary>
        /// Assigns the given value rather than inverting the current one, so calling
        /// ToggleMuted(true) twice leaves the player muted.
        /// </summary>
        public void ToggleMuted(bool value)
        {
            muted = value;
        }

        public virtual void Stop()
        {
        }

        public virtual void SetLink(string url, ResponseCallback onResponse = null)
        {
            Url = url;
            credentials = onResponse;
        }

        public virtual void SetTarget(string url, ResponseCallback onResponse = null)
        {
            Url = url;
            credentials = onResponse;
        }

        protected float ReadProgress()
        {
            return progressValue;
        }

        /// <summary>
        /// Identical in effect to Configure, including clearing any callback not passed.
        /// </summary>
        public virtual void ConfigureCache(string url, string title, SwitchState state = SwitchState.Default, RefreshCallback onRefresh = null, ActionCallback onAction = null, ProgressCallback onProgress = null, ErrorCallback onError = null)
        {
            Url = url;
            Title = title;
            quality = state;
            source = onRefresh;
            options = onAction;
            progressHandler = onProgress;
            headers = onError;
        }

        /// <summary>
        /// Same plain assignment as SetMuted.
        /// </summary>
        public void ChangeMuted(bool value)
        {
            muted = value;
        }

        public virtual void Rewind()
        {
        }

        public virtual void Reload()
        {
        }

        public virtual void ConfigureAuth(string url, string title, SwitchState state = SwitchState.Default, RefreshCallback onRefresh = null, ActionCallback onAction = null, ProgressCallback onProgress = null, ErrorCallback onError = null)
        {
            Url = url;
            Title = title;
            quality = state;
            source = onRefresh;
            options = onAction;
            progressHandler = onProgress;
            headers = onError;
        }

        /// <summary>
        /// Identical in effect to Configure.
        /// </summary>
        public virtual void ConfigureNetwork(string url, string title, SwitchState state = SwitchState.Default, RefreshCallback onRefresh = null, ActionCallback onAction = null, ProgressCallback onProgress = null, ErrorCallback onError = null)
        {
            Url = url;
            Title = title;
            quality = state;
            source = onRefresh;
            options = onAction;
            progressHandler = onProgress;
            headers = onError;
        }

        public virtual void Close2()
        {
        }

        /// <summary>
        /// Same plain assignment as SetMuted.
        /// </summary>
        public void AssignMuted(bool value)
        {
            muted = value;
        }

        public virtual void Shutdown()
        {
        }

        public virtual void Flush2()
        {
        }

        public virtual void Restart()
        {
        }

        protected float FetchProgress()
        {
            return progressValue;
        }

        /// <summary>
        /// Replaces Url and credentials only; a null onResponse clears the stored callback.
        /// </summary>
        public virtual void SetAddress(string url, ResponseCallback onResponse = null)
        {
            Url = url;
            credentials = onResponse;
        }

        public virtual void OpenAliased(string url, string label, ResponseCallback onResponse = null)
        {
            Url = url;
            Label = label;
            credentials = onResponse;
        }

        /// <summary>
        /// Stores the second argument in Label, like OpenLabeled.
        /// </summary>
        public virtual void OpenCaptioned(string url, string label, ResponseCallback onResponse = null)
        {
            Url = url;
            Label = label;
            credentials = onResponse;
        }

        /// <summary>
        /// Identical in effect to Configure; Label and credentials keep their previous values.
        /// </summary>
        public virtual void ConfigureSession(string url, string title, SwitchState state = SwitchState.Default, RefreshCallback onRefresh = null, ActionCallback onAction = null, ProgressCallback onProgress = null, ErrorCallback onError = null)
        {
            Url = url;
            Title = title;
            quality = state;
            source = onRefresh;
            options = onAction;
            progressHandler = onProgress;
            headers = onError;
        }

        /// <summary>
        /// Same three assignments as OpenLabeled; Title keeps whatever a Configure call last
        /// stored.
        /// </summary>
        public virtual void OpenTagged(string url, string label, ResponseCallback onResponse = null)
        {
            Url = url;
            Label = label;
            credentials = onResponse;
        }
    }
}
