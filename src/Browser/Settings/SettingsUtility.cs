using System;
using Calcium;
using Calcium.Logging;
using Calcium.Services;

namespace Lanrabex.Browser.Settings
{
	internal class SettingsUtility
	{
		private readonly ISettingsService settingsService;
		private ILog log;

		internal SettingsUtility(ISettingsService settingsService)
		{
			this.settingsService = AssertArg.IsNotNull(settingsService, nameof(settingsService));
		}

		/// <summary>
		/// If an <see cref="InvalidCastException" /> is thrown while trying to read the specified
		/// setting, the setting value will be removed.
		/// </summary>
		internal T GetSettingAndRemoveIfInvalidCastExceptionThrown<T>(string key, T defaultValue)
		{
			AssertArg.IsNotNullOrWhiteSpace(key, nameof(key));

			try
			{
				return this.settingsService.GetSetting(key, defaultValue);
			}
			catch (InvalidCastException e)
			{
				Log.Warn("Unable to retrieve setting '" + key + "'. Resetting its value.", e);
			}

			// Reached only after an InvalidCastException. The stored value is removed so later
			// reads get the default instead of throwing again.
			this.settingsService.RemoveSetting(key);
			return defaultValue;
		}

		private ILog Log => this.log ??= Dependency.Resolve<ILog>();
	}
}
