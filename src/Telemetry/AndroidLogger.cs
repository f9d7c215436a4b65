/*
 * Routes tagged log messages by platform. In the editor every report method returns without
 * logging anything. On Android each one calls a static Java method, named by
 * Localization.EventKeys, on a logger class that the static constructor loads once. On other
 * players it falls back to Unity's Debug log, joining the prefix, tag, separator and message.
 */
using UnityEngine;

namespace Telemetry
{
	public class AndroidLogger
	{
		public static void ReportInfo07(string tag, string message)
		{
			if (Application.isEditor)
			{
				return;
			}
			if (Application.platform == RuntimePlatform.Android)
			{
				// The int that the Java call returns is discarded.
				loggerClass.CallStatic<int>(Localization.EventKeys.Info07Method(), tag, message);
				return;
			}
			Debug.Log(Localization.EventKeys.LogPrefix() + tag + Localization.EventKeys.LogSeparator() + message);
		}

		public static void ReportInfo09(string tag, string message)
		{
			if (Application.isEditor)
			{
				return;
			}
			if (Application.platform == RuntimePlatform.Android)
			{
				loggerClass.CallStatic<int>(Localization.EventKeys.Info09Method(), tag, message);
				return;
			}
			Debug.Log(Localization.EventKeys.LogPrefix() + tag + Localization.EventKeys.LogSeparator() + message);
		}

		public static void ReportInfo26(string tag, string message)
		{
			if (Application.isEditor)
			{
				return;
			}
			if (Application.platform == RuntimePlatform.Android)
			{
				loggerClass.CallStatic<int>(Localization.EventKeys.Info26Method(), tag, message);
				return;
			}
			Debug.Log(Localization.EventKeys.LogPrefix() + tag + Localization.EventKeys.LogSeparator() + message);
		}

		public static void ReportWarning11(string tag, string message)
		{
			if (Application.isEditor)
			{
				return;
			}
			if (Application.platform == RuntimePlatform.Android)
			{
				loggerClass.CallStatic<int>(Localization.EventKeys.Warning11Method(), tag, message);
				return;
			}
			Debug.LogWarning(Localization.EventKeys.LogPrefix() + tag + Localization.EventKeys.LogSeparator() + message);
		}

		public static void ReportErrorWithTrace04(string tag, string message)
		{
			if (Application.isEditor)
			{
				return;
			}
			if (Application.platform == RuntimePlatform.Android)
			{
				// Skips two frames, this method and its direct caller, and requests file and line
				// info, so the trace begins at the caller's caller.
				System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace(2, true);
				string s = stackTrace.ToString();
				// Only the Android path carries the trace; the Debug.LogError fallback below logs
				// the message alone.
				string param = message + Localization.EventKeys.StackTraceSeparator() + s;
				loggerClass.CallStatic<int>(Localization.EventKeys.ErrorMethod(), tag, param);
				return;
			}
			Debug.LogError(Localization.EventKeys.LogPrefix() + tag + Localization.EventKeys.LogSeparator() + message);
		}

		/// <summary>
		/// The fields are set only on Android, so loggerClass stays null elsewhere; the report
		/// methods read it only inside their Android branch.
		/// </summary>
		static AndroidLogger()
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				loggerClass = new AndroidJavaClass(Localization.EventKeys.LoggerClassName());
				unityPlayerClass = new AndroidJavaClass(Localization.EventKeys.UnityPlayerClassName());
				currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>(Localization.EventKeys.CurrentActivityField());
			}
		}

		private static AndroidJavaClass loggerClass;

		private static AndroidJavaClass unityPlayerClass;

		private static AndroidJavaObject currentActivity;
	}
}
