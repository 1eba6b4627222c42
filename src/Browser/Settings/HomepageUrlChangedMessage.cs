/*
 * A messenger message whose payload is the new home page URL string, along with its sender.
 */
using Calcium;
using Calcium.Messaging;
using Calcium.Services;

namespace Lanrabex.Browser.Settings
{
	internal class HomepageUrlChangedMessage : MessageBase<string>
	{
		public HomepageUrlChangedMessage(object sender, string newUrl)
			: base(sender, newUrl) { }
	}
}
