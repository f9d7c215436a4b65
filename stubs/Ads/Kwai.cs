// Stand-in for the Kwai Ads SDK (not the SDK; global namespace as the code names it): Init reports
// success; a load calls OnLoaded with a price (or OnLoadFailed after FailNextLoad is set); a show
// calls OnShow, OnReward (video) and OnClosed on the next frame.
using System;
using StandIn;

namespace KwaiAds.Api
{
    public static class KwaiAdsVersion
    {
        public const string Version = "stand-in";
    }
}

public interface IKwaiAdListener
{
    void OnLoaded(string unitId, string price);
    void OnLoadFailed(string unitId, int code, string msg);
    void OnShow();
    void OnShowFailed(int code, string msg);
    void OnClick();
    void OnReward();
    void OnClosed();
}

public static class KwaiAdsMgr
{
    /// <summary>Makes the next load fail.</summary>
    public static bool FailNextLoad;
    /// <summary>Price string the next loads report.</summary>
    public static string Price = "1.5";
    public static string AppId { get; private set; }

    public static void Init(string appId, string token, bool debug, Action<bool, int, string> callback)
    {
        AppId = appId;
        EngineHost.RunOnMainThread(() => callback?.Invoke(true, 0, "ok"));
    }

    internal static bool TakeFailure()
    {
        bool f = FailNextLoad;
        FailNextLoad = false;
        return f;
    }
}

public abstract class KwaiAdBase
{
    private readonly string unitId;
    private readonly IKwaiAdListener listener;
    private bool ready;

    protected KwaiAdBase(string unitId, IKwaiAdListener listener)
    {
        this.unitId = unitId;
        this.listener = listener;
    }

    public void Load(string bidFloor)
    {
        bool fail = KwaiAdsMgr.TakeFailure();
        string price = KwaiAdsMgr.Price;
        EngineHost.RunOnMainThread(() =>
        {
            if (fail) { listener.OnLoadFailed(unitId, 40001, "no fill"); return; }
            ready = true;
            listener.OnLoaded(unitId, price);
        });
    }

    public bool IsReady() => ready;

    public void Show()
    {
        if (!ready)
        {
            EngineHost.RunOnMainThread(() => listener.OnShowFailed(50001, "not ready"));
            return;
        }
        ready = false;
        EngineHost.RunOnMainThread(() =>
        {
            listener.OnShow();
            if (this is KwaiVideoAd) listener.OnReward();
            listener.OnClosed();
        });
    }

    public void NotifyWin(string price) { }

    public void NotifyLoss(string price) { }
}

public class KwaiInterAd : KwaiAdBase
{
    public KwaiInterAd(string unitId, IKwaiAdListener listener) : base(unitId, listener) { }
}

public class KwaiVideoAd : KwaiAdBase
{
    public KwaiVideoAd(string unitId, IKwaiAdListener listener) : base(unitId, listener) { }
}
