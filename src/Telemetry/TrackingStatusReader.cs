namespace Telemetry
{
	using System;
	using Unity.Advertisement.IosSupport;

	/// <summary>
	/// Reads the device's ad-tracking authorization status through the iOS support binding.
	/// </summary>
	public class TrackingStatusReader
	{
		/// <summary>
		/// Nothing in this class raises CountChanged, and the int it carries is not defined here.
		/// </summary>
		public static event Action<int> CountChanged;

		/// <summary>
		/// All sixteen Read methods make the same call and return its current status. Nothing is
		/// cached, so two calls can differ if the user changes the permission in between.
		/// </summary>
		public static ATTrackingStatusBinding.AuthorizationTrackingStatus ReadTrackingStatusFirst()
		{
			return ATTrackingStatusBinding.GetAuthorizationTrackingStatus();
		}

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
