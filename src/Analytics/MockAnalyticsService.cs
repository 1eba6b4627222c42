/*
 * Supplies an IAnalyticsService whose every call does nothing: each Send and Set method returns at
 * once, and Dispatch hands back an already completed task, so callers can run without a tracker or
 * network.
 */
using System;
using System.Threading.Tasks;
using Lanrabex.ServiceModel;
using Calcium.Services;

namespace Lanrabex.Analytics
{
	class MockAnalyticsService : ServiceBase, IAnalyticsService
    {
		public void SendEvent(string category, string action, string label, int value)
		{
		}


		public void SendView(string screenName)
		{
		}


		public void SendTime(TimeSpan timeSpan, string category, string variable, string label)
		{
		}


		public void SendException(string description, bool fatal = false)
		{

		}

		public void SendSocial(string network, string action, string target)
		{
		}

		public void SetStartSession(bool value)
		{
		}

		public void EndSession()
		{
		}

		public void SetCustomDimension(int index, string value)
		{
		}

		public void SetCustomMetric(int index, int value)
		{
		}

		public void SendTransaction(string transactionId, string sku,
									long totalCostInMicros, string currencyCode = null)
		{
		}

		public Task Dispatch()
		{
			// Returns a finished task so awaiting callers continue at once instead of waiting on a
			// dispatch.
			return Task.CompletedTask;
		}
    }
}
