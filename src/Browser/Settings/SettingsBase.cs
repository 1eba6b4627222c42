/*
 * Base class for settings classes. It wraps an ISettingsService for typed reads and writes and
 * subscribes itself to the messenger. Each SettingChangeEventArgs message then becomes a
 * PropertyChanged notification named after the setting. The logger and the browser database are
 * resolved on first use and cached.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.SettingsModel;
using Lanrabex.Browser.Data;

namespace Lanrabex.Browser.Settings
{
	public abstract class SettingsBase : ObservableBase, IMessageSubscriber<SettingChangeEventArgs>
	{
		private readonly ISettingsService settingsService;
		private readonly SettingsUtility settingsUtility;
		private ILog log;
		private IBrowserDatabase database;
		private readonly SemaphoreSlim semaphore = new(1);

		protected SettingsBase(ISettingsService settingsService)
			: base(true)
		{
			this.settingsService = AssertArg.IsNotNull(settingsService, nameof(settingsService));
			this.settingsUtility = new(settingsService);
			// Subscribing here means every derived instance receives every setting change,
			// including changes to settings it does not expose.
			Dependency.Resolve<IMessenger>().Subscribe(this);
		}

		private ILog Log => this.log ??= Dependency.Resolve<ILog>();

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private T GetSetting<T>(string key, T defaultValue)
		{
			return this.settingsService.GetSetting(key, defaultValue);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private SetSettingResult SetSetting(string key, object value, StorageLocation storageLocation = default)
		{
			return this.settingsService.SetSetting(key, value, storageLocation);
		}

		/// <summary>
		/// The explicit implementation keeps the handler off the public surface. It forwards to a
		/// virtual method so derived classes can react.
		/// </summary>
		Task IMessageSubscriber<SettingChangeEventArgs>.ReceiveMessageAsync(SettingChangeEventArgs message)
			=> this.HandleSettingChangedAsync(message);

		protected virtual Task HandleSettingChangedAsync(SettingChangeEventArgs e)
		{
			// The setting name is used as the property name, so only properties named exactly like
			// their setting keys get refreshed.
			this.OnPropertyChanged(e.SettingName);
			return Task.CompletedTask;
		}

		/// <summary>
		/// Only derived classes in this assembly can use it. The database is resolved on first
		/// access, not in the constructor.
		/// </summary>
		private protected IBrowserDatabase Database => this.database ??= Dependency.Resolve<IBrowserDatabase>();
	}
}
