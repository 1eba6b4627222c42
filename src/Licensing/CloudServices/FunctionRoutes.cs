/*
 * Keeps route names as string constants, with the Licensee and Licensor route sections grouped in
 * a nested class.
 */
namespace Lanrabex.Licensing.CloudServices
{
    public static class FunctionRoutes
    {
        public const string LicenseStatus = "LicenseStatus";

        public static class RouteSections
        {
            public const string Licensee = "Licensee";
            public const string Licensor = "Licensor";
        }
    }
}
