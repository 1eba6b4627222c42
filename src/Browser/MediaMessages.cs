using Calcium.Messaging;
using Lanrabex.Browser.ApplicationModel;

namespace Lanrabex.Browser
{
	/// <summary>
	/// Published when the media controller is shown or hidden.
	/// </summary>
	public class MediaControllerVisibilityChangedMessage : MessageBase<ViewVisibility>
	{
		public MediaControllerVisibilityChangedMessage(object sender, ViewVisibility visibility) : base(sender, visibility)
		{
		}
	}

	/// <summary>
	/// Published when a page starts being read aloud.
	/// </summary>
	public class StartedReadingMessage : MessageBase<object>
	{
		public StartedReadingMessage(object sender) : base(sender, null)
		{
		}
	}
}
