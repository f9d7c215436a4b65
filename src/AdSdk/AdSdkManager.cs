/*
 * Keeps one static set of ad settings: channel, app key, secret key, app id, session token, device
 * id, an enable flag and a list of allowed regions. The settings arrive from a settings
 * dictionary, and each string value goes through a regex replace before it is stored. A start call
 * checks the enable flag, the device region and four required credentials, then passes those
 * credentials to the external SDK's Initialize. Initialize's callback goes to HandleInitResult,
 * which builds the ad instance and the session object. A daily counter in DailyLimiter, keyed by
 * joining two AppStrings settings, backs every Can... check and the quota logging. Settings must
 * be loaded, or set through the setters, before a start call, because the start checks read the
 * same static fields.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace AdSdk
{
    /// <summary>
    /// All members are static, so the whole program shares one configuration, and a load or setter
    /// call anywhere overwrites what other callers read.
    /// </summary>
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public class AdSdkManager
    {
        /// <summary>
        /// Required by every TryStartAdFlow variant, which stops before Initialize when this is
        /// null or empty. It stays null until a loader or setter assigns it.
        /// </summary>
        private static string appId;
        /// <summary>
        /// Required by the start checks and passed to Initialize as its second argument. Loaders
        /// store it only after SanitizeValue.
        /// </summary>
        private static string appKey;
        /// <summary>
        /// Required by the start checks, but passed to Initialize fourth, after the secret key, not
        /// in the order the checks test it.
        /// </summary>
        private static string channelId;
        /// <summary>
        /// Required by the start checks, passed to Initialize third, and also concatenated into
        /// BuildFullPayload.
        /// </summary>
        private static string secretKey;
        /// <summary>
        /// Not needed to start. HandleInitResult creates the ad instance only when this is
        /// non-empty; otherwise it logs and skips that object.
        /// </summary>
        private static string sessionToken;
        /// <summary>
        /// Not needed to start. HandleInitResult creates the AdSession only when this is non-empty,
        /// independently of the session token check.
        /// </summary>
        private static string deviceId;
        /// <summary>
        /// Holds the last ad instance built on a successful init, or any value passed to a setter;
        /// stays null until one of those runs.
        /// </summary>
        private static z1_9QIOS activeAdInstance;
        /// <summary>
        /// Holds the last AdSession built on a successful init, or any value passed to a setter;
        /// stays null until one of those runs.
        /// </summary>
        private static AdSession currentAdSession;
        /// <summary>
        /// Starts true, so ads are allowed until a loader or setter turns them off.
        /// </summary>
        private static bool adsEnabled = true;

        /// <summary>
        /// These six properties only pass values through to the fields above. The loaders write
        /// through them, and the start checks and BuildFullPayload read through them.
        /// </summary>
        public static string ChannelId { get { return channelId; } set { channelId = value; } }
        public static string AppKey { get { return appKey; } set { appKey = value; } }
        public static string AppId { get { return appId; } set { appId = value; } }
        public static string SecretKey { get { return secretKey; } set { secretKey = value; } }
        public static string SessionToken { get { return sessionToken; } set { sessionToken = value; } }
        public static string DeviceId { get { return deviceId; } set { deviceId = value; } }

        /// <summary>
        /// HandleInitResult assigns this only after the onAdInstance callback has returned, so
        /// during that callback the property still holds the previous instance, or null.
        /// </summary>
        public static z1_9QIOS ActiveAdInstance { get { return activeAdInstance; } set { activeAdInstance = value; } }//接受奖励回调类
        /// <summary>
        /// Like the ad instance, this is assigned only after the onAdSession callback has run, so
        /// the callback cannot read the new session from here.
        /// </summary>
        public static AdSession CurrentAdSession { get { return currentAdSession; } set { currentAdSession = value; } }//广告成功回调类

        /// <summary>
        /// An empty list means every region is allowed, in IsRegionAllowed. A loader replaces the
        /// list wholesale and never merges, and the entries it stores are uppercase and distinct.
        /// </summary>
        private static List<string> allowedRegions = new List<string>();//配置国家地区列表

        /// <summary>
        /// The start flow checks this flag first, before region and credentials. When it is false,
        /// nothing else is checked and Initialize is not called.
        /// </summary>
        public static bool AdsEnabled { get { return adsEnabled; } set { adsEnabled = value; } }//控制SDK是否功能正常的开关，关闭后广告全部不弹出

        /// <summary>
        /// This and the nineteen checks after it share one body. Each asks
        /// DailyLimiter.HasRemaining1 about the key built by joining AppStrings.SettingSeven and
        /// SettingEight, so all twenty give the same answer at any moment. None of them looks at
        /// adsEnabled or the region list. If either AppStrings part changes, the SetLimit1 and
        /// Increment3 calls here use the same joined expression, so they keep pointing at the same
        /// counter.
        /// </summary>
        public static bool CanPlayAds() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool HasLicenseA() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanRewardUser() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanShowAds() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanRefreshAds() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanCloseAd() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanUseNetwork() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanShowRewarded() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanPreload() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanPreloadB() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanUseCache() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanRewardUser2() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanLoadAds() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanCacheAds() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanLoadBanner() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanRequestAds() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanShowNative() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanShowBanner() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanShowInterstitial() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }
        public static bool CanOpenAd() { return DailyLimiter.HasRemaining1(AppStrings.SettingSeven + AppStrings.SettingEight); }

        /// <summary>
        /// These seven getters all return adsEnabled unchanged. They differ only in name.
        /// </summary>
        public static bool ReadEnabledStore() { return adsEnabled; }
        public static bool GetEnabledStore() { return adsEnabled; }
        public static bool ReadEnabledB() { return adsEnabled; }
        public static bool ReadEnabledC() { return adsEnabled; }
        public static bool ReadEnabledD() { return adsEnabled; }
        public static bool ReadEnabledE() { return adsEnabled; }
        public static bool ReadEnabledF() { return adsEnabled; }

        /// <summary>
        /// These seventeen getters all return channelId as stored, whether it came from a loader
        /// (sanitized) or from a setter (raw). They can return null before anything sets it.
        /// </summary>
        public static string ReadChannelIdStore() { return channelId; }
        public static string ReadChannelIdAlt() { return channelId; }
        public static string ReadChannelIdB() { return channelId; }
        public static string ReadChannelIdC() { return channelId; }
        public static string ReadChannelIdD() { return channelId; }
        public static string ReadChannelIdE() { return channelId; }
        public static string ReadChannelIdF() { return channelId; }
        public static string ReadChannelIdG() { return channelId; }
        public static string ReadChannelIdH() { return channelId; }
        public static string ReadChannelIdI() { return channelId; }
        public static string ReadChannelIdJ() { return channelId; }
        public static string ReadChannelIdK() { return channelId; }
        public static string ReadChannelIdL() { return channelId; }
        public static string ReadChannelIdM() { return channelId; }
        public static string ReadChannelIdN() { return channelId; }
        public static string ReadChannelIdO() { return channelId; }
        public static string ReadChannelIdP() { return channelId; }

        /// <summary>
        /// These six getters all return appKey, null until set.
        /// </summary>
        public static string ReadAppKeyStore() { return appKey; }
        public static string ReadAppKeyAlt() { return appKey; }
        public static string ReadAppKeyB() { return appKey; }
        public static string ReadAppKeyC() { return appKey; }
        public static string ReadAppKeyD() { return appKey; }
        public static string ReadAppKeyG() { return appKey; }

        /// <summary>
        /// These six getters all return sessionToken. An empty or null value here is what makes
        /// HandleInitResult skip building the ad instance.
        /// </summary>
        public static string ReadSessionToken() { return sessionToken; }
        public static string ReadSessionTokenAlt() { return sessionToken; }
        public static string ReadSessionTokenB() { return sessionToken; }
        public static string ReadSessionTokenC() { return sessionToken; }
        public static string ReadSessionTokenD() { return sessionToken; }
        public static string ReadSessionTokenE() { return sessionToken; }

        /// <summary>
        /// These four getters all return deviceId. An empty or null value here is what makes
        /// HandleInitResult skip building the session.
        /// </summary>
        public static string ReadDeviceIdStore() { return deviceId; }
        public static string ReadDeviceIdB() { return deviceId; }
        public static string ReadDeviceIdC() { return deviceId; }
        public static string ReadDeviceIdD() { return deviceId; }

        /// <summary>
        /// These fourteen getters all return the same activeAdInstance reference. It is null until
        /// a successful init with a session token, or a setter call.
        /// </summary>
        public static z1_9QIOS ReadAdInstance() { return activeAdInstance; }
        public static z1_9QIOS ReadAdInstanceAlt() { return activeAdInstance; }
        public static z1_9QIOS ReadAdInstanceB() { return activeAdInstance; }
        public static z1_9QIOS ReadAdInstanceC() { return activeAdInstance; }
        public static z1_9QIOS ReadAdInstanceD() { return activeAdInstance; }
        public static z1_9QIOS ReadAdInstanceE() { return activeAdInstance; }
        public static z1_9QIOS ReadAdInstanceF() { return activeAdInstance; }
        public static z1_9QIOS ReadAdInstanceG() { return activeAdInstance; }
        public static z1_9QIOS ReadAdInstanceH() { return activeAdInstance; }
        public static z1_9QIOS ReadAdInstanceI() { return activeAdInstance; }
        public static z1_9QIOS ReadAdInstanceJ() { return activeAdInstance; }
        public static z1_9QIOS ReadAdInstanceK() { return activeAdInstance; }
        public static z1_9QIOS ReadAdInstanceL() { return activeAdInstance; }
        public static z1_9QIOS ReadAdInstanceM() { return activeAdInstance; }

        /// <summary>
        /// These three getters all return currentAdSession. It is null until a successful init with
        /// a device id, or a setter call.
        /// </summary>
        public static AdSession ReadAdSessionA() { return currentAdSession; }
        public static AdSession ReadAdSessionB() { return currentAdSession; }
        public static AdSession ReadAdSessionC() { return currentAdSession; }

        /// <summary>
        /// These eleven setters store the bool directly. They bypass the loaders' exact string
        /// comparison, so any caller can turn ads back on after a loaded setting turned them off,
        /// and the other way round.
        /// </summary>
        public static void SetEnabledAlt(bool value) => adsEnabled = value;
        public static void SetEnabledB(bool value) => adsEnabled = value;
        public static void SetEnabledStore(bool value) => adsEnabled = value;
        public static void SetEnabledC(bool value) => adsEnabled = value;
        public static void SetEnabledD(bool value) => adsEnabled = value;
        public static void SetEnabledE(bool value) => adsEnabled = value;
        public static void SetEnabledF(bool value) => adsEnabled = value;
        public static void SetEnabledG(bool value) => adsEnabled = value;
        public static void SetEnabledH(bool value) => adsEnabled = value;
        public static void SetEnabledI(bool value) => adsEnabled = value;
        public static void SetEnabledJ(bool value) => adsEnabled = value;

        /// <summary>
        /// Unlike the loaders, these four setters store the string raw, without SanitizeValue, so
        /// characters the loaders would strip can reach Initialize.
        /// </summary>
        public static void SetChannelIdAlt(string value) => channelId = value;
        public static void SetChannelIdStore(string value) => channelId = value;
        public static void SetChannelIdB(string value) => channelId = value;
        public static void SetChannelIdC(string value) => channelId = value;

        /// <summary>
        /// These six setters store appKey raw, with no sanitizing. An empty string stored here
        /// makes the start checks stop at the app key test.
        /// </summary>
        public static void SetAppKeyStore(string value) => appKey = value;
        public static void SetAppKeyF(string value) => appKey = value;
        public static void SetAppKeyAlt(string value) => appKey = value;
        public static void SetAppKeyC(string value) => appKey = value;
        public static void SetAppKeyD(string value) => appKey = value;
        public static void SetAppKeyE(string value) => appKey = value;

        /// <summary>
        /// These three setters store sessionToken raw. The new value takes effect in the next
        /// HandleInitResult run, which reads it when the callback fires.
        /// </summary>
        public static void SetSessionTokenStore(string value) => sessionToken = value;
        public static void SetSessionTokenAlt(string value) => sessionToken = value;
        public static void SetSessionTokenB(string value) => sessionToken = value;

        /// <summary>
        /// These six setters store secretKey raw. The value is passed to Initialize and also
        /// appears in BuildFullPayload.
        /// </summary>
        public static void SetSecretKeyStore(string value) => secretKey = value;
        public static void SetSecretKeyD(string value) => secretKey = value;
        public static void SetSecretKeyAlt(string value) => secretKey = value;
        public static void SetSecretKeyB(string value) => secretKey = value;
        public static void SetSecretKeyC(string value) => secretKey = value;
        public static void SetSecretKeyE(string value) => secretKey = value;

        /// <summary>
        /// These thirteen setters store appId raw. A null or empty value stops every start variant
        /// at its app id check.
        /// </summary>
        public static void SetAppIdAlt(string value) => appId = value;
        public static void SetAppIdStore(string value) => appId = value;
        public static void SetAppIdB(string value) => appId = value;
        public static void SetAppIdC(string value) => appId = value;
        public static void SetAppIdD(string value) => appId = value;
        public static void SetAppIdE(string value) => appId = value;
        public static void SetAppIdF(string value) => appId = value;
        public static void SetAppIdG(string value) => appId = value;
        public static void SetAppIdH(string value) => appId = value;
        public static void SetAppIdI(string value) => appId = value;
        public static void SetAppIdJ(string value) => appId = value;
        public static void SetAppIdK(string value) => appId = value;
        public static void SetAppIdL(string value) => appId = value;

        /// <summary>
        /// These seven setters store deviceId raw. The next successful init reads it both for the
        /// report and for its non-empty test.
        /// </summary>
        public static void SetDeviceIdStore(string value) => deviceId = value;
        public static void SetDeviceIdAlt(string value) => deviceId = value;
        public static void SetDeviceIdB(string value) => deviceId = value;
        public static void SetDeviceIdC(string value) => deviceId = value;
        public static void SetDeviceIdD(string value) => deviceId = value;
        public static void SetDeviceIdE(string value) => deviceId = value;
        public static void SetDeviceIdF(string value) => deviceId = value;

        /// <summary>
        /// These six setters replace the stored instance directly. Unlike HandleInitResult, they
        /// attach no handler that forwards the instance's record to PublishRecord.
        /// </summary>
        public static void SetActiveAdInstance(z1_9QIOS value) => activeAdInstance = value;
        public static void SetAdInstanceStore(z1_9QIOS value) => activeAdInstance = value;
        public static void SetAdInstanceAlt(z1_9QIOS value) => activeAdInstance = value;
        public static void SetAdInstanceC(z1_9QIOS value) => activeAdInstance = value;
        public static void SetAdInstanceD(z1_9QIOS value) => activeAdInstance = value;
        public static void SetAdInstanceE(z1_9QIOS value) => activeAdInstance = value;

        /// <summary>
        /// These twelve setters replace the stored session directly, without the init calls or the
        /// record-publishing handler that HandleInitResult sets up.
        /// </summary>
        public static void SetAdSessionStore(AdSession value) => currentAdSession = value;
        public static void SetAdSessionAlt(AdSession value) => currentAdSession = value;
        public static void SetAdSessionB(AdSession value) => currentAdSession = value;
        public static void SetAdSessionC(AdSession value) => currentAdSession = value;
        public static void SetAdSessionD(AdSession value) => currentAdSession = value;
        public static void SetAdSessionE(AdSession value) => currentAdSession = value;
        public static void SetAdSessionF(AdSession value) => currentAdSession = value;
        public static void SetAdSessionG(AdSession value) => currentAdSession = value;
        public static void SetAdSessionH(AdSession value) => currentAdSession = value;
        public static void SetAdSessionI(AdSession value) => currentAdSession = value;
        public static void SetAdSessionJ(AdSession value) => currentAdSession = value;
        public static void SetAdSessionK(AdSession value) => currentAdSession = value;

        /// <summary>
        /// Logs the int that DailyLimiter.Increment3 returns for the same joined limit key the
        /// Can... checks use, formatted into a message string. The two variants below do the same.
        /// </summary>
        public static void ShowRemainingQuota()
        {
            int remaining = DailyLimiter.Increment3(AppStrings.SettingSeven + AppStrings.SettingEight);
            AdLogger.cfq(String.Format(LocalizedStrings.Messages.dof(), remaining));
        }

        /// <summary>
        /// Same key, same call and same message as ShowRemainingQuota.
        /// </summary>
        public static void ShowRemainingQuotaB()
        {
            int remaining = DailyLimiter.Increment3(AppStrings.SettingSeven + AppStrings.SettingEight);
            AdLogger.cfq(String.Format(LocalizedStrings.Messages.dof(), remaining));
        }

        /// <summary>
        /// Same key, same call and same message as ShowRemainingQuota.
        /// </summary>
        public static void ShowRemainingQuotaC()
        {
            int remaining = DailyLimiter.Increment3(AppStrings.SettingSeven + AppStrings.SettingEight);
            AdLogger.cfq(String.Format(LocalizedStrings.Messages.dof(), remaining));
        }

        /// <summary>
        /// Forwards a record to Logger.WrY0y0HA. The event handlers attached in HandleInitResult
        /// call this with each object's DSmtwC_L result.
        /// </summary>
        private static void PublishRecord(TextRecord record) { Logger.WrY0y0HA(record); }

        /// <summary>
        /// Each key is looked up separately, so a missing key leaves the current value untouched. A
        /// partial map therefore updates only the settings it contains. The six string settings are
        /// converted with ToString and cleaned by SanitizeValue before the property is set. The
        /// limit is parsed as an int, the enable flag is compared with an exact string, and the
        /// region text is split into a list. This variant and LoadSettingsFromMapB-H follow the
        /// same steps and differ only in which message strings serve as keys and log text.
        /// </summary>
        public static void LoadSettingsFromMap(Dictionary<string, object> settings)
        {
            // The cleaned channel value replaces the old one even when cleaning leaves an empty
            // string. An empty value then makes the start checks stop at the channel test.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.R9fQzGu5(), out object channelValue)) ChannelId = SanitizeValue(channelValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.Lnz5TV8P(), out object secretValue)) SecretKey = SanitizeValue(secretValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.ZZbwnSPt(), out object appIdValue)) AppId = SanitizeValue(appIdValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.JEd4p_bW(), out object appKeyValue)) AppKey = SanitizeValue(appKeyValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.x0YZT94x(), out object sessionValue)) SessionToken = SanitizeValue(sessionValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.n5VsWdWT(), out object deviceValue)) DeviceId = SanitizeValue(deviceValue.ToString());
            // A value that is present but does not parse leaves the daily limit unchanged and only
            // logs.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.dod(), out object limitValue))
            {
                // The limit text is cleaned first, then parsed. For example, "10" gives
                // SetLimit1(key, 10). "ten", or "2147483648" (above int.MaxValue), fails TryParse
                // and goes to the log line instead.
                string limitText = SanitizeValue(limitValue.ToString());
                if (int.TryParse(limitText, out int limit)) DailyLimiter.SetLimit1(AppStrings.SettingSeven + AppStrings.SettingEight, limit);
                else AdLogger.cfq(LocalizedStrings.Messages.g9PNHgya() + limitText);
            }
            // The value is compared raw, without SanitizeValue, using ordinal, case-sensitive
            // Equals. Any text other than the exact expected string, including a different letter
            // case, sets AdsEnabled to false.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.doe(), out object enabledValue)) AdsEnabled = enabledValue.ToString().Equals(LocalizedStrings.Messages.dOq73_No());
            // First one message string is replaced by another, then the text is split on ASCII and
            // full-width commas and semicolons, with empty pieces dropped. The pieces are
            // uppercased and duplicates removed. For example, if the replace leaves them alone,
            // "us,ca；US" becomes "us","ca","US", then "US","CA","US", then ["US","CA"]. Text
            // holding only separators yields an empty list, which IsRegionAllowed treats as
            // allowing every region.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.pd1L8EdE(), out object regionValue)) allowedRegions = regionValue.ToString().Replace(LocalizedStrings.Messages.l6NeTByw(), LocalizedStrings.Messages.V98iBgRA()).Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList();
        }

        /// <summary>
        /// Same steps as LoadSettingsFromMap, with a second set of key strings.
        /// LoadSettingsFromMapD and LoadSettingsFromMapF use exactly this set too.
        /// </summary>
        public static void LoadSettingsFromMapB(Dictionary<string, object> settings)
        {
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.CFb6a8zC(), out object channelValue)) ChannelId = SanitizeValue(channelValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.ddfjXPFA(), out object secretValue)) SecretKey = SanitizeValue(secretValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.DBu283DH(), out object appIdValue)) AppId = SanitizeValue(appIdValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.dah(), out object appKeyValue)) AppKey = SanitizeValue(appKeyValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.kUCG6a4j(), out object sessionValue)) SessionToken = SanitizeValue(sessionValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.QgGfad09(), out object deviceValue)) DeviceId = SanitizeValue(deviceValue.ToString());
            // If the limit fails to parse, the value is logged with its own message prefix and the
            // existing limit is kept.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.OHqmj8St(), out object limitValue))
            {
                string limitText = SanitizeValue(limitValue.ToString());
                if (int.TryParse(limitText, out int limit)) DailyLimiter.SetLimit1(AppStrings.SettingSeven + AppStrings.SettingEight, limit);
                else AdLogger.cfq(LocalizedStrings.Messages.mwQKB_90() + limitText);
            }
            // Exact, case-sensitive match against this variant's expected string, without
            // cleaning; a mismatch turns ads off.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.Apf29nBF(), out object enabledValue)) AdsEnabled = enabledValue.ToString().Equals(LocalizedStrings.Messages.i8vKB2Ii());
            // The same split, uppercase and distinct steps as the first loader. Here the
            // replacement string is the same one SanitizeValue inserts.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.QmYOhBy7(), out object regionValue)) allowedRegions = regionValue.ToString().Replace(LocalizedStrings.Messages.MZK4MmF9(), LocalizedStrings.Messages.WeAIugnm()).Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList();
        }

        /// <summary>
        /// Same steps as LoadSettingsFromMap, with a third set of key strings.
        /// LoadSettingsFromMapE, LoadSettingsFromMapG and LoadSettingsFromMapH use exactly this set
        /// too.
        /// </summary>
        public static void LoadSettingsFromMapC(Dictionary<string, object> settings)
        {
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.kLWe6IgP(), out object channelValue)) ChannelId = SanitizeValue(channelValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.zNGy_uLV(), out object secretValue)) SecretKey = SanitizeValue(secretValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.dol(), out object appIdValue)) AppId = SanitizeValue(appIdValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.Q4tOveyH(), out object appKeyValue)) AppKey = SanitizeValue(appKeyValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.L5th8nPE(), out object sessionValue)) SessionToken = SanitizeValue(sessionValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.dom(), out object deviceValue)) DeviceId = SanitizeValue(deviceValue.ToString());
            // An unparsable limit is logged and the previous limit stays in force.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.M9RuU4CC(), out object limitValue))
            {
                string limitText = SanitizeValue(limitValue.ToString());
                if (int.TryParse(limitText, out int limit)) DailyLimiter.SetLimit1(AppStrings.SettingSeven + AppStrings.SettingEight, limit);
                else AdLogger.cfq(LocalizedStrings.Messages.sTqRcHWt() + limitText);
            }
            // Any value that is not exactly this variant's expected string disables ads.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages._SfqHAvF(), out object enabledValue)) AdsEnabled = enabledValue.ToString().Equals(LocalizedStrings.Messages.eQTbuKFl());
            // The region list is rebuilt from scratch, so regions from an earlier load are
            // dropped.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.OhqNBOHM(), out object regionValue)) allowedRegions = regionValue.ToString().Replace(LocalizedStrings.Messages.Fgd8QlBu(), LocalizedStrings.Messages.C3PxPcz9()).Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList();
        }

        /// <summary>
        /// The same keys and steps as LoadSettingsFromMapB, so the two calls give the same result
        /// for the same map.
        /// </summary>
        public static void LoadSettingsFromMapD(Dictionary<string, object> settings)
        {
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.CFb6a8zC(), out object channelValue)) ChannelId = SanitizeValue(channelValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.ddfjXPFA(), out object secretValue)) SecretKey = SanitizeValue(secretValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.DBu283DH(), out object appIdValue)) AppId = SanitizeValue(appIdValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.dah(), out object appKeyValue)) AppKey = SanitizeValue(appKeyValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.kUCG6a4j(), out object sessionValue)) SessionToken = SanitizeValue(sessionValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.QgGfad09(), out object deviceValue)) DeviceId = SanitizeValue(deviceValue.ToString());
            // Limit handling matches LoadSettingsFromMapB: parse, set on success, log on failure.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.OHqmj8St(), out object limitValue))
            {
                string limitText = SanitizeValue(limitValue.ToString());
                if (int.TryParse(limitText, out int limit)) DailyLimiter.SetLimit1(AppStrings.SettingSeven + AppStrings.SettingEight, limit);
                else AdLogger.cfq(LocalizedStrings.Messages.mwQKB_90() + limitText);
            }
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.Apf29nBF(), out object enabledValue)) AdsEnabled = enabledValue.ToString().Equals(LocalizedStrings.Messages.i8vKB2Ii());
            // The region list is replaced as a whole, exactly as in LoadSettingsFromMapB.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.QmYOhBy7(), out object regionValue)) allowedRegions = regionValue.ToString().Replace(LocalizedStrings.Messages.MZK4MmF9(), LocalizedStrings.Messages.WeAIugnm()).Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList();
        }

        /// <summary>
        /// The same keys and steps as LoadSettingsFromMapC.
        /// </summary>
        public static void LoadSettingsFromMapE(Dictionary<string, object> settings)
        {
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.kLWe6IgP(), out object channelValue)) ChannelId = SanitizeValue(channelValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.zNGy_uLV(), out object secretValue)) SecretKey = SanitizeValue(secretValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.dol(), out object appIdValue)) AppId = SanitizeValue(appIdValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.Q4tOveyH(), out object appKeyValue)) AppKey = SanitizeValue(appKeyValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.L5th8nPE(), out object sessionValue)) SessionToken = SanitizeValue(sessionValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.dom(), out object deviceValue)) DeviceId = SanitizeValue(deviceValue.ToString());
            // Limit handling matches LoadSettingsFromMapC.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.M9RuU4CC(), out object limitValue))
            {
                string limitText = SanitizeValue(limitValue.ToString());
                if (int.TryParse(limitText, out int limit)) DailyLimiter.SetLimit1(AppStrings.SettingSeven + AppStrings.SettingEight, limit);
                else AdLogger.cfq(LocalizedStrings.Messages.sTqRcHWt() + limitText);
            }
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages._SfqHAvF(), out object enabledValue)) AdsEnabled = enabledValue.ToString().Equals(LocalizedStrings.Messages.eQTbuKFl());
            // Region parsing matches LoadSettingsFromMapC.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.OhqNBOHM(), out object regionValue)) allowedRegions = regionValue.ToString().Replace(LocalizedStrings.Messages.Fgd8QlBu(), LocalizedStrings.Messages.C3PxPcz9()).Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList();
        }

        /// <summary>
        /// The same keys and steps as LoadSettingsFromMapB.
        /// </summary>
        public static void LoadSettingsFromMapF(Dictionary<string, object> settings)
        {
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.CFb6a8zC(), out object channelValue)) ChannelId = SanitizeValue(channelValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.ddfjXPFA(), out object secretValue)) SecretKey = SanitizeValue(secretValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.DBu283DH(), out object appIdValue)) AppId = SanitizeValue(appIdValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.dah(), out object appKeyValue)) AppKey = SanitizeValue(appKeyValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.kUCG6a4j(), out object sessionValue)) SessionToken = SanitizeValue(sessionValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.QgGfad09(), out object deviceValue)) DeviceId = SanitizeValue(deviceValue.ToString());
            // Limit handling matches LoadSettingsFromMapB.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.OHqmj8St(), out object limitValue))
            {
                string limitText = SanitizeValue(limitValue.ToString());
                if (int.TryParse(limitText, out int limit)) DailyLimiter.SetLimit1(AppStrings.SettingSeven + AppStrings.SettingEight, limit);
                else AdLogger.cfq(LocalizedStrings.Messages.mwQKB_90() + limitText);
            }
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.Apf29nBF(), out object enabledValue)) AdsEnabled = enabledValue.ToString().Equals(LocalizedStrings.Messages.i8vKB2Ii());
            // Region parsing matches LoadSettingsFromMapB.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.QmYOhBy7(), out object regionValue)) allowedRegions = regionValue.ToString().Replace(LocalizedStrings.Messages.MZK4MmF9(), LocalizedStrings.Messages.WeAIugnm()).Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList();
        }

        /// <summary>
        /// The same keys and steps as LoadSettingsFromMapC.
        /// </summary>
        public static void LoadSettingsFromMapG(Dictionary<string, object> settings)
        {
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.kLWe6IgP(), out object channelValue)) ChannelId = SanitizeValue(channelValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.zNGy_uLV(), out object secretValue)) SecretKey = SanitizeValue(secretValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.dol(), out object appIdValue)) AppId = SanitizeValue(appIdValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.Q4tOveyH(), out object appKeyValue)) AppKey = SanitizeValue(appKeyValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.L5th8nPE(), out object sessionValue)) SessionToken = SanitizeValue(sessionValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.dom(), out object deviceValue)) DeviceId = SanitizeValue(deviceValue.ToString());
            // Limit handling matches LoadSettingsFromMapC.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.M9RuU4CC(), out object limitValue))
            {
                string limitText = SanitizeValue(limitValue.ToString());
                if (int.TryParse(limitText, out int limit)) DailyLimiter.SetLimit1(AppStrings.SettingSeven + AppStrings.SettingEight, limit);
                else AdLogger.cfq(LocalizedStrings.Messages.sTqRcHWt() + limitText);
            }
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages._SfqHAvF(), out object enabledValue)) AdsEnabled = enabledValue.ToString().Equals(LocalizedStrings.Messages.eQTbuKFl());
            // Region parsing matches LoadSettingsFromMapC.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.OhqNBOHM(), out object regionValue)) allowedRegions = regionValue.ToString().Replace(LocalizedStrings.Messages.Fgd8QlBu(), LocalizedStrings.Messages.C3PxPcz9()).Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList();
        }

        /// <summary>
        /// The same keys and steps as LoadSettingsFromMapC.
        /// </summary>
        public static void LoadSettingsFromMapH(Dictionary<string, object> settings)
        {
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.kLWe6IgP(), out object channelValue)) ChannelId = SanitizeValue(channelValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.zNGy_uLV(), out object secretValue)) SecretKey = SanitizeValue(secretValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.dol(), out object appIdValue)) AppId = SanitizeValue(appIdValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.Q4tOveyH(), out object appKeyValue)) AppKey = SanitizeValue(appKeyValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.L5th8nPE(), out object sessionValue)) SessionToken = SanitizeValue(sessionValue.ToString());
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.dom(), out object deviceValue)) DeviceId = SanitizeValue(deviceValue.ToString());
            // Limit handling matches LoadSettingsFromMapC.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.M9RuU4CC(), out object limitValue))
            {
                string limitText = SanitizeValue(limitValue.ToString());
                if (int.TryParse(limitText, out int limit)) DailyLimiter.SetLimit1(AppStrings.SettingSeven + AppStrings.SettingEight, limit);
                else AdLogger.cfq(LocalizedStrings.Messages.sTqRcHWt() + limitText);
            }
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages._SfqHAvF(), out object enabledValue)) AdsEnabled = enabledValue.ToString().Equals(LocalizedStrings.Messages.eQTbuKFl());
            // Region parsing matches LoadSettingsFromMapC; the stored list is the only copy the
            // region check reads.
            if (DictionaryExtensions.ZIosm6k0(settings, LocalizedStrings.Messages.OhqNBOHM(), out object regionValue)) allowedRegions = regionValue.ToString().Replace(LocalizedStrings.Messages.Fgd8QlBu(), LocalizedStrings.Messages.C3PxPcz9()).Split(new[] { ',', ';', '，', '；' }, StringSplitOptions.RemoveEmptyEntries).Select(region => region.ToUpper()).Distinct().ToList();
        }

        /// <summary>
        /// Builds one string from six labels, each followed by its value, in a fixed order:
        /// channel, app key, secret key, app id, session token, device id. A null field adds
        /// nothing, because C# string concatenation treats null as empty. The labels stay in place
        /// either way.
        /// </summary>
        public static string BuildFullPayload() => LocalizedStrings.Messages.Mc0GRJ2n() + ChannelId + LocalizedStrings.Messages.siHRgrb9() + AppKey + LocalizedStrings.Messages.rTYZHuf7() + SecretKey + LocalizedStrings.Messages.GZmL1ZVA() + AppId + LocalizedStrings.Messages.don() + SessionToken + LocalizedStrings.Messages.doo() + DeviceId;

        /// <summary>
        /// Every match of the pattern is replaced with the replacement string. A null input throws
        /// ArgumentNullException from Regex.Replace, so loaders call ToString before passing values
        /// in.
        /// </summary>
        private static string SanitizeValue(string value)
        {
            return Regex.Replace(value, LocalizedStrings.Messages.Ish9JbhQ(), LocalizedStrings.Messages.WeAIugnm());
        }

        /// <summary>
        /// Reads the device region from MobileData.JPXa9uhQ. An empty allow list logs and passes.
        /// Otherwise the region is uppercased and looked up in the list with an exact, ordinal
        /// match. For example, with ["US","CA"] stored, "us" becomes "US" and passes, while "gb"
        /// becomes "GB", is logged as rejected, and returns false.
        /// </summary>
        private static bool IsRegionAllowed()
        {
            string region = MobileData.JPXa9uhQ;
            if (allowedRegions.Count == 0)
            {
                AdLogger.cfq(LocalizedStrings.Messages.ky0ARBiS());
                return true;
            }
            string upperRegion = region.ToUpper();
            if (allowedRegions.Contains(upperRegion))
            {
                AdLogger.cfq(LocalizedStrings.Messages.oljKx_Gn() + upperRegion + LocalizedStrings.Messages.ToXHYwcK());
                return true;
            }
            AdLogger.cfq(LocalizedStrings.Messages.oljKx_Gn() + upperRegion + LocalizedStrings.Messages.X1YaBBdl());
            return false;
        }

        /// <summary>
        /// Runs as Initialize's callback. It logs the success flag and the message. On failure it
        /// stops there, so the previously stored instance and session stay as they were.
        /// </summary>
        private static void HandleInitResult(bool success, string message, Action<z1_9QIOS> onAdInstance, Action<AdSession> onAdSession)
        {//正常调用此回调，表示sdk初始化完成
            AdLogger.cfq(string.Format(LocalizedStrings.Messages.wHxpZJ1L(), success, message));
            if (success)
            {
                // One report is shared by both objects. It takes SessionToken and DeviceId at the
                // moment this callback runs, not at the moment Initialize was called.
                AdEventReport report = new AdEventReport() { EventDetail = SessionToken, wFapg97f = DeviceId };
                if (!string.IsNullOrEmpty(SessionToken))
                {
                    // Each object gets the same sequence: the report goes in, then zan3sUOd is
                    // called, then the caller's callback runs, then the publish handler is
                    // attached, then the object is stored.
                    z1_9QIOS adInstance = new z1_9QIOS();
                    adInstance.__nc3b410ddf5a2f3236872963e(report);
                    adInstance.zan3sUOd();
                    // The handler is attached after this callback returns, so an event the
                    // callback triggers on the new instance is not forwarded to PublishRecord.
                    onAdInstance?.Invoke(adInstance);
                    // The anonymous delegate captures adInstance and publishes that instance's
                    // DSmtwC_L record each time cfv fires.
                    adInstance.cfv += delegate { PublishRecord(adInstance.DSmtwC_L()); };
                    ActiveAdInstance = adInstance;
                }
                else AdLogger.huYmzeAm(LocalizedStrings.Messages.KOiQE5TP());

                // Checked separately from the session token, so a non-empty device id alone still
                // produces a session without an ad instance.
                if (!string.IsNullOrEmpty(DeviceId))
                {
                    AdSession adSession = new AdSession();
                    adSession.__nc3b410ddf5a2f3236872963e(report);
                    adSession.zan3sUOd();
                    onAdSession?.Invoke(adSession);
                    // As with the ad instance, the handler is attached after onAdSession returns
                    // and publishes this session's record when uyuIoYxA fires.
                    adSession.uyuIoYxA += delegate { PublishRecord(adSession.DSmtwC_L()); };
                    CurrentAdSession = adSession;
                }
                else AdLogger.huYmzeAm(LocalizedStrings.Messages.WxuVFJik());
            }
        }

        /// <summary>
        /// The gates run in a fixed order: enable flag, region, AppId, AppKey, ChannelId,
        /// SecretKey. The first failure logs its own message and returns, so Initialize is not
        /// called and neither callback runs. Session token and device id are not checked here. For
        /// example, with AdsEnabled true, an allow list of ["US"] and device region "gb", the call
        /// stops at the region gate and no credential is tested. The seven variants below run these
        /// same checks; only some use a different set of log messages.
        /// </summary>
        public static void TryStartAdFlow(Action<z1_9QIOS> onAdInstance, Action<AdSession> onAdSession)
        {
            if (!AdsEnabled)
            {
                AdLogger.huYmzeAm(String.Format(LocalizedStrings.Messages.a2Ba3pZA(), AdsEnabled));//控制广告是否请求，（正常情况下可不调用）
                return;
            }

            if (!IsRegionAllowed())//国家限制权限
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.BHEcZfz_());
                return;
            }
            // Each credential test treats null and empty the same way. A value that SanitizeValue
            // stripped down to nothing fails here.
            if (string.IsNullOrEmpty(AppId))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.InwNhvXO());
                return;
            }
            if (string.IsNullOrEmpty(AppKey))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.es4PMfLJ());
                return;
            }
            if (string.IsNullOrEmpty(ChannelId))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.HJq2kjt6());
                return;
            }
            if (string.IsNullOrEmpty(SecretKey))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.DoirO7eg());
                return;
            }

            // The argument order here is AppId, AppKey, SecretKey, ChannelId, which is not the
            // order of the checks above. The lambda captures both callbacks and hands them to
            // HandleInitResult whenever the SDK reports back.
            AD.VosacoSDK.VosacoAdSDK.Initialize(AppId, AppKey, SecretKey, ChannelId,
                (success, message) => HandleInitResult(success, message, onAdInstance, onAdSession));
        }

        /// <summary>
        /// Same gates, order and Initialize call as TryStartAdFlow, with the same log messages.
        /// </summary>
        public static void TryStartAdFlowB(Action<z1_9QIOS> onAdInstance, Action<AdSession> onAdSession)
        {
            if (!AdsEnabled)
            {
                AdLogger.huYmzeAm(String.Format(LocalizedStrings.Messages.a2Ba3pZA(), AdsEnabled));//控制广告是否请求，（正常情况下可不调用）
                return;
            }

            if (!IsRegionAllowed())//国家限制权限
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.BHEcZfz_());
                return;
            }
            if (string.IsNullOrEmpty(AppId))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.InwNhvXO());
                return;
            }
            if (string.IsNullOrEmpty(AppKey))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.es4PMfLJ());
                return;
            }
            if (string.IsNullOrEmpty(ChannelId))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.HJq2kjt6());
                return;
            }
            if (string.IsNullOrEmpty(SecretKey))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.DoirO7eg());
                return;
            }

            // Same Initialize arguments and callback routing as TryStartAdFlow.
            AD.VosacoSDK.VosacoAdSDK.Initialize(AppId, AppKey, SecretKey, ChannelId,
                (success, message) => HandleInitResult(success, message, onAdInstance, onAdSession));
        }

        /// <summary>
        /// Same gates and order as TryStartAdFlow. It uses a second set of log messages, which it
        /// shares with variants D, E and F.
        /// </summary>
        public static void TryStartAdFlowC(Action<z1_9QIOS> onAdInstance, Action<AdSession> onAdSession)
        {
            if (!AdsEnabled)
            {
                AdLogger.huYmzeAm(String.Format(LocalizedStrings.Messages.dog(), AdsEnabled));//控制广告是否请求，（正常情况下可不调用）
                return;
            }

            if (!IsRegionAllowed())//国家限制权限
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.O3Fnlu2w());
                return;
            }
            if (string.IsNullOrEmpty(AppId))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.Tj4T6p7J());
                return;
            }
            if (string.IsNullOrEmpty(AppKey))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.doh());
                return;
            }
            if (string.IsNullOrEmpty(ChannelId))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.hYberLJd());
                return;
            }
            if (string.IsNullOrEmpty(SecretKey))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.RbKOUYKa());
                return;
            }

            // Initialization is routed to the shared HandleInitResult exactly as in
            // TryStartAdFlow.
            AD.VosacoSDK.VosacoAdSDK.Initialize(AppId, AppKey, SecretKey, ChannelId,
                (success, message) => HandleInitResult(success, message, onAdInstance, onAdSession));
        }

        /// <summary>
        /// Same checks and log messages as TryStartAdFlowC.
        /// </summary>
        public static void TryStartAdFlowD(Action<z1_9QIOS> onAdInstance, Action<AdSession> onAdSession)
        {
            if (!AdsEnabled)
            {
                AdLogger.huYmzeAm(String.Format(LocalizedStrings.Messages.dog(), AdsEnabled));//控制广告是否请求，（正常情况下可不调用）
                return;
            }

            if (!IsRegionAllowed())//国家限制权限
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.O3Fnlu2w());
                return;
            }
            if (string.IsNullOrEmpty(AppId))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.Tj4T6p7J());
                return;
            }
            if (string.IsNullOrEmpty(AppKey))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.doh());
                return;
            }
            if (string.IsNullOrEmpty(ChannelId))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.hYberLJd());
                return;
            }
            if (string.IsNullOrEmpty(SecretKey))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.RbKOUYKa());
                return;
            }

            // Same Initialize call and argument order as the other variants.
            AD.VosacoSDK.VosacoAdSDK.Initialize(AppId, AppKey, SecretKey, ChannelId,
                (success, message) => HandleInitResult(success, message, onAdInstance, onAdSession));
        }

        /// <summary>
        /// Same checks and log messages as TryStartAdFlowC.
        /// </summary>
        public static void TryStartAdFlowE(Action<z1_9QIOS> onAdInstance, Action<AdSession> onAdSession)
        {
            if (!AdsEnabled)
            {
                AdLogger.huYmzeAm(String.Format(LocalizedStrings.Messages.dog(), AdsEnabled));//控制广告是否请求，（正常情况下可不调用）
                return;
            }

            if (!IsRegionAllowed())//国家限制权限
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.O3Fnlu2w());
                return;
            }
            if (string.IsNullOrEmpty(AppId))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.Tj4T6p7J());
                return;
            }
            if (string.IsNullOrEmpty(AppKey))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.doh());
                return;
            }
            if (string.IsNullOrEmpty(ChannelId))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.hYberLJd());
                return;
            }
            if (string.IsNullOrEmpty(SecretKey))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.RbKOUYKa());
                return;
            }

            // Same Initialize call and callback routing as TryStartAdFlow.
            AD.VosacoSDK.VosacoAdSDK.Initialize(AppId, AppKey, SecretKey, ChannelId,
                (success, message) => HandleInitResult(success, message, onAdInstance, onAdSession));
        }

        /// <summary>
        /// Same checks and log messages as TryStartAdFlowC.
        /// </summary>
        public static void TryStartAdFlowF(Action<z1_9QIOS> onAdInstance, Action<AdSession> onAdSession)
        {
            if (!AdsEnabled)
            {
                AdLogger.huYmzeAm(String.Format(LocalizedStrings.Messages.dog(), AdsEnabled));//控制广告是否请求，（正常情况下可不调用）
                return;
            }

            if (!IsRegionAllowed())//国家限制权限
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.O3Fnlu2w());
                return;
            }
            if (string.IsNullOrEmpty(AppId))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.Tj4T6p7J());
                return;
            }
            if (string.IsNullOrEmpty(AppKey))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.doh());
                return;
            }
            if (string.IsNullOrEmpty(ChannelId))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.hYberLJd());
                return;
            }
            if (string.IsNullOrEmpty(SecretKey))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.RbKOUYKa());
                return;
            }

            // Same Initialize call and argument order as the other variants.
            AD.VosacoSDK.VosacoAdSDK.Initialize(AppId, AppKey, SecretKey, ChannelId,
                (success, message) => HandleInitResult(success, message, onAdInstance, onAdSession));
        }

        /// <summary>
        /// Same checks and log messages as TryStartAdFlow.
        /// </summary>
        public static void TryStartAdFlowG(Action<z1_9QIOS> onAdInstance, Action<AdSession> onAdSession)
        {
            if (!AdsEnabled)
            {
                AdLogger.huYmzeAm(String.Format(LocalizedStrings.Messages.a2Ba3pZA(), AdsEnabled));//控制广告是否请求，（正常情况下可不调用）
                return;
            }

            if (!IsRegionAllowed())//国家限制权限
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.BHEcZfz_());
                return;
            }
            if (string.IsNullOrEmpty(AppId))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.InwNhvXO());
                return;
            }
            if (string.IsNullOrEmpty(AppKey))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.es4PMfLJ());
                return;
            }
            if (string.IsNullOrEmpty(ChannelId))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.HJq2kjt6());
                return;
            }
            if (string.IsNullOrEmpty(SecretKey))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.DoirO7eg());
                return;
            }

            // Same Initialize call; results reach the same HandleInitResult.
            AD.VosacoSDK.VosacoAdSDK.Initialize(AppId, AppKey, SecretKey, ChannelId,
                (success, message) => HandleInitResult(success, message, onAdInstance, onAdSession));
        }

        /// <summary>
        /// Same checks and log messages as TryStartAdFlow.
        /// </summary>
        public static void TryStartAdFlowH(Action<z1_9QIOS> onAdInstance, Action<AdSession> onAdSession)
        {
            if (!AdsEnabled)
            {
                AdLogger.huYmzeAm(String.Format(LocalizedStrings.Messages.a2Ba3pZA(), AdsEnabled));//控制广告是否请求，（正常情况下可不调用）
                return;
            }

            if (!IsRegionAllowed())//国家限制权限
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.BHEcZfz_());
                return;
            }
            if (string.IsNullOrEmpty(AppId))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.InwNhvXO());
                return;
            }
            if (string.IsNullOrEmpty(AppKey))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.es4PMfLJ());
                return;
            }
            if (string.IsNullOrEmpty(ChannelId))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.HJq2kjt6());
                return;
            }
            if (string.IsNullOrEmpty(SecretKey))
            {
                AdLogger.huYmzeAm(LocalizedStrings.Messages.DoirO7eg());
                return;
            }

            // Same Initialize call. A successful callback here replaces any ad instance and
            // session stored by an earlier start.
            AD.VosacoSDK.VosacoAdSDK.Initialize(AppId, AppKey, SecretKey, ChannelId,
                (success, message) => HandleInitResult(success, message, onAdInstance, onAdSession));
        }
    }
}
