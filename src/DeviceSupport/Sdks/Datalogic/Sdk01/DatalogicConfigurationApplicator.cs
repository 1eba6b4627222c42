/*
 * Copies decoder settings from a stored device configuration onto the Datalogic SDK's
 * ScannerProperties, one symbology at a time. ApplyConfiguration looks up each symbology by a
 * fixed decoder id through TrySetEnabled, which writes the enable flag and, for length-aware
 * symbologies, both length limits. When a lookup succeeds and the symbology has extra options, the
 * returned typed decoder hands each one to SettingsApplicatorUtility.SetIfHasValue. The properties
 * object is changed in place, and nothing here sends it to the device.
 */
using Com.Datalogic.Decode.Configuration;
using Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01
{
    internal class DatalogicConfigurationApplicator
    {

        /// <summary>
        /// Ids are hard-coded per symbology and must equal the ids the decoder classes pass to
        /// their base constructors, such as 1 for Aztec and 2 for Codabar. Decoders stored under
        /// any other id are left out. Each block touches only its own symbology property, so the
        /// ascending id order carries no dependency.
        /// </summary>
        internal void ApplyConfiguration(DatalogicDeviceConfiguration configuration, ScannerProperties properties, bool raiseExceptionOnError)
        {
            var aztec = properties.Aztec;
            // Aztec has no extra options, so the typed decoder is discarded. Only the enable flag
            // is copied, plus the lengths if the SDK's Aztec property is a SymbologyLengths.
            TrySetEnabled<IAztecDecoder>(configuration, 1, aztec, out _);

            var codabar = properties.Codabar;
            // The extra options are copied only when the decoder was found. On a miss
            // codabarDecoder is null, and reading its properties would throw.
            if (TrySetEnabled<ICodabarDecoder>(configuration, 2, codabar, out var codabarDecoder)) { 
                // Each option's nullable value from the decoder memento goes to SetIfHasValue with
                // a lambda that writes the matching SDK property, so the SDK property is touched
                // only through that lambda.
                SettingsApplicatorUtility.SetIfHasValue(codabarDecoder.ConvertToClsi, val => codabar.ConvertToCLSI.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(codabarDecoder.EnableChecksum, val => codabar.EnableChecksum.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(codabarDecoder.SendChecksum, val => codabar.SendChecksum.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(codabarDecoder.SendStartStop, val => codabar.SendStartStop.Set(val));
            }

            var code128 = properties.Code128;
            if (TrySetEnabled<ICode128Decoder>(configuration, 3, code128, out var code128Decoder)) { 
                SettingsApplicatorUtility.SetIfHasValue(code128Decoder.GS1128, val => code128.Gs1128.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(code128Decoder.GS1128UserId, val => code128.Gs1128UserID.Set(val));
            }

            var code39 = properties.Code39;
            // Code39 carries the most extra options, seven. Code32 and Trioptic each come with a
            // user id that is copied separately from its on/off flag.
            if (TrySetEnabled<ICode39Decoder>(configuration, 5, code39, out var code39Decoder)) { 
                SettingsApplicatorUtility.SetIfHasValue(code39Decoder.Code32, val => code39.Code32.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(code39Decoder.Code32UserId, val => code39.Code32UserID.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(code39Decoder.EnableChecksum, val => code39.EnableChecksum.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(code39Decoder.FullAscii, val => code39.FullAscii.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(code39Decoder.SendChecksum, val => code39.SendChecksum.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(code39Decoder.Trioptic, val => code39.Trioptic.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(code39Decoder.TriopticUserId, val => code39.TriopticUserID.Set(val));
            }

            var code93 = properties.Code93;
            TrySetEnabled<ICode93Decoder>(configuration, 7, code93, out _);


            var datamatrix = properties.Datamatrix;
            TrySetEnabled<IDataMatrixDecoder>(configuration, 8, datamatrix, out _);


            var discrete25 = properties.Discrete25;
            TrySetEnabled<IDiscrete2Of5Decoder>(configuration, 9, discrete25, out _);


            var ean13 = properties.Ean13;
            if (TrySetEnabled<IEan13Decoder>(configuration, 10, ean13, out var ean13Decoder)) { 
                SettingsApplicatorUtility.SetIfHasValue(ean13Decoder.SendChecksum, val => ean13.SendChecksum.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(ean13Decoder.ConvertToIsbn, val => ean13.ConvertToISBN.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(ean13Decoder.ConvertToIssn, val => ean13.ConvertToISSN.Set(val));
            }

            var ean8 = properties.Ean8;
            // EAN-8 uses id 15, not the next number after EAN-13's 10, so the ids here follow the
            // decoder ids rather than a contiguous range.
            if (TrySetEnabled<IEan8Decoder>(configuration, 15, ean8, out var ean8Decoder)) { 
                SettingsApplicatorUtility.SetIfHasValue(ean8Decoder.SendChecksum, val => ean8.SendChecksum.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(ean8Decoder.ConvertToEan13, val => ean8.ConvertToEan13.Set(val));
            }

            var gs1DataBar14 = properties.Gs1DataBar14;
            TrySetEnabled<IGS114Decoder>(configuration, 19, gs1DataBar14, out _);

            var gs1DataBarExpanded = properties.Gs1DataBarExpanded;
            TrySetEnabled<IGS1ExpandedDecoder>(configuration, 20, gs1DataBarExpanded, out _);

            var gs1DataBarLimited = properties.Gs1DataBarLimited;
            TrySetEnabled<IGS1LimitedDecoder>(configuration, 21, gs1DataBarLimited, out _);

            var interleaved25 = properties.Interleaved25;
            if (TrySetEnabled<IInterleaved25Decoder>(configuration, 22, interleaved25, out var interleaved25Decoder)) { 
                SettingsApplicatorUtility.SetIfHasValue(interleaved25Decoder.SendChecksum, val => interleaved25.SendChecksum.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(interleaved25Decoder.EnableChecksum, val => interleaved25.EnableChecksum.Set(val));
            }

            var matrix25 = properties.Matrix25;
            TrySetEnabled<IMatrix25Decoder>(configuration, 23, matrix25, out _);

            var maxicode = properties.Maxicode;
            TrySetEnabled<IMaxiCodeDecoder>(configuration, 24, maxicode, out _);

            var microPdf = properties.Micropdf417;
            TrySetEnabled<IMicroPdf417Decoder>(configuration, 25, microPdf, out _);

            var microQr = properties.MicroQr;
            TrySetEnabled<IMicroQRDecoder>(configuration, 26, microQr, out _);

            var msi = properties.Msi;
            if (TrySetEnabled<IMsiDecoder>(configuration, 27, msi, out var msiDecoder)) { 
                SettingsApplicatorUtility.SetIfHasValue(msiDecoder.SendChecksum, val => msi.SendChecksum.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(msiDecoder.Checksum2Mod11, val => msi.Checksum2Mod11.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(msiDecoder.Require2Checksum, val => msi.Require2Checksum.Set(val));
            }

            var pdf417 = properties.Pdf417;
            TrySetEnabled<IPdf417Decoder>(configuration, 28, pdf417, out _);

            // The postal symbologies, ids 29 to 35, have no extra options and only get their
            // enable flag, plus lengths where the SDK property supports them.
            var p4state = properties.P4State;
            TrySetEnabled<IPostal4StateDecoder>(configuration, 29, p4state, out _);
            var paus = properties.PAus;
            TrySetEnabled<IPostalAustralianDecoder>(configuration, 30, paus, out _);
            var pjap = properties.PJap;
            TrySetEnabled<IPostalJapanDecoder>(configuration, 31, pjap, out _);
            var pkix = properties.PKix;
            TrySetEnabled<IPostalKixDecoder>(configuration, 32, pkix, out _);
            var pPlanet = properties.PPlanet;
            TrySetEnabled<IPostalPlanetDecoder>(configuration, 33, pPlanet, out _);
            var pPostnet = properties.PPostnet;
            TrySetEnabled<IPostalPostnetDecoder>(configuration, 34, pPostnet, out _);
            var pRm = properties.PRM;
            TrySetEnabled<IPostalRoyalmailDecoder>(configuration, 35, pRm, out _);

            var qrCode = properties.QrCode;
            TrySetEnabled<IQRCodeDecoder>(configuration, 36, qrCode, out _);

            var upca = properties.UpcA;
            if (TrySetEnabled<IUpcaDecoder>(configuration, 38, upca, out var upcaDecoder)) { 
                SettingsApplicatorUtility.SetIfHasValue(upcaDecoder.SendChecksum, val => upca.SendChecksum.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(upcaDecoder.ConvertToEan13, val => upca.ConvertToEan13.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(upcaDecoder.SendSystemDigit, val => upca.SendSystemDigit.Set(val));
            }

            var upce = properties.UpcE;
            if (TrySetEnabled<IUpceDecoder>(configuration, 41, upce, out var upceDecoder)) { 
                SettingsApplicatorUtility.SetIfHasValue(upceDecoder.SendChecksum, val => upce.SendChecksum.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(upceDecoder.ConvertToUpca, val => upce.ConvertToUpcA.Set(val));
                SettingsApplicatorUtility.SetIfHasValue(upceDecoder.SendSystemDigit, val => upce.SendSystemDigit.Set(val));
            }
        }

        /// <summary>
        /// Looks up the decoder stored under id, writes its Enabled value into the SDK symbology's
        /// Enable property, and returns the decoder cast to T. It returns false, with result null,
        /// when no decoder has that id, and then leaves the symbology's properties unchanged.
        /// </summary>
        private bool TrySetEnabled<T>(DeviceSupport.DeviceModel.DeviceConfigurationBase readerSettings, int id, SymbologyBase symbologyBase, out T result)
            where T : class
        {
            if (readerSettings.TryGetDecoder(id, out var decoderEntry))
            {
                // Enabled is copied whether it is true or false, so a found decoder can also
                // switch a symbology off.
                var enable = decoderEntry.Enabled;
                symbologyBase.Enable.Set(enable);
                // The cast throws InvalidCastException if the entry under this id does not
                // implement T, so each id must belong to a decoder of the matching interface.
                result = (T)decoderEntry;

                // Only SDK symbologies derived from SymbologyLengths get lengths. For those, the
                // stored decoder must implement IBarcodeDecoderWithLength, or the cast below
                // throws.
                if (symbologyBase is SymbologyLengths symbologyLengths)
                {
                    var withLengths = (IBarcodeDecoderWithLength)decoderEntry;
                    // For the Datalogic length-aware decoders, Length1 comes from the memento's
                    // MaximumLength and Length2 from its MinimumLength, as mapped in
                    // DatalogicDecoderWithLengthBase.
                    symbologyLengths.Length1.Set(withLengths.Length1);
                    symbologyLengths.Length2.Set(withLengths.Length2);
                }

                return true;
            }

            result = default;
            return false;
        }
    }
}
