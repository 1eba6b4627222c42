using System;
using System.Collections.Generic;
using Lanrabex.Browser.Enterprise;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
    /// <summary>
    /// Translates Honeywell symbology identifiers to <see cref="BarcodeSymbologyId"/>
    /// </summary>
    internal class HoneywellSymbologyTranslator
    {
        /// <summary>
        /// Keys are single, case-sensitive characters, so "j" (Code128) and "J" (Code11) are
        /// different symbologies; a new key must not reuse an existing character or the static
        /// initializer throws on the duplicate.
        /// </summary>
        static readonly Dictionary<String, BarcodeSymbologyId> dictionary = new Dictionary<string, BarcodeSymbologyId>
            {
                {"j", BarcodeSymbologyId.Code128},
                {"I", BarcodeSymbologyId.Gs1128},
                {"b", BarcodeSymbologyId.Code39},
                {"w", BarcodeSymbologyId.Ean8},
                {"c", BarcodeSymbologyId.Ean13},
                {"E", BarcodeSymbologyId.UpcA},
                {"D", BarcodeSymbologyId.UpcE0},
                {"d", BarcodeSymbologyId.UpcE1},

                {"z", BarcodeSymbologyId.Aztec},
                {"Q", BarcodeSymbologyId.MaxiCode},
                {"a", BarcodeSymbologyId.Code93},
                {"q", BarcodeSymbologyId.DataMatrix},
                {"h", BarcodeSymbologyId.ItalianPharmacode},
                {"i", BarcodeSymbologyId.Interleaved2Of5},
                {"y", BarcodeSymbologyId.MicroPdf417},
                {"{", BarcodeSymbologyId.MicroQr},
                {"}", BarcodeSymbologyId.Mosaic}, 
                {"H", BarcodeSymbologyId.Mhi},
                {"e", BarcodeSymbologyId.Msi},
                {"?", BarcodeSymbologyId.OcrA},
                {"m", BarcodeSymbologyId.Pdf417},
                {"x", BarcodeSymbologyId.QrCode},
                {"R", BarcodeSymbologyId.Rss14},
                {"g", BarcodeSymbologyId.Standard2Of5},
                {"r", BarcodeSymbologyId.TelepenAlpha},
                {"s", BarcodeSymbologyId.TelepenNumeric},
                {"f", BarcodeSymbologyId.Tlc39},
                {"t", BarcodeSymbologyId.Triopic},
                {"T", BarcodeSymbologyId.TriopicC39},
                {"=", BarcodeSymbologyId.TriopicC128},
                {"O", BarcodeSymbologyId.UkPlessey},

                {"A", BarcodeSymbologyId.Codabar},
                {"J", BarcodeSymbologyId.Code11},
                {"C", BarcodeSymbologyId.Code32},
                {"K", BarcodeSymbologyId.Codeone},
                {"L", BarcodeSymbologyId.FimPostnet},
                {"P", BarcodeSymbologyId.Iata},
                {"B", BarcodeSymbologyId.Nec25},
                {"M", BarcodeSymbologyId.S2Of5ATF}

            //j   Code 128    28h 040d
            //I   GS1-128 | EAN-128  49h  073d
            //b   Code 39 162h    066d
            //w EAN-8 EAN-8
            //c EAN-13    EAN-13
            //E UPC-A 45h 069d
            //D UPC-E0    UPC-E0
            //d UPC-E1    UPC-E1
            //A Codabar   41h 065d
            //J Code 11 4Ah   074d
            //z Aztec Aztec
            //C Code 32   43h 067d
            //Q MaxiCode  MaxiCode
            //a Code 93   61h 097d
            //q Data Matrix   Data Matrix
            //h Italian Pharmacode  Italian Pharmacode
            //i Interleaved 2 of 5    4Fh 079d
            //K Codeone & Code ONE    4Bh 075d
            //L FIM | Postnet (USPS)  46h 070d
            //y MicroPDF  MicroPDF
            //{    MicroQR MicroQR
            //}    Mosaic  Mosaic
            //P IATA  50h 080d
            //H MHI   MHI
            //e MSI   05Fh    095d
            //B NEC 2 of 5    42h 066d
            //? OCR-A | OCR-B OCR-A
            //m PDF417    PDF417
            //x QR Code   QR Code
            //R RSS-14    RSS-14
            //g Standard 2 of 5   67h 103d
            //M S2of5 ATF S2of5 ATF
            //r Telepen Alpha telepenAlpha
            //s Telepen Numeric   telepenNumeric
            //f Tlc39 TLC39
            //t Triopic   Triopic
            //T Trioptic Code 39  Trioptic Code 39
            //=    Trioptic Code 128   Trioptic Code 128
            //O    UK Plessey  UK Plessey
        };

        /// <summary>
        /// Translate a honeywell symbology name to a particular ID
        /// </summary>
        /// <param name="honeywellName">the name of the symbology</param>
        /// <returns>the ID of the symbology</returns>
        public static BarcodeSymbologyId GetSymbology(string honeywellName)
        {
            BarcodeSymbologyId symbology;

            // TryGetValue throws ArgumentNullException for a null name, so callers must pass a
            // non-null identifier.
            if (dictionary.TryGetValue(honeywellName, out symbology))
            {
                return symbology;
            }
            else
            {
                // Any identifier not in the table, including an empty string or multi-character
                // name, maps to Unknown rather than failing.
                return BarcodeSymbologyId.Unknown;
            }
        }
    }
}
