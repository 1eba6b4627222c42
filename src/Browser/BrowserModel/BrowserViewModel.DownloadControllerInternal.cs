/*
 * Turns download requests from the page into a user choice and acts on it. HandleDownloadRequest
 * checks the enterprise setting and then shows the prompt. The URL overload of ShowDownloadDialog
 * builds a RemoteFile and passes it to the RemoteFile overload, which shows a three-button dialog.
 * Open hands the URI to the system launcher. Download shows a toast and starts the download
 * service in the background. GetFriendlyNameForVideoFormat is a separate helper that builds a
 * display label from a video URL.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Calcium;
using Calcium.Collections;
using Calcium.Networking;
using Calcium.ComponentModel;
using Calcium.IO;

using Calcium.UI.Data;
using Android.Webkit;
using Android.Graphics;
using Android.Views;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Views;
using IO = System.IO;
using Lanrabex.Browser.UI;
namespace Lanrabex.Browser.BrowserModel
{
	partial class BrowserViewModel
	{
		/// <summary>
		/// Holds a reference to the owning view model for its log and dialog service, and raises
		/// change notification for DownloadPromptVisible through Set.
		/// </summary>
		internal class DownloadControllerInternal : ObservableBase
		{
			private readonly BrowserViewModel vm;
			private bool downloadPromptVisible;
			public DownloadControllerInternal(BrowserViewModel viewModel) : base(true)
			{
				this.vm = viewModel;
			}

			public bool DownloadPromptVisible
			{
				get { return downloadPromptVisible; }
				private set
				{
					Set(ref downloadPromptVisible, value);
				}
			}

			/// <summary>
			/// A video URL's file name with its format (MP4, 3GP, 3GP HD, as the page's video links
			/// name them), e.g. "clip.mp4 (MP4)"; the URL itself when it has neither.
			/// </summary>
			internal string GetFriendlyNameForVideoFormat(string url)
			{
				var lowerUrl = url.ToLowerInvariant();
				// "3gphd" is tested before "3gp" because "3gp" is a substring of it; the other
				// order would label every 3GP HD link as plain 3GP.
				string format = lowerUrl.Contains("3gphd") ? "3GP HD" : lowerUrl.Contains("3gp") ? "3GP" : lowerUrl.Contains("mp4") ? "MP4" : null;
				// Relative or malformed URLs give a null name, so only the format or the URL
				// itself can be returned.
				string name = Uri.TryCreate(url, UriKind.Absolute, out Uri uri) ? System.IO.Path.GetFileName(uri.AbsolutePath) : null;
				return string.IsNullOrEmpty(name) ? format ?? url : format == null ? name : name + " (" + format + ")";
			}

			internal async Task ShowDownloadDialog(string url)
			{
				try
				{
					// URLs that are not absolute are dropped without showing a dialog or logging
					// anything.
					if (!Uri.TryCreate(url, UriKind.Absolute, out Uri theUri))
					{
						return;
					}
					var fileName = System.IO.Path.GetFileName(url);
					string extension = System.IO.Path.GetExtension(url);
					var remoteFile = new RemoteFile(theUri, fileName, extension, extension);
					var downloadUtility = Dependency.Resolve<DownloadUtility>();
					downloadUtility.RetrieveRemoteFileInfo(remoteFile);
					await ShowDownloadDialog(remoteFile);
				}
				catch (Exception exc)
				{
					// Every failure, including one raised inside the dialog overload, is logged
					// here and swallowed, so the returned task still completes normally.
					vm.Log.Error("Unable to download file.", exc);
				}
			}

			internal async Task ShowDownloadDialog(RemoteFile remoteFile)
			{
				AssertArg.IsNotNull(remoteFile, nameof(remoteFile));
				var downloadPrompt = Dependency.Resolve<IDownloadDialogView>();
				downloadPrompt.Bind(remoteFile);
				// The caption order sets the result indexes: 0 is Cancel, 1 is Open and 2 is
				// Download. The checks below rely on these positions.
				List<string> buttonCaptions = new List<string>()
				{
					AppResources.Dialog_Cancel,
					AppResources.Dialogs_DownloadPrompt_OpenButtonText,
					AppResources.Dialogs_DownloadPrompt_DownloadButtonText
				};
				int? downloadTaskResult = await vm.DialogService.ShowDialogAsync(downloadPrompt, buttonCaptions, AppResources.Dialogs_DownloadPrompt_Caption);
				// The view is disposed as soon as the dialog returns, before the result is acted
				// on.
				downloadPrompt.Dispose();
				var downloadResultValue = downloadTaskResult;
				// A dismissed dialog (no value), Cancel (0) and any index other than 1 or 2 end
				// the method here.
				if (!downloadResultValue.HasValue || (downloadResultValue.Value != 2 && downloadResultValue.Value != 1))
				{
					return;
				}
				if (downloadResultValue.Value == 1)
				{
					// The launch is not awaited; the method returns right after handing the URI
					// over.
					global::Windows.System.Launcher.LaunchUriAsync(remoteFile.Uri);
					return;
				}
				var downloadService = Dependency.Resolve<IDownloadService>();

				// The toast is shown before BeginDownload runs, so it appears whatever the
				// download result turns out to be.
				SharedDialogMessages.ShowDownloadStartedToast();
				// The download is passed to SafeExecutor without an await, so this method returns
				// once the work is handed off rather than when the download finishes.
				SafeExecutor.ExecuteSafelyAsync(async () =>
				{
					await downloadService.BeginDownload(remoteFile, true).ConfigureAwait(false);
				}, "BrowserViewModel.ShowDownloadDialog").ConfigureAwait(false);
			}

			/// <summary>
			/// When enterprise settings disallow downloads, the request is ignored with no message
			/// to the user.
			/// </summary>
			public async void HandleDownloadRequest(object sender, DownloadRequestEventArgs e)
			{
				var allowDownloading = AppSettings.Instance.EnterpriseSettings.AllowDownloadingOfFiles;
				if (allowDownloading)
				{
					await ShowDownloadDialog(e.RemoteFile).ConfigureAwait(false);
				}
			}


			/// <summary>
			/// Maps a BeginDownload result to feedback: Success shows the toast, and too many
			/// downloads in progress shows a message dialog. Any other value shows nothing.
			/// </summary>
			protected async Task ShowDownloadStartedMessage(BeginDownloadResultValue downloadResultValue)
			{
				if (downloadResultValue == BeginDownloadResultValue.Success)
				{
					await SharedDialogMessages.ShowDownloadStartedToast();
				}
				else if (downloadResultValue == BeginDownloadResultValue.ToManyDownloadsInProgress)
				{
					await vm.DialogService.ShowMessageAsync(AppResources.BrowserViewModel_DownloadFailedToManyDownloadsInProgress_Body, AppResources.BrowserViewModel_DownloadFailedToManyDownloadsInProgress_Caption);
				}
			}
		}
	}
}
