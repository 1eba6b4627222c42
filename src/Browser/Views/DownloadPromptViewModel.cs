/*
 * Holds the remote file and a size in kilobytes for a download confirmation prompt and exposes a
 * download command for the view to bind.
 */
using Lanrabex.Browser.Services;
using Lanrabex.UI.Xaml;
using System.Windows.Input;

using Calcium;

namespace Lanrabex.Browser.Views
{
    public class DownloadPromptViewModel : CustomViewModel
    {
        private RemoteFile remoteFile;
        private double fileSizeInKiloBytes;

        public DownloadPromptViewModel(RemoteFile remoteFile)
        {
            // The argument is checked for null by AssertArg before it is stored, and
            // "fileDownloadInfo" is the name passed for that check.
            this.remoteFile = AssertArg.IsNotNull(remoteFile, "fileDownloadInfo");
            downloadCommand = new ErrorHandlingCommand("Confirm Download", Download);
        }

        private readonly ErrorHandlingCommand downloadCommand;

        private void Download(object arg)
        {
        }

        public RemoteFile RemoteFile
        {
            get
            {
                return remoteFile;
            }
            set
            {
                Set(ref remoteFile, value);
            }
        }

        /// <summary>
        /// The constructor never sets this, so it reads zero until something assigns it.
        /// </summary>
        public double FileSizeInKiloBytes
        {
            get
            {
                return fileSizeInKiloBytes;
            }
            set
            {
                Set(ref fileSizeInKiloBytes, value);
            }
        }

        public ICommand DownloadCommand => downloadCommand;
    }
}
