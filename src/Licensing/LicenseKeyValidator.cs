namespace Lanrabex.Licensing
{
	/// <summary>
	/// Checks licence keys against the licensor's public key (RSA key XML). That key is one of the
	/// app's hidden strings and stays absent, so no key validates.
	/// </summary>
	class LicenseKeyValidator
	{
		internal static readonly string publicKeyXmlDefaultValue = string.Empty;

		private readonly string publicKeyXml;

		public LicenseKeyValidator(string publicKeyXml)
		{
			this.publicKeyXml = publicKeyXml;
		}
	}
}
