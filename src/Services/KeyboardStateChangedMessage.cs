/*
 * Message carrying the keyboard's new open or closed state, with the publishing object as sender.
 */
using Calcium.Messaging;
using Lanrabex.Services;

namespace Lanrabex.Services
{
	public class KeyboardStateChangedMessage : MessageBase<KeyboardState>
	{
		public KeyboardStateChangedMessage(object sender, KeyboardState keyboardState)
			: base(sender, keyboardState)
		{
		}
	}
}
