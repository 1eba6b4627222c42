using System.Collections.Generic;
using Calcium.Messaging;
using Lanrabex.Browser.ApplicationModel;

namespace Lanrabex.Browser.BrowserModel
{
	/// <summary>
	/// Published by a browser view model once it has navigated; the payload is the view model.
	/// </summary>
	public class BrowserNavigatedMessage : MessageBase<BrowserViewModel>
	{
		public BrowserNavigatedMessage(object sender, BrowserViewModel payload) : base(sender, payload)
		{
		}
	}

	/// <summary>
	/// Published when the browsing history has been deleted.
	/// </summary>
	public class HistoryDeletedMessage : MessageBase<object>
	{
		public HistoryDeletedMessage(object sender) : base(sender, null)
		{
		}
	}

	/// <summary>
	/// Asks the recipient to read its page aloud; the other tabs stop reading.
	/// </summary>
	public class ReadPageMessage : KnownRecipientMessage<BrowserViewModel>
	{
		public ReadPageMessage(BrowserViewModel recipient) : base(recipient)
		{
		}
	}

	/// <summary>
	/// Asks for the given urls to be opened, each in a tab.
	/// </summary>
	public class OpenPagesRequest : MessageBase<IEnumerable<string>>
	{
		public IEnumerable<string> Urls => Payload;

		public OpenPagesRequest(object sender, IEnumerable<string> urls) : base(sender, urls)
		{
		}
	}

	/// <summary>
	/// Asks for a search for the text in the payload.
	/// </summary>
	public class BrowserSearchRequest : MessageBase<string>
	{
		public BrowserSearchRequest(object sender, string searchText) : base(sender, searchText)
		{
		}
	}
}
