// Stand-in for the CipherLab barcode SDK (Com.Cipherlab.Barcode): the ReaderManager keeps what Set_* is given, scans arrive as the PASS_DATA_2_APP broadcast.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Com.Cipherlab.Barcode.Decoder;
using Com.Cipherlab.Barcode.Decoderparams;

namespace Com.Cipherlab.Barcode
{
	public class ReaderManager
	{
		public const string ActionData = "com.cipherlab.barcodebaseapi.PASS_DATA_2_APP", ActionConnected = "com.cipherlab.barcodebaseapi.SERVICE_CONNECTED";
		static ReaderManager instance;
		readonly Context context;
		readonly Dictionary<Type, SdkParameters> stored = new Dictionary<Type, SdkParameters>();

		ReaderManager(Context context) { this.context = context; }

		/// <summary>Connects to the barcode service, which announces itself with SERVICE_CONNECTED.</summary>
		public static ReaderManager InitInstance(Context context)
		{
			instance = new ReaderManager(context);
			context.SendBroadcast(new Intent(ActionConnected));
			return instance;
		}

		public BcReaderType ReaderType { get; set; } = BcReaderType.Se4750sr2d;
		public string LastError { get; private set; } = "Success";
		public bool Active { get; private set; } = true;
		public string GetAPIVersion() => "1.0.0";

		/// <summary>The parameters last stored with a Set_* call, by type (null when never set).</summary>
		public T Stored<T>() where T : SdkParameters => stored.TryGetValue(typeof(T), out var p) ? (T)p : null;

		ClResult Set(SdkParameters value) { stored[value.GetType()] = value.Copy(); LastError = "Success"; return ClResult.SOk; }
		ClResult Get(SdkParameters target) { if (stored.TryGetValue(target.GetType(), out var p)) p.CopyTo(target); return ClResult.SOk; }

		public ClResult Set_Symbology(ISymbologyInterface symbology) => Set((SdkParameters)symbology);
		public ClResult Get_Symbology(ISymbologyInterface symbology) => Get((SdkParameters)symbology);
		public ClResult Set_UserPreferences(UserPreference value) => Set(value);
		public ClResult Get_UserPreferences(UserPreference value) => Get(value);
		public ClResult Set_ReaderOutputConfiguration(ReaderOutputConfiguration value) => Set(value);
		public ClResult Get_ReaderOutputConfiguration(ReaderOutputConfiguration value) => Get(value);
		public ClResult Set_NotificationParams(NotificationParams value) => Set(value);
		public ClResult Get_NotificationParams(NotificationParams value) => Get(value);

		public ClResult ResetReaderToDefault() { stored.Clear(); return ClResult.SOk; }
		public ClResult SetActive(bool active) { Active = active; return ClResult.SOk; }
		public ClResult SoftScanTrigger() => ClResult.SOk;
		public void Release() { if (instance == this) instance = null; }

		/// <summary>
		/// The host's trigger: the connected, active reader decodes <paramref name="data"/> and broadcasts it
		/// as the barcode service does. False when no reader is connected.
		/// </summary>
		public static bool Simulate(string data, BcDecodeType type)
		{
			var manager = instance;
			if (manager == null || !manager.Active) return false;
			var intent = new Intent(ActionData);
			intent.PutExtra("Decoder_CodeType", type.Value);
			intent.PutExtra("Decoder_Data", data);
			manager.context.SendBroadcast(intent);
			return true;
		}
	}
}
