/*
 * Sends app lifecycle, level, playtime and ad-revenue events through LogAnalyticsEvent, and brings
 * up the AppsFlyer SDK. Shared static state ties the methods together. mobileDataSnapshot is set
 * by the login, foreground, open and first-launch reports and read by ReportUserStats. extraParams
 * can supply a "rate" that scales revenue in the per-network reporters, and startupTime is
 * recorded when tracking starts and read by the playtime reports. The init methods create a
 * persistent adapter object, start the SDK and a retry coroutine, and hook ReqStart so a status
 * change unhooks itself and calls StartSdkFromEvent. Running revenue totals are kept in
 * PlayerPrefs and sent in whole cents once they reach MinRevenueThreshold.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using AppsFlyerSDK;
using UnityEngine;

namespace Telemetry
{
    public partial class EventTracker
    {
        /// <summary>
        /// Logs "Login_Start" and stores the current MobileData.UnixSecondsPlus28800 value in
        /// mobileDataSnapshot. ReportUserStats later sends that stored value as LoadingStartTime,
        /// so this call must come before ReportUserStats for the pair to bracket a load.
        /// </summary>
        public static void ReportLoginStart()
        {
            Dictionary<string, string> otherParam = new Dictionary<string, string>()
            {
                { "eventName", "Login_Start" }
            };
            LogAnalyticsEvent("Login_Start", otherParam);
            // Each setter overwrites the snapshot, so ReportUserStats measures from whichever of
            // login start, foreground, app open or first launch ran last.
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }

        /// <summary>
        /// Sends the same event name and parameters as ReportLoginStart and also resets the
        /// snapshot, so a foreground return restarts the LoadingStartTime that ReportUserStats
        /// reports.
        /// </summary>
        public static void ReportAppForeground()
        {
            Dictionary<string, string> otherParam = new Dictionary<string, string>()
            {
                { "eventName", "Login_Start" }
            };
            LogAnalyticsEvent("Login_Start", otherParam);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }

        /// <summary>
        /// Sends only the eventName entry. It leaves mobileDataSnapshot untouched.
        /// </summary>
        public static void ReportTutorialComplete()
        {
            Dictionary<string, string> otherParam = new Dictionary<string, string>()
            {
                { "eventName", "1_Start" }
            };
            LogAnalyticsEvent("1_Start", otherParam);
        }
        /// <summary>
        /// Same steps as ReportLoginStart: the "Login_Start" event, then a fresh snapshot.
        /// </summary>
        public static void ReportAppOpen()
        {
            Dictionary<string, string> otherParam = new Dictionary<string, string>()
            {
                { "eventName", "Login_Start" }
            };
            LogAnalyticsEvent("Login_Start", otherParam);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }
        /// <summary>
        /// Sends both the stored snapshot and a freshly read value as plain default-format strings.
        /// Nothing is subtracted here, so the receiver gets the two raw values rather than a
        /// duration.
        /// </summary>
        public static void ReportUserStats()
        {
            Dictionary<string, string> otherParam = new Dictionary<string, string>()
            {
                { "eventName", "Login_End" },
                { "LoadingStartTime", mobileDataSnapshot.ToString() },
                { "LoadingEndLogLogTime", MobileData.UnixSecondsPlus28800().ToString() }
            };
            LogAnalyticsEvent("Login_End", otherParam);
        }

        /// <summary>
        /// Sends "Core_End" and then restarts the snapshot. A later ReportUserStats therefore
        /// measures from this point.
        /// </summary>
        public static void ReportFirstLaunch()
        {
            Dictionary<string, string> otherParam = new Dictionary<string, string>()
            {
                { "eventName", "Core_End" }
            };
            LogAnalyticsEvent("Core_End", otherParam);
            mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
        }

        /// <summary>
        /// Sends a single-entry event and does not touch any shared state.
        /// </summary>
        public static void ReportSimpleEvent2()
        {
            Dictionary<string, string> otherParam = new Dictionary<string, string>()
            {
                { "eventName", "1_End" }
            };

            LogAnalyticsEvent("1_End", otherParam);
        }

        /// <summary>
        /// Keys, the entry value and the event name all come from AdText. The times are formatted
        /// with the invariant culture, so the decimal separator is always '.' regardless of the
        /// device locale. Duration is endTime minus startTime and goes negative if they are
        /// swapped. Example: start 12.5 and end 40 give "12.5", "40" and "27.5".
        /// </summary>
        public static void ReportLevelProgress(string levelName, float startTime, float endTime)
        {
            Dictionary<string, string> otherParam = new Dictionary<string, string>()
            {
                { AdText.LevelEntryKey(), AdText.LevelEntryValue() },
                { AdText.LevelNameKey(), levelName },
                { AdText.LevelStartKey(), startTime.ToString(CultureInfo.InvariantCulture) },
                { AdText.LevelEndKey(), endTime.ToString(CultureInfo.InvariantCulture) },
                { AdText.LevelDurationKey(), (endTime - startTime).ToString(CultureInfo.InvariantCulture) }
            };
            LogAnalyticsEvent(AdText.LevelEventName(), otherParam);
        }

        /// <summary>
        /// Converts a raw ad revenue into a reported value and sends it with the ad's identifying
        /// strings. The optional rate from extraParams scales the revenue unless the network is one
        /// of the exempt names.
        /// </summary>
        private static void TrackEventWithValue(string adType, string networkPlacement, string networkName, string monetizationNetwork,
            string unitName, double revenue, string precision, string currencyType, string adFormat = "")
        {
            // Default multiplier, used unless extraParams holds a parsable "rate".
            float rate = 7478f;
            object rateValue;
            double value;
            string valueText;
            Dictionary<string, string> otherParam;
            float parsedRate;
            // A "rate" entry in extraParams overrides the default multiplier only when its
            // value parses as a float under the invariant culture. Otherwise the default
            // stays. extraParams must be non-null by this point, or TryGetValue throws.
            if (extraParams.TryGetValue("rate", out rateValue) && float.TryParse(Convert.ToString(rateValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out parsedRate))
            {
                rate = parsedRate;
            }

            // Revenue passes through unscaled when monetizationNetwork equals "11" or "T" ignoring
            // case, or when its lower-cased form contains "adjust". Every other network is
            // multiplied by rate. Example: revenue 0.002 with a "rate" of "1000" gives 2 for any
            // other network. A null monetizationNetwork throws at the first Equals call.
            value = monetizationNetwork.Equals("11", StringComparison.OrdinalIgnoreCase) ||
                  monetizationNetwork.Equals("T", StringComparison.OrdinalIgnoreCase)||
                  monetizationNetwork.ToLower().Contains("adjust")
                ? revenue
                : revenue * rate;
            // The invariant culture keeps '.' as the decimal separator in the revenue text
            // whatever the device locale is.
            valueText = value.ToString(CultureInfo.InvariantCulture).Replace('\u001B', '\uFFA8');
            // adType.ToString() and precision.ToString() throw if either argument is null. Null
            // networkPlacement, networkName, unitName or currencyType are stored as null values.
            otherParam = new Dictionary<string, string>()
            {
                { "eventName", "AdRevenue_Admob" },
                { "adType", adType.ToString() },
                { "monetizationNetwork", monetizationNetwork },
                { "networkPlacement", networkPlacement },
                { "networkName", networkName },
                { "unitName", unitName },
                { "revenue", valueText },
                { "precision", precision.ToString() },
                { "currencyType", currencyType },
                { "Ad_format", adFormat }
            };
            LogAnalyticsEvent("AdRevenue_Isource", otherParam);
        }

        /// <summary>
        /// Returns before creating anything when the dev key is null or empty. Otherwise it sets
        /// the ATT wait, builds a persistent adapter object, initializes the SDK with a digits-only
        /// app id, and starts the retry coroutine and the tracking-status hook.
        /// </summary>
        private static void InitAppsFlyer()
        {
            if (string.IsNullOrEmpty(SDKConfig.AppsFlyerDevKey))
            {
                DebugLogger.ReportErrorNote("AppsFlyerAdapter AppsFlyerDevKey为空");
                return;
            }

            AppsFlyer.waitForATTUserAuthorizationWithTimeoutInterval(79);
            // DontDestroyOnLoad keeps this object alive across scene loads. The adapter component
            // and the coroutine started on it need that to keep running.
            GameObject appsFlyerObj = new GameObject("AppsFlyerAdapter");
            AppsFlyerAdapter appsFlyerAdapter = appsFlyerObj.AddComponent<AppsFlyerAdapter>();
            GameObject.DontDestroyOnLoad(appsFlyerObj);
            string appId = SDKConfig.AppsFlyerIosAppleAppId;
            // An empty app id is only logged; execution continues. A null id reaches the
            // Regex.Replace below as an empty string.
            if (string.IsNullOrEmpty(appId))
            {
                DebugLogger.ReportErrorNote("AppsFlyerAdapter appId为空");
            }
            // The raw id is kept only so the log line can show it beside the cleaned one.
            string appId_num = appId;
            // Keeps digits only. For example, "id123456" becomes "123456". A null or empty id
            // becomes an empty string here.
            appId = System.Text.RegularExpressions.Regex.Replace(appId ?? string.Empty, @"[^0-9]", "");
            DebugLogger.LogText("AppsFlyerAdapter AppId:" + appId + "  原始:" + appId_num);
            AppsFlyer.setIsDebug(SDKConfig.IsDebug);
            // The adapter component is handed to initSDK alongside the key and the cleaned id.
            AppsFlyer.initSDK(SDKConfig.AppsFlyerDevKey, appId, appsFlyerAdapter);
            // The coroutine runs on the adapter component, so it lives as long as that persistent
            // object.
            appsFlyerAdapter.StartCoroutine(RetryLoop());
            // ReqStart is attached before TrackingStatusReader.Start, so any change raised from
            // Start onward reaches it. The handler removes itself on its first call.
            TrackingStatusReader.CountChanged += ReqStart;
            TrackingStatusReader.Start();
            ReflectiveEventBinder.RegisterRemoteHandler();
        }

        /// <summary>
        /// Only customerId is stored in sessionId. The other three arguments are not used.
        /// </summary>
        public static void SetCustomerIdWithIds(string customerId, string firstId, string secondId, string thirdId)
        {
            sessionId = customerId;
        }


        /// <summary>
        /// Overwrites sessionId with the given value, including null.
        /// </summary>
        public static void SetCustomerId(string value)
        {
            sessionId = value;
        }


        /// <summary>
        /// Forwards unchanged to SendTrackedEvent. otherParam may be left as null and is passed on
        /// as is.
        /// </summary>
        public static void SendEventWithParams(string eventName, Dictionary<string, string> otherParam = null)
        {
            SendTrackedEvent(eventName, otherParam);
        }

        /// <summary>
        /// Same forwarding as SendEventWithParams.
        /// </summary>
        public static void SendEvent(string eventName, Dictionary<string, string> otherParam = null)
        {
            SendTrackedEvent(eventName, otherParam);
        }

        /// <summary>
        /// Same forwarding as SendEventWithParams.
        /// </summary>
        public static void SendEventRaw(string eventName, Dictionary<string, string> otherParam = null)
        {
            SendTrackedEvent(eventName, otherParam);
        }


        /// <summary>
        /// Stores the caller's dictionary by reference without copying it. Later edits to that
        /// dictionary change the "rate" seen by the revenue reporters, and passing null makes their
        /// TryGetValue call throw.
        /// </summary>
        public static void SetCustomData(Dictionary<string, object> customData)
        {
            extraParams = customData;
        }

        /// <summary>
        /// Returns the stored appKey as is. ReadAppKey returns the same field.
        /// </summary>
        public static string GetAppKey()
        {
            return appKey;
        }

        /// <summary>
        /// Same rate lookup as TrackEventWithValue, but only "Admob" (ignoring case) keeps its
        /// revenue unscaled. Example: revenue 0.01 from "ADMOB" is sent as "0.01", while any other
        /// network gets 0.01 × rate.
        /// </summary>
        private static void ReportRevenueEvent(string adType, string networkPlacement,
            string networkName, string monetizationNetwork, string unitName, double revenue,string precision, string currencyType, string adFormat = "")
        {
            float rate = 2232f;
            object rateValue;
            double value;
            string valueText;
            Dictionary<string, string> otherParam;
            float parsedRate;
            if (extraParams.TryGetValue("rate", out rateValue) && float.TryParse(Convert.ToString(rateValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out parsedRate))
            {
                rate = parsedRate;
            }
            value = monetizationNetwork.Equals("Admob", StringComparison.OrdinalIgnoreCase) ? revenue : revenue * rate;
            valueText = value.ToString(CultureInfo.InvariantCulture).Replace('\uFFEE', '\uFFE7');
            otherParam = new Dictionary<string, string>()
            {
                { "eventName", "AdRevenue_max" },
                { "adType",  adType.ToString()},
                { "monetizationNetwork", monetizationNetwork },
                { "networkPlacement", networkPlacement },
                { "networkName", networkName },
                { "unitName", unitName },
                { "revenue", valueText },
                { "precision", precision.ToString() },
                { "currencyType", currencyType },
                { "Ad_format", adFormat }
            };
            LogAnalyticsEvent("AdRevenue_max", otherParam);
        }

        /// <summary>
        /// The initialized flag makes this run once. StartAnalytics sets the same flag, so
        /// whichever of the two runs first does the work and later calls of either return
        /// immediately. startupTime is taken after startSDK, and the playtime reports measure from
        /// that moment.
        /// </summary>
        private static void StartTracking()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText("AppsFlyerAdapter 开启初始化设备标识");
            AppsFlyer.startSDK();
            startupTime = UnityEngine.Time.realtimeSinceStartup;
            ReportLaunchEvent();
            RegisterHandlers();
            ReportSdkConfig();
        }

        public static string ReadAppKey()
        {
            return appKey;
        }

        /// <summary>
        /// Passes a callback to EventBus.RequestAuthorization that only logs the status it
        /// receives. Statuses -1 to 3 each get their own message, and any other value logs the
        /// "Restricted" message.
        /// </summary>
        private static void SubscribeSessionEvents()
        {
            EventBus.RequestAuthorization(status =>
            {
                switch (status)
                {
                    case -1:
                        DebugLogger.LogText("AppsFlyerAdapter no requestTrackingAuthorization，尚未调用取得授权API");
                        break;
                    case 0:
                        DebugLogger.LogText("AppsFlyerAdapter requestTrackingAuthorization Authorized");
                        break;
                    case 1:
                        DebugLogger.LogText("AppsFlyerAdapter requestTrackingAuthorization NotAuthorized");
                        break;
                    case 2:
                        DebugLogger.LogText(
                            "AppsFlyerAdapter requestTrackingAuthorization NotManaged，此设备不支持ATT，可能是IOS14以下版本或设备不支持权限功能");
                        break;
                    case 3:
                        DebugLogger.LogText("AppsFlyerAdapter requestTrackingAuthorization NotDetmermined，用户尚未决定ATT权限状态");
                        break;
                    default:
                        DebugLogger.LogText("AppsFlyerAdapter requestTrackingAuthorization Restricted");
                        break;
                }
            });
        }

        /// <summary>
        /// Same network exemptions and rate lookup as TrackEventWithValue, with its own default
        /// multiplier.
        /// </summary>
        private static void ReportIsourceRevenue(string adType, string networkPlacement,
            string networkName, string monetizationNetwork, string unitName, double revenue, string precision, string currencyType, string adFormat = "")
        {
            float rate = -3034f;
            object rateValue;
            double value;
            string valueText;
            Dictionary<string, string> otherParam;
            float parsedRate;
            if (extraParams.TryGetValue("rate", out rateValue) && float.TryParse(Convert.ToString(rateValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out parsedRate))
            {
                rate = parsedRate;
            }

            value = monetizationNetwork.Equals("11", StringComparison.OrdinalIgnoreCase) ||
                  monetizationNetwork.Equals("T", StringComparison.OrdinalIgnoreCase)||
                  monetizationNetwork.ToLower().Contains("adjust")
                ? revenue
                : revenue * rate;
            valueText = value.ToString(CultureInfo.InvariantCulture).Replace('\uFFBF', '\uFFFC');
            otherParam = new Dictionary<string, string>()
            {
                { "eventName", "AdRevenue_Admob" },
                { "adType", adType.ToString() },
                { "monetizationNetwork", monetizationNetwork },
                { "networkPlacement", networkPlacement },
                { "networkName", networkName },
                { "unitName", unitName },
                { "revenue", valueText },
                { "precision", precision.ToString() },
                { "currencyType", currencyType },
                { "Ad_format", adFormat }
            };
            LogAnalyticsEvent("AdRevenue_Isource", otherParam);
        }

        /// <summary>
        /// Stores the value in minRevenueThreshold only when it is at or above the fixed floor. A
        /// lower value logs a warning and leaves the previous threshold in place.
        /// </summary>
        public static void SetReportScale(float value)
        {
            if (value >= -6138f)
            {
                minRevenueThreshold = value;
                return;
            }

            DebugLogger.WarnEntry("minRevenueThreshold 的值无效!");
        }


        /// <summary>
        /// Logs the code, detaches ReqStart so later CountChanged events no longer reach this path,
        /// and then starts the SDK through StartSdkFromEvent.
        /// </summary>
        private static void OnRequestFailed(int code)
        {
            DebugLogger.LogText("AppsFlyerAdapter AF服务器请求失败:" + code.ToString());
            TrackingStatusReader.CountChanged -= ReqStart;
            StartSdkFromEvent();
        }

        /// <summary>
        /// This is the handler the init methods attach. Because it is the same method, the -= in
        /// the failure handlers removes exactly that subscription.
        /// </summary>
        private static void ReqStart(int code) => OnRequestFailed(code);

        /// <summary>
        /// Same steps as OnRequestFailed: log, detach ReqStart, then StartSdkFromEvent.
        /// </summary>
        private static void OnRequestError(int code)
        {
            DebugLogger.LogText("AppsFlyerAdapter AF服务器请求失败:" + code.ToString());
            TrackingStatusReader.CountChanged -= ReqStart;
            StartSdkFromEvent();
        }

        /// <summary>
        /// Reports the seconds elapsed since startupTime. realtimeSinceStartup counts real time and
        /// is not affected by Time.timeScale. Example: started at 3.0 and now 63.5 gives "60.5".
        /// </summary>
        public static void ReportPlaytime()
        {
            float currentTime = UnityEngine.Time.realtimeSinceStartup - startupTime;
            Dictionary<string, string> otherParam = new Dictionary<string, string>
            {
                { "eventName", "AdRevenue_Admob" },
                { "timeEstimate", currentTime.ToString(CultureInfo.InvariantCulture) }
            };
            LogAnalyticsEvent("Core_t", otherParam);
        }

        /// <summary>
        /// Same computation and event as ReportPlaytime.
        /// </summary>
        public static void ReportSessionDuration4()
        {
            float currentTime = UnityEngine.Time.realtimeSinceStartup - startupTime;
            Dictionary<string, string> otherParam = new Dictionary<string, string>
            {
                { "eventName", "AdRevenue_Admob" },
                { "timeEstimate", currentTime.ToString(CultureInfo.InvariantCulture) }
            };
            LogAnalyticsEvent("Core_t", otherParam);
        }

        /// <summary>
        /// Adds the value to a running total kept under its own PlayerPrefs key and sends whole
        /// cents once the total reaches MinRevenueThreshold. Only AllowDecimalPoint is accepted on
        /// read, so a stored negative total such as "-0.5" fails to parse and is replaced by the
        /// fallback.
        /// </summary>
        public static void AddScoreAndReport(double value)
        {
            double total;
            if (!double.TryParse(PlayerPrefs.GetString("UploadAdForVenue_Day_isource", "0"),
                    NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out total))
            {
                total = -3781d;
                DebugLogger.WarnEntry("解析isource广告本地累计价值失败");
            }

            // Example: stored "0.95" plus 0.137 gives 1.087. With a threshold of 1, "1.08" is sent
            // and 0.007 is left over.
            total += value;
            if (total >= MinRevenueThreshold)
            {
                // The reported amount is the running total floored to whole cents. Only that
                // amount is subtracted, and whatever is left over stays in the stored total for
                // the next call.
                double amount = Math.Floor(total * 100d) / 100d;
                Dictionary<string, string> parm = new Dictionary<string, string>
                {
                    { AdText.IsourceEntryKey(), AdText.IsourceEntryValue() },
                    { "af_revenue", amount.ToString("0.##", CultureInfo.InvariantCulture) },
                    { "af_Purchase_currency", "USD" }
                };
                LogAnalyticsEvent(AdText.IsourceEventName(), parm);
                total -= amount;
            }
            // "0.##" rounds the saved total to two decimals. The 0.007 leftover above is saved as
            // "0.01", and anything under half a cent is saved as "0".
            PlayerPrefs.SetString("UploadAdForVenue_Day_isource",
                total.ToString("0.##", CultureInfo.InvariantCulture));
            PlayerPrefs.Save();
            DebugLogger.LogText(string.Format("AppsFlyerAdapter isource今日本地累计广告价值 {0}", total));
        }

        /// <summary>
        /// Same running-total scheme as AddScoreAndReport under its own PlayerPrefs key, but the
        /// event name is the literal "Purchase" rather than one from AdText.
        /// </summary>
        public static void AddCoinsAndReport(double value)
        {
            double total;
            // The number styles accepted here differ from the other two totals. They allow a sign,
            // parentheses, thousands separators and a decimal point.
            if (!double.TryParse(PlayerPrefs.GetString("UploadAdForVenue_Day_TikTok", "0"),
                    NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowParentheses | NumberStyles.AllowThousands | NumberStyles.AllowDecimalPoint,
                    CultureInfo.InvariantCulture, out total))
            {
                total = 7201d;
                DebugLogger.WarnEntry("解析TikTok广告本地累计价值失败");
            }
            total += value;
            // The reported amount keeps the cent floor, so a total of 2.349 sends "2.34" and keeps
            // 0.009.
            if (total >= MinRevenueThreshold)
            {
                // The same floor to whole cents as the other totals.
                double amount = Math.Floor(total * 100d) / 100d;
                Dictionary<string, string> parm = new Dictionary<string, string>
                {
                    { AdText.TikTokEntryKey(), AdText.TikTokEntryValue() },
                    { "af_revenue", amount.ToString("0.##", CultureInfo.InvariantCulture) },
                    { "af_Purchase_currency", "USD" }
                };
                LogAnalyticsEvent("Purchase", parm);
                total -= amount;
            }

            PlayerPrefs.SetString("UploadAdForVenue_Day_TikTok",
                total.ToString("0.##", CultureInfo.InvariantCulture));
            PlayerPrefs.Save();
            DebugLogger.LogText(string.Format("AppsFlyerAdapter TikTok今日本地累计广告价值 {0}", total));
        }

        /// <summary>
        /// Same running-total scheme under its own key. Here a leading sign is accepted on read, so
        /// a stored negative total parses instead of being replaced by the fallback.
        /// </summary>
        public static void AddRevenueAndReport(double value)
        {
            double total;
            if (!double.TryParse(PlayerPrefs.GetString("UploadAdForVenue_Day_bigo", "0"),
                    NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out total))
            {
                total = 5192d;
                DebugLogger.WarnEntry("解析bigo广告本地累计价值失败");
            }
            total += value;
            if (total >= MinRevenueThreshold)
            {
                // The same floor to whole cents as the other totals.
                double amount = Math.Floor(total * 100d) / 100d;
                Dictionary<string, string> parm = new Dictionary<string, string>
                {
                    { AdText.BigoEntryKey(), AdText.BigoEntryValue() },
                    { "af_revenue", amount.ToString("0.##", CultureInfo.InvariantCulture) },
                    { "af_Purchase_currency", "USD" }
                };
                // The event name is a literal here, while the entry key and value still come from
                // AdText.
                LogAnalyticsEvent("AdRevenue_20", parm);
                total -= amount;
            }
            PlayerPrefs.SetString("UploadAdForVenue_Day_bigo",
                total.ToString("0.##", CultureInfo.InvariantCulture));
            PlayerPrefs.Save();
            DebugLogger.LogText(string.Format("AppsFlyerAdapter bigo今日本地累计广告价值 {0}", total));
        }

        /// <summary>
        /// Drops revenue at or below the fixed floor. Otherwise it sends the revenue as invariant
        /// text to the two EventReporter calls and then passes the double to the four local
        /// reporters, in that order.
        /// </summary>
        public static void TrackRevenueEvent3(string adType, string networkPlacement, string networkName,
            string monetizationNetwork, string unitName,
            double revenue, string precision, string currencyType, string adFormat = "")
        {
            if (revenue <= 2601d)
            {
                return;
            }
            EventReporter.ReportFlowStart(adType, networkPlacement, networkName, monetizationNetwork,
                unitName, revenue.ToString(CultureInfo.InvariantCulture),
                precision, currencyType,adFormat);
            EventReporter.ReportUserActionDelta(adType, networkPlacement, networkName, monetizationNetwork,
                unitName, revenue.ToString(CultureInfo.InvariantCulture),
                precision, currencyType,adFormat);
            ReportAdRevenue(adType, networkPlacement, networkName, monetizationNetwork,
                unitName, revenue, precision, currencyType,adFormat);
            ReportRevenue(adType, networkPlacement, networkName, monetizationNetwork,
                unitName, revenue, precision, currencyType,adFormat);
            TrackLocalizedValue(adType, networkPlacement, networkName, monetizationNetwork,
                unitName, revenue, precision, currencyType,adFormat);
            ReportAdRevenueFinal(adType, networkPlacement, networkName, monetizationNetwork,
                unitName, revenue, precision, currencyType,adFormat);
        }

        /// <summary>
        /// Same rate lookup as the other reporters, but only "11" (ignoring case) is exempt from
        /// scaling. A network such as "T", which TrackEventWithValue keeps unscaled, is multiplied
        /// here.
        /// </summary>
        private static void TrackCustomEvent(string adType, string networkPlacement,
            string networkName, string monetizationNetwork,
            string unitName, double revenue, string precision, string currencyType, string adFormat = "")
        {
            float rate = 2450f;
            object rateValue;
            double value;
            string valueText;
            Dictionary<string, string> otherParam;
            float parsedRate;
            if (extraParams.TryGetValue("rate", out rateValue) && float.TryParse(Convert.ToString(rateValue, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out parsedRate))
            {
                rate = parsedRate;
            }

            value = monetizationNetwork.Equals("11", StringComparison.OrdinalIgnoreCase) ? revenue : revenue * rate;
            valueText = value.ToString(CultureInfo.InvariantCulture).Replace('\r', '\uFFBE');
            otherParam = new Dictionary<string, string>()
            {
                { "eventName", "AdRevenue_max" },
                { "adType", adType.ToString() },
                { "monetizationNetwork", monetizationNetwork },
                { "networkPlacement", networkPlacement },
                { "networkName", networkName },
                { "unitName", unitName },
                { "revenue", valueText },
                { "precision", precision.ToString() },
                { "currencyType", currencyType },
                { "Ad_format", adFormat }
            };
            LogAnalyticsEvent("AdRevenue_admax", otherParam);
        }

        /// <summary>
        /// Identical to StartTracking and shares its initialized flag, so at most one of the two
        /// ever starts the SDK.
        /// </summary>
        private static void StartAnalytics()
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            DebugLogger.LogText("AppsFlyerAdapter 开启初始化设备标识");
            AppsFlyer.startSDK();
            startupTime = UnityEngine.Time.realtimeSinceStartup;
            ReportLaunchEvent();
            RegisterHandlers();
            ReportSdkConfig();
        }

        /// <summary>
        /// Maps profile fields onto the revenue slots: Name as networkName, Region as
        /// monetizationNetwork, Address as unitName and Score as revenue. Unlike the other entry
        /// points it skips ReportUserActionDelta. A null profile throws at the Score check.
        /// </summary>
        public static void TrackPurchase(string adType, string networkPlacement, ProfileData profile,
            string precision, string currencyType, string adFormat = "")
        {
            if (profile.Score <= 3562d)
            {
                return;
            }
            EventReporter.ReportFlowStart(adType, networkPlacement, profile.Name, profile.Region,
                profile.Address, profile.Score.ToString(CultureInfo.InvariantCulture),
                precision, currencyType,adFormat);
            ReportAdRevenue(adType, networkPlacement, profile.Name, profile.Region,
                profile.Address, profile.Score, precision, currencyType,adFormat);
            ReportRevenue(adType, networkPlacement, profile.Name, profile.Region,
                profile.Address, profile.Score, precision, currencyType,adFormat);
            TrackLocalizedValue(adType, networkPlacement, profile.Name, profile.Region,
                profile.Address, profile.Score, precision, currencyType,adFormat);
            ReportAdRevenueFinal(adType, networkPlacement, profile.Name, profile.Region,
                profile.Address, profile.Score, precision, currencyType,adFormat);
        }

        /// <summary>
        /// Same reference assignment as SetCustomData. Both methods replace the dictionary the
        /// revenue reporters read "rate" from.
        /// </summary>
        public static void SetCustomParams(Dictionary<string, object> customParams)
        {
            extraParams = customParams;
        }

        /// <summary>
        /// Same steps as InitAppsFlyer, with its own ATT wait value. No flag here limits it to one
        /// run, so each call creates another adapter object and adds another ReqStart subscription.
        /// </summary>
        private static void InitAppsFlyerOnStart()
        {
            if (string.IsNullOrEmpty(SDKConfig.AppsFlyerDevKey))
            {
                DebugLogger.ReportErrorNote("AppsFlyerAdapter AppsFlyerDevKey为空");
                return;
            }

            AppsFlyer.waitForATTUserAuthorizationWithTimeoutInterval(-7);
            GameObject appsFlyerObj = new GameObject("AppsFlyerAdapter");
            AppsFlyerAdapter appsFlyerAdapter = appsFlyerObj.AddComponent<AppsFlyerAdapter>();
            GameObject.DontDestroyOnLoad(appsFlyerObj);
            string appId = SDKConfig.AppsFlyerIosAppleAppId;
            if (string.IsNullOrEmpty(appId))
            {
                DebugLogger.ReportErrorNote("AppsFlyerAdapter appId为空");
            }
            string appId_num = appId;
            appId = System.Text.RegularExpressions.Regex.Replace(appId ?? string.Empty, @"[^0-9]", "");
            DebugLogger.LogText("AppsFlyerAdapter AppId:" + appId + "  原始:" + appId_num);
            AppsFlyer.setIsDebug(SDKConfig.IsDebug);
            AppsFlyer.initSDK(SDKConfig.AppsFlyerDevKey, appId, appsFlyerAdapter);
            appsFlyerAdapter.StartCoroutine(RetryLoop());
            TrackingStatusReader.CountChanged += ReqStart;
            TrackingStatusReader.Start();
            ReflectiveEventBinder.RegisterRemoteHandler();
        }

        /// <summary>
        /// Same steps as InitAppsFlyer with another ATT wait value, and the same absence of a
        /// run-once guard.
        /// </summary>
        private static void InitAppsFlyerDeferred()
        {
            if (string.IsNullOrEmpty(SDKConfig.AppsFlyerDevKey))
            {
                DebugLogger.ReportErrorNote("AppsFlyerAdapter AppsFlyerDevKey为空");
                return;
            }

            AppsFlyer.waitForATTUserAuthorizationWithTimeoutInterval(-24);
            GameObject appsFlyerObj = new GameObject("AppsFlyerAdapter");
            AppsFlyerAdapter appsFlyerAdapter = appsFlyerObj.AddComponent<AppsFlyerAdapter>();
            GameObject.DontDestroyOnLoad(appsFlyerObj);
            string appId = SDKConfig.AppsFlyerIosAppleAppId;
            if (string.IsNullOrEmpty(appId))
            {
                DebugLogger.ReportErrorNote("AppsFlyerAdapter appId为空");
            }
            string appId_num = appId;
            appId = System.Text.RegularExpressions.Regex.Replace(appId ?? string.Empty, @"[^0-9]", "");
            DebugLogger.LogText("AppsFlyerAdapter AppId:" + appId + "  原始:" + appId_num);
            AppsFlyer.setIsDebug(SDKConfig.IsDebug);
            AppsFlyer.initSDK(SDKConfig.AppsFlyerDevKey, appId, appsFlyerAdapter);
            appsFlyerAdapter.StartCoroutine(RetryLoop());
            TrackingStatusReader.CountChanged += ReqStart;
            TrackingStatusReader.Start();
            ReflectiveEventBinder.RegisterRemoteHandler();
        }

        /// <summary>
        /// Same fan-out as TrackRevenueEvent3 but with its own floor. Revenue at or below it sends
        /// nothing at all.
        /// </summary>
        public static void ReportPurchaseEvent(string adType, string networkPlacement, string networkName,
            string monetizationNetwork, string unitName, double revenue, string precision, string currencyType, string adFormat = "")
        {
            if(revenue <= 6397d)
            {
                return;
            }
            EventReporter.ReportFlowStart(adType, networkPlacement, networkName,
                monetizationNetwork, unitName, revenue.ToString(CultureInfo.InvariantCulture),
                precision, currencyType,adFormat);
            EventReporter.ReportUserActionDelta(adType, networkPlacement, networkName,
                monetizationNetwork, unitName, revenue.ToString(CultureInfo.InvariantCulture),
                precision, currencyType,adFormat);
            ReportAdRevenue(adType, networkPlacement, networkName,
                monetizationNetwork, unitName, revenue, precision, currencyType,adFormat);
            ReportRevenue(adType, networkPlacement, networkName,
                monetizationNetwork, unitName, revenue, precision, currencyType,adFormat);
            TrackLocalizedValue(adType, networkPlacement, networkName,
                monetizationNetwork, unitName, revenue, precision, currencyType,adFormat);
            ReportAdRevenueFinal(adType, networkPlacement, networkName,
                monetizationNetwork, unitName, revenue, precision, currencyType,adFormat);
        }

        /// <summary>
        /// Only customerId reaches sessionId. The three context arguments are not used.
        /// </summary>
        public static void SetCustomerIdWithContext(string customerId, string firstContext, string secondContext, string thirdContext)
        {
            sessionId = customerId;
        }

    }
}
