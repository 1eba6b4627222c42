/*
 * Builds the starting configuration for Bluebird devices. GetDefaultDecodersStatic creates a new
 * list of decoder objects, and GetConfiguration wraps that list together with a new
 * DeviceConfigurationMemento in a BluebirdDeviceConfiguration. The IConfigurationGenerator entry
 * point forwards to GetConfiguration. No state is kept between calls, so each call returns objects
 * that no earlier result shares.
 */
using System.Collections.Generic;
using Calcium;
using Calcium.UserOptionsModel;
using Lanrabex.Browser.Enterprise;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders;
using Lanrabex.DeviceSupport.DeviceModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird
{
	/// <summary>
	/// Generates Bluebird device configuration
	/// </summary>
	internal class BluebirdConfigurationGenerator: IConfigurationGenerator
	{
		/// <summary>
		/// Instance form of GetDefaultDecodersStatic for callers holding the generator; it returns
		/// a new list on each call.
		/// </summary>
		public IList<IBarcodeDecoder> GetDefaultDecoders()
		{
			return GetDefaultDecodersStatic();
		}

		public BluebirdDeviceConfiguration GetConfiguration(IBarcodeScanningService scanningService)
		{
			var decoders = GetDefaultDecoders();
			// The memento and decoder list are created here on each call, so two configurations
			// from this generator never hold the same memento or decoder objects.
			var config = new BluebirdDeviceConfiguration(new DeviceConfigurationMemento(), decoders);
			return config;
		}


		/// <summary>
		/// Explicit interface implementation: callers through IConfigurationGenerator get the same
		/// BluebirdDeviceConfiguration, typed only as IDeviceConfiguration.
		/// </summary>
		IDeviceConfiguration IConfigurationGenerator.GenerateConfiguration(IBarcodeScanningService scanningService)
		{
			return GetConfiguration(scanningService);
		}

		/// <summary>
		/// Static, so code without a generator instance can get the same list. It returns a new
		/// List of 41 decoders in the fixed order below.
		/// </summary>
		internal static IList<IBarcodeDecoder> GetDefaultDecodersStatic()
		{
			var ret = new List<IBarcodeDecoder>();
			// Each decoder is given its own new BarcodeDecoderMemento, so no two decoders in the
			// list hold the same memento object.
			ret.Add(new AusPostDecoder(new BarcodeDecoderMemento()));
			ret.Add(new AztecDecoder(new BarcodeDecoderMemento()));
			ret.Add(new BooklandEanDecoder(new BarcodeDecoderMemento()));
			ret.Add(new ChinesePostDecoder(new BarcodeDecoderMemento()));
			ret.Add(new CodabarDecoder(new BarcodeDecoderMemento()));
			ret.Add(new Code11Decoder(new BarcodeDecoderMemento()));
			ret.Add(new Code128Decoder(new BarcodeDecoderMemento()));
			ret.Add(new Code39Decoder(new BarcodeDecoderMemento()));
			ret.Add(new Code93Decoder(new BarcodeDecoderMemento()));
			ret.Add(new CompositeDecoder(new BarcodeDecoderMemento()));
			ret.Add(new D2of5Decoder(new BarcodeDecoderMemento()));
			ret.Add(new DataMatrixDecoder(new BarcodeDecoderMemento()));
			ret.Add(new Ean13Decoder(new BarcodeDecoderMemento()));
			ret.Add(new Ean8Decoder(new BarcodeDecoderMemento()));
			ret.Add(new Gs1128Decoder(new BarcodeDecoderMemento()));
			ret.Add(new Gs1DatabarDecoder(new BarcodeDecoderMemento()));
			ret.Add(new HanXinDecoder(new BarcodeDecoderMemento()));
			ret.Add(new I2of5Decoder(new BarcodeDecoderMemento()));
			ret.Add(new Isbt128Decoder(new BarcodeDecoderMemento()));
			ret.Add(new JapanesePostDecoder(new BarcodeDecoderMemento()));
			ret.Add(new KoreanPostDecoder(new BarcodeDecoderMemento()));
			ret.Add(new Matrix25Decoder(new BarcodeDecoderMemento()));
			ret.Add(new MaxiCodeDecoder(new BarcodeDecoderMemento()));
			ret.Add(new MicroPdfDecoder(new BarcodeDecoderMemento()));
			ret.Add(new MicroQRDecoder(new BarcodeDecoderMemento()));
			ret.Add(new MsiDecoder(new BarcodeDecoderMemento()));
			ret.Add(new NetherlandsPostDecoder(new BarcodeDecoderMemento()));
			ret.Add(new Pdf417Decoder(new BarcodeDecoderMemento()));
			ret.Add(new QRCodeDecoder(new BarcodeDecoderMemento()));
			ret.Add(new SpecificDecoder(new BarcodeDecoderMemento()));
			ret.Add(new SupplementalCodeDecoder(new BarcodeDecoderMemento()));
			ret.Add(new TriopticCode39Decoder(new BarcodeDecoderMemento()));
			ret.Add(new UKPostalDecoder(new BarcodeDecoderMemento()));
			ret.Add(new UpcaDecoder(new BarcodeDecoderMemento()));
			ret.Add(new Upce1Decoder(new BarcodeDecoderMemento()));
			ret.Add(new UpceDecoder(new BarcodeDecoderMemento()));
			ret.Add(new UpuFicsPostalDecoder(new BarcodeDecoderMemento()));
			ret.Add(new UserSupplementalDecoder(new BarcodeDecoderMemento()));
			ret.Add(new USPlanetDecoder(new BarcodeDecoderMemento()));
			ret.Add(new USPostnetDecoder(new BarcodeDecoderMemento()));
			ret.Add(new Usps4StateDecoder(new BarcodeDecoderMemento()));

			// The caller gets a mutable List; adding or removing entries does not affect later
			// calls, which build a new list.
			return ret;
		}
	}
}
