/*
 * Backs a donation dialog that loads in-app donation products and lets the user buy one of four
 * options. InitializeSafe fetches the product listings through the resolved IInAppPurchaseService,
 * sorts them by ProductId into ProductListings and also fills the four DonateListing properties.
 * MakeDonationCommand then takes a 1-based option number, indexes into that sorted list and starts
 * a purchase. A successful purchase sets DonationMade and closes the dialog through the
 * DialogController, while DismissCommand closes it without doing so. Errors from the service are
 * logged as warnings instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Calcium;
using Calcium.ComponentModel;
using Calcium.DialogModel;
using Calcium.Logging;
using Calcium.UIModel.Input;
using Lanrabex.InAppPurchasing;
using Lanrabex.UI.Xaml;

namespace Lanrabex.Licensing.Views
{
    public class DonateViewModel : ObservableBase
    {
        private readonly DialogController dialogController;
        /// <summary>
        /// Set before the first await so a second call made during loading returns at once; it is
        /// cleared again when loading throws, so a later call can retry.
        /// </summary>
        private bool initialized;
        private ObservableCollection<ProductListing> productListings = new ObservableCollection<ProductListing>();
        private readonly ErrorHandlingCommand<int> makeDonationCommand;
        /// <summary>
        /// Guards against a second purchase starting while one is still awaiting, for example after
        /// a double tap.
        /// </summary>
        private bool makingDonation;
        private ProductListing donateListing1;
        private ProductListing donateListing2;
        private ProductListing donateListing3;
        private ProductListing donateListing4;
        private readonly ActionCommand dismissCommand;

        public DonateViewModel(DialogController dialogController)
            : base(true)
        {
            this.dialogController = AssertArg.IsNotNull(dialogController, "dialogController");
            makeDonationCommand = new ErrorHandlingCommand<int>("MakeDonation", MakeDonation);
            dismissCommand = new ActionCommand(Dismiss);
        }

        /// <summary>
        /// The outer catch keeps any failure, including one from the sorting or the SingleOrDefault
        /// lookups, from reaching the caller. When fewer than four listings come back, the method
        /// returns with initialized still true, so later calls do not retry.
        /// </summary>
        internal async Task InitializeSafe()
        {
            try
            {
                if (initialized)
                    return;

                initialized = true;
                var service = Dependency.Resolve<IInAppPurchaseService>();
                IEnumerable<ProductListing> listings = null;
                try
                {
                    listings = await service.GetOwnedProductsAsync(KnownInAppPurchaseProductIds.Donations.ProductIdPrefix);
                }
                catch (Exception ex)
                {
                    initialized = false;
                    Log.Warn("Unable to get donation product listings.", ex);
                }
                if (listings != null)
                {
                    // Sorting by ProductId fixes the order MakeDonation relies on: option 1 is the
                    // product with the lowest id.
                    var result = listings.ToList().OrderBy(x => x.ProductId);
                    // With fewer than four listings the existing collection and properties are
                    // left unchanged.
                    if (result.Count() < 4)
                    {
                        Log.Warn("Product listings has count less than 4.");
                        return;
                    }
                    productListings.Clear();
                    foreach (var x in result)
                    {
                        productListings.Add(x);
                    }
                    // SingleOrDefault yields null when an option id is absent and throws when it
                    // appears twice; such a throw is caught by the outer handler, which resets
                    // initialized.
                    DonateListing1 = result.SingleOrDefault(x => x.ProductId == KnownInAppPurchaseProductIds.Donations.DonateOption01);
                    DonateListing2 = result.SingleOrDefault(x => x.ProductId == KnownInAppPurchaseProductIds.Donations.DonateOption02);
                    DonateListing3 = result.SingleOrDefault(x => x.ProductId == KnownInAppPurchaseProductIds.Donations.DonateOption03);
                    DonateListing4 = result.SingleOrDefault(x => x.ProductId == KnownInAppPurchaseProductIds.Donations.DonateOption04);
                }
            }
            catch (Exception ex)
            {
                initialized = false;
                Log.Warn("InitializeSafe: Unable to get donation product listings.", ex);
            }
        }

        public ErrorHandlingCommand<int> MakeDonationCommand
        {
            get { return makeDonationCommand; }
        }

        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        private ILog Log
        {
            get { return Dependency.Resolve<ILog>(); }
        }

        /// <summary>
        /// Called by the command with a 1-based option: arg 2 reads productListings[1], the
        /// second-lowest ProductId. An out-of-range arg throws inside the try and is only logged.
        /// Because the method is async void, callers cannot await it.
        /// </summary>
        private async void MakeDonation(int arg)
        {
            if (makingDonation)
                return;

            makingDonation = true;
            PurchaseAddInResult? puchaseResult = null;
            try
            {
                // Recorded before the purchase, so it keeps the choice even when the purchase
                // fails.
                SelectedDonation = arg;
                var product = productListings[arg - 1];
                var purchaseResult = await Dependency.Resolve<IInAppPurchaseService>().PurchaseProductAsync(product.ProductId);
                puchaseResult = purchaseResult;
            }
            catch (Exception ex)
            {
                Log.Warn("Unable to make donation.", ex);
            }
            finally
            {
                // Cleared in finally so a failed purchase does not block later attempts.
                makingDonation = false;
            }
            // Any other result, or an exception (which leaves the value null), keeps the dialog
            // open and DonationMade false.
            if (puchaseResult.HasValue && puchaseResult == PurchaseAddInResult.Success)
            {
                DonationMade = true;
                dialogController.Close(EventArgs.Empty);
            }
        }

        public bool DonationMade { get; set; }
        public int? SelectedDonation { get; set; }

        public ObservableCollection<ProductListing> ProductListings
        {
            get { return productListings; }
            set { Set(ref productListings, value); }
        }

        public ProductListing DonateListing1
        {
            get { return donateListing1; }
            private set { Set(ref donateListing1, value); }
        }

        public ProductListing DonateListing2
        {
            get { return donateListing2; }
            private set { Set(ref donateListing2, value); }
        }

        public ProductListing DonateListing3
        {
            get { return donateListing3; }
            private set { Set(ref donateListing3, value); }
        }

        public ProductListing DonateListing4
        {
            get { return donateListing4; }
            private set { Set(ref donateListing4, value); }
        }

        public ICommand DismissCommand
        {
            get { return dismissCommand; }
        }

        /// <summary>
        /// Closes the dialog with DonationMade left as it was.
        /// </summary>
        private void Dismiss(object arg)
        {
            dialogController.Close(EventArgs.Empty);
        }
    }
}
