/*
 * Detects which barcode SDK the device supports and wires up the matching scanning service,
 * device-support routes and configuration screens. DeviceSdk reads the Android Build manufacturer
 * and then the brand, and caches the result. Initialize uses that result to create and register
 * the scanning service and the two routes. ConfigureDevice and GenerateDefaultDeviceConfiguration
 * both use that service, so Initialize must run first. ShowDeviceConfiguration and
 * ResetDeviceConfiguration go straight to an SDK's configuration when the detected id is in the
 * supported set. Otherwise they open the SDK chooser and pass it a local callback that runs once
 * the user picks an id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Calcium;
using Calcium.Navigation;
using Calcium.Services;
using Lanrabex.Browser;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Views;
using Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices;
using Lanrabex.DeviceSupport.DeviceModel;
using Lanrabex.DeviceSupport.Sdks.Bluebird;
using Lanrabex.DeviceSupport.Sdks.CipherLab;
using Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01;
using Lanrabex.DeviceSupport.Sdks.Honeywell;
using Lanrabex.DeviceSupport.Sdks.Panasonic.Toughpad;
using Lanrabex.DeviceSupport.Sdks.Urovo;
using Lanrabex.DeviceSupport.Sdks.Zebra.Emdk;
using Lanrabex.DeviceSupport.Sdks.Bluebird.Views;
using Lanrabex.DeviceSupport.Sdks.CipherLab.Views;
using Lanrabex.DeviceSupport.Sdks.Honeywell.Views;
using Lanrabex.DeviceSupport.Sdks.Urovo.Views;
using Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.Views;
using Lanrabex.DeviceSupport.UI;
using Android.App;
using Android.Content;
using Android.OS;

namespace Lanrabex.DeviceSupport
{
	/// <summary>
	/// One instance holds the detected SDK, the scanning service and the SDK name list, so all of
	/// its members share the same cached state.
	/// </summary>
	internal class DeviceConfigurationService : IDeviceConfigurationService
	{
		/// <summary>
		/// Set only by Initialize. ConfigureDevice calls through it and
		/// GenerateDefaultDeviceConfiguration passes it to every generator, so both rely on
		/// Initialize having run.
		/// </summary>
		IBarcodeScanningService scanningService;
		/// <summary>
		/// Null until DeviceSdk is first read. After that it holds the resolved id, even Unknown,
		/// so the Build values are looked up only once.
		/// </summary>
		DeviceSdkId? deviceSdk;
		/// <summary>
		/// Null until SdkNames is first read. After that the same list instance is returned each
		/// time.
		/// </summary>
		List<DeviceSdkName> sdkNames;

		/// <summary>
		/// Reading DeviceSdk here triggers detection if it has not happened yet. The chosen service
		/// is registered as IBarcodeScanningService in the container before the routes are added.
		/// </summary>
		public void Initialize()
		{
			// Get the scanning service based on the device.
			switch (DeviceSdk)
			{
				case DeviceSdkId.CipherLab:
					scanningService = new CipherLabBarcodeService();
					break;

				case DeviceSdkId.Toughpad:
					scanningService = new ToughpadBarcodeService();
					break;

				case DeviceSdkId.Honeywell:
					scanningService = new HoneywellBarcodeService();
					break;

				case DeviceSdkId.Bluebird:
					scanningService = new BluebirdBarcodeService();
					break;

				case DeviceSdkId.Emdk:
					scanningService = new EmdkBarcodeService();
					break;

				case DeviceSdkId.Datalogic:
					scanningService = new DatalogicBarcodeService();
					break;

				case DeviceSdkId.Urovo:
					scanningService = new UrovoBarcodeService();
					break;

				// Any id without its own case, including Unknown and any other value the resolver
				// returns, falls back to the unknown-device service.
				default:
					scanningService = new BarcodeServiceForUnknown();
					break;
			}

			Dependency.Register<IBarcodeScanningService>(scanningService);

			// Deal with cross-browser navigation elements
			var routingService = Dependency.Resolve<IRoutingService>();
			// The chooser route ignores its argument. The external-app route passes its argument
			// on unchanged as the package name.
			routingService.RegisterPath(DeviceSupportRoutes.DeviceSdkChooser, obj => LaunchDeviceSdkChooser());
			routingService.RegisterPath(DeviceSupportRoutes.ExternalApp, packageName => LaunchExternalApp(packageName));
		}

		/// <summary>
		/// The argument is turned into a string with ToString. A null, empty or whitespace-only
		/// result throws ArgumentException before PackageManager is touched.
		/// </summary>
		void LaunchExternalApp(object packageName)
		{
			var pkg = packageName?.ToString();
			if (string.IsNullOrWhiteSpace(pkg))
				throw new ArgumentException();

			// The Activity registered in the container supplies both the PackageManager and the
			// context used to start the intent.
			var activity = Dependency.Resolve<Activity>();
			// GetLaunchIntentForPackage returns null when the package is missing or has no
			// launcher activity, in which case nothing is started.
			var intent = activity.PackageManager.GetLaunchIntentForPackage(pkg);
			if (intent != null)
				activity.StartActivity(intent);
		}

		void LaunchDeviceSdkChooser()
		{
			var launcher = Dependency.Resolve<IKnownViewLauncher>();
			// Only the chooser view model's type is handed over, so the launcher decides how to
			// create and show it.
			launcher.ShowSdkChooser(typeof(DeviceSdkChooserViewModel));
		}

		public void ConfigureDevice(IDeviceConfiguration configuration, bool raiseExceptionOnError)
		{
			// Forwards the configuration and the raiseExceptionOnError flag unchanged to the
			// service selected in Initialize.
			scanningService.SetConfiguration(configuration, raiseExceptionOnError);
		}

		/// <summary>
		/// Exposes the enum as an int, the form that supportedDeviceSdkIdLookup and each
		/// configuration's DeviceSdkId use for comparison.
		/// </summary>
		int IDeviceConfigurationService.DeviceSdkId => (int)DeviceSdk;

		/// <summary>
		/// The manufacturer is tried first, and the brand only if that gave Unknown. For example, a
		/// manufacturer string found in no table but a brand found in one gives the brand's SDK. If
		/// neither matches, Unknown is cached and never retried.
		/// </summary>
		public DeviceSdkId DeviceSdk
		{
			get
			{
				if (!deviceSdk.HasValue)
				{
					string manufacturer = Build.Manufacturer;
					string model = Build.Model;
					deviceSdk = DeviceSdkResolver.GetDeviceSdkId(manufacturer, model);
					// Only the first string changes between the two lookups; the same model is
					// passed both times.
					if (deviceSdk == DeviceSdkId.Unknown)
					{
						var brand = Build.Brand;
						deviceSdk = DeviceSdkResolver.GetDeviceSdkId(brand, model);
					}
				}
				return deviceSdk.Value;
			}
		}

		/// <summary>
		/// The XML element is used twice: once to build the memento, and again in CreateOwner to
		/// produce the configuration that owns it.
		/// </summary>
		public IDeviceConfiguration CreateConfiguration(XElement element)
		{
			var memento = new DeviceConfigurationMemento(element);
			var dc = memento.CreateOwner(element);
			return dc;
		}

		/// <summary>
		/// Each entry pairs an integer id with a localized display name. The list keeps the order
		/// written here, which is not sorted by id.
		/// </summary>
		public IEnumerable<DeviceSdkName> SdkNames
		{
			get
			{
				if (sdkNames == null)
					sdkNames = new List<DeviceSdkName>
					{
						new DeviceSdkName(10, AppResources.Enum_DeviceSdkId_Bluebird),
						new DeviceSdkName(70, AppResources.Enum_DeviceSdkId_CipherLab),
						new DeviceSdkName(20, AppResources.Enum_DeviceSdkId_Datalogic),
						new DeviceSdkName(50, AppResources.Enum_DeviceSdkId_Honeywell),
						new DeviceSdkName(60, AppResources.Enum_DeviceSdkId_Toughpad),
						new DeviceSdkName(30, AppResources.Enum_DeviceSdkId_Emdk),
						new DeviceSdkName(80, AppResources.Enum_DeviceSdkId_Urovo),
					};
				return sdkNames;
			}
		}

		/// <summary>
		/// Maps a manufacturer or brand string to an SDK id by exact, case-insensitive match
		/// against small lowercase tables.
		/// </summary>
		class DeviceSdkResolver
		{
			public static readonly string DatalogicManufacture1 = "Datalogic_ADC_Inc";
			public static readonly string DatalogicManufacture2 = "Datalogic ADC";
			public static readonly string ZebraManufacture1 = "Motorola Solutions";
			public static readonly string ZebraManufacture2 = "Zebra Technologies";
			public static readonly string HoneywellManufacture1 = "Honeywell";
			public static readonly string HoneywellCn51Model = "CN51";
			public static readonly string GigabyteManufacture = "GIGABYTE";
			public static readonly string BluebirdManufacture1 = "Bluebird";
			public static readonly string PanasonicManufacture1 = "Panasonic";
			public static readonly string CipherLabManufacture = "cipherlab";
			public static readonly string UrovoManufacture = "urovo";

			/// <summary>
			/// The tables hold lowercased copies, so Contains can compare them directly with the
			/// lowered input. Matching is exact, so a string with extra words or spaces finds
			/// nothing.
			/// </summary>
			public static readonly string[] DataLogicManufacturers = new string[]
			{
				DatalogicManufacture1.ToLowerInvariant(), DatalogicManufacture2.ToLowerInvariant()};
			public static readonly string[] ZebraManufacturers = new string[]
			{
				ZebraManufacture1.ToLowerInvariant(), ZebraManufacture2.ToLowerInvariant()};
			public static readonly string[] HoneywellManufacturers = new string[]
			{
				HoneywellManufacture1.ToLowerInvariant()};
			public static readonly string[] GigabyteManufacturers = new string[]
			{
				GigabyteManufacture.ToLowerInvariant()};
			public static readonly string[] BluebirdManufacturers = new string[]
			{
				BluebirdManufacture1.ToLowerInvariant()};
			public static readonly string[] PanasonicManufacturers = new string[]
			{
				PanasonicManufacture1.ToLowerInvariant()};
			public static readonly string[] CipherLabManufacturers = new string[]
			{
				CipherLabManufacture.ToLowerInvariant()};
			public static readonly string[] UrovoManufacturers = new string[]
			{
				UrovoManufacture.ToLowerInvariant()};

			/// <summary>
			/// Checks the tables in a fixed order and returns the first hit. No string appears in
			/// two tables, so the order does not change the result.
			/// </summary>
			internal static DeviceSdkId GetDeviceSdkId(string manufacturer, string model)
			{
				// ToLowerInvariant makes the match ignore case without depending on culture; for
				// example "ABC Ltd" and "abc LTD" both become "abc ltd".
				var man = manufacturer.ToLowerInvariant();
				if (PanasonicManufacturers.Contains(man))
					return DeviceSdkId.Toughpad;
				if (DataLogicManufacturers.Contains(man))
					return DeviceSdkId.Datalogic;
				if (ZebraManufacturers.Contains(man))
					return DeviceSdkId.Emdk;
				if (HoneywellManufacturers.Contains(man))
					return DeviceSdkId.Honeywell;
				if (GigabyteManufacturers.Contains(man))
					return DeviceSdkId.Gigabyte;
				if (BluebirdManufacturers.Contains(man))
					return DeviceSdkId.Bluebird;
				if (CipherLabManufacturers.Contains(man))
					return DeviceSdkId.CipherLab;
				if (UrovoManufacturers.Contains(man))
					return DeviceSdkId.Urovo;

				// Returned for any string found in no table. DeviceSdk then retries with the
				// brand.
				return DeviceSdkId.Unknown;
			}
		}

		/// <summary>
		/// The int is cast to the enum without validation. Only the seven ids with a case below get
		/// a generator, and any other value, Unknown included, throws ArgumentOutOfRangeException.
		/// </summary>
		public IDeviceConfiguration GenerateDefaultDeviceConfiguration(int deviceSdkId)
		{
			var deviceSdk = (DeviceSdkId)deviceSdkId;
			IConfigurationGenerator generator = null;
			switch (deviceSdk)
			{
				case DeviceSdkId.Bluebird:
					generator = new BluebirdConfigurationGenerator();
					break;

				case DeviceSdkId.CipherLab:
					generator = new CipherLabConfigurationGenerator();
					break;

				case DeviceSdkId.Datalogic:
					generator = new DatalogicConfigurationGenerator();
					break;

				case DeviceSdkId.Emdk:
					generator = new EmdkConfigurationGenerator();
					break;

				case DeviceSdkId.Honeywell:
					generator = new HoneywellConfigurationGenerator();
					break;

				case DeviceSdkId.Toughpad:
					generator = new ToughpadConfigurationGenerator();
					break;

				case DeviceSdkId.Urovo:
					generator = new UrovoConfigurationGenerator();
					break;
			}

			if (generator == null)
				throw new ArgumentOutOfRangeException($"The specified deviceSdkId '{deviceSdkId}' is not supported. ");

			// The generator receives the scanning service chosen in Initialize, so its output
			// depends on the detected device.
			return generator.GenerateConfiguration(scanningService);
		}

		#region Device configuration UI management

		/// <summary>
		/// The instance field is built from the static array below. Static initializers finish
		/// before instance ones, so the array is already filled despite the textual order.
		/// </summary>
		private HashSet<int> supportedDeviceSdkIdLookup = new HashSet<int>(supportedDeviceSdkIds);
		/// <summary>
		/// Show and Reset go straight to configuration only for these ids. Any other detected id
		/// goes through the chooser first, even if a generator exists for it.
		/// </summary>
		private static int[] supportedDeviceSdkIds = new[]
		{
			(int)DeviceSdkId.CipherLab,
			(int)DeviceSdkId.Honeywell,
			(int)DeviceSdkId.Emdk, // Zebra
			(int)DeviceSdkId.Toughpad,
			(int)DeviceSdkId.Bluebird
		};

		/// <summary>
		/// Builds one default per SDK in a fixed order, each through
		/// GenerateDefaultDeviceConfiguration. A throw from any one of them aborts the whole list.
		/// </summary>
		public IList<IDeviceConfiguration> GenerateDeviceConfigurations()
		{
			var configurations = new List<IDeviceConfiguration>
			{
				GenerateDefaultDeviceConfiguration((int) DeviceSdkId.Bluebird),
				GenerateDefaultDeviceConfiguration((int) DeviceSdkId.CipherLab),
				GenerateDefaultDeviceConfiguration((int) DeviceSdkId.Datalogic),
				GenerateDefaultDeviceConfiguration((int) DeviceSdkId.Emdk),
				GenerateDefaultDeviceConfiguration((int) DeviceSdkId.Honeywell),
				GenerateDefaultDeviceConfiguration((int) DeviceSdkId.Toughpad),
				GenerateDefaultDeviceConfiguration((int) DeviceSdkId.Urovo)
			};
			return configurations;
		}

		/// <summary>
		/// Show the configuration object for the current device. If the device's SDK is not supported,
		/// the user is first asked to choose an SDK.
		/// </summary>
		public void ShowDeviceConfiguration(IList<IDeviceConfiguration> deviceConfigurations, Action saveAction)
		{
			// The local function captures this service together with the caller's list and
			// saveAction, so a chooser callback made later still navigates with them.
			var navigationService = Dependency.Resolve<INavigationService>();

			// If the device has a known SDK, navigate to the corresponding view.
			var sdk = (int) DeviceSdk;
			if (supportedDeviceSdkIdLookup.Contains(sdk))
			{
				NavigateToDeviceSdk(sdk);
			}
			else
			{
				// The chooser gets the local function as an Action<int>, and nothing is shown
				// until it invokes that function with the picked id.
				navigationService.Navigate(DeviceSupportRoutes.DeviceSdkChooser, (Action<int>)NavigateToDeviceSdk);
			}

			void NavigateToDeviceSdk(int sdkId)
			{
				// Only the first configuration with a matching id is used. If there is none, a
				// default is generated and appended to the caller's list, which changes that list.
				var configuration = deviceConfigurations.FirstOrDefault(x => x.DeviceSdkId == sdkId);
				if (configuration == null)
				{
					// No configuration exists for this device. Create a default config.
					configuration = Dependency.Resolve<IDeviceConfigurationService>().GenerateDefaultDeviceConfiguration(sdkId);
					deviceConfigurations.Add(configuration);
				}

				var sdkSelected = (DeviceSdkId)sdkId;
				switch (sdkSelected)
				{
					case DeviceSdkId.Bluebird:
						navigationService.Navigate(Routes.DeviceConfiguration, new BluebirdDeviceConfigurationViewModel(configuration, saveAction));
						break;

					case DeviceSdkId.CipherLab:
						navigationService.Navigate(Routes.DeviceConfiguration, new CipherLabDeviceConfigurationViewModel(configuration, saveAction));
						break;

					case DeviceSdkId.Emdk:
						navigationService.Navigate(Routes.DeviceConfiguration, new EmdkDeviceConfigurationViewModel(configuration, saveAction));
						break;

					case DeviceSdkId.Honeywell:
						navigationService.Navigate(Routes.DeviceConfiguration, new HoneywellDeviceConfigurationViewModel(configuration, saveAction));
						break;

					case DeviceSdkId.Toughpad:
						navigationService.Navigate(Routes.DeviceConfiguration, new ToughpadDeviceConfigurationViewModel(configuration, saveAction));
						break;

					case DeviceSdkId.Urovo:
						navigationService.Navigate(Routes.DeviceConfiguration, new UrovoDeviceConfigurationViewModel(configuration, saveAction));
						break;

					default:
						// Reached for any id without a view model case. By then a generated
						// default may already have been added to the list.
						throw new NotImplementedException($"DeviceConfiguration View Model not implemented for {sdkSelected}");
				}
			}
		}

		/// <summary>
		/// Chooses between a direct jump and the chooser in the same way as
		/// ShowDeviceConfiguration, but the callback resets settings instead of showing them.
		/// </summary>
		public void ResetDeviceConfiguration(IList<IDeviceConfiguration> deviceConfigurations, Action<bool> saveAction)
		{
			var navigationService = Dependency.Resolve<INavigationService>();

			var sdk = (int)DeviceSdk;
			if (supportedDeviceSdkIdLookup.Contains(sdk))
			{
				NavigateToDeviceSdk(sdk);
			}
			else
			{
				navigationService.Navigate(DeviceSupportRoutes.DeviceSdkChooser, (Action<int>)NavigateToDeviceSdk);
			}

			// Declared async void so it can be passed as an Action<int>. Callers do not wait for
			// its dialogs to finish.
			async void NavigateToDeviceSdk(int sdkId)
			{
				try
				{
					var dialogService = Dependency.Resolve<IDialogService>();
					// The format argument is a placeholder built from the enum name. For example,
					// an id with no enum member such as 99 gives "${l:Enum_DeviceSdkId_99}".
					var confirmed = await dialogService.AskOkCancelQuestionAsync(AppResources.Question_AreYouSure,
						string.Format(AppResources.Options_ResetDeviceConfigurationQuestion_Format1, $"${{l:Enum_DeviceSdkId_{(DeviceSdkId)sdkId}}}"));
					// Cancelling returns early, but the finally block still navigates back.
					if (!confirmed)
						return;

					// Replace the previous configuration's settings with the defaults.
					var newConfiguration = GenerateDefaultDeviceConfiguration(sdkId);
					// The default is generated before the lookup, so an id with no generator
					// throws before any change is made. Only Memento is replaced, so the object in
					// the caller's list keeps its identity. If no configuration matches, nothing
					// is added, but the save still runs.
					var configuration = deviceConfigurations.FirstOrDefault(x => x.DeviceSdkId == sdkId);
					if (configuration != null)
						configuration.Memento = newConfiguration.Memento;

					// Passes true to the save action. The null-conditional call allows the action
					// to be absent.
					saveAction?.Invoke(true);

					await dialogService.ShowMessageAsync("Configuration Reset");
				}
				finally
				{
					// Runs after a confirmed reset, a cancel or an exception, so the view is
					// always left.
					navigationService.GoBack();
				}
			}
		}

		/// <summary>
		/// Returns the static array itself, not the lookup set.
		/// </summary>
		public IEnumerable<int> SupportedDeviceSdkIds => supportedDeviceSdkIds;

		#endregion
	}
}
