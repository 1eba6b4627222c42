/*
 * Exposes the activity's view model, both directly and as the root view model the provider
 * interface returns, plus its messenger.
 */
using Calcium.Services;
using Lanrabex.Browser.Views;

namespace Lanrabex.Browser
{
    public partial class MainActivity
    {
        public MainViewModel ViewModel { get; private set; }

        ApplicationModel.IRootViewModel Calcium.ComponentModel.IProvider<ApplicationModel.IRootViewModel>.ProvidedItem
        {
            get { return this.ViewModel; }
        }

        private IMessenger Messenger { get; set; }
    }
}
