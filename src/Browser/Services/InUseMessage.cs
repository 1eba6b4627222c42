namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Published while the user is using the device (pressing keys, bringing the app forward).
	/// </summary>
	public class InUseMessage
	{
		public InUseMessage(object sender)
		{
			Sender = sender;
		}

		public object Sender { get; }
	}
}
