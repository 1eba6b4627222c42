/*
 * Receives broadcasts from the CipherLab barcode service and forwards them to a single listener as
 * callbacks: decoded scans from either the soft-trigger or pass-to-app action, a service-connected
 * notice, and decode errors. A separate lookup turns the integer code types the service reports
 * into CipherLabDecoderId values. OnReceive passes the raw integer to the listener unchanged, so a
 * caller that needs the symbology maps it itself through GetBarcodeType.
 */
using Android.Content;
using Com.Cipherlab.Barcode;
using Com.Cipherlab.Barcode.Decoder;
using System.Collections.Generic;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab
{
    internal class CipherlabBroadcastReceiver : BroadcastReceiver
    {
        /// <summary>
        /// Set once in the constructor; every recognised broadcast is forwarded to this listener.
        /// </summary>
        private readonly ICipherlabListener listener;

        /// <summary>
        /// Keys are the integer values of the SDK decode types, and several variants share one id.
        /// Code39FullASCII maps to Code39, the addon-2 and addon-5 EAN and UPC variants map to
        /// their base symbology, the three composite variants map to Composite, and MacroPDF maps
        /// to Pdf417. Every key must be distinct, because the collection initializer calls Add,
        /// which throws on a repeated key when the receiver is constructed.
        /// </summary>
        private readonly Dictionary<int, CipherLabDecoderId> idMappings = new Dictionary<int, CipherLabDecoderId>
        {
            {BcDecodeType.AustralianPostal.Value, CipherLabDecoderId.AustralianPostal},
            {BcDecodeType.Aztec.Value, CipherLabDecoderId.Aztec},
            {BcDecodeType.Bookland.Value, CipherLabDecoderId.Bookland},
            {BcDecodeType.Chinese2Of5.Value, CipherLabDecoderId.Chinese2Of5},
            {BcDecodeType.Codabar.Value, CipherLabDecoderId.Codabar},
            {BcDecodeType.Code11.Value, CipherLabDecoderId.Code11},
            {BcDecodeType.Code128.Value, CipherLabDecoderId.Code128},
            {BcDecodeType.Code39.Value, CipherLabDecoderId.Code39},
            {BcDecodeType.Code39FullASCII.Value, CipherLabDecoderId.Code39},
            {BcDecodeType.Code93.Value, CipherLabDecoderId.Code93},
            {BcDecodeType.CompositeCCA.Value, CipherLabDecoderId.Composite},
            {BcDecodeType.CompositeCCB.Value, CipherLabDecoderId.Composite},
            {BcDecodeType.CompositeCCC.Value, CipherLabDecoderId.Composite},
            {BcDecodeType.CouponCode.Value, CipherLabDecoderId.UccCoupon},
            {BcDecodeType.DataMatrix.Value, CipherLabDecoderId.DataMatrix},
            {BcDecodeType.DutchPostal.Value, CipherLabDecoderId.DutchPostal},
            {BcDecodeType.Ean128.Value, CipherLabDecoderId.GS1128},
            {BcDecodeType.Ean13.Value, CipherLabDecoderId.Ean13},
            {BcDecodeType.EAN13WithAddon2.Value, CipherLabDecoderId.Ean13 },
            {BcDecodeType.EAN13WithAddon5.Value, CipherLabDecoderId.Ean13 },
            {BcDecodeType.Ean8.Value, CipherLabDecoderId.Ean8},
            {BcDecodeType.EAN8WithAddon2.Value, CipherLabDecoderId.Ean8 },
            {BcDecodeType.EAN8WithAddon5.Value, CipherLabDecoderId.Ean8 },
            {BcDecodeType.FrenchPharmacode.Value, CipherLabDecoderId.FrenchPharmacode},
            {BcDecodeType.GS1DataBar14.Value, CipherLabDecoderId.GS1DataBar14},
            {BcDecodeType.GS1DataBarExpanded.Value, CipherLabDecoderId.GS1DataBarExpanded},
            {BcDecodeType.GS1DataBarLimited.Value, CipherLabDecoderId.GS1DataBarLimited},
            {BcDecodeType.Iata25.Value, CipherLabDecoderId.Iata2Of5},
            {BcDecodeType.Industrial2Of5.Value, CipherLabDecoderId.Industrial2Of5},
            {BcDecodeType.Interleaved2Of5.Value, CipherLabDecoderId.Interleaved2Of5},
            {BcDecodeType.Isbt128.Value, CipherLabDecoderId.Isbt128},
            {BcDecodeType.ISBT128Concatenation.Value, CipherLabDecoderId.Isbt128},
            {BcDecodeType.Issn.Value, CipherLabDecoderId.Issn},
            {BcDecodeType.ItalianPharmacode.Value, CipherLabDecoderId.ItalianPharmacode},
            {BcDecodeType.JapanPostal.Value, CipherLabDecoderId.JapanPostal},
            {BcDecodeType.Korean3Of5.Value, CipherLabDecoderId.Korean3Of5},
            {BcDecodeType.MacroMicroPDF417.Value, CipherLabDecoderId.MicroPdf417},
            {BcDecodeType.MacroPDF.Value, CipherLabDecoderId.Pdf417},
            {BcDecodeType.Matrix2Of5.Value, CipherLabDecoderId.Matrix2Of5},
            {BcDecodeType.Maxicode.Value, CipherLabDecoderId.MaxiCode},
            {BcDecodeType.MicroPDF.Value, CipherLabDecoderId.MicroPdf417},
            {BcDecodeType.MicroQRCode.Value, CipherLabDecoderId.MicroQR},
            {BcDecodeType.Msi.Value, CipherLabDecoderId.Msi},
            {BcDecodeType.Pdf417.Value, CipherLabDecoderId.Pdf417},
            {BcDecodeType.Plessey.Value, CipherLabDecoderId.Plessey},
            {BcDecodeType.QRCode.Value, CipherLabDecoderId.QRCode},
            {BcDecodeType.Telepen.Value, CipherLabDecoderId.Telepen},
            {BcDecodeType.Tlc39.Value, CipherLabDecoderId.Tlc39},
            {BcDecodeType.TriopticCode39.Value, CipherLabDecoderId.TriopticCode39},
            {BcDecodeType.UKPostal.Value, CipherLabDecoderId.UKPostal},
            {BcDecodeType.UpcA.Value, CipherLabDecoderId.Upca},
            {BcDecodeType.UPCAWithAddon2.Value, CipherLabDecoderId.Upca },
            {BcDecodeType.UPCAWithAddon5.Value, CipherLabDecoderId.Upca },
            {BcDecodeType.UpcE0.Value, CipherLabDecoderId.Upce0},
            {BcDecodeType.UPCE0WithAddon2.Value, CipherLabDecoderId.Upce0 },
            {BcDecodeType.UPCE0WithAddon5.Value, CipherLabDecoderId.Upce0 },
            {BcDecodeType.UpcE1.Value, CipherLabDecoderId.Upce1},
            {BcDecodeType.UPCE1WithAddon2.Value, CipherLabDecoderId.Upce1 },
            {BcDecodeType.UPCE1WithAddon5.Value, CipherLabDecoderId.Upce1 },
            {BcDecodeType.UPUFICSPostal.Value, CipherLabDecoderId.UpuFicsPostal},
            {BcDecodeType.USPlanet.Value, CipherLabDecoderId.USPlanet},
            {BcDecodeType.USPostnet.Value, CipherLabDecoderId.USPostnet},
            {BcDecodeType.USPS4CBOneCodeIntelligentMail.Value, CipherLabDecoderId.UspsPostal},
        };

        public CipherlabBroadcastReceiver(ICipherlabListener listener)
        {
            this.listener = listener;
        }

        /// <summary>
        /// Never throws for an unknown type: TryGetValue leaves id at default(CipherLabDecoderId),
        /// so an unmapped code returns the enum's default value. For example, a code type of 0 that
        /// is not a key returns that default.
        /// </summary>
        internal CipherLabDecoderId GetBarcodeType(int type)
        {
            idMappings.TryGetValue(type, out var id);

            return id;
        }

        /// <summary>
        /// Compares the action against the fixed service action strings; any other action is
        /// ignored without a callback.
        /// </summary>
        public override void OnReceive(Context context, Intent intent)
        {
            // The two actions carry the same extras and are handled identically.
            if (intent.Action == "com.cipherlab.barcodebaseapi.SOFTTRIGGER_DATA" || intent.Action == "com.cipherlab.barcodebaseapi.PASS_DATA_2_APP")
            {
                // The code type falls back to 0 when the extra is absent, and GetStringExtra
                // returns null when the data extra is missing, so the listener can receive null
                // data.
                listener.OnScanned(intent.GetIntExtra("Decoder_CodeType", 0),
                                   intent.GetStringExtra("Decoder_Data"));
            }
            else if (intent.Action == "com.cipherlab.barcodebaseapi.SERVICE_CONNECTED")
            {
                // Signals that the scanner service is connected and scanning can begin.
                listener.OnReadyToScan();
            }
            else if (intent.Action == "com.cipherlab.barcodebaseapi.decode_error")
            {
                // When the intent carries no error extra, the error code falls back to the ordinal
                // of ERROROther, so the listener always receives some code.
                var errorCode = intent.GetIntExtra("Decoder_Error", DecodeErrorType.ERROROther.Ordinal());

                listener.OnScanError(errorCode);
            }
        }
    }
}
