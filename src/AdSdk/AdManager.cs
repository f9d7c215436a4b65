/*
 * Keeps one static, weighted list of ad entries and turns it into web-view ads. Each Load method
 * sends an event through SdkManager. On success it hands the returned JSON to ParseAdList, which
 * replaces adItems and, when the list is non-empty, shows an overlay ad at once. Every show and
 * resolve method calls PickAdByWeight to choose one entry and substitutes placeholder keys into
 * its url. It then either returns that string or passes it, with four edge values, to WebViewTool
 * through LoadWebPage or LoadPageLater. adItems is the only shared state, so whichever parse ran
 * last decides what every later pick sees, and no pick succeeds until a parse has stored at least
 * one item.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using OPS.Obfuscator.Attribute;

namespace AdSdk
{
    /// <summary>
    /// All members are static, so adItems is one list for the whole process. Every parse method
    /// overwrites it and every show method reads it, with no locking between them.
    /// </summary>
    public static class AdManager
    {
        /// <summary>
        /// One ad entry as read from the ad-list JSON. Newtonsoft fills these public fields by
        /// matching JSON property names, so a renamed field is left at its default instead of
        /// raising an error.
        /// </summary>
        [Serializable]
        [DoNotObfuscateClass]
        public class AdItem
        {
            /// <summary>
            /// Template address for the ad. Each replacement key passed to a show or resolve method
            /// is substituted into it before use. A null url with no replacements comes back as
            /// null, which the show methods treat the same as having no ad.
            /// </summary>
            public string url;
            public string type;
            /// <summary>
            /// Relative chance of being picked. An entry without a weight in the JSON gets 0, and
            /// while the total weight is positive a 0-weight entry is never chosen. Only the ratio
            /// to the total matters: weights 1 and 3 give 25% and 75%.
            /// </summary>
            public float weight;
        }

        // 按权重来随机播放的广告数据
        private static List<AdItem> adItems = new List<AdItem>();

        /// <summary>
        /// Picks and fills a url through BuildAdUrl, then hands it to LoadPageLater with the
        /// queued-ad message. When no entry can be picked it only logs a warning and loads nothing.
        /// </summary>
        public static void ShowWebViewAdQueued(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            // IsNullOrEmpty catches two cases: PickAdByWeight returning null because there is no
            // data, and an entry whose url is empty or became empty after replacement.
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.QueuedAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.QueuedAdOpening() + url);

            // The four edge values go to WebViewTool unchanged. With the defaults all of them are
            // 0.
            WebViewTool.Instance.LoadPageLater(url, left, top, right, bottom, LocalizedStrings.Messages.QueuedAdCoroutine());
        }

        // 更新权重弹窗广告数据
        public static void ParseAdListNow(string json)
        {
            // Replaces the whole list from the given JSON. The flow matches ParseAdList but uses
            // the Alt log texts.
            try
            {
                // The assignment happens only after DeserializeObject returns. Malformed JSON
                // therefore leaves the old list in place until the catch empties it, while the
                // JSON literal null stores null instead of a list.
                adItems = JsonConvert.DeserializeObject<List<AdItem>>(json);
                // The count is logged as 0 when deserialization produced null, so "null" and "[]"
                // log the same number.
                AdLogger.Log(string.Format(LocalizedStrings.Messages.AdListUpdatedAlt(), adItems?.Count ?? 0));

                // The pattern matches only a non-null list with at least one item, so an empty
                // array updates the list without showing anything. Because this call sits inside
                // the try, an exception thrown while showing also lands in the catch and empties
                // the list that was just stored.
                if (adItems is { Count: > 0 }) ShowOverlayAdDefault();
            }
            catch (Exception e)
            {
                // The parser's message is appended to the localized prefix, so the log shows why
                // the JSON was rejected.
                AdLogger.LogError(LocalizedStrings.Messages.AdListUpdateFailedAlt() + e.Message);
                // On failure the previous list is emptied rather than kept, so every later pick
                // returns null until a good list arrives. The null-conditional skips Clear when a
                // prior "null" input left adItems null.
                adItems?.Clear();
            }
        }

        /// <summary>
        /// Calls RaiseFinished on the web view first, then shows a freshly picked overlay ad. When
        /// no ad data exists, the second step only logs a warning, so the finish notification still
        /// goes out.
        /// </summary>
        public static void ResetAds()
        {
            WebViewTool.Instance.RaiseFinished();

            ShowOverlayAdDefault();
        }

        /// <summary>
        /// Same pick, check and LoadPageLater steps as the other web-view methods, with the
        /// web-view message set.
        /// </summary>
        public static void ShowWebViewAdDelayed(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.WebViewAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.WebViewAdOpening() + url);

            WebViewTool.Instance.LoadPageLater(url, left, top, right, bottom, LocalizedStrings.Messages.WebViewAdCoroutine());
        }

        /// <summary>
        /// Returns the filled url without showing anything. Each call makes a new weighted pick, so
        /// two calls can return different entries.
        /// </summary>
        public static string ResolveAdLocation(Dictionary<string, string> replacements = null)
        {
            AdItem adItem = PickAdByWeight();
            if (adItem == null) return null;

            string url = adItem.url;
            // Replacements run in the dictionary's enumeration order, and each one rewrites all
            // occurrences of its key. If a value contains another key, whether that key is
            // rewritten again depends on which pair comes first.
            if (replacements != null) foreach (KeyValuePair<string, string> pair in replacements) url = url.Replace(pair.Key, pair.Value);

            return url;
        }

        /// <summary>
        /// Picks through BuildAdUrl and loads with LoadPageLater, using the web-view warning, log
        /// and message texts.
        /// </summary>
        public static void ShowWebViewAdLater(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.WebViewAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.WebViewAdOpening() + url);

            WebViewTool.Instance.LoadPageLater(url, left, top, right, bottom, LocalizedStrings.Messages.WebViewAdCoroutine());
        }

        /// <summary>
        /// Sends the native-ad event. Only when the callback's first argument is true is the second
        /// treated as ad-list JSON. On false the current list is left untouched.
        /// </summary>
        public static void LoadNativeAd()
        {
            AdLogger.Log(LocalizedStrings.Messages.NativeLog());
            SdkManager.SendEvent(
                LocalizedStrings.Messages.NativeEvent(),
                (a, t) =>
                {
                    if (a)
                    {
                        // ParseAdList replaces adItems and may show an overlay ad right away, so a
                        // successful load has a visible side effect and is not just a data
                        // refresh.
                        ParseAdList(t);
                    }
                }
            );
        }

        /// <summary>
        /// Popup variant: picks through BuildAdUrl and loads with LoadPageLater using the popup
        /// message texts. It returns after a warning when there is no url.
        /// </summary>
        public static void ShowPopupAd(Dictionary<string, string> replacements = null, int left = 0, int top = 0,
            int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.PopupAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.PopupAdOpening() + url);
            WebViewTool.Instance.LoadPageLater(url, left, top, right, bottom, LocalizedStrings.Messages.PopupAdCoroutine());
        }

        #region 广告方法

        /// <summary>
        /// Fires RaiseFinished and then shows a newly picked overlay ad through
        /// ShowOverlayAdDefault, in that order.
        /// </summary>
        public static void RefreshAds()
        {
            WebViewTool.Instance.RaiseFinished();

            ShowOverlayAdDefault();
        }

        /// <summary>
        /// Popup variant with the same steps: pick, warn and return on an empty url, otherwise log
        /// and call LoadPageLater.
        /// </summary>
        public static void ShowPopupAdNow(Dictionary<string, string> replacements = null, int left = 0, int top = 0,
            int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.PopupAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.PopupAdOpening() + url);
            WebViewTool.Instance.LoadPageLater(url, left, top, right, bottom, LocalizedStrings.Messages.PopupAdCoroutine());
        }

        /// <summary>
        /// Same two steps as ResetAds: RaiseFinished, then a fresh overlay pick.
        /// </summary>
        public static void ClearAds()
        {
            WebViewTool.Instance.RaiseFinished();

            ShowOverlayAdDefault();
        }

        /// <summary>
        /// Popup variant: BuildAdUrl, an empty check, then LoadPageLater with the popup message.
        /// </summary>
        public static void ShowPopupAdLater(Dictionary<string, string> replacements = null, int left = 0, int top = 0,
            int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.PopupAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.PopupAdOpening() + url);

            WebViewTool.Instance.LoadPageLater(url, left, top, right, bottom, LocalizedStrings.Messages.PopupAdCoroutine());
        }

        /// <summary>
        /// Tries to reveal the existing web view, and when that fails, loads a new fullscreen ad
        /// instead.
        /// </summary>
        public static void ShowAdWithFallback(System.Action onFinished = null)
        {
            // ClearFinished runs before the subscription, so it cannot touch the handler added on
            // the next line. With a null callback neither line runs, and any Finished handlers
            // already attached stay as they are.
            if (onFinished != null) WebViewTool.Instance.ClearFinished();
            if (onFinished != null) WebViewTool.Instance.Finished += onFinished;

            // A false result from MakeWebViewVisible leads to ShowFullscreenAd with all defaults.
            // That picks a new entry with no replacements and zero edges, and loads it through
            // LoadPageLater.
            if (!WebViewTool.Instance.MakeWebViewVisible())
                ShowFullscreenAd();
        }

        /// <summary>
        /// Same steps as ShowAdWithFallback: optional handler swap, then a visibility attempt with
        /// a fullscreen fallback.
        /// </summary>
        public static void ShowAdWithCallback(System.Action onFinished = null)
        {
            if (onFinished != null) WebViewTool.Instance.ClearFinished();
            if (onFinished != null) WebViewTool.Instance.Finished += onFinished;

            // When the fallback runs and there is no ad data, only a warning is logged. The
            // handler stays subscribed for a later Finished event.
            if (!WebViewTool.Instance.MakeWebViewVisible())
                ShowFullscreenAd();
        }

        /// <summary>
        /// Web-view variant: picks through BuildAdUrl, warns on an empty url, otherwise logs and
        /// calls LoadPageLater.
        /// </summary>
        public static void ShowWebViewAdNow(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.WebViewAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.WebViewAdOpening() + url);
            WebViewTool.Instance.LoadPageLater(url, left, top, right, bottom, LocalizedStrings.Messages.WebViewAdCoroutine());
        }

        /// <summary>
        /// Every Load method's callback routes here. It replaces adItems, logs with the non-Alt
        /// texts, and shows an overlay ad when the new list has entries.
        /// </summary>
        public static void ParseAdList(string json)
        {
            try
            {
                // As in the other parse methods, a thrown exception means this assignment never
                // happens, and the catch then clears whatever list was stored before.
                adItems = JsonConvert.DeserializeObject<List<AdItem>>(json);
                AdLogger.Log(string.Format(LocalizedStrings.Messages.AdListUpdated(), adItems?.Count ?? 0));

                // Holds for a non-null list with at least one item. An empty array is stored but
                // shows nothing.
                if (adItems is { Count: > 0 }) ShowOverlayAdDefault();
            }
            catch (Exception e)
            {
                AdLogger.LogError(LocalizedStrings.Messages.AdListUpdateFailed() + e.Message);
                adItems?.Clear();
            }
        }

        /// <summary>
        /// Same parse flow as ParseAdList, logged with the Alt texts. On an exception the current
        /// list is cleared.
        /// </summary>
        public static void ParseAdListFinal(string json)
        {
            try
            {
                adItems = JsonConvert.DeserializeObject<List<AdItem>>(json);
                AdLogger.Log(string.Format(LocalizedStrings.Messages.AdListUpdatedAlt(), adItems?.Count ?? 0));

                if (adItems is { Count: > 0 }) ShowOverlayAdDefault();
            }
            catch (Exception e)
            {
                AdLogger.LogError(LocalizedStrings.Messages.AdListUpdateFailedAlt() + e.Message);
                adItems?.Clear();
            }
        }

        #endregion


        /// <summary>
        /// Same parse flow with Alt texts. A successful non-empty list triggers
        /// ShowOverlayAdDefault.
        /// </summary>
        public static void ParseAdListLater(string json)
        {
            try
            {
                adItems = JsonConvert.DeserializeObject<List<AdItem>>(json);
                AdLogger.Log(string.Format(LocalizedStrings.Messages.AdListUpdatedAlt(), adItems?.Count ?? 0));

                if (adItems is { Count: > 0 }) ShowOverlayAdDefault();
            }
            catch (Exception e)
            {
                AdLogger.LogError(LocalizedStrings.Messages.AdListUpdateFailedAlt() + e.Message);
                adItems?.Clear();
            }
        }

        /// <summary>
        /// Same parse flow with the non-Alt texts.
        /// </summary>
        public static void ParseAdListDefault(string json)
        {
            try
            {
                adItems = JsonConvert.DeserializeObject<List<AdItem>>(json);
                AdLogger.Log(string.Format(LocalizedStrings.Messages.AdListUpdated(), adItems?.Count ?? 0));

                if (adItems is { Count: > 0 }) ShowOverlayAdDefault();
            }
            catch (Exception e)
            {
                AdLogger.LogError(LocalizedStrings.Messages.AdListUpdateFailed() + e.Message);
                adItems?.Clear();
            }
        }

        /// <summary>
        /// Same parse flow with the non-Alt texts. Failed input leaves adItems empty, or null if it
        /// was already null.
        /// </summary>
        public static void ParseAdListRetry(string json)
        {
            try
            {
                adItems = JsonConvert.DeserializeObject<List<AdItem>>(json);
                AdLogger.Log(string.Format(LocalizedStrings.Messages.AdListUpdated(), adItems?.Count ?? 0));

                if (adItems is { Count: > 0 }) ShowOverlayAdDefault();
            }
            catch (Exception e)
            {
                AdLogger.LogError(LocalizedStrings.Messages.AdListUpdateFailed() + e.Message);
                adItems?.Clear();
            }
        }

        /// <summary>
        /// The overlay, floating and corner methods call LoadWebPage. The web-view, popup, deferred
        /// and fullscreen methods call LoadPageLater.
        /// </summary>
        public static void ShowOverlayAd(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.OverlayAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.OverlayAdOpening() + url);
            WebViewTool.Instance.LoadWebPage(url, left, top, right, bottom, LocalizedStrings.Messages.DefaultAdCoroutine());
        }

        /// <summary>
        /// Central pick-and-fill step used by every show method. It chooses an entry with
        /// PickAdByWeight, copies its url, and substitutes each replacement key. It returns null
        /// when no entry exists.
        /// </summary>
        public static string BuildAdUrl(Dictionary<string, string> replacements = null)
        {
            AdItem adItem = PickAdByWeight();
            if (adItem == null) return null;

            string url = adItem.url;
            // Example: url "ad?uid={uid}&ch={ch}" with {"{uid}":"42","{ch}":"a"} becomes
            // "ad?uid=42&ch=a". string.Replace throws for an empty key. A null value removes the
            // key text. A null entry url throws here once the dictionary has at least one pair.
            if (replacements != null) foreach (KeyValuePair<string, string> pair in replacements) url = url.Replace(pair.Key, pair.Value);

            return url;
        }

        /// <summary>
        /// Floating variant: BuildAdUrl, an empty check, then LoadWebPage with the floating
        /// message.
        /// </summary>
        public static void ShowFloatingAd(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0,
            int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.FloatingAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.FloatingAdOpening() + url);
            WebViewTool.Instance.LoadWebPage(url, left, top, right, bottom, LocalizedStrings.Messages.FloatingAdCoroutine());
        }

        /// <summary>
        /// Same steps as ShowFloatingAd, with the same message texts and LoadWebPage.
        /// </summary>
        public static void ShowFloatingAdAlt(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0,
            int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.FloatingAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.FloatingAdOpening() + url);
            WebViewTool.Instance.LoadWebPage(url, left, top, right, bottom, LocalizedStrings.Messages.FloatingAdCoroutine());
        }

        /// <summary>
        /// Returns a freshly picked, filled url, or null when there is no ad data. Nothing is
        /// shown.
        /// </summary>
        public static string ResolveAdAddress(Dictionary<string, string> replacements = null)
        {
            AdItem adItem = PickAdByWeight();
            if (adItem == null) return null;

            string url = adItem.url;
            if (replacements != null) foreach (KeyValuePair<string, string> pair in replacements) url = url.Replace(pair.Key, pair.Value);

            return url;
        }

        /// <summary>
        /// Chooses one entry at random, in proportion to its weight. It falls back to an even pick
        /// when the weights sum to zero or less, and returns null with a warning when the list is
        /// null or empty.
        /// </summary>
        public static AdItem PickAdByWeight()
        {
            // Covers both the initial empty list and the null left by parsing the JSON literal
            // null.
            if (adItems == null || adItems.Count == 0)
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.NoAdData());
                return null;
            }

            // 计算总权重
            float totalWeight = 0;
            foreach (var item in adItems)
            {
                // Raw weights are summed as given, so the total drives the even-pick branch below.
                totalWeight += item.weight;
            }

            // 如果总权重为0，默认全平均
            if (totalWeight <= 0)
            {
                // Int Range excludes its upper bound, so with 3 items the index is 0, 1 or 2.
                var randomIndex = UnityEngine.Random.Range(0, adItems.Count);
                AdLogger.Log(string.Format(LocalizedStrings.Messages.ZeroWeightPick(), randomIndex));
                return adItems[randomIndex];
            }

            // 按权重随机选择
            var random = UnityEngine.Random.Range(0f, totalWeight);
            // Running sum of weights seen so far. Each item owns the slice between the previous
            // sum and the new one.
            var currentWeight = 0f;

            foreach (var item in adItems)
            {
                currentWeight += item.weight;
                // Example: weights 1 and 3 give a total of 4. A draw of 2.5 fails 2.5 < 1, then
                // passes 2.5 < 4, so the second item is returned. Float Range can return the total
                // itself, which fails every strict test and reaches the last-item return below.
                if (random < currentWeight)
                {
                    return item;
                }
            }

            // 理论上不会走到这里，但作为保险返回最后一个
            return adItems[adItems.Count - 1];
        }

        /// <summary>
        /// Sends the interstitial event and, on a true result, passes the returned text to
        /// ParseAdList.
        /// </summary>
        public static void LoadInterstitialAdAlt()
        {
            AdLogger.Log(LocalizedStrings.Messages.InterstitialLog());
            SdkManager.SendEvent(
                LocalizedStrings.Messages.InterstitialEvent(),
                (a, t) =>
                {
                    if (a)
                    {
                        ParseAdList(t);
                    }
                }
            );
        }

        /// <summary>
        /// Same interstitial event and callback as LoadInterstitialAdAlt.
        /// </summary>
        public static void LoadInterstitialAd()
        {
            AdLogger.Log(LocalizedStrings.Messages.InterstitialLog());
            SdkManager.SendEvent(
                LocalizedStrings.Messages.InterstitialEvent(),
                (a, t) =>
                {
                    if (a)
                    {
                        ParseAdList(t);
                    }
                }
            );
        }

        /// <summary>
        /// Sends the splash event. A true result feeds the returned JSON to ParseAdList, while
        /// false changes nothing.
        /// </summary>
        public static void LoadSplashAdAlt()
        {
            AdLogger.Log(LocalizedStrings.Messages.SplashLog());
            SdkManager.SendEvent(
                LocalizedStrings.Messages.SplashEvent(),
                (a, t) =>
                {
                    if (a)
                    {
                        ParseAdList(t);
                    }
                }
            );
        }

        /// <summary>
        /// Same splash event and callback as LoadSplashAdAlt.
        /// </summary>
        public static void LoadSplashAdRetry()
        {
            AdLogger.Log(LocalizedStrings.Messages.SplashLog());
            SdkManager.SendEvent(
                LocalizedStrings.Messages.SplashEvent(),
                (a, t) =>
                {
                    if (a)
                    {
                        ParseAdList(t);
                    }
                }
            );
        }

        /// <summary>
        /// Returns a newly picked, filled url without loading it, or null when there is no ad data.
        /// </summary>
        public static string ResolveAdLink(Dictionary<string, string> replacements = null)
        {
            AdItem adItem = PickAdByWeight();
            if (adItem == null) return null;

            string url = adItem.url;
            if (replacements != null) foreach (KeyValuePair<string, string> pair in replacements) url = url.Replace(pair.Key, pair.Value);

            return url;
        }

        /// <summary>
        /// Corner variant: BuildAdUrl, a warning on an empty url, otherwise LoadWebPage with the
        /// corner message.
        /// </summary>
        public static void ShowCornerAd(Dictionary<string, string> replacements = null, int left = 0, int top = 0,
            int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.CornerAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.CornerAdOpening() + url);
            WebViewTool.Instance.LoadWebPage(url, left, top, right, bottom, LocalizedStrings.Messages.CornerAdCoroutine());
        }

        /// <summary>
        /// Interstitial event again. Success replaces adItems through ParseAdList.
        /// </summary>
        public static void LoadInterstitialAdAgain()
        {
            AdLogger.Log(LocalizedStrings.Messages.InterstitialLog());
            SdkManager.SendEvent(
                LocalizedStrings.Messages.InterstitialEvent(),
                (a, t) =>
                {
                    if (a)
                    {
                        ParseAdList(t);
                    }
                }
            );
        }

        /// <summary>
        /// Sends the alternate native event. Only a true result parses the returned JSON.
        /// </summary>
        public static void LoadNativeAdOnce()
        {
            AdLogger.Log(LocalizedStrings.Messages.NativeAltLog());
            SdkManager.SendEvent(
                LocalizedStrings.Messages.NativeAltEvent(),
                (a, t) =>
                {
                    if (a)
                    {
                        ParseAdList(t);
                    }
                }
            );
        }

        /// <summary>
        /// Sends the banner event. A true result updates adItems through ParseAdList.
        /// </summary>
        public static void LoadBannerAdRetry()
        {
            AdLogger.Log(LocalizedStrings.Messages.BannerLog());
            SdkManager.SendEvent(
                LocalizedStrings.Messages.BannerEvent(),
                (a, t) =>
                {
                    if (a)
                    {
                        ParseAdList(t);
                    }
                }
            );
        }

        /// <summary>
        /// Interstitial event with the same callback. A false result leaves adItems unchanged.
        /// </summary>
        public static void LoadInterstitialAdRetry()
        {
            AdLogger.Log(LocalizedStrings.Messages.InterstitialLog());
            SdkManager.SendEvent(
                LocalizedStrings.Messages.InterstitialEvent(),
                (a, t) =>
                {
                    if (a)
                    {
                        ParseAdList(t);
                    }
                }
            );
        }

        /// <summary>
        /// Banner event. On success ParseAdList may also show an overlay at once.
        /// </summary>
        public static void LoadBannerAd()
        {
            AdLogger.Log(LocalizedStrings.Messages.BannerLog());
            SdkManager.SendEvent(
                LocalizedStrings.Messages.BannerEvent(),
                (a, t) =>
                {
                    if (a)
                    {
                        ParseAdList(t);
                    }
                }
            );
        }

        /// <summary>
        /// Banner event with the same true-only callback into ParseAdList.
        /// </summary>
        public static void LoadBannerAdOnce()
        {
            AdLogger.Log(LocalizedStrings.Messages.BannerLog());
            SdkManager.SendEvent(
                LocalizedStrings.Messages.BannerEvent(),
                (a, t) =>
                {
                    if (a)
                    {
                        ParseAdList(t);
                    }
                }
            );
        }

        /// <summary>
        /// Splash event, routed through ParseAdList on success.
        /// </summary>
        public static void LoadSplashAd()
        {
            AdLogger.Log(LocalizedStrings.Messages.SplashLog());
            SdkManager.SendEvent(
                LocalizedStrings.Messages.SplashEvent(),
                (a, t) =>
                {
                    if (a)
                    {
                        ParseAdList(t);
                    }
                }
            );
        }

        /// <summary>
        /// Native event with the same callback as LoadNativeAd.
        /// </summary>
        public static void LoadNativeAdFallback()
        {
            AdLogger.Log(LocalizedStrings.Messages.NativeLog());
            SdkManager.SendEvent(
                LocalizedStrings.Messages.NativeEvent(),
                (a, t) =>
                {
                    if (a)
                    {
                        ParseAdList(t);
                    }
                }
            );
        }

        /// <summary>
        /// Alternate native event. Success goes through ParseAdList.
        /// </summary>
        public static void LoadNativeAdRetry()
        {
            AdLogger.Log(LocalizedStrings.Messages.NativeAltLog());
            SdkManager.SendEvent(
                LocalizedStrings.Messages.NativeAltEvent(),
                (a, t) =>
                {
                    if (a)
                    {
                        ParseAdList(t);
                    }
                }
            );
        }

        /// <summary>
        /// Alternate native event with the same true-only callback.
        /// </summary>
        public static void LoadNativeAdAgain()
        {
            AdLogger.Log(LocalizedStrings.Messages.NativeAltLog());
            SdkManager.SendEvent(
                LocalizedStrings.Messages.NativeAltEvent(),
                (a, t) =>
                {
                    if (a)
                    {
                        ParseAdList(t);
                    }
                }
            );
        }

        /// <summary>
        /// Pick-and-fill like BuildAdUrl, returning the url or null.
        /// </summary>
        public static string ResolveAdUrl(Dictionary<string, string> replacements = null)
        {
            AdItem adItem = PickAdByWeight();
            if (adItem == null) return null;

            string url = adItem.url;
            if (replacements != null) foreach (KeyValuePair<string, string> pair in replacements) url = url.Replace(pair.Key, pair.Value);

            return url;
        }

        /// <summary>
        /// Pick-and-fill returning the url. Every call draws again.
        /// </summary>
        public static string ResolveAdTarget(Dictionary<string, string> replacements = null)
        {
            AdItem adItem = PickAdByWeight();
            if (adItem == null) return null;

            string url = adItem.url;
            if (replacements != null) foreach (KeyValuePair<string, string> pair in replacements) url = url.Replace(pair.Key, pair.Value);

            return url;
        }

        /// <summary>
        /// Pick-and-fill returning the url, or null when adItems is empty.
        /// </summary>
        public static string ResolveAdSource(Dictionary<string, string> replacements = null)
        {
            AdItem adItem = PickAdByWeight();
            if (adItem == null) return null;

            string url = adItem.url;
            if (replacements != null) foreach (KeyValuePair<string, string> pair in replacements) url = url.Replace(pair.Key, pair.Value);

            return url;
        }

        /// <summary>
        /// Pick-and-fill returning the url. Replacement order follows the dictionary.
        /// </summary>
        public static string ResolveAdEndpoint(Dictionary<string, string> replacements = null)
        {
            AdItem adItem = PickAdByWeight();
            if (adItem == null) return null;

            string url = adItem.url;
            if (replacements != null) foreach (KeyValuePair<string, string> pair in replacements) url = url.Replace(pair.Key, pair.Value);

            return url;
        }

        /// <summary>
        /// Pick-and-fill returning the url without showing it.
        /// </summary>
        public static string ResolveAdPath(Dictionary<string, string> replacements = null)
        {
            AdItem adItem = PickAdByWeight();
            if (adItem == null) return null;

            string url = adItem.url;
            if (replacements != null) foreach (KeyValuePair<string, string> pair in replacements) url = url.Replace(pair.Key, pair.Value);

            return url;
        }

        /// <summary>
        /// Web-view variant using LoadPageLater and the web-view message texts.
        /// </summary>
        public static void ShowWebViewAd(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.WebViewAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.WebViewAdOpening() + url);
            WebViewTool.Instance.LoadPageLater(url, left, top, right, bottom, LocalizedStrings.Messages.WebViewAdCoroutine());
        }

        /// <summary>
        /// Web-view variant with the same steps and texts.
        /// </summary>
        public static void ShowWebViewAdFirst(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.WebViewAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.WebViewAdOpening() + url);
            WebViewTool.Instance.LoadPageLater(url, left, top, right, bottom, LocalizedStrings.Messages.WebViewAdCoroutine());
        }

        /// <summary>
        /// Uses the queued-ad texts rather than the web-view ones, and loads through LoadPageLater.
        /// </summary>
        public static void ShowWebViewAdAlt(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.QueuedAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.QueuedAdOpening() + url);
            WebViewTool.Instance.LoadPageLater(url, left, top, right, bottom, LocalizedStrings.Messages.QueuedAdCoroutine());
        }

        /// <summary>
        /// Queued-ad texts with LoadPageLater, like ShowWebViewAdQueued.
        /// </summary>
        public static void ShowWebViewAdScheduled(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.QueuedAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.QueuedAdOpening() + url);
            WebViewTool.Instance.LoadPageLater(url, left, top, right, bottom, LocalizedStrings.Messages.QueuedAdCoroutine());
        }

        /// <summary>
        /// Deferred variant: BuildAdUrl, an empty check, then LoadPageLater with the deferred
        /// message.
        /// </summary>
        public static void ShowWebViewAdDeferred(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.DeferredAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.DeferredAdOpening() + url);
            WebViewTool.Instance.LoadPageLater(url, left, top, right, bottom, LocalizedStrings.Messages.DeferredAdCoroutine());
        }

        /// <summary>
        /// Also the fallback target of ShowAdWithFallback and ShowAdWithCallback. It loads through
        /// LoadPageLater with the default message text.
        /// </summary>
        public static void ShowFullscreenAd(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.FullscreenAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.FullscreenAdOpening() + url);
            WebViewTool.Instance.LoadPageLater(url, left, top, right, bottom, LocalizedStrings.Messages.DefaultAdCoroutine());
        }

        /// <summary>
        /// Fullscreen variant with the same texts and LoadPageLater call.
        /// </summary>
        public static void ShowFullscreenAdAlt(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.FullscreenAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.FullscreenAdOpening() + url);
            WebViewTool.Instance.LoadPageLater(url, left, top, right, bottom, LocalizedStrings.Messages.DefaultAdCoroutine());
        }

        /// <summary>
        /// Fullscreen variant: pick, warn on an empty url, log, then LoadPageLater.
        /// </summary>
        public static void ShowFullscreenAdNow(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.FullscreenAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.FullscreenAdOpening() + url);
            WebViewTool.Instance.LoadPageLater(url, left, top, right, bottom, LocalizedStrings.Messages.DefaultAdCoroutine());
        }

        /// <summary>
        /// Overlay variant using LoadWebPage and the default message.
        /// </summary>
        public static void ShowOverlayAdAlt(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.OverlayAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.OverlayAdOpening() + url);
            WebViewTool.Instance.LoadWebPage(url, left, top, right, bottom, LocalizedStrings.Messages.DefaultAdCoroutine());
        }

        /// <summary>
        /// Overlay variant with the same steps as ShowOverlayAd.
        /// </summary>
        public static void ShowOverlayAdNow(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.OverlayAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.OverlayAdOpening() + url);
            WebViewTool.Instance.LoadWebPage(url, left, top, right, bottom, LocalizedStrings.Messages.DefaultAdCoroutine());
        }

        /// <summary>
        /// Every successful parse and every Reset, Refresh, Clear, Restart and Reopen call invoke
        /// this with all defaults, so it is where a new list first becomes visible.
        /// </summary>
        public static void ShowOverlayAdDefault(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.OverlayAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.OverlayAdOpening() + url);
            WebViewTool.Instance.LoadWebPage(url, left, top, right, bottom, LocalizedStrings.Messages.DefaultAdCoroutine());
        }

        /// <summary>
        /// Popup variant using LoadPageLater.
        /// </summary>
        public static void ShowPopupAdAlt(Dictionary<string, string> replacements = null, int left = 0, int top = 0,
            int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.PopupAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.PopupAdOpening() + url);
            WebViewTool.Instance.LoadPageLater(url, left, top, right, bottom, LocalizedStrings.Messages.PopupAdCoroutine());
        }

        /// <summary>
        /// Popup variant with the same warning and message texts.
        /// </summary>
        public static void ShowPopupAdFirst(Dictionary<string, string> replacements = null, int left = 0, int top = 0,
            int right = 0, int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.PopupAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.PopupAdOpening() + url);
            WebViewTool.Instance.LoadPageLater(url, left, top, right, bottom, LocalizedStrings.Messages.PopupAdCoroutine());
        }

        /// <summary>
        /// Floating variant using LoadWebPage.
        /// </summary>
        public static void ShowFloatingAdNow(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0,
            int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.FloatingAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.FloatingAdOpening() + url);
            WebViewTool.Instance.LoadWebPage(url, left, top, right, bottom, LocalizedStrings.Messages.FloatingAdCoroutine());
        }

        /// <summary>
        /// Floating variant. Despite the suffix, it calls LoadWebPage, not LoadPageLater.
        /// </summary>
        public static void ShowFloatingAdLater(Dictionary<string, string> replacements = null, int left = 0, int top = 0, int right = 0,
            int bottom = 0)
        {
            string url = BuildAdUrl(replacements);
            if (string.IsNullOrEmpty(url))
            {
                AdLogger.LogWarning(LocalizedStrings.Messages.FloatingAdMissing());
                return;
            }

            AdLogger.Log(LocalizedStrings.Messages.FloatingAdOpening() + url);
            WebViewTool.Instance.LoadWebPage(url, left, top, right, bottom, LocalizedStrings.Messages.FloatingAdCoroutine());
        }

        /// <summary>
        /// Parse flow with the Alt texts. Failed input empties the current list.
        /// </summary>
        public static void ParseAdListAlt(string json)
        {
            try
            {
                adItems = JsonConvert.DeserializeObject<List<AdItem>>(json);
                AdLogger.Log(string.Format(LocalizedStrings.Messages.AdListUpdatedAlt(), adItems?.Count ?? 0));

                if (adItems is { Count: > 0 }) ShowOverlayAdDefault();
            }
            catch (Exception e)
            {
                AdLogger.LogError(LocalizedStrings.Messages.AdListUpdateFailedAlt() + e.Message);
                adItems?.Clear();
            }
        }

        /// <summary>
        /// RaiseFinished, then a fresh overlay pick.
        /// </summary>
        public static void RestartAds()
        {
            WebViewTool.Instance.RaiseFinished();

            ShowOverlayAdDefault();
        }

        /// <summary>
        /// RaiseFinished, then ShowOverlayAdDefault. With no data, only the finish notification
        /// takes effect.
        /// </summary>
        public static void ReopenAds()
        {
            WebViewTool.Instance.RaiseFinished();

            ShowOverlayAdDefault();
        }
    }
}
