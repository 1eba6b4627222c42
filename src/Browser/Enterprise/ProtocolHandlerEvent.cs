namespace Lanrabex.Browser.Enterprise
{
	/// <summary>
	/// Published for a URL of an app protocol, e.g. "IndustrialBrowserConfiguration:data", which
	/// gives Protocol "IndustrialBrowserConfiguration" and UrlWithoutProtocol "data".
	/// </summary>
	public class ProtocolHandlerEvent
	{
		public ProtocolHandlerEvent(object sender, string url)
		{
			Sender = sender;
			int colonIndex = url.IndexOf(':');
			Protocol = colonIndex < 0 ? url : url.Substring(0, colonIndex);
			UrlWithoutProtocol = colonIndex < 0 ? string.Empty : url.Substring(colonIndex + 1);
		}

		public object Sender { get; }

		public string Protocol { get; }

		public string UrlWithoutProtocol { get; }
	}
}
