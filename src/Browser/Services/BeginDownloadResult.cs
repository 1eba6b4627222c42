/*
 * The outcome of starting a download. Success always carries a TransferInfo, while any other value
 * leaves TransferInfo null.
 */
namespace Lanrabex.Browser.Services
{
	public class BeginDownloadResult
	{
		public BeginDownloadResult(TransferInfo transferInfo)
		{
			TransferInfo = transferInfo;
			Value = BeginDownloadResultValue.Success;
		}

		public BeginDownloadResult(BeginDownloadResultValue value)
		{
			Value = value;
		}

		public BeginDownloadResultValue Value { get; }

		public TransferInfo TransferInfo { get; }
	}
}
