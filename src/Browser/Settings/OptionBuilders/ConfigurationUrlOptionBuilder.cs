/*
 * Builds the configuration file URL option. Editing the text does not save it, because
 * SaveWhenSettingIsChanged is false. Saving through SaveSettingFunc calls SaveConfigurationFileUrl
 * with false. The refresh command calls it with true, but only after IsUrlAvailable confirms that
 * the text is an absolute URI. CanExecute uses the same check, so the button is disabled for empty
 * or relative input. The watermark shows a sample URL ending in the settings' binary file
 * extension.
 */
using System;
using Calcium.UIModel.Input;
using Lanrabex.Browser.Enterprise;
using Calcium;
using Calcium.UserOptionsModel;
using Calcium.Logging;

namespace Lanrabex.Browser.Settings.OptionBuilders
{
	internal class ConfigurationUrlOptionBuilder
	{
		internal StringUpdateOption CreateOption(EnterpriseSettings enterpriseSettings, ILog log)
		{
			var configUrlOption =
			new StringUpdateOption(
				() => AppResources.Options_ConfigurationFileUrl_Title,
				"ConfigurationFileUrl",
				() => EnterpriseSettings.configurationFileUrlDefaultValue,
				"Url"
			)
			{
				DescriptionFunc = () => AppResources.Options_ConfigurationFileUrl_Description,
				SaveSettingFunc = setting => enterpriseSettings.SaveConfigurationFileUrl(setting, false),
				WatermarkFunc = () =>
					"http://www.example.com/config" + enterpriseSettings.ConfigurationFileBinaryFileExtension,
				SaveWhenSettingIsChanged = false
			};

			configUrlOption.UpdateCommand = new UICommand(
				async (p) => // Execute
				{
					try
					{
						if (!IsUrlAvailable())
						{
							return;
						}

						string url = configUrlOption.ReaderWriter.Setting?.ToString();
						// Awaited inside the try block, so a failed import is caught and logged
						// below instead of escaping the command.
						await enterpriseSettings.SaveConfigurationFileUrl(url, true);
					}
					catch (Exception e)
					{
						log.Info("Unable to import configuration from URL. ", e);
					}
				},
				(p) => // CanExecute
				{
					return IsUrlAvailable();
				}
			)
			{
				IconCharacter = Resources.MaterialIconCharacters.Refresh,
				IconFont = GlobalResources.FontsInternal.MaterialIconsName
			};

			// Local funcs

			bool IsUrlAvailable()
			{
				string url = configUrlOption.ReaderWriter.Setting?.ToString();
				if (url == null || !Uri.TryCreate(url, UriKind.Absolute, out var uri))
				{
					return false;
				}
				return true;
			}

			return configUrlOption;
		}
	}
}
