/*
 * Moves the current user into and out of the administrator role by switching the
 * configuration-password flag in enterprise settings. Sign-in asks for the password through the
 * dialog service, hashes it with the enterprise service and compares the hash to the stored one.
 * Both paths read the user roles before and after changing the flag, then publish a
 * UserRoleChangedEvent with both values through the messenger.
 */
using System.Threading.Tasks;
using Calcium;
using Calcium.DialogModel;
using Calcium.Services;
using Lanrabex.Browser.Settings;

namespace Lanrabex.Browser.Enterprise
{
    internal class AuthenticationStrategy
    {
        /// <summary>
        /// Returns false if the dialog is dismissed, the answer is blank or whitespace, or the
        /// hashes differ. Returns true only after a match, once the flag is set and the event has
        /// been published.
        /// </summary>
        internal async Task<bool> SignInAsAdministrator(object initiator)
        {
            AssertArg.IsNotNull(initiator, nameof(initiator));
            var signInQuestion = new TextQuestion(AppResources.Enterprise_EnterConfigurationPassword_Message, Calcium.MissingTypes.System.Windows.Input.InputScopeNameValue.Password);
            var response = await Dependency.Resolve<IDialogService>().AskQuestionAsync(signInQuestion);
            var textResponse = response.Response as TextResponse;
            if (textResponse != null && textResponse.HasValidAnswer)
            {
                var enteredPassword = textResponse.Text;
                if (string.IsNullOrWhiteSpace(enteredPassword)) return false;
                var enterpriseService = Dependency.Resolve<IEnterpriseService>();
                var enteredPasswordHash = enterpriseService.GeneratePasswordHash(enteredPassword, salt: null, hashingLoopExponent: 1);
                var settings = AppSettings.Instance;
                var enterpriseSettings = settings.EnterpriseSettings;
                var configurationPasswordHash = enterpriseSettings.ConfigurationPasswordHash;
                if (enteredPasswordHash == configurationPasswordHash)
                {
                    // Reading the roles on either side of the flag change lets the event carry
                    // both the old and the new value.
                    var oldRole = settings.UserRoles;
                    enterpriseSettings.UserAuthenticatedWithConfigurationPassword = true;
                    var newRole = settings.UserRoles;
                    await Dependency.Resolve<IMessenger>().PublishAsync(new UserRoleChangedEvent(initiator, oldRole, newRole));
                    return true;
                }
            }
            return false;
        }

        public async Task<bool> SignOutAsAdministrator(object initiator)
        {
            AssertArg.IsNotNull(initiator, nameof(initiator));
            var settings = AppSettings.Instance;
            var enterpriseSettings = settings.EnterpriseSettings;
            var oldRole = settings.UserRoles;
            // Only a user who currently holds Administrator can sign out. For anyone else nothing
            // changes, no event is sent and false is returned.
            if (oldRole.HasFlag(UserRoles.Administrator))
            {
                enterpriseSettings.UserAuthenticatedWithConfigurationPassword = false;
                var newRole = settings.UserRoles;
                await Dependency.Resolve<IMessenger>().PublishAsync(new UserRoleChangedEvent(initiator, oldRole, newRole), true);
                // Success means the roles read after clearing the flag no longer include
                // Administrator.
                return !newRole.HasFlag(UserRoles.Administrator);
            }
            return false;
        }
    }

    /// <summary>
    /// Message with the sender and the roles before and after a sign-in or sign-out, as published
    /// above.
    /// </summary>
    public class UserRoleChangedEvent : Calcium.Messaging.ValueChangedMessageBase<UserRoles>
    {
        public UserRoleChangedEvent(object sender, UserRoles oldValue, UserRoles newValue)
            :base(sender, oldValue, newValue)
        {
        }
    }
}
