/*
 * Exception type the billing code throws when a Play Billing query, flow or consume call fails.
 */
using System;

namespace Lanrabex.Browser.Billing
{
	public class BillingException : Exception
	{
		public BillingException(string message, Exception innerException = null) : base(message, innerException)
		{
		}
	}
}
