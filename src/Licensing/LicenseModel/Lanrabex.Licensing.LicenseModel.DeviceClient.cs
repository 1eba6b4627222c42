/*
 * Asks the device licensing service for a device's status and returns the verified token.
 * GetStatusAsync checks its arguments, takes entry 0 of the endpoint list and may swap in the
 * debug URL. It then sends the API key as a header, passes the reply to ParseToken and confirms
 * the token names the requested device and product.
 */
using System;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Lanrabex.Licensing.LicenseModel
{
    // Inside the namespace, so it wins over the app's own Lanrabex.ComponentModel.
    using ComponentModel = System.ComponentModel;
    public sealed class DeviceClient : ClientBase
    {
        private const string defaultEndpoint = "https://devices.example";

        /// <summary>
        /// This client is separate from ClientBase's and is shared by every DeviceClient instance,
        /// so its default headers are shared too.
        /// </summary>
        private static HttpClient usePropertyClient;

        private static HttpClient HttpClient => usePropertyClient ?? (usePropertyClient = new HttpClient());

        /// <summary>
        /// When true, the resolved endpoint is replaced by DebugUrl, and the API path is still
        /// appended after it.
        /// </summary>
        [ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
        public bool LocalDebugEnabled { get; set; }

        [ComponentModel.EditorBrowsable(ComponentModel.EditorBrowsableState.Never)]
        public string DebugUrl { get; set; } = "http://devbox.example:7072";

        public async Task<StatusJwtPayload> GetStatusAsync(
            string productId,
            string deviceSerial,
            string productApiKey,
            string publicKeyJsonInBase64)
        {
            AssertIsNotNullOrEmpty(productApiKey, nameof(productApiKey));
            AssertIsNotNullOrEmpty(productId, nameof(productId));
            AssertIsNotNullOrEmpty(deviceSerial, nameof(deviceSerial));
            AssertIsNotNullOrEmpty(publicKeyJsonInBase64, nameof(publicKeyJsonInBase64));

            // A 15-character serial is rejected, while 16 or more passes.
            if (deviceSerial.Length < 16) throw new ArgumentException("Length must be greater than 15.", nameof(deviceSerial));

            var endpoint = await GetLicensingEndpointAsync(0, defaultEndpoint);
            ConfigureUrlForDebugging(ref endpoint);

            string url = $"{endpoint}/api/LicenseStatus?productId={Uri.EscapeDataString(productId)}&serialNumber={Uri.EscapeDataString(deviceSerial)}";

            // The shared client's headers are cleared and set on every call, so the key from the
            // latest call is the one sent.
            HttpClient.DefaultRequestHeaders.Clear();
            HttpClient.DefaultRequestHeaders.Add("x-functions-key", productApiKey);

            string responseString = await HttpClient.GetStringAsync(new Uri(url, UriKind.Absolute));

            var token = ParseToken(responseString, publicKeyJsonInBase64);

            // A validly signed token issued for another device or product is refused here.
            if (token.DeviceSerial != deviceSerial) throw new TokenValidationException(TokenValidationFailure.Mismatch, "deviceSerial does not match.");
            if (token.ProductId != productId) throw new TokenValidationException(TokenValidationFailure.Mismatch, "productId does not match.");

            return token;
        }

        private void ConfigureUrlForDebugging(ref string url)
        {
            if (LocalDebugEnabled) url = DebugUrl;
        }
    }
}
