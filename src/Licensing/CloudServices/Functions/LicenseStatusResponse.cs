/*
 * Carries a license code and a licensed flag and formats both as one readable line.
 */
namespace Lanrabex.Licensing.CloudServices.Functions
{
    public class LicenseStatusResponse
    {
        public string LicenseCode { get; set; }

        public bool Licensed { get; set; }

        public override string ToString() => $"Licensed: {Licensed}, LicenseCode: {LicenseCode}";
    }
}
