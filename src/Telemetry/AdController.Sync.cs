using System;
using System.IO;
using System.Collections;
using UnityEngine.Networking;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using AdRecord = Telemetry.LY8GSipB.AdRecord;
using HttpTransport = Telemetry.HttpDownloader;

namespace Telemetry
{
public partial class AdController {
		/// <summary>
		/// All player events are subscribed before InitializeState runs, so events raised during
		/// initialization reach these handlers.
		/// </summary>
		public AdController(bool autoStart = false)
		{
			// The default session id is used here as the initial last-file path as well.
			lastFilePath = AdText.DefaultSessionId();
			label = AdText.DefaultLabel();
			sessionId = AdText.DefaultSessionId();
			AdController.CrashReporterContext context = new AdController.CrashReporterContext();
			context.autoStart = autoStart;
			context.owner = this;
			httpClient = new HttpTransport();
			recentRecords = new Queue<AdRecord>();
			currentLog = new HttpDownloader();
			pendingDeletes = new Queue<string>();
			adController = new VideoPlayer(context.OnReady, context.OnError);
			adController.Loaded += OnPlayerLoaded;
			adController.Stopped += OnPlayerStopped;
			adController.Closed += OpenSupportLink;
			adController.Played += ClearCacheFiles;
			adController.Paused += ProcessFilesOnQuit;
			adController.Ended += PurgeLocalFiles;
			adController.Seeked += SyncOnEvent;
			adController.Initialized += OnPlayerInitialized;
			adController.MessageReceived += RaiseWarningMessage;
			adController.Completed += OnPlayerCompleted;
			InitializeState();
		}

		public event Action Terminated;

		private void LoadState()
		{
			// The cache folder sits under persistentDataPath, so it survives app restarts.
			// LoadState prunes it at start-up.
			string cacheDirectory = GetDataDirectory() + AdText.CacheFolder();
			if (Directory.Exists(cacheDirectory))
			{
				System.IO.FileInfo[] files = new System.IO.DirectoryInfo(cacheDirectory).GetFiles(AdText.CacheFilePattern());
				SortFilesByName(ref files);
				for (int index = 0; index < files.Length; index++)
				{
					if (!files[index].Name.EndsWith(AdText.TempFileSuffix()))
					{
						// Files are sorted by name, so the first Length - MaxCachedCount are
						// deleted and only the newest are queued. With 7 files and a cap of 5,
						// indices 0 and 1 are deleted and 2 to 6 are queued. Temp-suffixed files
						// are neither deleted nor queued, but they still count toward that index.
						if (index < files.Length - MaxCachedCount)
						{
							File.Delete(files[index].FullName);
							continue;
						}
						pendingDeletes.Enqueue(files[index].FullName);
					}
				}
			}
			if (PlayerPrefs.HasKey(HistoryKey))
			{
				// Only one record is kept under HistoryKey, so at most one record is restored
				// here, however many were imported.
				AdRecord record = JsonConvert.DeserializeObject<AdRecord>(PlayerPrefs.GetString(HistoryKey));
				recentRecords.Enqueue(record);
			}
		}

		private void RemoveEmptyProperties(JObject json)
		{
			// ToList takes a snapshot before any removal, because removing properties while the
			// live Properties() sequence is being enumerated would throw. The filter delegate is
			// created on first use and reused after that.
			foreach (JProperty property in json.Properties().Where(AdController.CrashReporterDelegates.EmptyPropertyFilter ?? (AdController.CrashReporterDelegates.EmptyPropertyFilter = new Func<JProperty, bool>(AdController.CrashReporterDelegates.Instance.IsEmptyProperty))).ToList())
			{
				property.Remove();
			}
			// Only direct child objects and objects inside arrays are passed on. Arrays of scalars
			// and other values are left as they are.
			foreach (KeyValuePair<string, JToken> pair in json)
			{
				JObject child = pair.Value as JObject;
				if (child != null)
				{
					RemoveFilteredProperties(child);
					continue;
				}
				JArray array = pair.Value as JArray;
				if (array != null)
				{
					foreach (JObject item in array.OfType<JObject>())
					{
						RemoveFilteredProperties(item);
					}
				}
			}
		}

		public void RemoveTerminatedHandler(Action handler)
		{
			// Delegate.Remove removes the last matching registration only, and removing a handler
			// that was never added leaves the list unchanged.
			Terminated = (Action)Delegate.Remove(Terminated, handler);
		}

		public void Sync(Action<bool> callback = null)
		{
			// The callback is stored before the readiness check, so the not-ready path reports
			// false through the same slot that Finish or ResetState would use.
			pendingCallback = callback;
			if (!IsReady)
			{
				pendingCallback?.Invoke(false);
				CompleteSession();
				return;
			}
			// Sync runs non-fullscreen, while Start and StartWith set fullscreen. The layout is
			// refreshed right after, so the new mode takes effect before stale files are handled.
			adController.IsFullscreen = false;
			adController.RefreshLayoutOverride();
			RemoveStaleFiles(false);
		}

		private void ProcessFiles()
		{
			if (fileCatalog != null)
			{
				// Only non-forced entries under the process key are fired. Each one is resolved
				// first, so the status request and the log line both use the final link.
				List<string> entries = fileCatalog.GetEntries(AdText.ProcessKey(), false);
				for (int index = 0; index < entries.Count; index++)
				{
					string link = ResolveLink(entries[index]);
					PageStatusChecker.RequestPageStatus(link);
					Logger.Log(AdText.ProcessLogPrefix() + link);
				}
			}
		}

		private void ForceSync()
		{
			forceSync = true;
			CompleteWithFlag(true);
		}

		public void ImportRecord(string json)
		{
			AdRecord record;
			try
			{
				record = JsonConvert.DeserializeObject<AdRecord>(json);
			}
			catch (Exception)
			{
				Debug.LogError(AdText.ParseErrorMessage());
				return;
			}
			// This assumes the record has at least one group with at least one item. The indexing
			// runs outside the try, so a record without them throws here instead of being logged
			// as a parse error.
			Logger.LogValue(record.RequestId);
			Logger.LogValue(record.Groups[0].Items[0].TrackingId);
			ApplyRecord(record);
			recentRecords.Enqueue(record);
			// The queue is capped at MaxCachedCount. With a cap of 5, the sixth import drops the
			// oldest record. PlayerPrefs holds only the latest JSON.
			if (recentRecords.Count > MaxCachedCount)
			{
				recentRecords.Dequeue();
			}
			PlayerPrefs.SetString(HistoryKey, json);
		}

		private string GetDataDirectory()
		{
			return Application.persistentDataPath + AdText.DataFolder();
		}

		public void OnIdle()
		{
		}

		private void Pause2()
		{
			isCancelled = true;
			OnStarted?.Invoke();
		}

		private string DecodeTemplate(string template)
		{
			// Null and empty templates are returned as they are, with no decoding.
			if (string.IsNullOrEmpty(template))
			{
				return template;
			}
			// Decoding comes first, so tokens stored in URL-encoded form become matchable before
			// the replacements run.
			template = HttpUtility.UrlDecode(template);
			// Each token is replaced by its current value, or by its fallback when the getter
			// returns null. A template without a given token is left unchanged for that token.
			template = template.Replace(AdText.TimestampToken(), string.Format(AdText.TimestampFormat(), GetTimestamp())).Replace(AdText.DeviceIdToken(), DeviceIdentityProvider.DeviceUniqueId ?? AdText.DeviceIdFallback()).Replace(AdText.PlacementToken(), GetPlacementId() ?? AdText.PlacementFallback())
				.Replace(AdText.CreativeToken(), GetCreativeId() ?? AdText.CreativeFallback()).Replace(AdText.CampaignToken(), GetCampaignId() ?? AdText.CampaignFallback())
				.Replace(AdText.AdvertiserToken(), GetAdvertiserId() ?? AdText.AdvertiserFallback())
				.Replace(AdText.ExtraToken1(), AdText.ExtraValue1())
				.Replace(AdText.ExtraToken2(), AdText.ExtraValue2())
				.Replace(AdText.ExtraToken3(), AdText.ExtraValue3());
			return template;
		}

		private void SelectCurrent()
		{
			// The first entry matching the current-entry filter has its script run in the player.
			// When no entry matches, nothing runs.
			CatalogEntry entry = fileCatalog.Entries.Find(AdController.CrashReporterDelegates.CurrentEntryFilter ?? (AdController.CrashReporterDelegates.CurrentEntryFilter = new Predicate<CatalogEntry>(AdController.CrashReporterDelegates.Instance.IsCurrentEntry)));
			if (entry != null)
			{
				adController.EvaluateWrappedScriptAlt(entry.Script);
			}
		}

		private string GetFileName()
		{
			// Every level is checked before indexing. A record with no groups or no items falls
			// back to the default name instead of throwing.
			if (currentRecord != null && currentRecord.Groups.Length != 0 && currentRecord.Groups[0].Items.Length != 0)
			{
				string fileName = currentRecord.Groups[0].Items[0].FileName;
				Logger.Log(AdText.FileNameLogPrefix() + fileName);
				return fileName;
			}
			return AdText.DefaultFileName();
		}

		public void Retry(Action<bool> callback = null)
		{
			RequestSync(callback);
		}

		public void StartWith(Action onFinished)
		{
			app = onFinished;
			// When not ready, the finish action runs at once and the session is completed, so
			// callers are never left waiting.
			if (!IsReady)
			{
				app?.Invoke();
				CompleteSession();
				return;
			}
			adController.IsFullscreen = true;
			adController.RefreshLayoutOverride();
			RemoveStaleFiles(false);
		}

		private void Finish(bool success)
		{
			isBusy = false;
			isCancelled = false;
			// The callback is cleared right after it is invoked, so each pending request is
			// answered at most once.
			pendingCallback?.Invoke(success);
			pendingCallback = null;
			currentRecord = null;
			lastFilePath = null;
		}

		public void Start(Action onFinished)
		{
			app = onFinished;
			if (!IsReady)
			{
				app?.Invoke();
				CompleteSession();
				return;
			}
			adController.IsFullscreen = true;
			adController.RefreshLayoutOverride();
			RemoveStaleFiles(false);
		}

		public void RestoreRecord2(string json)
		{
			AdRecord record;
			try
			{
				record = JsonConvert.DeserializeObject<AdRecord>(json);
			}
			catch (Exception)
			{
				Debug.LogError(AdText.ParseErrorMessage());
				return;
			}
			Logger.LogValue(record.RequestId);
			Logger.LogValue(record.Groups[0].Items[0].TrackingId);
			ApplyRecord(record);
			recentRecords.Enqueue(record);
			if (recentRecords.Count > MaxCachedCount)
			{
				recentRecords.Dequeue();
			}
			PlayerPrefs.SetString(HistoryKey, json);
		}

		private void ResetState(bool success)
		{
			isBusy = false;
			isCancelled = false;
			pendingCallback?.Invoke(success);
			pendingCallback = null;
			currentRecord = null;
			lastFilePath = null;
		}

		private void ForceSyncNow()
		{
			forceSync = true;
			CompleteWithFlag(true);
		}

		private void LogSession()
		{
			Logger.Log(AdText.SessionStartPrefix() + currentLog.Name + AdText.SessionStartSuffix());
		}

		public void SubmitReport()
		{
			ReportPayload payload = new ReportPayload
			{
				UserId = DeviceIdentityProvider.DeviceUniqueId,
				Version = 2,
				EventType = 53,
				Entries = new ReportEntry[1]
				{
					new ReportEntry
					{
						Name = AdText.ReportEntryName(),
						Details = new ReportDetails
						{
							PositionX = 34,
							PositionY = -9,
							Level = 7,
							Offset = -59,
							Flags = new int[2]
							{
								1,
								2
							},
							Steps = new int[3]
							{
								1,
								2,
								3
							},
							Tags = new string[3]
							{
								AdText.DefaultLabel(),
								AdText.ReportTag2(),
								AdText.ReportTag3()
							},
							Mode = 1,
							State = 1
						},
						Value = -6443f,
						Count = 1
					}
				},
				App = new ReportAppInfo
				{
					UserId = DeviceIdentityProvider.DeviceUniqueId,
					BundleId = Application.identifier,
					Version = Application.version
				},
				Device = new ReportDeviceInfo
				{
					Info = new ReportPayload.DeviceInfo
					{
						BundleId = DeviceIdentityProvider.BundleId
					},
					Type = 0,
					SessionId = sessionId,
					HostAddress = DeviceIdentityProvider.ResolveStoredHostAddress03(),
					Channel = AdText.ReportChannel(),
					StaticId = DeviceIdentityProvider.StaticIdValue,
					OsName = DeviceIdentityProvider.OsName,
					Identifier = DeviceIdentityProvider.StaticIdentifier,
					Generation = DeviceIdentityProvider.DeviceGeneration,
					Model = DeviceIdentityProvider.DeviceModel,
					Platform = 2,
					AdvertisingId = DeviceIdentityProvider.AdvertisingId
				},
				Extras = new ReportExtras
				{
					Values = new Dictionary<string, object>
					{
						{
							AdText.ReportExtraKey(),
							1
						}
					}
				}
			};
			// Device identifiers are logged before serialization. The body is logged again after
			// CleanJsonText, so the logged text is what gets sent.
			Logger.Log(AdText.ReportIdPrefix() + payload.Device.Identifier + AdText.ReportGenerationPrefix() + payload.Device.Generation + AdText.ReportBundlePrefix() + payload.Device.Info.BundleId);
			string body = JsonConvert.SerializeObject(payload);
			body = CleanJsonText(body);
			Logger.Log(AdText.ReportBodyPrefix() + body);
			// Busy and cancel flags and the current record are cleared before sending.
			// OnReportSent therefore runs against a reset state, not the state of an ad in
			// progress.
			isBusy = false;
			isCancelled = false;
			currentRecord = null;
			// Report, feedback and bug submissions all post to the same endpoint. They differ only
			// in event type, entry details, tags, channel and extra key.
			httpClient.Describe(NativeBridge.FullPath, body, new Options(OnReportSent));
		}

		public void SubmitFeedback()
		{
			ReportPayload payload = new ReportPayload
			{
				UserId = DeviceIdentityProvider.DeviceUniqueId,
				Version = 2,
				EventType = 18,
				Entries = new ReportEntry[1]
				{
					new ReportEntry
					{
						Name = AdText.FeedbackEntryName(),
						Details = new ReportDetails
						{
							PositionX = 91,
							PositionY = 70,
							Level = 7,
							Offset = 19,
							Flags = new int[2]
							{
								1,
								2
							},
							Steps = new int[3]
							{
								1,
								2,
								3
							},
							Tags = new string[3]
							{
								AdText.FeedbackTag1(),
								AdText.FeedbackTag2(),
								AdText.FeedbackTag3()
							},
							Mode = 1,
							State = 1
						},
						Value = -4096f,
						Count = 1
					}
				},
				App = new ReportAppInfo
				{
					UserId = DeviceIdentityProvider.DeviceUniqueId,
					BundleId = Application.identifier,
					Version = Application.version
				},
				Device = new ReportDeviceInfo
				{
					Info = new ReportPayload.DeviceInfo
					{
						BundleId = DeviceIdentityProvider.BundleId
					},
					Type = 0,
					SessionId = sessionId,
					HostAddress = DeviceIdentityProvider.ResolveStoredHostAddress03(),
					Channel = AdText.FeedbackChannel(),
					StaticId = DeviceIdentityProvider.StaticIdValue,
					OsName = DeviceIdentityProvider.OsName,
					Identifier = DeviceIdentityProvider.StaticIdentifier,
					Generation = DeviceIdentityProvider.DeviceGeneration,
					Model = DeviceIdentityProvider.DeviceModel,
					Platform = 2,
					AdvertisingId = DeviceIdentityProvider.AdvertisingId
				},
				Extras = new ReportExtras
				{
					Values = new Dictionary<string, object>
					{
						{
							AdText.FeedbackExtraKey(),
							1
						}
					}
				}
			};
			Logger.Log(AdText.FeedbackIdPrefix() + payload.Device.Identifier + AdText.FeedbackGenerationPrefix() + payload.Device.Generation + AdText.FeedbackBundlePrefix() + payload.Device.Info.BundleId);
			string body = JsonConvert.SerializeObject(payload);
			body = CleanJsonText(body);
			Logger.Log(AdText.FeedbackBodyPrefix() + body);
			isBusy = false;
			isCancelled = false;
			currentRecord = null;
			httpClient.Describe(NativeBridge.FullPath, body, new Options(OnReportSent));
		}

		private void ProcessTrackedFiles(bool includeForced)
		{
			if (fileCatalog != null)
			{
				// includeForced decides whether forced tracker entries are included as well.
				List<string> entries = fileCatalog.GetEntries(AdText.TrackerKey(), includeForced);
				for (int index = 0; index < entries.Count; index++)
				{
					string link = ResolveLink(entries[index]);
					PageStatusChecker.RequestPageStatus(link);
					Logger.Log(AdText.TrackerLogPrefix() + link);
				}
			}
		}

		public void TerminatedAdded(Action handler)
		{
			Terminated = (Action)Delegate.Combine(Terminated, handler);
		}

		private void SyncOnEvent()
		{
			forceSync = true;
			CompleteWithFlag(true);
		}

		public void RetryNow(Action<bool> callback = null)
		{
			RequestSync(callback);
		}

		private void LogWarning(string message)
		{
			Logger.Warn(AdText.WarningPrefix() + currentLog.Name + AdText.WarningSeparator() + message);
		}

		public void PausedRemoved(Action handler)
		{
			OnStarted = (Action)Delegate.Remove(OnStarted, handler);
		}

		private void UploadLogs()
		{
			if (fileCatalog != null)
			{
				List<string> entries = fileCatalog.GetEntries(AdText.LogsKey(), false);
				for (int index = 0; index < entries.Count; index++)
				{
					string link = ResolveLink(entries[index]);
					PageStatusChecker.RequestPageStatus(link);
					Logger.Log(AdText.LogsLogPrefix() + link);
				}
			}
		}

		private void ForceSyncLater()
		{
			forceSync = true;
			CompleteWithFlag(true);
		}

		public void ResetRemoved(Action handler)
		{
			Initialized = (Action)Delegate.Remove(Initialized, handler);
		}

		public void RegisterCallback2(Action callback)
		{
			RunWhenReadyQueued(callback);
		}

		public void ImportState(string json)
		{
			AdRecord record;
			try
			{
				record = JsonConvert.DeserializeObject<AdRecord>(json);
			}
			catch (Exception)
			{
				Debug.LogError(AdText.ParseErrorMessage());
				return;
			}
			Logger.LogValue(record.RequestId);
			Logger.LogValue(record.Groups[0].Items[0].TrackingId);
			ApplyRecord(record);
			recentRecords.Enqueue(record);
			if (recentRecords.Count > MaxCachedCount)
			{
				recentRecords.Dequeue();
			}
			PlayerPrefs.SetString(HistoryKey, json);
		}

		public void OnStart()
		{
		}

		private void Rotate()
		{
			isCancelled = true;
			OnStarted?.Invoke();
			Logger.Log(AdText.RotatePrefix() + currentLog.Name + AdText.RotateSeparator() + currentLog.Label2);
			// Record the path just rotated so it can be tracked for later deletion.
			lastFilePath = currentLog.Label2;
			// While fewer than MaxCachedCount paths are pending, the new path is only queued. Once
			// the queue is full, the oldest pending path is deleted from disk if it still exists,
			// and the new path is queued.
			if (pendingDeletes.Count < MaxCachedCount)
			{
				pendingDeletes.Enqueue(lastFilePath);
				return;
			}
			string oldestPath = pendingDeletes.Dequeue();
			if (File.Exists(oldestPath))
			{
				File.Delete(oldestPath);
			}
			pendingDeletes.Enqueue(lastFilePath);
		}

		public void SubmitBug()
		{
			ReportPayload payload = new ReportPayload
			{
				UserId = DeviceIdentityProvider.DeviceUniqueId,
				Version = 2,
				EventType = 68,
				Entries = new ReportEntry[1]
				{
					new ReportEntry
					{
						Name = AdText.BugEntryName(),
						Details = new ReportDetails
						{
							PositionX = 2,
							PositionY = -48,
							Level = 7,
							Offset = -43,
							Flags = new int[2]
							{
								1,
								2
							},
							Steps = new int[3]
							{
								1,
								2,
								3
							},
							Tags = new string[3]
							{
								AdText.BugTag1(),
								AdText.BugTag2(),
								AdText.BugTag3()
							},
							Mode = 1,
							State = 1
						},
						Value = -2798f,
						Count = 1
					}
				},
				App = new ReportAppInfo
				{
					UserId = DeviceIdentityProvider.DeviceUniqueId,
					BundleId = Application.identifier,
					Version = Application.version
				},
				Device = new ReportDeviceInfo
				{
					Info = new ReportPayload.DeviceInfo
					{
						BundleId = DeviceIdentityProvider.BundleId
					},
					Type = 0,
					SessionId = sessionId,
					HostAddress = DeviceIdentityProvider.ResolveStoredHostAddress03(),
					Channel = AdText.BugChannel(),
					StaticId = DeviceIdentityProvider.StaticIdValue,
					OsName = DeviceIdentityProvider.OsName,
					Identifier = DeviceIdentityProvider.StaticIdentifier,
					Generation = DeviceIdentityProvider.DeviceGeneration,
					Model = DeviceIdentityProvider.DeviceModel,
					Platform = 2,
					AdvertisingId = DeviceIdentityProvider.AdvertisingId
				},
				Extras = new ReportExtras
				{
					Values = new Dictionary<string, object>
					{
						{
							AdText.BugExtraKey(),
							1
						}
					}
				}
			};
			Logger.Log(AdText.BugIdPrefix() + payload.Device.Identifier + AdText.BugGenerationPrefix() + payload.Device.Generation + AdText.BugBundlePrefix() + payload.Device.Info.BundleId);
			string body = JsonConvert.SerializeObject(payload);
			body = CleanJsonText(body);
			Logger.Log(AdText.BugBodyPrefix() + body);
			isBusy = false;
			isCancelled = false;
			currentRecord = null;
			httpClient.Describe(NativeBridge.FullPath, body, new Options(OnReportSent));
		}

		/// <summary>
		/// This uses the same guard as GetFileName. It returns the first item's file name when one
		/// exists, otherwise the default session id.
		/// </summary>
		private string GetSessionId()
		{
			if (currentRecord != null && currentRecord.Groups.Length != 0 && currentRecord.Groups[0].Items.Length != 0)
			{
				string fileName = currentRecord.Groups[0].Items[0].FileName;
				Logger.Log(AdText.SessionLogPrefix() + fileName);
				return fileName;
			}
			return AdText.DefaultSessionId();
		}

		public void ResetHandlerRemoved(Action handler)
		{
			Initialized = (Action)Delegate.Remove(Initialized, handler);
		}

		public void MessageAdded(Action<string> handler)
		{
			OnMessage = (Action<string>)Delegate.Combine(OnMessage, handler);
		}

		private void OpenSupport()
		{
			Initialized?.Invoke();
			Logger.Log(string.Format(AdText.SupportMissingFormat(), fileCatalog == null));
			if (fileCatalog != null)
			{
				Logger.Log(AdText.SupportLinkPrefix() + fileCatalog.GetLink(false));
				Application.OpenURL(fileCatalog.GetLink(false));
				foreach (string entry in fileCatalog.GetLinks(false))
				{
					string link = ResolveLink(entry);
					PageStatusChecker.RequestPageStatus(link);
					Logger.Log(AdText.SupportLogPrefix() + link);
				}
				// Forced support links follow the same rule: they fire only after a forced sync.
				if (forceSync)
				{
					foreach (string forcedEntry in fileCatalog.GetLinks(true))
					{
						string forcedLink = ResolveLink(forcedEntry);
						PageStatusChecker.RequestPageStatus(forcedLink);
						Logger.Log(AdText.SupportForcedLogPrefix() + forcedLink);
					}
				}
			}
		}

		private void Complete()
		{
			// A forced sync has already completed with true, so it is not completed again with
			// false here.
			if (!forceSync)
			{
				CompleteWithFlag(false);
			}
			// The finish action and the Terminated listeners run before the close routine starts,
			// so they see the controller still open.
			app?.Invoke();
			Terminated?.Invoke();
			CoroutineManager.Instance.StartRoutine(CloseRoutine());
		}

		public void OnSuspend()
		{
		}

		private void UploadCrashes()
		{
			if (fileCatalog != null)
			{
				List<string> entries = fileCatalog.GetEntries(AdText.CrashesKey(), false);
				for (int index = 0; index < entries.Count; index++)
				{
					string link = ResolveLink(entries[index]);
					PageStatusChecker.RequestPageStatus(link);
					Logger.Log(AdText.CrashesLogPrefix() + link);
				}
			}
		}

		private void SortFilesByName(ref System.IO.FileInfo[] files)
		{
			Array.Sort(files, (first, second) => string.CompareOrdinal(first.Name, second.Name));
		}

		private string ResolveLink(string link) => DecodeTemplate(link);

		private string GetTimestamp() => DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();

		private string GetPlacementId() => GetUserAgent();
		private string GetCreativeId() => GetDeviceId();
		private string GetCampaignId() => GetDeviceIdMd5();
		private string GetAdvertiserId() => GetDeviceIdSha1();

		private void SortByDate(ref System.IO.FileInfo[] files)
		{
			// The comparison delegate is created once and reused for every sort.
			Array.Sort(files, AdController.CrashReporterDelegates.DateComparison ?? (AdController.CrashReporterDelegates.DateComparison = new Comparison<System.IO.FileInfo>(AdController.CrashReporterDelegates.Instance.CompareByDate)));
		}
	}
}
