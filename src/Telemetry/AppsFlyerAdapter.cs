/*
 * Receives the attribution SDK's callbacks as a Unity component and logs each result to both the
 * SDK log and DebugLogger. A successful conversion payload is first forwarded raw as a tracked
 * event. It is then parsed so that the ad set and campaign fields feed EventTracker, ArpuTracker
 * and a stored PlayerPrefs value, after which AdConfigManager is told attribution succeeded; a
 * conversion failure reports false instead. Pause and resume drive session and login reports, and
 * quitting resets MessageBus.
 */
using AppsFlyerSDK;
using UnityEngine;

namespace Telemetry {
    public class AppsFlyerAdapter : MonoBehaviour, IAppsFlyerConversionData {
        
        public void onAppOpenAttributionFailure(string error) {
            AppsFlyer.AFLog(AdText.AppOpenAttributionFailureTag(), error);
            DebugLogger.LogText((StringTable.FirstLabel + (AdText.AppOpenAttributionFailurePrefix() + error)));
        }
        
        public void onAppOpenAttribution(string attributionData) {
            AppsFlyer.AFLog(AdText.AppOpenAttributionTag(), attributionData);
            AppsFlyer.CallbackStringToDictionary(attributionData);
            DebugLogger.LogText((StringTable.FirstLabel + (AdText.AppOpenAttributionPrefix() + attributionData)));
        }
        
        public void onConversionDataSuccess(string conversionData) {
            AppsFlyer.AFLog(AdText.ConversionDataSuccessTag(), conversionData);
            // The raw string is sent as an event before the null check below, so it is tracked
            // even when parsing yields null.
            System.Collections.Generic.Dictionary<string, object> conversionDataDictionary = AppsFlyer.CallbackStringToDictionary(conversionData);
            DebugLogger.LogText((AdText.ConversionDataPrefix() + conversionData));
            System.Collections.Generic.Dictionary<string, string> eventValues = new System.Collections.Generic.Dictionary<string, string>();
            eventValues.Add(AdText.ConversionDataParam(), conversionData);
            EventTracker.SendTrackedEvent(AdText.ConversionDataEvent(), eventValues);
            // A null dictionary skips all field handling but still reaches the success notice at
            // the end of the method.
            if ((conversionDataDictionary != null)) {
                string adSetId = AdText.DefaultValue();
                string campaignId = AdText.DefaultValue();
                string adSet = AdText.DefaultValue();
                string campaign = AdText.DefaultValue();
                // One out variable is reused across the lookups; each branch reads it only right
                // after its own TryGetValue succeeds with a non-null value.
                object obj;
                if ((conversionDataDictionary.TryGetValue(AdText.AdSetIdKey(), out obj) && (obj != null))) {
                    adSetId = obj.ToString();
                    // The session key is assigned before ReportSessionDuration runs, so that
                    // report sees the new ad set id.
                    EventTracker.SessionKey = adSetId;
                    EventTracker.ReportSessionDuration();
                }
                if ((conversionDataDictionary.TryGetValue(AdText.CampaignIdKey(), out obj) && (obj != null))) {
                    campaignId = obj.ToString();
                    EventTracker.UserIdentifier = campaignId;
                }
                if ((conversionDataDictionary.TryGetValue(AdText.AdSetKey(), out obj) && (obj != null))) {
                    adSet = obj.ToString();
                }
                if ((conversionDataDictionary.TryGetValue(AdText.CampaignKey(), out obj) && (obj != null))) {
                    campaign = obj.ToString();
                }
                if ((conversionDataDictionary.TryGetValue(AdText.StoredAttributeKey(), out obj) && (obj != null))) {
                    PlayerPrefs.SetString(AdText.StoredAttributePrefsKey(), obj.ToString());
                }
                // Fields that were not found keep DefaultValue(); the token is set only when at
                // least one of the four strings is non-empty.
                if (((((string.IsNullOrEmpty(adSetId) == false) 
                            || (string.IsNullOrEmpty(campaignId) == false)) 
                            || (string.IsNullOrEmpty(adSet) == false)) 
                            || (string.IsNullOrEmpty(campaign) == false))) {
                    EventTracker.SetSessionToken2(adSetId, campaignId, adSet, campaign);
                }
                // This runs whenever the payload parsed, even if neither id was found, in which
                // case both arguments are DefaultValue().
                ArpuTracker.Instance.RecordImpression(adSetId, campaignId);
            }
            AdConfigManager.OnAttributionResolved(true);
        }
        
        private void OnApplicationQuit() {
            MessageBus.Instance.ResetAll();
        }
        
        private void OnApplicationPause(bool pause) {
            // Going to the background sends session info, while returning to the foreground sends
            // a login report instead, never both on one call.
            if (pause) {
                EventTracker.ReportSessionInfo();
                return;
            }
            EventTracker.ReportLogin();
        }
        
        public void onConversionDataFail(string error) {
            AppsFlyer.AFLog(AdText.ConversionDataFailTag(), error);
            DebugLogger.LogText((StringTable.FirstLabel + (AdText.ConversionDataFailPrefix() + error)));
            // Passing false tells AdConfigManager that attribution ended without data, mirroring
            // the true sent on success.
            AdConfigManager.OnAttributionResolved(false);
        }
        
        private void Update() {
        }
        
        /// <summary>
        /// Ends the start-up wait running on this adapter, once the SDK has been started (AdSdk's
        /// AnalyticsBridge calls it under both names).
        /// </summary>
        public void Release() {
            StopAllCoroutines();
        }
        
        public void ehdr2t5x() {
            Release();
        }
        
        private void Start() {
        }
    }
}
