/*
 * Wraps the main view options: tab header auto-hide, screen mode at launch, hardware back button
 * action, minimized app bar button location and listen-to-page speech rate. Each property reads
 * its key from the settings service with a static fallback, and setters write to roaming storage.
 * The message handler raises a change with an empty name so that all bindings refresh.
 * HandleSaveSpeechRate is the save path for the speech rate, and it reports success or a handled
 * failure as a SaveOptionResult. The log is resolved lazily and not in the constructor.
 */
using System;
using System.Threading.Tasks;
using Calcium;
using Calcium.ComponentModel;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.SettingsModel;
using Calcium.UserOptionsModel;
using Lanrabex.Browser.Speech;
using Lanrabex.Browser.Views;

namespace Lanrabex.Browser.Settings
{
	[Serializable]
	public class MainViewSettings : ObservableBase, IMessageSubscriber<SettingChangeEventArgs>
	{
		private readonly ISettingsService settingsService;
		/// <summary>
		/// The static defaults that are not readonly are shared by all instances. Changing one
		/// alters the value returned for every instance whose key has never been stored.
		/// </summary>
		internal static bool autoHideTabHeaderDefaultValue = true;
		public const string AutoHideTabHeaderKey = "AutoHideTabHeader";
		internal const string ScreenModeAtLaunchKey = "ScreenModeAtLaunch";
		public const string HardwareBackButtonActionKey = "HardwareBackButtonAction";
		public const string AppBarButtonMinimizedLocationKey = "AppBarButtonMinimizedLocation";
		internal const string ListenToPageRateKey = "ListenToPageRate";

		public MainViewSettings(ISettingsService settingsService)
			: base(true)
		{
			this.settingsService = AssertArg.IsNotNull(settingsService, nameof(settingsService));
		}

		Task IMessageSubscriber<SettingChangeEventArgs>.ReceiveMessageAsync(SettingChangeEventArgs message)
		{
			this.OnPropertyChanged(string.Empty); // Signal to update all properties
			return Task.CompletedTask;
		}

		public bool AutoHideTabHeader
		{
			get
			{
				return settingsService.GetSetting(AutoHideTabHeaderKey, autoHideTabHeaderDefaultValue);
			}
			private set
			{
				settingsService.SetSetting(AutoHideTabHeaderKey, value, StorageLocation.Roaming);
			}
		}

		private static bool IndustrialBrowser => DeploymentConfiguration.Industrial;

		/// <summary>
		/// Computed once at type initialization: FullScreen for an industrial deployment, otherwise
		/// Normal.
		/// </summary>
		internal static readonly ScreenMode screenModeAtLaunchDefaultValue = IndustrialBrowser ? ScreenMode.FullScreen : ScreenMode.Normal;

		public ScreenMode ScreenModeAtLaunch
		{
			get
			{
				return settingsService.GetSetting(ScreenModeAtLaunchKey, screenModeAtLaunchDefaultValue);
			}
			private set
			{
				settingsService.SetSetting(ScreenModeAtLaunchKey, value, StorageLocation.Roaming);
			}
		}

		internal static HardwareBackButtonAction hardwareBackButtonActionDefaultValue = HardwareBackButtonAction.NavigateBack;

		public HardwareBackButtonAction HardwareBackButtonAction
		{
			get
			{
				return settingsService.GetSetting(HardwareBackButtonActionKey, hardwareBackButtonActionDefaultValue);
			}
			// Internal, unlike the other setters, so other code in this assembly can store a new
			// back button action.
			internal set
			{
				settingsService.SetSetting(HardwareBackButtonActionKey, value, StorageLocation.Roaming);
			}
		}

		internal static AppBarButtonMinimizedLocation appBarButtonMinimizedLocationDefaultValue = AppBarButtonMinimizedLocation.BottomRight;

		public AppBarButtonMinimizedLocation AppBarButtonMinimizedLocation
		{
			get
			{
				return settingsService.GetSetting(AppBarButtonMinimizedLocationKey, appBarButtonMinimizedLocationDefaultValue);
			}
			private set
			{
				settingsService.SetSetting(AppBarButtonMinimizedLocationKey, value, StorageLocation.Roaming);
			}
		}

		/// <summary>
		/// The minimum and maximum are not applied by the ListenToPageRate setter, which stores
		/// whatever value it is given.
		/// </summary>
		internal static readonly double listenToPageRateDefaultValue = 1.0;
		internal static readonly double listenToPageRateMinimum = 0.1;
		internal static readonly double listenToPageRateMaximum = 2.0;

		public double ListenToPageRate
		{
			get
			{
				return settingsService.GetSetting(ListenToPageRateKey, listenToPageRateDefaultValue);
			}
			private set
			{
				settingsService.SetSetting(ListenToPageRateKey, value, StorageLocation.Roaming);
			}
		}

		/// <summary>
		/// Converts the rate with ConvertToDoubleRate and stores it. Any exception from the
		/// conversion or the store is logged and returned as ExceptionWasHandled with the
		/// exception. Otherwise it returns OtherChangesMade. The work is synchronous, so both
		/// results are already-completed tasks.
		/// </summary>
		public Task<SaveOptionResult> HandleSaveSpeechRate(SpeechRate speechRate)
		{
			try
			{
				double rate = speechRate.ConvertToDoubleRate();
				this.ListenToPageRate = rate;
			}
			catch (Exception e)
			{
				// This is unexpected, so log it.
				this.Log.Warn("Unable to convert SpeechRate to double value. SpeechRate = " + speechRate.ToString());
				return Task.FromResult(new SaveOptionResult(SaveOptionResultValue.ExceptionWasHandled, e));
			}

			return Task.FromResult(new SaveOptionResult(SaveOptionResultValue.OtherChangesMade, null));
		}

		private ILog log_UseProperty = null;

		/// <summary>
		/// Resolves ILog on first access and then reuses the cached instance.
		/// </summary>
		private ILog Log
		{
			get
			{
				if (this.log_UseProperty == null)
				{
					// This type is serialized. It is a component. Do not declare this
					// in the constructor, it will result in Dependency.Resolve running
					// somewhere it should not and the user being logged to the wrong trace files.
					//
					this.log_UseProperty = Dependency.Resolve<ILog>();
				}
				return this.log_UseProperty;
			}
		}
	}
}
