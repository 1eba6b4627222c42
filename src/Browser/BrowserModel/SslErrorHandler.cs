/*
 * Wraps an Android SSL error and its handler so callers can read the failing URL and a local error
 * code, and then either cancel or proceed with the certificate. Android's primary error type is
 * translated to the local SslErrorCode enum, with any unlisted value mapped to Invalid.
 */
using Android.Net.Http;
using Android.Webkit;

namespace Lanrabex.Browser.BrowserModel
{
	internal class SslErrorInternal
	{
		private readonly SslErrorHandler handler;
		private readonly SslError error;
		public SslErrorInternal(SslErrorHandler handler, SslError error)
		{
			this.handler = handler;
			this.error = error;
		}

		internal void CancelThisAndFutureRequests()
		{
			handler.Cancel();
		}

		internal void ProceedWithTheSslCertificate()
		{
			handler.Proceed();
		}

		public string Url => error.Url;

		/// <summary>
		/// Only the primary error is reported, translated through ToLocalCode.
		/// </summary>
		public SslErrorCode ErrorReason => error.PrimaryError.ToLocalCode();
	}

	internal static class SslErrorExtensions
	{
		internal static SslErrorCode ToLocalCode(this SslErrorType errorType)
		{
			switch (errorType)
			{
				case SslErrorType.DateInvalid: return SslErrorCode.DataInvalid;
				case SslErrorType.Expired: return SslErrorCode.Expired;
				case SslErrorType.Idmismatch: return SslErrorCode.Idmismatch;
				case SslErrorType.Invalid: return SslErrorCode.Invalid;
				case SslErrorType.MaxError: return SslErrorCode.MaxError;
				case SslErrorType.NotYetValid: return SslErrorCode.Notyetvalid;
				case SslErrorType.Untrusted: return SslErrorCode.Untrusted;
				default: return SslErrorCode.Invalid;
			}
		}
	}
}
