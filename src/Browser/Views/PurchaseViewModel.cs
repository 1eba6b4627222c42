/*
 * Purchase page that shows subscription prices and runs in-app purchases. On navigation it checks
 * the store, and only for Google Play shows the purchase items and fetches yearly and monthly
 * product info from the billing service. The purchase commands connect to billing, buy the loaded
 * product with the device ID as payload, check that the payload comes back unchanged, and pass
 * accepted purchases to the licensing service. Every billing session is disconnected in a finally
 * block, and failures are logged and reported with toasts.
 */
using System.Windows.Input;
using Lanrabex.Browser.Billing;
using Lanrabex.Browser.Billing.Abstractions;
using Lanrabex.Browser.Enterprise.Licensing;
using Calcium.Navigation;
using Calcium;
using Calcium.UIModel.Input;
using Calcium.UIModel;
using Calcium.InversionOfControl;
using Lanrabex.Browser.Licensing;
using System.Threading.Tasks;
using Lanrabex.Licensing;
using System.Linq;
using Lanrabex.Browser.BrowserModel;

namespace Lanrabex.Browser.Views
{
    public class PurchaseViewModel : CustomViewModel
    {
        /// <summary>
        /// Null until RefreshGooglePlaySafelyAsync loads them; the purchase commands use them as
        /// they stand.
        /// </summary>
        private InAppBillingProduct yearlyProduct;
        private InAppBillingProduct monthlyProduct;
        /// <summary>
        /// Shown as placeholder text until localized prices arrive.
        /// </summary>
        private string yearlyPrice = "...";
        private string monthlyPrice = "...";
        private ActionCommand contactUsForLicensingCommand;
        private ActionCommand purchaseYearlySubscriptionCommand;
        private ActionCommand purchaseMonthlySubscriptionCommand;
        private bool purchaseItemsVisible;

        public PurchaseViewModel()
            : base(() => AppResources.Purchase_Title)
        {
            this.NavigatedTo += HandleNavigatedTo;
        }

        private void HandleNavigatedTo(object sender, NavigatedArgs e)
        {
            // Not awaited; the returned task is discarded.
            this.RefreshSafelyAsync();
        }

        private async Task RefreshSafelyAsync()
        {
            var storeDetector = Dependency.Resolve<IStoreDetector>();
            // Stores other than Google Play leave the purchase items hidden and query no prices.
            if(storeDetector.StoreId == StoreId.GooglePlay)
            {
                this.PurchaseItemsVisible = true;
                await this.RefreshGooglePlaySafelyAsync();
            }
        }

        private async Task RefreshGooglePlaySafelyAsync()
        {
            var connected = false;
            IInAppBilling billing = null;
            try
            {
                this.Busy = true;

                billing = Dependency.Resolve<IInAppBilling>();
                // The try covers connection and both queries; the finally always clears Busy and
                // disconnects only when the connection succeeded.
                connected = await billing.ConnectAsync(ItemType.Subscription);
                if (!connected)
                {
                    this.DialogService.ShowToastAsync(AppResources.Global_UnableToConnect);
                    return;
                }

                // Each product is queried separately; a missing one logs a warning and clears
                // gotInfo, while the other's price is still shown.
                var gotInfo = true;
                {
                    var products = await billing.GetProductInfoAsync(ItemType.Subscription, new[] { EncryptedStrings.GooglePlayEnterprise.SubscriptionYearly });
                    this.yearlyProduct = products?.FirstOrDefault();

                    if (this.yearlyProduct == null)
                    {
                        this.Log.Warn("Yearly subscription info is null.");
                        gotInfo = false;
                    }
                    else
                    {
                        this.YearlyPrice = this.yearlyProduct.LocalizedPrice;
                    }
                }
                {
                    var products = await billing.GetProductInfoAsync(ItemType.Subscription, new[] { EncryptedStrings.GooglePlayEnterprise.SubscriptionMonthly });
                    this.monthlyProduct = products?.FirstOrDefault();

                    if (this.monthlyProduct == null)
                    {
                        this.Log.Warn("Monthly subscription info is null.");
                        gotInfo = false;
                    }
                    else
                    {
                        this.MonthlyPrice = this.monthlyProduct.LocalizedPrice;
                    }
                }

                // One toast covers either or both products missing.
                if (!gotInfo)
                {
                    this.DialogService.ShowToastAsync(AppResources.Global_ProblemCommunicatingWithServer);
                }
            }
            catch (System.Exception ex)
            {
                this.Log.Warn("Unable to retrieve yearly subscription info.", ex);
                this.DialogService.ShowToastAsync(AppResources.Global_ProblemCommunicatingWithServer);
            }
            finally
            {
                this.Busy = false;
                try
                {
                    if(connected)
                        await billing?.DisconnectAsync();
                }
                catch (System.Exception ex)
                {
                    this.Log.Warn("Error disconnecting from in-app billing service.", ex);
                }
            }
        }

        /// <summary>
        /// Commands are created lazily on first access and then reused.
        /// </summary>
        public ICommand ContactUsForLicensingCommand => this.contactUsForLicensingCommand ??
            (this.contactUsForLicensingCommand = new ActionCommand(ContactUsForLicensing));

        private void ContactUsForLicensing(object arg)
        {
            // Opens the quote request page in a new tab if available, then leaves this page when a
            // back entry exists.
            this.Messenger.PublishAsync(
                new NavigateCommandArgs(
                    url: WellKnownUrls.LanrabexUrls.RequestQuote,
                    tabMode: TabMode.NewIfAvailable,
                    focusTab: true,
                    navigationOptions: NavigationOptions.SaveHistory,
                    browserExtension: null,
                    requestOrigin: NavigateRequestOrigin.Internal),
                false);
            if (this.NavigationService.CanGoBack)
                this.NavigationService.GoBack();
        }

        public ICommand PurchaseYearlySubscriptionCommand =>
            this.purchaseYearlySubscriptionCommand ?? (
                this.purchaseYearlySubscriptionCommand = new ActionCommand(PurchaseYearlySubscription));

        private void PurchaseYearlySubscription(object arg)
        {
            // If the yearly product was never loaded, product is null, and the exception thrown
            // inside PurchaseSafelyAsync's try is caught by its general handler, which shows the
            // communication-problem toast.
            this.PurchaseSafelyAsync(this.yearlyProduct)
                .ConfigureAwait(false);
        }

        private async Task PurchaseSafelyAsync(InAppBillingProduct product)
        {
            var connected = false;
            IInAppBilling billing = null;
            InAppBillingPurchase purchase = null;
            try
            {
                this.Busy = true;

                billing = Dependency.Resolve<IInAppBilling>();
                connected = await billing.ConnectAsync(ItemType.Subscription);
                if (!connected)
                {
                    this.DialogService.ShowToastAsync(AppResources.Global_UnableToConnect);
                    return;
                }

                var verifier = new PurchaseVerifier();
                // The device ID goes out as the purchase payload and must come back unchanged on
                // the returned purchase.
                var payload = UserIdentifiers.GetDeviceId();
                purchase = await billing.PurchaseAsync(product.ProductId, ItemType.Subscription, payload, verifier);
                if (purchase == null)
                {
                    this.Log.Warn("Yearly subscription purchase is null.");
                    this.DialogService.ShowToastAsync(AppResources.Global_ProblemCommunicatingWithServer);
                    return;
                }

                if (purchase.Payload != payload) {
                    this.Log.Error("Payload doesn't match after purchase.");
                    this.DialogService.ShowToastAsync(AppResources.Global_ProblemCommunicatingWithServer);
                    return;
                }
            }
            catch (InAppBillingPurchaseException ex)
            {
                // Cancellation and an already-owned product end without a message; other purchase
                // errors show the unknown-error toast.
                switch (ex.PurchaseError)
                {
                    case PurchaseError.UserCancelled:
                        break;
                    case PurchaseError.AlreadyOwned:
                        break;
                    default:
                        this.DialogService.ShowToastAsync(AppResources.Global_UnknownError_Toast);
                        break;
                }
            }
            catch (System.Exception ex)
            {
                this.Log.Warn("Unable to purchase item.", ex);
                this.DialogService.ShowToastAsync(AppResources.Global_ProblemCommunicatingWithServer);
            }
            finally
            {
                this.Busy = false;
                try
                {
                    if (connected)
                        await billing?.DisconnectAsync();
                }
                catch (System.Exception ex)
                {
                    this.Log.Warn("Error disconnecting from in-app billing service.", ex);
                }
            }

            // Purchased, free-trial and payment-pending states are all passed to the licensing
            // service with the product's micros price and currency; any other state is not.
            if (purchase != null &&
                (purchase.State == PurchaseState.Purchased ||
                purchase.State == PurchaseState.FreeTrial ||
                purchase.State == PurchaseState.PaymentPending))
            {
                var licensingService = Dependency.Resolve<IGooglePlayLicensingService>();
                licensingService.ReceivePurchase(
				    purchaseId: purchase.Id,
				    productId: purchase.ProductId,
				    microsPrice: product.MicrosPrice,
				    currencyCode: product.CurrencyCode);

                await this
                    .DialogService
                    .ShowMessageAsync(AppResources.Purchase_ThankYouForYourPurchase);

                if(this.NavigationService.CanGoBack)
                    this.NavigationService.GoBack();
            }

            // Reached after a completed purchase flow or a caught exception, but not after the
            // early returns inside the try, so a failed connection or a null or mismatched
            // purchase leaves the page open.
            if (this.NavigationService.CanGoBack)
                this.NavigationService.GoBack();
        }

        public string YearlyPrice
        {
            get => this.yearlyPrice;
            set => base.Set(ref this.yearlyPrice, value);
        }

        public string MonthlyPrice
        {
            get => this.monthlyPrice;
            set => base.Set(ref this.monthlyPrice, value);
        }

        public ICommand PurchaseMonthlySubscriptionCommand =>
            this.purchaseMonthlySubscriptionCommand ?? (
                this.purchaseMonthlySubscriptionCommand = new ActionCommand(PurchaseMonthlySubscription));

        private void PurchaseMonthlySubscription(object arg)
        {
            this.PurchaseSafelyAsync(this.monthlyProduct)
                .ConfigureAwait(false);
        }

        public bool PurchaseItemsVisible
        {
            get => this.purchaseItemsVisible;
            set => Set(ref this.purchaseItemsVisible, value);
        }
    }
}
