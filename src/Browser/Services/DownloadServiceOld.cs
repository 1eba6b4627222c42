/*
 * Tracks file downloads made through background transfers and the files already present in the
 * "UserDownloads" folder. Each download is keyed by its operation GUID in "N" form (32 hex digits,
 * no hyphens), and the same key is used in three places: an in-memory dictionary, the observable
 * Transfers collection and a persisted settings dictionary. BeginDownload registers a record and
 * then starts the operation. When the app activates, running operations are matched to their
 * persisted records and reattached, and untracked files on disk are added as completed records.
 * Progress callbacks update the shared TransferInfo objects. Completion moves the file and sends a
 * message and a toast; failures send a toast and an analytics report, unless the transfer was
 * cancelled on purpose.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Globalization;
using Lanrabex.BackgroundTransferral;
using Lanrabex.Storage;
using System.Diagnostics;
using Calcium;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Calcium.Logging;
using System.IO;
using Calcium.Services;
using System.Linq;
using System.Threading;
using Calcium.Messaging;
using Calcium.SettingsModel;
using Calcium.ApplicationModel;
using System.Threading.Tasks;
using Calcium.DialogModel;
using Lanrabex.Analytics;


namespace Lanrabex.Browser.Services
{
	public sealed class DownloadServiceOld
		: IDownloadService, IDisposable,
		IMessageSubscriber<SettingChangeEventArgs>,
		IMessageSubscriber<ApplicationLifeCycleMessage>
	{
		const string sharedTransfersPath = "shared/transfers";
		const string transfersSubDirectory = "UserDownloads";
		KnownFileExtensions knownFileExtensions = new KnownFileExtensions();

		/// <summary>
		/// Subscribing here lets the instance receive the application life-cycle messages that
		/// trigger rediscovery of downloads.
		/// </summary>
		public DownloadServiceOld()
		{
			var messenger = Dependency.Resolve<IMessenger>();
			messenger.Subscribe(this);
		}

		/// <summary>
		/// Disposes only the token sources of downloads still in progress, because each finished
		/// download removes its own entry.
		/// </summary>
		public void Dispose()
		{
			foreach (var cancellationTokenSource in cancellationTokenSources.Values)
			{
				cancellationTokenSource.Dispose();
			}
			cancellationTokenSources.Clear();
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Resolved on first use and cached; every later read returns the same instance.
		/// </summary>
		IAnalyticsService AnalyticsService
		{
			get
			{
				if (analyticsService_UseProperty == null)
				{
					analyticsService_UseProperty = Dependency.Resolve<IAnalyticsService>();
				}
				return analyticsService_UseProperty;
			}
		}
		IAnalyticsService analyticsService_UseProperty;

		/// <summary>
		/// Returns null rather than throwing when the id has no source, which happens once a
		/// download has finished and its entry has been removed.
		/// </summary>
		System.Threading.CancellationTokenSource GetCancellationTokenSource(string fileId)
		{
			System.Threading.CancellationTokenSource tokenSource;
			if (cancellationTokenSources.TryGetValue(fileId, out tokenSource))
			{
				return tokenSource;
			}
			return null;
		}

		/// <summary>
		/// Reads under the same lock that CancelDownload uses to add entries.
		/// </summary>
		bool IsCancelled(string transferInfoId)
		{
			lock (cancelledTransfersLock)
			{
				return cancelledTransfers.ContainsKey(transferInfoId);
			}
		}

		//IDownload Members
		const long bytesIn100MB = 1024 * 1024 * 100;
		const long bytesIn20MB = 1024 * 1024 * 20;

		public bool ShouldDownload(Uri uri, string cookieCrumbs, out RemoteFile remoteFile)
		{
			return downloadUtility.ShouldDownload(uri, cookieCrumbs, out remoteFile);
		}

		public void RetrieveRemoteFileInfo(RemoteFile remoteFile)
		{
			downloadUtility.RetrieveRemoteFileInfo(remoteFile);
		}

		readonly DownloadUtility downloadUtility = new DownloadUtility();

		/// <summary>
		/// Maps each id to its TransferInfo for lookup by id. Every register and unregister also
		/// updates the transfers collection, so the two stay in step.
		/// </summary>
		readonly System.Collections.Generic.Dictionary<string, TransferInfo> transfersDictionary = new System.Collections.Generic.Dictionary<string, TransferInfo>();
		readonly object cancelledTransfersLock = new object();
		/// <summary>
		/// Ids cancelled through CancelDownload. The failure path in BeginOrContinueDownloadAsync
		/// checks this set to skip the error toast and the analytics report.
		/// </summary>
		readonly System.Collections.Generic.Dictionary<string, TransferInfo> cancelledTransfers = new System.Collections.Generic.Dictionary<string, TransferInfo>();
		readonly System.Collections.Generic.List<DownloadOperation> activeDownloads = new System.Collections.Generic.List<DownloadOperation>();

		/// <summary>
		/// Transfer file names whose move has already begun, so a completed file is moved only
		/// once.
		/// </summary>
		readonly System.Collections.Generic.List<string> movedFiles = new System.Collections.Generic.List<string>();

		const string downloadsDirectory = "UserDownloads";

		/// <summary>
		/// Creates the destination file under a generated unique name before the download starts;
		/// the display name is kept separately in TransferInfo.FileName. The operation is started
		/// without awaiting, so the result returns while the download runs and any failure is
		/// handled inside BeginOrContinueDownloadAsync.
		/// </summary>
		public async Task<BeginDownloadResult> BeginDownload(
			RemoteFile remoteFile,
			bool visibleToUser = true)
		{
			string transferFileName = downloadUtility.GenerateUniqueFileNameForTransferDirectory(remoteFile.FileExtension);
			var transfersDirectory = await DownloadUtility.EnsureTransferPathExists(transfersSubDirectory);
			var transferFile = await transfersDirectory.CreateFileAsync(transferFileName);
			var uri = remoteFile.Uri;
			var backgroundDownloader = new BackgroundDownloader();

			DownloadOperation download = backgroundDownloader.CreateDownload(uri, transferFile);
			download.Priority = BackgroundTransferPriority.Default;

			// This id is the key for every dictionary here, and Guid.Parse turns it back into the
			// GUID in the cancel, pause and resume methods.
			string id = GenerateFileIdFromGuid(download.Guid);

			var transferInfo = new TransferInfo
			{
				DirectoryUnderTransfers = transfersSubDirectory,
				FileName = remoteFile.FileName,
				TransferFileName = transferFileName,
				DateModified = DateTime.UtcNow,
				FileType = remoteFile.FileType,
				FileExtension = remoteFile.FileExtension,
				FileSizeInBytes = remoteFile.SizeInBytes,
				Id = id,
				VisibleToUser = visibleToUser,
			};

			if (remoteFile.HasCustomDisplayName)
			{
				transferInfo.DisplayName = remoteFile.DisplayName;
			}

			transferInfo.TransferStatus = DownloadUtility.ConvertEnumToLocalizableTag<BackgroundTransferStatus>(BackgroundTransferStatus.Running);

			// Must come before the call below, which throws when no TransferInfo exists for the
			// id.
			RegisterTransferInfo(transferInfo, addSetting: true);
			BeginOrContinueDownloadAsync(download, start: true);

			var result = new BeginDownloadResult(transferInfo);
			return result;
		}

		/// <summary>
		/// Overwrites any existing dictionary entry for the id. The Contains check keeps the
		/// collection from holding the same record twice. The settings dictionary is written and
		/// saved only when the id is new, so registering again costs no extra save.
		/// </summary>
		void RegisterTransferInfo(TransferInfo transferInfo, bool addSetting)
		{
			AssertArg.IsNotNull(transferInfo, nameof(transferInfo));
			var id = transferInfo.Id;
			transfersDictionary[id] = transferInfo;

			if (!transfers.Contains(transferInfo))
			{
				transfers.Add(transferInfo);
			}

			if (addSetting)
			{
				//Add setting to persist dictionary:
				var downloadDictionary = AppSettings.Instance.DownloadingFileDictionary;
				if (!downloadDictionary.ContainsKey(id))
				{
					downloadDictionary[id] = transferInfo;
					AppSettings.Instance.SaveDownloadingFileDictionary();
				}
			}
		}

		/// <summary>
		/// Saves settings only when a persisted entry was actually removed.
		/// </summary>
		void UnregisterTransferInfo(TransferInfo transferInfo)
		{
			transfersDictionary.Remove(transferInfo.Id);
			transfers.Remove(transferInfo);

			bool removed;
			removed = AppSettings.Instance.DownloadingFileDictionary.Remove(transferInfo.Id);
			if (removed)
			{
				AppSettings.Instance.SaveDownloadingFileDictionary();
			}
		}

		/// <summary>
		/// Builds completed, unpersisted records for files on disk whose name matches no known
		/// transfer's FileName. Each such record gets a fresh random id, so a later refresh
		/// recognises the file by name, not by id.
		/// </summary>
		async Task RefreshDownloadedFiles()
		{
			StorageFolder downloadsDirectory = await DownloadUtility.EnsureDirectoryExists(transfersSubDirectory);
			IReadOnlyList<StorageFile> files = await downloadsDirectory.GetFilesAsync();

			// Iterates a copy because RegisterTransferInfo adds to transfers inside the loop.
			var transfersCopy = new List<TransferInfo>(transfers);

			foreach (var file in files)
			{
				bool fileExistsInTransfers = false;
				foreach (var transferInfo in transfersCopy)
				{
					if (transferInfo.FileName == file.Name)
					{
						fileExistsInTransfers = true;
						break;
					}
				}
				if (!fileExistsInTransfers)
				{
					var fileProperties = await file.GetBasicPropertiesAsync();
					long fileSizeInBytes = fileProperties.Size;
					DateTimeOffset dateModified = fileProperties.DateModified;

					string fileExtension = Path.GetExtension(file.Name);
					// For example ".pdf" gives "pdf", while a name with no extension gives an
					// empty type.
					string fileType = fileExtension.Length > 0 ? fileExtension.Substring(1) : fileExtension;
					bool visibleToUser = !ShouldHideFileFromUser(fileExtension);

					var transfer = new TransferInfo
					{
						FileName = file.Name,
						DownloadComplete = true,
						FileSizeInBytes = fileSizeInBytes,
						BytesReceived = fileSizeInBytes,
						DateModified = dateModified,
						Id = Guid.NewGuid().ToString("N"),
						Path = transfersSubDirectory + "/" + file.Name,
						FileExtension = fileExtension,
						FileType = fileType,
						VisibleToUser = visibleToUser,
					};

					RegisterTransferInfo(transfer, addSetting: false);
				}
			}
		}

		/// <summary>
		/// Case-insensitive, so both ".HAPP" and ".happ" are hidden.
		/// </summary>
		bool ShouldHideFileFromUser(string fileExtension)
		{
			return fileExtension != null && fileExtension.ToLowerInvariant() == ".happ";
		}

		ILog Log
		{
			get
			{
				if (log_UseProperty == null)
				{
					log_UseProperty = Dependency.Resolve<ILog>();
				}
				return log_UseProperty;
			}
		}
		ILog log_UseProperty;

		/// <summary>
		/// Each step catches and logs its own exceptions, so a failed file refresh still lets
		/// active downloads be discovered.
		/// </summary>
		public async Task RefreshSafely()
		{
			try
			{
				await RefreshDownloadedFiles();
			}
			catch (Exception ex)
			{
				Log.Warn("Exception raised calling RefreshDownloadedFiles", ex);
			}

			try
			{
				await DiscoverActiveDownloadsAsync();
			}
			catch (Exception ex)
			{
				Log.Warn("Exception raised calling DiscoverActiveDownloadsAsync", ex);
			}

			return;
		}

		/// <summary>
		/// Attaches each running operation that has a persisted record. The awaited WhenAll
		/// finishes only when every attached download has ended, because each task awaits its
		/// operation to completion.
		/// </summary>
		async Task DiscoverActiveDownloadsAsync()
		{
			activeDownloads.Clear();

			IReadOnlyList<DownloadOperation> currentDownloads;

			try
			{
				currentDownloads = await BackgroundDownloader.GetCurrentDownloadsAsync();
			}
			catch (Exception ex)
			{
				Log.Error("Unable to discover downloads.", ex);
				return;
			}

			Log.Info("Loading background downloads: " + currentDownloads.Count.ToString());

			var transferInfoDictionary = AppSettings.Instance.DownloadingFileDictionary;

			if (currentDownloads.Count > 0)
			{
				var attachDownloadTasks = new List<Task>();

				foreach (DownloadOperation downloadOperation in currentDownloads)
				{
					Log.Info(String.Format(CultureInfo.CurrentCulture, "Discovered background download: {0}, Status: {1}", downloadOperation.Guid, downloadOperation.Progress.Status));
					var id = GenerateFileIdFromGuid(downloadOperation.Guid);

					TransferInfo transferInfo;

					// The operation has no persisted record, for example when it was started
					// elsewhere. It is logged, breaks into an attached debugger and is not attached.
					if (!transferInfoDictionary.TryGetValue(id, out transferInfo))
					{
						Log.Warn("Download was not recorded.");
						if (System.Diagnostics.Debugger.IsAttached)
						{
							Debugger.Break();
						}
						continue;
					}
					else
					{
						transfersDictionary[id] = transferInfo;
						if (!transfers.Contains(transferInfo))
						{
							transfers.Add(transferInfo);
						}
					}

					Task task = BeginOrContinueDownloadAsync(downloadOperation, start: false);
					attachDownloadTasks.Add(task);
				}

				await Task.WhenAll(attachDownloadTasks);
			}
			else
			{
				// With no running operations, every persisted in-progress record is treated as
				// stale and the whole dictionary is cleared.
				AppSettings.Instance.DownloadingFileDictionary.Clear();
				AppSettings.Instance.SaveDownloadingFileDictionary();
			}
		}

		/// <summary>
		/// Shared by new downloads (start: true) and reattached ones (start: false). The returned
		/// task completes only after the operation ends. The finally block always removes the token
		/// source and the active-download entry, so GetCancellationTokenSource returns null for an
		/// ended download.
		/// </summary>
		async Task BeginOrContinueDownloadAsync(DownloadOperation download, bool start)
		{
			TransferInfo info;
			Exception exception = null;
			string fileId = GenerateFileIdFromGuid(download.Guid);

			if (!transfersDictionary.TryGetValue(fileId, out info) || info == null)
			{
				throw new Exception("TransferInfo does not exist in dictionary.");
			}

			CancellationTokenSource cancellationTokenSource;

			// An existing source for the id is reused, so a cancel issued before this point still
			// applies.
			if (!cancellationTokenSources.TryGetValue(fileId, out cancellationTokenSource) || cancellationTokenSource == null)
			{
				cancellationTokenSource = new System.Threading.CancellationTokenSource();
				cancellationTokenSources.Add(fileId, cancellationTokenSource);
			}

			try
			{
				LogStatus("Running: " + download.Guid.ToString(), NotifyType.StatusMessage);
				activeDownloads.Add(download);

				// Progress reports are raised through the synchronization context captured here,
				// at construction.
				Progress<DownloadOperation> progress = new Progress<DownloadOperation>(HandleDownloadProgressChanged);
				System.Threading.CancellationToken cancellationToken = cancellationTokenSource.Token;

				info.BytesPerSecond = 0;
				info.LastRateUpdateTime = DateTime.UtcNow;
				// A size below 1 means the size was unknown when the record was made, so the
				// server's total is used. The value is cast from ulong.
				if (info.FileSizeInBytes < 1)
				{
					info.FileSizeInBytes = (long)download.Progress.TotalBytesToReceive;
				}

				download.CostPolicy = BackgroundTransferCostPolicy.Always;

				if (start)
				{
					await download.StartAsync().AsTask(cancellationToken, progress);
				}
				else
				{
					await download.AttachAsync().AsTask(cancellationToken, progress);
				}

				ResponseInformation response = download.GetResponseInformation();
				LogStatus(string.Format(CultureInfo.CurrentCulture, "Completed: {0}, Status Code: {1}",
					download.Guid, response.StatusCode), NotifyType.StatusMessage);
			}
			catch (TaskCanceledException ex)
			{
				exception = ex;
				Log.Debug("Canceled download: " + download.Guid.ToString());
			}
			catch (Exception ex)
			{
				exception = ex;
				Log.Debug("Error downloading file.", ex);
			}
			finally
			{
				cancellationTokenSources.Remove(fileId);
				activeDownloads.Remove(download);
			}

			// Both cancellation and other errors end up here. Only ids that CancelDownload
			// recorded return silently; CancelDownload has already cleaned up their records.
			if (exception != null)
			{
				lock (cancelledTransfersLock)
				{
					if (cancelledTransfers.ContainsKey(fileId))
					{
						return;
					}
				}

				await DialogService.ShowToastAsync(
					AppResources.DownloadService_ErrorOccurredDownloadingFile_Caption,
					String.Format(AppResources.DownloadService_ErrorOccurredDownloadingFile_Body_Format01, info.DisplayName));

				transfersDictionary.Remove(fileId);
				transfers.Remove(info);

				AnalyticsService.SendException(exception.ToString(), isFatal: false);
			}
			else
			{
				// The completed-file work goes through SafeExecutor, and the movedFiles check
				// inside stops a second completion from moving the same file again.
				await SafeExecutor.BeginSafeInvokeAsync(async () =>
				{
					string transferFileName = info.TransferFileName;
					if (movedFiles.Contains(transferFileName))
					{
						return;
					}
					movedFiles.Add(transferFileName);

					string destinationFileName = await MoveCompletedFile(info.TransferFileName, info.FileName);

					// The move can choose a different name on collision, so the record takes the
					// name the file actually got, which later lookups by name depend on.
					info.FileName = destinationFileName;
					info.DownloadComplete = true;
					info.TransferStatus = DownloadUtility.ConvertEnumToLocalizableTag(download.Progress.Status);
					info.DownloadComplete = true;
					await NotifyTransferComplete(info);
					// The size is sent in kilobytes and truncated; for example 2,048,000 bytes
					// gives 2000.
					AnalyticsService.SendEvent("Download", "Background Complete",
						info.Url ?? string.Empty, (int)(info.FileSizeInBytes / 1024d));
				},
				1000,
				"BeginOrContinueDownloadAsync->MoveCompletedFile");
			}
		}

		void HandleDownloadProgressChanged(DownloadOperation download)
		{
			ulong totalBytesToReceive = download.Progress.TotalBytesToReceive;
			bool hasRespondedChanged = download.Progress.HasRestarted;
			bool hasResponseChanged = download.Progress.HasResponseChanged;

			string fileId = GenerateFileIdFromGuid(download.Guid);

			InvokeSafely(() =>
			{
				TransferInfo info;

				// Does nothing for ids with no record, such as a download cancelled after this
				// report was queued.
				if (transfersDictionary.TryGetValue(fileId, out info) && info != null)
				{
					if (download.Progress.HasResponseChanged)
					{
						ResponseInformation responseInformation = download.GetResponseInformation();
						info.Resumable = responseInformation.IsResumable;
					}

					var progress = download.Progress;

					//Set progress...
					var status = progress.Status;
					info.TransferStatus = DownloadUtility.ConvertEnumToLocalizableTag(status);
					// Paused is true only for application pauses; other non-running statuses leave
					// it false.
					info.Paused = (status == BackgroundTransferStatus.PausedByApplication);

					// Outside Running the rate is reset, and MinValue marks that the next running
					// report should only record a new baseline.
					if (status != BackgroundTransferStatus.Running)
					{
						info.LastRateUpdateTime = DateTime.MinValue;
						info.BytesPerSecond = 0;
					}
					else
					{
						DateTime now = DateTime.UtcNow;
						DateTime lastRateUpdateTime = info.LastRateUpdateTime;

						bool updateRate = true;

						if (lastRateUpdateTime != DateTime.MinValue)
						{
							TimeSpan timeSpan = now - lastRateUpdateTime;
							double totalSeconds = timeSpan.TotalSeconds;

							// The rate is recomputed only after more than 5 seconds. For example,
							// 3,000,000 bytes received over 6 seconds gives 500,000 bytes per
							// second. Reports that come sooner keep the old rate and the old
							// baseline.
							if (totalSeconds > 5.0)
							{
								double bytesPerSecond;
								bytesPerSecond = (long)(progress.BytesReceived - info.LastRateBytesReceived);
								bytesPerSecond /= totalSeconds;
								info.BytesPerSecond = (long)bytesPerSecond;
							}
							else
							{
								updateRate = false;
							}
						}

						if (updateRate)
						{
							info.LastRateUpdateTime = now;
							info.LastRateBytesReceived = progress.BytesReceived;
						}
					}

					info.BytesReceived = (long)download.Progress.BytesReceived;
					if (info.FileSizeInBytes < 1)
					{
						info.FileSizeInBytes = (long)download.Progress.TotalBytesToReceive;
					}
				}
			});
		}

		/// <summary>
		/// Publishes the completion message first and shows the toast after it.
		/// </summary>
		async Task NotifyTransferComplete(TransferInfo transferInfo)
		{
			var messenger = Dependency.Resolve<IMessenger>();
			await messenger.PublishAsync(new DownloadCompleteMessage(this, transferInfo));

			var myDialogService = Dependency.Resolve<Calcium.Services.IDialogService>();

			await myDialogService.ShowToastAsync(
				new ToastParameters()
				{
					Caption = AppResources.DownloadService_DownloadComplete_Caption,
					Body = string.Format(
						AppResources.DownloadService_DownloadComplete_Body_Format1,
						transferInfo.DisplayName),
				});
		}

		string GenerateFileIdFromGuid(Guid guid)
		{
			return guid.ToString("N");
		}

		IDialogService DialogService
		{
			get
			{
				if (dialogService_UseProperty == null)
				{
					dialogService_UseProperty = Dependency.Resolve<IDialogService>();
				}
				return dialogService_UseProperty;
			}
		}
		IDialogService dialogService_UseProperty;

		/// <summary>
		/// The caller's member name, file and line are filled in by the compiler and passed along
		/// with the action.
		/// </summary>
		void InvokeSafely(
			Action action,
			[CallerMemberName] string memberName = null,
			[CallerFilePath] string filePath = null,
			[CallerLineNumber] int lineNumber = 0)
		{
			SafeExecutor.ExecuteSafely(action, memberName, filePath, lineNumber);
		}

		/// <summary>
		/// Only the message is logged; the type argument is not used in the logged text.
		/// </summary>
		void LogStatus(string message, NotifyType type)
		{
			Log.Info(message);
		}

		#region Transfers Property

		readonly ObservableCollection<TransferInfo> transfers = new System.Collections.ObjectModel.ObservableCollection<TransferInfo>();
		readonly System.Collections.Generic.Dictionary<string, CancellationTokenSource> cancellationTokenSources = new Dictionary<string, CancellationTokenSource>();

		[System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
		public enum NotifyType
		{
			StatusMessage,
			ErrorMessage
		};

		public System.Collections.ObjectModel.ObservableCollection<TransferInfo> Transfers
		{
			get { return transfers; }
		}

		/// <summary>
		/// This is async void, so problems below are logged rather than returned to the caller.
		/// </summary>
		public async void CancelDownload(string transferInfoId)
		{
			IReadOnlyList<DownloadOperation> currentDownloads;

			try
			{
				currentDownloads = await BackgroundDownloader.GetCurrentDownloadsAsync();
			}
			catch (Exception ex)
			{
				Log.Error("Unable to cancel download.", ex);
				return;
			}

			Guid guid = Guid.Parse(transferInfoId);
			DownloadOperation downloadToCancel = null;

			foreach (DownloadOperation downloadOperation in currentDownloads)
			{
				if (downloadOperation.Guid == guid)
				{
					downloadToCancel = downloadOperation;
				}
			}

			if (downloadToCancel == null)
			{
				Log.Warn("No such download.");
				return;
			}

			string downloadInfoId = GenerateFileIdFromGuid(downloadToCancel.Guid);

			//Get transfer info via dictionary.
			TransferInfo transferInfo = GetTransferInfo(downloadInfoId);

			if (transferInfo == null)
			{
				Log.Warn("No such transfer info.");
				return;
			}

			CancellationTokenSource tokenSource = GetCancellationTokenSource(downloadInfoId);

			if (tokenSource == null)
			{
				Log.Warn("DownloadService.CancelDownload: token source is null.");
				return;
			}

			// The id is recorded before Cancel so that the failure path in
			// BeginOrContinueDownloadAsync already sees it and skips the error toast.
			// Dictionary.Add throws if the id is already present.
			lock (cancelledTransfersLock)
			{
				cancelledTransfers.Add(downloadInfoId, transferInfo);
			}
			tokenSource.Cancel(throwOnFirstException: false);
			transfersDictionary.Remove(downloadInfoId);
			transfers.Remove(transferInfo);

			var appSettings = AppSettings.Instance;
			appSettings.DownloadingFileDictionary.Remove(downloadInfoId);
			appSettings.SaveDownloadingFileDictionary();
		}

		TransferInfo GetTransferInfo(string id)
		{
			TransferInfo info;
			if (transfersDictionary.TryGetValue(id, out info))
			{
				return info;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns false when the id is unknown or no file with the record's FileName exists.
		/// Otherwise it deletes the file and drops the in-memory record.
		/// </summary>
		public async Task<bool> DeleteDownloadedFileAsync(string transferInfoId)
		{
			TransferInfo info;
			if (!transfersDictionary.TryGetValue(transferInfoId, out info))
			{
				return false;
			}
			StorageFolder downloadsDirectory = await DownloadUtility.EnsureDirectoryExists("UserDownloads");
			StorageFile file;
			try
			{
				file = await downloadsDirectory.GetFileAsync(info.FileName);
			}
			catch (FileNotFoundException ex)
			{
				Dependency.Resolve<ILog>().Error("Unable to located requested file to deleted." + transferInfoId, ex);
				return false;
			}
			await file.DeleteAsync();
			transfers.Remove(info);
			transfersDictionary.Remove(info.Id);
			return true;
		}

		public async Task<StorageFile> GetDownloadedFileAsync(string fileId)
		{
			TransferInfo info;
			if (!transfersDictionary.TryGetValue(fileId, out info))
			{
				throw new FileNotFoundException (fileId + " not found in transfers dictionary.");
			}

			return await GetDownloadedFileAsync(info);
		}

		/// <summary>
		/// Compares names with an ordinal, case-sensitive match and throws instead of returning
		/// null when there is no match.
		/// </summary>
		async Task<StorageFile> GetDownloadedFileAsync(TransferInfo info)
		{
			StorageFolder downloadsDirectory = await DownloadUtility.EnsureDirectoryExists(transfersSubDirectory);
			var files = await downloadsDirectory.GetFilesAsync();
			StorageFile result = null;
			foreach (var file in files)
			{
				if (file.Name == info.FileName)
				{
					result = file;
					break;
				}
			}

			if (result == null)
			{
				throw new FileNotFoundException("File with name " + info.FileName + " not found in downloads directory.");
			}
			return result;
		}

		/// <summary>
		/// Allowed only for completed downloads. FileName is updated only after the rename
		/// succeeds, so a failed rename leaves the record pointing at the old name.
		/// </summary>
		async Task IDownloadService.RenameFileAsync(string fileId, string newFileName)
		{
			AssertArg.IsNotNull(fileId, nameof(fileId));
			AssertArg.IsNotNull(newFileName, nameof(newFileName));

			TransferInfo info;
			if (!transfersDictionary.TryGetValue(fileId, out info))
			{
				throw new FileNotFoundException(fileId + " not found in transfers dictionary.");
			}

			if (!info.DownloadComplete)
			{
				throw new InvalidOperationException("Unable to rename file when download is in progress.");
			}

			var file = await GetDownloadedFileAsync(info);

			if (file == null)
			{
				throw new FileNotFoundException();
			}
			await file.RenameAsync(newFileName);
			info.FileName = newFileName;
		}

		/// <summary>
		/// Guid.Parse throws FormatException for an id that is not a GUID. Both a failed
		/// enumeration and a missing operation are raised to the caller.
		/// </summary>
		public async Task PauseDownloadAsync(string fileId)
		{
			IReadOnlyList<DownloadOperation> currentDownloads;

			try
			{
				currentDownloads = await BackgroundDownloader.GetCurrentDownloadsAsync();
			}
			catch (Exception ex)
			{
				Log.Error("Unable to get active downloads during pause download.", ex);
				throw;
			}

			Guid guid = Guid.Parse(fileId);
			DownloadOperation downloadToPause = null;

			foreach (DownloadOperation downloadOperation in currentDownloads)
			{
				if (downloadOperation.Guid == guid)
				{
					downloadToPause = downloadOperation;
					break;
				}
			}

			if (downloadToPause == null)
			{
				throw new Exception("No such download operation.");
			}

			downloadToPause.Pause();
		}

		/// <summary>
		/// Same lookup and errors as PauseDownloadAsync, calling Resume instead of Pause.
		/// </summary>
		public async Task ResumeDownloadAsync(string fileId)
		{
			IReadOnlyList<DownloadOperation> currentDownloads;

			try
			{
				currentDownloads = await BackgroundDownloader.GetCurrentDownloadsAsync();
			}
			catch (Exception ex)
			{
				Log.Error("Unable to get active downloads during pause download.", ex);
				throw;
			}

			Guid guid = Guid.Parse(fileId);
			DownloadOperation downloadToResume = null;

			foreach (DownloadOperation downloadOperation in currentDownloads)
			{
				if (downloadOperation.Guid == guid)
				{
					downloadToResume = downloadOperation;
					break;
				}
			}

			if (downloadToResume == null)
			{
				throw new Exception("No such download operation.");
			}

			downloadToResume.Resume();
		}

		/// <summary>
		/// The transfer folder comes from EnsureTransferPathExists and the destination folder from
		/// EnsureDirectoryExists. The returned name is the moved file's Name, which can differ from
		/// destinationFileName when GenerateUniqueName resolves a collision.
		/// </summary>
		async Task<String> MoveCompletedFile(string transferFileName, string destinationFileName)
		{
			StorageFolder transfersFolder = await DownloadUtility.EnsureTransferPathExists(transfersSubDirectory);
			StorageFolder completedFolder = await DownloadUtility.EnsureDirectoryExists(downloadsDirectory);

			//Move tranferfile to DownloadCompleted folder.
			StorageFile transferFile = await transfersFolder.GetFileAsync(transferFileName);

			await transferFile.MoveAsync(completedFolder, destinationFileName, NameCollisionOption.GenerateUniqueName);

			return transferFile.Name;
		}

		#endregion

		#region IMessageSubscriber<SettingChangeEventArgs> Members

		#endregion

		#region Downloads

		/// <summary>
		/// Reattaching is awaited first, so the disk refresh runs only after those downloads have
		/// ended and their files have been moved.
		/// </summary>
		async Task IMessageSubscriber<ApplicationLifeCycleMessage>.ReceiveMessageAsync(ApplicationLifeCycleMessage message)
		{
			if (message.State == ApplicationLifeCycleState.Activating || message.State == ApplicationLifeCycleState.ActivatingFromBackground)
			{
				await DiscoverActiveDownloadsAsync();
				await RefreshDownloadedFiles();
			}
		}

		Task IMessageSubscriber<SettingChangeEventArgs>.ReceiveMessageAsync(SettingChangeEventArgs message)
		{
			return Task.CompletedTask;
		}

		#endregion
	}
}
