/*
 * Holds the claims of a status token. Expiry and issue times are stored as whole seconds since the
 * Unix epoch and exposed again as UTC DateTime values.
 */
using System;
using System.ComponentModel;

namespace Lanrabex.Licensing.LicenseModel
{
    public class StatusJwtPayload
    {
        public long Exp { get; set; }

        public long Iat { get; set; }

        public bool Licensed { get; set; }

        public string ProductId { get; set; }

        public string DeviceSerial { get; set; }

        private static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Rejects a null product or device and any expiry already in the past, then stamps the
        /// issue time with the same now used for the check.
        /// </summary>
        public StatusJwtPayload(string productId, string deviceId, DateTime tokenExpiryUtc)
        {
            this.ProductId = productId ?? throw new ArgumentNullException(nameof(productId));
            this.DeviceSerial = deviceId ?? throw new ArgumentNullException(nameof(deviceId));
            DateTime utcNow = DateTime.UtcNow;
            if (tokenExpiryUtc < utcNow) throw new ArgumentException("Token expires in the past.", nameof(tokenExpiryUtc));
            Exp = ToSeconds(tokenExpiryUtc);
            Iat = ToSeconds(utcNow);
        }

        /// <summary>
        /// Leaves Exp at 0, which maps to the epoch, so until Exp is set ParseToken treats the
        /// token as expired.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public StatusJwtPayload()
        {
        }

        /// <summary>
        /// The cast drops fractions, so a time of 00:01:30.9 after the epoch gives 90.
        /// </summary>
        private static long ToSeconds(DateTime utcTime)
        {
            return (long)utcTime.Subtract(epoch).TotalSeconds;
        }

        public DateTime ExpDateTime => epoch.AddSeconds(Exp);

        public DateTime IatDateTime => epoch.AddSeconds(Iat);

        public override string ToString() =>
            $"{(Licensed ? "Licensed" : "Unlicensed")}, Product {ProductId}, Device {DeviceSerial}, Exp {ExpDateTime:d}, Iat {IatDateTime:d}";
    }
}
