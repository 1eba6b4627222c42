/*
 * Base for the licensing clients. It resolves a service endpoint from a semicolon-separated list
 * fetched over HTTP and turns a signed JWT reply into a checked payload. ParseToken rebuilds an
 * RSA public key from base64-encoded JSON, picks the payload type named in the token header,
 * decodes with that key and rejects expired tokens. Derived clients call GetLicensingEndpointAsync
 * first and ParseToken on the reply.
 */
using System;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Jose;
using Lanrabex.Cryptography;

namespace Lanrabex.Licensing.LicenseModel
{
    /// <summary>
    /// Expired is raised by ParseToken, and Mismatch by derived clients when a token field differs
    /// from the request.
    /// </summary>
    public enum TokenValidationFailure { Expired, Mismatch }

    public class TokenValidationException : Exception
    {
        public TokenValidationFailure ValidationFailure { get; }

        public TokenValidationException(TokenValidationFailure validationFailure)
        {
            ValidationFailure = validationFailure;
        }

        public TokenValidationException(TokenValidationFailure validationFailure, string message) : base(message)
        {
            ValidationFailure = validationFailure;
        }
    }

    public abstract class ClientBase
    {
        private const string endpointInfoUrl = "https://endpoints.example/AppContent/Licensing/EndPoints.txt";

        private static HttpClient usePropertyClient;

        /// <summary>
        /// The client is created on first use and reused afterwards. Derived clients declare their
        /// own client under the same name.
        /// </summary>
        private static HttpClient HttpClient => usePropertyClient ?? (usePropertyClient = new HttpClient());

        /// <summary>
        /// Throws ArgumentNullException naming argName when arg is null, and otherwise returns arg
        /// unchanged.
        /// </summary>
        protected static T AssertIsNotNullOrEmpty<T>(T arg, string argName) where T : class
        {
            if (arg == null)
            {
                throw new ArgumentNullException(argName);
            }
            return arg;
        }

        public StatusJwtPayload ParseToken(string token, string publicKeyJsonInBase64)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                throw new ArgumentException(
                    "Token must not be null or whitespace.",
                    "token");
            }
            byte[] publicKeyJsonBytes = Convert.FromBase64String(publicKeyJsonInBase64);

            string publicKeyJson = Encoding.UTF8.GetString(publicKeyJsonBytes);

            var parameters = JsonToRsaParametersConverter.FromJsonString(publicKeyJson);
            var rsa = new RSACryptoServiceProvider();
            rsa.ImportParameters(parameters);

            var headers = JWT.Headers(token);
            // A missing or different deserializeToType falls to the LicensedJwtPayload branch. The
            // result is typed as the base class either way, so callers test it with is.
            var deserializeToType = headers[JwtHeaderPropertyNames.DeserializeToType]?.ToString();
            StatusJwtPayload returnedToken;
            if (deserializeToType == nameof(StatusJwtPayload))
            {
                returnedToken = JWT.Decode<StatusJwtPayload>(token, rsa);
            }
            else
            {
                returnedToken = JWT.Decode<LicensedJwtPayload>(token, rsa);
            }

            // ExpDateTime is in UTC, so it compares directly with UtcNow. An Exp of 0 reads as
            // 1970 and is rejected.
            if (returnedToken.ExpDateTime < DateTime.UtcNow)
            {
                throw new TokenValidationException(TokenValidationFailure.Expired);
            }
            return returnedToken;
        }

        protected async Task<string> GetLicensingEndpointAsync(int valueIndex, string defaultEndpoint)
        {
            string endpointInfo;
            try
            {
                endpointInfo = await HttpClient.GetStringAsync(new Uri(endpointInfoUrl, UriKind.Absolute));
            }
            catch (Exception ex)
            {
                // A not-found reply is detected through the exception text and falls back to
                // defaultEndpoint, while other failures propagate.
                if (ex.Message.Contains("404")) return defaultEndpoint;
                throw;
            }
            if (string.IsNullOrEmpty(endpointInfo)) return defaultEndpoint;
            // Entries are taken by position: for "a;b;c;d", index 3 gives "d", while "a;b" gives
            // defaultEndpoint. Entries are returned untrimmed.
            string[] lines = endpointInfo.Split(';');
            if (lines.Length <= valueIndex) return defaultEndpoint;
            return lines[valueIndex];
        }
    }
}
