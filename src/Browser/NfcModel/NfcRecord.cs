namespace Lanrabex.Browser.NfcModel
{
	public class NfcRecord
	{
		public string Id { get; set; }

		/// <summary>
		/// The record text.
		/// </summary>
		public string Payload { get; set; }

		/// <summary>
		/// The record's type name format (Android's record.Tnf).
		/// </summary>
		public string RecordType { get; set; }
	}
}
