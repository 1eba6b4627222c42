// Stand-in for the Google Analytics SDK (GoogleAnalytics, GoogleAnalytics.Core): a tracker that sends
// and records nothing.
using System;
using System.Collections.Generic;
using GoogleAnalytics.Core;

namespace GoogleAnalytics
{
	public class EasyTracker
	{
		private static readonly Tracker tracker = new Tracker();

		public static EasyTracker Current { get; } = new EasyTracker();

		public static Tracker GetTracker() => tracker;

		public void Dispatch()
		{
		}
	}
}

namespace GoogleAnalytics.Core
{
	public class Tracker
	{
		public void SendEvent(string category, string action, string label, long value) { }
		public void SendView(string screenName) { }
		public void SendTiming(TimeSpan time, string category, string variable, string label) { }
		public void SendException(string description, bool isFatal) { }
		public void SendSocial(string network, string action, string target) { }
		public void SendTransaction(Transaction transaction) { }
		public void SetStartSession(bool value) { }
		public void SetEndSession(bool value) { }
		public void SetCustomDimension(int index, string value) { }
		public void SetCustomMetric(int index, long value) { }
	}

	public class Transaction
	{
		/// <summary>
		/// Both arguments are dropped, unlike the SDK's Transaction, which keeps the transaction id
		/// and the total cost it is given.
		/// </summary>
		public Transaction(string transactionId, long totalCostInMicros)
		{
		}

		public string CurrencyCode { get; set; }
		public IList<TransactionItem> Items { get; } = new List<TransactionItem>();
	}

	public class TransactionItem
	{
		public string SKU { get; set; }
		public long PriceInMicros { get; set; }
		public long Quantity { get; set; }
	}
}
