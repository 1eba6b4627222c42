using Lanrabex.ServiceModel;

namespace Lanrabex.Browser.MemoryModel
{
	/// <summary>
	/// Rates the memory the app has left (MemoryMonitor's figures): below a quarter of its limit is
	/// Low, below a tenth Critical.
	/// </summary>
	class MemoryUsageService : ServiceBase, IMemoryUsageService
	{
		public MemoryStatus MemoryStatus
		{
			get
			{
				long available = MemoryMonitor.GetAvailableMemoryMB(), limit = MemoryMonitor.UsageLimitMB;
				return available * 10 < limit ? MemoryStatus.Critical : available * 4 < limit ? MemoryStatus.Low : MemoryStatus.Normal;
			}
		}
	}
}
