using System.Collections.Generic;

namespace Lanrabex.Browser.NfcModel
{
	/// <summary>
	/// The tag as the page's nfc.onTagReceived listeners see it; Handled comes back set when a
	/// listener took care of it.
	/// </summary>
	public class JSTagReceivedEventArgs
	{
		public JSTagReceivedEventArgs() { }

		public JSTagReceivedEventArgs(NfcTag tag)
		{
			Id = tag.Id;
			Records = tag.Records;
		}

		public string Id { get; set; }

		public IList<NfcRecord> Records { get; set; }

		public bool Handled { get; set; }
	}
}
