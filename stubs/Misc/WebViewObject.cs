// Stand-in for the unity-webview plugin's WebViewObject (not a browser): it records the URLs, HTML
// and scripts it is given, reports itself initialized after Init, reports a loaded page on the
// next frame, and lets a caller feed a message back as the page's script would.
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;

namespace WebViewLib
{
    public static class WebViewVersion
    {
        public const string Version = "stand-in";
    }
}

public class WebViewObject : MonoBehaviour
{
    private Action<string> onMessage, onError, onLoaded, onStarted;
    private bool initialized;

    public readonly List<string> LoadedUrls = new List<string>();
    public readonly List<string> LoadedHtml = new List<string>();
    public readonly List<string> Scripts = new List<string>();
    public bool Visible { get; private set; }
    public (int Left, int Top, int Right, int Bottom) Margins { get; private set; }

    /// <summary>The live web views, newest last.</summary>
    public static readonly List<WebViewObject> Instances = new List<WebViewObject>();

    private void Awake()
    {
        lock (Instances) Instances.Add(this);
    }

    private void OnDestroy()
    {
        lock (Instances) Instances.Remove(this);
    }

    public void Init(Action<string> cb = null, Action<string> err = null, Action<string> httpErr = null, Action<string> ld = null,
        Action<string> started = null, Action<string> hooked = null, Action<string> cookies = null, bool transparent = false,
        bool zoom = true, string ua = "", int radius = 0, int androidForceDarkMode = 0, bool enableWKWebView = true,
        int wkContentMode = 0, bool wkAllowsLinkPreview = true, bool wkAllowsBackForwardNavigationGestures = true, bool separated = false)
    {
        onMessage = cb; onError = err; onLoaded = ld; onStarted = started;
        initialized = true;
    }

    public bool IsInitialized() => initialized;
    public void SetMargins(int left, int top, int right, int bottom, bool relative = false) => Margins = (left, top, right, bottom);
    public void SetVisibility(bool v) => Visible = v;

    public void LoadURL(string url)
    {
        LoadedUrls.Add(url);
        onStarted?.Invoke(url);
        EngineHost.RunOnMainThread(() => onLoaded?.Invoke(url));
    }

    public void LoadHTML(string html, string baseUrl)
    {
        LoadedHtml.Add(html);
        EngineHost.RunOnMainThread(() => onLoaded?.Invoke(baseUrl));
    }

    public void EvaluateJS(string js) => Scripts.Add(js);

    /// <summary>Delivers a message as the page's script would (Unity.call).</summary>
    public void SendMessageFromPage(string message) => onMessage?.Invoke(message);

    /// <summary>Reports a page error as the plugin would.</summary>
    public void RaiseError(string message) => onError?.Invoke(message);
}
