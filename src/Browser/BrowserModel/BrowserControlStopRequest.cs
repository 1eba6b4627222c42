using Calcium.Messaging;

namespace Lanrabex.Browser.BrowserModel
{
	/// <summary>
	/// Asks the browser control to stop loading; the payload is the browser view model that asks.
	/// </summary>
	public class BrowserControlStopRequest : MessageBase<BrowserViewModel>
	{
		public BrowserControlStopRequest(BrowserViewModel browserViewModel) : base(browserViewModel, browserViewModel)
		{
		}
	}
}
