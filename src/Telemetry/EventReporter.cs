/*
 * Builds analytics payloads and drives two counters. Most public methods copy their string
 * arguments into a new Dictionary whose keys come from EventKeys. Many also start it with a fixed
 * key/value pair from EventKeys. They then pass it, with an event name from EventKeys, to
 * EventTracker.LogAnalyticsEvent; the Serialize* methods instead return the dictionary as JSON
 * through Newtonsoft's JsonConvert. Many methods first swap one character of the value argument
 * for another with string.Replace. The only shared mutable state is two PlayerPrefs integers. The
 * CountRatePrompt* methods and RecordPromptRound all advance the same rate-prompt counter, and the
 * Flow* and Prompt* reporters call RecordPromptRound after logging, so they advance it too.
 */
using Localization;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Telemetry
{
	/// <summary>
	/// Every member is static, so callers use the class directly and no instance holds state.
	/// Groups of methods share a key set and event name and differ only in the character they
	/// replace in value or in parameter order.
	/// </summary>
	public class EventReporter
	{
		/// <summary>
		/// Logs ten entries under EventKeys.zx8MTmSj: the common leading pair, id, category, name,
		/// type, source, the adjusted value, userId, detail and extra. ReportUserActionQuoted,
		/// ReportUserActionRetry, ReportUserActionAlt and ReportUserActionDelta build the same keys
		/// and event name and differ only in their Replace step.
		/// </summary>
		public static void ReportUserAction(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			// Every U+FFA4 in value becomes a tab, and a value without one passes through
			// unchanged. A null value makes Replace throw NullReferenceException, and so do
			// id.ToString() and userId.ToString() below for a null argument, so nothing is logged
			// in those cases.
			string text = value.Replace('\uFFA4', '\t');
			// The collection initializer calls Add once per entry, so if two of these EventKeys
			// calls returned equal strings, construction would throw ArgumentException before
			// logging. extra defaults to an empty string, so callers that omit it still send that
			// key.
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.cdk(), name },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys._UMqxXvM(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			// A new dictionary is built on every call and handed over here; the class keeps no
			// reference to it afterward.
			EventTracker.LogAnalyticsEvent(EventKeys.zx8MTmSj(), dictionary);
		}

		/// <summary>
		/// Sends start, end and end - start as invariant-culture strings, so the decimal separator
		/// is a period on any device locale: start 1.5 and end 4 give "1.5", "4" and "2.5".
		/// ReportScoreValue, ReportScoreSample and ReportScoreAlt have identical bodies and event
		/// name. userId is stored as passed, without ToString, so a null userId becomes a null
		/// dictionary value instead of an exception.
		/// </summary>
		public static void ReportScoreChange(string name, float start, float end, string userId)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.T5YHbTTy(), EventKeys.RvJH7IkD() },
				{ EventKeys.Qt3I6Hpg(), name },
				{ EventKeys.cgs(), start.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.hgUQ28LZ(), end.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.UIShPtMV(), (end - start).ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.cgt(), userId }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.yihypHKq(), dictionary);
		}

		/// <summary>
		/// Returns a JSON object of seven string entries instead of logging. JsonConvert serializes
		/// a Dictionary&lt;string, string&gt; as one object whose property names are the EventKeys
		/// strings. SerializeProfileAlt and SerializeStatusJson use the same keys and differ only
		/// in the character they replace.
		/// </summary>
		public static string SerializeProfile(string id, string name, string type, string category, string value, bool flag, string userId)
		{
			// Every U+FFD4 in value becomes the digit 3 before serialization.
			string text = value.Replace('\uFFD4', '3');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.CadJKUF2(), id.ToString() },
				{ EventKeys.P6hO6v1O(), name },
				{ EventKeys.h3ouwR7y(), type },
				{ EventKeys.cfy(), category },
				{ EventKeys.ZmO5N64R(), text },
				{ EventKeys.BvBEP5aZ(), string.Format(EventKeys.zPKS0y8Q(), flag ? 1 : 0) },
				{ EventKeys.WYNToY5S(), userId.ToString() }
			};
			return JsonConvert.SerializeObject(dictionary);
		}

		/// <summary>
		/// Same shape as SerializeProfile but with a separate key set. SerializeSessionDetails,
		/// SerializeSessionState, SerializeSessionSummary and SerializeSessionData share that key
		/// set; the five differ only in what the control character U+0004 in value turns into, here
		/// '/'. A null value, id or userId throws NullReferenceException before any JSON is
		/// produced.
		/// </summary>
		public static string SerializeSessionInfo(string id, string name, string type, string category, string value, bool flag, string userId)
		{
			string text = value.Replace('\u0004', '/');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.QS9lUuAp(), id.ToString() },
				{ EventKeys.ZHYX7GCI(), name },
				{ EventKeys.FbhuoJ7s(), type },
				{ EventKeys.cgq(), category },
				{ EventKeys.jA5I216g(), text },
				{ EventKeys.utgoLQ1R(), string.Format(EventKeys.cgr(), flag ? 1 : 0) },
				{ EventKeys._Kp7eGsX(), userId.ToString() }
			};
			return JsonConvert.SerializeObject(dictionary);
		}

		/// <summary>
		/// Logs eight entries under EventKeys.fSKkTaoD with a key set used by no other method here.
		/// Unlike the ten-entry reporters it takes no detail or extra. Every carriage return in
		/// value is replaced by U+FFEA.
		/// </summary>
		public static void ReportPurchase(string id, string name, string type, string category, string source, string value, string userId)
		{
			string text = value.Replace('\r', '\uFFEA');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.d8w7an8j(), EventKeys.MZS9iw7E() },
				{ EventKeys.lBdzosSi(), id.ToString() },
				{ EventKeys.o5LaSXPk(), type },
				{ EventKeys.TiAH44Im(), name },
				{ EventKeys.LRmMbLvG(), category },
				{ EventKeys.S0Oi8yg7(), source },
				{ EventKeys.LEXH9xZo(), text },
				{ EventKeys.LQ9LddQ0(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.fSKkTaoD(), dictionary);
		}

		/// <summary>
		/// Logs under EventKeys.cfo, the event name also used by ReportLevelFinish,
		/// ReportLevelRetry, ReportLevelQuit and the ReportMoney* reporters except ReportMoneySync.
		/// The level variants, this one included, give the leading key kt1aEe2N the value ATQQq6z9
		/// and add level under xS6kQrmp. The money variants use b6yFGoDz and carry no level, so
		/// within this event name the two groups differ by those entries. U+FFEC in value becomes
		/// U+FFC5.
		/// </summary>
		public static void ReportLevelStart(string id, string name, string type, string category, string value, string level, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\uFFEC', '\uFFC5');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.ATQQq6z9() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.xS6kQrmp(), level },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cfo(), dictionary);
		}

		/// <summary>
		/// Advances the rate-prompt counter and logs only on some counts. This PlayerPrefs integer
		/// is shared by every CountRatePrompt* method and RecordPromptRound, so a call to any of
		/// them moves the count that the others test.
		/// </summary>
		public static void CountRatePromptEveryFive(string userId)
		{
			// A missing key reads as 0, so the first call on a fresh install sees count 1.
			int count = PlayerPrefs.GetInt(RatePromptCountKey, 0);
			count++;
			PlayerPrefs.SetInt(RatePromptCountKey, count);
			// Save runs before the threshold test, so the increment is written out even on calls
			// that return without logging.
			PlayerPrefs.Save();
			// Returns unless the new count is a multiple of 5 or at most -71. From a fresh start,
			// counts 1 to 4 return, 5 logs, 6 to 9 return and 10 logs. A stored -80 increments to
			// -79 and logs, because -79 > -71 is false. In C#, -7 % 5 is -2, which is nonzero, so
			// negative counts above -71 also return unless divisible by 5.
			if (count > -71 && count % 5 != 0)
			{
				return;
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.BaZZgEEq(), EventKeys.ej9YYdGL() },
				{ EventKeys.mqveWkea(), string.Format(EventKeys.bppcUbKk(), count) },
				{ EventKeys.cgc(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(string.Format(EventKeys.o1TADgs4(), count), dictionary);
		}

		/// <summary>
		/// Same keys, flag template and layout as SerializeError and SerializeBody. Here every
		/// digit 7 in value becomes U+FFAB, so "a7" serializes as 'a' followed by U+FFAB.
		/// </summary>
		public static string SerializeRecord(string id, string name, string type, string category, string value, bool flag, string userId)
		{
			string text = value.Replace('7', '\uFFAB');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.cKgXKQiP(), id.ToString() },
				{ EventKeys.gYeBk3v0(), name },
				{ EventKeys.FwmEG3xm(), type },
				{ EventKeys.DCulg7Ds(), category },
				{ EventKeys.UvUb4a4f(), text },
				{ EventKeys.dwJ7uo3K(), string.Format(EventKeys.pXYa_oaV(), flag ? 1 : 0) },
				{ EventKeys.aGglzKT7(), userId.ToString() }
			};
			return JsonConvert.SerializeObject(dictionary);
		}

		/// <summary>
		/// Returns JSON built from the same id, type, category, source, value and userId keys that
		/// many logging reporters use, plus a flag entry. It has no leading fixed pair and no name.
		/// SerializeNoteAlt, SerializeNoteJson, SerializeGameEvent and SerializeNoteSample share
		/// this layout. Here every '-' becomes U+FFD9.
		/// </summary>
		public static string SerializeEvent(string id, string type, string category, string source, string value, bool flag, string userId)
		{
			string text = value.Replace('-', '\uFFD9');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.ija1aVat(), string.Format(EventKeys.aR_9c_qC(), flag ? 1 : 0) },
				{ EventKeys.FUhG3kY_(), userId.ToString() }
			};
			return JsonConvert.SerializeObject(dictionary);
		}

		/// <summary>
		/// Same counter and steps as CountRatePromptEveryFive, with threshold 86. It uses the
		/// leading pair, count key and event template shared with RecordPromptRound,
		/// CountRatePromptNegative53 and CountRatePromptNegative78.
		/// </summary>
		public static void CountRatePromptAfter86(string userId)
		{
			int count = PlayerPrefs.GetInt(RatePromptCountKey, 0);
			count++;
			PlayerPrefs.SetInt(RatePromptCountKey, count);
			PlayerPrefs.Save();
			// Counts up to 86 log on every call. Above that only multiples of 5 log: 87, 88 and 89
			// return, and 90 logs.
			if (count > 86 && count % 5 != 0)
			{
				return;
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.GEE4vena(), string.Format(EventKeys.aR_9c_qC(), count) },
				{ EventKeys.FUhG3kY_(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(string.Format(EventKeys.N5xnry3J(), count), dictionary);
		}

		/// <summary>
		/// Logs nine entries under EventKeys.OGEZ0KTp. There is no value argument, so there is no
		/// Replace step. ReportAdAlt and ReportAdCustom are identical. userId comes fourth in this
		/// signature, unlike the ten-entry reporters, so positional arguments must follow this
		/// order.
		/// </summary>
		public static void ReportAdEvent(string id, string name, string type, string userId, string source, string detail, string category, string extra = "")
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.cdl(), detail },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.OGEZ0KTp(), dictionary);
		}

		/// <summary>
		/// Logs ten entries under EventKeys.UvjOKMyO with a key set shared only with
		/// ReportBannerAlt. value comes before source in this signature. Every NUL character in
		/// value becomes U+FFDD here, whereas ReportBannerAlt turns NUL into '+'.
		/// </summary>
		public static void ReportBannerEvent(string id, string name, string type, string category, string value, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\0', '\uFFDD');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.MI9gNPAK(), EventKeys.cfu() },
				{ EventKeys.KGibFIxL(), id.ToString() },
				{ EventKeys.NX4Trqx_(), type },
				{ EventKeys.cfv(), name },
				{ EventKeys.cfw(), category },
				{ EventKeys.T9I0HCCp(), text },
				{ EventKeys.cfx(), source },
				{ EventKeys.dJ3dBCMR(), userId.ToString() },
				{ EventKeys.Lo804FhW(), detail },
				{ EventKeys.jmL19HHy(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.UvjOKMyO(), dictionary);
		}

		/// <summary>
		/// Empty body: the six arguments are accepted and ignored, and a call has no effect.
		/// NoOpStepB through NoOpStepO have the same signature and the same empty body.
		/// </summary>
		public static void NoOpStepA(string first, string second, string third, string fourth, string fifth, string sixth)
		{
		}

		/// <summary>
		/// Logs ten entries under EventKeys.Nud8DQte with a key set used by no other method here.
		/// The argument order matches ReportUserAction, with category before name and value after
		/// source. U+FFA7 in value becomes U+FFDD.
		/// </summary>
		public static void ReportLoginEvent(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\uFFA7', '\uFFDD');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.cfr(), EventKeys.qqDRnPVR() },
				{ EventKeys.wyU4iVa7(), id.ToString() },
				{ EventKeys.yqFSCM5m(), category },
				{ EventKeys.WOOqPYg4(), name },
				{ EventKeys.PiwbL5hQ(), type },
				{ EventKeys.WpsXW7T1(), source },
				{ EventKeys.E78syafV(), text },
				{ EventKeys.cfs(), userId.ToString() },
				{ EventKeys.C3CWqmdZ(), detail },
				{ EventKeys.lWryi_bn(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Nud8DQte(), dictionary);
		}

		/// <summary>
		/// Adds a fixed pair to the caller's dictionary, changing it in place, then logs that same
		/// dictionary under EventKeys.hNcmzd5M. Add throws ArgumentException if the key is already
		/// present, so a dictionary that has already passed through this method or
		/// AddEntryAndSendLocal fails before logging. A null dictionary throws
		/// NullReferenceException.
		/// </summary>
		public static void AddEntryAndSend(Dictionary<string, string> parameters)
		{
			parameters.Add(EventKeys.qn8SCcye(), EventKeys.YefknpvS());
			EventTracker.LogAnalyticsEvent(EventKeys.hNcmzd5M(), parameters);
		}

		/// <summary>
		/// Logs five entries: a fixed pair, id, type, name and detail, with no user id.
		/// ReportShareEvent, ReportShareSent, ReportShareDone and ReportShareAlt have identical
		/// bodies and use the same event name, Dr7aGwaV. Only id goes through ToString, so null
		/// type, name or detail are stored as nulls.
		/// </summary>
		public static void ReportSessionEnd(string id, string name, string type, string detail)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.cgo(), EventKeys.cgp() },
				{ EventKeys.TC4TUYt3(), id.ToString() },
				{ EventKeys.mC90qkSB(), type },
				{ EventKeys.YiBGdQE5(), name },
				{ EventKeys.rtuNZGU7(), detail }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Dr7aGwaV(), dictionary);
		}

		/// <summary>
		/// Money variant of the cfo event (see ReportLevelStart), with leading value b6yFGoDz and
		/// no level. Commas in value become periods, so "12,50" is stored as "12.50". Text that
		/// already uses a period is unchanged, but "1,234.5" becomes "1.234.5".
		/// </summary>
		public static void ReportMoneyEvent(string id, string name, string type, string category, string value, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace(',', '.');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cfo(), dictionary);
		}

		/// <summary>
		/// Logs under EventKeys.j_fiwuI_ with leading value ATQQq6z9 and a level entry, like
		/// ReportTimedAlt, ReportLaunchEvent and ReportTaskEvent. ReportQuitEvent, ReportTimedSent
		/// and ReportMoneySync use the same event name with leading value b6yFGoDz and no level.
		/// level is the fourth parameter here, unlike ReportLevelStart where it follows value.
		/// U+FFFE in value becomes ')'.
		/// </summary>
		public static void ReportTimedEvent(string id, string name, string type, string level, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\uFFFE', ')');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.ATQQq6z9() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.xS6kQrmp(), level },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.j_fiwuI_(), dictionary);
		}

		/// <summary>
		/// Sends the same start, end and difference triple as the ReportScore* methods, but with
		/// userId first and id last, under a_bNoLxr and the common leading pair. ReportSpeedChange,
		/// ReportDistanceEvent and ReportSpeedSample are identical. Neither userId nor id goes
		/// through ToString, so nulls are stored instead of thrown. start 10 and end 12.25 send
		/// "2.25" as the difference.
		/// </summary>
		public static void ReportRangeEvent(string userId, float start, float end, string id)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.FUhG3kY_(), userId },
				{ EventKeys.h0FCxox2(), start.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.c8SXEyhQ(), end.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.o6RGZtAk(), (end - start).ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.LLczYPJy(), id }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.a_bNoLxr(), dictionary);
		}

		/// <summary>
		/// Same keys, flag template and layout as SerializeRecord. U+FFE7 in value becomes 'a'.
		/// </summary>
		public static string SerializeError(string id, string name, string type, string category, string value, bool flag, string userId)
		{
			string text = value.Replace('\uFFE7', 'a');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.cKgXKQiP(), id.ToString() },
				{ EventKeys.gYeBk3v0(), name },
				{ EventKeys.FwmEG3xm(), type },
				{ EventKeys.DCulg7Ds(), category },
				{ EventKeys.UvUb4a4f(), text },
				{ EventKeys.dwJ7uo3K(), string.Format(EventKeys.pXYa_oaV(), flag ? 1 : 0) },
				{ EventKeys.aGglzKT7(), userId.ToString() }
			};
			return JsonConvert.SerializeObject(dictionary);
		}

		public static void NoOpStepB(string first, string second, string third, string fourth, string fifth, string sixth)
		{
		}

		/// <summary>
		/// Logs five entries under EventKeys.L7bzmhf3: the leading pair with value ATQQq6z9, then
		/// id, type, name and level. ReportInstallStep, ReportInstallFinish and ReportInstallEvent
		/// are identical. Only id goes through ToString, so a null id throws NullReferenceException
		/// while null type, name or level are stored as nulls.
		/// </summary>
		public static void ReportInstallStart(string id, string name, string type, string level)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.ATQQq6z9() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.xS6kQrmp(), level }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.L7bzmhf3(), dictionary);
		}

		/// <summary>
		/// Logs five entries under EventKeys.EXUqIlTP with a key set used by no other method here:
		/// a fixed pair, then id, type, name and detail.
		/// </summary>
		public static void ReportStartupEvent(string id, string name, string type, string detail)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.d6XQUO0C(), EventKeys.U7l_i_z6() },
				{ EventKeys.cgz(), id.ToString() },
				{ EventKeys.boMchFxo(), type },
				{ EventKeys.WztyQIKV(), name },
				{ EventKeys.ryu6ALNC(), detail }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.EXUqIlTP(), dictionary);
		}

		/// <summary>
		/// Logs eleven entries under EventKeys.Gp7WpHHx, shared with ReportPaymentAlt. level comes
		/// after source in this signature, and both are plain strings passed through as given. The
		/// control character U+0015 in value becomes U+000F.
		/// </summary>
		public static void ReportPaymentEvent(string id, string name, string type, string category, string value, string source, string level, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\u0015', '\u000F');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.f2VOpXSL(), EventKeys.AsgjBnJe() },
				{ EventKeys.cgu(), id.ToString() },
				{ EventKeys.Rh5kgdyE(), type },
				{ EventKeys.YiDsXnPc(), name },
				{ EventKeys.ILRiodUI(), text },
				{ EventKeys.lMr1za_C(), source },
				{ EventKeys.TVt5JG6A(), level },
				{ EventKeys.ue84jgeJ(), category },
				{ EventKeys.dYQdLs4T(), userId.ToString() },
				{ EventKeys.ix6v9LQX(), detail },
				{ EventKeys.cgv(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Gp7WpHHx(), dictionary);
		}

		/// <summary>
		/// Identical to AddEntryAndSend. It changes the caller's dictionary with the same fixed
		/// pair, logs it under the same name and throws the same ArgumentException when the key is
		/// already there.
		/// </summary>
		public static void AddEntryAndSendLocal(Dictionary<string, string> parameters)
		{
			parameters.Add(EventKeys.qn8SCcye(), EventKeys.YefknpvS());
			EventTracker.LogAnalyticsEvent(EventKeys.hNcmzd5M(), parameters);
		}

		/// <summary>
		/// Same body and event name as ReportScoreChange, including the invariant-culture
		/// formatting and the raw userId.
		/// </summary>
		public static void ReportScoreValue(string name, float start, float end, string userId)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.T5YHbTTy(), EventKeys.RvJH7IkD() },
				{ EventKeys.Qt3I6Hpg(), name },
				{ EventKeys.cgs(), start.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.hgUQ28LZ(), end.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.UIShPtMV(), (end - start).ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.cgt(), userId }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.yihypHKq(), dictionary);
		}

		/// <summary>
		/// Same start, end and difference layout as ReportScoreChange, but with its own keys and
		/// the event name zMLmsg6m, which ReportRatioEvent also uses. Equal start and end, such as
		/// 3 and 3, send "0" as the difference.
		/// </summary>
		public static void ReportTimerEvent(string name, float start, float end, string userId)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.lk6Tpcm6(), EventKeys.jOZXevG6() },
				{ EventKeys.Q7kZtapl(), name },
				{ EventKeys.zp_Y660U(), start.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.JrWlrxTT(), end.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.Y0zQh3O9(), (end - start).ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.RsRs2XSZ(), userId }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.zMLmsg6m(), dictionary);
		}

		/// <summary>
		/// Logs five entries under EventKeys.uKhoYhQn: a fixed pair, id, type, name and detail.
		/// ReportBonusClaim and ReportBonusExpire have identical bodies.
		/// </summary>
		public static void ReportBonusEvent(string id, string name, string type, string detail)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.GBxI6t7I(), EventKeys.bkP6FqLv() },
				{ EventKeys.BaVmJEGi(), id.ToString() },
				{ EventKeys.ecYrnhhQ(), type },
				{ EventKeys.oKRtMLRn(), name },
				{ EventKeys.PLg99Znd(), detail }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.uKhoYhQn(), dictionary);
		}

		/// <summary>
		/// Session-key JSON like SerializeSessionInfo; here U+0004 in value becomes U+FFEB.
		/// </summary>
		public static string SerializeSessionDetails(string id, string name, string type, string category, string value, bool flag, string userId)
		{
			string text = value.Replace('\u0004', '\uFFEB');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.QS9lUuAp(), id.ToString() },
				{ EventKeys.ZHYX7GCI(), name },
				{ EventKeys.FbhuoJ7s(), type },
				{ EventKeys.cgq(), category },
				{ EventKeys.jA5I216g(), text },
				{ EventKeys.utgoLQ1R(), string.Format(EventKeys.cgr(), flag ? 1 : 0) },
				{ EventKeys._Kp7eGsX(), userId.ToString() }
			};
			return JsonConvert.SerializeObject(dictionary);
		}

		/// <summary>
		/// Adds one to the PlayerPrefs integer under SessionCountKey, starting from 0 when it is
		/// absent. It does not call PlayerPrefs.Save, unlike the rate-prompt methods, so the new
		/// value reaches disk only when Unity next saves prefs, such as on a normal quit. Every
		/// other CheckSessionCount* method does exactly the same to the same key, and none of them
		/// logs or returns the count.
		/// </summary>
		public static void CheckSessionCountFirst()
		{
			int count = PlayerPrefs.GetInt(SessionCountKey, 0);
			count++;
			PlayerPrefs.SetInt(SessionCountKey, count);
		}

		/// <summary>
		/// Same body and event name as ReportRangeEvent.
		/// </summary>
		public static void ReportSpeedChange(string userId, float start, float end, string id)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.FUhG3kY_(), userId },
				{ EventKeys.h0FCxox2(), start.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.c8SXEyhQ(), end.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.o6RGZtAk(), (end - start).ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.LLczYPJy(), id }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.a_bNoLxr(), dictionary);
		}

		/// <summary>
		/// Advances the shared rate-prompt counter and logs when the new count is at most 15 or a
		/// multiple of 5. The Flow* and Prompt* reporters call it after their own event, so each of
		/// those calls moves the counter too.
		/// </summary>
		public static void RecordPromptRound(string userId)
		{
			int count = PlayerPrefs.GetInt(RatePromptCountKey, 0);
			count++;
			PlayerPrefs.SetInt(RatePromptCountKey, count);
			PlayerPrefs.Save();
			// Counts 1 to 15 each log, 16 to 19 return and 20 logs. If the stored value were
			// int.MaxValue, count++ in C#'s default unchecked context would wrap to int.MinValue,
			// which is below 15 and so logs.
			if (count > 15 && count % 5 != 0)
			{
				return;
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.GEE4vena(), string.Format(EventKeys.aR_9c_qC(), count) },
				{ EventKeys.FUhG3kY_(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(string.Format(EventKeys.N5xnry3J(), count), dictionary);
		}

		/// <summary>
		/// Level variant of the cfo event with the same layout as ReportLevelStart. The control
		/// character U+0018 in value becomes U+0015.
		/// </summary>
		public static void ReportLevelFinish(string id, string name, string type, string category, string value, string level, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\u0018', '\u0015');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.ATQQq6z9() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.xS6kQrmp(), level },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cfo(), dictionary);
		}

		/// <summary>
		/// Logs five entries under EventKeys.dnkefsUG: a fixed pair, id, type, name and detail.
		/// ReportDeviceEvent is identical.
		/// </summary>
		public static void ReportSettingsEvent(string id, string name, string type, string detail)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.ENIpt6bT(), EventKeys.tyqtYFvZ() },
				{ EventKeys.mYfYDfTw(), id.ToString() },
				{ EventKeys.mHBZxQnX(), type },
				{ EventKeys.heWScCEK(), name },
				{ EventKeys.tv_Xpuqk(), detail }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.dnkefsUG(), dictionary);
		}

		/// <summary>
		/// Same counter and steps as CountRatePromptEveryFive, with threshold 37. It uses the
		/// xEZECVtP/CA0hURW7 keys and templates shared with CountRatePromptAfter16 and
		/// CountRatePromptNegative74.
		/// </summary>
		public static void CountRatePromptAfter37(string userId)
		{
			int count = PlayerPrefs.GetInt(RatePromptCountKey, 0);
			count++;
			PlayerPrefs.SetInt(RatePromptCountKey, count);
			PlayerPrefs.Save();
			// Every count from 1 to 37 logs. After that, only 40, 45 and later multiples of 5 log.
			if (count > 37 && count % 5 != 0)
			{
				return;
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.xEZECVtP(), EventKeys.w_SjKQi4() },
				{ EventKeys.q8oRdNLy(), string.Format(EventKeys.SkL596Dr(), count) },
				{ EventKeys.YYa7CFVr(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(string.Format(EventKeys.CA0hURW7(), count), dictionary);
		}

		/// <summary>
		/// Same increment of SessionCountKey as CheckSessionCountFirst, again without Save.
		/// </summary>
		public static void CheckSessionCountSecond()
		{
			int count = PlayerPrefs.GetInt(SessionCountKey, 0);
			count++;
			PlayerPrefs.SetInt(SessionCountKey, count);
		}

		/// <summary>
		/// Logs ten entries under EventKeys.GNi_MKD4 with a key set shared only with
		/// ReportAssetEvent. Each capital 'O' in value becomes the control character U+001F, so
		/// "OK" is stored as U+001F followed by 'K'. Lowercase 'o' is untouched because char
		/// Replace is case-sensitive.
		/// </summary>
		public static void ReportAssetSync(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('O', '\u001F');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.igkzWIDi(), EventKeys.QsYZsR2i() },
				{ EventKeys.NLk9eFiW(), id.ToString() },
				{ EventKeys.T8QQ4Gx5(), category },
				{ EventKeys.pLL6NMUg(), name },
				{ EventKeys.Ql6RAC8X(), type },
				{ EventKeys.fWKyL3VU(), source },
				{ EventKeys.QRJBinJg(), text },
				{ EventKeys.VipPJVxw(), userId.ToString() },
				{ EventKeys.ac2r6BXO(), detail },
				{ EventKeys.N71B2ovK(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.GNi_MKD4(), dictionary);
		}

		/// <summary>
		/// Empty body; the arguments are ignored, as in NoOpStepA.
		/// </summary>
		public static void NoOpStepC(string first, string second, string third, string fourth, string fifth, string sixth)
		{
		}

		/// <summary>
		/// Logs ten entries under EventKeys.yAkx5urs. ReportStatusStop, ReportStatusPause,
		/// ReportStatusEvent and ReportStatusChange share the keys and event name and differ only
		/// in their Replace step. Here U+FFB6 becomes U+FFDA.
		/// </summary>
		public static void ReportStatusStart(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\uFFB6', '\uFFDA');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.jCQHH60k(), EventKeys.cgm() },
				{ EventKeys.v6wBnmL9(), id.ToString() },
				{ EventKeys.bySH5wt9(), category },
				{ EventKeys.Y1W7Kdp8(), name },
				{ EventKeys.tsMmxsYU(), type },
				{ EventKeys.Oi4LjIJ6(), source },
				{ EventKeys.pyzhmZ6C(), text },
				{ EventKeys.cgn(), userId.ToString() },
				{ EventKeys.b4s2mu4e(), detail },
				{ EventKeys.PF_xsH_d(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.yAkx5urs(), dictionary);
		}

		/// <summary>
		/// Logs ten entries under EventKeys.cgh, shared with ReportPlayerStop, ReportPlayerPause,
		/// ReportPlayerResume and ReportPlayerSeek. value comes before source in these signatures.
		/// U+FFD7 becomes U+FFDA.
		/// </summary>
		public static void ReportPlayerStart(string id, string name, string type, string category, string value, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\uFFD7', '\uFFDA');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.z96YWcYj(), EventKeys.EaIMo74m() },
				{ EventKeys.Y35iF8Xn(), id.ToString() },
				{ EventKeys.UYsBgt7Y(), type },
				{ EventKeys.FdSrJGvl(), name },
				{ EventKeys.cgf(), category },
				{ EventKeys.b6cUkc2f(), text },
				{ EventKeys.XBixLNsv(), source },
				{ EventKeys.aeucuYwg(), userId.ToString() },
				{ EventKeys.HxoUsXSq(), detail },
				{ EventKeys.cgg(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cgh(), dictionary);
		}

		/// <summary>
		/// Status variant in which every '$' in value becomes a capital 'O', so "$5" is stored as
		/// "O5".
		/// </summary>
		public static void ReportStatusStop(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('$', 'O');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.jCQHH60k(), EventKeys.cgm() },
				{ EventKeys.v6wBnmL9(), id.ToString() },
				{ EventKeys.bySH5wt9(), category },
				{ EventKeys.Y1W7Kdp8(), name },
				{ EventKeys.tsMmxsYU(), type },
				{ EventKeys.Oi4LjIJ6(), source },
				{ EventKeys.pyzhmZ6C(), text },
				{ EventKeys.cgn(), userId.ToString() },
				{ EventKeys.b4s2mu4e(), detail },
				{ EventKeys.PF_xsH_d(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.yAkx5urs(), dictionary);
		}

		/// <summary>
		/// Adds the common leading pair, key kt1aEe2N with value b6yFGoDz, to the caller's
		/// dictionary and logs it under EventKeys.RmRqwQxx. AddHeaderAndSend, AddRowAndSend,
		/// AddBaseAndSend and AddRegionAndSend are identical. A dictionary that already holds
		/// kt1aEe2N, for example one that has passed through any of these five, makes Add throw
		/// ArgumentException and nothing is logged.
		/// </summary>
		public static void AddDefaultEntryAndSend(Dictionary<string, string> parameters)
		{
			parameters.Add(EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz());
			EventTracker.LogAnalyticsEvent(EventKeys.RmRqwQxx(), parameters);
		}

		/// <summary>
		/// Session-key JSON; U+0004 in value becomes U+FFB3.
		/// </summary>
		public static string SerializeSessionState(string id, string name, string type, string category, string value, bool flag, string userId)
		{
			string text = value.Replace('\u0004', '\uFFB3');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.QS9lUuAp(), id.ToString() },
				{ EventKeys.ZHYX7GCI(), name },
				{ EventKeys.FbhuoJ7s(), type },
				{ EventKeys.cgq(), category },
				{ EventKeys.jA5I216g(), text },
				{ EventKeys.utgoLQ1R(), string.Format(EventKeys.cgr(), flag ? 1 : 0) },
				{ EventKeys._Kp7eGsX(), userId.ToString() }
			};
			return JsonConvert.SerializeObject(dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportAdEvent, including the userId-fourth parameter order.
		/// </summary>
		public static void ReportAdAlt(string id, string name, string type, string userId, string source, string detail, string category, string extra = "")
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.cdl(), detail },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.OGEZ0KTp(), dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportBonusEvent.
		/// </summary>
		public static void ReportBonusClaim(string id, string name, string type, string detail)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.GBxI6t7I(), EventKeys.bkP6FqLv() },
				{ EventKeys.BaVmJEGi(), id.ToString() },
				{ EventKeys.ecYrnhhQ(), type },
				{ EventKeys.oKRtMLRn(), name },
				{ EventKeys.PLg99Znd(), detail }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.uKhoYhQn(), dictionary);
		}

		/// <summary>
		/// Start, end and difference event with its own key set and the event name EubTioQe, shared
		/// by no other float reporter. Values use the invariant culture, so 0.25 is sent as "0.25"
		/// whatever the device locale.
		/// </summary>
		public static void ReportRangeSample(string name, float start, float end, string userId)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.qgLS3cVc(), EventKeys.T7Uq0kVd() },
				{ EventKeys.FCOePyDG(), name },
				{ EventKeys.i6eVrxfi(), start.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.eetDUpwH(), end.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.Go4oLZJD(), (end - start).ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.hEhSgyOW(), userId }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.EubTioQe(), dictionary);
		}

		/// <summary>
		/// Same keys, event name and parameter order as ReportTimedEvent. Commas in value become
		/// periods, so "0,5" is stored as "0.5".
		/// </summary>
		public static void ReportTimedAlt(string id, string name, string type, string level, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace(',', '.');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.ATQQq6z9() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.xS6kQrmp(), level },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.j_fiwuI_(), dictionary);
		}

		/// <summary>
		/// Money variant of the cfo event; U+FFED in value becomes '!'.
		/// </summary>
		public static void ReportMoneyAlt(string id, string name, string type, string category, string value, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\uFFED', '!');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cfo(), dictionary);
		}

		/// <summary>
		/// Same SessionCountKey increment as the other CheckSessionCount* methods.
		/// </summary>
		public static void CheckSessionCountFifth()
		{
			int count = PlayerPrefs.GetInt(SessionCountKey, 0);
			count++;
			PlayerPrefs.SetInt(SessionCountKey, count);
		}

		/// <summary>
		/// Same SessionCountKey increment; the result is neither saved explicitly nor returned.
		/// </summary>
		public static void CheckSessionCountSixth()
		{
			int count = PlayerPrefs.GetInt(SessionCountKey, 0);
			count++;
			PlayerPrefs.SetInt(SessionCountKey, count);
		}

		/// <summary>
		/// Same keys and event name as ReportBannerEvent; here NUL characters in value become '+'.
		/// </summary>
		public static void ReportBannerAlt(string id, string name, string type, string category, string value, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\0', '+');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.MI9gNPAK(), EventKeys.cfu() },
				{ EventKeys.KGibFIxL(), id.ToString() },
				{ EventKeys.NX4Trqx_(), type },
				{ EventKeys.cfv(), name },
				{ EventKeys.cfw(), category },
				{ EventKeys.T9I0HCCp(), text },
				{ EventKeys.cfx(), source },
				{ EventKeys.dJ3dBCMR(), userId.ToString() },
				{ EventKeys.Lo804FhW(), detail },
				{ EventKeys.jmL19HHy(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.UvjOKMyO(), dictionary);
		}

		/// <summary>
		/// Same SessionCountKey increment as CheckSessionCountFirst.
		/// </summary>
		public static void CheckSessionCountSeventh()
		{
			int count = PlayerPrefs.GetInt(SessionCountKey, 0);
			count++;
			PlayerPrefs.SetInt(SessionCountKey, count);
		}

		/// <summary>
		/// Logs five entries under EventKeys.Y2QkeuT0: the common leading pair, id, type, name and
		/// category. ReportAdFill, ReportAdClose and ReportAdClick are identical.
		/// </summary>
		public static void ReportAdView(string id, string name, string type, string category)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.v6R_g0qc(), category }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Y2QkeuT0(), dictionary);
		}

		/// <summary>
		/// Logs five entries under EventKeys.AMwZM_EX. value is stored as passed, with no Replace,
		/// so a null value is stored instead of throwing. ReportAdRequest is identical.
		/// </summary>
		public static void ReportAdLoad(string id, string name, string type, string value)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.Z6Ap7qkS(), value }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.AMwZM_EX(), dictionary);
		}

		/// <summary>
		/// Logs eight entries under EventKeys.cfq, with no detail or extra. ReportOfferClosed,
		/// ReportOfferClicked, ReportStoreEvent and ReportOfferShown share the keys and event name.
		/// Here U+FFCC becomes U+FFDF.
		/// </summary>
		public static void ReportOfferLoaded(string id, string name, string type, string category, string source, string value, string userId)
		{
			string text = value.Replace('\uFFCC', '\uFFDF');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.BIifIG17(), EventKeys.QnzSO2Cf() },
				{ EventKeys.xKabE4ZH(), id.ToString() },
				{ EventKeys.zgMsnPUo(), type },
				{ EventKeys.cfp(), name },
				{ EventKeys.syvRb0k6(), category },
				{ EventKeys._si9QkkW(), source },
				{ EventKeys.ubREfTRN(), text },
				{ EventKeys.ghn_XJme(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cfq(), dictionary);
		}

		/// <summary>
		/// Logs five entries under EventKeys.BSt7Omg8: a fixed pair, id, type, name and detail.
		/// ReportAuthEvent is identical.
		/// </summary>
		public static void ReportAuthAttempt(string id, string name, string type, string detail)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.tPDhYBg8(), EventKeys.MLsTxQrx() },
				{ EventKeys.oeddoibp(), id.ToString() },
				{ EventKeys.JLkWIZBJ(), type },
				{ EventKeys.CEhXNPPA(), name },
				{ EventKeys.cgb(), detail }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.BSt7Omg8(), dictionary);
		}

		/// <summary>
		/// Player variant; U+FFE5 in value becomes U+FFA6.
		/// </summary>
		public static void ReportPlayerStop(string id, string name, string type, string category, string value, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\uFFE5', '\uFFA6');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.z96YWcYj(), EventKeys.EaIMo74m() },
				{ EventKeys.Y35iF8Xn(), id.ToString() },
				{ EventKeys.UYsBgt7Y(), type },
				{ EventKeys.FdSrJGvl(), name },
				{ EventKeys.cgf(), category },
				{ EventKeys.b6cUkc2f(), text },
				{ EventKeys.XBixLNsv(), source },
				{ EventKeys.aeucuYwg(), userId.ToString() },
				{ EventKeys.HxoUsXSq(), detail },
				{ EventKeys.cgg(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cgh(), dictionary);
		}

		/// <summary>
		/// Logs eight entries under EventKeys.ELcScMUx, shared with ReportCartUpdate and
		/// ReportCartCheckout. Capital 'O' in value becomes the control character U+0019.
		/// </summary>
		public static void ReportCartEvent(string id, string name, string type, string category, string source, string value, string userId)
		{
			string text = value.Replace('O', '\u0019');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.p0zFr3E_(), EventKeys.Kfn52Vms() },
				{ EventKeys.I1F93tTy(), id.ToString() },
				{ EventKeys.C2cj9A58(), type },
				{ EventKeys.Djlm4fz8(), name },
				{ EventKeys.bPTUagvL(), category },
				{ EventKeys.hmvi943Q(), source },
				{ EventKeys.yIWBG3CQ(), text },
				{ EventKeys.YJLULblW(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.ELcScMUx(), dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportSessionEnd.
		/// </summary>
		public static void ReportShareEvent(string id, string name, string type, string detail)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.cgo(), EventKeys.cgp() },
				{ EventKeys.TC4TUYt3(), id.ToString() },
				{ EventKeys.mC90qkSB(), type },
				{ EventKeys.YiBGdQE5(), name },
				{ EventKeys.rtuNZGU7(), detail }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Dr7aGwaV(), dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportInstallStart.
		/// </summary>
		public static void ReportInstallStep(string id, string name, string type, string level)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.ATQQq6z9() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.xS6kQrmp(), level }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.L7bzmhf3(), dictionary);
		}

		/// <summary>
		/// Status variant; U+FFD4 in value becomes the control character U+0011.
		/// </summary>
		public static void ReportStatusPause(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\uFFD4', '\u0011');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.jCQHH60k(), EventKeys.cgm() },
				{ EventKeys.v6wBnmL9(), id.ToString() },
				{ EventKeys.bySH5wt9(), category },
				{ EventKeys.Y1W7Kdp8(), name },
				{ EventKeys.tsMmxsYU(), type },
				{ EventKeys.Oi4LjIJ6(), source },
				{ EventKeys.pyzhmZ6C(), text },
				{ EventKeys.cgn(), userId.ToString() },
				{ EventKeys.b4s2mu4e(), detail },
				{ EventKeys.PF_xsH_d(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.yAkx5urs(), dictionary);
		}

		/// <summary>
		/// Empty body; the arguments are ignored.
		/// </summary>
		public static void NoOpStepD(string first, string second, string third, string fourth, string fifth, string sixth)
		{
		}

		/// <summary>
		/// Offer variant; the form feed U+000C in value becomes ')'.
		/// </summary>
		public static void ReportOfferClosed(string id, string name, string type, string category, string source, string value, string userId)
		{
			string text = value.Replace('\u000C', ')');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.BIifIG17(), EventKeys.QnzSO2Cf() },
				{ EventKeys.xKabE4ZH(), id.ToString() },
				{ EventKeys.zgMsnPUo(), type },
				{ EventKeys.cfp(), name },
				{ EventKeys.syvRb0k6(), category },
				{ EventKeys._si9QkkW(), source },
				{ EventKeys.ubREfTRN(), text },
				{ EventKeys.ghn_XJme(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cfq(), dictionary);
		}

		/// <summary>
		/// Logs eight entries under EventKeys._yjF8RTn using the common key set without detail or
		/// extra. ReportUpdateAlt, ReportUpdateSent and ReportSaveEvent share it. Each backslash in
		/// value becomes 'K', so a\b is stored as aKb.
		/// </summary>
		public static void ReportUpdateEvent(string id, string name, string type, string category, string source, string value, string userId)
		{
			string text = value.Replace('\\', 'K');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(EventKeys._yjF8RTn(), dictionary);
		}

		/// <summary>
		/// Note-layout JSON like SerializeEvent. Every '&gt;' becomes the NUL character, so
		/// "a&gt;b" yields three characters with NUL in the middle.
		/// </summary>
		public static string SerializeNoteAlt(string id, string type, string category, string source, string value, bool flag, string userId)
		{
			string text = value.Replace('>', '\0');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.ija1aVat(), string.Format(EventKeys.aR_9c_qC(), flag ? 1 : 0) },
				{ EventKeys.FUhG3kY_(), userId.ToString() }
			};
			return JsonConvert.SerializeObject(dictionary);
		}

		/// <summary>
		/// Logs under EventKeys.Iem7ppvd with the ReportUserAction key layout, then calls
		/// RecordPromptRound with the same userId. If the counter step also logs, a second event
		/// follows this one. Commas in value become periods. ReportFlowStop, ReportFlowAlt and
		/// ReportFlowEvent take the same two steps.
		/// </summary>
		public static void ReportFlowStart(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace(',', '.');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.cdk(), name },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys._UMqxXvM(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Iem7ppvd(), dictionary);
			// Runs only after LogAnalyticsEvent returns, so an exception from that call or from
			// building the dictionary also skips the counter increment.
			RecordPromptRound(userId);
		}

		/// <summary>
		/// Empty body; a call has no effect.
		/// </summary>
		public static void NoOpStepE(string first, string second, string third, string fourth, string fifth, string sixth)
		{
		}

		/// <summary>
		/// Same body and event name as ReportAdLoad, with value stored unaltered.
		/// </summary>
		public static void ReportAdRequest(string id, string name, string type, string value)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.Z6Ap7qkS(), value }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.AMwZM_EX(), dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportScoreChange.
		/// </summary>
		public static void ReportScoreSample(string name, float start, float end, string userId)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.T5YHbTTy(), EventKeys.RvJH7IkD() },
				{ EventKeys.Qt3I6Hpg(), name },
				{ EventKeys.cgs(), start.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.hgUQ28LZ(), end.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.UIShPtMV(), (end - start).ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.cgt(), userId }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.yihypHKq(), dictionary);
		}

		/// <summary>
		/// Same SessionCountKey increment as the other CheckSessionCount* methods.
		/// </summary>
		public static void CheckSessionCountEighth()
		{
			int count = PlayerPrefs.GetInt(SessionCountKey, 0);
			count++;
			PlayerPrefs.SetInt(SessionCountKey, count);
		}

		/// <summary>
		/// Logs five entries under EventKeys.Cs7wHmI4 with a key set used by no other method here:
		/// a fixed pair, id, type, name and detail.
		/// </summary>
		public static void ReportKeyEvent(string id, string name, string type, string detail)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.as8uyR0_(), EventKeys.VOGqK9SP() },
				{ EventKeys.cgi(), id.ToString() },
				{ EventKeys.fzI4cnqV(), type },
				{ EventKeys.cgj(), name },
				{ EventKeys.jbNqi2MW(), detail }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Cs7wHmI4(), dictionary);
		}

		/// <summary>
		/// Logs ten entries under EventKeys.IVoRt3Q9, shared with ReportDetailAlt and
		/// ReportDetailSent. A carriage return in value becomes U+FFAD.
		/// </summary>
		public static void ReportDetailEvent(string id, string name, string type, string category, string value, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\r', '\uFFAD');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.cfz(), EventKeys.l1WHc7IY() },
				{ EventKeys.Wrx4Y2Kn(), id.ToString() },
				{ EventKeys.li7aktJ4(), type },
				{ EventKeys.cga(), name },
				{ EventKeys.b1BEzVV3(), category },
				{ EventKeys.FiyLydUT(), text },
				{ EventKeys.ep7RGVJ3(), source },
				{ EventKeys.VfwNi2rS(), userId.ToString() },
				{ EventKeys.U4QhwO6v(), detail },
				{ EventKeys.AlgFG1C6(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.IVoRt3Q9(), dictionary);
		}

		/// <summary>
		/// Same SessionCountKey increment as CheckSessionCountFirst.
		/// </summary>
		public static void CheckSessionCountThird()
		{
			int count = PlayerPrefs.GetInt(SessionCountKey, 0);
			count++;
			PlayerPrefs.SetInt(SessionCountKey, count);
		}

		/// <summary>
		/// Empty body; the arguments are ignored.
		/// </summary>
		public static void NoOpStepF(string first, string second, string third, string fourth, string fifth, string sixth)
		{
		}

		/// <summary>
		/// Same SessionCountKey increment; CheckSessionCountTenthAlt is identical as well.
		/// </summary>
		public static void CheckSessionCountTenth()
		{
			int count = PlayerPrefs.GetInt(SessionCountKey, 0);
			count++;
			PlayerPrefs.SetInt(SessionCountKey, count);
		}

		/// <summary>
		/// Flow variant: it logs, then advances the counter through RecordPromptRound. The control
		/// character U+0013 in value becomes U+FFC4.
		/// </summary>
		public static void ReportFlowStop(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\u0013', '\uFFC4');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.cdk(), name },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys._UMqxXvM(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Iem7ppvd(), dictionary);
			RecordPromptRound(userId);
		}

		/// <summary>
		/// Start, end and difference event under EventKeys.Q2Yy3aLO, shared with
		/// ReportTimerSnapshot and ReportTimerTick. Its key set differs from the one in
		/// ReportTimerEvent.
		/// </summary>
		public static void ReportTimerSample(string name, float start, float end, string userId)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.eJVJZceL(), EventKeys.DXANxxef() },
				{ EventKeys.fu8tq8Kb(), name },
				{ EventKeys.vqy0CD9G(), start.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.VBc5FSUm(), end.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.v_LL3xHF(), (end - start).ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.cft(), userId }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Q2Yy3aLO(), dictionary);
		}

		/// <summary>
		/// Empty body; a call has no effect.
		/// </summary>
		public static void NoOpStepG(string first, string second, string third, string fourth, string fifth, string sixth)
		{
		}

		/// <summary>
		/// Record-layout JSON; the control character U+0003 in value becomes the form feed U+000C.
		/// </summary>
		public static string SerializeBody(string id, string name, string type, string category, string value, bool flag, string userId)
		{
			string text = value.Replace('\u0003', '\u000C');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.cKgXKQiP(), id.ToString() },
				{ EventKeys.gYeBk3v0(), name },
				{ EventKeys.FwmEG3xm(), type },
				{ EventKeys.DCulg7Ds(), category },
				{ EventKeys.UvUb4a4f(), text },
				{ EventKeys.dwJ7uo3K(), string.Format(EventKeys.pXYa_oaV(), flag ? 1 : 0) },
				{ EventKeys.aGglzKT7(), userId.ToString() }
			};
			return JsonConvert.SerializeObject(dictionary);
		}

		/// <summary>
		/// Same SessionCountKey increment as the other CheckSessionCount* methods.
		/// </summary>
		public static void CheckSessionCountNinth()
		{
			int count = PlayerPrefs.GetInt(SessionCountKey, 0);
			count++;
			PlayerPrefs.SetInt(SessionCountKey, count);
		}

		/// <summary>
		/// Same body and event name as ReportInstallStart.
		/// </summary>
		public static void ReportInstallFinish(string id, string name, string type, string level)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.ATQQq6z9() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.xS6kQrmp(), level }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.L7bzmhf3(), dictionary);
		}

		/// <summary>
		/// Payment variant. Each '/' in value becomes U+FFE0, so "1/2" is stored with U+FFE0
		/// between the digits.
		/// </summary>
		public static void ReportPaymentAlt(string id, string name, string type, string category, string value, string source, string level, string userId, string detail, string extra = "")
		{
			string text = value.Replace('/', '\uFFE0');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.f2VOpXSL(), EventKeys.AsgjBnJe() },
				{ EventKeys.cgu(), id.ToString() },
				{ EventKeys.Rh5kgdyE(), type },
				{ EventKeys.YiDsXnPc(), name },
				{ EventKeys.ILRiodUI(), text },
				{ EventKeys.lMr1za_C(), source },
				{ EventKeys.TVt5JG6A(), level },
				{ EventKeys.ue84jgeJ(), category },
				{ EventKeys.dYQdLs4T(), userId.ToString() },
				{ EventKeys.ix6v9LQX(), detail },
				{ EventKeys.cgv(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Gp7WpHHx(), dictionary);
		}

		/// <summary>
		/// PlayerPrefs key for the rate-prompt counter, fetched once from EventKeys during type
		/// initialization. The methods read it only when called, so its place after them in the
		/// file has no effect.
		/// </summary>
		private static readonly string RatePromptCountKey = EventKeys.JHUIUOVQ();

		/// <summary>
		/// PlayerPrefs key for the counter that the CheckSessionCount* methods increment, also
		/// fetched once during type initialization.
		/// </summary>
		private static readonly string SessionCountKey = EventKeys.cgw();

		/// <summary>
		/// Session-key JSON; U+0004 in value becomes 'H'.
		/// </summary>
		public static string SerializeSessionSummary(string id, string name, string type, string category, string value, bool flag, string userId)
		{
			string text = value.Replace('\u0004', 'H');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.QS9lUuAp(), id.ToString() },
				{ EventKeys.ZHYX7GCI(), name },
				{ EventKeys.FbhuoJ7s(), type },
				{ EventKeys.cgq(), category },
				{ EventKeys.jA5I216g(), text },
				{ EventKeys.utgoLQ1R(), string.Format(EventKeys.cgr(), flag ? 1 : 0) },
				{ EventKeys._Kp7eGsX(), userId.ToString() }
			};
			return JsonConvert.SerializeObject(dictionary);
		}

		/// <summary>
		/// Update variant; commas in value become periods, so "2,0" is stored as "2.0".
		/// </summary>
		public static void ReportUpdateAlt(string id, string name, string type, string category, string source, string value, string userId)
		{
			string text = value.Replace(',', '.');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(EventKeys._yjF8RTn(), dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportScoreChange.
		/// </summary>
		public static void ReportScoreAlt(string name, float start, float end, string userId)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.T5YHbTTy(), EventKeys.RvJH7IkD() },
				{ EventKeys.Qt3I6Hpg(), name },
				{ EventKeys.cgs(), start.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.hgUQ28LZ(), end.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.UIShPtMV(), (end - start).ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.cgt(), userId }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.yihypHKq(), dictionary);
		}

		/// <summary>
		/// Flow variant that logs and then calls RecordPromptRound. Each capital 'J' in value
		/// becomes '='.
		/// </summary>
		public static void ReportFlowAlt(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('J', '=');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.cdk(), name },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys._UMqxXvM(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Iem7ppvd(), dictionary);
			RecordPromptRound(userId);
		}

		/// <summary>
		/// Logs five entries under EventKeys.CjBlvtgz: a fixed pair, id, type, name and detail.
		/// ReportSignInAlt is identical.
		/// </summary>
		public static void ReportSignInEvent(string id, string name, string type, string detail)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.cgd(), EventKeys.ltkIFgZ7() },
				{ EventKeys.cge(), id.ToString() },
				{ EventKeys.n76spFrH(), type },
				{ EventKeys.DpMJaMjU(), name },
				{ EventKeys.JAS4H9xb(), detail }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.CjBlvtgz(), dictionary);
		}

		/// <summary>
		/// Logs ten entries under EventKeys.YVjC6CuP with their own key set, then calls
		/// RecordPromptRound(userId) as the Flow* reporters do. ReportPromptSent and
		/// ReportPromptAlt take the same steps. U+0001 in value becomes U+FFE3.
		/// </summary>
		public static void ReportPromptEvent(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\u0001', '\uFFE3');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.TjChHB07(), EventKeys.dwXGzbk_() },
				{ EventKeys.cgk(), id.ToString() },
				{ EventKeys.MvNHyuPg(), category },
				{ EventKeys.bgIg12ka(), name },
				{ EventKeys.fpedgcoz(), type },
				{ EventKeys.cgl(), source },
				{ EventKeys.pncDbouI(), text },
				{ EventKeys.iP1JPU3c(), userId.ToString() },
				{ EventKeys.JRaITsNT(), detail },
				{ EventKeys.Hxx5G1ja(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.YVjC6CuP(), dictionary);
			RecordPromptRound(userId);
		}

		/// <summary>
		/// Same counter and steps as CountRatePromptAfter37, with threshold 16.
		/// </summary>
		public static void CountRatePromptAfter16(string userId)
		{
			int count = PlayerPrefs.GetInt(RatePromptCountKey, 0);
			count++;
			PlayerPrefs.SetInt(RatePromptCountKey, count);
			PlayerPrefs.Save();
			// Counts 1 to 16 log, 17 to 19 return, and 20, 25 and later multiples of 5 log.
			if (count > 16 && count % 5 != 0)
			{
				return;
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.xEZECVtP(), EventKeys.w_SjKQi4() },
				{ EventKeys.q8oRdNLy(), string.Format(EventKeys.SkL596Dr(), count) },
				{ EventKeys.YYa7CFVr(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(string.Format(EventKeys.CA0hURW7(), count), dictionary);
		}

		/// <summary>
		/// Note-layout JSON; the control character U+0005 in value becomes U+FFC8.
		/// </summary>
		public static string SerializeNoteJson(string id, string type, string category, string source, string value, bool flag, string userId)
		{
			string text = value.Replace('\u0005', '\uFFC8');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.ija1aVat(), string.Format(EventKeys.aR_9c_qC(), flag ? 1 : 0) },
				{ EventKeys.FUhG3kY_(), userId.ToString() }
			};
			return JsonConvert.SerializeObject(dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportSignInEvent.
		/// </summary>
		public static void ReportSignInAlt(string id, string name, string type, string detail)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.cgd(), EventKeys.ltkIFgZ7() },
				{ EventKeys.cge(), id.ToString() },
				{ EventKeys.n76spFrH(), type },
				{ EventKeys.DpMJaMjU(), name },
				{ EventKeys.JAS4H9xb(), detail }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.CjBlvtgz(), dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportSessionEnd.
		/// </summary>
		public static void ReportShareSent(string id, string name, string type, string detail)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.cgo(), EventKeys.cgp() },
				{ EventKeys.TC4TUYt3(), id.ToString() },
				{ EventKeys.mC90qkSB(), type },
				{ EventKeys.YiBGdQE5(), name },
				{ EventKeys.rtuNZGU7(), detail }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Dr7aGwaV(), dictionary);
		}

		/// <summary>
		/// Level variant of the cfo event; commas in value become periods.
		/// </summary>
		public static void ReportLevelRetry(string id, string name, string type, string category, string value, string level, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace(',', '.');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.ATQQq6z9() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.xS6kQrmp(), level },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cfo(), dictionary);
		}

		/// <summary>
		/// User-action variant; every '?' in value becomes 'R', so "ok?" is stored as "okR".
		/// </summary>
		public static void ReportUserActionQuoted(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('?', 'R');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.cdk(), name },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys._UMqxXvM(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.zx8MTmSj(), dictionary);
		}

		/// <summary>
		/// Level variant of the cfo event; U+FFCE in value becomes the escape character U+001B.
		/// </summary>
		public static void ReportLevelQuit(string id, string name, string type, string category, string value, string level, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\uFFCE', '\u001B');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.ATQQq6z9() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.xS6kQrmp(), level },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cfo(), dictionary);
		}

		/// <summary>
		/// Profile-key JSON; every '&lt;' in value becomes a carriage return.
		/// </summary>
		public static string SerializeProfileAlt(string id, string name, string type, string category, string value, bool flag, string userId)
		{
			string text = value.Replace('<', '\r');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.CadJKUF2(), id.ToString() },
				{ EventKeys.P6hO6v1O(), name },
				{ EventKeys.h3ouwR7y(), type },
				{ EventKeys.cfy(), category },
				{ EventKeys.ZmO5N64R(), text },
				{ EventKeys.BvBEP5aZ(), string.Format(EventKeys.zPKS0y8Q(), flag ? 1 : 0) },
				{ EventKeys.WYNToY5S(), userId.ToString() }
			};
			return JsonConvert.SerializeObject(dictionary);
		}

		/// <summary>
		/// Empty body; the arguments are ignored.
		/// </summary>
		public static void NoOpStepH(string first, string second, string third, string fourth, string fifth, string sixth)
		{
		}

		/// <summary>
		/// Update variant; every '_' in value becomes U+FFF7.
		/// </summary>
		public static void ReportUpdateSent(string id, string name, string type, string category, string source, string value, string userId)
		{
			string text = value.Replace('_', '\uFFF7');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(EventKeys._yjF8RTn(), dictionary);
		}

		/// <summary>
		/// Money variant; U+FFF3 in value becomes U+FFEF.
		/// </summary>
		public static void ReportMoneyDelta(string id, string name, string type, string category, string value, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\uFFF3', '\uFFEF');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cfo(), dictionary);
		}

		/// <summary>
		/// Detail variant; every capital 'Z' in value becomes a double-quote character.
		/// </summary>
		public static void ReportDetailAlt(string id, string name, string type, string category, string value, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace('Z', '"');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.cfz(), EventKeys.l1WHc7IY() },
				{ EventKeys.Wrx4Y2Kn(), id.ToString() },
				{ EventKeys.li7aktJ4(), type },
				{ EventKeys.cga(), name },
				{ EventKeys.b1BEzVV3(), category },
				{ EventKeys.FiyLydUT(), text },
				{ EventKeys.ep7RGVJ3(), source },
				{ EventKeys.VfwNi2rS(), userId.ToString() },
				{ EventKeys.U4QhwO6v(), detail },
				{ EventKeys.AlgFG1C6(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.IVoRt3Q9(), dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportAdView.
		/// </summary>
		public static void ReportAdFill(string id, string name, string type, string category)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.v6R_g0qc(), category }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Y2QkeuT0(), dictionary);
		}

		/// <summary>
		/// Advances the shared counter with threshold 3, using the p8Mf_xqs/Es0OHLDc keys and
		/// templates, which no other counter uses.
		/// </summary>
		public static void CountRatePromptAfter3(string userId)
		{
			int count = PlayerPrefs.GetInt(RatePromptCountKey, 0);
			count++;
			PlayerPrefs.SetInt(RatePromptCountKey, count);
			PlayerPrefs.Save();
			// Counts 1, 2 and 3 log, 4 returns, 5 logs, and after that only multiples of 5 log.
			if (count > 3 && count % 5 != 0)
			{
				return;
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.p8Mf_xqs(), EventKeys.oNhtZ3Wd() },
				{ EventKeys.MirCQ9uF(), string.Format(EventKeys.AuGdXAnC(), count) },
				{ EventKeys.ipv5iqor(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(string.Format(EventKeys.Es0OHLDc(), count), dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportSessionEnd.
		/// </summary>
		public static void ReportShareDone(string id, string name, string type, string detail)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.cgo(), EventKeys.cgp() },
				{ EventKeys.TC4TUYt3(), id.ToString() },
				{ EventKeys.mC90qkSB(), type },
				{ EventKeys.YiBGdQE5(), name },
				{ EventKeys.rtuNZGU7(), detail }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Dr7aGwaV(), dictionary);
		}

		/// <summary>
		/// Same SessionCountKey increment as CheckSessionCountFirst.
		/// </summary>
		public static void CheckSessionCountTwelfth()
		{
			int count = PlayerPrefs.GetInt(SessionCountKey, 0);
			count++;
			PlayerPrefs.SetInt(SessionCountKey, count);
		}

		/// <summary>
		/// Same body and event name as ReportTimerSample.
		/// </summary>
		public static void ReportTimerSnapshot(string name, float start, float end, string userId)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.eJVJZceL(), EventKeys.DXANxxef() },
				{ EventKeys.fu8tq8Kb(), name },
				{ EventKeys.vqy0CD9G(), start.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.VBc5FSUm(), end.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.v_LL3xHF(), (end - start).ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.cft(), userId }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Q2Yy3aLO(), dictionary);
		}

		/// <summary>
		/// Player variant; U+0001 in value becomes U+FFA3.
		/// </summary>
		public static void ReportPlayerPause(string id, string name, string type, string category, string value, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\u0001', '\uFFA3');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.z96YWcYj(), EventKeys.EaIMo74m() },
				{ EventKeys.Y35iF8Xn(), id.ToString() },
				{ EventKeys.UYsBgt7Y(), type },
				{ EventKeys.FdSrJGvl(), name },
				{ EventKeys.cgf(), category },
				{ EventKeys.b6cUkc2f(), text },
				{ EventKeys.XBixLNsv(), source },
				{ EventKeys.aeucuYwg(), userId.ToString() },
				{ EventKeys.HxoUsXSq(), detail },
				{ EventKeys.cgg(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cgh(), dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportAdEvent.
		/// </summary>
		public static void ReportAdCustom(string id, string name, string type, string userId, string source, string detail, string category, string extra = "")
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.cdl(), detail },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.OGEZ0KTp(), dictionary);
		}

		/// <summary>
		/// Cart variant; each capital 'M' in value becomes '6'.
		/// </summary>
		public static void ReportCartUpdate(string id, string name, string type, string category, string source, string value, string userId)
		{
			string text = value.Replace('M', '6');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.p0zFr3E_(), EventKeys.Kfn52Vms() },
				{ EventKeys.I1F93tTy(), id.ToString() },
				{ EventKeys.C2cj9A58(), type },
				{ EventKeys.Djlm4fz8(), name },
				{ EventKeys.bPTUagvL(), category },
				{ EventKeys.hmvi943Q(), source },
				{ EventKeys.yIWBG3CQ(), text },
				{ EventKeys.YJLULblW(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.ELcScMUx(), dictionary);
		}

		/// <summary>
		/// Prompt variant that logs under YVjC6CuP and then advances the counter through
		/// RecordPromptRound. U+0001 in value becomes U+FFAD.
		/// </summary>
		public static void ReportPromptSent(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\u0001', '\uFFAD');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.TjChHB07(), EventKeys.dwXGzbk_() },
				{ EventKeys.cgk(), id.ToString() },
				{ EventKeys.MvNHyuPg(), category },
				{ EventKeys.bgIg12ka(), name },
				{ EventKeys.fpedgcoz(), type },
				{ EventKeys.cgl(), source },
				{ EventKeys.pncDbouI(), text },
				{ EventKeys.iP1JPU3c(), userId.ToString() },
				{ EventKeys.JRaITsNT(), detail },
				{ EventKeys.Hxx5G1ja(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.YVjC6CuP(), dictionary);
			RecordPromptRound(userId);
		}

		/// <summary>
		/// Same body and event name as ReportSettingsEvent.
		/// </summary>
		public static void ReportDeviceEvent(string id, string name, string type, string detail)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.ENIpt6bT(), EventKeys.tyqtYFvZ() },
				{ EventKeys.mYfYDfTw(), id.ToString() },
				{ EventKeys.mHBZxQnX(), type },
				{ EventKeys.heWScCEK(), name },
				{ EventKeys.tv_Xpuqk(), detail }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.dnkefsUG(), dictionary);
		}

		/// <summary>
		/// Detail variant; each capital 'N' in value becomes the control character U+0011.
		/// </summary>
		public static void ReportDetailSent(string id, string name, string type, string category, string value, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace('N', '\u0011');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.cfz(), EventKeys.l1WHc7IY() },
				{ EventKeys.Wrx4Y2Kn(), id.ToString() },
				{ EventKeys.li7aktJ4(), type },
				{ EventKeys.cga(), name },
				{ EventKeys.b1BEzVV3(), category },
				{ EventKeys.FiyLydUT(), text },
				{ EventKeys.ep7RGVJ3(), source },
				{ EventKeys.VfwNi2rS(), userId.ToString() },
				{ EventKeys.U4QhwO6v(), detail },
				{ EventKeys.AlgFG1C6(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.IVoRt3Q9(), dictionary);
		}

		/// <summary>
		/// Same keys and event template as CountRatePromptEveryFive, with threshold -80.
		/// </summary>
		public static void CountRatePromptNegative80(string userId)
		{
			int count = PlayerPrefs.GetInt(RatePromptCountKey, 0);
			count++;
			PlayerPrefs.SetInt(RatePromptCountKey, count);
			PlayerPrefs.Save();
			// Every positive count exceeds -80, so from a fresh start only multiples of 5 log. A
			// stored value of -81 or lower increments to -80 or lower and logs on each call.
			if (count > -80 && count % 5 != 0)
			{
				return;
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.BaZZgEEq(), EventKeys.ej9YYdGL() },
				{ EventKeys.mqveWkea(), string.Format(EventKeys.bppcUbKk(), count) },
				{ EventKeys.cgc(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(string.Format(EventKeys.o1TADgs4(), count), dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportTimerSample.
		/// </summary>
		public static void ReportTimerTick(string name, float start, float end, string userId)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.eJVJZceL(), EventKeys.DXANxxef() },
				{ EventKeys.fu8tq8Kb(), name },
				{ EventKeys.vqy0CD9G(), start.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.VBc5FSUm(), end.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.v_LL3xHF(), (end - start).ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.cft(), userId }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Q2Yy3aLO(), dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportRangeEvent.
		/// </summary>
		public static void ReportDistanceEvent(string userId, float start, float end, string id)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.FUhG3kY_(), userId },
				{ EventKeys.h0FCxox2(), start.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.c8SXEyhQ(), end.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.o6RGZtAk(), (end - start).ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.LLczYPJy(), id }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.a_bNoLxr(), dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportAdView.
		/// </summary>
		public static void ReportAdClose(string id, string name, string type, string category)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.v6R_g0qc(), category }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Y2QkeuT0(), dictionary);
		}

		/// <summary>
		/// j_fiwuI_ level variant with the ReportTimedEvent parameter order; each capital 'J' in
		/// value becomes '1'.
		/// </summary>
		public static void ReportLaunchEvent(string id, string name, string type, string level, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('J', '1');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.ATQQq6z9() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.xS6kQrmp(), level },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.j_fiwuI_(), dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportRangeEvent.
		/// </summary>
		public static void ReportSpeedSample(string userId, float start, float end, string id)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.FUhG3kY_(), userId },
				{ EventKeys.h0FCxox2(), start.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.c8SXEyhQ(), end.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.o6RGZtAk(), (end - start).ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.LLczYPJy(), id }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.a_bNoLxr(), dictionary);
		}

		/// <summary>
		/// Logs eleven entries under EventKeys.VQcycg9p, shared with ReportTrackEvent and
		/// ReportProfileAlt. level sits between source and value in this signature. U+FFD2 in value
		/// becomes U+FFCE.
		/// </summary>
		public static void ReportProfileEvent(string id, string name, string type, string category, string source, string level, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\uFFD2', '\uFFCE');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.eR15Kl9c(), EventKeys.oHRk1bln() },
				{ EventKeys.u9GLZfxh(), id.ToString() },
				{ EventKeys.A7uRLoEZ(), type },
				{ EventKeys.tBYN9mJH(), name },
				{ EventKeys.gYmn_THK(), category },
				{ EventKeys.N_JPtJRJ(), source },
				{ EventKeys.XE2urAUo(), level },
				{ EventKeys.q1sdsW6U(), text },
				{ EventKeys.N3jpaajq(), userId.ToString() },
				{ EventKeys.cgx(), detail },
				{ EventKeys.cgy(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.VQcycg9p(), dictionary);
		}

		/// <summary>
		/// Player variant; U+FFA6 in value becomes '4'.
		/// </summary>
		public static void ReportPlayerResume(string id, string name, string type, string category, string value, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\uFFA6', '4');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.z96YWcYj(), EventKeys.EaIMo74m() },
				{ EventKeys.Y35iF8Xn(), id.ToString() },
				{ EventKeys.UYsBgt7Y(), type },
				{ EventKeys.FdSrJGvl(), name },
				{ EventKeys.cgf(), category },
				{ EventKeys.b6cUkc2f(), text },
				{ EventKeys.XBixLNsv(), source },
				{ EventKeys.aeucuYwg(), userId.ToString() },
				{ EventKeys.HxoUsXSq(), detail },
				{ EventKeys.cgg(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cgh(), dictionary);
		}

		/// <summary>
		/// User-action variant; the control character U+001C in value becomes 'V'.
		/// </summary>
		public static void ReportUserActionRetry(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\u001C', 'V');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.cdk(), name },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys._UMqxXvM(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.zx8MTmSj(), dictionary);
		}

		/// <summary>
		/// User-action variant; every '+' in value becomes '3', so "+1" is stored as "31".
		/// </summary>
		public static void ReportUserActionAlt(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('+', '3');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.cdk(), name },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys._UMqxXvM(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.zx8MTmSj(), dictionary);
		}

		/// <summary>
		/// Empty body; a call has no effect.
		/// </summary>
		public static void NoOpStepI(string first, string second, string third, string fourth, string fifth, string sixth)
		{
		}

		/// <summary>
		/// Same body and event name as ReportSessionEnd.
		/// </summary>
		public static void ReportShareAlt(string id, string name, string type, string detail)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.cgo(), EventKeys.cgp() },
				{ EventKeys.TC4TUYt3(), id.ToString() },
				{ EventKeys.mC90qkSB(), type },
				{ EventKeys.YiBGdQE5(), name },
				{ EventKeys.rtuNZGU7(), detail }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Dr7aGwaV(), dictionary);
		}

		/// <summary>
		/// Offer variant; each digit 7 in value becomes U+FFE5.
		/// </summary>
		public static void ReportOfferClicked(string id, string name, string type, string category, string source, string value, string userId)
		{
			string text = value.Replace('7', '\uFFE5');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.BIifIG17(), EventKeys.QnzSO2Cf() },
				{ EventKeys.xKabE4ZH(), id.ToString() },
				{ EventKeys.zgMsnPUo(), type },
				{ EventKeys.cfp(), name },
				{ EventKeys.syvRb0k6(), category },
				{ EventKeys._si9QkkW(), source },
				{ EventKeys.ubREfTRN(), text },
				{ EventKeys.ghn_XJme(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cfq(), dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportBonusEvent.
		/// </summary>
		public static void ReportBonusExpire(string id, string name, string type, string detail)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.GBxI6t7I(), EventKeys.bkP6FqLv() },
				{ EventKeys.BaVmJEGi(), id.ToString() },
				{ EventKeys.ecYrnhhQ(), type },
				{ EventKeys.oKRtMLRn(), name },
				{ EventKeys.PLg99Znd(), detail }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.uKhoYhQn(), dictionary);
		}

		/// <summary>
		/// Cart variant; U+FFB4 in value becomes U+FFCF.
		/// </summary>
		public static void ReportCartCheckout(string id, string name, string type, string category, string source, string value, string userId)
		{
			string text = value.Replace('\uFFB4', '\uFFCF');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.p0zFr3E_(), EventKeys.Kfn52Vms() },
				{ EventKeys.I1F93tTy(), id.ToString() },
				{ EventKeys.C2cj9A58(), type },
				{ EventKeys.Djlm4fz8(), name },
				{ EventKeys.bPTUagvL(), category },
				{ EventKeys.hmvi943Q(), source },
				{ EventKeys.yIWBG3CQ(), text },
				{ EventKeys.YJLULblW(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.ELcScMUx(), dictionary);
		}

		/// <summary>
		/// Same keys and templates as CountRatePromptAfter86, with threshold -53.
		/// </summary>
		public static void CountRatePromptNegative53(string userId)
		{
			int count = PlayerPrefs.GetInt(RatePromptCountKey, 0);
			count++;
			PlayerPrefs.SetInt(RatePromptCountKey, count);
			PlayerPrefs.Save();
			// From 0 upward only multiples of 5 log. An incremented count of -53 or lower logs on
			// every call.
			if (count > -53 && count % 5 != 0)
			{
				return;
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.GEE4vena(), string.Format(EventKeys.aR_9c_qC(), count) },
				{ EventKeys.FUhG3kY_(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(string.Format(EventKeys.N5xnry3J(), count), dictionary);
		}

		/// <summary>
		/// Money variant; the control character U+001D in value becomes U+FFF9.
		/// </summary>
		public static void ReportMoneyTap(string id, string name, string type, string category, string value, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\u001D', '\uFFF9');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cfo(), dictionary);
		}

		/// <summary>
		/// Same xEZECVtP keys and templates as CountRatePromptAfter37, with threshold -74. Positive
		/// counts log only on multiples of 5, and counts of -74 or lower log every time.
		/// </summary>
		public static void CountRatePromptNegative74(string userId)
		{
			int count = PlayerPrefs.GetInt(RatePromptCountKey, 0);
			count++;
			PlayerPrefs.SetInt(RatePromptCountKey, count);
			PlayerPrefs.Save();
			if (count > -74 && count % 5 != 0)
			{
				return;
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.xEZECVtP(), EventKeys.w_SjKQi4() },
				{ EventKeys.q8oRdNLy(), string.Format(EventKeys.SkL596Dr(), count) },
				{ EventKeys.YYa7CFVr(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(string.Format(EventKeys.CA0hURW7(), count), dictionary);
		}

		/// <summary>
		/// Same as AddDefaultEntryAndSend. It changes the caller's dictionary and throws
		/// ArgumentException if the leading key is already there.
		/// </summary>
		public static void AddHeaderAndSend(Dictionary<string, string> parameters)
		{
			parameters.Add(EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz());
			EventTracker.LogAnalyticsEvent(EventKeys.RmRqwQxx(), parameters);
		}

		/// <summary>
		/// Same SessionCountKey increment as the other CheckSessionCount* methods.
		/// </summary>
		public static void CheckSessionCountEleventh()
		{
			int count = PlayerPrefs.GetInt(SessionCountKey, 0);
			count++;
			PlayerPrefs.SetInt(SessionCountKey, count);
		}

		/// <summary>
		/// User-action variant; commas in value become periods.
		/// </summary>
		public static void ReportUserActionDelta(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace(',', '.');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.cdk(), name },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys._UMqxXvM(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.zx8MTmSj(), dictionary);
		}

		/// <summary>
		/// Status variant; every '-' in value becomes '$', so "-3" is stored as "$3".
		/// </summary>
		public static void ReportStatusEvent(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('-', '$');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.jCQHH60k(), EventKeys.cgm() },
				{ EventKeys.v6wBnmL9(), id.ToString() },
				{ EventKeys.bySH5wt9(), category },
				{ EventKeys.Y1W7Kdp8(), name },
				{ EventKeys.tsMmxsYU(), type },
				{ EventKeys.Oi4LjIJ6(), source },
				{ EventKeys.pyzhmZ6C(), text },
				{ EventKeys.cgn(), userId.ToString() },
				{ EventKeys.b4s2mu4e(), detail },
				{ EventKeys.PF_xsH_d(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.yAkx5urs(), dictionary);
		}

		/// <summary>
		/// Profile-key JSON; U+FFF6 in value becomes U+FFEF.
		/// </summary>
		public static string SerializeStatusJson(string id, string name, string type, string category, string value, bool flag, string userId)
		{
			string text = value.Replace('\uFFF6', '\uFFEF');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.CadJKUF2(), id.ToString() },
				{ EventKeys.P6hO6v1O(), name },
				{ EventKeys.h3ouwR7y(), type },
				{ EventKeys.cfy(), category },
				{ EventKeys.ZmO5N64R(), text },
				{ EventKeys.BvBEP5aZ(), string.Format(EventKeys.zPKS0y8Q(), flag ? 1 : 0) },
				{ EventKeys.WYNToY5S(), userId.ToString() }
			};
			return JsonConvert.SerializeObject(dictionary);
		}

		/// <summary>
		/// Player variant; every '*' in value becomes U+FFB8.
		/// </summary>
		public static void ReportPlayerSeek(string id, string name, string type, string category, string value, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace('*', '\uFFB8');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.z96YWcYj(), EventKeys.EaIMo74m() },
				{ EventKeys.Y35iF8Xn(), id.ToString() },
				{ EventKeys.UYsBgt7Y(), type },
				{ EventKeys.FdSrJGvl(), name },
				{ EventKeys.cgf(), category },
				{ EventKeys.b6cUkc2f(), text },
				{ EventKeys.XBixLNsv(), source },
				{ EventKeys.aeucuYwg(), userId.ToString() },
				{ EventKeys.HxoUsXSq(), detail },
				{ EventKeys.cgg(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cgh(), dictionary);
		}

		/// <summary>
		/// Empty body; the arguments are ignored.
		/// </summary>
		public static void NoOpStepJ(string first, string second, string third, string fourth, string fifth, string sixth)
		{
		}

		/// <summary>
		/// Uses the offer key set and the cfq event name; the bell character U+0007 in value
		/// becomes U+FFED.
		/// </summary>
		public static void ReportStoreEvent(string id, string name, string type, string category, string source, string value, string userId)
		{
			string text = value.Replace('\u0007', '\uFFED');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.BIifIG17(), EventKeys.QnzSO2Cf() },
				{ EventKeys.xKabE4ZH(), id.ToString() },
				{ EventKeys.zgMsnPUo(), type },
				{ EventKeys.cfp(), name },
				{ EventKeys.syvRb0k6(), category },
				{ EventKeys._si9QkkW(), source },
				{ EventKeys.ubREfTRN(), text },
				{ EventKeys.ghn_XJme(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cfq(), dictionary);
		}

		/// <summary>
		/// Money variant; every ']' in value becomes U+FFBE.
		/// </summary>
		public static void ReportMoneyDetail(string id, string name, string type, string category, string value, string source, string userId, string detail, string extra = "")
		{
			string text = value.Replace(']', '\uFFBE');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cfo(), dictionary);
		}

		/// <summary>
		/// Status variant; U+FFE9 in value becomes a backtick.
		/// </summary>
		public static void ReportStatusChange(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\uFFE9', '`');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.jCQHH60k(), EventKeys.cgm() },
				{ EventKeys.v6wBnmL9(), id.ToString() },
				{ EventKeys.bySH5wt9(), category },
				{ EventKeys.Y1W7Kdp8(), name },
				{ EventKeys.tsMmxsYU(), type },
				{ EventKeys.Oi4LjIJ6(), source },
				{ EventKeys.pyzhmZ6C(), text },
				{ EventKeys.cgn(), userId.ToString() },
				{ EventKeys.b4s2mu4e(), detail },
				{ EventKeys.PF_xsH_d(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.yAkx5urs(), dictionary);
		}

		/// <summary>
		/// Flow variant that logs and then calls RecordPromptRound. The control character U+0005 in
		/// value becomes U+FFD8.
		/// </summary>
		public static void ReportFlowEvent(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\u0005', '\uFFD8');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.cdk(), name },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys._UMqxXvM(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Iem7ppvd(), dictionary);
			RecordPromptRound(userId);
		}

		/// <summary>
		/// Same as AddDefaultEntryAndSend, with the same in-place change and duplicate-key failure.
		/// </summary>
		public static void AddRowAndSend(Dictionary<string, string> parameters)
		{
			parameters.Add(EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz());
			EventTracker.LogAnalyticsEvent(EventKeys.RmRqwQxx(), parameters);
		}

		/// <summary>
		/// Empty body; a call has no effect.
		/// </summary>
		public static void NoOpStepK(string first, string second, string third, string fourth, string fifth, string sixth)
		{
		}

		/// <summary>
		/// Same keys and templates as CountRatePromptAfter86, with threshold -78. Positive counts
		/// log only on multiples of 5, and counts of -78 or lower log every time.
		/// </summary>
		public static void CountRatePromptNegative78(string userId)
		{
			int count = PlayerPrefs.GetInt(RatePromptCountKey, 0);
			count++;
			PlayerPrefs.SetInt(RatePromptCountKey, count);
			PlayerPrefs.Save();
			if (count > -78 && count % 5 != 0)
			{
				return;
			}
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.GEE4vena(), string.Format(EventKeys.aR_9c_qC(), count) },
				{ EventKeys.FUhG3kY_(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(string.Format(EventKeys.N5xnry3J(), count), dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportInstallStart.
		/// </summary>
		public static void ReportInstallEvent(string id, string name, string type, string level)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.ATQQq6z9() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.xS6kQrmp(), level }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.L7bzmhf3(), dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportTimerEvent.
		/// </summary>
		public static void ReportRatioEvent(string name, float start, float end, string userId)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.lk6Tpcm6(), EventKeys.jOZXevG6() },
				{ EventKeys.Q7kZtapl(), name },
				{ EventKeys.zp_Y660U(), start.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.JrWlrxTT(), end.ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.Y0zQh3O9(), (end - start).ToString(CultureInfo.InvariantCulture) },
				{ EventKeys.RsRs2XSZ(), userId }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.zMLmsg6m(), dictionary);
		}

		/// <summary>
		/// j_fiwuI_ level variant; U+FFA7 in value becomes U+FFA8.
		/// </summary>
		public static void ReportTaskEvent(string id, string name, string type, string level, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\uFFA7', '\uFFA8');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.ATQQq6z9() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.xS6kQrmp(), level },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.j_fiwuI_(), dictionary);
		}

		/// <summary>
		/// Same SessionCountKey increment as CheckSessionCountTenth.
		/// </summary>
		public static void CheckSessionCountTenthAlt()
		{
			int count = PlayerPrefs.GetInt(SessionCountKey, 0);
			count++;
			PlayerPrefs.SetInt(SessionCountKey, count);
		}

		/// <summary>
		/// Same as AddDefaultEntryAndSend; the caller's dictionary keeps the added pair after the
		/// call.
		/// </summary>
		public static void AddBaseAndSend(Dictionary<string, string> parameters)
		{
			parameters.Add(EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz());
			EventTracker.LogAnalyticsEvent(EventKeys.RmRqwQxx(), parameters);
		}

		/// <summary>
		/// Note-layout JSON. Each lowercase 'b' in value becomes U+FFF8, while 'B' is untouched
		/// because char Replace is case-sensitive.
		/// </summary>
		public static string SerializeGameEvent(string id, string type, string category, string source, string value, bool flag, string userId)
		{
			string text = value.Replace('b', '\uFFF8');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.ija1aVat(), string.Format(EventKeys.aR_9c_qC(), flag ? 1 : 0) },
				{ EventKeys.FUhG3kY_(), userId.ToString() }
			};
			return JsonConvert.SerializeObject(dictionary);
		}

		/// <summary>
		/// Profile-key event under VQcycg9p. Each digit 0 in value becomes '#', so "100" is stored
		/// as "1##".
		/// </summary>
		public static void ReportTrackEvent(string id, string name, string type, string category, string source, string level, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('0', '#');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.eR15Kl9c(), EventKeys.oHRk1bln() },
				{ EventKeys.u9GLZfxh(), id.ToString() },
				{ EventKeys.A7uRLoEZ(), type },
				{ EventKeys.tBYN9mJH(), name },
				{ EventKeys.gYmn_THK(), category },
				{ EventKeys.N_JPtJRJ(), source },
				{ EventKeys.XE2urAUo(), level },
				{ EventKeys.q1sdsW6U(), text },
				{ EventKeys.N3jpaajq(), userId.ToString() },
				{ EventKeys.cgx(), detail },
				{ EventKeys.cgy(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.VQcycg9p(), dictionary);
		}

		/// <summary>
		/// Session-key JSON; U+0004 in value becomes '='.
		/// </summary>
		public static string SerializeSessionData(string id, string name, string type, string category, string value, bool flag, string userId)
		{
			string text = value.Replace('\u0004', '=');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.QS9lUuAp(), id.ToString() },
				{ EventKeys.ZHYX7GCI(), name },
				{ EventKeys.FbhuoJ7s(), type },
				{ EventKeys.cgq(), category },
				{ EventKeys.jA5I216g(), text },
				{ EventKeys.utgoLQ1R(), string.Format(EventKeys.cgr(), flag ? 1 : 0) },
				{ EventKeys._Kp7eGsX(), userId.ToString() }
			};
			return JsonConvert.SerializeObject(dictionary);
		}

		/// <summary>
		/// Uses the update key set and the _yjF8RTn event name; U+FFC8 in value becomes the control
		/// character U+0015.
		/// </summary>
		public static void ReportSaveEvent(string id, string name, string type, string category, string source, string value, string userId)
		{
			string text = value.Replace('\uFFC8', '\u0015');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(EventKeys._yjF8RTn(), dictionary);
		}

		/// <summary>
		/// j_fiwuI_ variant without a level entry, with leading value b6yFGoDz; U+FFF6 in value
		/// becomes U+0005.
		/// </summary>
		public static void ReportQuitEvent(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\uFFF6', '\u0005');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.j_fiwuI_(), dictionary);
		}

		/// <summary>
		/// Same as AddDefaultEntryAndSend, including the ArgumentException when the leading key is
		/// already present.
		/// </summary>
		public static void AddRegionAndSend(Dictionary<string, string> parameters)
		{
			parameters.Add(EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz());
			EventTracker.LogAnalyticsEvent(EventKeys.RmRqwQxx(), parameters);
		}

		/// <summary>
		/// Asset variant; the control character U+0019 in value becomes U+FFD4.
		/// </summary>
		public static void ReportAssetEvent(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\u0019', '\uFFD4');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.igkzWIDi(), EventKeys.QsYZsR2i() },
				{ EventKeys.NLk9eFiW(), id.ToString() },
				{ EventKeys.T8QQ4Gx5(), category },
				{ EventKeys.pLL6NMUg(), name },
				{ EventKeys.Ql6RAC8X(), type },
				{ EventKeys.fWKyL3VU(), source },
				{ EventKeys.QRJBinJg(), text },
				{ EventKeys.VipPJVxw(), userId.ToString() },
				{ EventKeys.ac2r6BXO(), detail },
				{ EventKeys.N71B2ovK(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.GNi_MKD4(), dictionary);
		}

		/// <summary>
		/// Empty body; the arguments are ignored.
		/// </summary>
		public static void NoOpStepL(string first, string second, string third, string fourth, string fifth, string sixth)
		{
		}

		/// <summary>
		/// Same body and event name as ReportAdView.
		/// </summary>
		public static void ReportAdClick(string id, string name, string type, string category)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.v6R_g0qc(), category }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.Y2QkeuT0(), dictionary);
		}

		/// <summary>
		/// Empty body; a call has no effect.
		/// </summary>
		public static void NoOpStepM(string first, string second, string third, string fourth, string fifth, string sixth)
		{
		}

		/// <summary>
		/// j_fiwuI_ variant without level; the control character U+0002 in value becomes U+FFB9.
		/// </summary>
		public static void ReportTimedSent(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\u0002', '\uFFB9');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.j_fiwuI_(), dictionary);
		}

		/// <summary>
		/// Prompt variant that logs under YVjC6CuP and then advances the counter through
		/// RecordPromptRound. U+0001 in value becomes U+FFB0.
		/// </summary>
		public static void ReportPromptAlt(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('\u0001', '\uFFB0');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.TjChHB07(), EventKeys.dwXGzbk_() },
				{ EventKeys.cgk(), id.ToString() },
				{ EventKeys.MvNHyuPg(), category },
				{ EventKeys.bgIg12ka(), name },
				{ EventKeys.fpedgcoz(), type },
				{ EventKeys.cgl(), source },
				{ EventKeys.pncDbouI(), text },
				{ EventKeys.iP1JPU3c(), userId.ToString() },
				{ EventKeys.JRaITsNT(), detail },
				{ EventKeys.Hxx5G1ja(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.YVjC6CuP(), dictionary);
			RecordPromptRound(userId);
		}

		/// <summary>
		/// Offer variant; U+FFB8 in value becomes the NUL character.
		/// </summary>
		public static void ReportOfferShown(string id, string name, string type, string category, string source, string value, string userId)
		{
			string text = value.Replace('\uFFB8', '\0');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.BIifIG17(), EventKeys.QnzSO2Cf() },
				{ EventKeys.xKabE4ZH(), id.ToString() },
				{ EventKeys.zgMsnPUo(), type },
				{ EventKeys.cfp(), name },
				{ EventKeys.syvRb0k6(), category },
				{ EventKeys._si9QkkW(), source },
				{ EventKeys.ubREfTRN(), text },
				{ EventKeys.ghn_XJme(), userId.ToString() }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.cfq(), dictionary);
		}

		public static string SerializeNoteSample(string id, string type, string category, string source, string value, bool flag, string userId)
		{
			// Note-layout JSON; commas in value become periods before serialization.
			string text = value.Replace(',', '.');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.ija1aVat(), string.Format(EventKeys.aR_9c_qC(), flag ? 1 : 0) },
				{ EventKeys.FUhG3kY_(), userId.ToString() }
			};
			return JsonConvert.SerializeObject(dictionary);
		}

		/// <summary>
		/// Uses the same keys as the money variants but logs under j_fiwuI_, not cfo, and takes
		/// source before value. Commas in value become periods.
		/// </summary>
		public static void ReportMoneySync(string id, string name, string type, string category, string source, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace(',', '.');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.kt1aEe2N(), EventKeys.b6yFGoDz() },
				{ EventKeys.LLczYPJy(), id.ToString() },
				{ EventKeys.LLUOFwXH(), type },
				{ EventKeys.cdk(), name },
				{ EventKeys.v6R_g0qc(), category },
				{ EventKeys.GnFIk1zL(), source },
				{ EventKeys.Z6Ap7qkS(), text },
				{ EventKeys.FUhG3kY_(), userId.ToString() },
				{ EventKeys.cdl(), detail },
				{ EventKeys.FzwQjCNe(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.j_fiwuI_(), dictionary);
		}

		/// <summary>
		/// Same body and event name as ReportAuthAttempt.
		/// </summary>
		public static void ReportAuthEvent(string id, string name, string type, string detail)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.tPDhYBg8(), EventKeys.MLsTxQrx() },
				{ EventKeys.oeddoibp(), id.ToString() },
				{ EventKeys.JLkWIZBJ(), type },
				{ EventKeys.CEhXNPPA(), name },
				{ EventKeys.cgb(), detail }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.BSt7Omg8(), dictionary);
		}

		/// <summary>
		/// Empty body; the arguments are ignored.
		/// </summary>
		public static void NoOpStepN(string first, string second, string third, string fourth, string fifth, string sixth)
		{
		}

		/// <summary>
		/// Empty body; a call has no effect.
		/// </summary>
		public static void NoOpStepO(string first, string second, string third, string fourth, string fifth, string sixth)
		{
		}

		/// <summary>
		/// Profile-key variant under VQcycg9p; each capital 'K' in value becomes the control
		/// character U+0019.
		/// </summary>
		public static void ReportProfileAlt(string id, string name, string type, string category, string source, string level, string value, string userId, string detail, string extra = "")
		{
			string text = value.Replace('K', '\u0019');
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{ EventKeys.eR15Kl9c(), EventKeys.oHRk1bln() },
				{ EventKeys.u9GLZfxh(), id.ToString() },
				{ EventKeys.A7uRLoEZ(), type },
				{ EventKeys.tBYN9mJH(), name },
				{ EventKeys.gYmn_THK(), category },
				{ EventKeys.N_JPtJRJ(), source },
				{ EventKeys.XE2urAUo(), level },
				{ EventKeys.q1sdsW6U(), text },
				{ EventKeys.N3jpaajq(), userId.ToString() },
				{ EventKeys.cgx(), detail },
				{ EventKeys.cgy(), extra }
			};
			EventTracker.LogAnalyticsEvent(EventKeys.VQcycg9p(), dictionary);
		}

		/// <summary>
		/// Nested holder of four public strings fetched from EventKeys when the holder type is
		/// initialized. Being readonly, they cannot be reassigned after that.
		/// </summary>
		public static class ReportKeys
		{
			public static readonly string FirstKey = EventKeys.PSAEUDP6();

			public static readonly string SecondKey = EventKeys.McfIGNKA();

			public static readonly string ThirdKey = EventKeys.cao();

			public static readonly string FourthKey = EventKeys.CSDZReek();
		}

		/// <summary>
		/// Nested holder of three readonly strings fetched from EventKeys during its own type
		/// initialization, separate from EventReporter's fields.
		/// </summary>
		public static class ServiceKeys
		{
			public static readonly string FirstServiceKey = EventKeys.cfl();

			public static readonly string SecondServiceKey = EventKeys.DQxn2E4G();

			public static readonly string ThirdServiceKey = EventKeys.YTOAxxEE();
		}

		/// <summary>
		/// Nested holder of two readonly strings fetched once from EventKeys.
		/// </summary>
		public static class ProfileKeys
		{
			public static readonly string FirstProfileKey = EventKeys.cfm();

			public static readonly string SecondProfileKey = EventKeys.cfn();
		}
	}
}
