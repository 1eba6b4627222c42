using Calcium.Messaging;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// A media button (play, next ...) went down or up.
	/// </summary>
	public class MediaButtonEvent : MessageBase<(MediaButton, KeyAction)>
	{
		public MediaButtonEvent(object sender, (MediaButton, KeyAction) payload) : base(sender, payload)
		{
		}
	}
}
