/*
 * Builds the licensing API key option, which uses the default from EnterpriseSettings and has a
 * refresh command that asks the license service to check its status. The checking field guards
 * against re-entry: Execute returns early while it is set, and CanExecute reports false while it
 * is set or while the entered text is blank.
 */
using System;
using Calcium.Logging;
using Calcium.UIModel.Input;
using Calcium.UserOptionsModel;
using Calcium;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Services;

namespace Lanrabex.Browser.Settings.OptionBuilders
{
	internal class ApiKeyOptionBuilder
	{
		private bool checking = false;

		internal StringUpdateOption CreateOption(EnterpriseSettings enterpriseSettings, ILog log)
		{
			var option =
			new StringUpdateOption(
				() => AppResources.Options_LicensingApiKey_Title,
				"LicensingApiKey",
				() => EnterpriseSettings.licensingApiKeyDefaultValue
			);
			option.DescriptionFunc = () => AppResources.Options_LicensingApiKey_Description;
			option.UpdateCommand = new UICommand(
				(p) => // Execute
				{
					try
					{
						if (this.checking)
						{
							return;
						}

						// Blank or whitespace text is never sent for checking, which matches the
						// CanExecute rule below.
						if (String.IsNullOrWhiteSpace(option.ReaderWriter.Setting?.ToString()))
						{
							return;
						}

						// Set before the service is resolved. The finally block clears it whether
						// the call returned or threw.
						this.checking = true;

						var licenseService = Dependency.Resolve<IManagedLicenseService>();
						licenseService.CheckStatusAsync(true);
					}
					catch (Exception e)
					{
						// Failures are logged at Info level and swallowed, so the command never
						// throws to the UI.
						log.Info("Unable to check license status. ", e);
					}
					finally
					{
						this.checking = false;
					}
				},
				(p) => // CanExecute
				{
					if (this.checking) 
					{ 
						return false;
					}

					if (String.IsNullOrWhiteSpace(option.ReaderWriter.Setting?.ToString()))
					{
						// We know that this is never a valid API key
						return false;
					}
					return true;
				}
			)
			{
				IconCharacter = Resources.MaterialIconCharacters.Refresh,
				IconFont = GlobalResources.FontsInternal.MaterialIconsName
			};

			return option;
		}
	}
}
