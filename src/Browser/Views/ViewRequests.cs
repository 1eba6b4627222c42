using Calcium.Messaging;
using Lanrabex.Browser.BrowserModel;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// Asks for the tab in the payload to be selected and shown.
	/// </summary>
	public class MakeTabVisibleRequest : MessageBase<BrowserViewModel>
	{
		public MakeTabVisibleRequest(object sender, BrowserViewModel tab) : base(sender, tab)
		{
		}
	}

	/// <summary>
	/// Asks for private browsing to be switched on; a subscriber that refuses sets Cancel.
	/// </summary>
	public class PrivateBrowsingRequest : CancellableMessageBase
	{
		public bool EnablePrivateBrowsing { get; set; } = true;

		public PrivateBrowsingRequest(object sender) : base(sender, null)
		{
		}
	}

	/// <summary>
	/// Asks the loadable views to load; each loads when its own priority is less than the value.
	/// </summary>
	public class IncrementalLoadingMessage : MessageBase<int>
	{
		public int LoadIfPriorityLessThanValue => Payload;

		public IncrementalLoadingMessage(object sender, int loadIfPriorityLessThanValue) : base(sender, loadIfPriorityLessThanValue)
		{
		}
	}
}
