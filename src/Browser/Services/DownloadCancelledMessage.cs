namespace Lanrabex.Browser.Services
{
	/// <summary>
	/// Published when the user cancels a download; TransferInfoId is the transfer's id.
	/// </summary>
	public class DownloadCancelledMessage
	{
		public DownloadCancelledMessage(object sender, string transferInfoId)
		{
			Sender = sender;
			TransferInfoId = transferInfoId;
		}

		public object Sender { get; }

		public string TransferInfoId { get; }
	}
}
