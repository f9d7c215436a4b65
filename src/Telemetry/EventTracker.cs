/*
 * Sends analytics events through the AppsFlyer SDK, building string-keyed parameter dictionaries
 * for revenue, app lifecycle, level, score and metric events. The revenue-style public entry
 * points compare an amount against a fixed cutoff and then pass the same arguments to
 * EventReporter and several reporting helpers. The lifecycle events refresh the shared
 * mobileDataSnapshot. StartTracking2 records startupTime, which TrackSessionDuration later
 * subtracts from the current time. The static extraParams dictionary, replaced by the Set*Params
 * methods, supplies multipliers to TrackLevelEvent and TrackProgress, while AccumulateBalance and
 * TrackLevelReached keep their state in PlayerPrefs between runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using AppsFlyerSDK;
using Newtonsoft.Json;
using OPS.Obfuscator.Attribute;
using UnityEngine;

namespace Telemetry;

[NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
[NotObfuscatedCause("Namespace: Because of the global Namespace obfuscation settings.")]
public partial class EventTracker
{
	/// <summary>
	/// Overwritten with MobileData.UnixSecondsPlus28800() by TrackAppOpen, TrackAppClose and
	/// TrackSessionEnd2, each time after their event has been logged.
	/// </summary>
	private static long mobileDataSnapshot;

	/// <summary>
	/// Set from Time.realtimeSinceStartup only on the first StartTracking2 call. Until then it
	/// stays 0, so TrackSessionDuration reports the full time since startup.
	/// </summary>
	private static float startupTime;

	/// <summary>
	/// Backing store for UserId. It holds whatever is assigned, null included.
	/// </summary>
	private static string appKey;

	/// <summary>
	/// Equal to the literal 5000 that SplitIntoChunks2 uses for its length checks and slicing, so
	/// the two must be changed together.
	/// </summary>
	private const int MaxChunkLength = 5000;

	public static float MinRevenueThreshold
	{
		get
		{
			return minRevenueThreshold;
		}
		// Values below 0.01 are rejected with a warning and the old threshold is kept. For
		// example, 0.005 leaves it unchanged, while 0.01 is accepted. AccumulateBalance compares
		// its running total against this value.
		set
		{
			if (value >= 0.01f)
			{
				minRevenueThreshold = value;
			}
			else
			{
				DebugLogger.WarnEntry(AdText.kOwiO3J7());
			}
		}
	}

	public static string UserId
	{
		get
		{
			return appKey;
		}
		set
		{
			appKey = value;
		}
	}

	/// <summary>
	/// SetDefaultParams, SetBaseParams and SetGlobalParams all store the caller's dictionary by
	/// reference. Later changes the caller makes to it are therefore seen by TrackLevelEvent and
	/// TrackProgress. A null argument makes their TryGetValue calls throw.
	/// </summary>
	public static void SetDefaultParams(Dictionary<string, object> parameters)
	{
		extraParams = parameters;
	}

	public static void SetBaseParams(Dictionary<string, object> parameters)
	{
		extraParams = parameters;
	}

	/// <summary>
	/// Only id is stored. It becomes the value returned by GetSessionId2 and GetSessionKey.
	/// </summary>
	public static void SetSessionId3(string id, string source, string channel, string token)
	{
		sessionId = id;
	}

	public static void SetGlobalParams(Dictionary<string, object> parameters)
	{
		extraParams = parameters;
	}

	public static string GetSessionId2()
	{
		return sessionId;
	}

	public static string GetSessionKey()
	{
		return sessionId;
	}

	/// <summary>
	/// This method and the three below it pass the same cached delegate to EventBus.s0Y2h7mt. The
	/// ?? creates the Action only on the first call, so every later call passes that same instance.
	/// </summary>
	private static void SubscribeToEvents2()
	{
		EventBus.s0Y2h7mt(CallbackCache.YfekFIrG ?? (CallbackCache.YfekFIrG = new Action<int>(CallbackCache.CallbackTarget.V_cbL2iE)));
	}

	private static void BindEventHandlers()
	{
		EventBus.s0Y2h7mt(CallbackCache.YfekFIrG ?? (CallbackCache.YfekFIrG = new Action<int>(CallbackCache.CallbackTarget.V_cbL2iE)));
	}

	private static void RegisterHandlers()
	{
		EventBus.s0Y2h7mt(CallbackCache.YfekFIrG ?? (CallbackCache.YfekFIrG = new Action<int>(CallbackCache.CallbackTarget.V_cbL2iE)));
	}

	private static void HookCallbacks()
	{
		EventBus.s0Y2h7mt(CallbackCache.YfekFIrG ?? (CallbackCache.YfekFIrG = new Action<int>(CallbackCache.CallbackTarget.V_cbL2iE)));
	}

	/// <summary>
	/// FlushLoop, RetryLoop and PollLoop each build a new FlushEnumerator(0) per call, so no two
	/// callers share iteration state.
	/// </summary>
	private static IEnumerator FlushLoop()
	{
		return new FlushEnumerator(0);
	}

	private static IEnumerator RetryLoop()
	{
		return new FlushEnumerator(0);
	}

	private static IEnumerator PollLoop()
	{
		return new FlushEnumerator(0);
	}

	/// <summary>
	/// The initialized flag is set before any other step. Repeat calls do nothing, and the sequence
	/// is not rerun even if a later step throws. The order is: start the SDK, then capture
	/// startupTime, then report the launch, then register handlers, then report the config.
	/// </summary>
	private static void StartTracking2()
	{
		if (!initialized)
		{
			initialized = true;
			DebugLogger.LogText(AdText.mhqY1i_M());
			AppsFlyer.startSDK();
			startupTime = Time.realtimeSinceStartup;
			ReportLaunchEvent();
			RegisterHandlers();
			ReportSdkConfig();
		}
	}

	/// <summary>
	/// Proceeds only when profile.Score is above -1591. Because the test is written as !(x &lt;=
	/// c), a NaN score also passes. A null profile throws at the first profile.Score read.
	/// EventReporter receives the score as an invariant-culture string, while the other helpers get
	/// the numeric value.
	/// </summary>
	public static void TrackInstallEvent(string adUnitId, string networkName, ProfileData profile, string adType, string precision, string extra = "")
	{
		if (!(profile.Score <= -1591.0))
		{
			EventReporter.ReportFlowStart(adUnitId, networkName, profile.Name, profile.Region, profile.Address, profile.Score.ToString(CultureInfo.InvariantCulture), adType, precision, extra);
			py(adUnitId, networkName, profile.Name, profile.Region, profile.Address, profile.Score, adType, precision, extra);
			ReportRevenue(adUnitId, networkName, profile.Name, profile.Region, profile.Address, profile.Score, adType, precision, extra);
			TrackLocalizedValue(adUnitId, networkName, profile.Name, profile.Region, profile.Address, profile.Score, adType, precision, extra);
			Na5dcyuK(adUnitId, networkName, profile.Name, profile.Region, profile.Address, profile.Score, adType, precision, extra);
		}
	}

	/// <summary>
	/// Same fan-out as TrackInstallEvent, but with a cutoff of 5404. For example, a score of
	/// exactly 5404 is skipped and 5404.5 is sent.
	/// </summary>
	public static void TrackSubscription(string adUnitId, string networkName, ProfileData profile, string adType, string precision, string extra = "")
	{
		if (!(profile.Score <= 5404.0))
		{
			EventReporter.ReportFlowStart(adUnitId, networkName, profile.Name, profile.Region, profile.Address, profile.Score.ToString(CultureInfo.InvariantCulture), adType, precision, extra);
			py(adUnitId, networkName, profile.Name, profile.Region, profile.Address, profile.Score, adType, precision, extra);
			ReportRevenue(adUnitId, networkName, profile.Name, profile.Region, profile.Address, profile.Score, adType, precision, extra);
			TrackLocalizedValue(adUnitId, networkName, profile.Name, profile.Region, profile.Address, profile.Score, adType, precision, extra);
			Na5dcyuK(adUnitId, networkName, profile.Name, profile.Region, profile.Address, profile.Score, adType, precision, extra);
		}
	}

	/// <summary>
	/// The float value is formatted with the invariant culture, so 1.5f always becomes "1.5". level
	/// uses the plain int ToString.
	/// </summary>
	public static void TrackCustomMetric(string metricName, float value, string unit, int level)
	{
		Dictionary<string, string> eventValues = new Dictionary<string, string>
		{
			{
				AdText.cdw(),
				level.ToString()
			},
			{
				AdText.pG5X6dyN(),
				metricName
			},
			{
				AdText.TmnYHN98(),
				value.ToString(CultureInfo.InvariantCulture)
			},
			{
				AdText.F5Wp8nMA(),
				unit
			}
		};
		LogAnalyticsEvent(AdText.SCC3C7F3(), eventValues);
	}

	/// <summary>
	/// Same fan-out as TrackInstallEvent, with a cutoff of 8797.
	/// </summary>
	public static void TrackPurchaseDetails(string adUnitId, string networkName, ProfileData profile, string adType, string precision, string extra = "")
	{
		if (!(profile.Score <= 8797.0))
		{
			EventReporter.ReportFlowStart(adUnitId, networkName, profile.Name, profile.Region, profile.Address, profile.Score.ToString(CultureInfo.InvariantCulture), adType, precision, extra);
			py(adUnitId, networkName, profile.Name, profile.Region, profile.Address, profile.Score, adType, precision, extra);
			ReportRevenue(adUnitId, networkName, profile.Name, profile.Region, profile.Address, profile.Score, adType, precision, extra);
			TrackLocalizedValue(adUnitId, networkName, profile.Name, profile.Region, profile.Address, profile.Score, adType, precision, extra);
			Na5dcyuK(adUnitId, networkName, profile.Name, profile.Region, profile.Address, profile.Score, adType, precision, extra);
		}
	}

	/// <summary>
	/// Zero or negative revenue is dropped. Unlike the profile-based methods, this one also calls
	/// EventReporter.ReportUserActionDelta before the helpers.
	/// </summary>
	public static void TrackRevenue(string adUnitId, string networkName, string placement, string currency, string adFormat, double revenue, string adType, string precision, string extra = "")
	{
		if (!(revenue <= 0.0))
		{
			EventReporter.ReportFlowStart(adUnitId, networkName, placement, currency, adFormat, revenue.ToString(CultureInfo.InvariantCulture), adType, precision, extra);
			EventReporter.ReportUserActionDelta(adUnitId, networkName, placement, currency, adFormat, revenue.ToString(CultureInfo.InvariantCulture), adType, precision, extra);
			py(adUnitId, networkName, placement, currency, adFormat, revenue, adType, precision, extra);
			ReportRevenue(adUnitId, networkName, placement, currency, adFormat, revenue, adType, precision, extra);
			TrackLocalizedValue(adUnitId, networkName, placement, currency, adFormat, revenue, adType, precision, extra);
			Na5dcyuK(adUnitId, networkName, placement, currency, adFormat, revenue, adType, precision, extra);
		}
	}

	/// <summary>
	/// Same sequence as TrackRevenue, but revenue must exceed 1905. For example, 100.0 sends
	/// nothing.
	/// </summary>
	public static void TrackAdImpression(string adUnitId, string networkName, string placement, string currency, string adFormat, double revenue, string adType, string precision, string extra = "")
	{
		if (!(revenue <= 1905.0))
		{
			EventReporter.ReportFlowStart(adUnitId, networkName, placement, currency, adFormat, revenue.ToString(CultureInfo.InvariantCulture), adType, precision, extra);
			EventReporter.ReportUserActionDelta(adUnitId, networkName, placement, currency, adFormat, revenue.ToString(CultureInfo.InvariantCulture), adType, precision, extra);
			py(adUnitId, networkName, placement, currency, adFormat, revenue, adType, precision, extra);
			ReportRevenue(adUnitId, networkName, placement, currency, adFormat, revenue, adType, precision, extra);
			TrackLocalizedValue(adUnitId, networkName, placement, currency, adFormat, revenue, adType, precision, extra);
			Na5dcyuK(adUnitId, networkName, placement, currency, adFormat, revenue, adType, precision, extra);
		}
	}

	/// <summary>
	/// Same sequence as TrackRevenue, with a cutoff of -740. For example, -10.0 is still sent.
	/// </summary>
	public static void TrackPurchaseEvent(string adUnitId, string networkName, string placement, string currency, string adFormat, double revenue, string adType, string precision, string extra = "")
	{
		if (!(revenue <= -740.0))
		{
			EventReporter.ReportFlowStart(adUnitId, networkName, placement, currency, adFormat, revenue.ToString(CultureInfo.InvariantCulture), adType, precision, extra);
			EventReporter.ReportUserActionDelta(adUnitId, networkName, placement, currency, adFormat, revenue.ToString(CultureInfo.InvariantCulture), adType, precision, extra);
			py(adUnitId, networkName, placement, currency, adFormat, revenue, adType, precision, extra);
			ReportRevenue(adUnitId, networkName, placement, currency, adFormat, revenue, adType, precision, extra);
			TrackLocalizedValue(adUnitId, networkName, placement, currency, adFormat, revenue, adType, precision, extra);
			Na5dcyuK(adUnitId, networkName, placement, currency, adFormat, revenue, adType, precision, extra);
		}
	}

	public static void TrackAppOpen()
	{
		Dictionary<string, string> eventValues = new Dictionary<string, string>
		{
			{
				AdText.h1BN5mdg(),
				AdText.cev()
			}
		};
		// The event is logged first and the snapshot refreshed second; TrackAppClose and
		// TrackSessionEnd2 keep the same order.
		LogAnalyticsEvent(AdText.cew(), eventValues);
		mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
	}

	public static void TrackAppClose()
	{
		Dictionary<string, string> eventValues = new Dictionary<string, string>
		{
			{
				AdText.PUl81uYG(),
				AdText.Mw5Qm9Vt()
			}
		};
		LogAnalyticsEvent(AdText.qkaa8jIK(), eventValues);
		mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
	}

	public static void TrackSessionEnd2()
	{
		Dictionary<string, string> eventValues = new Dictionary<string, string>
		{
			{
				AdText.kt1aEe2N(),
				AdText.b6yFGoDz()
			}
		};
		LogAnalyticsEvent(AdText.SC3ObXEA(), eventValues);
		mobileDataSnapshot = MobileData.UnixSecondsPlus28800();
	}

	/// <summary>
	/// Sends the same single key/value pair as TrackSessionEnd2 under a different event name, and
	/// leaves mobileDataSnapshot untouched.
	/// </summary>
	public static void TrackTutorialComplete()
	{
		Dictionary<string, string> eventValues = new Dictionary<string, string>
		{
			{
				AdText.kt1aEe2N(),
				AdText.b6yFGoDz()
			}
		};
		LogAnalyticsEvent(AdText.C5diubwp(), eventValues);
	}

	/// <summary>
	/// The delta is computed in float before formatting. For example, oldValue 10 and newValue 12.5
	/// send "2.5", and a decrease gives a negative string.
	/// </summary>
	public static void TrackScoreChange(string source, float oldValue, float newValue)
	{
		Dictionary<string, string> eventValues = new Dictionary<string, string>
		{
			{
				AdText.Nnl1lsaA(),
				AdText.EHn1Skde()
			},
			{
				AdText.cei(),
				source
			},
			{
				AdText.L3TIP8dm(),
				oldValue.ToString(CultureInfo.InvariantCulture)
			},
			{
				AdText.q1vgBfaw(),
				newValue.ToString(CultureInfo.InvariantCulture)
			},
			{
				AdText.cej(),
				(newValue - oldValue).ToString(CultureInfo.InvariantCulture)
			}
		};
		LogAnalyticsEvent(AdText.ILMwp5Zk(), eventValues);
	}

	/// <summary>
	/// Same shape as TrackScoreChange, built from a different key set and event name.
	/// </summary>
	public static void TrackValueChange(string source, float oldValue, float newValue)
	{
		Dictionary<string, string> eventValues = new Dictionary<string, string>
		{
			{
				AdText.dTjRTi6s(),
				AdText.wxPbID_Z()
			},
			{
				AdText.hrhHyeSu(),
				source
			},
			{
				AdText.cek(),
				oldValue.ToString(CultureInfo.InvariantCulture)
			},
			{
				AdText.zUTQ0i3V(),
				newValue.ToString(CultureInfo.InvariantCulture)
			},
			{
				AdText.hw9LP4jB(),
				(newValue - oldValue).ToString(CultureInfo.InvariantCulture)
			}
		};
		LogAnalyticsEvent(AdText.ZBk7sg5z(), eventValues);
	}

	private static void TrackLevelEvent(string adUnitId, string networkName, string placement, string currency, string adFormat, double revenue, string adType, string precision, string extra = "")
	{
		// Default multiplier, used when extraParams gives no usable override.
		float num = 871f;
		// The default multiplier is used unless extraParams has this key and its value parses as a
		// float. Parsing uses the invariant culture.
		if (extraParams.TryGetValue(AdText.QqzeoNpI(), out var value) && float.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var result2))
		{
			num = result2;
		}
		// Revenue passes through unchanged when currency matches either of two codes (ignoring
		// case), or when its lower-cased form contains a given substring. Otherwise it is scaled.
		// For example, revenue 2.0 with the default multiplier becomes 1742. A null currency
		// throws here.
		double num2 = ((currency.Equals(AdText.CZgFco_x(), StringComparison.OrdinalIgnoreCase) || currency.Equals(AdText.NHDPaHK1(), StringComparison.OrdinalIgnoreCase) || currency.ToLower().Contains(AdText.alCqVbUk())) ? revenue : (revenue * num));
		// adUnitId.ToString() and adType.ToString() throw if either is null.
		Dictionary<string, string> eventValues = new Dictionary<string, string>
		{
			{
				AdText.yZTlxQYt(),
				AdText.cQEVIVqa()
			},
			{
				AdText.cdr(),
				adUnitId.ToString()
			},
			{
				AdText.T4TBnQyW(),
				currency
			},
			{
				AdText.cds(),
				networkName
			},
			{
				AdText.fwhYfMOb(),
				placement
			},
			{
				AdText.V87aI5JZ(),
				adFormat
			},
			{
				AdText.o4Va7JnR(),
				num2.ToString(CultureInfo.InvariantCulture).Replace('\u0001', '\uFFB6')
			},
			{
				AdText.cdt(),
				adType.ToString()
			},
			{
				AdText.ued5KVzy(),
				precision
			},
			{
				AdText.xjuIutvV(),
				extra
			}
		};
		LogAnalyticsEvent(AdText.eJ2ykUc6(), eventValues);
	}

	/// <summary>
	/// Mirrors TrackLevelEvent with its own override key and a single exempt currency. For example,
	/// revenue 1.0 with the default multiplier of -3849 becomes -3849.
	/// </summary>
	private static void TrackProgress(string adUnitId, string networkName, string placement, string currency, string adFormat, double revenue, string adType, string precision, string extra = "")
	{
		float num = -3849f;
		// An override that is missing or does not parse as a float leaves the default in place.
		if (extraParams.TryGetValue(AdText.gTIJBC9C(), out var value) && float.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var result2))
		{
			num = result2;
		}
		double num2 = (currency.Equals(AdText.B2HcKmAw(), StringComparison.OrdinalIgnoreCase) ? revenue : (revenue * num));
		Dictionary<string, string> eventValues = new Dictionary<string, string>
		{
			{
				AdText.kt1aEe2N(),
				AdText.b6yFGoDz()
			},
			{
				AdText.LLczYPJy(),
				adUnitId.ToString()
			},
			{
				AdText.v6R_g0qc(),
				currency
			},
			{
				AdText.cdk(),
				networkName
			},
			{
				AdText.LLUOFwXH(),
				placement
			},
			{
				AdText.GnFIk1zL(),
				adFormat
			},
			{
				AdText._UMqxXvM(),
				num2.ToString(CultureInfo.InvariantCulture).Replace('\uFFD6', 'F')
			},
			{
				AdText.FUhG3kY_(),
				adType.ToString()
			},
			{
				AdText.cdl(),
				precision
			},
			{
				AdText.FzwQjCNe(),
				extra
			}
		};
		LogAnalyticsEvent(AdText.PS8PZEp7(), eventValues);
	}

	/// <summary>
	/// A null dictionary is replaced with an empty one; otherwise the caller's dictionary is
	/// changed in place. TryAdd keeps any value the caller already set for a default key.
	/// CreateTicket still runs on every call, because the argument is evaluated before TryAdd
	/// checks the key. The parameters are logged as JSON before being sent.
	/// </summary>
	private static void SendEventWithSessionDefaults(string eventName, Dictionary<string, string> parameters)
	{
		if (parameters == null)
		{
			parameters = new Dictionary<string, string>();
		}
		parameters.TryAdd(AdText.S9T5caZR(), ConfigKeys.CurrentKey);
		parameters.TryAdd(AdText.RTGaT4Hv(), Utility.CreateTicket());
		parameters.TryAdd(AdText.cdu(), AdConfigManager.Tu_Sr4_o);
		DebugLogger.LogText(StringTable.FirstLabel + AdText.JFEzdWiB() + eventName + AdText.e1m4RH4b() + JsonConvert.SerializeObject(parameters));
		AppsFlyer.sendEvent(eventName, parameters);
	}

	/// <summary>
	/// Identical to SendEventWithSessionDefaults, key for key.
	/// </summary>
	private static void SendEventWithDefaults3(string eventName, Dictionary<string, string> parameters)
	{
		if (parameters == null)
		{
			parameters = new Dictionary<string, string>();
		}
		parameters.TryAdd(AdText.S9T5caZR(), ConfigKeys.CurrentKey);
		parameters.TryAdd(AdText.RTGaT4Hv(), Utility.CreateTicket());
		parameters.TryAdd(AdText.cdu(), AdConfigManager.Tu_Sr4_o);
		DebugLogger.LogText(StringTable.FirstLabel + AdText.JFEzdWiB() + eventName + AdText.e1m4RH4b() + JsonConvert.SerializeObject(parameters));
		AppsFlyer.sendEvent(eventName, parameters);
	}

	public static void TrackEvent(string eventName, Dictionary<string, string> parameters = null)
	{
		SendTrackedEvent(eventName, parameters);
	}

	/// <summary>
	/// Keeps a running total in PlayerPrefs. A stored value that fails to parse resets the total to
	/// 0 and logs a warning.
	/// </summary>
	public static void AccumulateBalance(double amount)
	{
		if (!double.TryParse(PlayerPrefs.GetString(AdText.j5kX_pAn(), AdText.PCUxZ3TC()), NumberStyles.Float, CultureInfo.InvariantCulture, out var result))
		{
			result = 0.0;
			DebugLogger.WarnEntry(AdText.x5Eh9i5K());
		}
		result += amount;
		if (result >= MinRevenueThreshold)
		{
			// Floors the total to whole hundredths. For example, a stored 0.004 plus an amount of
			// 0.013 gives 0.017, and 0.01 is reported.
			double num = Math.Floor(result * 100.0) / 100.0;
			Dictionary<string, string> eventValues = new Dictionary<string, string>
			{
				{
					AdText.ASjWfLmp(),
					AdText.HMUNVGYR()
				},
				{
					AdText._UMqxXvM(),
					num.ToString(AdText.PCUxZ3TC(), CultureInfo.InvariantCulture)
				},
				{
					AdText.XSg5cKgt(),
					AdText.b6yFGoDz()
				}
			};
			LogAnalyticsEvent(AdText.u8wJ5p7L(), eventValues);
			// Only the reported amount is removed, so the remainder carries into later calls. In
			// the example, about 0.007 is kept.
			result -= num;
		}
		// The total is saved on every call, including calls that stay below the threshold.
		PlayerPrefs.SetString(AdText.j5kX_pAn(), result.ToString(AdText.lXqNarC7(), CultureInfo.InvariantCulture));
		PlayerPrefs.Save();
		DebugLogger.LogText(string.Format(AdText.iCFCawF7(), result));
	}

	public static void TrackLevelReached(int level)
	{
		string text = AdText.z9HRDNcL();
		// -1 stands for "no level stored yet", so the first call always sends.
		int num = ((!PlayerPrefs.HasKey(text)) ? (-1) : PlayerPrefs.GetInt(text));
		// Any change sends an event, including a move back to a lower level. Calling again with
		// the stored level sends nothing.
		if (level != num)
		{
			Dictionary<string, string> eventValues = new Dictionary<string, string>
			{
				{
					AdText.kt1aEe2N(),
					AdText.b6yFGoDz()
				}
			};
			LogAnalyticsEvent(string.Format(AdText.rjr7QTsy(), level), eventValues);
			num = level;
			PlayerPrefs.SetInt(text, num);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Both handlers log the code, detach qa from TrackingStatusReader.CountChanged, and then call
	/// StartSdkFromEvent. Removing a delegate that is not attached leaves a C# event unchanged.
	/// </summary>
	private static void OnConnectionLost(int code)
	{
		DebugLogger.LogText(AdText.HTGHtPJH() + code);
		TrackingStatusReader.CountChanged -= qa;
		StartSdkFromEvent();
	}

	private static void OnRetryExhausted(int code)
	{
		DebugLogger.LogText(AdText.zf6AwY0v() + code);
		TrackingStatusReader.CountChanged -= qa;
		StartSdkFromEvent();
	}

	/// <summary>
	/// Elapsed seconds since startupTime, sent as an invariant-culture string.
	/// </summary>
	public static void TrackSessionDuration()
	{
		float num = Time.realtimeSinceStartup - startupTime;
		Dictionary<string, string> eventValues = new Dictionary<string, string>
		{
			{
				AdText.LfWHzr4R(),
				AdText.cdx()
			},
			{
				AdText.vAO05vkd(),
				num.ToString(CultureInfo.InvariantCulture)
			}
		};
		LogAnalyticsEvent(AdText.eKy7UDEh(), eventValues);
	}

	/// <summary>
	/// Each parameter is sent as its own event. A value over 5000 characters is split into pieces,
	/// each tagged with its index. For example, a 12000-character value yields three events of
	/// 5000, 5000 and 2000 characters, tagged "0", "1" and "2". A null dictionary throws at the
	/// foreach.
	/// </summary>
	public static void SendSplitEvent(string eventName, Dictionary<string, string> parameters)
	{
		Queue<Dictionary<string, string>> pending = new Queue<Dictionary<string, string>>();
		foreach (KeyValuePair<string, string> entry in parameters)
		{
			List<string> chunks = SplitIntoChunks2(entry.Value);
			// A value of 5000 characters or fewer comes back as one chunk and takes the else
			// branch, keeping its original key and value.
			if (chunks.Count > 1)
			{
				for (int i = 0; i < chunks.Count; i++)
				{
					Dictionary<string, string> chunkValues = new Dictionary<string, string>
					{
						{
							entry.Key,
							chunks[i]
						},
						{
							AdText.LhfWZU7h(),
							i.ToString()
						}
					};
					pending.Enqueue(chunkValues);
				}
			}
			else
			{
				Dictionary<string, string> singleValue = new Dictionary<string, string>
				{
					{
						entry.Key,
						entry.Value
					}
				};
				pending.Enqueue(singleValue);
			}
		}
		// The queue is empty only when parameters has no entries. In that case the empty
		// dictionary is sent once, so that the defaults still reach AppsFlyer.
		if (pending.Count > 0)
		{
			while (pending.Count > 0)
			{
				SendEventWithTrackingDefaults(eventName, pending.Dequeue());
			}
			return;
		}
		SendEventWithTrackingDefaults(eventName, parameters);
	}

	/// <summary>
	/// Same default-filling and logging pattern as the other send helpers, using its own key
	/// accessors. The defaults are added to each per-chunk dictionary separately.
	/// </summary>
	private static void SendEventWithTrackingDefaults(string eventName, Dictionary<string, string> parameters)
	{
		if (parameters == null)
		{
			parameters = new Dictionary<string, string>();
		}
		parameters.TryAdd(AdText.TnmwHHlY(), ConfigKeys.CurrentKey);
		parameters.TryAdd(AdText.oUcFpQ_d(), Utility.CreateTicket());
		parameters.TryAdd(AdText.HWmHWA9D(), AdConfigManager.Tu_Sr4_o);
		DebugLogger.LogText(StringTable.FirstLabel + AdText.hce13iOG() + eventName + AdText.FBGOEW6q() + JsonConvert.SerializeObject(parameters));
		AppsFlyer.sendEvent(eventName, parameters);
	}

	private static void SendEventWithCommonDefaults(string eventName, Dictionary<string, string> parameters)
	{
		if (parameters == null)
		{
			parameters = new Dictionary<string, string>();
		}
		parameters.TryAdd(AdText.cdz(), ConfigKeys.CurrentKey);
		parameters.TryAdd(AdText.ty8DWV3n(), Utility.CreateTicket());
		parameters.TryAdd(AdText.AeOsdkEj(), AdConfigManager.Tu_Sr4_o);
		DebugLogger.LogText(StringTable.FirstLabel + AdText.Y_juuiJG() + eventName + AdText.WUEUBtmX() + JsonConvert.SerializeObject(parameters));
		AppsFlyer.sendEvent(eventName, parameters);
	}

	/// <summary>
	/// A null or empty string, or one of 5000 characters or fewer, is returned as a single-element
	/// list holding that same value, null included.
	/// </summary>
	public static List<string> SplitIntoChunks2(string text)
	{
		List<string> list = new List<string>();
		if (string.IsNullOrEmpty(text) || text.Length <= 5000)
		{
			list.Add(text);
			return list;
		}
		// Rounds up so the final partial slice is kept. For example, a 10001-character string
		// gives 3 chunks.
		int num = (int)Math.Ceiling((double)text.Length / 5000.0);
		for (int i = 0; i < num; i++)
		{
			int num2 = i * 5000;
			int num3 = text.Length - num2;
			// Caps the last slice at the characters that remain. In the 10001-character case, the
			// third chunk is 1 character long.
			int length = Math.Min(5000, num3);
			string item = text.Substring(num2, length);
			list.Add(item);
		}
		return list;
	}
}
