/*
 * Starts file downloads through Android's DownloadManager into the public Downloads directory and
 * shows a toast when the system reports that a download has finished. The constructor registers a
 * nested broadcast receiver for download-complete intents. Its OnReceive passes the download id
 * through SafeExecutor to HandleDownloadComplete. That method queries DownloadManager by id and,
 * when the status is successful, shortens the local file name for the toast. BeginDownload checks
 * the write-storage permission first, picks a unique file name through DownloadUtility, enqueues
 * the request and returns a TransferInfo whose Id is the DownloadManager id as a string.
 */
using Android.App;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.OS;
using Calcium;
using Calcium.DialogModel;
using Newtonsoft.Json;
using Lanrabex.ServiceModel;
using Calcium.Services;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace Lanrabex.Browser.Services
{
	public sealed class DownloadService : ServiceBase, IDownloadService
	{
		/// <summary>
		/// Forwards each download-complete broadcast it receives to the owning service, so the
		/// service's private completion handling runs without the service being a receiver itself.
		/// </summary>
		internal class DownloadBroadcaseReceiverInternal : Android.Content.BroadcastReceiver
		{
			private readonly DownloadService service;
			
			internal DownloadBroadcaseReceiverInternal(DownloadService downloadService) => this.service = downloadService;

			public override void OnReceive(Context context, Intent intent)
			{
				SafeExecutor.BeginSafeInvoke(() =>
				{
					// This is the same long id that Enqueue returned in BeginDownload and that was
					// stored, as a string, in TransferInfo.Id.
					var downloadId = intent.Extras.GetLong(DownloadManager.ExtraDownloadId);
					this.service.HandleDownloadComplete(downloadId);
				});
			}
		}

		public ObservableCollection<TransferInfo> Transfers { get; } = new ObservableCollection<TransferInfo>();
		private readonly DownloadUtility downloadUtility = new DownloadUtility();

		private DownloadBroadcaseReceiverInternal DownloadBroadcaseReceiver { get; }

		public DownloadService()
		{
			// The receiver is registered as soon as the service is constructed, so completions are
			// handled for any download enqueued after that point.
			this.DownloadBroadcaseReceiver = new DownloadBroadcaseReceiverInternal(this);
			var context = Dependency.Resolve<global::Android.Content.Context>();
			var iFilter = new IntentFilter(DownloadManager.ActionDownloadComplete);
			context.RegisterReceiver(this.DownloadBroadcaseReceiver, iFilter);
		}

		public bool ShouldDownload(System.Uri uri, string cookieCrumbs, out RemoteFile remoteFile)
		{
			return this.downloadUtility.ShouldDownload(uri, cookieCrumbs, out remoteFile);
		}

		public async Task<BeginDownloadResult> BeginDownload(RemoteFile remoteFile, bool visibleToUser = true)
		{
			// Permissions

			var (isPermissionsGranted, _) = await Dependency.Resolve<IPermissionsService>().IsPermissionsGranted(
                PermissionTo.WriteExternalStorage, AppResources.Permissions_Rationale_SaveFile);

			// A refused permission is reported as UserCancelled and nothing is enqueued.
			if(!isPermissionsGranted)
			{
				return new BeginDownloadResult(BeginDownloadResultValue.UserCancelled);
			}

			// Download

			var androidApplicationContext = Dependency.Resolve<global::Android.Content.Context>();
			var downloadsDirectoryName = Android.OS.Environment.DirectoryDownloads;
						
			// Mkdirs creates the public Downloads directory if it is absent, before the
			// unique-name lookup inspects it; the directory is then fetched again for its path.
			Android.OS.Environment.GetExternalStoragePublicDirectory(downloadsDirectoryName).Mkdirs();
			var downloadsDirectory = Android.OS.Environment.GetExternalStoragePublicDirectory(downloadsDirectoryName);
			// The adjusted name, not the remote file name, becomes the on-disk destination and is
			// kept as TransferFileName, while FileName keeps the remote name.
			var modifiedFileName = await downloadUtility.GetUniqueFileNameForDownloadedFile(remoteFile.FileName, downloadsDirectory.Path);

			DownloadManager.Request downloadRequest;
			downloadRequest = new DownloadManager.Request(Android.Net.Uri.Parse(remoteFile.Uri.OriginalString));
			downloadRequest.SetAllowedNetworkTypes(DownloadNetwork.Mobile | DownloadNetwork.Wifi)
				.SetAllowedOverRoaming(true)
				.SetTitle(remoteFile.DisplayName)
				.SetDestinationInExternalPublicDir(downloadsDirectoryName, modifiedFileName);

			var downloadManager = (DownloadManager)(androidApplicationContext.GetSystemService(Context.DownloadService));
			// Enqueue returns immediately with the download's id; the transfer runs in the system
			// service and its completion arrives later through the receiver.
			var downloadId = downloadManager.Enqueue(downloadRequest);

			var transferInfo = new TransferInfo
			{
				FileName = remoteFile.FileName,
				TransferFileName = modifiedFileName,
				DateModified = DateTime.UtcNow,
				FileType = remoteFile.FileType,
				FileExtension = remoteFile.FileExtension,
				FileSizeInBytes = remoteFile.SizeInBytes,
				Id = downloadId.ToString(),
				VisibleToUser = visibleToUser
			};

			// DisplayName is set only for a custom display name; otherwise it stays at its
			// default.
			if (remoteFile.HasCustomDisplayName)
			{
				transferInfo.DisplayName = remoteFile.DisplayName;
			}
			return new BeginDownloadResult(transferInfo);
		}

		public Task RefreshSafely()
		{
			return Task.CompletedTask;
		}

		public void CancelDownload(string transferInfoId)
		{
		}

		public Task<bool> DeleteDownloadedFileAsync(string transferInfoId)
		{
			return Task.FromResult(true);
		}

		public Task<Lanrabex.Storage.StorageFile> GetDownloadedFileAsync(string fileId)
		{
			return Task.FromResult<Lanrabex.Storage.StorageFile>(null);
		}

		public Task RenameFileAsync(string fileId, string newFileName)
		{
			return Task.CompletedTask;
		}

		public Task PauseDownloadAsync(string fileId)
		{
			return Task.CompletedTask;
		}

		public Task ResumeDownloadAsync(string fileId)
		{
			return Task.CompletedTask;
		}

		#region Private

		/// <summary>
		/// Shows nothing when the download is not found or did not succeed.
		/// </summary>
		private void HandleDownloadComplete(long downloadId)
		{
			if (this.FileDownloadedSuccessfully(downloadId, out var fileName))
			{
				string newFileName;
				// Names over 32 characters keep their first and last 16 characters around "...",
				// so a 40-character name becomes 35 characters; a null name is passed through
				// unchanged.
				if (fileName != null && fileName.Length > 32)
				{
					newFileName = fileName.Substring(0, 16) + "..." + fileName.Substring(fileName.Length - 16, 16);
				}
				else
				{
					newFileName = fileName;
				}
				var message = string.Format(AppResources.DownloadService_DownloadComplete_Body_Format1, newFileName);
				// The toast task is not awaited, so this handler returns without waiting for it.
				DialogService.ShowToastAsync(new ToastParameters
				{
					Body = message,
					VerticalOrientation = ToastVerticalOrientation.Top
				});
			}
		}

		private bool FileDownloadedSuccessfully(long downloadId, out string fileName)
		{
			var downloadManager = (DownloadManager)(Dependency.Resolve<global::Android.Content.Context>().GetSystemService(Context.DownloadService));
			fileName = null;
			var query = new DownloadManager.Query();
			query.SetFilterById(downloadId);
			// The query is filtered to the single id, so the cursor holds at most that download's
			// row; when it is empty the method returns false and fileName stays null.
			var cLocalCursor = downloadManager.InvokeQuery(query);
			if (cLocalCursor.MoveToFirst())
			{
				var status = cLocalCursor.GetInt(cLocalCursor.GetColumnIndex(DownloadManager.ColumnStatus));
				// fileName is read before the status check, so it is filled in even when the
				// method returns false.
				fileName = cLocalCursor.GetString(cLocalCursor.GetColumnIndex(DownloadManager.ColumnLocalFilename));
				if (status == (int)DownloadStatus.Successful)
				{
					return true;
				}
				else
				{
					// The reason column is read only on failure and logged with the status.
					var reason = cLocalCursor.GetInt(cLocalCursor.GetColumnIndex(DownloadManager.ColumnReason));
					Log.Debug($"Download not correct, status [{status}] reason [{reason}]");
					return false;
				}
			}
			return false;
		}

		#endregion
	}
}
