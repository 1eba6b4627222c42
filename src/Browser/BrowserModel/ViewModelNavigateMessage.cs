/*
 * A message sent to one known BrowserViewModel recipient, telling it whether navigation is moving
 * to that view model or away from it.
 */
using System.Reflection;

namespace Lanrabex.Browser.BrowserModel
{
	public class ViewModelNavigateMessage : Lanrabex.Browser.ApplicationModel.KnownRecipientMessage<BrowserViewModel>
	{
		[ObfuscationAttribute(Feature = "renaming", Exclude = true)]
		internal enum NavigationDirection
		{
			To,
			From
		}
		internal NavigationDirection Direction { get; private set; }
		internal ViewModelNavigateMessage(BrowserViewModel recipient, NavigationDirection direction) : base(recipient)
		{
			Direction = direction;
		}
	}
}
