/*
 * Runs ConfigApplicator against the URL and last import time stored in AppSettings, and writes the
 * import time back only on success. The caller supplies the password and public key on each call.
 */
using System;
using System.Threading.Tasks;
using Lanrabex.RemoteConfiguration;
using Lanrabex.ServiceModel;

namespace Lanrabex.Browser
{
	interface IRemoteConfigurationService : IService
	{
		Task<ConfigApplicator.ApplySettingsResult> ApplyAsync(string password, string publicKey);
	}

	/// <summary>
	/// Applies the settings file at RemoteConfigUrl when it changed since RemoteConfigImportedTime,
	/// and records the time it was applied.
	/// </summary>
	class RemoteConfigurationService : ServiceBase, IRemoteConfigurationService
	{
		public async Task<ConfigApplicator.ApplySettingsResult> ApplyAsync(string password, string publicKey)
		{
			var settings = AppSettings.Instance;
			DateTime? importedTime = settings.RemoteConfigImportedTime;
			// The stored time is read as UTC (offset zero), matching the DateTime.UtcNow written
			// below. A null time is passed as null. new Uri throws if RemoteConfigUrl is null or
			// not absolute.
			var result = await new ConfigApplicator().ApplySettingsIfNewerAsync(new Uri(settings.RemoteConfigUrl), password, publicKey,
				importedTime.HasValue ? new DateTimeOffset(importedTime.Value, TimeSpan.Zero) : (DateTimeOffset?)null);
			// Any other result leaves the old time in place, so the next call passes the same time
			// again.
			if (result == ConfigApplicator.ApplySettingsResult.Success)
				settings.RemoteConfigImportedTime = DateTime.UtcNow;
			return result;
		}
	}
}
