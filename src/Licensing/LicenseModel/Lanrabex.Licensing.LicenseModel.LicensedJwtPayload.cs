/*
 * Extends the status payload with license details. The full constructor marks the token as
 * licensed. The parameterless one leaves Licensed false, Trial false and Seats 1 until values are
 * assigned.
 */
using System;
using System.ComponentModel;

namespace Lanrabex.Licensing.LicenseModel
{
    public class LicensedJwtPayload : StatusJwtPayload
    {
        public Guid LicenseId { get; set; }

        public string Licensee { get; set; }

        public string Licensor { get; set; }

        public DateTime? LicenseExpiryDateUtc { get; set; }

        public bool Trial { get; set; } = false;

        public uint Seats { get; set; } = 1;

        public LicensedJwtPayload(Guid licenseId, string productId, string deviceId, DateTime tokenExpiryUtc)
            : base(productId, deviceId, tokenExpiryUtc)
        {
            this.LicenseId = licenseId;
            this.Licensed = true;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public LicensedJwtPayload()
        {
        }

        /// <summary>
        /// Appends license details to the base text. The expiry part is added only when
        /// LicenseExpiryDateUtc has a value, and it is shown as a short date.
        /// </summary>
        public override string ToString() =>
            base.ToString() +
            $" ID {LicenseId}, {(Trial ? "Trial" : string.Empty)}, Licensee {this.Licensee}, Licensor {this.Licensor}" +
            $"{(LicenseExpiryDateUtc == null ? string.Empty : ", Expires " + LicenseExpiryDateUtc?.ToString("d"))}";
    }
}
