using System.Collections.Generic;

namespace Lanrabex.Browser.NfcModel
{
	/// <summary>
	/// A tag read by the device's NFC reader, with its records.
	/// </summary>
	public class NfcTag
	{
		public string Id { get; set; }

		public IList<NfcRecord> Records { get; set; } = new List<NfcRecord>();
	}
}
