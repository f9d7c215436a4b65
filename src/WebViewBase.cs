using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the pages shown in a web view (Telemetry.VideoPlayer, AdSdk.VideoPlayerView). It
/// builds its WebViewObject on the first load and keeps it; a page is loaded hidden and shown by
/// Show or a layout refresh. The page's messages go to DispatchMessage / OnUrlChanged, its
/// errors to ForwardMessageOverride / OnErrorRaised and then to the error callback; onReady
/// runs once the web view has initialized.
/// </summary>
public class WebViewBase
{
    protected WebViewObject webView;
    protected string viewName;
    private readonly Action onReady;
    private readonly Action<string> onError;
    private Action loadedCallback;
    private Action pageCallback;

    public WebViewBase(Action onReady, Action<string> onMessage)
    {
        this.onReady = onReady;
        onError = onMessage;
    }

    public string ViewName
    {
        get { return viewName; }
        set { viewName = value; }
    }

    /// <summary>Loads the page html, hidden, at the given margins; page names it.</summary>
    public void LoadHtml(string page, int left, int top, int right, int bottom, string html)
    {
        IEnumeratorTool.Run(LoadRoutine(page, left, top, right, bottom, html, null));
    }

    /// <summary>As LoadHtml; the callback given to the last *WithCallback play runs once the page has loaded.</summary>
    public void LoadHtmlWithCallback(string page, int left, int top, int right, int bottom, string html)
    {
        Action callback = loadedCallback;
        loadedCallback = null;
        IEnumeratorTool.Run(LoadRoutine(page, left, top, right, bottom, html, callback));
    }

    public void ShowContent(string page, int left, int top, int right, int bottom, string html) => LoadHtml(page, left, top, right, bottom, html);

    public void LoadContent(string page, int left, int top, int right, int bottom, string html) => LoadHtmlWithCallback(page, left, top, right, bottom, html);

    public void Show()
    {
        webView?.SetVisibility(true);
    }

    public void Hide()
    {
        webView?.SetVisibility(false);
    }

    public void RefreshContent() => Show();

    private IEnumerator LoadRoutine(string page, int left, int top, int right, int bottom, string html, Action callback)
    {
        if (webView == null)
        {
            webView = new GameObject(viewName).AddComponent<WebViewObject>();
            webView.Init(OnPageMessage, OnPageError, OnPageError, OnPageLoaded);
            while (!webView.IsInitialized())
            {
                yield return null;
            }
            onReady?.Invoke();
        }
        webView.SetMargins(left, top, right, bottom, false);
        webView.SetVisibility(false);
        pageCallback = callback;
        webView.LoadHTML(html, page);
    }

    private void OnPageLoaded(string page)
    {
        Action callback = pageCallback;
        pageCallback = null;
        callback?.Invoke();
    }

    private void OnPageMessage(string message)
    {
        DispatchMessage(message);
        OnUrlChanged(message);
    }

    private void OnPageError(string error)
    {
        ForwardMessageOverride(error);
        OnErrorRaised(error);
    }

    protected virtual void DispatchMessage(string message) { }
    protected virtual void OnUrlChanged(string message) { }

    protected virtual void ForwardMessageOverride(string message) => onError?.Invoke(message);
    protected virtual void OnErrorRaised(string error) { }

    protected virtual void ResetPlayerOverride() => Hide();
    protected virtual void ResetPresentation() => Hide();

    public virtual void RefreshLayoutOverride() => Show();
    public virtual void ResetPlayback() => Show();

    /// <summary>The play members build the page in the subclass; the callback variants keep the callback for LoadHtmlWithCallback.</summary>
    public virtual void PlayVideoOverride(string url, string mimeType = "video/mp4") { }
    public virtual void PlayVideoWithOptions(string url, string mimeType = "video/mp4") { }
    public virtual void PlayVideoWithCallbackOverride(string url, string mimeType = "video/mp4", Action callback = null) => loadedCallback = callback;
    public virtual void LoadVideoWithCallback(string url, string mimeType = "video/mp4", Action callback = null) => loadedCallback = callback;
}
