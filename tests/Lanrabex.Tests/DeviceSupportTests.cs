/*
 * Unit tests that build a device configuration and hand it to that make's applicator along with
 * the vendor SDK object. The configuration comes either from a make's generator or from a memento
 * plus an explicit decoder list. The tests then check the settings that reach the SDK object, or
 * the installed device recorder. Two more tests check that configuration and decoder mementos
 * survive a round trip through XML. DeviceCollection turns off parallel runs for the "Device"
 * collection, which every test class here joins.
 */
using System.Linq;
using Android.App;
using Android.OS;
using Calcium;
using Com.Cipherlab.Barcode;
using Com.Cipherlab.Barcode.Decoder;
using Com.Datalogic.Decode;
using Com.Datalogic.Decode.Configuration;
using Com.Honeywell.Aidc;
using Lanrabex.DeviceSupport;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices;
using Lanrabex.DeviceSupport.DeviceModel;
using Lanrabex.DeviceSupport.Sdks.Bluebird;
using Lanrabex.DeviceSupport.Sdks.CipherLab;
using Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01;
using Lanrabex.DeviceSupport.Sdks.Honeywell;
using Lanrabex.DeviceSupport.Sdks.Zebra.Emdk;
using Symbol.XamarinEMDK.Barcode;
using Xunit;

namespace Lanrabex.Tests
{
	/// <summary>The device stand-ins are process-wide, as the device is: these tests run on their own.</summary>
	[CollectionDefinition("Device", DisableParallelization = true)]
	public class DeviceCollection { }

	/// <summary>
	/// Joining the collection makes these tests share its one-at-a-time run with the app tests that
	/// use the same process-wide device objects.
	/// </summary>
	[Collection("Device")]
	public class DeviceSupportTests
	{
		/// <summary>An activity for the device services, with the app's resources set as the host sets them.</summary>
		internal static void RegisterActivity()
		{
			// The resource folder and designer type are set on every call, but only one Activity
			// is ever registered, and later calls reuse it.
			HostSettings.ResourceFolder = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources");
			HostSettings.ResourceDesignerType = typeof(Lanrabex.Browser.Resource);
			if (!Dependency.IsRegistered<Activity>())
				Dependency.Register<Activity>(new Activity());
		}

		/// <summary>
		/// Fails the test when the configuration has no decoder with that native id, instead of
		/// returning null. A decoder of another type throws InvalidCastException.
		/// </summary>
		static T Decoder<T>(IDeviceConfiguration configuration, int id) where T : class
		{
			Assert.True(configuration.TryGetDecoderWithNativeId(id, out var decoder));
			return (T)decoder;
		}

		[Fact]
		public void ZebraConfigurationReachesTheScannerThroughSetConfig()
		{
			// The generator's defaults come with its full decoder list. Turning off Code128 and
			// vibration gives changed values to check beside an untouched default such as Ean13.
			var configuration = new EmdkConfigurationGenerator().GetConfiguration(null);
			Decoder<IBarcodeDecoder>(configuration, (int)EmdkDecoderId.Code128).Enabled = false;
			configuration.BarcodeVibrate = false;
			var scanner = new Symbol.XamarinEMDK.Barcode.BarcodeManager().GetDevice(new ScannerInfo());

			new EmdkSettingsApplicator().ConfigureReader(configuration, scanner, true);

			// Read through dynamic, so the nested DecoderParams and ScanParams members are
			// resolved at run time.
			dynamic applied = scanner.AppliedConfig;
			Assert.False((bool)applied.DecoderParams.Code128.Enabled);
			Assert.True((bool)applied.DecoderParams.Ean13.Enabled);
			// The configuration's BarcodeVibrate maps onto the scanner's DecodeHapticFeedback.
			Assert.False((bool)applied.ScanParams.DecodeHapticFeedback);
		}

		[Fact]
		public void HoneywellConfigurationReachesTheReaderAndAMissingDecoderIsSwitchedOff()
		{
			var aztec = new Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.AztecDecoder { MinimumLength = 5 };
			// The configuration lists only Aztec. Codabar, which it does not list, must still be
			// written to the reader, switched off.
			var configuration = new HoneywellDeviceConfiguration(new DeviceConfigurationMemento(), new IBarcodeDecoder[] { aztec });
			var reader = new BarcodeReader();

			new HoneywellSettingsApplicator().ConfigureReader(configuration, reader, true);

			Assert.True((bool)reader.Properties["DEC_AZTEC_ENABLED"]);
			// MinimumLength 5 arrives as the integer property DEC_AZTEC_MIN_LENGTH = 5.
			Assert.Equal(5, (int)reader.Properties["DEC_AZTEC_MIN_LENGTH"]);
			Assert.False((bool)reader.Properties["DEC_CODABAR_ENABLED"]);
		}

		[Fact]
		public void CipherLabConfigurationReachesTheReaderManager()
		{
			var configuration = new CipherLabConfigurationGenerator().GetConfiguration(null);
			Decoder<IBarcodeDecoder>(configuration, (int)CipherLabDecoderId.Aztec).Enabled = false;
			// Stored<T> reads back the parameter object the applicator saved on this manager.
			var manager = ReaderManager.InitInstance(Application.Context);

			new CipherLabConfigurationApplicator().ConfigureReader(configuration, manager, true);

			Assert.Equal(Enable_State.False, manager.Stored<Com.Cipherlab.Barcode.Decoderparams.Aztec>().Enable);
			Assert.Equal(Enable_State.True, manager.Stored<Com.Cipherlab.Barcode.Decoderparams.QRCode>().Enable);
			// The applicator also stores the reader's user preferences, not only the decoder
			// parameters.
			Assert.NotNull(manager.Stored<Com.Cipherlab.Barcode.Decoderparams.UserPreference>());
		}

		[Fact]
		public void BluebirdConfigurationReachesTheDeviceServiceAsParameterBroadcasts()
		{
			RegisterActivity();
			var device = BluebirdDevice.Install();
			var configuration = new BluebirdConfigurationGenerator().GetConfiguration(null);
			Decoder<IBarcodeDecoder>(configuration, (int)BluebirdDecoderId.Code128).Enabled = false;

			// The reader here is the integer 1 rather than an SDK object. The settings leave as
			// broadcasts that the installed device records.
			new BluebirdConfigurationApplicator().ConfigureReader(configuration, 1, true);
			// The broadcasts are queued, so the looper must be pumped before the recorded
			// parameters exist.
			Looper.Pump();

			// Bluebird parameters are strings: "0" for the disabled Code128, and "1" for Ean13,
			// which keeps its default.
			Assert.Equal("0", device.Parameters[BluebirdApi.SYMBOLOGY_CODE128]);
			Assert.Equal("1", device.Parameters[BluebirdApi.SYMBOLOGY_EAN13]);
		}

		[Fact]
		public void DatalogicConfigurationReachesTheScannerPropertiesThroughJni()
		{
			DatalogicDevice.Install();
			var code39 = new Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders.Code39Decoder { Enabled = false, FullAscii = true, Length1 = 4 };
			var configuration = new DatalogicDeviceConfiguration(new DeviceConfigurationMemento(), new IBarcodeDecoder[] { code39 });
			var manager = new Com.Datalogic.Decode.BarcodeManager();

			// The properties are edited through the manager's ScannerProperties, and the test
			// reads back the values the installed device received, by symbology and field name.
			new DatalogicConfigurationApplicator().ApplyConfiguration(configuration, ScannerProperties.Edit(manager), true);

			Assert.Equal(false, DatalogicDevice.Property("code39", "enable"));
			Assert.Equal(true, DatalogicDevice.Property("code39", "fullAscii"));
			Assert.Equal(4, DatalogicDevice.Property("code39", "length1"));
		}

		[Fact]
		public void DatalogicConfigurationAppliesMicroQr()
		{
			DatalogicDevice.Install();
			var microQr = new Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders.MicroQRDecoder { Enabled = false, Length1 = 7 };
			var configuration = new DatalogicDeviceConfiguration(new DeviceConfigurationMemento(), new IBarcodeDecoder[] { microQr });

			new DatalogicConfigurationApplicator().ApplyConfiguration(configuration, ScannerProperties.Edit(new Com.Datalogic.Decode.BarcodeManager()), true);

			// Micro QR is stored under the "microQr" key with its own enable and length1 fields.
			Assert.Equal(false, DatalogicDevice.Property("microQr", "enable"));
			Assert.Equal(7, DatalogicDevice.Property("microQr", "length1"));
		}

		[Fact]
		public void ConfigurationSurvivesItsXmlWithDecodersRebuiltByType()
		{
			var configuration = new EmdkConfigurationGenerator().GetConfiguration(null);
			configuration.BeamTimerMS = 9000;
			Decoder<IBarcodeDecoder>(configuration, (int)EmdkDecoderId.Code39).Enabled = false;

			var element = configuration.ToXElement();
			// The memento read from the XML element rebuilds the concrete configuration type it
			// names. The test checks that type, the 9000 ms timer, the decoder count, and Code39's
			// disabled state and class.
			var copy = new DeviceConfigurationMemento(element).CreateOwner(element);

			var emdk = Assert.IsType<EmdkDeviceConfiguration>(copy);
			Assert.Equal(9000, emdk.BeamTimerMS);
			Assert.Equal(configuration.BarcodeDecoderDictionary.Count, emdk.BarcodeDecoderDictionary.Count);
			Assert.False(Decoder<IBarcodeDecoder>(emdk, (int)EmdkDecoderId.Code39).Enabled);
			Assert.IsType<Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders.Code39Decoder>(Decoder<IBarcodeDecoder>(emdk, (int)EmdkDecoderId.Code39));
		}

		[Fact]
		public void DecoderRedundancySurvivesItsXml()
		{
			// Redundancy is set to true so the copy's true can only come from the XML.
			var memento = new BarcodeDecoderMemento { OriginatorTypeName = "Code39", DecoderId = 8, Redundancy = true };

			var copy = new BarcodeDecoderMemento(memento.ToXElement());

			Assert.True(copy.Redundancy);
		}
	}
}
