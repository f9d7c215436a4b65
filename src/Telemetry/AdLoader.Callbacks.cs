/*
 * Builds splash, interstitial and rewarded ad units from the ids in SDKConfig, and routes their
 * events back into AdLoader through dsrDDxKZ. Each load method starts one unit per non-empty id
 * and hooks that unit's close or dismiss event. It then hands the three results to the FFCfcGTy
 * callback once, clears it, and calls uOsbOQDF and tt4OQ7y_. Each relay class holds one unit in a
 * public field and forwards every event it receives to dsrDDxKZ, passing the object that unit
 * returns. That field must be set before any handler runs. The readiness checks read XdB_ceqs from
 * the same kind of object that the handlers forward.
 */
using System;
using System.Collections.Generic;
using AppsFlyerSDK;
using GoogleMobileAds.Api;
using Newtonsoft.Json;
using Unity.Advertisement.IosSupport;
using UnityEngine;
using UnityEngine.UI;
using WebViewLib;
using OPS.Obfuscator.Attribute;
using BigoAds.Api;
using KwaiAds.Api;
// The relays' unit types: a rewarded unit and the Vosaco banner.
using AdInstance = Telemetry.AdControllerBase;
using BannerAd = Telemetry.BannerAd2;

#pragma warning disable CS0168
#pragma warning disable CS0219
namespace Telemetry
{
    public partial class AdLoader
    {
        [Serializable]
        [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
        [NotObfuscated]
        private sealed partial class AdFilters
        {
            /// <summary>
            /// PD4R5bDs is raised before any unit is created. Each unit also gets a per-index
            /// stagger value: 87 steps for interstitials and 1 step for rewarded units.
            /// </summary>
            internal void LoadAds()
            {
                DebugLogger.LogText(b.AdText.X_hUqxZA());
                AdLoader.PD4R5bDs = true;
                // Stays null when no splash id is configured, and that null reaches the callback
                // unchanged as the AdUnit argument.
                SplashAd bigoSplashAd = ((SplashAd)null);
                if (!String.IsNullOrEmpty(SDKConfig.BigoSplashUnitId))
                {
                    ReportRecord con = new ReportRecord();
                    con.Identifier = SDKConfig.BigoSplashUnitId;
                    SplashAd bigoSplashAd1 = new SplashAd();
                    // The record carrying the id goes in through nqtxx6zk before BHhpOOSf starts
                    // the unit. The splash record keeps its id in Identifier, while interstitials
                    // use Description and rewarded units use Source.
                    bigoSplashAd1.nqtxx6zk(con);
                    bigoSplashAd1.BHhpOOSf();
                    bigoSplashAd = bigoSplashAd1;
                }
                List<SessionBehaviour> list = new List<SessionBehaviour>();
                // The index i counts every config entry, empty ones included, so skipped ids leave
                // gaps in the stagger. For example, ids "a", "", "c" produce two units whose
                // AIBow4Fm values are 0 and 174, not 0 and 87.
                for (int i = 0; i < SDKConfig.BigoInterUnitId.Count; i++)
                {
                    string BigoInterUnitId = SDKConfig.BigoInterUnitId[i];
                    if (!String.IsNullOrEmpty(BigoInterUnitId))
                    {
                        ReportRecord con = new ReportRecord();
                        con.Description = BigoInterUnitId;
                        InterstitialAd2 bigoInterAd = new InterstitialAd2();
                        bigoInterAd.AIBow4Fm = i * 87;
                        bigoInterAd.nqtxx6zk(con);
                        bigoInterAd.BHhpOOSf();
                        list.Add(bigoInterAd);
                        // bigoInterAd is declared inside the loop body, so each handler captures
                        // its own unit rather than whichever unit was created last.
                        bigoInterAd.zuqhYQj4 += delegate()
                        {
                            dsrDDxKZ(bigoInterAd.mtIgJLxD());
                        };
                    }
                }


                // Built the same way as the interstitial list, but configuration goes through
                // SetAdConfig and startup through InitializeAd. Each unit's own dismiss event is
                // wired back to dsrDDxKZ.
                List<AdControllerBase> list1 = new List<AdControllerBase>();
                for (int i = 0; i < SDKConfig.BigoVideoUnitId.Count; i++)
                {
                    string BigoInterUnitId = SDKConfig.BigoVideoUnitId[i];
                    if (!String.IsNullOrEmpty(BigoInterUnitId))
                    {
                        ReportRecord con = new ReportRecord();
                        con.Source = BigoInterUnitId;
                        RewardedAdController3 bigoRewardAd = new RewardedAdController3();
                        // Steps by 1 per config index here, against 30 in LoadAdsWithDelay, so the
                        // third entry gets 2 here and 60 there.
                        bigoRewardAd.LoadDelay = i * 1;
                        bigoRewardAd.SetAdConfig(con);
                        bigoRewardAd.InitializeAd();
                        list1.Add(bigoRewardAd);
                        bigoRewardAd.OnDismissed += delegate ()
                        {
                            // The rewarded unit is reported through GetOrCreateSessionI rather
                            // than mtIgJLxD, matching VideoRelay below.
                            dsrDDxKZ(bigoRewardAd.GetOrCreateSessionI());
                        };
                    }
                }
                // Both lists are passed even when empty. Because FFCfcGTy is cleared right after,
                // only the first load reaches the current subscriber. Later calls still create and
                // start units but report them to no one unless FFCfcGTy is assigned again.
                FFCfcGTy?.Invoke(list, list1, (AdUnit)bigoSplashAd);
                FFCfcGTy = null;
                uOsbOQDF();
                tt4OQ7y_();
            }

            internal bool IsVideoReady(AdControllerBase controller)
            {
                // A null controller throws NullReferenceException. The answer reflects only the
                // XdB_ceqs value on the object mtIgJLxD returns at the moment of the call.
                return controller.mtIgJLxD().XdB_ceqs;
            }

            internal bool IsInterstitialReady(SessionBehaviour session)
            {
                // Reads the same flag as IsVideoReady, taken from the session's own mtIgJLxD
                // object.
                return session.mtIgJLxD().XdB_ceqs;
            }

            /// <summary>
            /// Follows the same steps as LoadAds with wider spacing. Interstitials step AIBow4Fm by
            /// 56 and rewarded units step LoadDelay by 30, so config index 3 gets 168 and 90.
            /// </summary>
            internal void LoadAdsWithDelay()
            {
                DebugLogger.LogText(b.AdText.RmWAG3pq());
                AdLoader.PD4R5bDs = true;
                SplashAd bigoSplashAd = ((SplashAd)null);
                if (!String.IsNullOrEmpty(SDKConfig.BigoSplashUnitId))
                {
                    ReportRecord con = new ReportRecord();
                    con.Identifier = SDKConfig.BigoSplashUnitId;
                    SplashAd bigoSplashAd1 = new SplashAd();
                    bigoSplashAd1.nqtxx6zk(con);
                    bigoSplashAd1.BHhpOOSf();
                    bigoSplashAd = bigoSplashAd1;
                }
                List<SessionBehaviour> list = new List<SessionBehaviour>();
                for (int i = 0; i < SDKConfig.BigoInterUnitId.Count; i++)
                {
                    string BigoInterUnitId = SDKConfig.BigoInterUnitId[i];
                    if (!String.IsNullOrEmpty(BigoInterUnitId))
                    {
                        ReportRecord con = new ReportRecord();
                        con.Description = BigoInterUnitId;
                        InterstitialAd2 bigoInterAd = new InterstitialAd2();
                        // Index 2 gives 112 here, where LoadAds would give 174; gaps from empty
                        // ids count the same way.
                        bigoInterAd.AIBow4Fm = i * 56;
                        bigoInterAd.nqtxx6zk(con);
                        bigoInterAd.BHhpOOSf();
                        list.Add(bigoInterAd);
                        bigoInterAd.zuqhYQj4 += delegate ()
                        {
                            dsrDDxKZ(bigoInterAd.mtIgJLxD());
                        };
                    }
                }


                List<AdControllerBase> list1 = new List<AdControllerBase>();
                for (int i = 0; i < SDKConfig.BigoVideoUnitId.Count; i++)
                {
                    string BigoInterUnitId = SDKConfig.BigoVideoUnitId[i];
                    if (!String.IsNullOrEmpty(BigoInterUnitId))
                    {
                        ReportRecord con = new ReportRecord();
                        con.Source = BigoInterUnitId;
                        RewardedAdController3 bigoRewardAd = new RewardedAdController3();
                        bigoRewardAd.LoadDelay = i * 30;
                        bigoRewardAd.SetAdConfig(con);
                        bigoRewardAd.InitializeAd();
                        list1.Add(bigoRewardAd);
                        // As in LoadAds, the captured bigoRewardAd is per iteration, so every
                        // dismiss reports its own unit.
                        bigoRewardAd.OnDismissed += delegate ()
                        {
                            dsrDDxKZ(bigoRewardAd.GetOrCreateSessionI());
                        };
                    }
                }
                // Carries the same one-shot rule as in LoadAds: whichever of the two load methods
                // runs first is the only one whose lists reach the callback.
                FFCfcGTy?.Invoke(list, list1, (AdUnit)bigoSplashAd);
                FFCfcGTy = null;
                uOsbOQDF();
                tt4OQ7y_();
            }
        }

        /// <summary>
        /// Each of the twelve handlers makes the identical call, so dsrDDxKZ cannot tell a close
        /// from a load failure, a reward or a revenue event. Only the object that Handle returns
        /// distinguishes one call from another.
        /// </summary>
        [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
        [NotObfuscated]
        private sealed class AdEventRelay
        {
            /// <summary>
            /// Must be assigned before any handler fires, or the handler throws
            /// NullReferenceException. Each handler reads the field when it runs, so reassigning it
            /// redirects later events to the new unit.
            /// </summary>
            public AdInstance Handle;

            internal void OnAdClosed()
            {
                // Every handler below repeats this forwarding line, so changing what is reported
                // means changing each method.
                dsrDDxKZ(Handle.mtIgJLxD());
            }

            internal void OnAdOpened()
            {
                dsrDDxKZ(Handle.mtIgJLxD());
            }

            internal void OnAdLoaded()
            {
                dsrDDxKZ(Handle.mtIgJLxD());
            }

            internal void OnAdLoadFailed()
            {
                dsrDDxKZ(Handle.mtIgJLxD());
            }

            internal void OnAdClicked()
            {
                dsrDDxKZ(Handle.mtIgJLxD());
            }

            internal void OnRewardEarned()
            {
                dsrDDxKZ(Handle.mtIgJLxD());
            }

            internal void OnVideoStarted()
            {
                dsrDDxKZ(Handle.mtIgJLxD());
            }

            internal void OnVideoCompleted()
            {
                dsrDDxKZ(Handle.mtIgJLxD());
            }

            internal void OnVideoSkipped()
            {
                dsrDDxKZ(Handle.mtIgJLxD());
            }

            internal void OnAdExpired()
            {
                dsrDDxKZ(Handle.mtIgJLxD());
            }

            internal void OnAdRevenue()
            {
                dsrDDxKZ(Handle.mtIgJLxD());
            }

            internal void OnAdImpression()
            {
                dsrDDxKZ(Handle.mtIgJLxD());
            }
        }

        /// <summary>
        /// Six banner events (load, failure, click, expand, collapse, refresh) collapse into one
        /// identical call carrying Banner's mtIgJLxD object.
        /// </summary>
        [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
        [NotObfuscated]
        private sealed class BannerRelay
        {
            /// <summary>
            /// Read at event time like Handle above; it has to be set before the banner raises its
            /// first event.
            /// </summary>
            public BannerAd Banner;

            internal void OnBannerLoaded()
            {
                dsrDDxKZ(Banner.mtIgJLxD());
            }

            internal void OnBannerFailed()
            {
                dsrDDxKZ(Banner.mtIgJLxD());
            }

            internal void OnBannerClicked()
            {
                dsrDDxKZ(Banner.mtIgJLxD());
            }

            internal void OnBannerExpanded()
            {
                dsrDDxKZ(Banner.mtIgJLxD());
            }

            internal void OnBannerCollapsed()
            {
                dsrDDxKZ(Banner.mtIgJLxD());
            }

            internal void OnBannerRefreshed()
            {
                dsrDDxKZ(Banner.mtIgJLxD());
            }
        }

        /// <summary>
        /// Eight interstitial events, from load through impression, payment and close, each forward
        /// Ad's mtIgJLxD result without saying which event fired.
        /// </summary>
        [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
        [NotObfuscated]
        private sealed class InterstitialRelay
        {
            public InterstitialAd2 Ad;

            /// <summary>
            /// Shown, dismissed and closed all produce the same call, so any counting of displays
            /// must happen inside dsrDDxKZ or beyond it.
            /// </summary>
            internal void OnInterstitialShown()
            {
                dsrDDxKZ(Ad.mtIgJLxD());
            }

            internal void OnInterstitialLoadFailed()
            {
                dsrDDxKZ(Ad.mtIgJLxD());
            }

            internal void OnInterstitialLoaded()
            {
                dsrDDxKZ(Ad.mtIgJLxD());
            }

            internal void OnInterstitialPaid()
            {
                dsrDDxKZ(Ad.mtIgJLxD());
            }

            internal void OnInterstitialDismissed()
            {
                dsrDDxKZ(Ad.mtIgJLxD());
            }

            internal void OnInterstitialClicked()
            {
                dsrDDxKZ(Ad.mtIgJLxD());
            }

            internal void OnInterstitialImpression()
            {
                dsrDDxKZ(Ad.mtIgJLxD());
            }

            internal void OnInterstitialClosed()
            {
                dsrDDxKZ(Ad.mtIgJLxD());
            }
        }

        /// <summary>
        /// Ten rewarded video events forward through GetOrCreateSessionI rather than mtIgJLxD,
        /// unlike the other relays. This keeps them consistent with the dismiss hook that the load
        /// methods attach.
        /// </summary>
        [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
        [NotObfuscated]
        private sealed class VideoRelay
        {
            public RewardedAdController3 Video;

            internal void OnVideoShown()
            {
                // Each video handler calls GetOrCreateSessionI on every event, including pause and
                // finish, and relies on the Video field being set beforehand.
                dsrDDxKZ(Video.GetOrCreateSessionI());
            }

            internal void OnVideoDismissed()
            {
                dsrDDxKZ(Video.GetOrCreateSessionI());
            }

            internal void OnVideoLoaded()
            {
                dsrDDxKZ(Video.GetOrCreateSessionI());
            }

            internal void OnVideoLoadFailed()
            {
                dsrDDxKZ(Video.GetOrCreateSessionI());
            }

            internal void OnVideoRewarded()
            {
                dsrDDxKZ(Video.GetOrCreateSessionI());
            }

            internal void OnVideoPlayStarted()
            {
                dsrDDxKZ(Video.GetOrCreateSessionI());
            }

            internal void OnVideoPaused()
            {
                dsrDDxKZ(Video.GetOrCreateSessionI());
            }

            internal void OnVideoFinished()
            {
                dsrDDxKZ(Video.GetOrCreateSessionI());
            }

            internal void OnVideoPaid()
            {
                dsrDDxKZ(Video.GetOrCreateSessionI());
            }

            internal void OnVideoClosed()
            {
                dsrDDxKZ(Video.GetOrCreateSessionI());
            }
        }
    }
}
#pragma warning restore CS0219
#pragma warning restore CS0168
