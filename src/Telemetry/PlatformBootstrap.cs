namespace Telemetry
{
	/// <summary>
	/// The platform setup the entry class runs first: the push and crash-report start (Firebase
	/// dependency check, messaging and Crashlytics), which stands in AdSdk as PushBootstrap.
	/// </summary>
	public static class PlatformBootstrap
	{
		public static void Setup() => AdSdk.PushBootstrap.StartDependencyCheck();
	}
}
