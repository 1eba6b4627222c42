/*
 * View model for the downloads tab: it lists the transfers held by the download service and offers
 * per-transfer commands such as delete, cancel, rename and export to an SD card. The service is
 * resolved through Dependency on every use and never stored, so the list and all file operations
 * go through whatever instance is registered. Load refreshes the service and sets a flag; until
 * that flag is set, HasTransfers reports true rather than reading the list. Actions that can empty
 * the list raise HasTransfers afterwards so bindings re-read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanrabex.Browser.Services;
using Calcium;
using Lanrabex.Logging;
using Lanrabex;
using Lanrabex.UI.Xaml;
using Calcium.UIModel.Input;
using System.Runtime.CompilerServices;
using Lanrabex.Storage;
using Calcium.Collections;
using Calcium.DialogModel;

namespace Lanrabex.Browser.Views
{
	public sealed partial class DownloadsViewModel : TabViewModel, ILoadable
	{
		/// <summary>
		/// Set by Load after the service refresh and cleared by Unload; volatile so a read of
		/// HasTransfers sees the latest write without a lock.
		/// </summary>
		private volatile bool downloadServiceRefreshed;
		private readonly KnownFileExtensions knownFileExtensions = new KnownFileExtensions();
		/// <summary>
		/// Name of the folder created on the card for exports, with its space removed.
		/// </summary>
		private static readonly string exportDirectoryName = "Surfy Browser".Replace( " ", string.Empty );

		private readonly ActionCommand<TransferInfo> deleteFileCommand;
		private readonly ActionCommand<TransferInfo> cancelDownloadCommand;
		private readonly ErrorHandlingCommand launchFileServerCommand;
		private string passCode;
		private string serverUrl;
		private readonly ErrorHandlingCommand<TransferInfo> openFileCommand;
		private readonly ErrorHandlingCommand<TransferInfo> exportToMediaLibraryCommand;
		private bool? sdCardExists;
		private readonly ActionCommand<TransferInfo> exportToSDCardCommand;
		private readonly ActionCommand<TransferInfo> convertToAudioCommand;
		private readonly ErrorHandlingCommand<TransferInfo> saveFileToCommand;
		private readonly ErrorHandlingCommand<TransferInfo> shareFileCommand;
		private readonly ErrorHandlingCommand<TransferInfo> renameFileCommand;
		private readonly ErrorHandlingCommand<TransferInfo> pauseDownloadCommand;
		private readonly ErrorHandlingCommand<TransferInfo> resumeDownloadCommand;

		public DownloadsViewModel() : base(() => AppResources.DownloadsView_Title)
		{
			IconProvider = new IconProvider { IconSymbol = ((char)0xE2C4).ToString() };

			// Each command wraps one handler under a display name; the pause and resume lambdas
			// pass the handler's returned task through to the command.
			deleteFileCommand = new ErrorHandlingCommand<TransferInfo>(
				"Delete Download", DeleteDownload );
			cancelDownloadCommand = new ErrorHandlingCommand<TransferInfo>(
				"Cancel Transfer", CancelTransfer );
			launchFileServerCommand = new ErrorHandlingCommand(
				"Launch File Server", LaunchFileServer );
			openFileCommand = new ErrorHandlingCommand<TransferInfo>(
				"Open File", OpenFile );
			exportToMediaLibraryCommand = new ErrorHandlingCommand<TransferInfo>(
				"Export To Media Library", ExportToMediaLibrary );
			exportToSDCardCommand = new ErrorHandlingCommand<TransferInfo>(
				"Export to SD Card", ExportToSDCard );
			convertToAudioCommand = new ErrorHandlingCommand<TransferInfo>(
				"Convert to Audio", ConvertToAudio );
			saveFileToCommand = new ErrorHandlingCommand<TransferInfo>(
				"Save File To", SaveFileTo );
			shareFileCommand = new ErrorHandlingCommand<TransferInfo>(
				"Share File", ShareFile );
			renameFileCommand = new ErrorHandlingCommand<TransferInfo>(
				"Rename Downloaded File", RenameFile );
			pauseDownloadCommand = new ErrorHandlingCommand<TransferInfo>(
				"Pause Download", info => PauseDownloadAsync(info) );
			resumeDownloadCommand = new ErrorHandlingCommand<TransferInfo>(
				"Resume Download", info => ResumeDownloadAsync(info) );

			NavigatedTo += HandleNavigatedTo;
			NavigatingFrom += HandleNavigatedFrom;
		}

		private void HandleNavigatedTo( object sender, Calcium.Navigation.NavigatedArgs navigationArgs )
		{
		}

		private void HandleNavigatedFrom( object sender, Calcium.Navigation.NavigatingFromEventArgs e )
		{
		}

		/// <summary>
		/// Makes bound controls re-query whether the media library export can run, for example
		/// after a transfer finishes.
		/// </summary>
		private void UpdateCommandsUnsafe()
		{
			exportToMediaLibraryCommand.RaiseCanExecuteChanged();
		}

		/// <summary>
		/// The order matters: the flag is set only after the refresh completes, and the change
		/// notification comes last so bindings re-read HasTransfers against the refreshed list.
		/// </summary>
		public async Task Load()
		{
			await Dependency.Resolve<IDownloadService>().RefreshSafely();

			downloadServiceRefreshed = true;
			OnPropertyChanged( nameof( HasTransfers ) );
		}

		public Task Unload()
		{
			// Puts HasTransfers back into reporting true until the next Load.
			downloadServiceRefreshed = false;
			return Task.CompletedTask;
		}

		public IEnumerable<TransferInfo> Transfers
		{
			// Read from the service on each access, so the sequence reflects the service's current
			// state rather than a snapshot.
			get { return Dependency.Resolve<IDownloadService>().Transfers; }
		}

		public ActionCommand<TransferInfo> DeleteFileCommand { get { return deleteFileCommand; } }

		public ActionCommand<TransferInfo> CancelDownloadCommand { get { return cancelDownloadCommand; } }

		/// <summary>
		/// Nothing is deleted unless the user confirms; a cancelled dialog returns before the
		/// service is called.
		/// </summary>
		private async void DeleteDownload( TransferInfo transferInfo )
		{
			if( await DialogService.AskOkCancelQuestionAsync(
				AppResources.DownloadsViewModel_DeleteFileAreYouSure_Body,
				AppResources.DownloadsViewModel_DeleteFileAreYouSure_Caption ) == false )
				return;

			await Dependency.Resolve<IDownloadService>().DeleteDownloadedFileAsync( transferInfo.Id );
			// Raised because removing the last file may turn HasTransfers false.
			OnPropertyChanged( nameof( HasTransfers ) );
		}

		private void CancelTransfer( TransferInfo transferInfo )
		{
			Dependency.Resolve<IDownloadService>().CancelDownload( transferInfo.Id );
			OnPropertyChanged( nameof( HasTransfers ) );
		}

		public System.Windows.Input.ICommand LaunchFileServerCommand { get { return launchFileServerCommand; } }

		public string PassCode { get { return passCode; } private set { Set(ref passCode, value ); } }

		public string ServerUrl { get { return serverUrl; } private set { Set(ref serverUrl, value); } }

		public bool HasTransfers
		{
			get
			{
				// Before Load has refreshed the service, the list is treated as non-empty so the
				// view does not show its empty state too early.
				if (downloadServiceRefreshed == false )
					return true;

				var transfers = this.Transfers;
				// A null sequence and an empty one both give false.
				return transfers != null && transfers.Any();
			}
		}

		public ActionCommand<TransferInfo> OpenFileCommand { get { return openFileCommand; } }

		public ActionCommand<TransferInfo> ExportToMediaLibraryCommand
		{ get { return exportToMediaLibraryCommand; } }

		/// <summary>
		/// Any failure from the core export is logged with the file's path and not rethrown, so
		/// callers never see it.
		/// </summary>
		private async Task ExportToMediaLibraryPictureDirectory( TransferInfo transferInfo )
		{
			try
			{
				await ExportToMediaLibraryPictureDirectoryCore( transferInfo );
			}
			catch (Exception exception)
			{
				Log.Warn( "Error raised while exporting file to media library. " + transferInfo.Path, exception );
			}
		}

		private bool CanExportToMediaLibrary( TransferInfo transferInfo )
		{
			// Only finished downloads can be exported; a null item is rejected as well.
			return transferInfo != null && transferInfo.DownloadComplete;
		}

		public bool SDCardExists
		{
			get
			{
				// Checked once and cached for the life of this view model; the first read blocks
				// in HasSDCard while the devices are enumerated.
				if (sdCardExists.HasValue == false )
				{
					sdCardExists = HasSDCard();
				}

				return sdCardExists.Value;
			}
		}

		public System.Windows.Input.ICommand ExportToSDCardCommand { get { return exportToSDCardCommand; } }

		/// <summary>
		/// Starts the export without waiting for it; the task handles its own failures and
		/// reporting.
		/// </summary>
		private void ExportToSDCard( TransferInfo transferInfo)
		{
			ExportToSDCardSafe( transferInfo );
		}

		/// <summary>
		/// A false result from the core and any thrown exception both end in the same failure toast
		/// naming the file; the success toast is shown inside the core.
		/// </summary>
		private async Task ExportToSDCardSafe( TransferInfo transferInfo )
		{
			bool succeeded;
			try
			{
				succeeded = await ExportToSDCardCore( transferInfo );
			}
			catch (Exception exception)
			{
				Log.Error( "Unable to export file to SD Card.", exception );
				succeeded = false;
			}

			if (succeeded == false)
			{
				string message = string.Format(
					AppResources.DownloadsViewModel_ExportToSDCard_Failed_Caption_Format01, transferInfo.FileName );
				await DialogService.ShowToastAsync( message );
			}
		}

		private async Task<bool> ExportToSDCardCore( TransferInfo transferInfo )
		{
			var externalStorageDevice = await GetExternalStorageDevice();

			// With no storage device found, or no file for the transfer's id, the method returns
			// false so the caller shows the failure toast.
			if (externalStorageDevice == null )
			{
				Log.Warn( @"No SD Card detected. Should not have gotten here." );
				return false;
			}

			string fileName = transferInfo.FileName;
			var downloadedFile = await Dependency.Resolve<IDownloadService>().GetDownloadedFileAsync( transferInfo.Id );

			if( downloadedFile == null )
			{
				Log.Warn( @"Unable to find file with id " + transferInfo.Id );
				return false;
			}

			// Fixed root path of the card; its length is also used below to cut that prefix from
			// the copy's path.
			string sdRoot = "d:\\";
			// OpenIfExists reuses the export folder when it already exists instead of failing on
			// the second export.
			var exportDirectory =
				await (await StorageFolder.GetFolderFromPathAsync( sdRoot ))
					.CreateFolderAsync( exportDirectoryName, CreationCollisionOption.OpenIfExists );
			// GenerateUniqueName gives the copy a new name when a file with that name is already
			// in the folder, so an earlier export is never overwritten.
			var copyFile = await downloadedFile.CopyAsync( exportDirectory, fileName, NameCollisionOption.GenerateUniqueName );

			string message = string.Format(
				AppResources.DownloadsViewModel_ExportToSDCard_Success_Body_Format01, copyFile.Path.Substring( sdRoot.Length ) );
			await DialogService.ShowToastAsync( AppResources.DownloadsViewModel_ExportToSDCard_Success_Caption, message );

			return true;
		}

		private async Task<ExternalStorageDevice> GetExternalStorageDevice()
		{
			var externalStorageDevices = await ExternalStorage.GetExternalStorageDevicesAsync();
			// Only the first device reported is used; null when there is none.
			var externalStorageDevice = externalStorageDevices.FirstOrDefault();
			return externalStorageDevice;
		}

		private static bool HasSDCard()
		{
			TaskCompletionSource<bool> completionSource = new TaskCompletionSource<bool>();
			// Wait on the started task returns once the async lambda reaches its first await, so
			// the real blocking happens at completionSource.Task.Result, which waits until
			// SetResult or SetException has run.
			Task.Factory.StartNew( async () =>
			{
				bool hasSDCard;

				try
				{
					var externalStorageDevices = await ExternalStorage.GetExternalStorageDevicesAsync();
					hasSDCard = externalStorageDevices.Any();
					completionSource.SetResult( hasSDCard );
				}
				catch( Exception exception )
				{
					// The exception is stored in the completion source, so reading Result below
					// rethrows it wrapped in an AggregateException.
					completionSource.SetException( exception );
					hasSDCard = false;
				}

				return hasSDCard;
			} ).Wait();

			// Blocks the calling thread until the device enumeration completes.
			return completionSource.Task.Result;
		}

		public System.Windows.Input.ICommand ConvertToAudioCommand { get { return convertToAudioCommand; } }

		private void ConvertToAudio( TransferInfo transferInfo )
		{
			ConvertToAudioCore( transferInfo );
		}

		public System.Windows.Input.ICommand SaveFileToCommand { get { return saveFileToCommand; } }

		public System.Windows.Input.ICommand ShareFileCommand
		{
			get { return shareFileCommand; }
		}

		public ErrorHandlingCommand<TransferInfo> RenameFileCommand
		{
			get { return renameFileCommand; }
		}

		/// <summary>
		/// Runs only for completed downloads; the user is asked for a new name, pre-filled with the
		/// current one.
		/// </summary>
		private async void RenameFile( TransferInfo transferInfo )
		{
			if( transferInfo.DownloadComplete == false )
				return;

			var dialogService = Dependency.Resolve<Calcium.Services.IDialogService>();
			string message = string.Format(
				AppResources.DownloadsViewModel_RenameFile_Body_Format01, transferInfo.FileName );
			var question = new TextQuestion( message, Calcium.MissingTypes.System.Windows.Input.InputScopeNameValue.Default )
			{
				DefaultResponse = transferInfo.FileName
			};
			var response = await dialogService.AskQuestionAsync( question );

			// The loop re-asks until the user cancels, enters the unchanged name, or a rename
			// succeeds. Example: "a.mp4" renamed to "b.mp3" prompts about the extension change;
			// declining resets the default to "a.mp4" and asks again.
			while( response.Response.HasValidAnswer )
			{
				string newFileName = response.Response.Text;

				string newExtension = null;
				bool validFileName = true;
				try
				{
					// A name the path API rejects throws ArgumentException; the question is then
					// asked again with its default left unchanged.
					newExtension = System.IO.Path.GetExtension( newFileName );
				}
				catch( ArgumentException )
				{
					validFileName = false;
				}

				if( validFileName )
				{
					if( newFileName == transferInfo.FileName )
						break; // user changed his mind

					bool extensionAccepted = true;

					if( newExtension != transferInfo.FileExtension )
					{
						if( await DialogService.AskOkCancelQuestionAsync(
							AppResources.DownloadsViewModel_OkayToChangeFileExtension_Body,
							AppResources.DownloadsViewModel_OkayToChangeFileExtension_Caption ) == false )
						{
							question.DefaultResponse = transferInfo.FileName;
							extensionAccepted = false;
						}
					}

					if( extensionAccepted )
					{
						bool renameFailed = false;

						try
						{
							await Dependency.Resolve<IDownloadService>().RenameFileAsync( transferInfo.Id, newFileName );
						}
						catch (Exception exception)
						{
							renameFailed = true;
							Log.Debug( "Rename file failed.", exception );
						}

						// The typed name becomes the default, so after a failed rename the user
						// can correct it instead of retyping it.
						question.DefaultResponse = newFileName;

						if( renameFailed == false )
							break;
					}
				}

				response = await dialogService.AskQuestionAsync( question );
			}
		}

		public ErrorHandlingCommand<TransferInfo> PauseDownloadCommand
		{
			get { return pauseDownloadCommand; }
		}

		private Task PauseDownloadAsync( TransferInfo arg )
		{
			return Task.CompletedTask;
		}

		public bool PauseAndResumeButtonsVisible
		{
			get { return ShowResumeButton; }
		}

		public ErrorHandlingCommand<TransferInfo> ResumeDownloadCommand
		{
			get { return resumeDownloadCommand; }
		}

		private Task ResumeDownloadAsync( TransferInfo arg )
		{
			return Task.CompletedTask;
		}

		/// <summary>
		/// Always false, so PauseAndResumeButtonsVisible is false as well.
		/// </summary>
		public bool ShowResumeButton
		{
			get { return false; }
		}

	}
}
