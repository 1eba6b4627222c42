/*
 * Handles the options actions that delete browsing data, cookies and saved passwords, and opens
 * the editor that picks which data gets deleted. Each action resolves its services from Dependency
 * when it runs, logs any exception instead of rethrowing it, and shows a toast only after the work
 * completes without one. The cookie and password actions first ask the user to confirm. The
 * selection editor wraps each DataDeletionSettings item in a multi-select adapter, navigates to a
 * list view and saves the items once that view finishes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Calcium;
using Calcium.Services;
using Lanrabex.Browser.Data;
using Lanrabex.Browser.Services;
using Lanrabex.Browser.Settings.DataDeletion;

namespace Lanrabex.Browser
{
    // Partial class containing data deletion specific code for AppSettings
    public partial class AppSettings
    {
        #region Data deletion on exit

        /// <summary>
        /// Runs the configured deletion through IDataDeletionService; the success flag keeps the
        /// toast from appearing when deletion threw, because the exception is only logged.
        /// </summary>
        private async void DeleteDataNow(object obj)
        {
            IDataDeletionService deletionService = Dependency.Resolve<IDataDeletionService>();

            bool success = false;

            try
            {
                await deletionService.DeleteDataAsync();

                success = true;
            }
            catch (Exception exc)
            {
                Log.Warn("Exception raised deleting data.", exc);
            }

            if (success)
            {
                DialogService.ShowToastAsync(AppResources.History_BrowsingHistoryDeleted_Toast_Title);
            }
        }

        private async void DeleteCookies(object obj)
        {
            IDialogService dialogService = this.DialogService;

            // Nothing is deleted unless the user answers yes.
            if (await dialogService.AskYesNoQuestionAsync(AppResources.Options_DeleteCookiesAreYouSure_Body, AppResources.Options_Title))
            {
                var deletionStrategy = new CookieDeletionStrategy();

                bool cleared = false;

                try
                {
                    await deletionStrategy.DeleteAsync();
                    cleared = true;
                }
                catch (Exception exc)
                {
                    Log.Error("Unable to clear cookies.", exc);
                }

                if (cleared)
                {
                    dialogService.ShowToastAsync(AppResources.Options_DeleteCookiesComplete_Caption);
                }
            }
        }

        /// <summary>
        /// Unlike the other actions this returns a Task, and its try block also covers resolving
        /// the services and asking the question. Stored form records are removed from the database
        /// before the browser service deletes its saved form data, and the toast appears only after
        /// both awaits complete.
        /// </summary>
        private async Task DeleteSavedPassword(object obj)
        {
            try
            {
                IDialogService dialogService = Dependency.Resolve<IDialogService>();

                if (await dialogService.AskOkCancelQuestionAsync(AppResources.Question_AreYouSure, AppResources.Dialogs_DeleteSavedPasswords_Caption))
                {
                    await Dependency.Resolve<IBrowserDatabase>().DeleteHtmlForms();

                    await Dependency.Resolve<IBrowserService>().DeleteSavedFormDataAsync();

                    await dialogService.ShowToastAsync(AppResources.Toasts_DeleteSavedPasswords_CompledSuccessfully);
                }
            }
            catch (Exception exc)
            {
                Log.Error("Unable to delete all passwords.", exc);
            }
        }

        private async void ViewDataDeletionSettings(object obj)
        {
            var list = await DataDeletionSettings.GetItems();

            // Each adapter reads and writes its item's Enabled flag through closures, so ticking
            // an entry changes the item itself and nothing has to be copied back before saving.
            var settings =
                new System.Collections.Generic.List<UI.MultiSelectItemAdapter>(
                    from item in list
                    select
                        new UI.MultiSelectItemAdapter(item.Target, () => item.Enabled,
                                                   (selected) => item.Enabled = selected));

            var viewModel = new Views.ListViewModel(() => AppResources.Options_DeleteData, settings);

            // Attach to the finish event to save the settings
            viewModel.Finish += async (sender, args) =>
                                    {
                                        await SafeExecutor.ExecuteSafelyAsync(async () => await DataDeletionSettings.SaveToDatabaseAsync(), "ViewDataDeletionSettings");
                                    };

            NavigationService.Navigate(Routes.MultiSelect, viewModel);
        }

        /// <summary>
        /// Resolved again on each access; the localization members publish their culture-change
        /// messages through it.
        /// </summary>
        private IMessenger Messenger
        {
            get { return Dependency.Resolve<IMessenger>(); }
        }

        #endregion
    }
}
