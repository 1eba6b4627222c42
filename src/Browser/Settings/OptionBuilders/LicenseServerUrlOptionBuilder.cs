/*
 * Builds the license server URL option with a default from EnterpriseSettings and a sample
 * watermark. Its refresh command passes the entered text to RefreshEnterpriseLicenseServerAsync
 * when the text parses as an absolute URI. This builder sets neither SaveSettingFunc nor
 * SaveWhenSettingIsChanged, so the option keeps its own behavior for those.
 */
using System;
using Calcium.Logging;
using Calcium.UIModel.Input;
using Calcium.UserOptionsModel;
using Lanrabex.Browser.Enterprise;


namespace Lanrabex.Browser.Settings.OptionBuilders
{
	internal class LicenseServerUrlOptionBuilder
	{
		internal StringUpdateOption CreateOption(EnterpriseSettings enterpriseSettings, ILog log)
		{
			var option =
			new StringUpdateOption(
				() => AppResources.Options_LicenseServerUrl_Title,
				"LicenseServerUrl",
				() => EnterpriseSettings.LicenseServerUrlDefaultValue,
				"Url"
			)
			{
				DescriptionFunc = () => AppResources.Options_LicenseServerUrl_Description,
				WatermarkFunc = () =>
					"http://ComputerName:9132",
			};

			option.UpdateCommand = new UICommand(
				(p) => // Execute
				{
					try
					{
						if (!IsUrlAvailable())
						{
							return;
						}

						string url = option.ReaderWriter.Setting?.ToString();
						// The returned task is not awaited, so the command returns as soon as the
						// call starts.
						enterpriseSettings.RefreshEnterpriseLicenseServerAsync(url);
					}
					catch (Exception e)
					{
						// Only exceptions thrown before the call returns are caught and logged
						// here at Info level.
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
				string url = option.ReaderWriter.Setting?.ToString();
				if (url == null || !Uri.TryCreate(url, UriKind.Absolute, out var uri))
				{
					return false;
				}
				return true;
			}
			return option;
		}
	}
}
