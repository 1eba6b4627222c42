using Calcium.Messaging;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Published when pages are allowed or no longer allowed to keep cookies.
	/// </summary>
	public class AcceptsCookiesChangedEvent : MessageBase<bool>
	{
		public AcceptsCookiesChangedEvent(object sender, bool acceptsCookies) : base(sender, acceptsCookies)
		{
		}
	}
}
