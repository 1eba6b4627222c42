using Calcium.Messaging;

namespace Lanrabex.UI
{
	/// <summary>
	/// Published when the screen turns; the payload is the new orientation.
	/// </summary>
	public class ScreenOrientationChangedMessage : MessageBase<ScreenOrientation>
	{
		public ScreenOrientationChangedMessage(object sender, ScreenOrientation screenOrientation) : base(sender, screenOrientation)
		{
		}
	}
}
