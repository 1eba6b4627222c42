/*
 * Types for reporting background downloads: a progress value with the bytes received against the
 * expected total, the status, and flags for a changed response or a restart; the cost and priority
 * choices; and callback delegates that receive the operation with either its final status or its
 * latest progress.
 */
namespace Lanrabex.BackgroundTransferral
{
	/// <summary>
	/// The state of a download: bytes so far, expected size, and status.
	/// </summary>
	public struct BackgroundDownloadProgress
	{
		public ulong BytesReceived { get; set; }
		public ulong TotalBytesToReceive { get; set; }
		public BackgroundTransferStatus Status { get; set; }
		public bool HasResponseChanged { get; set; }
		public bool HasRestarted { get; set; }
	}

	public enum BackgroundTransferCostPolicy
	{
		Default,
		UnrestrictedOnly,
		Always
	}

	public enum BackgroundTransferPriority
	{
		Default,
		High,
		Low
	}

	public delegate void AsyncOperationWithProgressCompletedHandler<TResult, TProgress>(IAsyncOperationWithProgress<TResult, TProgress> asyncInfo, BackgroundTransferStatus asyncStatus);

	public delegate void AsyncOperationProgressHandler<TResult, TProgress>(IAsyncOperationWithProgress<TResult, TProgress> asyncInfo, TProgress progressInfo);
}
