// Stand-in for the Panasonic Toughpad API (Com.Panasonic.Toughpad.Android.Api, .Barcode): one barcode reader that reads when the host triggers it.
using System;
using System.Collections.Generic;
using Android.Content;
using Com.Panasonic.Toughpad.Android.Api.Barcode;

namespace Com.Panasonic.Toughpad.Android.Api
{
	public interface IToughpadApiListener
	{
		void OnApiConnected(int p0);
		void OnApiDisconnected();
	}

	public static class ToughpadApi
	{
		static IToughpadApiListener listener;

		public static bool IsAlreadyInitialized => listener != null;

		/// <summary>Connects to the Toughpad service and calls OnApiConnected with the API version.</summary>
		public static void Initialize(Context context, IToughpadApiListener apiListener)
		{
			listener = apiListener;
			listener.OnApiConnected(1);
		}

		public static void Destroy()
		{
			var l = listener;
			listener = null;
			BarcodeReaderManager.Reader.Reset();
			l?.OnApiDisconnected();
		}
	}
}

namespace Com.Panasonic.Toughpad.Android.Api.Barcode
{
	public interface IBarcodeListener
	{
		void OnRead(IBarcodeReader p0, BarcodeData p1);
	}

	public class BarcodeData
	{
		public BarcodeData(string textData, string symbology) { TextData = textData; Symbology = symbology; }
		public string TextData { get; }
		/// <summary>The reader's symbology name, e.g. "code128".</summary>
		public string Symbology { get; }
		/// <summary>
		/// Binary data here is only the text re-encoded as UTF-8, so a label whose bytes are not
		/// text cannot be represented, unlike the Toughpad API, whose binary data are the bytes
		/// actually decoded.
		/// </summary>
		public byte[] GetBinaryData() => TextData == null ? null : System.Text.Encoding.UTF8.GetBytes(TextData);
	}

	public interface IBarcodeReader
	{
		string DeviceName { get; }
		string DeviceFirmwareVersion { get; }
		bool IsEnabled { get; }
		bool IsHardwareTriggerAvailable { get; }
		bool HardwareTriggerEnabled { get; set; }
		void Enable(long timeout);
		void Disable();
		void AddBarcodeListener(IBarcodeListener listener);
		void RemoveBarcodeListener(IBarcodeListener listener);
		void PressSoftwareTrigger(bool press);
	}

	public static class BarcodeReaderManager
	{
		internal static readonly StandInReader Reader = new StandInReader();

		public static IList<IBarcodeReader> BarcodeReaders => ToughpadApi.IsAlreadyInitialized ? new List<IBarcodeReader> { Reader } : null;

		/// <summary>
		/// The host's trigger: the enabled reader decodes <paramref name="data"/> and calls its listeners.
		/// False when the reader is not enabled.
		/// </summary>
		public static bool Simulate(string data, string symbology) => Reader.Read(data, symbology);

		internal sealed class StandInReader : IBarcodeReader
		{
			readonly List<IBarcodeListener> listeners = new List<IBarcodeListener>();
			public string DeviceName => "Toughpad Barcode Reader";
			public string DeviceFirmwareVersion => "1.0";
			public bool IsEnabled { get; private set; }
			public bool IsHardwareTriggerAvailable => true;
			public bool HardwareTriggerEnabled { get; set; }
			public bool TriggerPressed { get; private set; }
			public void Enable(long timeout) => IsEnabled = true;
			public void Disable() => IsEnabled = false;
			public void AddBarcodeListener(IBarcodeListener listener) { lock (listeners) if (!listeners.Contains(listener)) listeners.Add(listener); }
			public void RemoveBarcodeListener(IBarcodeListener listener) { lock (listeners) listeners.Remove(listener); }
			public void PressSoftwareTrigger(bool press) => TriggerPressed = press;

			internal void Reset() { IsEnabled = false; lock (listeners) listeners.Clear(); }

			internal bool Read(string data, string symbology)
			{
				if (!IsEnabled) return false;
				IBarcodeListener[] targets;
				lock (listeners) targets = listeners.ToArray();
				foreach (var l in targets)
					l.OnRead(this, new BarcodeData(data, symbology));
				return targets.Length > 0;
			}
		}
	}
}
