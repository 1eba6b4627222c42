/*
 * Builds a fresh EMDK device configuration from a new, empty DeviceConfigurationMemento and a new
 * list of default decoders, each with its own new memento. Nothing is cached, so each call returns
 * objects that no other configuration shares. The interface method and the public method produce
 * the same result and differ only in their declared return type.
 */
using System.Collections.Generic;
using Lanrabex.Browser.Enterprise;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.DeviceModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk;

internal class EmdkConfigurationGenerator : IConfigurationGenerator {
	#region IConfigurationGenerator Members

	/// <summary>
	/// The decoder list is built before the configuration because the EmdkDeviceConfiguration
	/// constructor takes the decoders together with the memento.
	/// </summary>
	public EmdkDeviceConfiguration GetConfiguration(IBarcodeScanningService scanningService) {
		IEnumerable<IBarcodeDecoder> decoders = GetDefaultDecoders();
		DeviceConfigurationMemento memento = new DeviceConfigurationMemento();
		EmdkDeviceConfiguration configuration = new EmdkDeviceConfiguration(memento, decoders);
		return configuration;
	}

	/// <summary>
	/// Code that holds IConfigurationGenerator gets an IDeviceConfiguration, while callers of the
	/// class itself keep the concrete EmdkDeviceConfiguration.
	/// </summary>
	IDeviceConfiguration IConfigurationGenerator.GenerateConfiguration(IBarcodeScanningService scanningService) {
		return GetConfiguration(scanningService);
	}

	/// <summary>
	/// Returns a List of 42 decoders in the order they are added. Each call creates new instances,
	/// so changing the decoder settings from one call never affects another call's decoders.
	/// </summary>
	public IEnumerable<IBarcodeDecoder> GetDefaultDecoders() {
		List<IBarcodeDecoder> decoders = new List<IBarcodeDecoder>();
		// Each decoder gets its own new BarcodeDecoderMemento rather than null, so no two decoders
		// share option slots.
		decoders.Add(new BarcodeDecoders.AztecDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.Chinese2Of5Decoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.CodaBarDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.Code11Decoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.Code128Decoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.Code39Decoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.Code93Decoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.CompositeABDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.CompositeCDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.Discrete2Of5Decoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.DataMatrixDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.Ean13Decoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.Ean8Decoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.GS1DataBarDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.GS1DataBarExpandedDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.GS1DataBarLimitedDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.HanXinDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.Interleaved2Of5Decoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.Korean3Of5Decoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.MsiDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.MailmarkDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.Matrix2Of5Decoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.MaxiCodeDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.MicroPdfDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.MicroQRDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.Pdf417Decoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.PostalAustraliaDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.PostalCanadaDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.PostalDutchDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.PostalJapanDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.PostalUKDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.QRCodeDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.SignatureDecoder(new BarcodeDecoderMemento()));
		// The BarcodeDecoders qualifier is looked up from this namespace outward, so
		// Trioptic39Decoder, Tlc39Decoder and UpcaDecoder here are not the Honeywell classes with
		// similar names.
		decoders.Add(new BarcodeDecoders.Trioptic39Decoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.Tlc39Decoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.UpcaDecoder(new BarcodeDecoderMemento()));
		// UPC-E appears here as two entries, whereas the Honeywell UPC-E decoder carries E1 as its
		// Bool04 option.
		decoders.Add(new BarcodeDecoders.Upce0Decoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.Upce1Decoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.US4StateDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.US4StateFicsDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.USPlanetDecoder(new BarcodeDecoderMemento()));
		decoders.Add(new BarcodeDecoders.USPostnetDecoder(new BarcodeDecoderMemento()));
		return decoders;
	}

	#endregion
}
