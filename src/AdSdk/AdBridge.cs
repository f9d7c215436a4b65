/*
 * Exposes the iOS side of the MaxSdk ad plugin as a flat set of static calls. Every method
 * forwards its arguments unchanged to the matching MaxSdkiOS method, and each readiness check
 * returns that method's bool as is. The class holds no fields and no state, so anything about
 * loaded, shown or created ads lives behind MaxSdkiOS and is keyed by the ad unit identifier
 * string the caller passes. Many operations exist under several numbered names that run the
 * identical forward, so one can replace another without any change in behaviour. The usual order
 * is SDK key and consent, then initialization, then load, readiness check and show for each ad
 * unit; banners go through create, show, hide and destroy.
 */
using UnityEngine;

using AdSdk;

namespace AdSdk {
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public class AdBridge
    {

        /// <summary>
        /// Passes the flag straight through, so both true and false reach MaxSdkiOS. Each numbered
        /// SetVerboseLogging variant further down makes this same call with its own argument.
        /// </summary>
        public static void SetVerboseLogging(bool enabled)
        {
            MaxSdkiOS.SetVerboseLogging(enabled);

        }

        /// <summary>
        /// Returns MaxSdkiOS's answer without caching it, so each call reflects the current state
        /// for that ad unit. A true result is the cue to call ShowAppOpenAd with the same
        /// identifier string.
        /// </summary>
        public static bool IsAppOpenAdReady(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsAppOpenAdReady(adUnitIdentifier);

        }

        /// <summary>
        /// The identifier and the MaxSdkBase.BannerPosition value are passed on as given. Nothing
        /// checks that the identifier is non-empty or that a banner already exists for it, so
        /// duplicate or empty identifiers reach MaxSdkiOS and it decides the outcome.
        /// </summary>
        public static void CreateBanner(string adUnitIdentifier, MaxSdkBase.BannerPosition bannerPosition)
        {
            MaxSdkiOS.CreateBanner(adUnitIdentifier, bannerPosition);

        }

        /// <summary>
        /// Nothing here consults IsAppOpenAdReady first. A caller that wants the ad to appear
        /// checks readiness with the same identifier before calling this.
        /// </summary>
        public static void ShowAppOpenAd(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowAppOpenAd(adUnitIdentifier);

        }

        /// <summary>
        /// Starts a load for one interstitial ad unit and returns at once with no result. Whether
        /// the load succeeded is learned afterwards by calling IsInterstitialReady with the same
        /// identifier string.
        /// </summary>
        public static void LoadInterstitial(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadInterstitial(adUnitIdentifier);

        }

        /// <summary>
        /// Forwards without a readiness check. Pair it with IsRewardedAdReady on the same
        /// identifier, since this method reports nothing back to the caller.
        /// </summary>
        public static void ShowRewardedAd(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowRewardedAd(adUnitIdentifier);

        }

        /// <summary>
        /// Takes no arguments, so the SDK key and consent value that initialization relies on are
        /// set beforehand through SetSdkKey and SetHasUserConsent. Each numbered InitializeSdk
        /// variant repeats this same parameterless call.
        /// </summary>
        public static void InitializeSdk()
        {
            MaxSdkiOS.InitializeSdk();

        }

        /// <summary>
        /// Begins loading the app-open ad for the identifier. IsAppOpenAdReady, queried with the
        /// identical string, is how a caller sees when it can be shown.
        /// </summary>
        public static void LoadAppOpenAd(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        /// <summary>
        /// Identical to InitializeSdk. Calling more than one initializer variant sends
        /// InitializeSdk to MaxSdkiOS more than once, and MaxSdkiOS decides how repeated
        /// initialization is handled.
        /// </summary>
        public static void InitializeSdk2()
        {
            MaxSdkiOS.InitializeSdk();

        }

        /// <summary>
        /// Same check as IsAppOpenAdReady. The two are interchangeable because neither stores
        /// anything between calls.
        /// </summary>
        public static bool IsAppOpenAdReady2(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsAppOpenAdReady(adUnitIdentifier);

        }

        /// <summary>
        /// Makes the banner for this identifier visible. The banner is expected to exist already
        /// through one of the CreateBanner variants called with the same identifier.
        /// </summary>
        public static void ShowBanner(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowBanner(adUnitIdentifier);

        }

        /// <summary>
        /// Requests banner content for the given ad unit identifier. The string must match the one
        /// used in CreateBanner for the request to concern that banner.
        /// </summary>
        public static void LoadBanner(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadBanner(adUnitIdentifier);

        }

        /// <summary>
        /// Reports whether an interstitial loaded through LoadInterstitial with this identifier can
        /// be shown now. The value comes straight from MaxSdkiOS on every call.
        /// </summary>
        public static bool IsInterstitialReady(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsInterstitialReady(adUnitIdentifier);

        }

        /// <summary>
        /// Same forward as LoadAppOpenAd. Any state it affects is shared with every other
        /// LoadAppOpenAd variant through MaxSdkiOS, keyed only by the identifier.
        /// </summary>
        public static void LoadAppOpenAd2(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        public static void LoadAppOpenAd3(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        /// <summary>
        /// Another parameterless initializer that runs exactly what InitializeSdk runs.
        /// </summary>
        public static void InitializeSdk3()
        {
            MaxSdkiOS.InitializeSdk();

        }

        public static void ShowBanner2(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowBanner(adUnitIdentifier);

        }

        /// <summary>
        /// Returns MaxSdkiOS's readiness for the rewarded ad unit unchanged. Checking it before
        /// ShowRewardedAd lets a caller avoid showing an ad that has not finished loading.
        /// </summary>
        public static bool IsRewardedAdReady(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsRewardedAdReady(adUnitIdentifier);

        }

        public static bool IsInterstitialReady2(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsInterstitialReady(adUnitIdentifier);

        }

        /// <summary>
        /// Starts loading a rewarded ad for the identifier and returns immediately. Completion is
        /// observed through IsRewardedAdReady, not through any return value here.
        /// </summary>
        public static void LoadRewardedAd(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadRewardedAd(adUnitIdentifier);

        }

        public static bool IsInterstitialReady3(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsInterstitialReady(adUnitIdentifier);

        }

        public static bool IsRewardedAdReady2(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsRewardedAdReady(adUnitIdentifier);

        }

        /// <summary>
        /// Hard-codes true as the argument. None of the SetHasUserConsent variants can pass any
        /// other value through this class; they differ only in name.
        /// </summary>
        public static void SetHasUserConsent()
        {
            MaxSdkiOS.SetHasUserConsent(true);

        }

        /// <summary>
        /// Forwards the key string untouched, including null or empty values, since no check is
        /// made. It is meant to run before any InitializeSdk variant.
        /// </summary>
        public static void SetSdkKey(string sdkKey)
        {
            MaxSdkiOS.SetSdkKey(sdkKey);

        }

        public static void LoadRewardedAd2(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadRewardedAd(adUnitIdentifier);

        }

        public static bool IsRewardedAdReady3(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsRewardedAdReady(adUnitIdentifier);

        }

        public static bool IsAppOpenAdReady3(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsAppOpenAdReady(adUnitIdentifier);

        }

        public static void LoadAppOpenAd4(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        public static bool IsInterstitialReady4(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsInterstitialReady(adUnitIdentifier);

        }

        /// <summary>
        /// Same forward as CreateBanner. The position argument goes through unchanged, so the
        /// banner lands wherever MaxSdkBase.BannerPosition says.
        /// </summary>
        public static void CreateBanner2(string adUnitIdentifier, MaxSdkBase.BannerPosition bannerPosition)
        {
            MaxSdkiOS.CreateBanner(adUnitIdentifier, bannerPosition);

        }

        public static void InitializeSdk4()
        {
            MaxSdkiOS.InitializeSdk();

        }

        /// <summary>
        /// Turns on automatic refreshing for the banner with this identifier. StopBannerAutoRefresh
        /// with the same string reverses it.
        /// </summary>
        public static void StartBannerAutoRefresh(string adUnitIdentifier)
        {
            MaxSdkiOS.StartBannerAutoRefresh(adUnitIdentifier);

        }

        public static void LoadBanner2(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadBanner(adUnitIdentifier);

        }

        /// <summary>
        /// Shows the interstitial for this identifier without checking IsInterstitialReady first.
        /// Readiness is the caller's responsibility.
        /// </summary>
        public static void ShowInterstitial(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowInterstitial(adUnitIdentifier);

        }

        public static bool IsRewardedAdReady4(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsRewardedAdReady(adUnitIdentifier);

        }

        public static bool IsInterstitialReady5(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsInterstitialReady(adUnitIdentifier);

        }

        public static void LoadBanner3(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadBanner(adUnitIdentifier);

        }

        /// <summary>
        /// Same forward as ShowInterstitial. Both names reach one MaxSdkiOS method, so their
        /// behaviour cannot diverge unless one body is edited.
        /// </summary>
        public static void ShowInterstitial2(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowInterstitial(adUnitIdentifier);

        }

        public static void LoadInterstitial2(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadInterstitial(adUnitIdentifier);

        }

        public static void LoadAppOpenAd5(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        /// <summary>
        /// Same call as StartBannerAutoRefresh. Starting refresh twice for one identifier, through
        /// any mix of variants, simply sends the request twice.
        /// </summary>
        public static void StartBannerAutoRefresh2(string adUnitIdentifier)
        {
            MaxSdkiOS.StartBannerAutoRefresh(adUnitIdentifier);

        }

        public static void LoadRewardedAd3(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadRewardedAd(adUnitIdentifier);

        }

        public static bool IsAppOpenAdReady4(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsAppOpenAdReady(adUnitIdentifier);

        }

        public static void LoadInterstitial3(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadInterstitial(adUnitIdentifier);

        }

        /// <summary>
        /// Same forward as SetSdkKey. Whichever variant runs last before initialization supplies
        /// the key value MaxSdkiOS receives most recently.
        /// </summary>
        public static void SetSdkKey2(string sdkKey)
        {
            MaxSdkiOS.SetSdkKey(sdkKey);

        }

        public static void InitializeSdk5()
        {
            MaxSdkiOS.InitializeSdk();

        }

        public static void StartBannerAutoRefresh3(string adUnitIdentifier)
        {
            MaxSdkiOS.StartBannerAutoRefresh(adUnitIdentifier);

        }

        public static void ShowInterstitial3(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowInterstitial(adUnitIdentifier);

        }

        public static void LoadInterstitial4(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadInterstitial(adUnitIdentifier);

        }

        public static bool IsRewardedAdReady5(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsRewardedAdReady(adUnitIdentifier);

        }

        /// <summary>
        /// Same forward as SetVerboseLogging, with the flag passed through as given.
        /// </summary>
        public static void SetVerboseLogging2(bool enabled)
        {
            MaxSdkiOS.SetVerboseLogging(enabled);

        }

        /// <summary>
        /// Same forward as CreateBanner. Creating with an identifier that already has a banner is
        /// passed on without any local check.
        /// </summary>
        public static void CreateBanner3(string adUnitIdentifier, MaxSdkBase.BannerPosition bannerPosition)
        {
            MaxSdkiOS.CreateBanner(adUnitIdentifier, bannerPosition);

        }

        public static void LoadRewardedAd4(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadRewardedAd(adUnitIdentifier);

        }

        public static void SetSdkKey3(string sdkKey)
        {
            MaxSdkiOS.SetSdkKey(sdkKey);

        }

        public static void StartBannerAutoRefresh4(string adUnitIdentifier)
        {
            MaxSdkiOS.StartBannerAutoRefresh(adUnitIdentifier);

        }

        public static void LoadInterstitial5(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadInterstitial(adUnitIdentifier);

        }

        public static void SetSdkKey4(string sdkKey)
        {
            MaxSdkiOS.SetSdkKey(sdkKey);

        }

        public static void InitializeSdk6()
        {
            MaxSdkiOS.InitializeSdk();

        }

        /// <summary>
        /// Turns off automatic refreshing for the banner identified here. After this call,
        /// LoadBanner with the same identifier is the shown way to request new banner content.
        /// </summary>
        public static void StopBannerAutoRefresh(string adUnitIdentifier)
        {
            MaxSdkiOS.StopBannerAutoRefresh(adUnitIdentifier);

        }

        public static void CreateBanner4(string adUnitIdentifier, MaxSdkBase.BannerPosition bannerPosition)
        {
            MaxSdkiOS.CreateBanner(adUnitIdentifier, bannerPosition);

        }

        public static void InitializeSdk7()
        {
            MaxSdkiOS.InitializeSdk();

        }

        public static void LoadAppOpenAd6(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        /// <summary>
        /// Same call as StopBannerAutoRefresh. The MaxSdkiOS state it changes is shared with every
        /// Start and Stop variant using the same identifier.
        /// </summary>
        public static void StopBannerAutoRefresh2(string adUnitIdentifier)
        {
            MaxSdkiOS.StopBannerAutoRefresh(adUnitIdentifier);

        }

        public static void ShowInterstitial4(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowInterstitial(adUnitIdentifier);

        }

        public static void SetVerboseLogging3(bool enabled)
        {
            MaxSdkiOS.SetVerboseLogging(enabled);

        }

        public static bool IsAppOpenAdReady5(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsAppOpenAdReady(adUnitIdentifier);

        }

        public static bool IsInterstitialReady6(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsInterstitialReady(adUnitIdentifier);

        }

        /// <summary>
        /// Same forward as ShowRewardedAd, again with no readiness check before showing.
        /// </summary>
        public static void ShowRewardedAd2(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowRewardedAd(adUnitIdentifier);

        }

        public static void StartBannerAutoRefresh5(string adUnitIdentifier)
        {
            MaxSdkiOS.StartBannerAutoRefresh(adUnitIdentifier);

        }

        public static bool IsAppOpenAdReady6(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsAppOpenAdReady(adUnitIdentifier);

        }

        public static void LoadRewardedAd5(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadRewardedAd(adUnitIdentifier);

        }

        public static void LoadAppOpenAd7(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        public static void ShowInterstitial5(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowInterstitial(adUnitIdentifier);

        }

        public static void LoadRewardedAd6(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadRewardedAd(adUnitIdentifier);

        }

        /// <summary>
        /// Parameterless initializer matching InitializeSdk. Key and consent setters still belong
        /// before it.
        /// </summary>
        public static void InitializeSdk8()
        {
            MaxSdkiOS.InitializeSdk();

        }

        public static void ShowInterstitial6(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowInterstitial(adUnitIdentifier);

        }

        public static bool IsInterstitialReady7(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsInterstitialReady(adUnitIdentifier);

        }

        public static void LoadInterstitial6(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadInterstitial(adUnitIdentifier);

        }

        public static void StartBannerAutoRefresh6(string adUnitIdentifier)
        {
            MaxSdkiOS.StartBannerAutoRefresh(adUnitIdentifier);

        }

        public static void SetSdkKey5(string sdkKey)
        {
            MaxSdkiOS.SetSdkKey(sdkKey);

        }

        /// <summary>
        /// Releases the banner for this identifier. Showing it again takes a new CreateBanner with
        /// that identifier, since this class keeps nothing to restore it from.
        /// </summary>
        public static void DestroyBanner(string adUnitIdentifier)
        {
            MaxSdkiOS.DestroyBanner(adUnitIdentifier);

        }

        /// <summary>
        /// Same forward as DestroyBanner. Either name tears down the banner that any CreateBanner
        /// variant made for the identifier.
        /// </summary>
        public static void DestroyBanner2(string adUnitIdentifier)
        {
            MaxSdkiOS.DestroyBanner(adUnitIdentifier);

        }

        public static void ShowRewardedAd3(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowRewardedAd(adUnitIdentifier);

        }

        public static void ShowInterstitial7(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowInterstitial(adUnitIdentifier);

        }

        public static void LoadAppOpenAd8(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        public static bool IsInterstitialReady8(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsInterstitialReady(adUnitIdentifier);

        }

        public static void LoadAppOpenAd9(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        public static void LoadInterstitial7(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadInterstitial(adUnitIdentifier);

        }

        /// <summary>
        /// Same forward as ShowBanner, so it relies on the same earlier banner creation for this
        /// identifier.
        /// </summary>
        public static void ShowBanner3(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowBanner(adUnitIdentifier);

        }

        public static bool IsAppOpenAdReady7(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsAppOpenAdReady(adUnitIdentifier);

        }

        /// <summary>
        /// Same call as SetHasUserConsent, again always passing true.
        /// </summary>
        public static void SetHasUserConsent2()
        {
            MaxSdkiOS.SetHasUserConsent(true);

        }

        public static void InitializeSdk9()
        {
            MaxSdkiOS.InitializeSdk();

        }

        public static void StopBannerAutoRefresh3(string adUnitIdentifier)
        {
            MaxSdkiOS.StopBannerAutoRefresh(adUnitIdentifier);

        }

        public static void ShowBanner4(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowBanner(adUnitIdentifier);

        }

        public static void InitializeSdk10()
        {
            MaxSdkiOS.InitializeSdk();

        }

        public static bool IsInterstitialReady9(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsInterstitialReady(adUnitIdentifier);

        }

        public static void SetVerboseLogging4(bool enabled)
        {
            MaxSdkiOS.SetVerboseLogging(enabled);

        }

        /// <summary>
        /// Same forward as ShowAppOpenAd. Checking an IsAppOpenAdReady variant first is still up to
        /// the caller.
        /// </summary>
        public static void ShowAppOpenAd2(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowAppOpenAd(adUnitIdentifier);

        }

        /// <summary>
        /// Hides the banner for this identifier without destroying it. A later ShowBanner with the
        /// same identifier can make it visible again, unlike after DestroyBanner.
        /// </summary>
        public static void HideBanner(string adUnitIdentifier)
        {
            MaxSdkiOS.HideBanner(adUnitIdentifier);

        }

        public static void LoadAppOpenAd10(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        public static void LoadAppOpenAd11(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        public static void ShowAppOpenAd3(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowAppOpenAd(adUnitIdentifier);

        }

        public static void LoadInterstitial8(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadInterstitial(adUnitIdentifier);

        }

        /// <summary>
        /// Same forward as CreateBanner. The identifier and position are both passed on unchanged.
        /// </summary>
        public static void CreateBanner5(string adUnitIdentifier, MaxSdkBase.BannerPosition bannerPosition)
        {
            MaxSdkiOS.CreateBanner(adUnitIdentifier, bannerPosition);

        }

        public static bool IsInterstitialReady10(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsInterstitialReady(adUnitIdentifier);

        }

        public static void ShowAppOpenAd4(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowAppOpenAd(adUnitIdentifier);

        }

        /// <summary>
        /// Same call as HideBanner, affecting only the banner keyed by the given identifier.
        /// </summary>
        public static void HideBanner2(string adUnitIdentifier)
        {
            MaxSdkiOS.HideBanner(adUnitIdentifier);

        }

        public static void LoadAppOpenAd12(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        public static void LoadRewardedAd7(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadRewardedAd(adUnitIdentifier);

        }

        public static void InitializeSdk11()
        {
            MaxSdkiOS.InitializeSdk();

        }

        public static void StartBannerAutoRefresh7(string adUnitIdentifier)
        {
            MaxSdkiOS.StartBannerAutoRefresh(adUnitIdentifier);

        }

        public static void LoadRewardedAd8(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadRewardedAd(adUnitIdentifier);

        }

        /// <summary>
        /// Same call as SetHasUserConsent, with the argument fixed at true.
        /// </summary>
        public static void SetHasUserConsent3()
        {
            MaxSdkiOS.SetHasUserConsent(true);

        }

        public static void StartBannerAutoRefresh8(string adUnitIdentifier)
        {
            MaxSdkiOS.StartBannerAutoRefresh(adUnitIdentifier);

        }

        public static bool IsRewardedAdReady6(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsRewardedAdReady(adUnitIdentifier);

        }

        public static void StartBannerAutoRefresh9(string adUnitIdentifier)
        {
            MaxSdkiOS.StartBannerAutoRefresh(adUnitIdentifier);

        }

        /// <summary>
        /// Same forward as ShowAppOpenAd. Any app-open readiness variant can be used to check
        /// beforehand, because they all query the same MaxSdkiOS method.
        /// </summary>
        public static void ShowAppOpenAd5(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowAppOpenAd(adUnitIdentifier);

        }


        public static void ShowBanner5(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowBanner(adUnitIdentifier);

        }

        public static void ShowBanner6(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowBanner(adUnitIdentifier);

        }

        public static void LoadAppOpenAd13(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        public static void StartBannerAutoRefresh10(string adUnitIdentifier)
        {
            MaxSdkiOS.StartBannerAutoRefresh(adUnitIdentifier);

        }

        /// <summary>
        /// Same forward as CreateBanner. A banner created here is visible to ShowBanner, HideBanner
        /// and DestroyBanner variants through its identifier alone.
        /// </summary>
        public static void CreateBanner6(string adUnitIdentifier, MaxSdkBase.BannerPosition bannerPosition)
        {
            MaxSdkiOS.CreateBanner(adUnitIdentifier, bannerPosition);

        }

        public static void ShowInterstitial8(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowInterstitial(adUnitIdentifier);

        }

        public static void LoadAppOpenAd14(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        public static bool IsInterstitialReady11(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsInterstitialReady(adUnitIdentifier);

        }

        public static void LoadAppOpenAd15(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        public static void CreateBanner7(string adUnitIdentifier, MaxSdkBase.BannerPosition bannerPosition)
        {
            MaxSdkiOS.CreateBanner(adUnitIdentifier, bannerPosition);

        }

        public static void CreateBanner8(string adUnitIdentifier, MaxSdkBase.BannerPosition bannerPosition)
        {
            MaxSdkiOS.CreateBanner(adUnitIdentifier, bannerPosition);

        }

        /// <summary>
        /// Same call as StopBannerAutoRefresh for the given identifier.
        /// </summary>
        public static void StopBannerAutoRefresh4(string adUnitIdentifier)
        {
            MaxSdkiOS.StopBannerAutoRefresh(adUnitIdentifier);

        }

        public static void LoadAppOpenAd16(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        public static void ShowBanner7(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowBanner(adUnitIdentifier);

        }

        public static void CreateBanner9(string adUnitIdentifier, MaxSdkBase.BannerPosition bannerPosition)
        {
            MaxSdkiOS.CreateBanner(adUnitIdentifier, bannerPosition);

        }

        public static void InitializeSdk12()
        {
            MaxSdkiOS.InitializeSdk();

        }

        public static void LoadInterstitial9(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadInterstitial(adUnitIdentifier);

        }

        public static void ShowRewardedAd4(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowRewardedAd(adUnitIdentifier);

        }

        /// <summary>
        /// Same forward as SetSdkKey. Null or empty keys still pass through unchecked.
        /// </summary>
        public static void SetSdkKey6(string sdkKey)
        {
            MaxSdkiOS.SetSdkKey(sdkKey);

        }

        public static void ShowInterstitial9(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowInterstitial(adUnitIdentifier);

        }

        public static void CreateBanner10(string adUnitIdentifier, MaxSdkBase.BannerPosition bannerPosition)
        {
            MaxSdkiOS.CreateBanner(adUnitIdentifier, bannerPosition);

        }

        public static bool IsAppOpenAdReady8(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsAppOpenAdReady(adUnitIdentifier);

        }

        public static void ShowAppOpenAd6(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowAppOpenAd(adUnitIdentifier);

        }

        /// <summary>
        /// Same forward as SetVerboseLogging, with the boolean unchanged.
        /// </summary>
        public static void SetVerboseLogging5(bool enabled)
        {
            MaxSdkiOS.SetVerboseLogging(enabled);

        }

        public static void SetHasUserConsent4()
        {
            MaxSdkiOS.SetHasUserConsent(true);

        }

        public static void StopBannerAutoRefresh5(string adUnitIdentifier)
        {
            MaxSdkiOS.StopBannerAutoRefresh(adUnitIdentifier);

        }

        public static void LoadRewardedAd9(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadRewardedAd(adUnitIdentifier);

        }

        public static void InitializeSdk13()
        {
            MaxSdkiOS.InitializeSdk();

        }

        /// <summary>
        /// Same call as HideBanner. The banner stays alive for a later ShowBanner.
        /// </summary>
        public static void HideBanner3(string adUnitIdentifier)
        {
            MaxSdkiOS.HideBanner(adUnitIdentifier);

        }

        public static void SetSdkKey7(string sdkKey)
        {
            MaxSdkiOS.SetSdkKey(sdkKey);

        }

        public static bool IsRewardedAdReady7(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsRewardedAdReady(adUnitIdentifier);

        }

        public static bool IsRewardedAdReady8(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsRewardedAdReady(adUnitIdentifier);

        }

        public static void LoadAppOpenAd17(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        public static void StartBannerAutoRefresh11(string adUnitIdentifier)
        {
            MaxSdkiOS.StartBannerAutoRefresh(adUnitIdentifier);

        }

        public static void LoadAppOpenAd18(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        public static void ShowBanner8(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowBanner(adUnitIdentifier);

        }

        public static void LoadAppOpenAd19(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        public static void SetSdkKey8(string sdkKey)
        {
            MaxSdkiOS.SetSdkKey(sdkKey);

        }

        public static void InitializeSdk14()
        {
            MaxSdkiOS.InitializeSdk();

        }

        public static void StartBannerAutoRefresh12(string adUnitIdentifier)
        {
            MaxSdkiOS.StartBannerAutoRefresh(adUnitIdentifier);

        }

        /// <summary>
        /// Same call as SetHasUserConsent, passing true on every call.
        /// </summary>
        public static void SetHasUserConsent5()
        {
            MaxSdkiOS.SetHasUserConsent(true);

        }

        public static bool IsRewardedAdReady9(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsRewardedAdReady(adUnitIdentifier);

        }

        public static void StopBannerAutoRefresh6(string adUnitIdentifier)
        {
            MaxSdkiOS.StopBannerAutoRefresh(adUnitIdentifier);

        }

        public static void ShowBanner9(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowBanner(adUnitIdentifier);

        }

        public static void LoadAppOpenAd20(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        /// <summary>
        /// Same forward as LoadBanner. It requests content for the banner whose identifier matches
        /// the string passed.
        /// </summary>
        public static void LoadBanner4(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadBanner(adUnitIdentifier);

        }

        public static void LoadInterstitial10(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadInterstitial(adUnitIdentifier);

        }

        public static void StopBannerAutoRefresh7(string adUnitIdentifier)
        {
            MaxSdkiOS.StopBannerAutoRefresh(adUnitIdentifier);

        }

        public static void ShowAppOpenAd7(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowAppOpenAd(adUnitIdentifier);

        }

        public static void HideBanner4(string adUnitIdentifier)
        {
            MaxSdkiOS.HideBanner(adUnitIdentifier);

        }

        public static void SetHasUserConsent6()
        {
            MaxSdkiOS.SetHasUserConsent(true);

        }

        public static void LoadAppOpenAd21(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        public static void ShowRewardedAd5(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowRewardedAd(adUnitIdentifier);

        }

        public static void StartBannerAutoRefresh13(string adUnitIdentifier)
        {
            MaxSdkiOS.StartBannerAutoRefresh(adUnitIdentifier);

        }

        public static bool IsInterstitialReady12(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsInterstitialReady(adUnitIdentifier);

        }

        /// <summary>
        /// Same forward as CreateBanner. It passes the caller's MaxSdkBase.BannerPosition through
        /// unchanged.
        /// </summary>
        public static void CreateBanner11(string adUnitIdentifier, MaxSdkBase.BannerPosition bannerPosition)
        {
            MaxSdkiOS.CreateBanner(adUnitIdentifier, bannerPosition);

        }

        public static void InitializeSdk15()
        {
            MaxSdkiOS.InitializeSdk();

        }

        public static void ShowAppOpenAd8(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowAppOpenAd(adUnitIdentifier);

        }

        public static void ShowBanner10(string adUnitIdentifier)
        {
            MaxSdkiOS.ShowBanner(adUnitIdentifier);

        }

        public static void CreateBanner12(string adUnitIdentifier, MaxSdkBase.BannerPosition bannerPosition)
        {
            MaxSdkiOS.CreateBanner(adUnitIdentifier, bannerPosition);

        }

        public static bool IsAppOpenAdReady9(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsAppOpenAdReady(adUnitIdentifier);

        }

        /// <summary>
        /// Same forward as DestroyBanner. After it, the identifier needs a fresh CreateBanner
        /// before any show call.
        /// </summary>
        public static void DestroyBanner3(string adUnitIdentifier)
        {
            MaxSdkiOS.DestroyBanner(adUnitIdentifier);

        }

        public static bool IsInterstitialReady13(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsInterstitialReady(adUnitIdentifier);

        }

        public static void CreateBanner13(string adUnitIdentifier, MaxSdkBase.BannerPosition bannerPosition)
        {
            MaxSdkiOS.CreateBanner(adUnitIdentifier, bannerPosition);

        }

        public static bool IsInterstitialReady14(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsInterstitialReady(adUnitIdentifier);

        }

        public static void LoadAppOpenAd22(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadAppOpenAd(adUnitIdentifier);

        }

        public static void CreateBanner14(string adUnitIdentifier, MaxSdkBase.BannerPosition bannerPosition)
        {
            MaxSdkiOS.CreateBanner(adUnitIdentifier, bannerPosition);

        }

        public static void CreateBanner15(string adUnitIdentifier, MaxSdkBase.BannerPosition bannerPosition)
        {
            MaxSdkiOS.CreateBanner(adUnitIdentifier, bannerPosition);

        }

        public static void CreateBanner16(string adUnitIdentifier, MaxSdkBase.BannerPosition bannerPosition)
        {
            MaxSdkiOS.CreateBanner(adUnitIdentifier, bannerPosition);

        }

        public static void LoadRewardedAd10(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadRewardedAd(adUnitIdentifier);

        }

        /// <summary>
        /// Same check as IsRewardedAdReady. The result comes live from MaxSdkiOS and is not stored.
        /// </summary>
        public static bool IsRewardedAdReady10(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsRewardedAdReady(adUnitIdentifier);

        }

        public static void HideBanner5(string adUnitIdentifier)
        {
            MaxSdkiOS.HideBanner(adUnitIdentifier);

        }

        public static bool IsRewardedAdReady11(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsRewardedAdReady(adUnitIdentifier);

        }

        public static void LoadRewardedAd11(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadRewardedAd(adUnitIdentifier);

        }

        public static bool IsAppOpenAdReady10(string adUnitIdentifier)
        {
            return MaxSdkiOS.IsAppOpenAdReady(adUnitIdentifier);

        }

        /// <summary>
        /// Parameterless initializer identical to InitializeSdk.
        /// </summary>
        public static void InitializeSdk16()
        {
            MaxSdkiOS.InitializeSdk();

        }

        public static void LoadBanner5(string adUnitIdentifier)
        {
            MaxSdkiOS.LoadBanner(adUnitIdentifier);

        }

        /// <summary>
        /// Same call as SetHasUserConsent, fixed to true like every other consent variant in the
        /// class.
        /// </summary>
        public static void SetHasUserConsent7()
        {
            MaxSdkiOS.SetHasUserConsent(true);

        }
    }
}
