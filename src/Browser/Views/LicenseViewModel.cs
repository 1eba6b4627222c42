/*
 * Drives the licence view. It shows the product serial and the current licence details, and offers
 * commands to share, copy or email the serial, import a licence file and remove the installed
 * licence. The serial is read from enterprise settings, or generated from the device id and
 * written back when none is stored, so later instances show the same value. Importing reads the
 * chosen file as UTF-8 and passes it to the resolved IManagedLicenseService. Importing and
 * removing both raise LicenseText and refresh RemoveLicenseCommand, so the text and the command's
 * enabled state follow the stored licence.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Windows.Storage;
using Lanrabex.UI.Xaml;
using Calcium;
using Calcium.Logging;
using Calcium.ComponentModel;
using Lanrabex.Browser.Controls;
using Lanrabex.Licensing;
using Lanrabex.Storage;
using Lanrabex.Licensing.LicenseModel;
using Calcium.DialogModel;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Cloud;
using Lanrabex.Browser.Enterprise;
using Calcium.LauncherModel.Launchers;
using Calcium.Services;
using Calcium.UIModel.Input;
using Lanrabex.Browser.UI;

namespace Lanrabex.Browser.Views
{
    public class LicenseViewModel : CustomViewModel
    {
        private const string recentDirectoryKey = "License";
        private readonly DialogController controller;
        private string serial;
        private string viewModelId = "LicenseView";
        private readonly ErrorHandlingCommand shareSerialCommand;
        private readonly ErrorHandlingCommand copySerialCommand;
        private readonly ErrorHandlingCommand importLicenseCommand;
        private AsyncActionCommand removeLicenseCommand;
        private LicenseKeyValidator keyValidator = new LicenseKeyValidator(LicenseKeyValidator
           .publicKeyXmlDefaultValue);
        private ProductSerialGenerator serialGenerator = new ProductSerialGenerator();
        private readonly ErrorHandlingCommand contactForPricingCommandCommand;
        private readonly ErrorHandlingCommand saveSerialCommand;
        private string saveSerialContinuationId = "SaveSerialToFile";
        public LicenseViewModel(DialogController controller)
        {
            this.controller = controller;

            shareSerialCommand = new ErrorHandlingCommand("Share Serial", ShareSerial);

            // Copy Serial
            copySerialCommand = new ErrorHandlingCommand("Copy Serial", CopySerial);

            // Import License
            importLicenseCommand = new ErrorHandlingCommand("Import License", ImportLicense);

            // Contact For Enterprise Pricing
            contactForPricingCommandCommand = new ErrorHandlingCommand("Contact for Enterprise Licensing", ContactForPricing);

            // Save Serial to File
            saveSerialCommand = new ErrorHandlingCommand("Save Serial", SaveSerial);

            // Try to get cached serial
            serial = AppSettings.EnterpriseSettings.ProductSerial;
            // A blank or whitespace cached serial counts as missing and is replaced by a freshly
            // generated one.
            if (string.IsNullOrWhiteSpace(serial))
            {
                serial = serialGenerator.GenerateSerial(UserIdentifiers.DeviceId, true);

                // IMPORTANT: Always cache serial in settings so it can be retrieved later
                AppSettings.EnterpriseSettings.ProductSerial = serial;
            }
        }

        public string Serial
        {
            get { return serial; }
            private set { Set(ref serial, value); }
        }

        public string DeviceSerial
        {
            // This is read from UserIdentifiers on every access and is separate from the cached
            // Serial.
            get { return UserIdentifiers.GetDeviceId(); }
        }

        /// <summary>
        /// Says the device is not licensed when no licence payload is stored. Otherwise it builds one
        /// line per field, with "Trial" and "Expires" lines only when they apply.
        /// </summary>
        public string LicenseText
        {
            get
            {
                var payload = AppSettings.EnterpriseSettings.LicensedJwtPayload;
                if (payload == null)
                    return AppResources.Licensing_NotLicensed_Body;

                var builder = new StringBuilder();

                if (payload.Trial)
                    builder.AppendLine("Trial");

                if (payload.LicenseExpiryDateUtc.HasValue)
                    builder.AppendLine("Expires: " + payload.LicenseExpiryDateUtc.Value.ToShortDateString());

                builder.AppendLine("Licensee: " + payload.Licensee);
                builder.AppendLine("License ID: " + payload.LicenseId.ToString());

                return builder.ToString();
            }
        }

        public ICommand ShareSerialCommand
        {
            get { return this.shareSerialCommand; }
        }

        private void ShareSerial(object arg)
        {
            LaunchDataTransferManagerToShareSerial();
        }

        private void LaunchDataTransferManagerToShareSerial()
        {
            // Builds a plain-text ACTION_SEND intent carrying the serial as its text, with a fixed
            // subject. The resolved current Activity starts it, and Android offers the apps that
            // can receive it.
            var intent = new Android.Content.Intent(Android.Content.Intent.ActionSend);
            intent.SetType("text/plain");
            intent.PutExtra(Android.Content.Intent.ExtraText, Serial);
            intent.PutExtra(Android.Content.Intent.ExtraSubject, "Browser Serial");
            
            Dependency.Resolve<Android.App.Activity>().StartActivity(intent);
        }

        public ICommand CopySerialCommand 
        { 
            get { return this.copySerialCommand; }
        }

        private void CopySerial(object arg)
        {
            Dependency.Resolve<IClipboardService>().CopyToClipboard(Serial, "Serial");
            // The toast task is not awaited, so the method returns while the toast is still
            // showing.
            DialogService.ShowToastAsync("Serial number copied to clipboard.");
        }

        public ICommand ImportLicenseCommand
        {
            get { return this.importLicenseCommand; }
        }

        private async void ImportLicense(object arg)
        {
            try
            {
                var filePicker = Dependency.Resolve<IFilePicker>();
                // The picker opens in the last directory remembered under the "License" key.
                var recentDirectory = FilePickerExtensions.GetRecentDirectory(recentDirectoryKey);
                var filepath =
                    await filePicker.ChooseFileAsync(recentDirectory);
                // A null or blank path means no file was chosen, so nothing changes.
                if (string.IsNullOrWhiteSpace(filepath))
                    return;

                var bytes = File.ReadAllBytes(filepath);
                var licenseText = Encoding.UTF8.GetString(bytes, 0, bytes.Length);

                ValidateAndSetLicense(licenseText);

                OnPropertyChanged("LicenseText");
                await removeLicenseCommand.RefreshAsync();
            }
            catch (Exception x)
            {
                // Any failure in picking or reading the file is logged as a warning and not passed
                // on to the command.
                this.Log.Warn("Unable to use file picker to import license.", x);
            }
        }

        public AsyncActionCommand RemoveLicenseCommand
        {
            // The command is created on first access and then reused, and its enabled state comes
            // from CanRemoveLicenseAsync.
            get { return removeLicenseCommand ?? (removeLicenseCommand = new AsyncActionCommand(RemoveLicenseAsync, CanRemoveLicenseAsync)); }
        }

        private Task<bool> CanRemoveLicenseAsync(object arg)
        {
            // Removal is offered only while the stored licence code is marked valid.
            return Task.FromResult(AppSettings.Instance.EnterpriseSettings.LicenseCodeValid);
        }

        private async Task RemoveLicenseAsync(object arg)
        {
            // The method stops without any change unless the user confirms.
            if (!await DialogService.AskOkCancelQuestionAsync(AppResources.Question_AreYouSure, AppResources.Global_Remove)) return;

            Dependency.Resolve<IManagedLicenseService>().RemoveLicense();

            DialogService.ShowToastAsync(AppResources.Global_Removed);

            OnPropertyChanged("LicenseText");
            // Refreshing runs the can-execute check again, so the command's enabled state follows
            // the updated settings.
            await removeLicenseCommand.RefreshAsync();
        }

        private async void ValidateAndSetLicense(string licenseText)
        {
            AssertArg.IsNotNullOrWhiteSpace(licenseText, "licenseText");

            try
            {
                var imported = await Dependency.Resolve<IManagedLicenseService>()
                    .ImportLicenseWithUIAsync(licenseText);

                // The dialog closes only when the service reports the licence as imported. A null
                // controller is skipped.
                if (imported)
                    controller?.Close(EventArgs.Empty);
            }
            catch (Exception x)
            {
                this.Log.Error("Unable to complete importation of license.", x);
            }
        }

        public ICommand ContactForPricingCommand
        {
            get { return this.contactForPricingCommandCommand; }
        }

        private void ContactForPricing(object arg)
        {
#pragma warning disable 4014
            global::Windows.System.Launcher.LaunchUriAsync(
#pragma warning restore 4014
                new Uri("mailto:sales@vendor.example?subject=LicenseForSIB_" + serial + "&body=" + serial, UriKind.Absolute));
        }

        public ICommand SaveSerialCommand
        {
            get { return this.saveSerialCommand; }
        }

        private void SaveSerial(object arg)
        {           
        }
    }
}
