/*
 * Drives an enterprise administration screen: it exposes commands that set, disable or reset a
 * configuration password, reset the app configuration, import or export the enterprise
 * configuration, request device-admin rights, sign out and navigate elsewhere. The password
 * commands share state in AppSettings.EnterpriseSettings, which holds a required flag, an
 * authenticated flag and a stored hash. After each change to that state, UpdateCommands
 * re-evaluates whether the disable command can run. Some commands are built in the constructor and
 * others on first read of their property. Most handlers ask for confirmation through the dialog
 * service before changing anything.
 */
using Calcium;
using Calcium.ApplicationModel;
using Calcium.ComponentModel;
using Calcium.DialogModel;
using Calcium.Messaging;
using Calcium.MissingTypes.System.Windows.Input;
using Calcium.Services;
using Calcium.SettingsModel;
using Calcium.UI.Data;
using Calcium.UIModel.Input;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.Enterprise;
using Lanrabex.UI.Xaml;
using Lanrabex.Browser.Services.Implementation;

using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Calcium.UIModel;

namespace Lanrabex.Browser.Views
{
    /// <summary>
    /// Also receives ActivityResultMessage, which it filters by the fileChooserId request code.
    /// </summary>
    public class EnterpriseAdministrationViewModel
        : CustomViewModel,
        IMessageSubscriber<ActivityResultMessage>
    {
        /// <summary>
        /// Built in the constructor, unlike resetConfigurationCommand, which its property creates
        /// on first read.
        /// </summary>
        private readonly ErrorHandlingCommand setConfigurationPasswordCommand;
        private AsyncActionCommand resetConfigurationCommand;

        /// <summary>
        /// Request code compared with ActivityResultMessage.RequestCode; an activity result is
        /// handled only when its code equals this value.
        /// </summary>
        private const int fileChooserId = 3422;

        private string viewModelId = "EnterpriseAdministration";

        /// <summary>
        /// The title is passed to the base as a delegate rather than as a string.
        /// </summary>
        public EnterpriseAdministrationViewModel()
            : base(() => AppResources.EnterpriseAdministrationView_Title)
        {
            // Each ErrorHandlingCommand pairs a descriptive label with its handler; the disable,
            // reset, sign-out and device-admin commands are not created here but by their
            // properties.
            this.setConfigurationPasswordCommand = new ErrorHandlingCommand(
                "Set Configuration Password.",
                this.SetConfigurationPasswordAsync);

            this.exportConfigurationCommand = new ErrorHandlingCommand(
                "Export Enterprise Configuration",
                this.ExportConfigurationAsync);

            this.importConfigurationCommand = new ErrorHandlingCommand(
                "Import Enterprise Configuration",
                this.ImportConfiguration);

            this.navigateToLaunchpadCommand = new ErrorHandlingCommand(
                "Navigate to Launchpad from Hub",
                NavigateToLaunchpad);

            this.navigateToOptionsScreenCommand = new ErrorHandlingCommand(
                "Navigate to Options Screen from Hub",
                NavigateToOptionsScreen);

            this.viewLicenseCommand = new ErrorHandlingCommand(
                "View License",
                this.ViewLicense);

            this.showSettingsCommand = new ErrorHandlingCommand(
                "Enterprise Admininstration Show Settings",
                this.ShowSettings);

            // Reading DisableAdministrationPasswordCommand creates that command, so its enabled
            // state matches the stored password flag from the start.
            this.UpdateCommands();
        }

        /// <summary>
        /// Called after each change to the password settings (set, disable, reset), because only
        /// the disable command's can-execute depends on them.
        /// </summary>
        private void UpdateCommands()
        {
            this.DisableAdministrationPasswordCommand.Refresh();
        }

        private AsyncActionCommand disableAdministrationPasswordCommand;

        public AsyncActionCommand DisableAdministrationPasswordCommand
        {
            get
            {
                // Created on first read and cached afterwards; CanDisableAdministrationPassword is
                // its can-execute check.
                return this.disableAdministrationPasswordCommand
                        ?? (this.disableAdministrationPasswordCommand = new AsyncActionCommand(
                                this.DisableAdministrationPassword,
                                this.CanDisableAdministrationPassword));
            }
        }

        private Task<bool> CanDisableAdministrationPassword(object arg)
        {
             // Enabled exactly when ConfigurationPasswordRequired is true; the result is already
             // complete, since it is read from settings.
             return Task.FromResult<bool>(AppSettings.EnterpriseSettings.ConfigurationPasswordRequired);
        }

        /// <summary>
        /// On cancel nothing changes. Only the required flag is cleared; ConfigurationPasswordHash
        /// keeps its value.
        /// </summary>
        private async Task DisableAdministrationPassword(object arg)
        {
            if (!await this.DialogService.AskOkCancelQuestionAsync(AppResources.Question_AreYouSure, AppResources.Enterprise_DisableAdministrationPassword))
            {
                return;
            }

            this.AppSettings.EnterpriseSettings.ConfigurationPasswordRequired = false;
            // Refresh now, so the command turns itself off once the flag is false.
            this.UpdateCommands();

            this.DialogService.ShowToastAsync(AppResources.Global_Removed);
        }

        public ICommand SetConfigurationPasswordCommand
        {
            get
            {
                return this.setConfigurationPasswordCommand;
            }
        }

        /// <summary>
        /// Asks for confirmation, then hands off to PromptUserForConfigurationPassword; its
        /// true/false result is not used here.
        /// </summary>
        private async void SetConfigurationPasswordAsync(object arg)
        {
            string message = AppResources.Enterprise_AreYouSureYouWishToSetAPassword_Message;
            if (!await DialogService.AskOkCancelQuestionAsync(message))
            {
                return;
            }

            await this.PromptUserForConfigurationPassword();
        }

        /// <summary>
        /// Two phases, entry then confirmation; it returns true only when both succeed and the hash
        /// and flags are stored. A cancel at either phase returns false and leaves the settings as
        /// they were.
        /// </summary>
        private async Task<bool> PromptUserForConfigurationPassword()
        {
            const int minimumLength = 8;

            // The minimum length is formatted into the prompt so the user sees the rule before
            // typing.
            string passwordValidationMessage = string.Format(AppResources.Enterprise_EnterPasswordDialog_Message_Format1, minimumLength);
        
            var textQuestion = new TextQuestion(passwordValidationMessage, InputScopeNameValue.Password);

            string passwordText = null;
            bool obtainedResponseButFormatInvalid;
            // The loop repeats only when the user answers with text that is too short after
            // trimming. A cancelled or invalid answer ends the loop with passwordText still null.
            // Example: "  abc1234 " trims to 7 characters and prompts again; "abcd1234" has 8 and
            // is accepted.
            do
            {
                obtainedResponseButFormatInvalid = false;

                var response = (await this.DialogService.AskQuestionAsync(textQuestion)).Response;

                if (response?.HasValidAnswer == true)
                {
                    var text = response.Text;
                    if (text != null)
                    {
                        // Surrounding whitespace neither counts toward the length nor ends up in
                        // the stored password.
                        text = text.Trim();
                        obtainedResponseButFormatInvalid = text.Length < minimumLength;
                        if (!obtainedResponseButFormatInvalid)
                        {
                            passwordText = text;
                        }
                    }
                }
            }
            while (obtainedResponseButFormatInvalid);

            string confirmationText = null;

            // Skipped when the first phase was cancelled, so no confirmation is asked for.
            if (passwordText != null)
            {
                bool obtainedResponseButDoesNotMatch;
                // A mismatch shows a toast and asks again; cancelling leaves confirmationText
                // null, which makes the method return false.
                do
                {
                    obtainedResponseButDoesNotMatch = false;

                    var confimationQuestion = new TextQuestion(AppResources.Enterprise_ConfirmPasswordDialog_Message, InputScopeNameValue.Password);

                    var response = (await this.DialogService.AskQuestionAsync(confimationQuestion)).Response;

                    if (response?.HasValidAnswer == true)
                    {
                        var text = response.Text;
                        if (text != null)
                        {
                            text = text.Trim();
                            // Both sides are trimmed, so " abcd1234" confirms "abcd1234".
                            obtainedResponseButDoesNotMatch = text != passwordText;
                            if (!obtainedResponseButDoesNotMatch)
                            {
                                confirmationText = text;
                            }
                            else
                            {
                                this.DialogService.ShowToastAsync(AppResources.Global_ValuesDoNotMatch);
                            }

                        }
                    }
                }
                while (obtainedResponseButDoesNotMatch);
            }

            if (confirmationText != null)
            {
				// Only a hash from the enterprise service is stored, never the plain text.
				IEnterpriseService enterpriseService = Dependency.Resolve<IEnterpriseService>();
				string enteredPasswordHash = enterpriseService.GeneratePasswordHash(confirmationText);

                // The user who just set the password is marked as authenticated with it, together
                // with storing the hash and turning the requirement on.
                AppSettings.EnterpriseSettings.UserAuthenticatedWithConfigurationPassword = true;
                AppSettings.EnterpriseSettings.ConfigurationPasswordHash = enteredPasswordHash;
                AppSettings.EnterpriseSettings.ConfigurationPasswordRequired = true;
                // The required flag is now true, so this refresh enables the disable command.
                this.UpdateCommands();

              this.DialogService.ShowToastAsync(new ToastParameters { Body = AppResources.Enterprise_PasswordSet_Toast, VerticalOrientation = ToastVerticalOrientation.Top });

                return true;
            }
            return false;
        }

        public ICommand ResetConfigurationCommand
        {
            get
            {
                // No can-execute check is passed, unlike the disable command.
                return this.resetConfigurationCommand
                            ?? (this.resetConfigurationCommand = new AsyncActionCommand(this.ResetConfiguration));
            }
        }

        /// <summary>
        /// After confirmation, it clears settings, then resets menu customization, device
        /// configuration and barcode scanning. Each of those three has its own try block, so a
        /// failure is logged and the remaining resets still run.
        /// </summary>
        private async Task ResetConfiguration(object arg)
        {
            if (!await this.DialogService.AskOkCancelQuestionAsync(AppResources.Question_AreYouSure, AppResources.Enterprise_ResetConfiguration))
            {
                return;
            }

            // This call sits outside any try block, so an exception here skips every reset that
            // follows it.
            await Dependency.Resolve<ISettingsService>().ClearSettings();
            // Clearing settings changes the password flag, so the disable command is re-evaluated.
            this.UpdateCommands();

            try
            {
                await this.AppSettings.MenuCustomizationSettings.ResetAsync();
            }
            catch (Exception ex)
            {
                this.Log.Error("Unable to reset menu customization settings.", ex);
            }
            try
            {
                await AppSettings.Instance.DeviceConfigurationSettings.ResetDeviceConfigurationAsync();
            }
            catch (Exception ex)
            {
                this.Log.Error("Unable to reset device configuration.", ex);
            }

			IBarcodeScanningService barcodeScanningService = Dependency.Resolve<IBarcodeScanningService>();
			try
            {
                await barcodeScanningService.ResetConfigurationAsync();
            }
            catch (Exception ex)
            {
                this.Log.Error("Unable to ResetConfigurationAsync.", ex);
            }

            this.DialogService.ShowToastAsync(AppResources.Enterprise_ResetConfiguration, AppResources.Global_ActionCompleted);
            // Completed resetting configuration. Please restart the application to complete configuration reset.
            await this.DialogService.ShowMessageAsync(AppResources.App_PleaseRestart, AppResources.Enterprise_ResetConfiguration);
        }

        private ErrorHandlingCommand exportConfigurationCommand;

        public ICommand ExportConfigurationCommand
        {
            get { return this.exportConfigurationCommand; }
        }

        /// <summary>
        /// With no stored hash, the user gets yes/no/cancel. Cancel aborts. Yes runs the password
        /// prompt and aborts if it returns false. No exports without a password. Any exception,
        /// from the prompt or from the export, is logged as a warning.
        /// </summary>
        private async void ExportConfigurationAsync(object arg)
        {
            try
            {
            if (string.IsNullOrWhiteSpace(AppSettings.EnterpriseSettings.ConfigurationPasswordHash))
            {
                var message = AppResources.Enterprise_WouldYouLikeToSetAPassword_Message;
                var caption = AppResources.Enterprise_WouldYouLikeToSetAPassword_Caption;
                YesNoCancelQuestionResult yesNoCancel = await this.DialogService.AskYesNoCancelQuestionAsync(message, caption);
                if (yesNoCancel == YesNoCancelQuestionResult.Cancel)
                {
                    return;
                }
                else if (yesNoCancel == YesNoCancelQuestionResult.Yes)
                {
                    if (!await this.PromptUserForConfigurationPassword())
                    {
                        return;
                    }
                }
            }

            // A new wizard is created for each export.
            var configImportExportWizard = new ConfigImportExportWizard();

            await configImportExportWizard.ExportAsync();
            }
            catch (Exception ex)
            {
                this.Log.Warn("Unable to export configuration.", ex);
            }
        }

        private ErrorHandlingCommand importConfigurationCommand;

        public ICommand ImportConfigurationCommand
        {
            get
            {
                return this.importConfigurationCommand;
            }
        }

        /// <summary>
        /// No password check or prompt happens here; the wizard runs directly and failures are
        /// logged as warnings.
        /// </summary>
        private async void ImportConfiguration(object arg)
        {
            try
            { 
                var configImportExportWizard = new ConfigImportExportWizard();

                await configImportExportWizard.ImportAsync();
            }
            catch (Exception ex) 
            {
                this.Log.Warn("Unable to import configuration.", ex);
            }
        }

        private readonly ErrorHandlingCommand navigateToLaunchpadCommand;
        private readonly ErrorHandlingCommand navigateToOptionsScreenCommand;
        private readonly ErrorHandlingCommand viewLicenseCommand;

        public ICommand NavigateToLaunchpadCommand
        {
            get { return this.navigateToLaunchpadCommand; }
        }

        private void NavigateToLaunchpad(object arg)
        {
            // Publishes a request to show the launchpad through SafeExecutor, with 1000 and a
            // label identifying the call. The call is not awaited, so GoBack below runs without
            // waiting for the publish.
            SafeExecutor.BeginSafeInvokeAsync(
                async () =>
                {
					await this.Messenger.PublishAsync(new ChangeVisibilityRequest<LaunchpadViewModel>(this, ViewVisibility.Visible));
				},
                1000,
                "EnterpriseAdministrationViewMode.NavigateToLaunchpad");

            // Goes back only when the navigation stack has an entry to return to.
            if (NavigationService.CanGoBack)
            {
                NavigationService.GoBack();
            }
        }

        public ICommand NavigateToOptionsScreenCommand
        {
            get { return this.navigateToOptionsScreenCommand; }
        }

        /// <summary>
        /// Navigates to the same route that ShowSettings uses.
        /// </summary>
        private async void NavigateToOptionsScreen(object arg)
        {
            NavigationService.Navigate(Routes.Options);
        }

        public ICommand ViewLicenseCommand
        {
            get { return this.viewLicenseCommand; }
        }

        private void ViewLicense(object arg)
        {
            // The route comes from the Routes class.
            NavigationService.Navigate(Routes.License);
        }

        private readonly ErrorHandlingCommand showSettingsCommand;

        public ICommand ShowSettingsCommand
        {
            get { return this.showSettingsCommand; }
        }

        /// <summary>
        /// Goes to Routes.Options, like NavigateToOptionsScreen.
        /// </summary>
        private void ShowSettings(object arg)
        {
            NavigationService.Navigate(Routes.Options);
        }

        private ErrorHandlingCommand signOutCommand;

        public ICommand SignOutCommand
        {
            get
            {
                // Created on first read and cached.
                return this.signOutCommand
                        ?? (this.signOutCommand = new ErrorHandlingCommand(
                                "Log-out as Administrator",
                                this.SignOut));
            }
        }

        private void SignOut(object arg)
        {
            // The returned task is not awaited, so back navigation proceeds straight after the
            // call returns.
            Dependency.Resolve<IEnterpriseService>().SignOutAsAdministratorAsync(this);

            if (NavigationService.CanGoBack)
            {
                NavigationService.GoBack();
            }
        }

        /// <summary>
        /// Enters the branch only for an Ok result carrying the fileChooserId request code; every
        /// path returns an already completed task.
        /// </summary>
        public Task ReceiveMessageAsync(ActivityResultMessage message)
        {
            if (message.RequestCode == fileChooserId && message.ResultCode == Android.App.Result.Ok)
            {
                var uri = message.Intent.Data;
            }
            return Task.CompletedTask;
        }

        private ActionCommand makeDeviceAdminCommand;

        public ICommand MakeDeviceAdminCommand
        {
            get
            {
                // Created on first read; CanMakeDeviceAdmin is its can-execute check.
                return this.makeDeviceAdminCommand
                    ?? (this.makeDeviceAdminCommand = new ActionCommand(this.MakeDeviceAdmin, this.CanMakeDeviceAdmin));
            }
        }

        private bool CanMakeDeviceAdmin(object arg)
        {
            // The service is resolved on each check, and the command is enabled only while it
            // reports the app is not an admin.
            return !Dependency.Resolve<DeviceAdminService>().IsAdmin();
        }

        /// <summary>
        /// Shows the device-admin rationale first; on cancel nothing is requested. Exceptions from
        /// the dialog or the request are logged as errors.
        /// </summary>
        private async void MakeDeviceAdmin(object arg)
        {
            try 
            {
                if (!await this.DialogService.AskOkCancelQuestionAsync(AppResources.Permissions_Rationale_DeviceAdmin))
                {
                    return;
                }

                Dependency.Resolve<DeviceAdminService>()
                    .MakeDeviceAdmin()
                    ;
            }
            catch (Exception ex)
            {
                this.Log.Error("Exception raised making device admin.", ex);
            }

        }
    }
}
