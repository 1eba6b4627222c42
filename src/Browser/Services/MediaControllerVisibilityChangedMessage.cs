/*
 * A message carrying a ViewVisibility value as its payload, passed together with the sender to
 * MessageBase.
 */
using Calcium.Messaging;
using Lanrabex.Browser.ApplicationModel;

namespace Lanrabex.Browser.Services
{
	public class MediaControllerVisibilityChangedMessage : MessageBase<ViewVisibility>
	{
		public MediaControllerVisibilityChangedMessage(object sender, ViewVisibility visibility) : base(sender, visibility)
		{
		}
	}
}
