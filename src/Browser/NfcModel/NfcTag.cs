using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.Nfc;

namespace Lanrabex.Browser.NfcModel
{
	/// <summary>
	/// A tag read by the device's NFC reader, with its records.
	/// </summary>
	public class NfcTag
	{
		public string Id { get; set; }

		public IList<NfcRecord> Records { get; set; } = new List<NfcRecord>();

		/// <summary>
		/// The tag an NFC intent (NDEF, tech or tag discovered) carries, or null for any other intent. A text record's
		/// payload is its text (after the status byte and language code); other payloads are read as UTF-8.
		/// </summary>
		public static NfcTag FromIntent(Intent intent)
		{
			if (intent?.Action != NfcAdapter.ActionNdefDiscovered && intent?.Action != NfcAdapter.ActionTechDiscovered && intent?.Action != NfcAdapter.ActionTagDiscovered)
			{
				return null;
			}

			string Hex(byte[] bytes) => bytes == null ? null : BitConverter.ToString(bytes).Replace("-", "");
			var tag = new NfcTag { Id = Hex(intent.GetByteArrayExtra(NfcAdapter.ExtraId)) };
			foreach (var record in (intent.GetParcelableArrayExtra(NfcAdapter.ExtraNdefMessages) ?? new Android.OS.IParcelable[0]).OfType<NdefMessage>().SelectMany(m => m.GetRecords()))
			{
				var payload = record.GetPayload();
				bool text = record.Tnf == NdefRecord.TnfWellKnown && record.GetTypeInfo().SequenceEqual(NdefRecord.RtdText) && payload.Length > 0;
				int skip = text ? 1 + (payload[0] & 0x3F) : 0;
				tag.Records.Add(new NfcRecord { Id = Hex(record.GetId()), Payload = Encoding.UTF8.GetString(payload, skip, payload.Length - skip), RecordType = record.Tnf.ToString() });
			}

			return tag;
		}
	}
}
