/*
 * Exposes three launch pad section visibility flags that are stored through the settings service.
 * Each getter reads the stored value and falls back to a static default, and each private setter
 * writes to roaming storage. The constructor subscribes to the messenger, so any setting change
 * raises PropertyChanged with an empty name and bindings re-read every property. The defaults
 * follow the deployment: the pages section is hidden in the industrial build, the sessions section
 * is shown only there, and saved pages are shown by default.
 */
using System;
using System.Threading.Tasks;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.SettingsModel;

namespace Lanrabex.Browser.Settings
{
	[Serializable]
	public class LaunchPadSettings : ObservableBase, IMessageSubscriber<SettingChangeEventArgs>
	{
		private readonly ISettingsService settingsService;
		/// <summary>
		/// These strings are the storage keys. If one is renamed, previously saved values are no
		/// longer found and the default is used.
		/// </summary>
		internal const string PagesSectionVisibleKey = "PagesSectionVisible";
		public const string SavedPagesSectionVisibleKey = "SavedPagesSectionVisible";
		internal const string SessionsSectionVisibleKey = "SessionsSectionVisible";

		public LaunchPadSettings(ISettingsService settingsService)
			: base(true)
		{
			this.settingsService = AssertArg.IsNotNull(settingsService, nameof(settingsService));
			Dependency.Resolve<IMessenger>().Subscribe(this);
		}

		Task IMessageSubscriber<SettingChangeEventArgs>.ReceiveMessageAsync(SettingChangeEventArgs message)
		{
			this.OnPropertyChanged(string.Empty); // Signal to update all properties
			return Task.CompletedTask;
		}

		private static bool IndustrialBrowser => DeploymentConfiguration.Industrial;

		/// <summary>
		/// A static readonly field is evaluated once when the type initializes, so a later change
		/// to DeploymentConfiguration.Industrial does not change this default.
		/// </summary>
		private static readonly bool pagesSectionVisibleDefaultValue = !IndustrialBrowser;

		public bool PagesSectionVisible
		{
			get
			{
				return settingsService.GetSetting(PagesSectionVisibleKey, pagesSectionVisibleDefaultValue);
			}
			private set
			{
				settingsService.SetSetting(PagesSectionVisibleKey, value, StorageLocation.Roaming);
			}
		}

		/// <summary>
		/// Not readonly, so assigning it at runtime changes the fallback for every instance whose
		/// key is unset.
		/// </summary>
		private static bool savedPagesSectionVisibleDefaultValue = true;

		public bool SavedPagesSectionVisible
		{
			get
			{
				return settingsService.GetSetting(SavedPagesSectionVisibleKey, savedPagesSectionVisibleDefaultValue);
			}
			private set
			{
				settingsService.SetSetting(SavedPagesSectionVisibleKey, value, StorageLocation.Roaming);
			}
		}

		private static readonly bool sessionsSectionVisibleDefaultValue = IndustrialBrowser;

		public bool SessionsSectionVisible
		{
			get
			{
				return settingsService.GetSetting(SessionsSectionVisibleKey, sessionsSectionVisibleDefaultValue);
			}
			private set
			{
				settingsService.SetSetting(SessionsSectionVisibleKey, value, StorageLocation.Roaming);
			}
		}
	}
}
