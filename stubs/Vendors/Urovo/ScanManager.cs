// Stand-in for the Urovo scanner SDK (Android.Device.ScanManager, Android.Device.Scanner.Configuration): decodes go out as the ACTION_DECODE broadcast.
using System;
using System.Collections.Generic;
using System.Text;
using Android.Content;

namespace Android.Device.Scanner.Configuration
{
	/// <summary>A Urovo symbology: the code the decode broadcast carries as its barcodeType extra.</summary>
	public readonly struct Symbology : IEquatable<Symbology>
	{
		public Symbology(int value) { Value = value; }
		public int Value { get; }
		public bool Equals(Symbology other) => Value == other.Value;
		public override bool Equals(object obj) => obj is Symbology s && Equals(s);
		public override int GetHashCode() => Value;
		public override string ToString() => Value.ToString();
		public static explicit operator Symbology(Java.Lang.Object value) => new Symbology(int.Parse(value.ToString()));

		public static readonly Symbology PostalAustralian = new(1), Aztec = new(2), Chinese25 = new(3), Codabar = new(4), Code11 = new(5), Code128 = new(6), Code39 = new(7), Code93 = new(8), CompositeCcAb = new(9), CompositeCcC = new(10), Datamatrix = new(11), Gs1128 = new(12), Ean13 = new(13), Ean8 = new(14), Gs114 = new(15), Gs1Exp = new(16), Gs1Limit = new(17), Interleaved25 = new(18), PostalJapan = new(19), Matrix25 = new(20), Maxicode = new(21), Micropdf417 = new(22), Msi = new(23), Pdf417 = new(24), Qrcode = new(25), Trioptic = new(26), PostalRoyalmail = new(27), Upca = new(28), Upce = new(29), Upce1 = new(30), PostalUpufics = new(31), PostalPlanet = new(32), PostalPostnet = new(33), Postal4state = new(34);
	}
}

namespace Android.Device
{
	using Android.Device.Scanner.Configuration;

	public class ScanManager
	{
		public const string ActionDecode = "android.intent.ACTION_DECODE_DATA";
		static readonly List<ScanManager> open = new List<ScanManager>();

		public bool ScannerOpen { get; private set; }
		public int OutputMode { get; private set; } = 1;
		public bool Decoding { get; private set; }

		public bool OpenScanner() { ScannerOpen = true; lock (open) if (!open.Contains(this)) open.Add(this); return true; }
		public bool CloseScanner() { ScannerOpen = false; lock (open) open.Remove(this); return true; }
		public bool GetScannerState() => ScannerOpen;
		public bool SwitchOutputMode(int mode) { OutputMode = mode; return true; }
		public bool StartDecode() => Decoding = ScannerOpen;
		public bool StopDecode() { Decoding = false; return true; }
		public bool ResetScannerParameters() => true;

		/// <summary>
		/// The host's trigger: the open scanner in intent output mode broadcasts the decode (ACTION_DECODE with
		/// barcode, length, barcodeType and barcode_string). False when no scanner is open.
		/// </summary>
		public static bool Simulate(string data, Symbology symbology)
		{
			ScanManager manager;
			lock (open) manager = open.Count > 0 ? open[open.Count - 1] : null;
			if (manager == null || manager.OutputMode != 0) return false;
			var bytes = Encoding.UTF8.GetBytes(data);
			var intent = new Intent(ActionDecode);
			intent.PutExtra("barcode", bytes);
			intent.PutExtra("length", bytes.Length);
			intent.PutExtra("barcodeType", (sbyte)symbology.Value);
			intent.PutExtra("barcode_string", data);
			Android.App.Application.Context.SendBroadcast(intent);
			return true;
		}
	}

	/// <summary>The Java side of the Urovo DeviceManager (reached through the JNI stand-in): keeps each setting it is given.</summary>
	public static class UrovoDevice
	{
		/// <summary>The arguments of the last call of each DeviceManager setter, by method name (e.g. "setAirplaneMode").</summary>
		public static Dictionary<string, object[]> Settings { get; } = new Dictionary<string, object[]>();

		public static void Install() => Java.Interop.JavaVM.RegisterClass("android/device/DeviceManager", (self, id, args) =>
		{
			var name = id.Substring(0, id.IndexOf('.'));
			if (name == "<init>") return new object();
			lock (Settings) Settings[name] = args;
			return id.EndsWith(")Z") ? (object)true : null;
		});
	}
}
