namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// The user has entered the Passcode correctly into the PasscodeEntry.
	/// </summary>
	public class PasscodeEnteredCorrectlyMessage
	{
		/// <summary>
		/// The object that sent the message.
		/// </summary>
		public object Sender { get; private set; }

		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		/// <param name="sender">The object that sent the message.</param>
		public PasscodeEnteredCorrectlyMessage(object sender)
		{
			// Lets subscribers ignore messages they published themselves.
			Sender = sender;
		}
	}
}
