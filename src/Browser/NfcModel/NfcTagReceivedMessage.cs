namespace Lanrabex.Browser.NfcModel
{
	/// <summary>
	/// Published when the device reads an NFC tag. A subscriber sets Cancel to keep the tag from
	/// the ones after it.
	/// </summary>
	public class NfcTagReceivedMessage
	{
		public NfcTagReceivedMessage(object sender, NfcTag payload)
		{
			Sender = sender;
			Payload = payload;
		}

		public object Sender { get; }

		public NfcTag Payload { get; }

		public bool Cancel { get; set; }
	}
}
