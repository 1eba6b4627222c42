using System;
using System.Threading.Tasks;

namespace Lanrabex.Analytics
{
	/// <summary>
	/// Sends usage events, timings, exceptions and transactions to the analytics service.
	/// </summary>
	public interface IAnalyticsService
	{
		void SendEvent(string category, string action, string label = null, int value = 0);
		void SendTime(TimeSpan timeSpan, string category, string variable, string label);
		void SendException(string description, bool isFatal = false);
		void SendSocial(string network, string action, string target);
		void EndSession();
		void SendTransaction(string transactionId, string sku, long totalCostInMicros, string currencyCode = null);
		Task Dispatch();
	}
}
