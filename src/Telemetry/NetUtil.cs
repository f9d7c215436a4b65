/*
 * Reads a config dictionary into static ad settings: unit ids, a daily cap, an on/off switch and a
 * country allow list. On Android, Initialize then starts the ad SDK and builds base interstitial
 * and rewarded controllers. LoadPricedAds adds a second, price-sorted pool of controllers from
 * AdSourceData. Price events step a round-robin cursor through that priced pool and reload the
 * next unloaded controller at the reported price. Events from the first base controller of each
 * type are delayed 15 seconds by a timer, and reloads are refused while three or more ads of that
 * type are loaded. ApplyConfig must run before Initialize, which reads the switch, countries and
 * app id it sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Telemetry
{
    /// <summary>
    /// Has only static members, so every caller shares the same pools, cursors and timers.
    /// </summary>
    public class NetUtil
    {
        /// <summary>
        /// Set by Initialize and cleared only after a successful SDK init has invoked it, so a
        /// failed init leaves the old callback stored until the next Initialize overwrites it.
        /// </summary>
        private static System.Action<System.Collections.Generic.List<SessionBehaviour>, System.Collections.Generic.List<AdControllerBase>> pendingInitCallback;
        /// <summary>
        /// A non-null timer marks a pending delayed reload, so each ad type has at most one waiting
        /// at a time.
        /// </summary>
        private static UnityTimer.Timer interstitialPriceTimer = null;
        private static UnityTimer.Timer rewardedPriceTimer = null;
        private static string appToken;
        /// <summary>
        /// Defaults to true, so Initialize proceeds unless ApplyConfig reads the switch key with a
        /// non-matching value.
        /// </summary>
        private static bool enabled = true;
        /// <summary>
        /// Becomes true only inside the SDK success callback, so a second Initialize made before
        /// that callback runs is not blocked by this flag.
        /// </summary>
        private static bool initialized = false;
        /// <summary>
        /// An empty list means every country is allowed; entries are upper-cased and distinct.
        /// </summary>
        private static System.Collections.Generic.List<string> allowedCountries = new System.Collections.Generic.List<string>();
        /// <summary>
        /// The base lists are filled once after init, while the priced lists are appended on every
        /// LoadPricedAds call and never cleared.
        /// </summary>
        private static System.Collections.Generic.List<SessionBehaviour> interstitialAds = new System.Collections.Generic.List<SessionBehaviour>();
        private static System.Collections.Generic.List<AdControllerBase> rewardedAds = new System.Collections.Generic.List<AdControllerBase>();
        private static System.Collections.Generic.List<SessionBehaviour> pricedInterstitialAds = new System.Collections.Generic.List<SessionBehaviour>();
        private static System.Collections.Generic.List<AdControllerBase> pricedRewardedAds = new System.Collections.Generic.List<AdControllerBase>();
        /// <summary>
        /// Round-robin cursors into the priced lists; they wrap to 0 after the last entry.
        /// </summary>
        private static int interstitialIndex = 0;
        private static int rewardedIndex = 0;

        public static bool IsEnabled
        {
            get => enabled;
            set => enabled = value;
        }

        public static string AppToken
        {
            get => appToken;
            set => appToken = value;
        }

        /// <summary>
        /// Every key is optional and keeps the prior setting when absent, except the two unit-id
        /// lists, which are always replaced, possibly with empty lists.
        /// </summary>
        public static void ApplyConfig(System.Collections.Generic.Dictionary<string, object> config)
        {
            object appIdValue;
            if (DictionaryKeyExtensions.HnisD_ZJ(config, AdText.cox(), out appIdValue))
            {
                SDKConfig.KwaiAppId = appIdValue.ToString();
            }
            object tokenValue;
            if (DictionaryKeyExtensions.HnisD_ZJ(config, AdText.AI7FBMZ3(), out tokenValue))
            {
                AppToken = tokenValue.ToString();
            }

            // Takes up to two ids per ad type and skips empty ones; order matters, because a
            // position later sets LoadDelay and decides which controller drives the price timer.
            System.Collections.Generic.List<string> videoUnitIds = new System.Collections.Generic.List<string>();
            object firstVideoValue;
            if (DictionaryKeyExtensions.HnisD_ZJ(config, AdText.Y23PPtF5(), out firstVideoValue))
            {
                string firstVideoId = firstVideoValue.ToString();
                if (!string.IsNullOrEmpty(firstVideoId))
                {
                    videoUnitIds.Add(firstVideoId);
                }
            }
            object secondVideoValue;
            if (DictionaryKeyExtensions.HnisD_ZJ(config, AdText.hdCyh9zD(), out secondVideoValue))
            {
                string secondVideoId = secondVideoValue.ToString();
                if (!string.IsNullOrEmpty(secondVideoId))
                {
                    videoUnitIds.Add(secondVideoId);
                }
            }

            System.Collections.Generic.List<string> interUnitIds = new System.Collections.Generic.List<string>();
            object firstInterValue;
            if (DictionaryKeyExtensions.HnisD_ZJ(config, AdText.Z1TS_W2f(), out firstInterValue))
            {
                string firstInterId = firstInterValue.ToString();
                if (!string.IsNullOrEmpty(firstInterId))
                {
                    interUnitIds.Add(firstInterId);
                }
            }
            object secondInterValue;
            if (DictionaryKeyExtensions.HnisD_ZJ(config, AdText.eOhpOkq6(), out secondInterValue))
            {
                string secondInterId = secondInterValue.ToString();
                if (!string.IsNullOrEmpty(secondInterId))
                {
                    interUnitIds.Add(secondInterId);
                }
            }

            SDKConfig.KwaiVideoUnitId = videoUnitIds;
            SDKConfig.KwaiInterUnitId = interUnitIds;

            // The cap is stored under ApiKey plus ContentType, the same key RecordDailyUse and
            // HasDailyQuota read; text that is not an integer is logged and the cap is left
            // unchanged.
            object capValue;
            if (DictionaryKeyExtensions.HnisD_ZJ(config, AdText.SwxMHAkq(), out capValue))
            {
                string capText = capValue.ToString();
                int cap;
                if (int.TryParse(capText, out cap))
                {
                    DailyQuotaStore.SetCap(Lf972Raw.ApiKey + Lf972Raw.ContentType, cap);
                }
                else
                {
                    DebugLogger.LogText(AdText.YHTzECJU() + capText);
                }
            }

            object switchValue;
            if (DictionaryKeyExtensions.HnisD_ZJ(config, AdText.WYwzoLGO(), out switchValue))
            {
                // Any value whose text is not exactly equal to AdText.cpUrrHxD() (a case-sensitive
                // ordinal compare) disables Initialize.
                IsEnabled = switchValue.ToString().Equals(AdText.cpUrrHxD());
            }

            object countriesValue;
            if (DictionaryKeyExtensions.HnisD_ZJ(config, AdText.i9IlffWK(), out countriesValue))
            {
                // Splits on ASCII and full-width commas and semicolons, drops empty pieces,
                // upper-cases, then removes duplicates; for example "us,BR；us" becomes US and BR.
                allowedCountries = countriesValue.ToString().Replace(AdText.XfU1U7Rp(), AdText.s7KGabpp()).Split(new[] { ',', ';', '，', '；' }, System.StringSplitOptions.RemoveEmptyEntries).Select(country => country.ToUpper()).Distinct().ToList();
            }
        }

        /// <summary>
        /// Counts loaded ads in both the base and the priced list; for example two base plus one
        /// priced loaded gives 3, which counts as full.
        /// </summary>
        public static bool IsInterstitialPoolFull()
        {
            int readyCount = interstitialAds.Count(ad => ad.IsAdLoaded());
            int pricedReadyCount = pricedInterstitialAds.Count(ad => ad.IsAdLoaded());
            return (readyCount + pricedReadyCount) >= 3;
        }

        public static bool IsRewardedPoolFull()
        {
            int readyCount = rewardedAds.Count(ad => ad.IsAdLoaded());
            int pricedReadyCount = pricedRewardedAds.Count(ad => ad.IsAdLoaded());
            return (readyCount + pricedReadyCount) >= 3;
        }

        /// <summary>
        /// With an empty list this allows any country without reading the country value; otherwise
        /// the upper-cased country must match an entry exactly.
        /// </summary>
        private static bool IsCountryAllowed()
        {
            var country = MobileData.ExternalTokenG;
            if (allowedCountries.Count == 0)
            {
                DebugLogger.LogText(AdText.ACJhq5Xm());
                return true;
            }
            var upperCountry = country.ToUpper();
            if (allowedCountries.Contains(upperCountry))
            {
                DebugLogger.LogText(AdText.GpQP2K8F() + upperCountry + AdText.fFFk9fmY());
                return true;
            }
            else
            {
                DebugLogger.LogText(AdText.GpQP2K8F() + upperCountry + AdText.fCYSDcMC());
                return false;
            }
        }

        /// <summary>
        /// Guards run in a fixed order: already initialized, disabled, country, non-Android
        /// (silent), missing app id. The callback is stored only after all of them pass.
        /// </summary>
        public static void Initialize(System.Action<System.Collections.Generic.List<SessionBehaviour>, System.Collections.Generic.List<AdControllerBase>> onLoaded)
        {
            if (initialized)
            {
                DebugLogger.WarnEntry(AdText.cov());
                return;
            }
            if (!IsEnabled)
            {
                DebugLogger.WarnEntry(string.Format(AdText.doUEHEtm(), IsEnabled));
                return;
            }
            if (!IsCountryAllowed())
            {
                DebugLogger.WarnEntry(AdText.SuuvMURU());
                return;
            }
            if (Application.platform != RuntimePlatform.Android)
            {
                return;
            }
            if (string.IsNullOrEmpty(SDKConfig.KwaiAppId))
            {
                DebugLogger.ReportErrorNote(AdText.L1AMrnav());
                return;
            }
            pendingInitCallback = onLoaded;
            // AdText.wmy_zUYS() is used as the token unless AppToken was set by ApplyConfig or the
            // property.
            var token = AdText.wmy_zUYS();
            if (!string.IsNullOrEmpty(AppToken))
            {
                token = AppToken;
            }
            var interstitials = new System.Collections.Generic.List<SessionBehaviour>();
            var rewardeds = new System.Collections.Generic.List<AdControllerBase>();
            // On failure the callback returns without setting initialized, so a later Initialize
            // can try again.
            KwaiAdsMgr.Init(SDKConfig.KwaiAppId, token, SDKConfig.IsDebug, (success, code, message) =>
            {
                DebugLogger.LogText(string.Format(AdText.M92wNWeh(), success, code, message));
                if (!success)
                {
                    return;
                }
                initialized = true;
                // Position i sets LoadDelay to i * 10, so the first unit gets 0 and the second 10.
                // Only position 0 subscribes to revenue, so if that entry is empty, no base
                // interstitial drives price reloads.
                for (var i = 0; i < SDKConfig.KwaiInterUnitId.Count; i++)
                {
                    var unitId = SDKConfig.KwaiInterUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        var record = new ReportRecord { Description = unitId };
                        var ad = new InterstitialAdController { LoadDelay = i * 10 };
                        ad.SetPlacementB(record);
                        ad.InitializeN();
                        if (i == 0)
                        {
                            ad.OnRevenue += OnInterstitialPrice;
                        }
                        // ad is declared inside the loop, so each Dismissed handler reports its
                        // own controller's record.
                        ad.OnDismissed += () => TrackAdRecord(ad.GetAdRecordG());
                        interstitials.Add(ad);
                    }
                }
                // Mirrors the interstitial loop for rewarded units, using PriceUpdated from
                // position 0 and Closed for tracking.
                for (var i = 0; i < SDKConfig.KwaiVideoUnitId.Count; i++)
                {
                    var unitId = SDKConfig.KwaiVideoUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        var record = new ReportRecord { Source = unitId };
                        var ad = new RewardedAdController2 { LoadDelay = i * 10 };
                        ad.SetUnitConfig(record);
                        ad.Initialize();
                        if (i == 0)
                        {
                            ad.PriceUpdated += OnRewardedPrice;
                        }
                        ad.Closed += () => TrackAdRecord(ad.ResolveRecord());
                        rewardeds.Add(ad);
                    }
                }
                // The callback runs before the ads join the static lists, so IsRewardedPoolFull,
                // IsInterstitialPoolFull and the GetTop methods called from inside it don't count
                // these ads.
                pendingInitCallback?.Invoke(interstitials, rewardeds);
                pendingInitCallback = null;
                interstitialAds.AddRange(interstitials);
                rewardedAds.AddRange(rewardeds);
            });
        }

        /// <summary>
        /// Returns the largest Weight times 1000, so weights 0.8 and 1.2 give 1200. Max throws on
        /// an empty list, as before a successful Initialize.
        /// </summary>
        public static double GetTopInterstitialWeight()
        {
            return interstitialAds.Max(ad => ad.mtIgJLxD().Weight) * 1000d;
        }

        public static double GetTopRewardedWeight()
        {
            return rewardedAds.Max(ad => ad.mtIgJLxD().Weight) * 1000d;
        }

        /// <summary>
        /// Looks up this country's ad data under the AdText.QVaHkXtq() key and returns without
        /// invoking onLoaded when none is found. Each entry's key becomes the unit id and its value
        /// the Amount.
        /// </summary>
        public static void LoadPricedAds(AdSourceData source, System.Action<System.Collections.Generic.List<SessionBehaviour>, System.Collections.Generic.List<AdControllerBase>> onLoaded)
        {
            var country = MobileData.ExternalTokenG;
            DebugLogger.LogText(AdText.X79OXcMY() + country);
            AdTypeData adData;
            if (!source.TryGetNormalizedAdData(AdText.QVaHkXtq(), country, out adData))
            {
                return;
            }
            var interstitials = new System.Collections.Generic.List<SessionBehaviour>();
            if (adData.Interstitial != null)
            {
                foreach (var entry in adData.Interstitial)
                {
                    var record = new ReportRecord { Description = entry.Key, Amount = entry.Value };
                    var ad = new PricedInterstitialAdController();
                    ad.nqtxx6zk(record);
                    ad.BHhpOOSf();
                    ad.PriceChanged += OnPricedInterstitialPrice;
                    ad.Closed += () => TrackAdRecord(ad.mtIgJLxD());
                    interstitials.Add(ad);
                }
                // Sorts ascending by Price so the cursor starts at the cheapest controller. Only
                // the new batch is sorted, so after two calls the shared list holds two sorted
                // runs.
                interstitials.Sort((left, right) => left.mtIgJLxD().Price.CompareTo(right.mtIgJLxD().Price));
                DebugLogger.LogText(string.Format(AdText.kC39RmBQ(), interstitials.Count));
            }
            var rewardeds = new System.Collections.Generic.List<AdControllerBase>();
            if (adData.Reward != null)
            {
                foreach (var entry in adData.Reward)
                {
                    // Rewarded records carry the unit id in Source, while interstitial records use
                    // Description.
                    var record = new ReportRecord { Source = entry.Key, Amount = entry.Value };
                    var ad = new RewardedAdController();
                    ad.UpdateUserProfile(record);
                    ad.InitializeAd();
                    ad.PriceChanged += OnPricedRewardedPrice;
                    ad.Closed += () => TrackAdRecord(ad.GetStoredSession());
                    rewardeds.Add(ad);
                }
                rewardeds.Sort((left, right) => left.mtIgJLxD().Price.CompareTo(right.mtIgJLxD().Price));
                DebugLogger.LogText(string.Format(AdText.gPJaoVOZ(), rewardeds.Count));
            }
            // Runs even when both lists are empty because the ad data had neither section.
            onLoaded?.Invoke(interstitials, rewardeds);
            pricedInterstitialAds.AddRange(interstitials);
            pricedRewardedAds.AddRange(rewardeds);
            DebugLogger.LogText(string.Format(AdText.Ubr08_WG(), pricedInterstitialAds.Count, pricedRewardedAds.Count));
        }

        /// <summary>
        /// These short-named members forward unchanged to the named methods below.
        /// </summary>
        public static void ajo() => RecordDailyUse();

        public static bool RV5WqKyM() => HasDailyQuota();

        public static void OCFHsy3I(System.Collections.Generic.Dictionary<string, object> config) => ApplyConfig(config);

        public static double Wt7kb3A4() => GetTopInterstitialWeight();

        public static bool pCKsYIPg() => IsInterstitialPoolFull();

        public static double PtCpvIYn() => GetTopRewardedWeight();

        public static bool JkuZLShR() => IsRewardedPoolFull();

        /// <summary>
        /// RecordUse returns the updated count, which is only logged here.
        /// </summary>
        public static void RecordDailyUse()
        {
            int useCount = DailyQuotaStore.RecordUse(Lf972Raw.ApiKey + Lf972Raw.ContentType);
            DebugLogger.LogText(string.Format(AdText.SGLoFq9F(), useCount));
        }

        public static bool HasDailyQuota()
        {
            return DailyQuotaStore.HasRemainingUses(Lf972Raw.ApiKey + Lf972Raw.ContentType);
        }

        /// <summary>
        /// All close and dismiss handlers, base and priced, report through this one method.
        /// </summary>
        private static void TrackAdRecord(RecordData record)
        {
            AdEventTracker.IYWbRKNh(record);
        }

        /// <summary>
        /// Unlike OnRewardedPrice, a priced controller's event reloads at once, with no timer.
        /// </summary>
        private static void OnPricedRewardedPrice(string unitId, double price)
        {
            if (IsRewardedPoolFull())
            {
                DebugLogger.WarnEntry(AdText.TcDuxTzA());
                return;
            }
            LoadNextPricedRewarded(unitId, price);
        }

        /// <summary>
        /// The cursor advances whether or not the entry was reloaded, so a loaded ad is skipped;
        /// with three ads, cursor 2 becomes 3 and wraps to 0. Nothing happens while the list is
        /// empty, and the pool-full check is left to the callers.
        /// </summary>
        private static void LoadNextPricedRewarded(string unitId, double price)
        {
            DebugLogger.LogText(string.Format(AdText.cow(), unitId, price, pricedRewardedAds.Count, rewardedIndex));
            if (pricedRewardedAds.Count > rewardedIndex)
            {
                if (pricedRewardedAds[rewardedIndex] is RewardedAdController ad)
                {
                    if (!ad.IsAdAvailable())
                    {
                        // The reported price is passed to G8ahalW2 before ReloadAd.
                        ad.G8ahalW2(price);
                        ad.ReloadAd();
                    }
                    rewardedIndex++;
                    rewardedIndex = rewardedIndex >= pricedRewardedAds.Count ? 0 : rewardedIndex;
                }
            }
        }

        /// <summary>
        /// Only the first base rewarded controller calls this. It checks pool fullness now, then
        /// reloads after 15 seconds at this event's price; events that arrive while the timer is
        /// pending are dropped.
        /// </summary>
        private static void OnRewardedPrice(string unitId, double price)
        {
            DebugLogger.LogText(string.Format(AdText.cpg(), unitId, price));
            if (IsRewardedPoolFull())
            {
                DebugLogger.WarnEntry(AdText.TcDuxTzA());
                return;
            }
            if (rewardedPriceTimer != null)
            {
                DebugLogger.WarnEntry(AdText.PyMF9_MS());
                return;
            }
            rewardedPriceTimer = UnityTimer.Timer.Register(15f, () =>
            {
                // The field is cleared before the load so the next event can start a new timer.
                rewardedPriceTimer = null;
                LoadNextPricedRewarded(unitId, price);
            }, null, false, true, null);
        }

        private static void OnPricedInterstitialPrice(string unitId, double price)
        {
            if (IsInterstitialPoolFull())
            {
                DebugLogger.WarnEntry(AdText.tXb6dK7w());
                return;
            }
            LoadNextPricedInterstitial(unitId, price);
        }

        /// <summary>
        /// Same round-robin as the rewarded version: an entry already loaded is skipped, and any
        /// other gets the price before ynYvhQ7v is called on it.
        /// </summary>
        private static void LoadNextPricedInterstitial(string unitId, double price)
        {
            DebugLogger.LogText(string.Format(AdText.DedIUAme(), unitId, price, pricedInterstitialAds.Count, interstitialIndex));
            if (pricedInterstitialAds.Count > interstitialIndex)
            {
                if (pricedInterstitialAds[interstitialIndex] is PricedInterstitialAdController ad)
                {
                    if (!ad.IsAdLoaded())
                    {
                        ad.SetPriceFactor(price);
                        ad.ynYvhQ7v();
                    }
                    interstitialIndex++;
                    // The same round-robin wrap applies here. The index stays put when the entry
                    // is not a PricedInterstitialAdController.
                    interstitialIndex = interstitialIndex >= pricedInterstitialAds.Count ? 0 : interstitialIndex;
                }
            }
        }

        /// <summary>
        /// Interstitial counterpart of OnRewardedPrice; fullness is checked only here, not again
        /// when the timer fires 15 seconds later.
        /// </summary>
        private static void OnInterstitialPrice(string unitId, double price)
        {
            DebugLogger.LogText(string.Format(AdText.hSC5y_83(), unitId, price));
            if (IsInterstitialPoolFull())
            {
                DebugLogger.WarnEntry(AdText.tXb6dK7w());
                return;
            }
            if (interstitialPriceTimer != null)
            {
                DebugLogger.WarnEntry(AdText.cpd());
                return;
            }
            interstitialPriceTimer = UnityTimer.Timer.Register(15f, () =>
            {
                interstitialPriceTimer = null;
                LoadNextPricedInterstitial(unitId, price);
            }, null, false, true, null);
        }
    }
}
