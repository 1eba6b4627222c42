// The scanner trigger of whichever device stand-in the app has opened (for the host's "scan <data> [symbology]").
using System;
using System.Linq;
using System.Reflection;

namespace Vendors
{
	public static class DeviceScan
	{
		/// <summary>
		/// Starts the device-side services the stand-ins answer from: Bluebird's barcode service (broadcasts) and the
		/// Java classes of Datalogic and of the Urovo DeviceManager (JNI). The host calls it once the application exists.
		/// </summary>
		public static void Install()
		{
			Lanrabex.DeviceSupport.Sdks.Bluebird.BluebirdDevice.Install();
			Com.Datalogic.Decode.DatalogicDevice.Install();
			Android.Device.UrovoDevice.Install();
		}

		/// <summary>
		/// Delivers <paramref name="data"/> through the first opened vendor scanner. <paramref name="symbology"/> is a name
		/// such as "Code128", "Ean13", "QRCode" (each vendor's own spelling, case ignored; default Code 128), or a
		/// one-letter Honeywell code id. False when no scanner is open.
		/// </summary>
		public static bool Simulate(string data, string symbology = null)
		{
			var name = symbology ?? "Code128";
			var honeywell = name.Length == 1 ? name : Member<string>(typeof(DeviceScan), "H" + name) ?? "j";
			return Symbol.XamarinEMDK.Barcode.Scanner.Simulate(data, Enum.TryParse<Symbol.XamarinEMDK.Barcode.ScanDataCollection.LabelType>(name, true, out var label) ? label : Symbol.XamarinEMDK.Barcode.ScanDataCollection.LabelType.Code128)
				|| Com.Honeywell.Aidc.BarcodeReader.Simulate(data, honeywell)
				|| Com.Cipherlab.Barcode.ReaderManager.Simulate(data, Member<Com.Cipherlab.Barcode.Decoder.BcDecodeType>(typeof(Com.Cipherlab.Barcode.Decoder.BcDecodeType), name) ?? Com.Cipherlab.Barcode.Decoder.BcDecodeType.Code128)
				|| Lanrabex.DeviceSupport.Sdks.Bluebird.BluebirdDevice.Simulate(data, Member<int?>(typeof(Lanrabex.DeviceSupport.Sdks.Bluebird.BluebirdApi), "SYMBOLOGY_" + name) ?? Lanrabex.DeviceSupport.Sdks.Bluebird.BluebirdApi.SYMBOLOGY_CODE128)
				|| Com.Datalogic.Decode.DatalogicDevice.Simulate(data, name.ToUpperInvariant())
				|| Com.Panasonic.Toughpad.Android.Api.Barcode.BarcodeReaderManager.Simulate(data, name.ToLowerInvariant())
				|| Android.Device.ScanManager.Simulate(data, Member<Android.Device.Scanner.Configuration.Symbology?>(typeof(Android.Device.Scanner.Configuration.Symbology), name) ?? Android.Device.Scanner.Configuration.Symbology.Code128);
		}

		// Honeywell code ids of common symbologies.
		const string HCode128 = "j", HCode39 = "b", HCode93 = "a", HEan13 = "c", HEan8 = "w", HUpca = "E", HQRCode = "x", HDataMatrix = "q", HPdf417 = "m", HAztec = "z";

		static T Member<T>(Type type, string name)
		{
			var member = type.GetMembers(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
				.FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase) && m is FieldInfo);
			return member is FieldInfo f ? (T)f.GetValue(null) : default;
		}
	}
}
