using Calcium.Messaging;

namespace Lanrabex.Browser.HtmlAppModel
{
	/// <summary>
	/// Published when HTML apps are installed or removed.
	/// </summary>
	public class HtmlAppsChangedMessage : MessageBase<object>
	{
		public HtmlAppsChangedMessage(object sender) : base(sender, null)
		{
		}
	}
}
