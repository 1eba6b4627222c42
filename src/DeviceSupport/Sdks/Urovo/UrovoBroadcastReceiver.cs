/*
 * Receives scan broadcasts and passes each result to a listener, and separately maps a numeric
 * symbology type to a UrovoDecoderId through a fixed table. OnReceive reads the intent extras and
 * forwards the type byte and the decoded string to the IUrovoListener given at construction.
 * GetBarcodeType is a static lookup that needs no instance.
 */
using Android.Content;
using Android.Device;
using Android.Device.Scanner.Configuration;
using System;
using System.Collections.Generic;

namespace Lanrabex.DeviceSupport.Sdks.Urovo
{
	class UrovoBroadcastReceiver : BroadcastReceiver
	{
		/// <summary>
		/// Set once by the constructor with no null check, and called for every broadcast, so a
		/// null listener fails at the first scan.
		/// </summary>
		private readonly IUrovoListener listener;
		/// <summary>
		/// Shared by all instances. CompositeCcAb and CompositeCcC both map to Composite, so the
		/// table cannot be reversed uniquely.
		/// </summary>
		private static readonly Dictionary<Symbology, UrovoDecoderId> idMappings = new Dictionary<Symbology, UrovoDecoderId>
		{
			{ Symbology.PostalAustralian, UrovoDecoderId.AustralianPostal },
			{ Symbology.Aztec, UrovoDecoderId.Aztec },
			{ Symbology.Chinese25, UrovoDecoderId.Chinese2Of5 },
			{ Symbology.Codabar, UrovoDecoderId.Codabar },
			{ Symbology.Code11, UrovoDecoderId.Code11 },
			{ Symbology.Code128, UrovoDecoderId.Code128 },
			{ Symbology.Code39, UrovoDecoderId.Code39 },
			{ Symbology.Code93, UrovoDecoderId.Code93 },
			{ Symbology.CompositeCcAb, UrovoDecoderId.Composite },
			{ Symbology.CompositeCcC, UrovoDecoderId.Composite },
			{ Symbology.Datamatrix, UrovoDecoderId.DataMatrix },
			{ Symbology.Gs1128, UrovoDecoderId.GS1128 },
			{ Symbology.Ean13, UrovoDecoderId.Ean13 },
			{ Symbology.Ean8, UrovoDecoderId.Ean8 },
			{ Symbology.Gs114, UrovoDecoderId.GS1DataBar14 },
			{ Symbology.Gs1Exp, UrovoDecoderId.GS1DataBarExpanded },
			{ Symbology.Gs1Limit, UrovoDecoderId.GS1DataBarLimited },
			{ Symbology.Interleaved25, UrovoDecoderId.Interleaved2Of5 },
			{ Symbology.PostalJapan, UrovoDecoderId.JapanPostal },
			{ Symbology.Matrix25, UrovoDecoderId.Matrix2Of5 },
			{ Symbology.Maxicode, UrovoDecoderId.MaxiCode },
			{ Symbology.Micropdf417, UrovoDecoderId.MicroPdf417 },
			{ Symbology.Msi, UrovoDecoderId.Msi },
			{ Symbology.Pdf417, UrovoDecoderId.Pdf417 },
			{ Symbology.Qrcode, UrovoDecoderId.QRCode },
			{ Symbology.Trioptic, UrovoDecoderId.TriopticCode39 },
			{ Symbology.PostalRoyalmail, UrovoDecoderId.UKPostal },
			{ Symbology.Upca, UrovoDecoderId.Upca },
			{ Symbology.Upce, UrovoDecoderId.Upce0 },
			{ Symbology.Upce1, UrovoDecoderId.Upce1 },
			{ Symbology.PostalUpufics, UrovoDecoderId.UpuFicsPostal },
			{ Symbology.PostalPlanet, UrovoDecoderId.USPlanet},
			{ Symbology.PostalPostnet, UrovoDecoderId.USPostnet },
			{ Symbology.Postal4state, UrovoDecoderId.UspsPostal }
		};

		public UrovoBroadcastReceiver(IUrovoListener listener)
		{
			this.listener = listener;
		}

		/// <summary>
		/// The int reaches Symbology by way of Java.Lang.Object. A symbology missing from the table
		/// leaves the out value at default(UrovoDecoderId), so it returns the enum's zero value
		/// instead of throwing.
		/// </summary>
		internal static UrovoDecoderId GetBarcodeType(int type)
		{
			var symbology = (Symbology)(Java.Lang.Object)type;
			idMappings.TryGetValue(symbology, out UrovoDecoderId decoderId);
			return decoderId;
		}

		public override void OnReceive(Context context, Intent intent)
		{
			var data = intent.GetByteArrayExtra("barcode");
			var offset = intent.GetIntExtra("length", 0);
			// Absent extras fall back to their defaults: the type to 0 and the string to null.
			// Both go to the listener unchecked.
			var barcodeType = intent.GetByteExtra("barcodeType", (sbyte)0);
			var barcodeString = intent.GetStringExtra("barcode_string");
			// The listener gets the raw sbyte type, which is not run through GetBarcodeType here.
			listener.OnScanned(barcodeType, barcodeString);
		}
	}
}
