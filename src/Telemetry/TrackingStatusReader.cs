/*
 * Requests App Tracking Transparency authorization and reports the resulting status to
 * CountChanged subscribers. Start fires the native request, then runs a coroutine through
 * IEnumeratorTool that waits until the status is determined and raises the event with it cast to
 * int. RequestStatus, oLUbRzsr and Refresh simply call Start, and each call starts its own
 * coroutine and so raises its own event. The numbered ReadTrackingStatus methods all return the
 * same current status.
 */
namespace Telemetry
{
	using System;
	using System.Collections;
	using Unity.Advertisement.IosSupport;
	using UnityEngine;

	public class TrackingStatusReader
	{
		/// <summary>
		/// Raised once the tracking authorization is answered, with the status as an int.
		/// </summary>
		public static event Action<int> CountChanged;

		/// <summary>
		/// Asks for tracking authorization and raises CountChanged once the status is determined
		/// (at once where no one is asked: only iOS asks the user).
		/// </summary>
		public static void Start()
		{
			ATTrackingStatusBinding.RequestAuthorizationTracking();
			IEnumeratorTool.Run(WaitForStatus());
		}

		public static void RequestStatus() => Start();

		public static void oLUbRzsr() => Start();

		public static void Refresh() => Start();

		/// <summary>
		/// Yielding null waits one frame between checks, so the polling spans frames without
		/// blocking, and the coroutine ends after raising the event once.
		/// </summary>
		private static IEnumerator WaitForStatus()
		{
			// On any platform other than IPhonePlayer this condition is false at once, so the
			// event is raised without yielding; on iPhone the loop keeps waiting for as long as
			// the status stays NOT_DETERMINED.
			while (Application.platform == RuntimePlatform.IPhonePlayer && ReadTrackingStatusFirst() == ATTrackingStatusBinding.AuthorizationTrackingStatus.NOT_DETERMINED)
			{
				yield return null;
			}
			// The status is read again here rather than reused from the loop, and the
			// null-conditional call skips raising when nothing is subscribed.
			CountChanged?.Invoke((int)ReadTrackingStatusFirst());
		}

		/// <summary>
		/// Queries the binding on every call with no caching, so the value reflects any answer
		/// given since the last read.
		/// </summary>
		public static ATTrackingStatusBinding.AuthorizationTrackingStatus ReadTrackingStatusFirst()
		{
			return ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
		}

		/// <summary>
		/// Returns exactly what ReadTrackingStatusFirst returns; every numbered reader through
		/// Sixteenth makes the same single call.
		/// </summary>
		public static ATTrackingStatusBinding.AuthorizationTrackingStatus ReadTrackingStatusSecond()
		{
			return ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
		}

		public static ATTrackingStatusBinding.AuthorizationTrackingStatus ReadTrackingStatusThird()
		{
			return ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
		}

		public static ATTrackingStatusBinding.AuthorizationTrackingStatus ReadTrackingStatusFourth()
		{
			return ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
		}

		public static ATTrackingStatusBinding.AuthorizationTrackingStatus ReadTrackingStatusFifth()
		{
			return ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
		}

		public static ATTrackingStatusBinding.AuthorizationTrackingStatus ReadTrackingStatusSixth()
		{
			return ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
		}

		public static ATTrackingStatusBinding.AuthorizationTrackingStatus ReadTrackingStatusSeventh()
		{
			return ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
		}

		public static ATTrackingStatusBinding.AuthorizationTrackingStatus ReadTrackingStatusEighth()
		{
			return ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
		}

		public static ATTrackingStatusBinding.AuthorizationTrackingStatus ReadTrackingStatusNinth()
		{
			return ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
		}

		public static ATTrackingStatusBinding.AuthorizationTrackingStatus ReadTrackingStatusTenth()
		{
			return ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
		}

		public static ATTrackingStatusBinding.AuthorizationTrackingStatus ReadTrackingStatusEleventh()
		{
			return ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
		}

		public static ATTrackingStatusBinding.AuthorizationTrackingStatus ReadTrackingStatusTwelfth()
		{
			return ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
		}

		public static ATTrackingStatusBinding.AuthorizationTrackingStatus ReadTrackingStatusThirteenth()
		{
			return ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
		}

		public static ATTrackingStatusBinding.AuthorizationTrackingStatus ReadTrackingStatusFourteenth()
		{
			return ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
		}

		public static ATTrackingStatusBinding.AuthorizationTrackingStatus ReadTrackingStatusFifteenth()
		{
			return ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
		}

		public static ATTrackingStatusBinding.AuthorizationTrackingStatus ReadTrackingStatusSixteenth()
		{
			return ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
		}
	}
}
