/*
 * Adapts SimpleFileDialog to IFilePicker. Each call builds a new dialog themed to match the app's
 * dark or light setting, picks a usable start directory and awaits the path the user confirms.
 * Choosing a file first asks the permissions service for external storage access and throws
 * PermissionDeniedException when it is not granted. Choosing a directory skips that check.
 */
namespace Lanrabex.Browser.Controls
{
    using Android.App;
    using System.Threading.Tasks;
    using Calcium;
    using Lanrabex.Browser.Services;
    using Services.Permissions;
    using System.IO;
    using Android.OS;
    using Lanrabex.Browser.Launcher;

    public class FilePicker : IFilePicker
    {
        public string ExtensionFilter { get; set; }

        public string DefaultFileName { get; set; }

        public async Task<string> ChooseFileAsync(string initialDirectory)
        {
            if (await IsExternalStoragePermissionGranted() == false)
                throw new PermissionDeniedException("IsExternalStoragePermissionGranted is false");

            var activity = Dependency.Resolve<Activity>();
            var theme = GetThemeId();
            var dialog = new SimpleFileDialog(activity, SimpleFileDialog.FileSelectionMode.FileOpen, theme);
            // A blank name becomes an empty string, so the dialog's name box starts empty; in open
            // mode, confirming an empty box yields null.
            dialog.DefaultFileName = string.IsNullOrWhiteSpace(DefaultFileName) ? string.Empty : DefaultFileName;

            string startDirectory = initialDirectory;
            // Falls back to the external storage root when the given directory is blank, missing
            // or just "/"; for example, both null and "/" start at that root.
            if(string.IsNullOrWhiteSpace(startDirectory) || !Directory.Exists(startDirectory) || startDirectory.Trim() == "/")
            {
                // attempt to use the official starting dir
                startDirectory = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            }

            return await dialog.GetFileOrDirectoryAsync(startDirectory);
        }

        public async Task<string> ChooseDirectoryAsync(string initialDirectory)
        {
            var activity = Dependency.Resolve<Activity>();
            var theme = GetThemeId();
            var dialog = new SimpleFileDialog(activity, SimpleFileDialog.FileSelectionMode.FolderChoose, theme);
            dialog.DefaultFileName = string.IsNullOrWhiteSpace(DefaultFileName) ? string.Empty : DefaultFileName;

            string startDirectory = initialDirectory;
            if (string.IsNullOrWhiteSpace(startDirectory) || !Directory.Exists(startDirectory) || startDirectory.Trim() == "/")
            {
                // attempt to use the official starting dir
                startDirectory = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            }

            return await dialog.GetFileOrDirectoryAsync(startDirectory);
        }

        async Task<bool> IsExternalStoragePermissionGranted()
        {
            return await Dependency.Resolve<IPermissionsService>().IsExternalStoragePermissionGranted();
        }

        int GetThemeId()
        {
            // Any theme other than Dark gets the light dialog style.
            if(AppSettings.Instance.Theme.ThemeType == Theming.ThemeType.Dark)
                return Resource.Style.Black_Dialog;
            else
                return Resource.Style.White_Dialog;
        }
    }
}
