using System.Threading.Tasks;
using System.Windows.Input;
using Calcium;
using Calcium.UserOptionsModel;
using Calcium.UserOptionsModel.UserOptions;
using Lanrabex.Browser.Services;
using Lanrabex.UI.Xaml;

namespace Lanrabex.Browser
{
	/// <summary>
	/// Setting for requiring the passcode at launch, with a button to set the passcode. Turning
	/// the requirement on without a passcode first asks the user to confirm and set one; it stays
	/// off unless a passcode is set.
	/// </summary>
	public class PasscodeOption : CompositeOption
	{
		public PasscodeOption() : base(() => AppResources.Option_RequirePasscodeAtLaunch)
		{
			TemplateNameFunc = () => UserOptionTemplateName.LaunchPasscode;
			AddOption(new BooleanUserOption(() => AppResources.Option_RequirePasscodeAtLaunch, AppSettings.LaunchPasscodeRequiredKey, () => AppSettings.launchPasscodeRequiredDefaultValue));
			SetPasscodeCommand = new StyleableCommand(async _ => await SetPasscodeAsync()) { Text = AppResources.Option_SetPasscode };
		}

		public ICommand SetPasscodeCommand { get; }

		public bool PasscodeRequired
		{
			get => AppSettings.Instance.LaunchPasscodeRequired;
			set => SetPasscodeRequiredAsync(value);
		}

		async void SetPasscodeRequiredAsync(bool required)
		{
			var passcodeService = Dependency.Resolve<IPasscodeService>();
			if (required && !passcodeService.AppPasscodeSet && !await SetPasscodeAsync())
			{
				OnPropertyChanged(nameof(PasscodeRequired));
				return;
			}

			AppSettings.Instance.LaunchPasscodeRequired = required;
			OnPropertyChanged(nameof(PasscodeRequired));
		}

		async Task<bool> SetPasscodeAsync()
		{
			var passcodeService = Dependency.Resolve<IPasscodeService>();
			return await passcodeService.AskUserToConfirmCreatingAPasscodeAsync()
				&& await passcodeService.ShowPasscodeDialogAsync() == PasscodeDialogResult.PasscodeSet;
		}
	}
}
