/*
 * Pairs each licensing request path with a regular expression that matches only that exact path.
 */
namespace Lanrabex.Licensing
{
    public static class LicensingEndpoints
    {
        public const string ReceiveHandshake = "/ReceiveHandshake/";

        public const string ReceiveLicenseInstallResult = "/ReceiveLicenseInstallResult/";
    }

    public static class LicensingEndpointExpressions
    {
        /// <summary>
        /// The ^ and $ anchors reject longer paths such as "/ReceiveHandshake/x".
        /// </summary>
        public const string ReceiveHandshake = @"^/ReceiveHandshake/$";

        public const string ReceiveLicenseInstallResult = @"^/ReceiveLicenseInstallResult/$";
    }
}
