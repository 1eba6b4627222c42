// Stand-in for the Honeywell AIDC SDK (Com.Honeywell.Aidc): a barcode reader that keeps its properties and reads when the host triggers it.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Com.Honeywell.Aidc
{
	public class ScannerUnavailableException : Exception
	{
		public ScannerUnavailableException(string message) : base(message) { }
	}

	public class AidcManager
	{
		/// <summary>Binds to the AIDC service and hands the manager to <paramref name="created"/>.</summary>
		public static void Create(Context context, Action<AidcManager> created) => created(new AidcManager());

		public BarcodeReader CreateBarcodeReader() => new BarcodeReader();

		public void Close() { }
	}

	public class BarcodeReadEvent : EventArgs
	{
		public string BarcodeData { get; set; }
		/// <summary>Honeywell's one-character symbology code, e.g. "j" for Code 128.</summary>
		public string CodeId { get; set; }
		public string AimId { get; set; }
		public string Timestamp { get; set; }
	}

	public class BarcodeReader
	{
		static readonly List<BarcodeReader> claimed = new List<BarcodeReader>();

		public event EventHandler<BarcodeReadEvent> BarcodeEvent;

		public string ScannerName { get; } = "N6603";
		public string FirmwareVersion { get; } = "1.0";
		public bool IsClaimed { get; private set; }
		public bool Triggered { get; private set; }

		/// <summary>The properties the reader holds, as set by SetProperty/SetProperties.</summary>
		public IDictionary<string, Java.Lang.Object> Properties { get; } = new Dictionary<string, Java.Lang.Object>();

		public IDictionary<string, Java.Lang.Object> AllDefaultProperties => new Dictionary<string, Java.Lang.Object>();

		public void SetProperties(IDictionary<string, Java.Lang.Object> properties)
		{
			foreach (var pair in properties)
				Properties[pair.Key] = pair.Value;
		}

		public void Claim()
		{
			IsClaimed = true;
			lock (claimed) if (!claimed.Contains(this)) claimed.Add(this);
		}

		public void Release()
		{
			IsClaimed = false;
			lock (claimed) claimed.Remove(this);
		}

		public void Close() => Release();

		public void SoftwareTrigger(bool state)
		{
			if (!IsClaimed) throw new ScannerUnavailableException("Reader not claimed.");
			Triggered = state;
		}

		/// <summary>
		/// The host's trigger: the claimed reader decodes <paramref name="data"/> with the given code id and
		/// raises its read event. False when no reader is claimed.
		/// </summary>
		public static bool Simulate(string data, string codeId)
		{
			BarcodeReader reader;
			lock (claimed) reader = claimed.LastOrDefault();
			if (reader == null) return false;
			reader.BarcodeEvent?.Invoke(reader, new BarcodeReadEvent { BarcodeData = data, CodeId = codeId, Timestamp = DateTime.Now.ToString("o") });
			return true;
		}
	}
}
