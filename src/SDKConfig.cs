using System.Collections.Generic;

/// <summary>
/// The SDK's own settings, read by both copies of the SDK. Plain sample values: a game replaces
/// the ids with its own. Remote config overwrites some of them at run time.
/// </summary>
public class SDKConfig
{
    public static SDKConfig Instance { get; } = new SDKConfig();

    public bool isPrintLog = true;
    public bool isDebug = true;
    public string toponAppId = "sample-topon-app-id";
    public string toponAppkey = "sample-topon-app-key";
    public string toponVideoUnitId = "sample-topon-video-unit";
    public string toponInterUnitId = "sample-topon-inter-unit";
    public string videoUnitId = "sample-max-video-unit";
    public string interUnitId = "sample-max-inter-unit";

    public static bool IsPrintLog { get => Instance.isPrintLog; set => Instance.isPrintLog = value; }
    public static bool IsDebug { get => Instance.isDebug; set => Instance.isDebug = value; }

    public static string AppsFlyerDevKey = "sample-appsflyer-dev-key";
    public static string AppsFlyerIosAppleAppId = "id000000000";
    public static string LogReportUrl = "log-report";

    public static string AdmobAppId = "sample-admob-app-id";
    public static string AdmobSplashUnitId = "sample-admob-splash-unit";
    public static string AdmobInterUnitId = "sample-admob-inter-unit";
    public static string AdmobVideoUnitId = "sample-admob-video-unit";

    public static string BigoSplashUnitId = "sample-bigo-splash-unit";
    public static List<string> BigoInterUnitId = new List<string> { "sample-bigo-inter-unit" };
    public static List<string> BigoVideoUnitId = new List<string> { "sample-bigo-video-unit" };

    public static string KwaiAppId = "sample-kwai-app-id";
    public static List<string> KwaiInterUnitId = new List<string> { "sample-kwai-inter-unit" };
    public static List<string> KwaiVideoUnitId = new List<string> { "sample-kwai-video-unit" };

    public static string MaxAppKey = "sample-max-sdk-key";
    public static string SplashUnitID = "sample-max-appopen-unit";
    public static string BannerUnitId = "sample-max-banner-unit";
    public static string InterUnitId => Instance.interUnitId;
    public static string VideoUnitId => Instance.videoUnitId;

    public static string ToponAppId => Instance.toponAppId;
    public static string ToponAppkey => Instance.toponAppkey;
    public static string ToponInterUnitId => Instance.toponInterUnitId;
    public static string ToponVideoUnitId => Instance.toponVideoUnitId;
}
