using Calcium.Messaging;

namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Published when a download finished; the payload describes the transfer.
	/// </summary>
	public class DownloadCompleteMessage : MessageBase<TransferInfo>
	{
		public DownloadCompleteMessage(object sender, TransferInfo transferInfo) : base(sender, transferInfo)
		{
		}
	}
}
