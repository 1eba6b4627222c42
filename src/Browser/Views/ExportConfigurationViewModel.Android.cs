using Android.Content;
using Calcium;

namespace Lanrabex.Browser.Views
{
    public partial class ExportConfigurationViewModel
    {
        /// <summary>
        /// Hands the configuration XML to the system's share targets, among which NFC (Beam)
        /// sends it to a device held close.
        /// </summary>
        private async void ExportUsingNfc(object arg)
        {
            var xml = await GetConfigurationXmlAsync();
            var intent = new Intent(Intent.ActionSend).SetType("text/xml").PutExtra(Intent.ExtraText, xml);
            waitingForResponse = true;
            Dependency.Resolve<Context>().StartActivity(Intent.CreateChooser(intent, AppResources.ExportConfigurationView_Title));
        }
    }
}
