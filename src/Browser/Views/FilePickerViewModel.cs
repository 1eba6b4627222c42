/*
 * Lists downloaded transfers for the user to choose from. Load refreshes the download service,
 * sets a flag and raises HasTransfers so the view reads it again. Picking an item stores it in
 * SelectedItem and navigates back, and the caller reads the choice there.
 */
using System.Collections.Generic;
using System.Linq;
using Calcium;
using Lanrabex.Browser.Services;
using Lanrabex.Storage;
using System.Threading.Tasks;
using Calcium.UIModel.Input;
using Lanrabex.UI.Xaml;
using Windows.Storage;

namespace Lanrabex.Browser.Views
{
    public partial class FilePickerViewModel : CustomViewModel
    {
        /// <summary>
        /// Marked volatile because it is written after an await, which may resume on another
        /// thread, and is read by the HasTransfers getter.
        /// </summary>
        private volatile bool downloadServiceRefreshed;
        private readonly ErrorHandlingCommand<TransferInfo> selectItemCommand;
                
        public FilePickerViewModel()
        {
            selectItemCommand = new ErrorHandlingCommand<TransferInfo>("File Picker Select Item", SelectItem);
        }

        public async Task Load()
        {
            await Dependency.Resolve<IDownloadService>().RefreshSafely();

            downloadServiceRefreshed = true;

            OnPropertyChanged("HasTransfers");
        }

        public ErrorHandlingCommand<TransferInfo> SelectItemCommand
        {
            get { return this.selectItemCommand; }
        }

        /// <summary>
        /// The downloaded file chosen; choosing one closes the picker.
        /// </summary>
        public TransferInfo SelectedItem { get; private set; }

        private void SelectItem(TransferInfo item)
        {
            SelectedItem = item;
            NavigationService.GoBack();
        }

        public IEnumerable<TransferInfo> Transfers
        {
            // The service is resolved on every read, so this always returns the service's current
            // list.
            get { return Dependency.Resolve<IDownloadService>().Transfers; }
        }

        public bool HasTransfers
        {
            get
            {
                // Until Load completes this reports true without looking at the list, so no empty
                // state shows before the refresh. After the refresh, a null or empty list gives
                // false.
                if (!downloadServiceRefreshed) 
                    return true;

                var transfers = Transfers;
                return transfers != null && transfers.Any();
            }
        }
    }
}
