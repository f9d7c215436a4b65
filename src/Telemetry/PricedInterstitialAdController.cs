/*
 * Drives one priced interstitial ad: it keeps the ad's config, builds a RecordData describing it,
 * loads the ad with a floor price, shows it at a named placement and reports each load, show,
 * click, failure and close through EventReporter and DebugLogger. A config setter must run first
 * to fill adConfig. One of the guarded setup methods then creates adRecord and the ad object, and
 * ynYvhQ7v starts each load with a fresh requestId. The ad object calls back into the listener
 * methods (OnLoaded, OnLoadFailed, OnShow, OnShowFailed, OnClick, OnClosed). A failed load
 * schedules a delayed reload, and a close may reprice and reload. Most members dereference
 * adConfig, adRecord or interstitialAd without null checks, so calling them before setup throws.
 */
using System;
using System.Collections;
using System.Globalization;
using OPS.Obfuscator.Attribute;
using UnityEngine;

namespace Telemetry
{
    [NotObfuscatedCauseAttribute("Class: Because the type might be a type called through reflection.")]
    [NotObfuscatedCauseAttribute("Namespace: Because the type might be a type called through reflection.")]
    [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    [NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public class PricedInterstitialAdController : SessionBehaviour, IRewardedAdHandler, IKwaiAdListener
    {
        /// <summary>
        /// Returns the live record after setup; before setup it returns a new record built from
        /// adConfig each time, which is not stored.
        /// </summary>
        public override RecordData GetOrCreateSessionI() => mtIgJLxD();
        /// <summary>
        /// True only once the ad object exists and reports itself ready.
        /// </summary>
        public override bool IsAdLoaded() => IsAdReady();
        /// <summary>
        /// Stores the placement and shows with the given close callback; see ShowAtPlacement.
        /// </summary>
        public override void ShowAd(string placement, Action onClosed) => ShowAtPlacement(placement, onClosed);

        /// <summary>
        /// Read once when the class is first used; it is passed to every RecordData this class
        /// builds and to almost every report.
        /// </summary>
        private static string platformName = b.AdText.HmdPS3a6();
        public Action Loaded;
        public Action LoadFailed;
        public Action Shown;
        public Action ShowFailed;
        public Action Closed;
        public Action Clicked;
        /// <summary>
        /// Raised from OnLoaded with the record label and the current priceFactor, not with the
        /// parsed price.
        /// </summary>
        public Action<string, double> PriceChanged;
        /// <summary>
        /// Created once during setup with this controller as listener; it stays null until then,
        /// and IsAdReady treats null as not ready.
        /// </summary>
        private KwaiInterAd interstitialAd;
        /// <summary>
        /// Set by ShowWithCallback and cleared each time it is invoked, so one show runs its
        /// callback at most once.
        /// </summary>
        private Action closeCallback;
        /// <summary>
        /// Description serves as the ad unit id for the ad object and as the record label; Amount
        /// is the base for the floor price.
        /// </summary>
        private ReportRecord adConfig;
        /// <summary>
        /// Keeps 0.01 until SetPriceFactor runs; sent as an invariant-culture string with each load
        /// and report.
        /// </summary>
        private double floorPrice = 0.01;
        /// <summary>
        /// Counts failed loads since the last success; OnLoaded resets it to 0 and OnLoadFailed
        /// uses it for the retry delay.
        /// </summary>
        private int retryCount;
        /// <summary>
        /// Created during setup. Weight holds the last loaded price divided by 1000 and is reset to
        /// 0 at the start of every load.
        /// </summary>
        private RecordData adRecord;
        private string placement;
        /// <summary>
        /// Replaced by a new ticket at each load and again on close; it is also copied into
        /// adRecord.Description so the record and the reports carry the same id.
        /// </summary>
        private string requestId;
        /// <summary>
        /// Stays 0 until SetPriceFactor runs; it is logged at each load and passed to PriceChanged.
        /// </summary>
        private double priceFactor;
        /// <summary>
        /// Makes setup one-shot across all the setup methods. It is set before the setup steps run,
        /// so if a step throws (for example with adConfig still null), later setup calls still
        /// return early.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Backing store for hfqsreU0; nothing else in this class reads it.
        /// </summary>
        private float customValue;

        /// <summary>
        /// Returns adRecord, or a throwaway record from CreateRecord before setup; changes made to
        /// that throwaway are not kept.
        /// </summary>
        public RecordData G5xbNlUi()
        {
            if (adRecord == null)
            {
                // CreateRecord reads adConfig, so this path needs a config to have been set.
                return CreateRecord();
            }

            return adRecord;
        }

        /// <summary>
        /// The placement is stored first so that the report in ShowOrLoad and the later show, click
        /// and close reports carry it.
        /// </summary>
        public void ShowAtPlacement(string placementName, Action onClosed)
        {
            placement = placementName;
            ShowWithCallback(onClosed);
        }

        public string GetLabel()
        {
            return b.AdText.OsikzgYq();
        }

        /// <summary>
        /// One-time setup: builds adRecord from adConfig, then creates the ad object for
        /// adConfig.Description. It does not start a load; loading begins only when ynYvhQ7v runs.
        /// </summary>
        public void YrQ3SOlv()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(GetLabel() + b.AdText.MdeXdcJt());
            adRecord = CreateRecord();
            DebugLogger.LogText(b.AdText.QdKaZfKB() + platformName + b.AdText.kTaPWJpf() + adRecord.Title);
            // Passing this as the listener is what routes the ad object's events to OnLoaded,
            // OnShow, OnClosed and the other callbacks below.
            interstitialAd = new KwaiInterAd(adConfig.Description, this);
        }

        /// <summary>
        /// Coroutine that waits the given seconds in Unity's scaled time and then starts a new load
        /// through ynYvhQ7v.
        /// </summary>
        private IEnumerator ReloadAfter(float delaySeconds)
        {
            yield return new WaitForSeconds(delaySeconds);
            DebugLogger.LogText(GetLabel() + b.AdText.Lam39rIY());
            ynYvhQ7v();
        }

        /// <summary>
        /// Sends a loss notice priced at result.Value times 1000 as an invariant string, so a value
        /// of 0.25 is sent as "250". This matches OnLoaded, which divides the ad object's price by
        /// 1000.
        /// </summary>
        public void j4Zuntl0(ReadingRecord result)
        {
            DebugLogger.LogText(GetLabel() + b.AdText.DrcaVU1G());
            interstitialAd.NotifyLoss((result.Value * 1000).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Replaces adConfig only. After setup, the existing record and ad object are not rebuilt,
        /// so a new config changes just the floor price (through SetPriceFactor) and the fields
        /// that reports read from adConfig.
        /// </summary>
        public void _YojSbtW(ReportRecord config)
        {
            DebugLogger.LogText(GetLabel() + b.AdText.ckg() + config.ToInvariantString());
            adConfig = config;
        }

        /// <summary>
        /// Same one-time setup as YrQ3SOlv. All setup methods share the initialized flag, so only
        /// the first one to run has any effect.
        /// </summary>
        public void YOcBXMIe()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(GetLabel() + b.AdText.cqg());
            adRecord = CreateRecord();
            DebugLogger.LogText(b.AdText.cqh() + platformName + b.AdText.cqi() + adRecord.Title);
            interstitialAd = new KwaiInterAd(adConfig.Description, this);
        }

        /// <summary>
        /// Same config replacement as _YojSbtW; only the log text differs between these setters.
        /// </summary>
        public void nqtxx6zk(ReportRecord config)
        {
            DebugLogger.LogText(GetLabel() + b.AdText.ckg() + config.ToInvariantString());
            adConfig = config;
        }

        /// <summary>
        /// Same guarded one-time setup as YrQ3SOlv.
        /// </summary>
        public void ktb7lC1Q()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(GetLabel() + b.AdText.UP4zT6Re());
            adRecord = CreateRecord();
            DebugLogger.LogText(b.AdText.cof() + platformName + b.AdText.AWKR1bPg() + adRecord.Title);
            interstitialAd = new KwaiInterAd(adConfig.Description, this);
        }

        /// <summary>
        /// Same guarded one-time setup as YrQ3SOlv.
        /// </summary>
        public void __n51b937ea537d6679d4f6de43()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(GetLabel() + b.AdText.MdeXdcJt());
            adRecord = CreateRecord();
            DebugLogger.LogText(b.AdText.QdKaZfKB() + platformName + b.AdText.kTaPWJpf() + adRecord.Title);
            interstitialAd = new KwaiInterAd(adConfig.Description, this);
        }

        public void Uu56MhKm(ReportRecord config)
        {
            DebugLogger.LogText(GetLabel() + b.AdText.Jke1LJlQ() + config.ToInvariantString());
            adConfig = config;
        }

        /// <summary>
        /// Plain read/write wrapper over customValue.
        /// </summary>
        public float hfqsreU0 {
            get { return customValue; }
            set { customValue = value; }
        }

        /// <summary>
        /// Only writes a log line.
        /// </summary>
        public void J_cG3Kdq()
        {
            DebugLogger.LogText(GetLabel() + b.AdText.aYbLsPUv());
        }

        public void ReuIAFSa()
        {
            DebugLogger.LogText(GetLabel() + b.AdText.aYbLsPUv());
        }

        public void ShowOrLoad()
        {
            // The ad is shown only when it is ready. Otherwise the close callback is cleared and
            // invoked at once, and a report is sent.
            if (IsAdReady())
            {
                DebugLogger.LogText(GetLabel() + b.AdText.cqf());
                // The callback stays pending here and runs later from OnClosed.
                interstitialAd.Show();
                return;
            }

            // The callback is copied and the field cleared before the call, so a callback that
            // starts another show keeps its own new callback instead of having it wiped.
            var onClosed = closeCallback;
            closeCallback = null;
            onClosed?.Invoke();
            // No load is started on this path; the report needs adRecord, so this throws if setup
            // has not run.
            EventReporter.ReportInstallStart(adRecord.Code, placement, requestId, b.AdText.a7f3udwG());
        }

        /// <summary>
        /// The floor becomes the config amount times the factor. For example, an Amount of 2.0 with
        /// a factor of 0.8 gives 1.6, and a factor of 0 gives a floor of 0. The new floor applies
        /// from the next load.
        /// </summary>
        public void SetPriceFactor(double factor)
        {
            priceFactor = factor;
            floorPrice = adConfig.Amount * priceFactor;
        }

        public void __n438932e5a971e8ac1d8a78fd()
        {
            DebugLogger.LogText(GetLabel() + b.AdText.cqj());
        }

        [NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
        [NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
        public void OnLoadFailed(string unitId, int code, string msg)
        {
            DebugLogger.LogText(string.Format(b.AdText.OWQ8aC0u(), GetLabel(), adRecord.Label, code, msg));
            LoadFailed?.Invoke();
            retryCount++;
            // The delay is 15 seconds times the failure count, capped at 60: failures 1, 2, 3 and
            // 4 wait 15, 30, 45 and 60 seconds, and every later failure waits 60.
            var d = 15 * retryCount > 60 ? 60 : 15 * retryCount;
            // The reload coroutine is passed to IEnumeratorTool.Wbt6YsSs; once run, it calls
            // ynYvhQ7v after the delay.
            IEnumeratorTool.Wbt6YsSs(ReloadAfter(d));
            // Weight was reset to 0 when the load began, so a failure report carries a weight of
            // 0.
            EventReporter.ReportLevelRetry(adRecord.Code, placement, requestId, platformName,
                adRecord.Weight.ToString(CultureInfo.InvariantCulture), string.Format(b.AdText.d4L9zoMt(), code, msg),
                adConfig.Description, adRecord.Category, adRecord.Note, floorPrice.ToString(CultureInfo.InvariantCulture));
        }

        [NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
        [NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
        public void OnClosed()
        {
            DebugLogger.LogText(GetLabel() + b.AdText.RdGAwPlk());
            Closed?.Invoke();
            closeCallback?.Invoke();
            closeCallback = null;
            // This id lasts only until the next ynYvhQ7v, which replaces it with a new ticket.
            requestId = b.AdText.csC84bLb();
            adRecord.Description = requestId;
            var factor = NetUtil.Wt7kb3A4();
            if (factor > 0 && !NetUtil.pCKsYIPg())
            {
                SetPriceFactor(factor);
                ynYvhQ7v();
            }
        }

        /// <summary>
        /// Builds a record whose label and price come from adConfig and whose category, code and
        /// note come from EventReporter keys; Weight is not set here.
        /// </summary>
        private RecordData CreateRecord()
        {
            return new RecordData(platformName)
            {
                Label = adConfig.Description, Category = EventReporter.ServiceKeys.ThirdServiceKey.ToString(),
                Code = EventReporter.ReportKeys.SecondKey.ToString(), Note = EventReporter.ProfileKeys.FirstProfileKey,
                Price = adConfig.Amount
            };
        }

        public void yjFGcz8E()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(GetLabel() + b.AdText.oT3togVO());
            adRecord = CreateRecord();
            DebugLogger.LogText(b.AdText.LZszypqU() + platformName + b.AdText.qdXrDslG() + adRecord.Title);
            interstitialAd = new KwaiInterAd(adConfig.Description, this);
        }

        /// <summary>
        /// Overwrites any callback still pending from an earlier show that has not closed, so that
        /// earlier callback never runs.
        /// </summary>
        public void ShowWithCallback(Action onClosed)
        {
            closeCallback = onClosed;
            ShowOrLoad();
        }

        /// <summary>
        /// Sends a win notice priced at result.Threshold times 1000, so 1.2 is sent as "1200".
        /// </summary>
        public void __n1dc057d28a767f53aa9b59e4(ReadingRecord result)
        {
            DebugLogger.LogText(GetLabel() + b.AdText.cqk());
            interstitialAd.NotifyWin((result.Threshold * 1000).ToString(CultureInfo.InvariantCulture));
        }

        public RecordData QF8DmT8H()
        {
            if (adRecord == null)
            {
                return CreateRecord();
            }

            return adRecord;
        }

        [NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
        [NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
        public void OnReward()
        {
            DebugLogger.LogText(GetLabel() + b.AdText.o2fIph53());
        }

        /// <summary>
        /// Same config replacement as _YojSbtW, with a different log text.
        /// </summary>
        public void dw9LFvNV(ReportRecord config)
        {
            DebugLogger.LogText(GetLabel() + b.AdText.NbMkLtvx() + config.ToInvariantString());
            adConfig = config;
        }

        /// <summary>
        /// Same guarded one-time setup as ktb7lC1Q.
        /// </summary>
        public void __n4720f624149b903877637d3e()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(GetLabel() + b.AdText.UP4zT6Re());
            adRecord = CreateRecord();
            DebugLogger.LogText(b.AdText.cof() + platformName + b.AdText.AWKR1bPg() + adRecord.Title);
            interstitialAd = new KwaiInterAd(adConfig.Description, this);
        }

        /// <summary>
        /// Same guarded one-time setup as YrQ3SOlv.
        /// </summary>
        public void gapl2URY()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(GetLabel() + b.AdText.oT3togVO());
            adRecord = CreateRecord();
            DebugLogger.LogText(b.AdText.LZszypqU() + platformName + b.AdText.qdXrDslG() + adRecord.Title);
            interstitialAd = new KwaiInterAd(adConfig.Description, this);
        }

        /// <summary>
        /// Same guarded one-time setup as YOcBXMIe.
        /// </summary>
        public void fNB8vhB8()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(GetLabel() + b.AdText.cqg());
            adRecord = CreateRecord();
            DebugLogger.LogText(b.AdText.cqh() + platformName + b.AdText.cqi() + adRecord.Title);
            interstitialAd = new KwaiInterAd(adConfig.Description, this);
        }

        [NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
        [NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
        public void OnShow()
        {
            DebugLogger.LogText(GetLabel() + b.AdText.QtktYzqp());
            Shown?.Invoke();
            EventReporter.ReportMoneySync(adRecord.Code, placement, requestId, platformName, adConfig.Description,
                adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category, adRecord.Note,
                floorPrice.ToString(CultureInfo.InvariantCulture));
            EventTracker.TrackRevenue(adRecord.Code, placement, requestId, platformName, adConfig.Description, adRecord.Weight, adRecord.Category,
                adRecord.Note, floorPrice.ToString(CultureInfo.InvariantCulture));
            NetUtil.ajo();
        }

        /// <summary>
        /// Same guarded one-time setup as ktb7lC1Q.
        /// </summary>
        public void BHhpOOSf()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(GetLabel() + b.AdText.UP4zT6Re());
            adRecord = CreateRecord();
            DebugLogger.LogText(b.AdText.cof() + platformName + b.AdText.AWKR1bPg() + adRecord.Title);
            interstitialAd = new KwaiInterAd(adConfig.Description, this);
        }

        public void ZLxfmvnM()
        {
            DebugLogger.LogText(GetLabel() + b.AdText.cqj());
        }

        public void __nd6cc02969163bcb693614543(ReportRecord config)
        {
            DebugLogger.LogText(GetLabel() + b.AdText.ckg() + config.ToInvariantString());
            adConfig = config;
        }

        /// <summary>
        /// Same guarded one-time setup as YrQ3SOlv.
        /// </summary>
        public void oiMvElq3()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(GetLabel() + b.AdText.MdeXdcJt());
            adRecord = CreateRecord();
            DebugLogger.LogText(b.AdText.QdKaZfKB() + platformName + b.AdText.kTaPWJpf() + adRecord.Title);
            interstitialAd = new KwaiInterAd(adConfig.Description, this);
        }

        /// <summary>
        /// Same guarded one-time setup as YOcBXMIe.
        /// </summary>
        public void _kuJyA55()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(GetLabel() + b.AdText.cqg());
            adRecord = CreateRecord();
            DebugLogger.LogText(b.AdText.cqh() + platformName + b.AdText.cqi() + adRecord.Title);
            interstitialAd = new KwaiInterAd(adConfig.Description, this);
        }

        public string szdKT5iU()
        {
            return b.AdText.vlwHSS3u();
        }

        /// <summary>
        /// Same guarded one-time setup as YrQ3SOlv.
        /// </summary>
        public void gsyCVXUG()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(GetLabel() + b.AdText.oT3togVO());
            adRecord = CreateRecord();
            DebugLogger.LogText(b.AdText.LZszypqU() + platformName + b.AdText.qdXrDslG() + adRecord.Title);
            interstitialAd = new KwaiInterAd(adConfig.Description, this);
        }

        /// <summary>
        /// Same getter as G5xbNlUi.
        /// </summary>
        public RecordData __n81254968659b348d8fe73b9d()
        {
            if (adRecord == null)
            {
                return CreateRecord();
            }

            return adRecord;
        }

        public void __nb637ed834285c80aa5a5492d(ReportRecord config)
        {
            DebugLogger.LogText(GetLabel() + b.AdText.NbMkLtvx() + config.ToInvariantString());
            adConfig = config;
        }

        public RecordData VzcFDqyo()
        {
            if (adRecord == null)
            {
                return CreateRecord();
            }

            return adRecord;
        }

        public bool IsAdReady()
        {
            // The ad object is asked twice, once for the log line and once for the result, so the
            // logged value and the returned value come from separate calls.
            DebugLogger.LogText(string.Format(b.AdText.LpkKqtYP(), GetLabel(), interstitialAd != null && interstitialAd.IsReady()));
            return interstitialAd != null && interstitialAd.IsReady();
        }

        public void WAM0NcyG(ReportRecord config)
        {
            DebugLogger.LogText(GetLabel() + b.AdText.Jke1LJlQ() + config.ToInvariantString());
            adConfig = config;
        }

        public RecordData swtSMO9Y()
        {
            if (adRecord == null)
            {
                return CreateRecord();
            }

            return adRecord;
        }

        public RecordData Ps3XbC8r()
        {
            if (adRecord == null)
            {
                return CreateRecord();
            }

            return adRecord;
        }

        [NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
        [NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
        public void OnLoaded(string unitId, string price)
        {
            if (double.TryParse(price, NumberStyles.Float,
                CultureInfo.InvariantCulture, out var result))
            {
                adRecord.Weight = result / 1000;
                PriceChanged?.Invoke(adRecord.Label, priceFactor);
            }
            else
            {
                DebugLogger.LogText(b.AdText.coj());
            }

            Loaded?.Invoke();
            // Resetting here makes the next failure start again at the 15-second delay.
            retryCount = 0;
            DebugLogger.LogText(String.Format(b.AdText.ZxM2JHxF(), GetLabel(), adRecord.Label, price, adRecord.Weight));
            EventReporter.ReportMoneyEvent(adRecord.Code, placement, requestId, platformName, adRecord.Weight.ToString(CultureInfo.InvariantCulture),
                adConfig.Description, adRecord.Category, adRecord.Note, floorPrice.ToString(CultureInfo.InvariantCulture));
        }

        public string phNKFnxV()
        {
            return b.AdText.MjcjEKr2();
        }

        public RecordData yPOlOBny()
        {
            if (adRecord == null)
            {
                return CreateRecord();
            }

            return adRecord;
        }

        public void v6P9Dnfn()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(GetLabel() + b.AdText.cqg());
            adRecord = CreateRecord();
            DebugLogger.LogText(b.AdText.cqh() + platformName + b.AdText.cqi() + adRecord.Title);
            interstitialAd = new KwaiInterAd(adConfig.Description, this);
        }

        /// <summary>
        /// Returns 0 with a warning when NetUtil.RV5WqKyM is false, and returns 0 before setup;
        /// otherwise it returns the loaded weight, which stays 0 until a load succeeds.
        /// </summary>
        public double __n633ab00dd7f7ae7803f22898()
        {
            if (!NetUtil.RV5WqKyM())
            {
                DebugLogger.WarnEntry(GetLabel() + b.AdText.cjg());
                return 0;
            }

            if (adRecord == null)
            {
                return 0;
            }

            return adRecord.Weight;
        }

        /// <summary>
        /// Same as ShowAtPlacement.
        /// </summary>
        public void IzG9DxfZ(string placementName, Action onClosed)
        {
            placement = placementName;
            ShowWithCallback(onClosed);
        }

        public void MoHbzsOm(ReportRecord config)
        {
            DebugLogger.LogText(GetLabel() + b.AdText.Jke1LJlQ() + config.ToInvariantString());
            adConfig = config;
        }

        /// <summary>
        /// Same as ShowAtPlacement.
        /// </summary>
        public void Lg1w87j5(string placementName, Action onClosed)
        {
            placement = placementName;
            ShowWithCallback(onClosed);
        }

        /// <summary>
        /// Same guarded one-time setup as YrQ3SOlv.
        /// </summary>
        public void OGxYyVOj()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(GetLabel() + b.AdText.oT3togVO());
            adRecord = CreateRecord();
            DebugLogger.LogText(b.AdText.LZszypqU() + platformName + b.AdText.qdXrDslG() + adRecord.Title);
            interstitialAd = new KwaiInterAd(adConfig.Description, this);
        }

        public void lc95BpqQ()
        {
            DebugLogger.LogText(GetLabel() + b.AdText.cqj());
        }

        public RecordData C9vY7FyT()
        {
            if (adRecord == null)
            {
                return CreateRecord();
            }

            return adRecord;
        }

        /// <summary>
        /// Same as ShowAtPlacement.
        /// </summary>
        public void __n2e92af11f3e562914038ff1f(string placementName, Action onClosed)
        {
            placement = placementName;
            ShowWithCallback(onClosed);
        }

        public void VK3339Rh(ReportRecord config)
        {
            DebugLogger.LogText(GetLabel() + b.AdText.Jke1LJlQ() + config.ToInvariantString());
            adConfig = config;
        }

        public RecordData YdOIc2yE()
        {
            if (adRecord == null)
            {
                return CreateRecord();
            }

            return adRecord;
        }

        /// <summary>
        /// Same guarded one-time setup as ktb7lC1Q.
        /// </summary>
        public void UWzvp_kL()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText(GetLabel() + b.AdText.UP4zT6Re());
            adRecord = CreateRecord();
            DebugLogger.LogText(b.AdText.cof() + platformName + b.AdText.AWKR1bPg() + adRecord.Title);
            interstitialAd = new KwaiInterAd(adConfig.Description, this);
        }

        [NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
        [NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
        public void OnShowFailed(int code, string msg)
        {
            DebugLogger.LogText(string.Format(b.AdText.R5PGBo4c(), GetLabel(), code, msg));
            ShowFailed?.Invoke();
            EventReporter.ReportTimedAlt(adRecord.Code, placement, requestId, String.Format(b.AdText.d4L9zoMt(), code, msg), platformName,
                adConfig.Description, adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category,
                adRecord.Note, floorPrice.ToString(CultureInfo.InvariantCulture));
        }

        public RecordData oAOLItcu()
        {
            if (adRecord == null)
            {
                return CreateRecord();
            }

            return adRecord;
        }

        [NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
        [NotObfuscatedCauseAttribute("Method is in group that has external definition (is in some assembly that gets not obfuscated).")]
        [NotObfuscatedCauseAttribute("Some other Method in the Method group getting skipped.")]
        public void OnClick()
        {
            DebugLogger.LogText(GetLabel() + b.AdText.fjw4yFFJ());
            Clicked?.Invoke();
            EventReporter.ReportUpdateAlt(adRecord.Code, placement, requestId, platformName, adConfig.Description,
                adRecord.Weight.ToString(CultureInfo.InvariantCulture), adRecord.Category);
        }

        /// <summary>
        /// Same getter as G5xbNlUi; GetOrCreateSessionI delegates here.
        /// </summary>
        public RecordData mtIgJLxD()
        {
            if (adRecord == null)
            {
                return CreateRecord();
            }

            return adRecord;
        }

        public void HRMI9Z5k(ReportRecord config)
        {
            DebugLogger.LogText(GetLabel() + b.AdText.ckg() + config.ToInvariantString());
            adConfig = config;
        }

        /// <summary>
        /// Starts a load. Weight is zeroed first, so reports made before the price arrives show 0.
        /// The new requestId is created after Load is called, so a callback that arrives during the
        /// Load call itself still sees the previous id.
        /// </summary>
        public void ynYvhQ7v()
        {
            adRecord.Weight = 0;
            // The floor goes to the ad object as an invariant-culture string, so 1.6 is always
            // sent as "1.6" whatever the device locale.
            interstitialAd.Load(floorPrice.ToString(CultureInfo.InvariantCulture));
            requestId = Utility.CreateTicket();
            adRecord.Description = requestId;
            EventReporter.ReportAdAlt(adRecord.Code, placement, requestId, adRecord.Category, adRecord.Label, adRecord.Note,
                adRecord.Title, floorPrice.ToString(CultureInfo.InvariantCulture));
            DebugLogger.LogText(String.Format(b.AdText.mCx1pfDk(), GetLabel(), floorPrice, priceFactor, adConfig.Amount,
                adRecord.Label));
        }
    }
}
