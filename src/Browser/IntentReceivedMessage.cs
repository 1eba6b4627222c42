using Android.Content;
using Calcium.Messaging;

namespace Lanrabex.Browser
{
	/// <summary>
	/// Published when the activity receives an intent; the payload is the intent.
	/// </summary>
	public class IntentReceivedMessage : MessageBase<Intent>
	{
		public IntentReceivedMessage(Intent intent) : base(null, intent)
		{
		}
	}
}
