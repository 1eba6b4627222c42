namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Published when the user's fingerprint was recognised.
	/// </summary>
	public class FingerprintAuthenticatedMessage
	{
		public FingerprintAuthenticatedMessage(object sender)
		{
			Sender = sender;
		}

		public object Sender { get; }
	}
}
