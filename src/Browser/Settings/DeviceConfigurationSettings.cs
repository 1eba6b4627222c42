/*
 * Holds the per-SDK device configurations, loaded lazily from the browser database and kept in an
 * in-memory cache. A semaphore makes the first load and each save run one at a time. Resets change
 * the cached objects in place and then persist the same list. The dialog paths also set the
 * enterprise vendor-override flag and apply the entry for the running device's SDK. Applying picks
 * the entry whose DeviceSdkId matches the device service's id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Calcium;
using Calcium.Logging;
using Calcium.Services;
using Lanrabex.Browser.Data;
using Lanrabex.DeviceSupport;

namespace Lanrabex.Browser.Settings
{
	public partial class DeviceConfigurationSettings : SettingsBase
	{
		/// <summary>
		/// Null means not loaded yet. It is also null while a save is in progress.
		/// </summary>
		private IList<IDeviceConfiguration> cachedConfigurations;

		private readonly SemaphoreSlim semaphore = new(1);

		public DeviceConfigurationSettings(ISettingsService settingsService)
			: base(settingsService) { }

		public async Task<IList<IDeviceConfiguration>> GetDeviceConfigurationsAsync()
		{
			// The outer check skips the semaphore once the cache is filled. The inner check stops
			// a second waiting caller from querying the database again.
			if (cachedConfigurations == null)
			{
				await semaphore.WaitAsync();
				try
				{
					// Double check
					if (cachedConfigurations == null)
					{
						var deviceConfigurations =
							await Dependency.Resolve<IBrowserDatabase>().SelectDeviceConfigurationsAsync();
						cachedConfigurations = deviceConfigurations.ToList();
					}
				}
				finally
				{
					semaphore.Release();
				}
			}

			// This returns the cached list itself, so callers that change its entries are changing
			// the cache; the reset methods rely on this.
			return cachedConfigurations;
		}

		internal async Task SaveDeviceConfigurationsAsync(
			IEnumerable<IDeviceConfiguration> deviceConfigurations)
		{
			var db = Dependency.Resolve<IBrowserDatabase>();

			await semaphore.WaitAsync();
			try
			{
				// Clearing the cache first means that if the database write throws, the next read
				// reloads from the database rather than returning an unsaved list.
				cachedConfigurations = null;
				await db.SaveDeviceConfigurationsAsync(deviceConfigurations);
				// This builds a new list of the same objects. When the argument is the cached list
				// itself, as in the reset paths, the list is rebuilt from itself.
				cachedConfigurations = deviceConfigurations.ToList();
			}
			finally
			{
				semaphore.Release();
			}
		}

		private Task HandleDeviceConfigurationsSave(
			IList<IDeviceConfiguration> deviceConfigurations)
		{
			return SafeExecutor.ExecuteSafelyAsync(
				() => HandleDeviceConfigurationsSaveAsync(deviceConfigurations));
		}

		internal async Task HandleDeviceConfigurationsSaveAsync(
			IEnumerable<IDeviceConfiguration> deviceConfigurations)
		{
			// The flag is set before saving, so it stays set even if the save fails.
			AppSettings.Instance.EnterpriseSettings.OverrideVendorConfiguration = true;

			await SaveDeviceConfigurationsAsync(deviceConfigurations);

			var configurationService = Dependency.Resolve<IDeviceConfigurationService>();
			var sdkId = configurationService.DeviceSdkId;
			// Only the entry for the running device's SDK is applied. If none matches, the list is
			// saved but the device is left unchanged.
			var deviceConfiguration = deviceConfigurations.FirstOrDefault(
				c => c.DeviceSdkId == sdkId);
			if (deviceConfiguration != null)
			{
				configurationService.ConfigureDevice(deviceConfiguration, false);
			}
		}

		internal void ShowDeviceConfiguration(object arg)
		{
			// This is not awaited. The callback saves the same list instance that was shown, so
			// edits made to its entries are what get persisted.
			SafeExecutor.ExecuteSafelyAsync(async () =>
			{
				var configurations = await GetDeviceConfigurationsAsync();

				Dependency.Resolve<IDeviceConfigurationService>().ShowDeviceConfiguration(
					configurations,
					() => _ = HandleDeviceConfigurationsSave(configurations));
			}).ConfigureAwait(false);
		}

		internal async Task ResetDeviceConfigurationWithSdkSelectionDialogAsync()
		{
			var configurations = await GetDeviceConfigurationsAsync();

			Dependency.Resolve<IDeviceConfigurationService>().ResetDeviceConfiguration(
				configurations,
				(bool confirmed) =>
				{
					// Only a confirmed reset saves and applies the list.
					if (confirmed)
					{
						_ = HandleDeviceConfigurationsSave(configurations);
					}
				});
		}

		internal async Task ResetDeviceConfigurationAsync()
		{
			var configurations = await GetDeviceConfigurationsAsync();
			var configurationService = Dependency.Resolve<IDeviceConfigurationService>();
			var sdkId = configurationService.DeviceSdkId;
			foreach (var c in configurations)
			{
				if (c.DeviceSdkId == sdkId)
				{
					// Copying into the existing object keeps the cached instance and the list's
					// order. The loop stops after the first match.
					var freshCopy = configurationService.GenerateDefaultDeviceConfiguration(c.DeviceSdkId);
					c.CopyFrom(freshCopy);
					break;
				}
			}

			// This persists the list but, unlike HandleDeviceConfigurationsSaveAsync, does not
			// apply it to the device.
			await SaveDeviceConfigurationsAsync(configurations);
		}

		internal async Task ResetAllConfiguration()
		{
			var configurations = await GetDeviceConfigurationsAsync();
			var configurationService = Dependency.Resolve<IDeviceConfigurationService>();
			foreach (var c in configurations)
			{
				// Every entry is replaced with the defaults for its own SDK id.
				var freshCopy = configurationService.GenerateDefaultDeviceConfiguration(c.DeviceSdkId);
				c.CopyFrom(freshCopy);
			}

			await SaveDeviceConfigurationsAsync(configurations);
		}

		public async Task ApplyDeviceConfigurationsAsync()
		{
			var configurationService = Dependency.Resolve<IDeviceConfigurationService>();
			var sdkId = configurationService.DeviceSdkId;
			var configurations = await GetDeviceConfigurationsAsync();
			// The configurations are fetched before this check, so the cache is filled even on an
			// unsupported device.
			if (sdkId == 0)
			{
				// Not one of the supported SDK versions for DK functionality
				return;
			}

			IDeviceConfiguration deviceConfiguration;
			// A non-empty list with no matching entry yields null and nothing is applied. An empty
			// list uses generated defaults, which are applied but not saved.
			if (configurations.Any())
			{
				deviceConfiguration = configurations.FirstOrDefault(
					c => c.DeviceSdkId == sdkId);
			}
			else
			{
				deviceConfiguration =
					configurationService.GenerateDefaultDeviceConfiguration(sdkId);
			}

			if (deviceConfiguration != null)
			{
				configurationService.ConfigureDevice(deviceConfiguration, false);
			}
		}
	}
}
