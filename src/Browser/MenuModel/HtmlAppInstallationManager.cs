/*
 * Downloads an HTML app package for one tile and installs it when the download finishes.
 * DownloadAndInstallApp sets a downloading flag under a lock, builds the package address and asks
 * the download service to start a transfer. The returned TransferInfo is watched so its percentage
 * drives the tile's progress bar. Completion and cancellation arrive later as messenger messages,
 * matched to the watched transfer by Id. Every path that ends a download attempt clears the flag
 * so another install can start.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using Calcium;
using Calcium.ComponentModel;
using Lanrabex.Browser.Services;
using Calcium.Services;
using Calcium.Messaging;
using Calcium.Logging;
using Lanrabex.Browser.HtmlAppModel;
using Lanrabex.Analytics;

namespace Lanrabex.Browser.MenuModel
{
	public partial class HtmlAppInstallationManager : ObservableBase, IMessageSubscriber<DownloadCompleteMessage>, IMessageSubscriber<DownloadCancelledMessage>
	{
		/// <summary>
		/// Subscribing here lets the completion and cancellation handlers below receive messages
		/// for any transfer; they then filter by the watched transfer's Id.
		/// </summary>
		public HtmlAppInstallationManager(Tile tile)
			: base(true)
		{
			this.tile = tile;
			var messegner = Dependency.Resolve<IMessenger>();
			messegner.Subscribe(this);
		}

		public TransferInfo TransferInfo
		{
			get
			{
				return transferInfo;
			}
			private set
			{
				var oldValue = this.transferInfo;
				// Handlers are moved only when Set reports a change; removing before adding keeps
				// at most one handler on the new value even if one was already attached.
				if (Set(ref this.transferInfo, value) == AssignmentResult.Success)
				{
					if (oldValue != null)
					{
						oldValue.PropertyChanged -= HandleTransferInfoPropertyChanged;
					}
					if (value != null)
					{
						value.PropertyChanged -= HandleTransferInfoPropertyChanged;
						value.PropertyChanged += HandleTransferInfoPropertyChanged;
					}
				}
			}
		}

		void UnsubscribeFromTransferInfoEvents()
		{
			if (transferInfo != null)
			{
				transferInfo.PropertyChanged -= HandleTransferInfoPropertyChanged;
			}
		}

		void HandleTransferInfoPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (tile == null || transferInfo == null)
			{
				return;
			}
			if (e.PropertyName == nameof(TransferInfo.DownloadComplete))
			{
				DownloadComplete = transferInfo.DownloadComplete;
			}
			else if (e.PropertyName == nameof(TransferInfo.PercentComplete))
			{
				// Divides by 100, so a PercentComplete of 45 sets the tile progress to 0.45.
				tile.Progress = transferInfo.PercentComplete / 100.0;
			}
		}

		public bool DownloadComplete
		{
			get
			{
				return downloadComplete;
			}
			private set
			{
				Set(ref downloadComplete, value);
			}
		}

		Tile tile;
		TransferInfo transferInfo;
		bool downloading;
		bool downloadComplete;
		readonly object downloadingLock = new object();

		internal async Task DownloadAndInstallApp(HtmlApp app)
		{
			// The unlocked test skips the lock when a download is already running, and the locked
			// test stops two callers that both passed it from starting twice. A second call while
			// one is active returns at once without error.
			if (!downloading)
			{
				lock (downloadingLock)
				{
					if (!downloading)
					{
						downloading = true;
					}
					else
					{
						return;
					}
				}
				// On success the flag stays set until a completion or cancellation message, or a
				// declined or unstarted transfer, clears it; only a thrown exception clears it
				// here, before rethrowing.
				try
				{
					await DownloadAndInstallAppCore(app);
				}
				catch (Exception)
				{
					lock (downloadingLock)
					{
						downloading = false;
					}
					throw;
				}
			}
		}

		async Task DownloadAndInstallAppCore(HtmlApp app)
		{
			// Dots in the version become underscores, so version 1.2.3 of package Foo.Bar yields
			// <base>/foo.bar/1_2_3.happ.
			var version = app.Version.Replace('.', '_');
			var downloadUrl = new Uri(string.Format("{0}/{1}/{2}.happ", EncryptedStrings.CloudHtmlAppsDownloadUrl, app.PackageId.ToLowerInvariant(), version), UriKind.Absolute);

			RemoteFile remoteFile;
			var downloadService = Dependency.Resolve<IDownloadService>();
			// When the download service declines, or no transfer starts, the downloading flag is
			// cleared.
			if (downloadService.ShouldDownload(downloadUrl, null, out remoteFile))
			{
				remoteFile.DisplayName = app.DisplayName;
				await ShowDownloadDialog(remoteFile);
			}
			else
			{
				lock (downloadingLock)
				{
					downloading = false;
				}
			}
		}

		/// <summary>
		/// Starts the package download, shows its progress on the tile and tells the user.
		/// </summary>
		async Task ShowDownloadDialog(RemoteFile remoteFile)
		{
			var result = await Dependency.Resolve<IDownloadService>().BeginDownload(remoteFile, false);
			// With no TransferInfo there is nothing to watch, so the flag is cleared; the result
			// message below is shown in both cases.
			if (result.TransferInfo != null)
			{
				TransferInfo = result.TransferInfo;
				tile.ProgressVisible = true;
			}
			else
			{
				lock (downloadingLock)
				{
					downloading = false;
				}
			}
			await ShowDownloadStartedMessage(result.Value);
		}

		async Task ShowDownloadStartedMessage(BeginDownloadResultValue downloadResultValue)
		{
			var dialogService = Dependency.Resolve<IDialogService>();
			// Only a successful start and the too-many-downloads result produce a message; any
			// other result value shows nothing.
			switch (downloadResultValue)
			{
				case BeginDownloadResultValue.Success:
					await SharedDialogMessages.ShowDownloadStartedToast();
					break;
				case BeginDownloadResultValue.ToManyDownloadsInProgress:
					await dialogService.ShowMessageAsync(AppResources.BrowserViewModel_DownloadFailedToManyDownloadsInProgress_Body, AppResources.BrowserViewModel_DownloadFailedToManyDownloadsInProgress_Caption);
					break;
			}
		}

		async Task IMessageSubscriber<DownloadCompleteMessage>.ReceiveMessageAsync(DownloadCompleteMessage message)
		{
			try
			{
				// Exceptions from processing are logged as warnings and not rethrown, so this
				// handler's task completes without fault.
				await ProcessDownloadCompleteMessage(message.Payload);
			}
			catch (Exception ex)
			{
				Dependency.Resolve<ILog>().Warn("HtmlAppInstallationManager: Error raised when processing DownloadCompleteMessage.", ex);
			}
		}

		async Task ProcessDownloadCompleteMessage(TransferInfo info)
		{
			// Messages for other transfers, or arriving before any transfer is watched, are
			// ignored and leave the flag untouched.
			if (transferInfo == null || info == null || transferInfo.Id != info.Id)
			{
				return;
			}

			try
			{
				tile.ProgressVisible = false;
				UnsubscribeFromTransferInfoEvents();
			
				var downloadService = Dependency.Resolve<IDownloadService>();
				var path = (await downloadService.GetDownloadedFileAsync(info.Id)).Path;

				var appService = Dependency.Resolve<IHtmlAppService>();
				var analyticsService = Dependency.Resolve<IAnalyticsService>();
				HtmlApp installedHtmlApp = null;
				try
				{
					// An install failure is only logged, so the downloaded file is still deleted
					// below; installedHtmlApp then stays null and no analytics event is sent.
					installedHtmlApp = await appService.InstallApp(path);
				}
				catch (Exception ex)
				{
					Dependency.Resolve<ILog>().Warn("HTML App install failed for URL " + info.Url, ex);
				}
			
				await downloadService.DeleteDownloadedFileAsync(info.Id);
				if (installedHtmlApp != null)
				{
					analyticsService.SendEvent("HtmlApps", "Install Complete", installedHtmlApp.PackageId, 0);
				}

			}
			finally
			{
				// Runs even if fetching or deleting the downloaded file throws, so such a failure
				// does not leave later installs blocked.
				lock (downloadingLock)
				{
					downloading = false;
				}
			}
		}

		Task IMessageSubscriber<DownloadCancelledMessage>.ReceiveMessageAsync(DownloadCancelledMessage message)
		{
			if (transferInfo == null || transferInfo.Id != message.TransferInfoId)
			{
				return Task.CompletedTask;
			}

			try
			{
				if (tile == null)
				{
					return Task.CompletedTask;
				}

				// Progress is reset to zero as well as hidden, so a later download on this tile
				// starts from an empty bar.
				tile.Progress = 0;
				tile.ProgressVisible = false;

				UnsubscribeFromTransferInfoEvents();
			}
			finally
			{
				// The flag is cleared even when the tile is null and the method returns early
				// inside the try.
				lock (downloadingLock)
				{
					downloading = false;
				}
			}
			return Task.CompletedTask;
		}
	}
}
