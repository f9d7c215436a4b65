/*
 * Manages one banner ad unit of the AppLovin MAX SDK. The unit id is the EventSource of the
 * AdEventReport passed to ApplyConfig, which stores it and subscribes the private handlers to the
 * SDK's shared banner callbacks. The show paths create and load the native banner once, guarded by
 * _isCreated, and then show it through AdBridge. The four methods that call DestroyBanner2 clear
 * both flags, so the next show creates and loads the banner again. Load callbacks set _isLoaded,
 * which every bool query returns. The hide, destroy and auto-refresh methods read
 * _config.EventSource without a null check, so they throw NullReferenceException before
 * ApplyConfig, while the show paths check first and log instead.
 */
using System;
using AppsFlyerSDK;
using UnityEngine;

namespace AdSdk
{
    [OPS.Obfuscator.Attribute.NotObfuscatedCause("Class: Because the type might be a type called through reflection.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCause("Namespace: Because the type might be a type called through reflection.")]
    public class BannerAdController : IRefreshable, IClientBase
    {
        /// <summary>
        /// These are plain public delegate fields, not events, so assigning one with = replaces all
        /// earlier subscribers and outside code can invoke them; the handlers call them with
        /// ?.Invoke, so a null field is skipped.
        /// </summary>
        public Action OnLoaded;
        public Action OnLoadFailed;
        public Action OnClicked;
        public Action OnCollapsed;
        public Action OnExpanded;
        /// <summary>
        /// This is null until ApplyConfig. Its EventSource is the ad unit id passed to every
        /// AdBridge call and compared against the ids that callbacks report.
        /// </summary>
        private AdEventReport _config;
        /// <summary>
        /// This is set true only by HandleAdLoaded and false by HandleAdLoadFailed and the four
        /// destroy methods; every bool-returning public method returns it unchanged, whatever its
        /// name.
        /// </summary>
        private bool _isLoaded;
        /// <summary>
        /// This keeps the create-and-load step of the show paths to once per native banner. Only
        /// the four methods that call DestroyBanner2 reset it, after which the next show creates
        /// and loads again.
        /// </summary>
        private bool _isCreated;
        /// <summary>
        /// A new value comes from RequestIdGenerator each time a banner is created. It is null
        /// until the first creation and survives a destroy until the next creation; every
        /// GetCreative… method returns it.
        /// </summary>
        private string _requestId;

        public void HideBannerView()
        {
            // This only hides the view, and _isLoaded and _isCreated stay as they are, so a later
            // show call skips creation and just shows the existing banner again.
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.dcp() + _config.EventSource);
        }

        public void LogStatus()
        {
            AdLogger.cfq(LocalizedStrings.Messages.imDX79zr());
        }

        /// <summary>
        /// The SDK callbacks are static and shared across all banners. This handler runs for any
        /// banner's load and returns early unless adUnitId matches _config.EventSource.
        /// </summary>
        private void HandleAdLoaded(string adUnitId, global::MaxSdkBase.AdInfo adInfo)
        {
            // The != comparison on strings is ordinal and case-sensitive, so a callback id that
            // differs from EventSource only in letter case is ignored.
            if (adUnitId != _config.EventSource)
            {
                return;
            }
            // The flag is set before OnLoaded runs, so a subscriber that calls IsBannerLoaded
            // inside the callback already sees true.
            _isLoaded = true;
            OnLoaded?.Invoke();
            // Logging comes after OnLoaded, so an exception thrown by a subscriber skips this log
            // line, although _isLoaded has already been set.
            AdLogger.cfq(LocalizedStrings.Messages.qYTybSO4() + adUnitId + LocalizedStrings.Messages.dcj() + adInfo.ToString());
        }

        public bool IsInitialized()
        {
            return _isLoaded;
        }

        public bool IsBannerPaused()
        {
            return _isLoaded;
        }

        public void StopBanner()
        {
            // This is the same AdBridge call as HideBannerView with a different log message; many
            // of the Hide…, Collapse… and Stop… methods below repeat this two-line pattern.
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.eJ53vkaw() + _config.EventSource);
        }

        public void CollapseBannerView()
        {
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.dk_S5401() + _config.EventSource);
        }

        public string GetCreativeName()
        {
            return _requestId;
        }

        public void ApplyConfig(AdEventReport report)
        {
            // report.FormatReport() runs before the assignment, so a null report throws here and
            // leaves the previous _config in place, with no handler subscribed by this call.
            AdLogger.cfq(LocalizedStrings.Messages.o4t1JcXj() + report.FormatReport());
            _config = report;
            // Each call adds another subscription, and no method in the class unsubscribes.
            // Calling ApplyConfig twice makes every handler run twice per SDK event, both times
            // filtering on the newest _config. The static SDK events also keep holding this
            // instance.
            global::MaxSdkCallbacks.Banner.OnAdLoadedEvent += 
                new Action<string, global::MaxSdkBase.AdInfo>(HandleAdLoaded);
            global::MaxSdkCallbacks.Banner.OnAdLoadFailedEvent += 
                new Action<string, global::MaxSdkBase.ErrorInfo>(HandleAdLoadFailed);
            global::MaxSdkCallbacks.Banner.OnAdClickedEvent += 
                new Action<string, global::MaxSdkBase.AdInfo>(HandleAdClicked);
            global::MaxSdkCallbacks.Banner.OnAdCollapsedEvent += 
                new Action<string, global::MaxSdkBase.AdInfo>(HandleAdCollapsed);
            global::MaxSdkCallbacks.Banner.OnAdExpandedEvent += 
                new Action<string, global::MaxSdkBase.AdInfo>(HandleAdExpanded);
            // Revenue callbacks are only logged; no public delegate is raised for them.
            global::MaxSdkCallbacks.Banner.OnAdRevenuePaidEvent += 
                new Action<string, global::MaxSdkBase.AdInfo>(HandleAdRevenuePaid);
        }

        public bool IsBannerLoaded()
        {
            return _isLoaded;
        }

        public void SetVisible(bool enabled)
        {
            // Passing true starts the SDK's auto-refresh for this unit and returns early, and
            // passing false stops it. Every Set… method with a bool parameter repeats this exact
            // branch and touches neither flag.
            if (enabled)
            {
                AdBridge.StartBannerAutoRefresh10(_config.EventSource);
                return;
            }

            AdBridge.StopBannerAutoRefresh6(_config.EventSource);
        }

        /// <summary>
        /// The record argument is not read, and the method only writes a log line; SetOptions and
        /// the OnView… methods follow the same pattern.
        /// </summary>
        public void RestoreOptions(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.Xb2PlSN2());
        }

        public bool HasLoadedBanner()
        {
            return _isLoaded;
        }

        private void HandleAdRevenuePaid(string adUnitId, global::MaxSdkBase.AdInfo adInfo)
        {
            // There is no adUnitId check here, so revenue for any banner unit reported through the
            // shared callback is logged by every subscribed controller.
            AdLogger.cfq(LocalizedStrings.Messages.SVODMJHn() + adUnitId + LocalizedStrings.Messages.dcj() + adInfo.ToString());
        }

        public void ShowBannerAtTop()
        {
            ShowBannerAt(global::MaxSdkBase.BannerPosition.BottomCenter);
        }

        public void CollapseBannerPlain()
        {
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.dcr() + _config.EventSource);
        }

        public double GetBidPrice()
        {
            return 9145d;
        }

        /// <summary>
        /// Shared show path. On the first path it checks the config, creates the banner at the
        /// given position, starts a load, issues a fresh request id, then shows.
        /// </summary>
        public void ShowBannerAt(global::MaxSdkBase.BannerPosition position)
        {
            if (!_isCreated)
            {
                // This check runs only before creation. If it fails, nothing is created and
                // _isCreated stays false, so a later call made after ApplyConfig can still create
                // the banner.
                if (_config == null || string.IsNullOrEmpty(_config.EventSource))
                {
                    AdLogger.QfQYL2nx(LocalizedStrings.Messages.geKd3Kw8());
                    return;
                }

                // The banner is created at the given position.
                AdBridge.CreateBanner13(_config.EventSource, position);
                // The load is started right after creation; its outcome is reported later through
                // HandleAdLoaded or HandleAdLoadFailed, not returned here.
                AdBridge.LoadBanner4(_config.EventSource);
                _requestId = RequestIdGenerator.YL1oXElz();
                // The flag is set only after the create, load and id calls return, so if any of
                // them throws, the next show call attempts creation again.
                _isCreated = true;
            }

            // This runs on every call, even when the banner already exists, and takes no position.
            // For example, ShowBannerAt(TopCenter) followed by ShowBannerAt(BottomCenter) passes
            // only TopCenter to CreateBanner13, yet the second log line names BottomCenter.
            AdBridge.ShowBanner6(_config.EventSource);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.Wf6tNhX5(), position));
        }

        public double ComputeRatio()
        {
            return 0d;
        }

        /// <summary>
        /// This repeats the steps of ShowBannerAt instead of calling it, so a change to the create,
        /// load or show order has to be made here, in ShowBannerAt and in ShowBannerWithPosition.
        /// </summary>
        public void ShowBanner(global::MaxSdkBase.BannerPosition position)
        {
            if (!_isCreated)
            {
                if (_config == null || string.IsNullOrEmpty(_config.EventSource))
                {
                    AdLogger.QfQYL2nx(LocalizedStrings.Messages.geKd3Kw8());
                    return;
                }

                AdBridge.CreateBanner13(_config.EventSource, position);
                AdBridge.LoadBanner4(_config.EventSource);
                _requestId = RequestIdGenerator.YL1oXElz();
                _isCreated = true;
            }

            AdBridge.ShowBanner6(_config.EventSource);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.Wf6tNhX5(), position));
        }

        /// <summary>
        /// Destroys the native banner and clears the loaded and created flags. _requestId is
        /// left as it is. The event subscriptions stay in place, so a later callback for this
        /// unit can set _isLoaded again.
        /// </summary>
        public void ClearBanner()
        {
            AdBridge.DestroyBanner2(_config.EventSource);
            _isLoaded = false;
            _isCreated = false;
            AdLogger.cfq(LocalizedStrings.Messages.mQfMd5ox() + _config.EventSource);
        }

        /// <summary>
        /// Like SetVisible, this only starts or stops auto-refresh; it never writes _isLoaded, so
        /// IsBannerLoaded is unaffected by the argument.
        /// </summary>
        public void SetBannerLoaded(bool enabled)
        {
            if (enabled)
            {
                AdBridge.StartBannerAutoRefresh10(_config.EventSource);
                return;
            }

            AdBridge.StopBannerAutoRefresh6(_config.EventSource);
        }

        public string GetAdServerLabel()
        {
            return LocalizedStrings.Messages.WeAIugnm();
        }

        public double GetDiscount()
        {
            return -4317d;
        }

        public void SetBannerClickable(bool enabled)
        {
            if (enabled)
            {
                AdBridge.StartBannerAutoRefresh10(_config.EventSource);
                return;
            }

            AdBridge.StopBannerAutoRefresh6(_config.EventSource);
        }

        public void SetOptions(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.Gm1522hx());
        }

        public void SetAutoRefreshEnabled(bool enabled)
        {
            if (enabled)
            {
                AdBridge.StartBannerAutoRefresh10(_config.EventSource);
                return;
            }

            AdBridge.StopBannerAutoRefresh6(_config.EventSource);
        }

        public bool IsBannerVisible()
        {
            return _isLoaded;
        }

        public void ShowBannerFooter()
        {
            ShowBannerAt(global::MaxSdkBase.BannerPosition.BottomCenter);
        }

        /// <summary>
        /// The record parameter is ignored, as in every OnView… method: each one writes only a log
        /// line and changes no state.
        /// </summary>
        public void OnViewUpdated(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.dcm());
        }

        public void OnViewCreated(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.Jx6HOc9d());
        }

        public void HideBannerNow()
        {
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.dk_S5401() + _config.EventSource);
        }

        /// <summary>
        /// The placement and label getters read only LocalizedStrings, so they return the same
        /// value whatever _config holds or whether a banner exists.
        /// </summary>
        public string GetPlacementName()
        {
            return LocalizedStrings.Messages.K4IohA5k();
        }

        public void OnViewPaused(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.Xb2PlSN2());
        }

        public double GetBannerWidth()
        {
            return 4065d;
        }

        public void ShowBannerCentered()
        {
            ShowBannerAt(global::MaxSdkBase.BannerPosition.BottomCenter);
        }

        public string GetCreativeId()
        {
            return _requestId;
        }

        public void StopBannerPlain()
        {
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.eJ53vkaw() + _config.EventSource);
        }

        public void OnViewDismissed(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.dcm());
        }

        /// <summary>
        /// A new TextRecord is built on each call. CreateAdMessage, CreateErrorMessage,
        /// CreateInfoMessage and CreateAdInfo pass it the same LocalizedStrings message.
        /// </summary>
        public TextRecord Snapshot()
        {
            return new TextRecord(LocalizedStrings.Messages.IyI26VEs());
        }

        /// <summary>
        /// Clears the flag before OnLoadFailed, so handlers see not-loaded. Like the load handler,
        /// it ignores callbacks for other ad unit ids.
        /// </summary>
        private void HandleAdLoadFailed(string adUnitId, global::MaxSdkBase.ErrorInfo errorInfo)
        {
            if (adUnitId != _config.EventSource)
            {
                return;
            }
            _isLoaded = false;
            OnLoadFailed?.Invoke();
            AdLogger.cfq(LocalizedStrings.Messages.kFgPfeyT() + adUnitId + LocalizedStrings.Messages.dcj() + errorInfo.ToString());
        }

        public void LogState()
        {
            AdLogger.cfq(LocalizedStrings.Messages.imDX79zr());
        }

        public double GetBannerHeight()
        {
            return 9334d;
        }

        private void HandleAdExpanded(string adUnitId, global::MaxSdkBase.AdInfo adInfo)
        {
            // Unlike the load handlers, this has no adUnitId filter, so OnExpanded fires when any
            // banner reported through the shared callback expands, not only this controller's
            // unit.
            OnExpanded?.Invoke();
            AdLogger.cfq(LocalizedStrings.Messages.iS2uxnEg() + adUnitId + LocalizedStrings.Messages.dcj() + adInfo.ToString());
        }

        public double GetPlacementWeight()
        {
            return 9389d;
        }

        public void SetRefreshEnabled(bool enabled)
        {
            if (enabled)
            {
                AdBridge.StartBannerAutoRefresh10(_config.EventSource);
                return;
            }

            AdBridge.StopBannerAutoRefresh6(_config.EventSource);
        }

        public bool IsReady2()
        {
            return _isLoaded;
        }

        public void CollapseBanner()
        {
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.dcr() + _config.EventSource);
        }

        public void ShowBannerDefault()
        {
            ShowBannerAt(global::MaxSdkBase.BannerPosition.BottomCenter);
        }

        public string GetCurrentCreative()
        {
            return _requestId;
        }

        public void ResumeBanner()
        {
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.Uc8eqRqj() + _config.EventSource);
        }

        public void PresentBanner()
        {
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.dk_S5401() + _config.EventSource);
        }

        public string GetNetworkName()
        {
            return LocalizedStrings.Messages.dcv();
        }

        public string GetCreativeTag()
        {
            return _requestId;
        }

        public void SetBannerEnabled(bool enabled)
        {
            if (enabled)
            {
                AdBridge.StartBannerAutoRefresh10(_config.EventSource);
                return;
            }

            AdBridge.StopBannerAutoRefresh6(_config.EventSource);
        }

        public void OnViewClosed(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jQOokUV2());
        }

        public void RefreshBanner()
        {
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.eJ53vkaw() + _config.EventSource);
        }

        public void ShowBannerBottom()
        {
            ShowBannerAt(global::MaxSdkBase.BannerPosition.BottomCenter);
        }

        public double GetEcpm()
        {
            return 9173d;
        }

        public void DestroyBanner()
        {
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.dcr() + _config.EventSource);
        }

        public void OnViewOpened(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jQOokUV2());
        }

        public void SetBannerInteractive(bool enabled)
        {
            if (enabled)
            {
                AdBridge.StartBannerAutoRefresh10(_config.EventSource);
                return;
            }

            AdBridge.StopBannerAutoRefresh6(_config.EventSource);
        }

        public void SetBannerShown(bool enabled)
        {
            if (enabled)
            {
                AdBridge.StartBannerAutoRefresh10(_config.EventSource);
                return;
            }

            AdBridge.StopBannerAutoRefresh6(_config.EventSource);
        }

        public void OnViewReady(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.dcm());
        }

        public void ShowBannerAtDefault()
        {
            ShowBannerAt(global::MaxSdkBase.BannerPosition.BottomCenter);
        }

        public void SetBannerActive(bool enabled)
        {
            if (enabled)
            {
                AdBridge.StartBannerAutoRefresh10(_config.EventSource);
                return;
            }

            AdBridge.StopBannerAutoRefresh6(_config.EventSource);
        }

        public bool IsBannerEnabled()
        {
            return _isLoaded;
        }

        public double GetFloorPrice()
        {
            return -3388d;
        }

        public bool IsBannerHeld()
        {
            return _isLoaded;
        }

        public string GetNetworkLabel()
        {
            return LocalizedStrings.Messages.dcv();
        }

        public void SetBannerCollapsed(bool enabled)
        {
            if (enabled)
            {
                AdBridge.StartBannerAutoRefresh10(_config.EventSource);
                return;
            }

            AdBridge.StopBannerAutoRefresh6(_config.EventSource);
        }

        public bool IsBannerFailed()
        {
            return _isLoaded;
        }

        public bool IsBannerReady()
        {
            return _isLoaded;
        }

        public void OnViewResumed(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.Xb2PlSN2());
        }

        public void OnViewStarted(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.Gm1522hx());
        }

        public string GetAdFormat()
        {
            return LocalizedStrings.Messages.MhKlEos8();
        }

        public void ResetBanner()
        {
            // This takes the same steps as ClearBanner with a different log message. The native
            // banner is destroyed before the flags are cleared, and the next show call creates and
            // loads a new one with a fresh _requestId.
            AdBridge.DestroyBanner2(_config.EventSource);
            _isLoaded = false;
            _isCreated = false;
            AdLogger.cfq(LocalizedStrings.Messages.MMEcuNAF() + _config.EventSource);
        }

        public TextRecord GetAdMessage()
        {
            return new TextRecord(LocalizedStrings.Messages.GcWTq8ay());
        }

        public void HideBanner()
        {
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.dcp() + _config.EventSource);
        }

        public bool IsBannerHidden()
        {
            return _isLoaded;
        }

        public string GetAdType()
        {
            return LocalizedStrings.Messages.dcv();
        }

        public void ShowBannerAtCenter()
        {
            ShowBannerAt(global::MaxSdkBase.BannerPosition.BottomCenter);
        }

        public void OnViewAttached(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.Gm1522hx());
        }

        public TextRecord CreateAdMessage()
        {
            return new TextRecord(LocalizedStrings.Messages.IyI26VEs());
        }

        public string GetLabel()
        {
            return LocalizedStrings.Messages.K4IohA5k();
        }

        public string GetSdkLabel()
        {
            return LocalizedStrings.Messages.MhKlEos8();
        }

        public TextRecord CreateErrorMessage()
        {
            return new TextRecord(LocalizedStrings.Messages.IyI26VEs());
        }

        public TextRecord CreateInfoMessage()
        {
            return new TextRecord(LocalizedStrings.Messages.IyI26VEs());
        }

        public void LogReady()
        {
            AdLogger.cfq(LocalizedStrings.Messages.imDX79zr());
        }

        public bool IsReady()
        {
            return _isLoaded;
        }

        public string GetCreativeSource()
        {
            return _requestId;
        }

        public void OnViewShown(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.Gm1522hx());
        }

        public void OnViewTapped(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jQOokUV2());
        }

        public void ShowBannerOnce()
        {
            ShowBannerAt(global::MaxSdkBase.BannerPosition.BottomCenter);
        }

        public void OnViewCollapsed(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.Xb2PlSN2());
        }

        public string GetCreativeOrigin()
        {
            return _requestId;
        }

        public string GetSdkName()
        {
            return LocalizedStrings.Messages.MhKlEos8();
        }

        public void OnViewCompleted(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.jQOokUV2());
        }

        public string GetCreativeRef()
        {
            return _requestId;
        }

        public string GetNetworkId()
        {
            return LocalizedStrings.Messages.dcv();
        }

        /// <summary>
        /// This only logs; the native banner, both flags and _requestId are left untouched, unlike
        /// ResetBanner.
        /// </summary>
        public void Reset()
        {
            AdLogger.cfq(LocalizedStrings.Messages.p_uI5teP());
        }

        public void HideBannerPlain()
        {
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.dcp() + _config.EventSource);
        }

        public void OnViewLoaded(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.Xb2PlSN2());
        }

        public void ShowBannerTop()
        {
            ShowBannerAt(global::MaxSdkBase.BannerPosition.BottomCenter);
        }

        public TextRecord CreateAdInfo()
        {
            return new TextRecord(LocalizedStrings.Messages.IyI26VEs());
        }

        public TextRecord CreateFallbackMessage()
        {
            return new TextRecord(LocalizedStrings.Messages.aO9RBy8D());
        }

        public string GetPlacementCode()
        {
            return LocalizedStrings.Messages.K4IohA5k();
        }

        public void ShowBannerMiddle()
        {
            ShowBannerAt(global::MaxSdkBase.BannerPosition.BottomCenter);
        }

        public void CollapseBannerQuiet()
        {
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.dcr() + _config.EventSource);
        }

        public string GetAdServerName()
        {
            return LocalizedStrings.Messages.WeAIugnm();
        }

        public void ShowBannerDeferred()
        {
            ShowBannerAt(global::MaxSdkBase.BannerPosition.BottomCenter);
        }

        public void OnViewRendered(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.Gm1522hx());
        }

        public void ShowBannerLater()
        {
            ShowBannerAt(global::MaxSdkBase.BannerPosition.BottomCenter);
        }

        public void SetBannerVisible(bool enabled)
        {
            if (enabled)
            {
                AdBridge.StartBannerAutoRefresh10(_config.EventSource);
                return;
            }

            AdBridge.StopBannerAutoRefresh6(_config.EventSource);
        }

        public void HideBannerQuiet()
        {
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.eJ53vkaw() + _config.EventSource);
        }

        public string GetAdSourceName()
        {
            return LocalizedStrings.Messages.MhKlEos8();
        }

        /// <summary>
        /// This is a third copy of the create-once-then-show logic. It does not go through
        /// ShowBannerAt, so changes made there do not apply here.
        /// </summary>
        public void ShowBannerWithPosition(global::MaxSdkBase.BannerPosition position)
        {
            if (!_isCreated)
            {
                if (_config == null || string.IsNullOrEmpty(_config.EventSource))
                {
                    AdLogger.QfQYL2nx(LocalizedStrings.Messages.geKd3Kw8());
                    return;
                }

                AdBridge.CreateBanner13(_config.EventSource, position);
                AdBridge.LoadBanner4(_config.EventSource);
                _requestId = RequestIdGenerator.YL1oXElz();
                _isCreated = true;
            }

            AdBridge.ShowBanner6(_config.EventSource);
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.Wf6tNhX5(), position));
        }

        public void ShowBannerAtDefaultPosition()
        {
            ShowBannerAt(global::MaxSdkBase.BannerPosition.BottomCenter);
        }

        public void CollapseBannerSilent()
        {
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.dcr() + _config.EventSource);
        }

        public bool IsBannerOpen()
        {
            return _isLoaded;
        }

        /// <summary>
        /// This matches ResetBanner, log message included, and ClearBannerState below likewise
        /// matches ClearBanner.
        /// </summary>
        public void ResetBannerState()
        {
            AdBridge.DestroyBanner2(_config.EventSource);
            _isLoaded = false;
            _isCreated = false;
            AdLogger.cfq(LocalizedStrings.Messages.MMEcuNAF() + _config.EventSource);
        }

        public void ClearBannerState()
        {
            AdBridge.DestroyBanner2(_config.EventSource);
            _isLoaded = false;
            _isCreated = false;
            AdLogger.cfq(LocalizedStrings.Messages.mQfMd5ox() + _config.EventSource);
        }

        public void HideBannerSilent()
        {
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.dk_S5401() + _config.EventSource);
        }

        public string GetBannerLabel()
        {
            return LocalizedStrings.Messages.K4IohA5k();
        }

        public string GetBannerNetwork()
        {
            return LocalizedStrings.Messages.dcv();
        }

        /// <summary>
        /// This does not force a reload. It goes through ShowBannerAt, which creates and loads only
        /// while _isCreated is false and otherwise just shows the existing banner.
        /// </summary>
        public void Refresh()
        {
            ShowBannerAt(global::MaxSdkBase.BannerPosition.BottomCenter);
        }

        public void HideBannerFinal()
        {
            AdBridge.HideBanner4(_config.EventSource);
            AdLogger.cfq(LocalizedStrings.Messages.dk_S5401() + _config.EventSource);
        }

        public void OnViewDisplayed(ReadingRecord record)
        {
            AdLogger.cfq(LocalizedStrings.Messages.dcm());
        }

        public void ShowBannerLast()
        {
            ShowBannerAt(global::MaxSdkBase.BannerPosition.BottomCenter);
        }

        private void HandleAdClicked(string adUnitId, global::MaxSdkBase.AdInfo adInfo)
        {
            // There is no adUnitId check, so OnClicked runs for clicks on any banner unit reported
            // through the shared callback, and it runs before the log line.
            OnClicked?.Invoke();
            AdLogger.cfq(LocalizedStrings.Messages.Y6eJG0oF() + adUnitId + LocalizedStrings.Messages.dcj() + adInfo.ToString());
        }

        private void HandleAdCollapsed(string adUnitId, global::MaxSdkBase.AdInfo adInfo)
        {
            // As with clicks, there is no unit filter, and OnCollapsed is raised before logging,
            // so an exception thrown by a subscriber skips the log line.
            OnCollapsed?.Invoke();
            AdLogger.cfq(LocalizedStrings.Messages.yWkoFEuJ() + adUnitId + LocalizedStrings.Messages.dcj() + adInfo.ToString());
        }
    }
}
