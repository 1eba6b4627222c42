/*
 * Exposes the LicenseStatus function name as a string constant.
 */
namespace Lanrabex.Licensing.CloudServices
{
    public class FunctionNames
    {
        public const string LicenseStatus = "LicenseStatus";
    }
}
