/*
 * Asks the usage limiter service whether a user on a device may use a product and returns the
 * verified token. GetStatusAsync checks its arguments, takes entry 3 of the shared endpoint list
 * and may swap in the debug URL. It then sends the escaped product, serial and user as query
 * values with the API key as a header. The reply goes through ParseToken and is matched against
 * the request before it is returned.
 */
using System;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Lanrabex.Licensing.LicenseModel
{
    // Inside the namespace, so it wins over the app's own Lanrabex.ComponentModel.
    using ComponentModel = System.ComponentModel;
    public sealed class LimiterClient : ClientBase
    {
        [ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
        public bool LocalDebugEnabled { get; set; }

        [ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
        public string DebugUrl { get; set; } = "http://devbox.example:7076";

        private const string defaultEndpoint = "https://limiter.example";

        /// <summary>
        /// This client is separate from those of ClientBase and DeviceClient and is shared by every
        /// LimiterClient instance.
        /// </summary>
        private static HttpClient usePropertyClient;

        private static HttpClient HttpClient => usePropertyClient ?? (usePropertyClient = new HttpClient());
        
        public async Task<StatusJwtPayload> GetStatusAsync(string apiKey, string publicKeyJsonInBase64,
            string productId, string deviceSerial, string userId)
        {
            AssertIsNotNullOrEmpty(apiKey, nameof(apiKey));
            AssertIsNotNullOrEmpty(productId, nameof(productId));
            AssertIsNotNullOrEmpty(deviceSerial, nameof(deviceSerial));
            AssertIsNotNullOrEmpty(publicKeyJsonInBase64, nameof(publicKeyJsonInBase64));

            // A serial must have at least 16 characters, so 15 is rejected.
            if (deviceSerial.Length < 16) throw new ArgumentException("Length must be greater than 15.", nameof(deviceSerial));

            // Index 3 selects the limiter's entry, where DeviceClient uses index 0.
            var endpoint = await GetLicensingEndpointAsync(3, defaultEndpoint);
            ConfigureUrlForDebugging(ref endpoint);

            string escapedUserId = Uri.EscapeDataString(userId);
            string escapedSerial = Uri.EscapeDataString(deviceSerial);
            string escapedProductId = Uri.EscapeDataString(productId);

            string url = $"{endpoint}/api/Limiter?productId={escapedProductId}&deviceSerial={escapedSerial}&userId={escapedUserId}";

            // Headers are reset on every call because the client is shared, and the latest call's
            // key wins.
            HttpClient.DefaultRequestHeaders.Clear();
            HttpClient.DefaultRequestHeaders.Add("x-functions-key", apiKey);

            string responseString = await HttpClient.GetStringAsync(url);

            var token = ParseToken(responseString, publicKeyJsonInBase64);

            if (token.DeviceSerial != deviceSerial) throw new TokenValidationException(TokenValidationFailure.Mismatch, "deviceSerial does not match.");
            if (token.ProductId != productId) throw new TokenValidationException(TokenValidationFailure.Mismatch, "productId does not match.");

            // Only a LicensedJwtPayload carries a Licensee, so a plain status token skips this
            // check, and a licensed token naming another user is rejected.
            if (token is LicensedJwtPayload licensedToken && licensedToken.Licensee != userId) throw new TokenValidationException(TokenValidationFailure.Mismatch, "userId does not match.");

            return token;
        }

        private void ConfigureUrlForDebugging(ref string url)
        {
            if (LocalDebugEnabled) url = DebugUrl;
        }
    }
}
