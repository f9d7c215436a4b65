/*
 * Reads the Bigo entries of a server config dictionary into SDKConfig and the daily quota store.
 * Then, at most once per process and only if the switch and the region list allow it, it builds
 * the splash, interstitial and rewarded units through the AdFilters singleton. oEJntqSs is the
 * entry point: it applies every key that is present, checks adsInitialized, adsEnabled and
 * allowedRegions in that order, stamps initStartTime and calls LoadAllAds1. Each LoadAllAds method
 * marks the loader initialized, creates the units with staggered load values, wraps each unit in a
 * relay that listens for its close or dismiss event, hands the lists to onAdsCreated once, and
 * then reports the start-up span. iOkAlzKW and ZhZGuArk read and count the daily cap under the
 * same key that oEJntqSs uses to set it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Telemetry
{
    public partial class AdLoader
    {
        /// <summary>
        /// Waits for the Bigo units. A loader run hands them over once and clears it, so a handler
        /// set later only gets the units of a later run.
        /// </summary>
        public static Action<List<SessionBehaviour>, List<AdControllerBase>, AdUnit> onAdsCreated;

        /// <summary>
        /// Alias of onAdsCreated. Reading or assigning it reads or replaces the same static
        /// delegate, so an assignment here also drops any handler added through the field with +=.
        /// </summary>
        public static Action<List<SessionBehaviour>, List<AdControllerBase>, AdUnit> FFCfcGTy
        {
            get => onAdsCreated;
            set => onAdsCreated = value;
        }

        /// <summary>Set by the loader run, so the units are built once per process.</summary>
        public static bool adsInitialized;

        /// <summary>
        /// Alias of adsInitialized. Setting it to false lets the next oEJntqSs call that passes the
        /// switch and region checks build a fresh set of units. Setting it to true makes oEJntqSs
        /// return right after applying its settings.
        /// </summary>
        public static bool PD4R5bDs
        {
            get => adsInitialized;
            set => adsInitialized = value;
        }

        /// <summary>Starts as true, so the network may start until remote config turns it off.</summary>
        static bool adsEnabled = true;
        /// <summary>
        /// Upper-case region codes with no duplicates. While the list is empty, oEJntqSs lets every
        /// region through. Only a config that carries the region key replaces it, so a later config
        /// without that key keeps the earlier list.
        /// </summary>
        static List<string> allowedRegions = new List<string>();
        /// <summary>
        /// Holds Time.realtimeSinceStartup as taken by oEJntqSs just before LoadAllAds1.
        /// AfterAdsCreated sends it together with the end time, and it stays 0 until oEJntqSs
        /// reaches that step.
        /// </summary>
        static float initStartTime;

        /// <summary>
        /// Applies the Bigo entry of the server config (the same keys as the other networks), then
        /// builds and loads the units once, unless the switch is off or the region is not allowed.
        /// </summary>
        public static void oEJntqSs(Dictionary<string, object> config)
        {
            // Each key is handled only when HnisD_ZJ returns true. A present value whose text is
            // empty leaves the current video ids as they are. A non-empty value replaces the whole
            // list with that one id, so the video loop in a LoadAllAds method then builds one
            // unit, at index 0 with a delay of 0.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.ICTjtKjV(), out object videoUnitValue) && !string.IsNullOrEmpty(videoUnitValue.ToString()))
            {
                SDKConfig.BigoVideoUnitId = new List<string> { videoUnitValue.ToString() };
            }
            // The interstitial ids follow the same rule: a non-empty value replaces the list with
            // a single id, and an empty one keeps the current list.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.W_01hoET(), out object interUnitValue) && !string.IsNullOrEmpty(interUnitValue.ToString()))
            {
                SDKConfig.BigoInterUnitId = new List<string> { interUnitValue.ToString() };
            }
            // The cap goes through int.TryParse. Text such as "5" sets a cap of 5, while "5.0" or
            // "five" fails the parse and is only logged, and SetCap is not called, so the store
            // keeps whatever cap it had.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.liThfezZ(), out object capValue))
            {
                if (int.TryParse(capValue.ToString(), out int cap))
                {
                    // The same key as iOkAlzKW and ZhZGuArk, so the cap and the count meet.
                    DailyQuotaStore.SetCap(Lf972Raw.ServicePath + Lf972Raw.ContentType, cap);
                }
                else
                {
                    // The raw value is logged after a fixed text, so an unparsable cap entry can
                    // be seen in the log.
                    DebugLogger.LogText(b.AdText.PekhMBx8() + capValue);
                }
            }
            // The switch is true only when the value's text equals the fixed text exactly;
            // string.Equals with one argument is ordinal and case-sensitive. Any other value turns
            // the switch off, and it stays off until a later config sends the matching text.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.SSsEQ83_(), out object enabledValue))
            {
                adsEnabled = enabledValue.ToString().Equals(b.AdText.b6yFGoDz());
            }
            // Before the split, every match of one fixed text is replaced with another. The split
            // accepts ASCII and full-width commas and semicolons and drops empty pieces, and each
            // piece is then upper-cased with duplicates removed: "us;CN，us" splits into us, CN and
            // us and ends as US and CN. A value that yields no pieces leaves the list empty, which
            // allows every region.
            if (DictionaryKeyExtensions.HnisD_ZJ(config, b.AdText.bze(), out object regionsValue))
            {
                allowedRegions = regionsValue.ToString().Replace(b.AdText.iG_Rh4k_(), b.AdText.csC84bLb())
                    .Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(region => region.ToUpper()).Distinct().ToList();
            }

            // The settings above are applied on every call, but units are built only once. After a
            // run has set adsInitialized, later calls update the ids, cap, switch and regions and
            // return here without rebuilding, so new ids only take effect in a run started after
            // the flag is cleared.
            if (adsInitialized)
            {
                DebugLogger.WarnEntry(b.AdText.pNeNxmN3());
                return;
            }
            // This check comes after the init guard, so turning the switch off never touches units
            // already built; it only stops a build that has not happened yet.
            if (!adsEnabled)
            {
                DebugLogger.WarnEntry(string.Format(b.AdText.H58eJD64(), adsEnabled));
                return;
            }
            // The region check applies only when the list has entries. MobileData.ExternalTokenG
            // is upper-cased to match the stored codes, so a lower-case "us" on either side still
            // matches.
            if (allowedRegions.Count > 0 && !allowedRegions.Contains(MobileData.ExternalTokenG.ToUpper()))
            {
                DebugLogger.WarnEntry(b.AdText.ZUYDGUQj());
                return;
            }
            // The start is stamped before the build, so AfterAdsCreated, called at the end of
            // LoadAllAds1, reports a span that covers unit creation and the onAdsCreated handlers.
            initStartTime = Time.realtimeSinceStartup;
            // LoadAllAds1 is the only build variant that this method starts; the other LoadAllAds
            // methods are not reached from here.
            AdFilters.Instance.LoadAllAds1();
        }

        /// <summary>Reports the start-up time once the units are handed over.</summary>
        static void AfterAdsCreated()
        {
            // Sends the ServicePath value with the stored start and the current real time. The
            // start is whatever initStartTime holds, which is 0 if oEJntqSs never reached its
            // stamp.
            EventTracker.SendProgressEvent(Lf972Raw.ServicePath, initStartTime, Time.realtimeSinceStartup);
        }

        /// <summary>
        /// Forwards to AfterAdsCreated with no extra work.
        /// </summary>
        static void uOsbOQDF() => AfterAdsCreated();

        /// <summary>The units load themselves (first load after their delay); this only logs the start.</summary>
        static void BeginAdRefresh()
        {
            // Writes only a log line. Nothing here starts or schedules a load; the units handle
            // their own first load.
            DebugLogger.LogText(AdText.LoadingText3());
        }

        /// <summary>
        /// Forwards to BeginAdRefresh with no extra work.
        /// </summary>
        static void tt4OQ7y_() => BeginAdRefresh();

        /// <summary>Every unit event of the relays reports the unit's snapshot here.</summary>
        static void dsrDDxKZ(RecordData record)
        {
            // Passes the record on unchanged to AdEventTracker.IYWbRKNh, with no filtering here.
            AdEventTracker.IYWbRKNh(record);
        }

        /// <summary>Whether the daily cap of the Bigo units still allows a use.</summary>
        public static bool iOkAlzKW() => DailyQuotaStore.HasRemainingUses(Lf972Raw.ServicePath + Lf972Raw.ContentType);

        /// <summary>Counts one shown Bigo ad against the daily cap.</summary>
        public static void ZhZGuArk()
        {
            // The key must be the same ServicePath and ContentType concatenation that oEJntqSs
            // passes to SetCap and that iOkAlzKW reads, or the cap and the count would be kept
            // apart. The number RecordUse returns goes into the log line.
            int uses = DailyQuotaStore.RecordUse(Lf972Raw.ServicePath + Lf972Raw.ContentType);
            DebugLogger.LogText(string.Format(AdText.SGLoFq9F(), uses));
        }

        private sealed partial class AdFilters
        {
            /// <summary>
            /// A single shared instance, through which oEJntqSs calls LoadAllAds1. The class holds
            /// no fields of its own, so its members depend only on their arguments and on the
            /// static state of AdLoader and SDKConfig.
            /// </summary>
            public static readonly AdLoader.AdFilters Instance = new AdLoader.AdFilters();

            /// <summary>
            /// Orders units by descending Score because it compares the second unit's score with
            /// the first's. With scores 3 (first) and 5 (second), 5.CompareTo(3) is positive, so
            /// the score-5 unit sorts ahead. Equal scores give 0, and List.Sort is not stable, so
            /// ties keep no set order.
            /// </summary>
            internal int CompareScoreDesc1(AdControllerBase first, AdControllerBase second)
            {
                return second.GetOrCreateSessionI().Score.CompareTo(first.GetOrCreateSessionI().Score);
            }

            /// <summary>
            /// True when the rewarded unit reports a loaded ad. The other IsReadyVideo methods run
            /// the same test.
            /// </summary>
            internal bool IsReadyVideo1(AdControllerBase ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// Reads IsActive from the object that GetOrCreateSessionI returns for the unit.
            /// </summary>
            internal bool IsActiveVideo1(AdControllerBase ad)
            {
                return ad.GetOrCreateSessionI().IsActive;
            }

            /// <summary>
            /// Same loaded test as IsReadyVideo1.
            /// </summary>
            internal bool IsReadyVideo2(AdControllerBase ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// Same loaded test as IsReadyVideo1.
            /// </summary>
            internal bool IsReadyVideo3(AdControllerBase ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// The interstitial counterpart of the loaded test, taking a SessionBehaviour.
            /// </summary>
            internal bool IsReadyInterstitial1(SessionBehaviour ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// The interstitial counterpart of IsActiveVideo1.
            /// </summary>
            internal bool IsActiveInterstitial1(SessionBehaviour ad)
            {
                return ad.GetOrCreateSessionI().IsActive;
            }

            /// <summary>
            /// Same loaded test as IsReadyInterstitial1.
            /// </summary>
            internal bool IsReadyInterstitial2(SessionBehaviour ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// Descending-score order for interstitials; it works the same way as
            /// CompareScoreDesc1, including the unordered ties.
            /// </summary>
            internal int CompareScoreDesc2(SessionBehaviour first, SessionBehaviour second)
            {
                return second.GetOrCreateSessionI().Score.CompareTo(first.GetOrCreateSessionI().Score);
            }

            /// <summary>
            /// Same active test as IsActiveInterstitial1.
            /// </summary>
            internal bool IsActiveInterstitial2(SessionBehaviour ad)
            {
                return ad.GetOrCreateSessionI().IsActive;
            }

            /// <summary>
            /// Same loaded test as IsReadyInterstitial1.
            /// </summary>
            internal bool IsReadyInterstitial3(SessionBehaviour ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// Same active test as IsActiveVideo1.
            /// </summary>
            internal bool IsActiveVideo2(AdControllerBase ad)
            {
                return ad.GetOrCreateSessionI().IsActive;
            }

            /// <summary>
            /// Same active test as IsActiveVideo1.
            /// </summary>
            internal bool IsActiveVideo3(AdControllerBase ad)
            {
                return ad.GetOrCreateSessionI().IsActive;
            }

            /// <summary>
            /// Same loaded test as IsReadyVideo1.
            /// </summary>
            internal bool IsReadyVideo4(AdControllerBase ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// Same loaded test as IsReadyInterstitial1.
            /// </summary>
            internal bool IsReadyInterstitial4(SessionBehaviour ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// Same loaded test as IsReadyInterstitial1.
            /// </summary>
            internal bool IsReadyInterstitial5(SessionBehaviour ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// Same descending-score order as CompareScoreDesc2.
            /// </summary>
            internal int CompareScoreDesc3(SessionBehaviour first, SessionBehaviour second)
            {
                return second.GetOrCreateSessionI().Score.CompareTo(first.GetOrCreateSessionI().Score);
            }

            /// <summary>
            /// Same loaded test as IsReadyInterstitial1.
            /// </summary>
            internal bool IsReadyInterstitial6(SessionBehaviour ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// Same descending-score order as CompareScoreDesc2.
            /// </summary>
            internal int CompareScoreDesc4(SessionBehaviour first, SessionBehaviour second)
            {
                return second.GetOrCreateSessionI().Score.CompareTo(first.GetOrCreateSessionI().Score);
            }

            /// <summary>
            /// Same descending-score order as CompareScoreDesc2.
            /// </summary>
            internal int CompareScoreDesc5(SessionBehaviour first, SessionBehaviour second)
            {
                return second.GetOrCreateSessionI().Score.CompareTo(first.GetOrCreateSessionI().Score);
            }

            /// <summary>
            /// Same loaded test as IsReadyInterstitial1.
            /// </summary>
            internal bool IsReadyInterstitial7(SessionBehaviour ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// Same loaded test as IsReadyInterstitial1.
            /// </summary>
            internal bool IsReadyInterstitial8(SessionBehaviour ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// Same loaded test as IsReadyVideo1.
            /// </summary>
            internal bool IsReadyVideo5(AdControllerBase ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// Same loaded test as IsReadyVideo1.
            /// </summary>
            internal bool IsReadyVideo6(AdControllerBase ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// Same active test as IsActiveVideo1.
            /// </summary>
            internal bool IsActiveVideo4(AdControllerBase ad)
            {
                return ad.GetOrCreateSessionI().IsActive;
            }

            internal void LoadAllAds1()
            {
                DebugLogger.LogText(AdText.LoadingText());
                // The flag is set before anything is built, so a call to oEJntqSs made from inside
                // a unit's setup or from a handler returns at its init guard instead of starting a
                // second build.
                AdLoader.adsInitialized = true;
                // Stays null when no splash id is set, and in that case onAdsCreated receives null
                // as its third argument.
                SplashAd splash = null;
                if (!string.IsNullOrEmpty(SDKConfig.BigoSplashUnitId))
                {
                    var splashRecord = new ReportRecord
                    {
                        Identifier = SDKConfig.BigoSplashUnitId
                    };

                    // The config is applied before InitializeAd. The splash record carries its id
                    // in Identifier, while interstitial records use Description and rewarded
                    // records use Source.
                    var splashAd = new SplashAd();
                    splashAd.SetAdConfig(splashRecord);
                    splashAd.InitializeAd();
                    splash = splashAd;
                }

                var interstitials = new List<SessionBehaviour>();
                // i is the position in the id list and counts empty entries too. For ids a, empty
                // and c, the offsets are 0 and 176, so skipped slots still widen the stagger.
                for (int i = 0; i < SDKConfig.BigoInterUnitId.Count; i++)
                {
                    var unitId = SDKConfig.BigoInterUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        // The relay is referenced only by the OnClosed delegate added below, which
                        // keeps it reachable for as long as the unit's event holds that delegate.
                        var relay = new AdLoader.InterstitialRelay();
                        var record = new ReportRecord
                        {
                            Description = unitId
                        };

                        // The offset grows by 88 per position: 0, 88 and 176 for three ids.
                        relay.Ad = new InterstitialAd2
                        {
                            LoadOffset = i * 88
                        };

                        relay.Ad.SetAdConfig(record);
                        relay.Ad.InitializeAd();
                        // The list collects the unit itself, not its relay.
                        interstitials.Add(relay.Ad);
                        // The handler is added after InitializeAd, so a close raised during
                        // InitializeAd itself would not reach this relay.
                        relay.Ad.OnClosed += relay.OnInterstitialDismissed;
                    }
                }

                var videos = new List<AdControllerBase>();
                // The rewarded loop uses the same position rule as the interstitial loop: empty
                // ids are skipped but still advance i.
                for (int i = 0; i < SDKConfig.BigoVideoUnitId.Count; i++)
                {
                    var unitId = SDKConfig.BigoVideoUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        var relay = new AdLoader.VideoRelay();
                        var record = new ReportRecord
                        {
                            Source = unitId
                        };

                        // Each unit's load is staggered by its position: i * 37 gives 0, 37 and 74
                        // for three ids.
                        relay.Video = new RewardedAdController3
                        {
                            LoadDelay = i * 37
                        };

                        // Follows the same config-then-initialize-then-add order as the
                        // interstitial loop, with the relay listening on OnDismissed.
                        relay.Video.SetAdConfig(record);
                        relay.Video.InitializeAd();
                        videos.Add(relay.Video);
                        relay.Video.OnDismissed += relay.OnVideoDismissed;
                    }
                }

                // The delegate is invoked before it is cleared, so a handler that adds another
                // handler during this call has the new one dropped on the next line.
                AdLoader.onAdsCreated?.Invoke(interstitials, videos, splash);
                AdLoader.onAdsCreated = null;
                // The start-up span is reported first and the refresh start logged second. Both
                // happen after the handlers have run, so the span includes the handlers' time.
                AdLoader.AfterAdsCreated();
                AdLoader.BeginAdRefresh();
            }

            /// <summary>
            /// Runs the same steps as LoadAllAds1; only the stagger factors differ, with -16 for
            /// interstitials and 48 for rewarded units.
            /// </summary>
            internal void LoadAllAds2()
            {
                DebugLogger.LogText(AdText.LoadingText());
                AdLoader.adsInitialized = true;
                SplashAd splash = null;
                if (!string.IsNullOrEmpty(SDKConfig.BigoSplashUnitId))
                {
                    var splashRecord = new ReportRecord
                    {
                        Identifier = SDKConfig.BigoSplashUnitId
                    };

                    var splashAd = new SplashAd();
                    splashAd.SetAdConfig(splashRecord);
                    splashAd.InitializeAd();
                    splash = splashAd;
                }

                var interstitials = new List<SessionBehaviour>();
                for (int i = 0; i < SDKConfig.BigoInterUnitId.Count; i++)
                {
                    var unitId = SDKConfig.BigoInterUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        var relay = new AdLoader.InterstitialRelay();
                        var record = new ReportRecord
                        {
                            Description = unitId
                        };

                        // i * -16 gives 0, -16 and -32 for three ids, so the offset falls as the
                        // position rises.
                        relay.Ad = new InterstitialAd2
                        {
                            LoadOffset = i * -16
                        };

                        relay.Ad.SetAdConfig(record);
                        relay.Ad.InitializeAd();
                        interstitials.Add(relay.Ad);
                        relay.Ad.OnClosed += relay.OnInterstitialDismissed;
                    }
                }

                var videos = new List<AdControllerBase>();
                for (int i = 0; i < SDKConfig.BigoVideoUnitId.Count; i++)
                {
                    var unitId = SDKConfig.BigoVideoUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        var relay = new AdLoader.VideoRelay();
                        var record = new ReportRecord
                        {
                            Source = unitId
                        };

                        // i * 48 gives 0, 48 and 96 for three ids.
                        relay.Video = new RewardedAdController3
                        {
                            LoadDelay = i * 48
                        };

                        relay.Video.SetAdConfig(record);
                        relay.Video.InitializeAd();
                        videos.Add(relay.Video);
                        relay.Video.OnDismissed += relay.OnVideoDismissed;
                    }
                }

                AdLoader.onAdsCreated?.Invoke(interstitials, videos, splash);
                AdLoader.onAdsCreated = null;
                AdLoader.AfterAdsCreated();
                AdLoader.BeginAdRefresh();
            }

            /// <summary>
            /// The rewarded counterpart of the descending-score order, working the same way as
            /// CompareScoreDesc1.
            /// </summary>
            internal int CompareScoreDesc6(AdControllerBase first, AdControllerBase second)
            {
                return second.GetOrCreateSessionI().Score.CompareTo(first.GetOrCreateSessionI().Score);
            }

            /// <summary>
            /// Runs the same build as LoadAllAds1, logged with LoadingText2, with factors of -87
            /// for interstitials and 31 for rewarded units.
            /// </summary>
            internal void LoadAllAds3()
            {
                DebugLogger.LogText(AdText.LoadingText2());
                AdLoader.adsInitialized = true;
                SplashAd splash = null;
                if (!string.IsNullOrEmpty(SDKConfig.BigoSplashUnitId))
                {
                    var splashRecord = new ReportRecord
                    {
                        Identifier = SDKConfig.BigoSplashUnitId
                    };

                    var splashAd = new SplashAd();
                    splashAd.SetAdConfig(splashRecord);
                    splashAd.InitializeAd();
                    splash = splashAd;
                }

                var interstitials = new List<SessionBehaviour>();
                for (int i = 0; i < SDKConfig.BigoInterUnitId.Count; i++)
                {
                    var unitId = SDKConfig.BigoInterUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        var relay = new AdLoader.InterstitialRelay();
                        var record = new ReportRecord
                        {
                            Description = unitId
                        };

                        // i * -87 gives 0, -87 and -174 for three ids.
                        relay.Ad = new InterstitialAd2
                        {
                            LoadOffset = i * -87
                        };

                        relay.Ad.SetAdConfig(record);
                        relay.Ad.InitializeAd();
                        interstitials.Add(relay.Ad);
                        relay.Ad.OnClosed += relay.OnInterstitialDismissed;
                    }
                }

                var videos = new List<AdControllerBase>();
                for (int i = 0; i < SDKConfig.BigoVideoUnitId.Count; i++)
                {
                    var unitId = SDKConfig.BigoVideoUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        var relay = new AdLoader.VideoRelay();
                        var record = new ReportRecord
                        {
                            Source = unitId
                        };

                        // i * 31 gives 0, 31 and 62 for three ids.
                        relay.Video = new RewardedAdController3
                        {
                            LoadDelay = i * 31
                        };

                        relay.Video.SetAdConfig(record);
                        relay.Video.InitializeAd();
                        videos.Add(relay.Video);
                        relay.Video.OnDismissed += relay.OnVideoDismissed;
                    }
                }

                AdLoader.onAdsCreated?.Invoke(interstitials, videos, splash);
                AdLoader.onAdsCreated = null;
                AdLoader.AfterAdsCreated();
                AdLoader.BeginAdRefresh();
            }

            /// <summary>
            /// Same loaded test as IsReadyVideo1.
            /// </summary>
            internal bool IsReadyVideo7(AdControllerBase ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// Same descending-score order as CompareScoreDesc1.
            /// </summary>
            internal int CompareScoreDesc7(AdControllerBase first, AdControllerBase second)
            {
                return second.GetOrCreateSessionI().Score.CompareTo(first.GetOrCreateSessionI().Score);
            }

            /// <summary>
            /// Same active test as IsActiveInterstitial1.
            /// </summary>
            internal bool IsActiveInterstitial3(SessionBehaviour ad)
            {
                return ad.GetOrCreateSessionI().IsActive;
            }

            /// <summary>
            /// Runs the same build, logged with LoadingText3, which is the text BeginAdRefresh also
            /// logs, so this run writes that line twice. Its factors are -33 and 37.
            /// </summary>
            internal void LoadAllAds4()
            {
                DebugLogger.LogText(AdText.LoadingText3());
                AdLoader.adsInitialized = true;
                SplashAd splash = null;
                if (!string.IsNullOrEmpty(SDKConfig.BigoSplashUnitId))
                {
                    var splashRecord = new ReportRecord
                    {
                        Identifier = SDKConfig.BigoSplashUnitId
                    };

                    var splashAd = new SplashAd();
                    splashAd.SetAdConfig(splashRecord);
                    splashAd.InitializeAd();
                    splash = splashAd;
                }

                var interstitials = new List<SessionBehaviour>();
                for (int i = 0; i < SDKConfig.BigoInterUnitId.Count; i++)
                {
                    var unitId = SDKConfig.BigoInterUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        var relay = new AdLoader.InterstitialRelay();
                        var record = new ReportRecord
                        {
                            Description = unitId
                        };

                        // i * -33 gives 0, -33 and -66 for three ids.
                        relay.Ad = new InterstitialAd2
                        {
                            LoadOffset = i * -33
                        };

                        relay.Ad.SetAdConfig(record);
                        relay.Ad.InitializeAd();
                        interstitials.Add(relay.Ad);
                        relay.Ad.OnClosed += relay.OnInterstitialDismissed;
                    }
                }

                var videos = new List<AdControllerBase>();
                for (int i = 0; i < SDKConfig.BigoVideoUnitId.Count; i++)
                {
                    var unitId = SDKConfig.BigoVideoUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        var relay = new AdLoader.VideoRelay();
                        var record = new ReportRecord
                        {
                            Source = unitId
                        };

                        // i * 37 gives 0, 37 and 74, the same stagger as LoadAllAds1.
                        relay.Video = new RewardedAdController3
                        {
                            LoadDelay = i * 37
                        };

                        relay.Video.SetAdConfig(record);
                        relay.Video.InitializeAd();
                        videos.Add(relay.Video);
                        relay.Video.OnDismissed += relay.OnVideoDismissed;
                    }
                }

                AdLoader.onAdsCreated?.Invoke(interstitials, videos, splash);
                AdLoader.onAdsCreated = null;
                AdLoader.AfterAdsCreated();
                AdLoader.BeginAdRefresh();
            }

            /// <summary>
            /// Same active test as IsActiveVideo1.
            /// </summary>
            internal bool IsActiveVideo5(AdControllerBase ad)
            {
                return ad.GetOrCreateSessionI().IsActive;
            }

            /// <summary>
            /// Runs the same build, logged with LoadingText2, with factors of -16 and 86; the
            /// interstitial factor matches LoadAllAds2.
            /// </summary>
            internal void LoadAllAds5()
            {
                DebugLogger.LogText(AdText.LoadingText2());
                AdLoader.adsInitialized = true;
                SplashAd splash = null;
                if (!string.IsNullOrEmpty(SDKConfig.BigoSplashUnitId))
                {
                    var splashRecord = new ReportRecord
                    {
                        Identifier = SDKConfig.BigoSplashUnitId
                    };

                    var splashAd = new SplashAd();
                    splashAd.SetAdConfig(splashRecord);
                    splashAd.InitializeAd();
                    splash = splashAd;
                }

                var interstitials = new List<SessionBehaviour>();
                for (int i = 0; i < SDKConfig.BigoInterUnitId.Count; i++)
                {
                    var unitId = SDKConfig.BigoInterUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        var relay = new AdLoader.InterstitialRelay();
                        var record = new ReportRecord
                        {
                            Description = unitId
                        };

                        relay.Ad = new InterstitialAd2
                        {
                            LoadOffset = i * -16
                        };

                        relay.Ad.SetAdConfig(record);
                        relay.Ad.InitializeAd();
                        interstitials.Add(relay.Ad);
                        relay.Ad.OnClosed += relay.OnInterstitialDismissed;
                    }
                }

                var videos = new List<AdControllerBase>();
                for (int i = 0; i < SDKConfig.BigoVideoUnitId.Count; i++)
                {
                    var unitId = SDKConfig.BigoVideoUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        var relay = new AdLoader.VideoRelay();
                        var record = new ReportRecord
                        {
                            Source = unitId
                        };

                        // i * 86 gives 0, 86 and 172 for three ids, the widest rewarded stagger
                        // among the variants.
                        relay.Video = new RewardedAdController3
                        {
                            LoadDelay = i * 86
                        };

                        relay.Video.SetAdConfig(record);
                        relay.Video.InitializeAd();
                        videos.Add(relay.Video);
                        relay.Video.OnDismissed += relay.OnVideoDismissed;
                    }
                }

                AdLoader.onAdsCreated?.Invoke(interstitials, videos, splash);
                AdLoader.onAdsCreated = null;
                AdLoader.AfterAdsCreated();
                AdLoader.BeginAdRefresh();
            }

            /// <summary>
            /// Same descending-score order as CompareScoreDesc2.
            /// </summary>
            internal int CompareScoreDesc8(SessionBehaviour first, SessionBehaviour second)
            {
                return second.GetOrCreateSessionI().Score.CompareTo(first.GetOrCreateSessionI().Score);
            }

            /// <summary>
            /// Runs the same build, logged with LoadingText2, with factors of 53 and 22.
            /// </summary>
            internal void LoadAllAds6()
            {
                DebugLogger.LogText(AdText.LoadingText2());
                AdLoader.adsInitialized = true;
                SplashAd splash = null;
                if (!string.IsNullOrEmpty(SDKConfig.BigoSplashUnitId))
                {
                    var splashRecord = new ReportRecord
                    {
                        Identifier = SDKConfig.BigoSplashUnitId
                    };

                    var splashAd = new SplashAd();
                    splashAd.SetAdConfig(splashRecord);
                    splashAd.InitializeAd();
                    splash = splashAd;
                }

                var interstitials = new List<SessionBehaviour>();
                for (int i = 0; i < SDKConfig.BigoInterUnitId.Count; i++)
                {
                    var unitId = SDKConfig.BigoInterUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        var relay = new AdLoader.InterstitialRelay();
                        var record = new ReportRecord
                        {
                            Description = unitId
                        };

                        // i * 53 gives 0, 53 and 106 for three ids.
                        relay.Ad = new InterstitialAd2
                        {
                            LoadOffset = i * 53
                        };

                        relay.Ad.SetAdConfig(record);
                        relay.Ad.InitializeAd();
                        interstitials.Add(relay.Ad);
                        relay.Ad.OnClosed += relay.OnInterstitialDismissed;
                    }
                }

                var videos = new List<AdControllerBase>();
                for (int i = 0; i < SDKConfig.BigoVideoUnitId.Count; i++)
                {
                    var unitId = SDKConfig.BigoVideoUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        var relay = new AdLoader.VideoRelay();
                        var record = new ReportRecord
                        {
                            Source = unitId
                        };

                        // i * 22 gives 0, 22 and 44 for three ids.
                        relay.Video = new RewardedAdController3
                        {
                            LoadDelay = i * 22
                        };

                        relay.Video.SetAdConfig(record);
                        relay.Video.InitializeAd();
                        videos.Add(relay.Video);
                        relay.Video.OnDismissed += relay.OnVideoDismissed;
                    }
                }

                AdLoader.onAdsCreated?.Invoke(interstitials, videos, splash);
                AdLoader.onAdsCreated = null;
                AdLoader.AfterAdsCreated();
                AdLoader.BeginAdRefresh();
            }

            /// <summary>
            /// Same descending-score order as CompareScoreDesc2.
            /// </summary>
            internal int CompareScoreDesc9(SessionBehaviour first, SessionBehaviour second)
            {
                return second.GetOrCreateSessionI().Score.CompareTo(first.GetOrCreateSessionI().Score);
            }

            /// <summary>
            /// Same descending-score order as CompareScoreDesc2.
            /// </summary>
            internal int CompareScoreDesc10(SessionBehaviour first, SessionBehaviour second)
            {
                return second.GetOrCreateSessionI().Score.CompareTo(first.GetOrCreateSessionI().Score);
            }

            /// <summary>
            /// Same loaded test as IsReadyVideo1.
            /// </summary>
            internal bool IsReadyVideo8(AdControllerBase ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// Runs the same build, logged with LoadingText2, with factors of -21 and 5.
            /// </summary>
            internal void LoadAllAds7()
            {
                DebugLogger.LogText(AdText.LoadingText2());
                AdLoader.adsInitialized = true;
                SplashAd splash = null;
                if (!string.IsNullOrEmpty(SDKConfig.BigoSplashUnitId))
                {
                    var splashRecord = new ReportRecord
                    {
                        Identifier = SDKConfig.BigoSplashUnitId
                    };

                    var splashAd = new SplashAd();
                    splashAd.SetAdConfig(splashRecord);
                    splashAd.InitializeAd();
                    splash = splashAd;
                }

                var interstitials = new List<SessionBehaviour>();
                for (int i = 0; i < SDKConfig.BigoInterUnitId.Count; i++)
                {
                    var unitId = SDKConfig.BigoInterUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        var relay = new AdLoader.InterstitialRelay();
                        var record = new ReportRecord
                        {
                            Description = unitId
                        };

                        // i * -21 gives 0, -21 and -42 for three ids.
                        relay.Ad = new InterstitialAd2
                        {
                            LoadOffset = i * -21
                        };

                        relay.Ad.SetAdConfig(record);
                        relay.Ad.InitializeAd();
                        interstitials.Add(relay.Ad);
                        relay.Ad.OnClosed += relay.OnInterstitialDismissed;
                    }
                }

                var videos = new List<AdControllerBase>();
                for (int i = 0; i < SDKConfig.BigoVideoUnitId.Count; i++)
                {
                    var unitId = SDKConfig.BigoVideoUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        var relay = new AdLoader.VideoRelay();
                        var record = new ReportRecord
                        {
                            Source = unitId
                        };

                        // i * 5 gives 0, 5 and 10, the tightest rewarded stagger among the
                        // variants.
                        relay.Video = new RewardedAdController3
                        {
                            LoadDelay = i * 5
                        };

                        relay.Video.SetAdConfig(record);
                        relay.Video.InitializeAd();
                        videos.Add(relay.Video);
                        relay.Video.OnDismissed += relay.OnVideoDismissed;
                    }
                }

                AdLoader.onAdsCreated?.Invoke(interstitials, videos, splash);
                AdLoader.onAdsCreated = null;
                AdLoader.AfterAdsCreated();
                AdLoader.BeginAdRefresh();
            }

            /// <summary>
            /// Same loaded test as IsReadyInterstitial1.
            /// </summary>
            internal bool IsReadyInterstitial9(SessionBehaviour ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// Same loaded test as IsReadyVideo1.
            /// </summary>
            internal bool IsReadyVideo9(AdControllerBase ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// Runs the same build, logged with LoadingText2, with factors of 29 and 78.
            /// </summary>
            internal void LoadAllAds8()
            {
                DebugLogger.LogText(AdText.LoadingText2());
                AdLoader.adsInitialized = true;
                SplashAd splash = null;
                if (!string.IsNullOrEmpty(SDKConfig.BigoSplashUnitId))
                {
                    var splashRecord = new ReportRecord
                    {
                        Identifier = SDKConfig.BigoSplashUnitId
                    };

                    var splashAd = new SplashAd();
                    splashAd.SetAdConfig(splashRecord);
                    splashAd.InitializeAd();
                    splash = splashAd;
                }

                var interstitials = new List<SessionBehaviour>();
                for (int i = 0; i < SDKConfig.BigoInterUnitId.Count; i++)
                {
                    var unitId = SDKConfig.BigoInterUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        var relay = new AdLoader.InterstitialRelay();
                        var record = new ReportRecord
                        {
                            Description = unitId
                        };

                        // i * 29 gives 0, 29 and 58 for three ids.
                        relay.Ad = new InterstitialAd2
                        {
                            LoadOffset = i * 29
                        };

                        relay.Ad.SetAdConfig(record);
                        relay.Ad.InitializeAd();
                        interstitials.Add(relay.Ad);
                        relay.Ad.OnClosed += relay.OnInterstitialDismissed;
                    }
                }

                var videos = new List<AdControllerBase>();
                for (int i = 0; i < SDKConfig.BigoVideoUnitId.Count; i++)
                {
                    var unitId = SDKConfig.BigoVideoUnitId[i];
                    if (!string.IsNullOrEmpty(unitId))
                    {
                        var relay = new AdLoader.VideoRelay();
                        var record = new ReportRecord
                        {
                            Source = unitId
                        };

                        // i * 78 gives 0, 78 and 156 for three ids.
                        relay.Video = new RewardedAdController3
                        {
                            LoadDelay = i * 78
                        };

                        relay.Video.SetAdConfig(record);
                        relay.Video.InitializeAd();
                        videos.Add(relay.Video);
                        relay.Video.OnDismissed += relay.OnVideoDismissed;
                    }
                }

                AdLoader.onAdsCreated?.Invoke(interstitials, videos, splash);
                AdLoader.onAdsCreated = null;
                AdLoader.AfterAdsCreated();
                AdLoader.BeginAdRefresh();
            }

            /// <summary>
            /// Same loaded test as IsReadyInterstitial1.
            /// </summary>
            internal bool IsReadyInterstitial10(SessionBehaviour ad)
            {
                return ad.IsAdLoaded();
            }

            /// <summary>
            /// Same descending-score order as CompareScoreDesc2.
            /// </summary>
            internal int CompareScoreDesc11(SessionBehaviour first, SessionBehaviour second)
            {
                return second.GetOrCreateSessionI().Score.CompareTo(first.GetOrCreateSessionI().Score);
            }

            /// <summary>
            /// Same active test as IsActiveVideo1.
            /// </summary>
            internal bool IsActiveVideo6(AdControllerBase ad)
            {
                return ad.GetOrCreateSessionI().IsActive;
            }

            /// <summary>
            /// Upper-cases with the current culture, the same parameterless ToUpper that oEJntqSs
            /// applies to region codes and to ExternalTokenG.
            /// </summary>
            internal string ToUpperText(string text)
            {
                return text.ToUpper();
            }

            /// <summary>
            /// Same descending-score order as CompareScoreDesc2.
            /// </summary>
            internal int CompareScoreDesc12(SessionBehaviour first, SessionBehaviour second)
            {
                return second.GetOrCreateSessionI().Score.CompareTo(first.GetOrCreateSessionI().Score);
            }

            /// <summary>
            /// Same descending-score order as CompareScoreDesc2.
            /// </summary>
            internal int CompareScoreDesc13(SessionBehaviour first, SessionBehaviour second)
            {
                return second.GetOrCreateSessionI().Score.CompareTo(first.GetOrCreateSessionI().Score);
            }
        }
    }
}
