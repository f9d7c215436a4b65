using UnityEngine;

/// <summary>The clock the AdSdk ad units time their loads and shows with.</summary>
public static class TimeSource
{
    public static float Now => Time.realtimeSinceStartup;
    public static float T4aAPPiO => Time.realtimeSinceStartup;
}
