// Stand-in for the Zebra EMDK barcode API (Symbol.XamarinEMDK.Barcode): one default scanner that reads when the host triggers it.
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text;
using Symbol.XamarinEMDK;

namespace Symbol.XamarinEMDK
{
	public class EMDKBase { }

	public class EMDKResults
	{
		public enum STATUS_CODE { Success, Failure }
		public STATUS_CODE StatusCode { get; set; }
	}
}

namespace Symbol.XamarinEMDK.Barcode
{
	/// <summary>A read's result (a Java enum in the SDK).</summary>
	public sealed class ScannerResults
	{
		readonly string name;
		ScannerResults(string name) { this.name = name; }
		public override string ToString() => name;
		public static readonly ScannerResults Success = new("SUCCESS"), Failure = new("FAILURE");
	}

	public class ScannerException : Exception
	{
		public ScannerException(string message) : base(message) { }
	}

	public class BarcodeManager : EMDKBase
	{
		public enum ConnectionState { Connected, Disconnected }
		public enum DeviceIdentifier { Default, InternalImager1, BluetoothImager1, BluetoothImagerRs6000, PluggableImagerRs5000, PluggableLaser1 }

		public class ScannerConnectionEventArgs : EventArgs
		{
			public ScannerConnectionEventArgs(ScannerInfo p0, ConnectionState p1) { P0 = p0; P1 = p1; }
			public ScannerInfo P0 { get; }
			public ConnectionState P1 { get; }
		}

		/// <summary>
		/// Connection is never raised in this stub, unlike the EMDK, which reports scanners
		/// connecting and disconnecting through it.
		/// </summary>
		public event EventHandler<ScannerConnectionEventArgs> Connection;

		public IList<ScannerInfo> SupportedDevicesInfo { get; } = new List<ScannerInfo> { new ScannerInfo() };

		public Scanner GetDevice(ScannerInfo info) => new Scanner(info);
	}

	public class ScannerInfo
	{
		public enum DeviceType { Camera, Imager, Laser }
		/// <summary>
		/// Every ScannerInfo here reports the same fixed internal imager, connected and default,
		/// unlike the EMDK, whose ScannerInfo describes a scanner actually found on the device.
		/// </summary>
		public string FriendlyName { get; set; } = "2D Barcode Imager";
		public string ModelNumber { get; set; } = "SE4750";
		public bool IsDefaultScanner { get; set; } = true;
		public bool IsConnected { get; set; } = true;
		public BarcodeManager.DeviceIdentifier DeviceIdentifier { get; set; } = BarcodeManager.DeviceIdentifier.InternalImager1;
		public DeviceType Type { get; set; } = DeviceType.Imager;
		public DeviceType GetDeviceType() => Type;
	}

	public class StatusData
	{
		public enum ScannerStates { Disabled, Idle, Waiting, Scanning, Error }
		public ScannerStates State { get; set; }
		public string FriendlyName { get; set; }
	}

	public class ScanDataCollection
	{
		public enum LabelType { Undefined, Auspostal, Aztec, Bookland, Canpostal, Chinese2of5, Codabar, Code11, Code128, Code32, Code39, Code93, CompositeAb, CompositeC, Coupon, D2of5, DatabarCoupon, Datamatrix, Dutchpostal, Ean128, Ean13, Ean8, Gs1Databar, Gs1DatabarExp, Gs1DatabarLim, Hanxin, I2of5, Iata2of5, Isbt128, Jappostal, Korean3of5, Msi, Mailmark, Matrix2of5, Maxicode, Micropdf, Microqr, Ocr, Pdf417, Qrcode, Signature, Trioptic39, Tlc39, Upca, Ukpostal, Upce0, Upce1, Us4state, Us4stateFics, Usplanet, Uspostnet }

		public class ScanData
		{
			public string Data { get; set; }
			public LabelType LabelType { get; set; }
			/// <summary>
			/// Raw data here is the text re-encoded as UTF-8, unlike the EMDK, whose raw data are
			/// the bytes actually decoded from the label.
			/// </summary>
			public byte[] GetRawData() => Data == null ? null : Encoding.UTF8.GetBytes(Data);
		}

		public ScannerResults Result { get; set; }
		public IList<ScanData> Data { get; } = new List<ScanData>();
		public IList<ScanData> GetScanData() => Data;
	}

	public class Scanner
	{
		public enum TriggerTypes { Hard, SoftAlways, SoftOnce }

		public class DataEventArgs : EventArgs
		{
			public DataEventArgs(ScanDataCollection p0) { P0 = p0; }
			public ScanDataCollection P0 { get; }
		}

		public class StatusEventArgs : EventArgs
		{
			public StatusEventArgs(StatusData p0) { P0 = p0; }
			public StatusData P0 { get; }
		}

		static readonly List<Scanner> enabledScanners = new List<Scanner>();
		ScannerConfig config = new ScannerConfig();

		public Scanner(ScannerInfo info) { ScannerInfo = info; }

		public event EventHandler<DataEventArgs> Data;
		public event EventHandler<StatusEventArgs> Status;

		public ScannerInfo ScannerInfo { get; }
		public TriggerTypes TriggerType { get; set; } = TriggerTypes.Hard;
		public bool IsEnabled { get; private set; }
		public bool IsReadPending { get; private set; }

		/// <summary>The configuration last applied with SetConfig (or the defaults).</summary>
		public ScannerConfig AppliedConfig => config;

		public void Enable()
		{
			IsEnabled = true;
			lock (enabledScanners) enabledScanners.Add(this);
			RaiseStatus(StatusData.ScannerStates.Idle);
		}

		public void Disable()
		{
			IsEnabled = false;
			IsReadPending = false;
			lock (enabledScanners) enabledScanners.Remove(this);
			RaiseStatus(StatusData.ScannerStates.Disabled);
		}

		public void Release() { if (IsEnabled) Disable(); }

		public void Read()
		{
			if (!IsEnabled) throw new ScannerException("Scanner not enabled.");
			if (IsReadPending) throw new ScannerException("A read is already pending.");
			IsReadPending = true;
			RaiseStatus(StatusData.ScannerStates.Waiting);
		}

		// A cancelled read returns the scanner to Idle, reported later as the device's status callbacks are.
		public void CancelRead()
		{
			if (!IsReadPending) return;
			IsReadPending = false;
			new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() => { if (IsEnabled && !IsReadPending) RaiseStatus(StatusData.ScannerStates.Idle); });
		}

		public ScannerConfig GetConfig() => config.Clone();

		public void SetConfig(ScannerConfig value)
		{
			if (IsReadPending) throw new ScannerException("Read pending: the configuration cannot be set.");
			config = value.Clone();
		}

		internal void ResetConfig() => config = new ScannerConfig();

		void RaiseStatus(StatusData.ScannerStates state) => Status?.Invoke(this, new StatusEventArgs(new StatusData { State = state, FriendlyName = ScannerInfo.FriendlyName }));

		/// <summary>
		/// The host's trigger: the enabled scanner with a pending read decodes <paramref name="data"/>, raises
		/// Data and returns to Idle. False when no scanner is waiting for a read.
		/// </summary>
		public static bool Simulate(string data, ScanDataCollection.LabelType labelType)
		{
			Scanner scanner;
			lock (enabledScanners) scanner = enabledScanners.LastOrDefault(s => s.IsReadPending);
			if (scanner == null) return false;
			scanner.IsReadPending = false;
			var collection = new ScanDataCollection { Result = ScannerResults.Success };
			collection.Data.Add(new ScanDataCollection.ScanData { Data = data, LabelType = labelType });
			scanner.RaiseStatus(StatusData.ScannerStates.Scanning);
			scanner.Data?.Invoke(scanner, new DataEventArgs(collection));
			scanner.RaiseStatus(StatusData.ScannerStates.Idle);
			return true;
		}
	}

	/// <summary>
	/// The scanner's configuration. The parameter groups keep every value set on them by name
	/// (e.g. config.DecoderParams.Code128.Enabled), as the SDK's parameter objects do.
	/// </summary>
	public class ScannerConfig
	{
		public enum SkipOnUnSupported { None, All }
		public enum CodeIdType { None, Aim, Symbol }
		public enum DecodeAudioFeedbackMode { Both, Local, Remote, Disable }
		public enum AudioStreamType { Alarms, Media, Ringer }
		public enum DecodeLEDFeedbackMode { Both, Local, Remote, Disable }
		public enum AimType { Trigger, TimedHold, TimedRelease, PressAndRelease, ContinuousRead }
		public enum IlluminationMode { On, Off }
		public enum Inverse1DMode { Disabled, Enabled, Auto }
		public enum LinearSecurityLevel { ShortOrCodabar, LongAndShort, AllTwice, AllThrice }
		public enum OneDQuietZoneLevel { Level0, Level1, Level2, Level3 }
		public enum PicklistEx { Disabled, Hardware, Software }
		public enum PoorQualityDecodeEffortLevel { Level0, Level1, Level2, Level3 }
		public enum ViewFinderMode { Enabled, StaticReticle }
		public enum AimingPattern { On, Off }
		public enum BeamWidth { Normal, Narrow, Wide }
		public enum PowerMode { Low, Optimized, High, AlwaysOn }
		public enum VerifyCheckDigit { No, One, Two }
		public enum Isbt128ConcatMode { Never, Always, Auto }
		public enum SecurityLevel { Level0, Level1, Level2, Level3 }
		public enum UccLinkMode { LinkFlagIgnored, AlwaysLinked, AutoDiscriminate }
		public enum GS1LimitedSecurityLevel { Level1, Level2, Level3, Level4 }
		public enum HanXinInverse { Disabled, Enabled, Auto }
		public enum CheckDigitType { No, Uss, Opcc }
		public enum CheckDigitScheme { MOD_11_10, MOD_10_10 }
		public enum CheckDigit { One, Two }
		public enum Preamble { None, SysChar, CountryAndSysChar }
		public enum LcdMode { Disabled, Enabled }
		public enum AdaptiveScanning { Disable, Enable }

		public class ReaderParameters
		{
			public class ReaderSpecifics
			{
				public class ContinuousRead
				{
					public ContinuousRead(object specifics) { }
					public int DifferentSymbolTimeout { get; set; }
					public bool IsContinuousScan { get; set; }
					public int SameSymbolTimeout { get; set; }
				}
			}
		}

		public SkipOnUnSupported SkipOnUnsupported { get; set; }
		public dynamic ScanParams { get; private set; } = new Parameters();
		public dynamic ReaderParams { get; private set; } = new Parameters();
		public dynamic DecoderParams { get; private set; } = new Parameters();

		public void ResetToDefault(Scanner scanner) => scanner.ResetConfig();

		internal ScannerConfig Clone() => new ScannerConfig
		{
			SkipOnUnsupported = SkipOnUnsupported,
			ScanParams = ((Parameters)ScanParams).Clone(),
			ReaderParams = ((Parameters)ReaderParams).Clone(),
			DecoderParams = ((Parameters)DecoderParams).Clone()
		};

		/// <summary>A parameter group: keeps what is set; an unset group read returns a new group.</summary>
		public class Parameters : DynamicObject
		{
			readonly Dictionary<string, object> values = new Dictionary<string, object>();

			/// <summary>
			/// Any member name is accepted here, and reading one never set gives an empty group
			/// rather than a default value, unlike the EMDK's typed parameter objects, whose
			/// members are fixed and start with the scanner's defaults.
			/// </summary>
			public override bool TrySetMember(SetMemberBinder binder, object value) { values[binder.Name] = value; return true; }

			public override bool TryGetMember(GetMemberBinder binder, out object result)
			{
				if (!values.TryGetValue(binder.Name, out result))
					values[binder.Name] = result = new Parameters();
				return true;
			}

			internal Parameters Clone()
			{
				var copy = new Parameters();
				foreach (var pair in values)
					copy.values[pair.Key] = pair.Value is Parameters p ? p.Clone() : pair.Value;
				return copy;
			}
		}
	}
}
