// Stand-in for android.net.http SslError/SslCertificate (what a page load's certificate problem reports).
namespace Android.Net.Http
{
	public enum SslErrorType { NotYetValid = 0, Expired = 1, Idmismatch = 2, Untrusted = 3, DateInvalid = 4, Invalid = 5, MaxError = 6 }

	public class SslCertificate : Java.Lang.Object
	{
		public SslCertificate(string issuedTo, string issuedBy) { IssuedTo = issuedTo; IssuedBy = issuedBy; }
		public string IssuedTo { get; }
		public string IssuedBy { get; }
		public override string ToString() => $"Issued to: {IssuedTo};\nIssued by: {IssuedBy};\n";
	}

	public class SslError : Java.Lang.Object
	{
		public SslError(SslErrorType error, SslCertificate certificate, string url) { PrimaryError = error; Certificate = certificate; Url = url; }
		public SslErrorType PrimaryError { get; }
		public SslCertificate Certificate { get; }
		public string Url { get; }
		/// <summary>
		/// Matches only the primary error, while Android also matches errors added with addError.
		/// </summary>
		public bool HasError(SslErrorType error) => error == PrimaryError;
	}
}
