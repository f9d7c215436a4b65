/*
 * Gathers the ad units that several network managers deliver into three shared static lists, and
 * chooses among them when the game asks for an ad. Init wires the loader, the priced-ad sources
 * and the config event to AdEventHandlers, whose methods append incoming units. Once the config
 * arrives, RefreshAds starts NetUtil, AdmobManager and TopOnAdapter, each with a further handler.
 * The Is…Ready checks and the Show methods read those lists and rank loaded units by session
 * Score. A load failure cancels any pending reload before RetryLoad schedules a new one.
 */
namespace Telemetry
{

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using UnityEngine;

	public partial class EvleRex_AdHelper : MonoBehaviour
	{
		/// <summary>
		/// The units the managers deliver: interstitials, rewarded units, splash and app-open units.
		/// </summary>
		public static List<SessionBehaviour> Behaviours = new List<SessionBehaviour>();
		/// <summary>
		/// Rewarded units that ShowRewardVideo ranks and IsVideoReady scans; handlers append here
		/// with no duplicate check, so a unit delivered twice is held twice.
		/// </summary>
		public static List<AdControllerBase> Controllers = new List<AdControllerBase>();
		/// <summary>
		/// Splash and app-open units; ShowSplash takes the first loaded one in the order they were
		/// added, with no ranking.
		/// </summary>
		public static List<AdUnit> AdUnits = new List<AdUnit>();
		/// <summary>Cancels the reload RetryLoad has scheduled; null while none is pending.</summary>
		public static CancellationTokenSource ReloadCancellation;
		/// <summary>
		/// Delay handed to IEnumeratorTool.U50NfeWV together with the reload callback.
		/// </summary>
		private const float RetryDelaySeconds = 10f;

		/// <summary>
		/// Hands the Bigo loader and the Kwai price tiers their callbacks and waits for the server
		/// config: each network entry reaches its manager first, then ConfigReceived starts the
		/// managers (RefreshAds).
		/// </summary>
		public static void Init()
		{
			// Plain assignment, so a second Init replaces this callback rather than adding
			// another. A null splash adds nothing, while the two lists go to AddRange, which
			// throws ArgumentNullException on a null list.
			AdLoader.onAdsCreated = (interstitials, videos, splash) =>
			{
				AdEventHandlers.Instance.AddOfferBatchFirst(interstitials, videos);
				if (splash != null)
				{
					AdUnits.Add(splash);
				}
			};
			// Each ad source the config subscription reports is loaded through
			// NetUtil.LoadPricedAds, whose units come back through AddRewardBatchSecond.
			AdConfigManager.SubscribeAdSource(source => NetUtil.LoadPricedAds(source, AdEventHandlers.Instance.AddRewardBatchSecond));
			// Uses +=, so calling Init twice subscribes twice and each config would run RefreshAds
			// twice.
			AdConfigManager.ConfigReceived += AdEventHandlers.Instance.ReloadAdsPending;
		}

		/// <summary>
		/// Starts each network with its callback; each manager starts once, so a repeat only lets
		/// one that was refused before (switch, region, ids) start now.
		/// </summary>
		public static void RefreshAds()
		{
			// Each network gets a different handler because each delivers its units in a different
			// shape: list pairs, three single units, or a reward and wrapper pair.
			NetUtil.Initialize(AdEventHandlers.Instance.AddRewardBatchFirst);
			AdmobManager.InitializeAds(AdEventHandlers.Instance.AddMixedItemsA);
			TopOnAdapter.InitializeSdk(AdEventHandlers.Instance.AddRewardItem);
		}

		/// <summary>
		/// Starts the managers again after a delay, unless ReloadCancellation is cancelled first
		/// (the load-failure handlers cancel a pending one before they retry).
		/// </summary>
		public static void RetryLoad()
		{
			// The lambda captures this local rather than the field, so a later RetryLoad that
			// overwrites ReloadCancellation does not stop this one; only Cancel on this exact
			// source does. Two direct calls with no cancel in between therefore run RefreshAds
			// twice.
			CancellationTokenSource cancellation = new CancellationTokenSource();
			ReloadCancellation = cancellation;
			IEnumeratorTool.U50NfeWV(RetryDelaySeconds, () =>
			{
				// Checked when the delay ends, not when it is scheduled, so a cancel at any point
				// during the ten seconds skips the reload.
				if (!cancellation.IsCancellationRequested)
				{
					RefreshAds();
				}
			});
		}

		/// <summary>
		/// True as soon as any rewarded unit reports loaded; an empty list gives false.
		/// ShowRewardVideo searches the same list, so a true result here means it finds a unit
		/// while that unit stays loaded.
		/// </summary>
		public static bool IsVideoReady()
		{
			return Controllers.Any(unit => unit.IsAdLoaded());
		}

		/// <summary>
		/// Scans Behaviours, the same list ShowInter ranks.
		/// </summary>
		public static bool IsInterReady()
		{
			return Behaviours.Any(unit => unit.IsAdLoaded());
		}

		/// <summary>
		/// Scans AdUnits, the list ShowSplash picks from.
		/// </summary>
		public static bool IsSplashReady()
		{
			return AdUnits.Any(unit => unit.IsAdLoaded());
		}

		/// <summary>
		/// Shows the ready rewarded unit of the highest value. With none ready the caller gets
		/// reward false and close at once.
		/// </summary>
		public static void ShowRewardVideo(string ad_Id, Action<bool> reward, Action close)
		{
			// OrderByDescending is stable, so ties keep list order: with loaded scores 3, 5 and 5
			// in that order, the first unit scoring 5 is shown. GetOrCreateSessionI is called on
			// each loaded unit while ranking.
			AdControllerBase unit = Controllers.Where(c => c.IsAdLoaded()).OrderByDescending(c => c.GetOrCreateSessionI().Score).FirstOrDefault();
			if (unit == null)
			{
				// Reward runs before close, and either callback may be null.
				reward?.Invoke(false);
				close?.Invoke();
				return;
			}
			unit.ShowAd(ad_Id, reward, close);
		}

		/// <summary>Shows the ready interstitial of the highest value; with none, hide runs at once.</summary>
		public static void ShowInter(string ad_Id, Action hide)
		{
			ShowBest(Behaviours, ad_Id, hide);
		}

		/// <summary>Same as ShowInter, among the AdMob interstitials only.</summary>
		public static void ShowAdmobInter(string ad_Id, Action hide)
		{
			// OfType keeps only units that are InterstitialAd or derive from it; the AddMixedItems
			// handlers are what put such units into Behaviours.
			ShowBest(Behaviours.OfType<InterstitialAd>(), ad_Id, hide);
		}

		public static void ShowSplash(Action hide)
		{
			// First loaded in insertion order; a splash from the loader and app-open units from
			// the AddMixedItems and AddPlacement handlers compete equally here.
			AdUnit unit = AdUnits.FirstOrDefault(u => u.IsAdLoaded());
			if (unit == null)
			{
				hide?.Invoke();
				return;
			}
			unit.ShowAd(hide);
		}

		/// <summary>
		/// Shared by ShowInter and ShowAdmobInter. Like ShowRewardVideo it breaks score ties by
		/// list order, and an empty or fully unloaded sequence runs hide instead of showing
		/// anything.
		/// </summary>
		private static void ShowBest(IEnumerable<SessionBehaviour> units, string ad_Id, Action hide)
		{
			SessionBehaviour unit = units.Where(b => b.IsAdLoaded()).OrderByDescending(b => b.GetOrCreateSessionI().Score).FirstOrDefault();
			if (unit == null)
			{
				hide?.Invoke();
				return;
			}
			unit.ShowAd(ad_Id, hide);
		}

		private sealed partial class AdEventHandlers
		{
			/// <summary>
			/// Single shared instance whose methods are passed around as delegates; the handlers
			/// keep no state of their own and write only to the outer static lists.
			/// </summary>
			public static readonly AdEventHandlers Instance = new AdEventHandlers();
			/// <summary>
			/// Each list-pair handler appends behaviours, then controllers, in arrival order, and
			/// that is the order score ties are broken in. Every handler of this shape behaves
			/// identically. Both lists must be non-null, since AddRange throws on null.
			/// </summary>
			internal void AddRewardBatchFirst(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			internal void AddOfferBatchFirst(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			internal void AddRewardBatchSecond(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			internal void AddOfferBatchSecond(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			internal void AddRewardBatchThird(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			/// <summary>
			/// Single-unit handlers test each argument for null, so a network may deliver only one
			/// of the two.
			/// </summary>
			internal void AddRewardItem(RewardInfo reward, InterstitialAdWrapper wrapper)
			{
				if (reward != null)
				{
					EvleRex_AdHelper.Behaviours.Add(reward);
				}
				if (wrapper != null)
				{
					EvleRex_AdHelper.Controllers.Add(wrapper);
				}
			}

			/// <summary>
			/// Same shape as AddRewardItem for session and client units: a SessionController lands
			/// in Behaviours, a MatchClient in Controllers.
			/// </summary>
			internal void AddOfferItem(SessionController session, MatchClient client)
			{
				if (session != null)
				{
					EvleRex_AdHelper.Behaviours.Add(session);
				}
				if (client != null)
				{
					EvleRex_AdHelper.Controllers.Add(client);
				}
			}

			/// <summary>
			/// The config argument is ignored; every reload handler simply restarts the managers
			/// through RefreshAds.
			/// </summary>
			internal void ReloadAdsPending(AdConfig config)
			{
				EvleRex_AdHelper.RefreshAds();
			}

			internal void ReloadAdsCopy(AdConfig config)
			{
				EvleRex_AdHelper.RefreshAds();
			}

			internal void AddRewardItemCopy(RewardInfo reward, InterstitialAdWrapper wrapper)
			{
				if (reward != null)
				{
					EvleRex_AdHelper.Behaviours.Add(reward);
				}
				if (wrapper != null)
				{
					EvleRex_AdHelper.Controllers.Add(wrapper);
				}
			}

			internal void AddOfferBatchThird(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			internal void AddRewardBatchFourth(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			/// <summary>
			/// Routes each of the three kinds to its own list: app-open to AdUnits, interstitial to
			/// Behaviours, offer to Controllers. Any of them may be null.
			/// </summary>
			internal void AddMixedItemsA(AppOpenAd appOpenAd, InterstitialAd interstitial, OfferUnit offer)
			{
				if (appOpenAd != null)
				{
					EvleRex_AdHelper.AdUnits.Add(appOpenAd);
				}
				if (interstitial != null)
				{
					EvleRex_AdHelper.Behaviours.Add(interstitial);
				}
				if (offer != null)
				{
					EvleRex_AdHelper.Controllers.Add(offer);
				}
			}

			/// <summary>
			/// Adds only an app-open unit, skipping null.
			/// </summary>
			internal void AddPlacement(AppOpenAd appOpenAd)
			{
				if (appOpenAd != null)
				{
					EvleRex_AdHelper.AdUnits.Add(appOpenAd);
				}
			}

			internal void AddOfferBatchFourth(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			internal void AddOfferItemCopy(SessionController session, MatchClient client)
			{
				if (session != null)
				{
					EvleRex_AdHelper.Behaviours.Add(session);
				}
				if (client != null)
				{
					EvleRex_AdHelper.Controllers.Add(client);
				}
			}

			/// <summary>
			/// Cancelling before RetryLoad collapses repeated failures into one reload. Failures at
			/// 0 s and 4 s cancel the first pending reload, so RefreshAds runs once, at 14 s.
			/// Clearing the field marks that none is pending until RetryLoad stores the new source.
			/// </summary>
			internal void HandleLoadFailure(int errorCode)
			{
				DebugLogger.LogText(string.Format(AdText.LoadFailedFormat(), errorCode));
				if (EvleRex_AdHelper.ReloadCancellation != null)
				{
					EvleRex_AdHelper.ReloadCancellation.Cancel();
					EvleRex_AdHelper.ReloadCancellation = null;
				}
				EvleRex_AdHelper.RetryLoad();
			}

			internal void AddRewardItemExtra(RewardInfo reward, InterstitialAdWrapper wrapper)
			{
				if (reward != null)
				{
					EvleRex_AdHelper.Behaviours.Add(reward);
				}
				if (wrapper != null)
				{
					EvleRex_AdHelper.Controllers.Add(wrapper);
				}
			}

			internal void AddRewardBatchFifth(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			internal void AddOfferBatchFifth(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			internal void AddMixedItemsC(AppOpenAd appOpenAd, InterstitialAd interstitial, OfferUnit offer)
			{
				if (appOpenAd != null)
				{
					EvleRex_AdHelper.AdUnits.Add(appOpenAd);
				}
				if (interstitial != null)
				{
					EvleRex_AdHelper.Behaviours.Add(interstitial);
				}
				if (offer != null)
				{
					EvleRex_AdHelper.Controllers.Add(offer);
				}
			}

			internal void AddRewardItemDeferred(RewardInfo reward, InterstitialAdWrapper wrapper)
			{
				if (reward != null)
				{
					EvleRex_AdHelper.Behaviours.Add(reward);
				}
				if (wrapper != null)
				{
					EvleRex_AdHelper.Controllers.Add(wrapper);
				}
			}

			internal void AddRewardBatchSixth(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			internal void ReloadAdsExtra(AdConfig config)
			{
				EvleRex_AdHelper.RefreshAds();
			}

			internal void AddRewardItemQueued(RewardInfo reward, InterstitialAdWrapper wrapper)
			{
				if (reward != null)
				{
					EvleRex_AdHelper.Behaviours.Add(reward);
				}
				if (wrapper != null)
				{
					EvleRex_AdHelper.Controllers.Add(wrapper);
				}
			}

			internal void ReloadAdsDeferred(AdConfig config)
			{
				EvleRex_AdHelper.RefreshAds();
			}

			internal void AddOfferBatchSixth(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			internal void ReloadAdsQueued(AdConfig config)
			{
				EvleRex_AdHelper.RefreshAds();
			}

			internal void AddRewardBatchSeventh(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			internal void AddRewardItemPending(RewardInfo reward, InterstitialAdWrapper wrapper)
			{
				if (reward != null)
				{
					EvleRex_AdHelper.Behaviours.Add(reward);
				}
				if (wrapper != null)
				{
					EvleRex_AdHelper.Controllers.Add(wrapper);
				}
			}

			internal void AddOfferBatchSeventh(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			internal void AddOfferItemExtra(SessionController session, MatchClient client)
			{
				if (session != null)
				{
					EvleRex_AdHelper.Behaviours.Add(session);
				}
				if (client != null)
				{
					EvleRex_AdHelper.Controllers.Add(client);
				}
			}

			internal void AddRewardBatchEighth(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			internal void AddMixedItemsD(AppOpenAd appOpenAd, InterstitialAd interstitial, OfferUnit offer)
			{
				if (appOpenAd != null)
				{
					EvleRex_AdHelper.AdUnits.Add(appOpenAd);
				}
				if (interstitial != null)
				{
					EvleRex_AdHelper.Behaviours.Add(interstitial);
				}
				if (offer != null)
				{
					EvleRex_AdHelper.Controllers.Add(offer);
				}
			}

			internal void AddOfferItemDeferred(SessionController session, MatchClient client)
			{
				if (session != null)
				{
					EvleRex_AdHelper.Behaviours.Add(session);
				}
				if (client != null)
				{
					EvleRex_AdHelper.Controllers.Add(client);
				}
			}

			internal void AddOfferItemQueued(SessionController session, MatchClient client)
			{
				if (session != null)
				{
					EvleRex_AdHelper.Behaviours.Add(session);
				}
				if (client != null)
				{
					EvleRex_AdHelper.Controllers.Add(client);
				}
			}

			internal void HandleLoadFailureCopy(int errorCode)
			{
				// Same as HandleLoadFailure, except that the message uses
				// AdText.LoadFailedFormatAlt.
				DebugLogger.LogText(string.Format(AdText.LoadFailedFormatAlt(), errorCode));
				if (EvleRex_AdHelper.ReloadCancellation != null)
				{
					EvleRex_AdHelper.ReloadCancellation.Cancel();
					EvleRex_AdHelper.ReloadCancellation = null;
				}
				EvleRex_AdHelper.RetryLoad();
			}

			internal void HandleLoadFailureExtra(int errorCode)
			{
				DebugLogger.LogText(string.Format(AdText.LoadFailedFormatAlt(), errorCode));
				if (EvleRex_AdHelper.ReloadCancellation != null)
				{
					EvleRex_AdHelper.ReloadCancellation.Cancel();
					EvleRex_AdHelper.ReloadCancellation = null;
				}
				EvleRex_AdHelper.RetryLoad();
			}

			internal void AddPlacementCopy(AppOpenAd appOpenAd)
			{
				if (appOpenAd != null)
				{
					EvleRex_AdHelper.AdUnits.Add(appOpenAd);
				}
			}

			internal void AddOfferBatchEighth(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			internal void AddRewardBatchNinth(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			internal void AddOfferItemPending(SessionController session, MatchClient client)
			{
				if (session != null)
				{
					EvleRex_AdHelper.Behaviours.Add(session);
				}
				if (client != null)
				{
					EvleRex_AdHelper.Controllers.Add(client);
				}
			}

			internal void AddOfferItemLater(SessionController session, MatchClient client)
			{
				if (session != null)
				{
					EvleRex_AdHelper.Behaviours.Add(session);
				}
				if (client != null)
				{
					EvleRex_AdHelper.Controllers.Add(client);
				}
			}

			internal void AddPlacementExtra(AppOpenAd appOpenAd)
			{
				if (appOpenAd != null)
				{
					EvleRex_AdHelper.AdUnits.Add(appOpenAd);
				}
			}

			internal void AddMixedItemsB(AppOpenAd appOpenAd, InterstitialAd interstitial, OfferUnit offer)
			{
				if (appOpenAd != null)
				{
					EvleRex_AdHelper.AdUnits.Add(appOpenAd);
				}
				if (interstitial != null)
				{
					EvleRex_AdHelper.Behaviours.Add(interstitial);
				}
				if (offer != null)
				{
					EvleRex_AdHelper.Controllers.Add(offer);
				}
			}

			internal void AddMixedItemsE(AppOpenAd appOpenAd, InterstitialAd interstitial, OfferUnit offer)
			{
				if (appOpenAd != null)
				{
					EvleRex_AdHelper.AdUnits.Add(appOpenAd);
				}
				if (interstitial != null)
				{
					EvleRex_AdHelper.Behaviours.Add(interstitial);
				}
				if (offer != null)
				{
					EvleRex_AdHelper.Controllers.Add(offer);
				}
			}

			internal void AddOfferItemNext(SessionController session, MatchClient client)
			{
				if (session != null)
				{
					EvleRex_AdHelper.Behaviours.Add(session);
				}
				if (client != null)
				{
					EvleRex_AdHelper.Controllers.Add(client);
				}
			}

			internal void AddOfferBatchNinth(List<SessionBehaviour> behaviours, List<AdControllerBase> controllers)
			{
				EvleRex_AdHelper.Behaviours.AddRange(behaviours);
				EvleRex_AdHelper.Controllers.AddRange(controllers);
			}

			internal void ReloadAdsLater(AdConfig config)
			{
				EvleRex_AdHelper.RefreshAds();
			}

			/// <summary>
			/// Uses AdText.LoadFailedFormat like HandleLoadFailure, so it logs the same text for a
			/// given code.
			/// </summary>
			internal void HandleLoadFailureDeferred(int errorCode)
			{
				DebugLogger.LogText(string.Format(AdText.LoadFailedFormat(), errorCode));
				if (EvleRex_AdHelper.ReloadCancellation != null)
				{
					EvleRex_AdHelper.ReloadCancellation.Cancel();
					EvleRex_AdHelper.ReloadCancellation = null;
				}
				EvleRex_AdHelper.RetryLoad();
			}

			/// <summary>
			/// Same routing as AddMixedItemsA.
			/// </summary>
			internal void AddMixedItemsF(AppOpenAd appOpenAd, InterstitialAd interstitial, OfferUnit offer)
			{
				if (appOpenAd != null)
				{
					EvleRex_AdHelper.AdUnits.Add(appOpenAd);
				}
				if (interstitial != null)
				{
					EvleRex_AdHelper.Behaviours.Add(interstitial);
				}
				if (offer != null)
				{
					EvleRex_AdHelper.Controllers.Add(offer);
				}
			}

			internal void AddRewardItemLater(RewardInfo reward, InterstitialAdWrapper wrapper)
			{
				if (reward != null)
				{
					EvleRex_AdHelper.Behaviours.Add(reward);
				}
				if (wrapper != null)
				{
					EvleRex_AdHelper.Controllers.Add(wrapper);
				}
			}

			internal void AddRewardItemNext(RewardInfo reward, InterstitialAdWrapper wrapper)
			{
				if (reward != null)
				{
					EvleRex_AdHelper.Behaviours.Add(reward);
				}
				if (wrapper != null)
				{
					EvleRex_AdHelper.Controllers.Add(wrapper);
				}
			}

			internal void AddOfferItemLast(SessionController session, MatchClient client)
			{
				if (session != null)
				{
					EvleRex_AdHelper.Behaviours.Add(session);
				}
				if (client != null)
				{
					EvleRex_AdHelper.Controllers.Add(client);
				}
			}

			/// <summary>
			/// Like ReloadAdsPending, this restarts every manager whatever config is passed in.
			/// </summary>
			internal void ReloadAdsNext(AdConfig config)
			{
				EvleRex_AdHelper.RefreshAds();
			}
		}
	}
}
