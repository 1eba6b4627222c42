/*
 * Turns a BluebirdDeviceConfiguration into Bluebird reader parameters and sends them to the device
 * as Android broadcasts. GenerateBluebirdSettings walks a fixed sequence of symbologies and
 * fetches each decoder from the configuration through GetDecoder. It writes each decoder's options
 * into a dictionary keyed by BluebirdApi parameter ids, with every value held as a string.
 * ConfigureReader builds that whole dictionary first, then sends one ACTION_BARCODE_SET_PARAMETER
 * intent per entry, each tagged with the caller's barcode handle. Booleans become "1" or "0"
 * through ToSetting, and other values are sent as integer or plain text.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices;
using Lanrabex.DeviceSupport.DeviceModel;
using Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders;
using System;
using System.Collections.Generic;
using Calcium;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird
{
    /// <summary>
    /// Holds no fields, so each call depends only on its arguments and one instance can be reused
    /// for any number of configurations.
    /// </summary>
    internal class BluebirdConfigurationApplicator
    {
        /// <summary>
        /// Applies one configuration to the reader identified by barcodeHandle.
        /// GenerateBluebirdSettings runs to completion before the loop starts. A missing or wrongly
        /// typed decoder therefore throws before any broadcast is sent, and that failure cannot
        /// leave the reader with only part of the new settings.
        /// </summary>
        public void ConfigureReader(
            BluebirdDeviceConfiguration configuration,
            int barcodeHandle,
            bool raiseExceptionOnError)
        {
            var settings = GenerateBluebirdSettings(configuration);

            // The resolved Activity serves only as the Android Context that sends the broadcasts.
            // It is resolved once and reused for every setting.
            var activity = Dependency.Resolve<Activity>();

            // Sends one broadcast per dictionary entry, in the dictionary's enumeration order,
            // rather than packing all parameters into a single intent.
            foreach (var bluebirdSetting in settings)
            {
                // A new Intent for each setting keeps the extras of one parameter out of the next.
                var intent = new Intent();
                intent.SetAction(BluebirdConstants.ACTION_BARCODE_SET_PARAMETER);
                intent.PutExtra(BluebirdConstants.EXTRA_HANDLE, barcodeHandle);
                // The BluebirdApi parameter id travels as an int extra and its value as a string
                // extra, even for flags and numbers. For example, an enabled UPC-A decoder sends
                // key SYMBOLOGY_UPC_A with the value "1".
                intent.PutExtra(BluebirdConstants.EXTRA_INT_DATA2, bluebirdSetting.Key);
                intent.PutExtra(BluebirdConstants.EXTRA_STR_DATA1, bluebirdSetting.Value);
                // The sequence extra is the same constant for every setting, so it does not tell
                // one parameter's broadcast apart from another.
                intent.PutExtra(BluebirdConstants.EXTRA_INT_DATA3, BluebirdConstants.SEQ_BARCODE_SET_PARAMETER);
                // SendBroadcast is asynchronous, so the loop moves on without waiting for the
                // reader to accept or reject the setting.
                activity.SendBroadcast(intent);
            }
        }

        /// <summary>
        /// Looks up a decoder by its Bluebird id and passes its Enabled flag to setEnabledAction.
        /// When the configuration has no decoder for that id, the action still runs and receives
        /// false, so the caller always gets exactly one callback. The return value is whatever
        /// TryGetDecoder left in the out parameter, so callers cannot rely on it being a usable
        /// decoder after a miss.
        /// </summary>
        private IBarcodeDecoder SetEnabled(
            DeviceConfigurationBase readerSettings,
            BluebirdDecoderId id,
            Action<bool> setEnabledAction)
        {
            IBarcodeDecoder decoder;
            // The cast to int turns the enum into the integer key that TryGetDecoder takes.
            if (readerSettings
                .TryGetDecoder((int)id, out decoder))
            {
                var enabled = decoder.Enabled;

                setEnabledAction(enabled);
            }
            else
            {
                setEnabledAction(false);
            }

            return decoder;
        }

        /// <summary>
        /// Fetches the decoder registered under id and casts it to the concrete type whose options
        /// GenerateBluebirdSettings reads. Unlike SetEnabled, it treats a missing decoder as an
        /// error. A null result throws KeyNotFoundException naming the id, so a missing
        /// BluebirdDecoderId.Upca gives a message containing "ID Upca". A decoder registered under
        /// the right id but of another type fails the cast with InvalidCastException.
        /// </summary>
        private T GetDecoder<T>(
            BluebirdDecoderId id,
            DeviceConfigurationBase readerSettings)
            where T : IBarcodeDecoder
        {
            IBarcodeDecoder decoder;
            // The bool returned by TryGetDecoder is not read; the null check below decides whether
            // the lookup succeeded.
            readerSettings
                .TryGetDecoder((int)id, out decoder);

            if (decoder == null)
            {
                throw new KeyNotFoundException(
                    "Unable to find decoder with ID " + (id).ToString() +
                    " Ensure that it is registered in the BluebirdConfigurationGenerator class.");
            }

            return (T)decoder;
        }

        /// <summary>
        /// Builds the complete parameter map and touches nothing on the device. Every block adds
        /// its keys whether or not that symbology is enabled, so the key set is the same on every
        /// successful call. A disabled decoder still sends its enable key as "0" along with its
        /// other options. Dictionary.Add throws ArgumentException on a repeated key, so every
        /// BluebirdApi constant used here must be distinct, and adding an option twice fails
        /// instead of overwriting it.
        /// </summary>
        private Dictionary<int, string> GenerateBluebirdSettings(
            BluebirdDeviceConfiguration configuration)
        {
            // Configure UPC-A
            Dictionary<int, string> configuration2 = new Dictionary<int, string>();
            {
                var upca = GetDecoder<UpcaDecoder>(BluebirdDecoderId.Upca, configuration);
                configuration2.Add(BluebirdApi.SYMBOLOGY_UPC_A, ToSetting(upca.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_UPC_A_TRANSMIT_CHECK_DIGIT, ToSetting(upca.CheckDigitTransmit));
                // Preamble goes through Convert.ToInt32 rather than ToSetting. For an enum, that
                // yields the underlying integer rather than the member name, and the integer is
                // then turned into text.
                configuration2.Add(BluebirdApi.SYMBOLOGY_UPC_A_PREAMBLE, Convert.ToInt32(upca.Preamble).ToString());
            }
            // UPC-E
            {
                var upce = GetDecoder<UpceDecoder>(BluebirdDecoderId.Upce, configuration);
                configuration2.Add(BluebirdApi.SYMBOLOGY_UPC_E, ToSetting(upce.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_UPC_E_TRANSMIT_CHECK_DIGIT, ToSetting(upce.CheckDigitTransmit));
                configuration2.Add(BluebirdApi.SYMBOLOGY_UPC_E_PREAMBLE, Convert.ToInt32(upce.Preamble).ToString());
            }
            // UPC-E1
            {
                var upce1 = GetDecoder<Upce1Decoder>(BluebirdDecoderId.Upce1, configuration);
                configuration2.Add(BluebirdApi.SYMBOLOGY_UPC_E1, ToSetting(upce1.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_UPC_E1_TRANSMIT_CHECK_DIGIT, ToSetting(upce1.CheckDigitTransmit));
                configuration2.Add(BluebirdApi.SYMBOLOGY_UPC_E1_PREAMBLE, Convert.ToInt32(upce1.Preamble).ToString());
            }
            // The UPC-E and UPC-E1 to UPC-A conversions are read from the configuration itself,
            // not from a decoder. They are written whether or not those decoders are enabled.
            configuration2.Add(BluebirdApi.SYMBOLOGY_CONVERT_UPCE_TO_A, ToSetting(configuration.UpceToUpcaConversionEnabled));
            configuration2.Add(BluebirdApi.SYMBOLOGY_CONVERT_UPCE1_TO_A, ToSetting( configuration.Upce1ToUpcaConversionEnabled));
            // EAN8
            {
                var ean8 = GetDecoder<Ean8Decoder>(BluebirdDecoderId.Ean8, configuration);
                configuration2.Add(BluebirdApi.SYMBOLOGY_EAN8, ToSetting(ean8.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_EAN8_EXTEND, ToSetting(ean8.Extend));
            }
            // EAN13
            {
                var ean13 = GetDecoder<Ean13Decoder>(BluebirdDecoderId.Ean13, configuration);
                // EAN-13 contributes only its enable flag. The coupon report setting that follows
                // comes from the configuration, not from this decoder.
                configuration2.Add(BluebirdApi.SYMBOLOGY_EAN13, ToSetting(ean13.Enabled));
            }
            // CouponReport is converted to its integer form before being stored as text.
            var couponReport = Convert.ToInt32(configuration.CouponReport);
            configuration2.Add(BluebirdApi.SYMBOLOGY_COUPON_REPORT, couponReport.ToString());
            
            // BookLand EAN
            {
                var booklandEan = GetDecoder<BooklandEanDecoder>(BluebirdDecoderId.BooklandEan, configuration);
                configuration2.Add(BluebirdApi.SYMBOLOGY_BOOKLAND, ToSetting(booklandEan.Enabled));
                // The Bookland format is sent as an integer through Convert.ToInt32, not as a 0/1
                // flag.
                configuration2.Add(BluebirdApi.SYMBOLOGY_BOOKLAND_ISBN, Convert.ToInt32(booklandEan.Format).ToString());
            }

            configuration2.Add(BluebirdApi.SYMBOLOGY_EAN_TRANSMIT_ISSN, ToSetting(configuration.EanTransmitIssn));
            // Supplemental Code
            {
                var supplementialCode = GetDecoder<SupplementalCodeDecoder>(BluebirdDecoderId.SupplementalCode, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_SUPPLEMENTAL_CODE, Convert.ToInt32(supplementialCode.Mode).ToString());
                // Redundancy is stored with its own ToString and no integer conversion, so its
                // text form is what reaches the reader.
                configuration2.Add(BluebirdApi.SYMBOLOGY_SUPPLEMENTAL_REDUNDANCY, supplementialCode.Redundancy.ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_SUPPLEMENTAL_AIM_ID, ToSetting(supplementialCode.AimIdentifierEnabled));
            }
            // Code39
            {
                var code39 = GetDecoder<Code39Decoder>(BluebirdDecoderId.Code39, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_CODE39, ToSetting(code39.Enabled));
                // Length bounds are passed through unchanged as text; a LengthMin of 4 sends "4".
                // Nothing here clamps them or compares the minimum with the maximum.
                configuration2.Add(BluebirdApi.SYMBOLOGY_CODE39_LENGTH_MIN, code39.LengthMin.ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_CODE39_LENGTH_MAX, code39.LengthMax.ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_CODE39_CHECK_DIGIT, ToSetting(code39.CheckDigitEnabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_CODE39_TRANSMIT_CHECK_DIGIT, ToSetting(code39.CheckDigitTransmit));
                configuration2.Add(BluebirdApi.SYMBOLOGY_CODE39_FULL_ASCII, ToSetting(code39.FullAscii));
            }

            // The Code 39 to Code 32 conversion is a configuration-level flag, placed after the
            // Code 39 block and independent of Code39Decoder.
            configuration2.Add(BluebirdApi.SYMBOLOGY_CONVERT_CODE39_TO_32, ToSetting(configuration.Code39ToCode32ConversionEnabled));
            // Triooptic code
            {
                var triopticCode39 = GetDecoder<TriopticCode39Decoder>(BluebirdDecoderId.TriopticCode39, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_TRIOPTIC_CODE, ToSetting(triopticCode39.Enabled));
            }
            // Code93
            {
                var code93 = GetDecoder<Code93Decoder>(BluebirdDecoderId.Code93, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_CODE93, ToSetting(code93.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_CODE93_LENGTH_MIN, code93.LengthMin.ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_CODE93_LENGTH_MAX, code93.LengthMax.ToString());
            }
            // Code128
            {
                var code128 = GetDecoder<Code128Decoder>(BluebirdDecoderId.Code128, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_CODE128, ToSetting(code128.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_CODE128_LENGTH_MIN, code128.LengthMin.ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_CODE128_LENGTH_MAX, code128.LengthMax.ToString());
            }
            // I2of5
            {
                var i2of5 = GetDecoder<I2of5Decoder>(BluebirdDecoderId.I2of5, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_INTERLEAVED2OF5, ToSetting(i2of5.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_INTERLEAVED2OF5_LENGTH_MIN, i2of5.LengthMin.ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_INTERLEAVED2OF5_LENGTH_MAX, i2of5.LengthMax.ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_INTERLEAVED2OF5_CHECK_DIGIT, ToSetting(i2of5.CheckDigitEnabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_INTERLEAVED2OF5_TRANSMIT_CHECK_DIGIT, ToSetting(i2of5.CheckDigitTransmit));
            }
            // The I2of5 to EAN-13 conversion is also read from the configuration rather than from
            // I2of5Decoder.
            configuration2.Add(BluebirdApi.SYMBOLOGY_CONVERT_I2OF5_TO_EAN13, ToSetting(configuration.I2of5ToEan13ConversionEnabled));
            // Codabar/NW7
            {
                var codabar = GetDecoder<CodabarDecoder>(BluebirdDecoderId.Codabar, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_CODABAR, ToSetting(codabar.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_CODABAR_LENGTH_MIN, codabar.LengthMin.ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_CODABAR_LENGTH_MAX, codabar.LengthMax.ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_CODABAR_CLSI_EDITING, ToSetting(codabar.ClsiEditing));
                configuration2.Add(BluebirdApi.SYMBOLOGY_CODABAR_NOTIS_EDITING, ToSetting(codabar.NotisEditing));
            }
            // Code 11
            {
                var code11 = GetDecoder<Code11Decoder>(BluebirdDecoderId.Code11, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_CODE11, ToSetting(code11.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_CODE11_LENGTH_MIN, code11.LengthMin.ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_CODE11_LENGTH_MAX, code11.LengthMax.ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_CODE11_CHECK_DIGIT, ToSetting(code11.CheckDigitEnabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_CODE11_TRANSMIT_CHECK_DIGIT, ToSetting(code11.CheckDigitTransmit));
            }
            // MSI
            {
                var msi = GetDecoder<MsiDecoder>(BluebirdDecoderId.Msi, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_MSI, ToSetting(msi.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_MSI_LENGTH_MIN, msi.LengthMin.ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_MSI_LENGTH_MAX, msi.LengthMax.ToString());
                // The MSI CheckDigit and CheckDigitAlgorithm values are sent as integers through
                // Convert.ToInt32, while CheckDigitTransmit stays a 0/1 flag.
                configuration2.Add(BluebirdApi.SYMBOLOGY_MSI_CHECK_DIGIT, Convert.ToInt32(msi.CheckDigit).ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_MSI_CHECK_DIGIT_ALGORITHM, Convert.ToInt32(msi.CheckDigitAlgorithm).ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_MSI_TRANSMIT_CHECK_DIGIT, ToSetting(msi.CheckDigitTransmit));
            }
            // GS1 Databar
            {
                var gs1 = GetDecoder<Gs1DatabarDecoder>(BluebirdDecoderId.Gs1Databar, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_GS1, ToSetting(gs1.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_GS1_LIMITED, ToSetting(gs1.Limited));
                // The GS1 limited security level goes out as an integer, and the other GS1 Databar
                // options are 0/1 flags.
                configuration2.Add(BluebirdApi.SYMBOLOGY_GS1_LIMITED_SECURITY_LEVEL, Convert.ToInt32(gs1.SecurityLevel).ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_GS1_DATABAR_EXPANDED, ToSetting(gs1.Expanded));
                configuration2.Add(BluebirdApi.SYMBOLOGY_GS1_128_EMULATION_FOR_UCC_COMPOSITE_CODE, ToSetting(gs1.Gs1128EmulationMode));
                configuration2.Add(BluebirdApi.SYMBOLOGY_CONVERT_GS1_TO_UPCEAN, ToSetting(gs1.ConvertToUpcEan));
            }
            // PDF417
            {
                var pdf417 = GetDecoder<Pdf417Decoder>(BluebirdDecoderId.Pdf417, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_PDF417, ToSetting(pdf417.Enabled));
            }
            // Isbt
            {
                var isbt = GetDecoder<Isbt128Decoder>(BluebirdDecoderId.Isbt128, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_ISBT128, ToSetting(isbt.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_ISBT128_CONCATENATION, ToSetting(isbt.ConcatenationEnabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_ISBT128_CHECK_TABLE, ToSetting(isbt.CheckIsbt128Table));
                // ConcatenationRedundancy goes through ToSetting, so for ISBT-128 this key only
                // ever carries "0" or "1".
                configuration2.Add(BluebirdApi.SYMBOLOGY_ISBT128_CONCATENATION_REDUNDANCY, ToSetting(isbt.ConcatenationRedundancy));
            }
            // Matrix 2 of 5
            {
                var matrix25 = GetDecoder<Matrix25Decoder>(BluebirdDecoderId.Matrix25, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_MATRIX2OF5, ToSetting(matrix25.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_MATRIX2OF5_LENGTH_MIN, matrix25.LengthMin.ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_MATRIX2OF5_LENGTH_MAX, matrix25.LengthMax.ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_MATRIX2OF5_SUPPLEMENTAL_REDUNDANCY, ToSetting(matrix25.Redundancy));
                configuration2.Add(BluebirdApi.SYMBOLOGY_MATRIX2OF5_CHECK_DIGIT, ToSetting(matrix25.CheckDigitEnabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_MATRIX2OF5_TRANSMIT_CHECK_DIGIT, ToSetting(matrix25.CheckDigitTransmit));
            }
            // Composite
            {
                var composite = GetDecoder<CompositeDecoder>(BluebirdDecoderId.Composite, configuration);

                // No Enabled flag is read for the composite decoder. CC-C, CC-A/B and TLC-39 are
                // each switched separately, and the UPC composite mode is sent as an integer.
                configuration2.Add(BluebirdApi.SYMBOLOGY_COMPOSITE_CC_C, ToSetting(composite.C));
                configuration2.Add(BluebirdApi.SYMBOLOGY_COMPOSITE_CC_AB, ToSetting(composite.AB));
                configuration2.Add(BluebirdApi.SYMBOLOGY_COMPOSITE_TLC_39, ToSetting(composite.TLC39));
                configuration2.Add(BluebirdApi.SYMBOLOGY_COMPOSITE_UPC, Convert.ToInt32(composite.Mode).ToString());
            }
            // Datamatrix
            {
                var datamatrix = GetDecoder<DataMatrixDecoder>(BluebirdDecoderId.DataMatrix, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_DATAMATRIX, ToSetting(datamatrix.Enabled));
                // Both Data Matrix options here go through Convert.ToInt32 rather than ToSetting.
                configuration2.Add(BluebirdApi.SYMBOLOGY_DATAMATRIX_INVERSE, Convert.ToInt32(datamatrix.Inverse).ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_DATAMATRIX_ONLY, Convert.ToInt32(datamatrix.DecodeMirrorImages).ToString());
            }
            // Maxicode
            {
                var maxicode = GetDecoder<MaxiCodeDecoder>(BluebirdDecoderId.MaxiCode, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_MAXICODE, ToSetting(maxicode.Enabled));
            }
            // Aztec
            {
                var aztec = GetDecoder<AztecDecoder>(BluebirdDecoderId.Aztec, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_AZTECCODE, ToSetting(aztec.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_AZTEC_INVERSE, Convert.ToInt32(aztec.Inverse).ToString());
            }
            // MicroPdf
            {
                var microPdf = GetDecoder<MicroPdfDecoder>(BluebirdDecoderId.MicroPdf, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_MICROPDF, ToSetting(microPdf.Enabled));
            }
            // Discrete 2 of 5
            {
                var discrete2of5 = GetDecoder<D2of5Decoder>(BluebirdDecoderId.D2of5, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_DISCRETE2OF5, ToSetting(discrete2of5.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_DISCRETE2OF5_LENGTH_MIN, discrete2of5.LengthMin.ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_DISCRETE2OF5_LENGTH_MAX, discrete2of5.LengthMax.ToString());
            }
            // UK Postal
            {
                var ukPostal = GetDecoder<UKPostalDecoder>(BluebirdDecoderId.UKPostal, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_UK_POST, ToSetting(ukPostal.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_TRANSMIT_UK_POST_CHECK_DIGIT, ToSetting(ukPostal.CheckDigitTransmit));
            }
            // USPS 4 State
            {
                var usps4state = GetDecoder<Usps4StateDecoder>(BluebirdDecoderId.Usps4State, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_USPS4CB, ToSetting(usps4state.Enabled));
            }
            // UPC FICS Postal
            {
                var upcFicsPostal = GetDecoder<UpuFicsPostalDecoder>(BluebirdDecoderId.UpuFicsPostal, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_UPU_FICS_POSTAL, ToSetting(upcFicsPostal.Enabled));
            }
            // Australian post
            {
                var ausPost = GetDecoder<AusPostDecoder>(BluebirdDecoderId.AusPost, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_AUSTRALIA_POST, ToSetting(ausPost.Enabled));
                // The Australia Post format is sent as an integer, next to its 0/1 enable flag.
                configuration2.Add(BluebirdApi.SYMBOLOGY_AUSTRALIA_POST_FORMAT, Convert.ToInt32(ausPost.Format).ToString());
            }
            // Chinese
            {
                var chinesePost = GetDecoder<ChinesePostDecoder>(BluebirdDecoderId.ChinesePost, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_CHINESE_POST, ToSetting(chinesePost.Enabled));
            }
            // Japanese
            {
                var japanesePost = GetDecoder<JapanesePostDecoder>(BluebirdDecoderId.JapanesePost, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_JAPANESE_POST, ToSetting(japanesePost.Enabled));
            }
            // Netherlands 
            {
                var netherlandsPost = GetDecoder<NetherlandsPostDecoder>(BluebirdDecoderId.NetherlandsPost, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_NETHERLANDS_POST, ToSetting(netherlandsPost.Enabled));
            }
            // Korean
            {
                var koreanPost = GetDecoder<KoreanPostDecoder>(BluebirdDecoderId.KoreanPost, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_KOREAN_POST, ToSetting(koreanPost.Enabled));
            }
            // US Posnet
            {
                var usPostnet = GetDecoder<USPostnetDecoder>(BluebirdDecoderId.USPostnet, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_US_POSTNET, ToSetting(usPostnet.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_US_TRANSMIT_CHECK_DIGIT, ToSetting(usPostnet.CheckDigitTransmit));
            }
            // US Planet
            {
                var usPlanet = GetDecoder<USPlanetDecoder>(BluebirdDecoderId.USPlanet, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_US_PLANET, ToSetting(usPlanet.Enabled));
            }
            // QR Code
            {
                var qrCode = GetDecoder<QRCodeDecoder>(BluebirdDecoderId.QRCode, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_QRCODE, ToSetting(qrCode.Enabled));
                // QR inverse uses the same integer conversion as the Data Matrix, Aztec and Han
                // Xin inverse options.
                configuration2.Add(BluebirdApi.SYMBOLOGY_QRCODE_INVERSE, Convert.ToInt32(qrCode.Inverse).ToString());
            }
            // MicroQR Code
            {
                var microQr = GetDecoder<MicroQRDecoder>(BluebirdDecoderId.MicroQR, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_MICROQR, ToSetting(microQr.Enabled));
            }
            // Specific symbologies
            {
                var specifics = GetDecoder<SpecificDecoder>(BluebirdDecoderId.Specific, configuration);

                // The redundancy and security levels are sent as integers, unlike the 0/1 flags
                // around them.
                configuration2.Add(BluebirdApi.SYMBOLOGY_SPECIFIC_REDUNDANCY_LEVEL, Convert.ToInt32(specifics.RedundancyLevel).ToString());
                configuration2.Add(BluebirdApi.SYMBOLOGY_SPECIFIC_SECURITY, Convert.ToInt32(specifics.SecurityLevel).ToString());

                string intercharacterGap;
                // The gap size becomes a BluebirdConstants string instead of a number. The enum's
                // zero value selects IntercharacterGapSizeEnumSix, IntercharacterGapSize.A selects
                // IntercharacterGapSizeEnumA, and any other value sends String.Empty. Comparing
                // with the literal 0 compiles because C# lets the constant zero be compared with
                // any enum.
                if (specifics.IntercharacterGapSize == 0)
                {
                    intercharacterGap = BluebirdConstants.IntercharacterGapSizeEnumSix;
                }
                else if (specifics.IntercharacterGapSize == IntercharacterGapSize.A)
                {
                    intercharacterGap = BluebirdConstants.IntercharacterGapSizeEnumA;
                }
                else
                {
                    intercharacterGap = String.Empty;
                }

                // The key is added in every branch, including when the gap maps to String.Empty.
                configuration2.Add(BluebirdApi.SYMBOLOGY_SPECIFIC_INTERCHARACTER, intercharacterGap);
            }
            // User supplemental
            {
                var userSuppemental = GetDecoder<UserSupplementalDecoder>(BluebirdDecoderId.UserSupplemental, configuration);

                // Both user supplemental options are 0/1 flags through ToSetting.
                configuration2.Add(BluebirdApi.SYMBOLOGY_USER_SUPPLEMENTAL_1, ToSetting(userSuppemental.Supplementals1));
                configuration2.Add(BluebirdApi.SYMBOLOGY_USER_SUPPLEMENTAL_2, ToSetting(userSuppemental.Supplementals2));
            }
            // Han Xin barcode
            {
                var hanXin = GetDecoder<HanXinDecoder>(BluebirdDecoderId.HanXin, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_HANXIN, ToSetting(hanXin.Enabled));
                configuration2.Add(BluebirdApi.SYMBOLOGY_HANXIN_INVERSE, Convert.ToInt32(hanXin.Inverse).ToString());
            }
            
            // Inverse 1D
            configuration2.Add(BluebirdApi.SYMBOLOGY_INVERSE_1D, Convert.ToInt32(configuration.Inverse1D).ToString());

            // EAN128 (a.k.a. GS1-128 compatible)
            {
                // GS1-128 is fetched under BluebirdDecoderId.Gs1128 but written to the
                // SYMBOLOGY_EAN128 key.
                var ean128 = GetDecoder<Gs1128Decoder>(BluebirdDecoderId.Gs1128, configuration);

                configuration2.Add(BluebirdApi.SYMBOLOGY_EAN128, ToSetting(ean128.Enabled));
            }
            
            // Barcode mode prefix, suffix, preambule, postambule, triggermode, etc
            {
                // Prefix and suffix are stored exactly as given. Dictionary accepts null values,
                // so a null prefix or suffix reaches PutExtra as null. The preamble and postamble
                // below substitute String.Empty instead.
                configuration2.Add(BluebirdApi.BARCODE_MODE_PREFIX, configuration.BarcodePrefix);
                configuration2.Add(BluebirdApi.BARCODE_MODE_SUFFIX, configuration.BarcodeSuffix);
                configuration2.Add(BluebirdApi.BARCODE_MODE_SOUND, ToSetting(configuration.SoundEnabled));
                // Trigger mode is sent as an integer through Convert.ToInt32.
                configuration2.Add(BluebirdApi.BARCODE_MODE_TRIGGER, Convert.ToInt32(configuration.TriggerMode).ToString());
                configuration2.Add(BluebirdApi.BARCODE_MODE_AIMER, ToSetting(configuration.AimerModeEnabled));
                configuration2.Add(BluebirdApi.BARCODE_MODE_ILLUMINATION, ToSetting(configuration.IlluminationModeEnabled));
                // Both timeouts are sent as decimal text of the configured values, with no unit
                // conversion or bounds check here.
                configuration2.Add(BluebirdApi.BARCODE_MODE_DECODE_TIMEOUT, configuration.DecodeTimeoutMS.ToString());
                configuration2.Add(BluebirdApi.BARCODE_MODE_SAME_SYMBOL_TIMEOUT, configuration.SameSymbolTimeoutMS.ToString());
                // The null-coalescing operator means these two keys never hold a null value.
                configuration2.Add(BluebirdApi.BARCODE_MODE_PREAMBLE, configuration.BarcodePreamble ?? string.Empty);
                configuration2.Add(BluebirdApi.BARCODE_MODE_POSTAMBLE, configuration.BarcodePostamble ?? string.Empty);
                configuration2.Add(BluebirdApi.BARCODE_MODE_DATA_WEDGE_TYPE, Convert.ToInt32(configuration.DataWedgeType).ToString());
                // Pick-list mode does not use ToSetting: true sends "2" and false sends "0", so
                // "1" never appears for this key.
                configuration2.Add(BluebirdApi.BARCODE_MODE_PICKLIST, configuration.PickListModeEnabled ? "2" : "0");
            }

            // A new dictionary is built on every call, so ConfigureReader is its only holder and
            // nothing is shared between calls.
            return configuration2;
        }

        /// <summary>
        /// Encodes a boolean as the reader's flag text: true gives "1" and false gives "0".
        /// Pick-list mode is encoded separately, because its true value differs.
        /// </summary>
        private string ToSetting(bool value)
        {
            if (!value)
            {
                return "0";
            }

            return "1";
        }
    }
}
