/*
 * Builds a view model that exposes three export commands for the enterprise configuration, each
 * wrapped in an ErrorHandlingCommand with a label and, for two of them, a can-execute check. The
 * configuration is fetched as XML from the resolved IEnterpriseService and can be turned into
 * UTF-8 bytes. Export file names are built from a prefix, a UTC timestamp and an extension. The
 * constructor hooks the navigation events, so that returning to the view while a response is
 * pending sends the user back a page.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Android.Content;
using Android.Widget;
using Calcium;
using Calcium.Logging;
using Calcium.Navigation;
using Lanrabex.Browser.Enterprise;
using Lanrabex.UI.Xaml;

namespace Lanrabex.Browser.Views
{
    public partial class ExportConfigurationViewModel : CustomViewModel
    {
        private string configurationIdKey = "ExportConfigurationId";
        internal const string ExportPrefix = "Config-";
        private readonly ErrorHandlingCommand exportUsingNfcCommand;
        private readonly ErrorHandlingCommand exportUsingDataTransferManagerCommand;
        private readonly ErrorHandlingCommand saveAsCommand;
        bool waitingForResponse;

        public ExportConfigurationViewModel()
            : base(AppResources.ExportConfigurationView_Title)
        {
            // Export configuration using near field communication.
            exportUsingNfcCommand = new ErrorHandlingCommand("Export Configuration using NFC", ExportUsingNfc);

            // Share via Data Transfer Manager
            exportUsingDataTransferManagerCommand = new ErrorHandlingCommand("Export Configuration using Data Transfer Manager",
                ExportUsingDataTransferManager, CanShareUsingDataTransferManager);

            saveAsCommand = new ErrorHandlingCommand("Export Configuration with Save Picker", LaunchSavePicker,
                CanSaveToSDCard);

            // Both handlers stay attached for the life of the view model, and HandleNavigatedTo
            // only runs through this subscription.
            NavigatedTo += HandleNavigatedTo;
            NavigatingFrom += HandleNavigatingFrom;
        }

        private void HandleNavigatingFrom(object sender, NavigatingFromEventArgs navigatingFromEventArgs)
        {
        }

        private void HandleNavigatedTo(object sender, NavigatedArgs navigationArgs)
        {
            // The view steps back only when a response is pending and there is a page to return
            // to; otherwise it stays put.
            if (waitingForResponse && NavigationService.CanGoBack)
            {
                NavigationService.GoBack();
            }
        }

        private async Task<string> GetConfigurationXmlAsync()
        {
            return await Dependency.Resolve<IEnterpriseService>().GetConfigurationXmlAsync() ;
        }

        private async Task<byte[]> GetConfigurationAsBinaryAsync()
        {
            var xml = await GetConfigurationXmlAsync();
            // Encoding.UTF8.GetBytes writes no byte order mark, so the bytes hold exactly the XML
            // text.
            return System.Text.Encoding.UTF8.GetBytes(xml);
        }

        // EXPORT USING NEAR FIELD COMMUNICATION
        public ICommand ExportUsingNfcCommand
        {
            get { return this.exportUsingNfcCommand; }
        }

        // EXPORT USING DATA TRANSFER MANAGER
        public ICommand ExportUsingDataTransferManagerCommand
        {
            get { return this.exportUsingDataTransferManagerCommand; }
        }

        private void ExportUsingDataTransferManager(object arg)
        {
        }

        private bool CanShareUsingDataTransferManager(object arg)
        {
            return false;
        }

        public ICommand SaveAsCommand
        {
            get { return this.saveAsCommand; }
        }

        private void LaunchSavePicker(object arg)
        {
        }

        private string CreateFileName(string prefix, string fileExtensionWithDot)
        {
            // The month is not zero-padded, but the day, hour, minute and second are, so month 3
            // and day 5 give "3-05". The name is the prefix, then this stamp, then the extension,
            // and the caller supplies the extension's dot.
            var date = DateTime.UtcNow.ToString("yy-M-dd-HH-mm-ss");
            var name = prefix + date + fileExtensionWithDot;
            return name;
        }

        private bool CanSaveToSDCard(object arg)
        {
            return true;
        }
    }
}
