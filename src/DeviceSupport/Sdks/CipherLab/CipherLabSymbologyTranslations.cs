/*
 * Maps CipherLab decoder identifiers to the browser's barcode symbology identifiers through one
 * static lookup table built when the class is first used. GetSymbology is the only way in: it
 * reads the table and falls back to BarcodeSymbologyId.None for any decoder the table does not
 * list, so callers never see an exception for an unknown decoder.
 */
using System.Collections.Generic;
using Lanrabex.Browser.Enterprise;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab
{
    /// <summary>
    /// Holds no instance state; all lookups go through the shared static table, so the class can be
    /// used without creating an instance.
    /// </summary>
    internal class CipherLabSymbologyTranslations
    {
        /// <summary>
        /// Forty one-way pairs, one per CipherLab decoder, and not all of them are same-name
        /// matches: Composite becomes CompositeAB, UccCoupon becomes UpcEanExtensionReader, Upce0
        /// and Upce1 become UpceNormal and UpceZeroSuppressed, and USPostal and UspsPostal stay
        /// separate as UsPost and UsPostal. The collection initializer calls Add, so listing the
        /// same decoder twice throws while the type initializes and makes the whole class unusable.
        /// Any decoder left out here is reported as None.
        /// </summary>
        private static readonly Dictionary<CipherLabDecoderId, BarcodeSymbologyId>
            dictionary =
                new Dictionary<CipherLabDecoderId, BarcodeSymbologyId>()
                {
                    { CipherLabDecoderId.AustralianPostal, BarcodeSymbologyId.AustralianPost },
                    { CipherLabDecoderId.Aztec, BarcodeSymbologyId.Aztec },
                    { CipherLabDecoderId.Chinese2Of5, BarcodeSymbologyId.Chinese2of5 },
                    { CipherLabDecoderId.Codabar, BarcodeSymbologyId.Codabar },
                    { CipherLabDecoderId.Code11, BarcodeSymbologyId.Code11 },
                    { CipherLabDecoderId.Code128, BarcodeSymbologyId.Code128 },
                    { CipherLabDecoderId.Code39, BarcodeSymbologyId.Code39 },
                    { CipherLabDecoderId.Code93, BarcodeSymbologyId.Code93 },
                    { CipherLabDecoderId.Composite, BarcodeSymbologyId.CompositeAB },
                    { CipherLabDecoderId.DataMatrix, BarcodeSymbologyId.DataMatrix },
                    { CipherLabDecoderId.DutchPostal, BarcodeSymbologyId.DutchPost },
                    { CipherLabDecoderId.Ean13, BarcodeSymbologyId.Ean13 },
                    { CipherLabDecoderId.Ean8, BarcodeSymbologyId.Ean8 },
                    { CipherLabDecoderId.GS1128, BarcodeSymbologyId.Gs1128 },
                    { CipherLabDecoderId.GS1DataBar14, BarcodeSymbologyId.Gs1Databar14 },
                    { CipherLabDecoderId.GS1DataBarExpanded, BarcodeSymbologyId.Gs1DatabarExpanded },
                    { CipherLabDecoderId.GS1DataBarLimited, BarcodeSymbologyId.Gs1DatabarLimited },
                    { CipherLabDecoderId.Industrial2Of5, BarcodeSymbologyId.Industrial2of5 },
                    { CipherLabDecoderId.Interleaved2Of5, BarcodeSymbologyId.Interleaved2of5 },
                    { CipherLabDecoderId.Isbt128, BarcodeSymbologyId.Isbt128 },
                    { CipherLabDecoderId.JapanPostal, BarcodeSymbologyId.JapanPost },
                    { CipherLabDecoderId.Korean3Of5, BarcodeSymbologyId.Korean3Of5 },
                    { CipherLabDecoderId.Matrix2Of5, BarcodeSymbologyId.Matrix2of5 },
                    { CipherLabDecoderId.MaxiCode, BarcodeSymbologyId.MaxiCode },
                    { CipherLabDecoderId.MicroPdf417, BarcodeSymbologyId.MicroPdf417 },
                    { CipherLabDecoderId.MicroQR, BarcodeSymbologyId.MicroQRCode },
                    { CipherLabDecoderId.Msi, BarcodeSymbologyId.Msi },
                    { CipherLabDecoderId.Pdf417, BarcodeSymbologyId.Pdf417 },
                    { CipherLabDecoderId.Plessey, BarcodeSymbologyId.Plessey },
                    { CipherLabDecoderId.QRCode, BarcodeSymbologyId.QrCode },
                    { CipherLabDecoderId.Telepen, BarcodeSymbologyId.Telepen },
                    { CipherLabDecoderId.TriopticCode39, BarcodeSymbologyId.TriopticCode39 },
                    { CipherLabDecoderId.UccCoupon, BarcodeSymbologyId.UpcEanExtensionReader },
                    { CipherLabDecoderId.UKPostal, BarcodeSymbologyId.UkPost },
                    { CipherLabDecoderId.Upca, BarcodeSymbologyId.Upca },
                    { CipherLabDecoderId.Upce0, BarcodeSymbologyId.UpceNormal },
                    { CipherLabDecoderId.Upce1, BarcodeSymbologyId.UpceZeroSuppressed },
                    { CipherLabDecoderId.UpuFicsPostal, BarcodeSymbologyId.UpuFicsPost },
                    { CipherLabDecoderId.USPostal, BarcodeSymbologyId.UsPost },
                    { CipherLabDecoderId.UspsPostal, BarcodeSymbologyId.UsPostal },
                };

        /// <summary>
        /// Returns the symbology for a decoder, or None when the table has no entry; for example,
        /// Upce1 gives UpceZeroSuppressed.
        /// </summary>
        public static BarcodeSymbologyId GetSymbology(CipherLabDecoderId id)
        {
            // TryGetValue is used instead of the indexer so a missing key yields None rather than
            // throwing KeyNotFoundException.
            return (dictionary.TryGetValue(id, out var symbology))
                ? symbology
                : BarcodeSymbologyId.None;
        }
    }
}
