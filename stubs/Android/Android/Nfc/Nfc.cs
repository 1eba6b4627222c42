// Stand-in for Android.Nfc: what a tag intent carries (the adapter's action and extra names, NDEF messages and records),
// as Android hands a tag the device read to the activity. There is no radio: the host delivers a tag (its "nfc <text>").
using System.Text;
using Android.OS;

namespace Android.Nfc
{
	public sealed class NfcAdapter : Java.Lang.Object
	{
		public const string ActionNdefDiscovered = "android.nfc.action.NDEF_DISCOVERED";
		public const string ActionTechDiscovered = "android.nfc.action.TECH_DISCOVERED";
		public const string ActionTagDiscovered = "android.nfc.action.TAG_DISCOVERED";
		public const string ExtraNdefMessages = "android.nfc.extra.NDEF_MESSAGES";
		public const string ExtraId = "android.nfc.extra.ID";
	}

	public class NdefMessage : Java.Lang.Object, IParcelable
	{
		readonly NdefRecord[] records;
		public NdefMessage(params NdefRecord[] records) { this.records = records; }
		public NdefRecord[] GetRecords() => records;
	}

	public class NdefRecord : Java.Lang.Object, IParcelable
	{
		public const short TnfWellKnown = 1;
		public static readonly byte[] RtdText = { (byte)'T' };
		readonly byte[] type, id, payload;
		public NdefRecord(short tnf, byte[] type, byte[] id, byte[] payload) { Tnf = tnf; this.type = type ?? new byte[0]; this.id = id ?? new byte[0]; this.payload = payload ?? new byte[0]; }
		public short Tnf { get; }
		public byte[] GetTypeInfo() => type;
		public byte[] GetId() => id;
		public byte[] GetPayload() => payload;

		/// <summary>A well-known text record: a status byte (the language code's length, UTF-8), the language code, the text.</summary>
		public static NdefRecord CreateTextRecord(string languageCode, string text)
		{
			var lang = Encoding.ASCII.GetBytes(languageCode ?? "en");
			var body = Encoding.UTF8.GetBytes(text ?? "");
			var payload = new byte[1 + lang.Length + body.Length];
			payload[0] = (byte)lang.Length;
			lang.CopyTo(payload, 1);
			body.CopyTo(payload, 1 + lang.Length);
			return new NdefRecord(TnfWellKnown, RtdText, new byte[0], payload);
		}
	}
}
