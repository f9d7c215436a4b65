using System;

public class WebViewBase
{
    public WebViewBase(Action onReady, Action<string> onMessage)
    {
    }

    protected virtual void DispatchMessage(string message) { }
    protected virtual void ResetPlayerOverride() { }
    protected virtual void ForwardMessageOverride(string message) { }
    public virtual void PlayVideoOverride(string url, string mimeType = "video/mp4") { }
    public virtual void PlayVideoWithCallbackOverride(string url, string mimeType = "video/mp4", Action callback = null) { }
    public virtual void RefreshLayoutOverride() { }
    public virtual void ResetPlayback() { }
    protected virtual void OnErrorRaised(string error) { }
    protected virtual void OnUrlChanged(string message) { }
    public virtual void LoadVideoWithCallback(string url, string mimeType = "video/mp4", Action callback = null) { }
    protected virtual void ResetPresentation() { }
    public virtual void PlayVideoWithOptions(string url, string mimeType = "video/mp4") { }
}
