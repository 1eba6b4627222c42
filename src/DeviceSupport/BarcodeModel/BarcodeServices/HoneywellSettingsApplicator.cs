/*
 * Turns a Honeywell device configuration into one batch of named scanner properties and applies it
 * to a Honeywell BarcodeReader. ConfigureReader first fills a dictionary with the prefix, suffix,
 * decode window, imager, trigger and notification values. It then walks the decoder ids one at a
 * time through TrySetEnabled. TrySetEnabled looks the decoder up on the settings, writes that
 * decoder's enabled flag into the dictionary through a callback (false when the decoder is absent)
 * and returns the decoder cast to the interface the caller asks for, so the caller can add that
 * symbology's options. The reader receives nothing until every decoder has been visited, and then
 * gets the whole dictionary in one SetProperties call.
 */
using System.Collections.Generic;
using Com.Honeywell.Aidc;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
    /// <summary>
    /// Keeps no per-call state: each ConfigureReader call builds its own dictionary, and the only
    /// field is the helper that RecordDefaultValue forwards to.
    /// </summary>
    internal class HoneywellSettingsApplicator
    {
        /// <summary>
        /// Built once per instance; within this class only RecordDefaultValue reads it.
        /// </summary>
        private readonly Lanrabex.Browser.Enterprise.DeviceModel.ConfigUtility configUtility =
            new Lanrabex.Browser.Enterprise.DeviceModel.ConfigUtility();

        /// <summary>
        /// Builds the complete property map in memory and hands it to the reader only in the last
        /// statement, so an exception raised while building (for example the cast in TrySetEnabled)
        /// stops the method before anything is applied. The initializer below adds entries through
        /// Dictionary.Add, so a repeated key there would throw ArgumentException. The decoder
        /// blocks assign through the indexer, which overwrites instead. settings is passed straight
        /// to TrySetEnabled, which accepts it as a DeviceConfigurationBase when it queries decoders
        /// by id.
        /// </summary>
        public void ConfigureReader(Lanrabex.DeviceSupport.Sdks.Honeywell.HoneywellDeviceConfiguration settings, 
            BarcodeReader reader, bool raiseExceptionOnError)
        {
            // Set properties.
            var properties = new Dictionary<string, Java.Lang.Object>
            {
                {
                    "DPR_PREFIX",
                    (Java.Lang.Object)settings.BarcodePrefix
                },
                {
                    "DPR_SUFFIX",
                    (Java.Lang.Object)settings.BarcodeSuffix
                },
                {
                    "DPR_SYMBOLOGY_PREFIX",
                    (Java.Lang.Object)settings.SymbologyPrefix.ToSdkValue()
                },
                {
                    "DEC_WINDOW_MODE",
                    (Java.Lang.Object)settings.CenterDecode
                },
                {
                    "DEC_WINDOW_TOP",
                    (Java.Lang.Object)settings.DecodeWindowTop
                },
                {
                    "DEC_WINDOW_BOTTOM",
                    (Java.Lang.Object)settings.DecodeWindowBottom
                },
                {
                    "DEC_WINDOW_LEFT",
                    (Java.Lang.Object)settings.DecodeWindowLeft
                },
                {
                    "DEC_WINDOW_RIGHT",
                    (Java.Lang.Object)settings.DecodeWindowRight
                },

                {
                    "IMG_EXPOSURE",
                    (Java.Lang.Object)settings.ImagerExposure
                },
                {
                    "IMG_EXPOSURE_MODE", 
                    (Java.Lang.Object)settings.ImagerExposureMode.ToSdkValue()
                },
                {
                    "IMG_ILLUM_INTENSITY",
                    (Java.Lang.Object)settings.ImagerIlluminationIntensity
                },
                {
                    "IMG_GAIN", 
                    (Java.Lang.Object)settings.ImagerGain 
                },
                {
                    "IMG_MAX_EXPOSURE", 
                    (Java.Lang.Object)settings.ImagerMaximumExposureTimeUS
                },
                {
                    "IMG_MAX_GAIN", 
                    (Java.Lang.Object)settings.ImagerMaximumGain
                },
                {
                    "IMG_REJECTION_LIMIT", 
                    (Java.Lang.Object)settings.ImagerRejectionLimit
                },
                {
                    "IMG_SAMPLE_METHOD", 
                    (Java.Lang.Object)settings.ImagerSamplingMethod.ToSdkValue()
                },
                {
                    "IMG_TARGET_ACCEPTABLE_OFFSET",
                    (Java.Lang.Object)settings.ImagerTargetAcceptableOffset
                },
                {
                    "IMG_TARGET_PERCENTILE", 
                    (Java.Lang.Object)settings.ImageTargetPercentile
                },
                {
                    "IMG_TARGET_VALUE", 
                    (Java.Lang.Object)settings.ImagerTargetValue
                },
                {  
                    "TRIG_SCAN_DELAY",
                    (Java.Lang.Object)settings.ImagerTriggerDelay
                },

                {
                    "NTF_BAD_READ_ENABLED", 
                    (Java.Lang.Object)settings.NotifyBarcodeReadFailed
                },
                {
                    "NTF_GOOD_READ_ENABLED", 
                    (Java.Lang.Object)settings.NotifyBarcodeReadSuccessful
                },
                {
                    "NTF_VIBRATE_ENABLED", 
                    (Java.Lang.Object)settings.BarcodeVibrate
                }
            };

            // Only runs the AllDefaultProperties getter; the returned value is discarded and
            // nothing from it is merged into properties.
            _ = reader.AllDefaultProperties;

            // Set decoders.
            if (this.TrySetEnabled(settings, 1,
                enabled => properties["DEC_AZTEC_ENABLED"] = (Java.Lang.Object)enabled, 
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IAztecDecoder decoder))
            {
                // This block runs whenever TrySetEnabled found decoder 1, whether that decoder is
                // enabled or not, so length limits are sent even for a disabled Aztec decoder.
                // Each option is handed to SetIfHasValue together with a setter lambda that writes
                // its own key. If the lambda is never invoked, that key stays out of the
                // dictionary.
                decoder.MinimumLength.SetIfHasValue(val => properties["DEC_AZTEC_MIN_LENGTH"] = (Java.Lang.Object)val);
                decoder.MaximumLength.SetIfHasValue(val => properties["DEC_AZTEC_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // Id 23 is visited between 1 and 2. The order of these calls has no effect, because
            // each call writes distinct keys and nothing is sent before SetProperties. The
            // settings must hold an IPostalChinaDecoder under id 23, or the cast inside
            // TrySetEnabled throws.
            if (this.TrySetEnabled(settings, 23,
                enabled => properties["DEC_HK25_ENABLED"] = (Java.Lang.Object)enabled, 
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IPostalChinaDecoder chinaDecoder))
            {
                chinaDecoder.MinimumLength.SetIfHasValue(val => properties["DEC_HK25_MIN_LENGTH"] = (Java.Lang.Object)val);
                chinaDecoder.MaximumLength.SetIfHasValue(val => properties["DEC_HK25_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // Codabar carries more options than the length-only decoders: concatenation,
            // start/stop transmission and a check digit mode are each written only when a value is
            // present.
            if (this.TrySetEnabled(settings, 2,
                enabled => properties["DEC_CODABAR_ENABLED"] = (Java.Lang.Object)enabled, 
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.ICodabarDecoder codabarDecoder))
            {
                codabarDecoder.ConcatEnabled.SetIfHasValue(val => properties["DEC_CODABAR_CONCAT_ENABLED"] = (Java.Lang.Object)val);
                codabarDecoder.MinimumLength.SetIfHasValue(val => properties["DEC_CODABAR_MIN_LENGTH"] = (Java.Lang.Object)val);
                codabarDecoder.MaximumLength.SetIfHasValue(val => properties["DEC_CODABAR_MAX_LENGTH"] = (Java.Lang.Object)val);
                codabarDecoder.StartStopTransmitEnabled.SetIfHasValue(val => properties["DEC_CODABAR_START_STOP_TRANSMIT"] = (Java.Lang.Object)val);

                // CheckDigitMode is tested with HasValue instead of going through SetIfHasValue,
                // because its value must first be converted with ToSdkType before the
                // Java.Lang.Object cast. If it has no value, the key is omitted.
                if (codabarDecoder.CheckDigitMode.HasValue)
                {
                    properties["DEC_CODABAR_CHECK_DIGIT_MODE"] = (Java.Lang.Object)codabarDecoder.CheckDigitMode.Value.ToSdkType();
                }
            }

            // Codablock A follows the same pattern as Aztec: the enabled flag is always written,
            // and the min and max lengths are written only when the decoder exists.
            if (this.TrySetEnabled(settings, 3,
                enabled => properties["DEC_CODABLOCK_A_ENABLED"] = (Java.Lang.Object)enabled, 
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.ICodablockADecoder codablockADecoder))
            {
                codablockADecoder.MinimumLength.SetIfHasValue(val => properties["DEC_CODABLOCK_A_MIN_LENGTH"] = (Java.Lang.Object)val);
                codablockADecoder.MaximumLength.SetIfHasValue(val => properties["DEC_CODABLOCK_A_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // Codablock F uses the same pattern under its own id and keys.
            if (this.TrySetEnabled(settings, 4,
                enabled => properties["DEC_CODABLOCK_F_ENABLED"] = (Java.Lang.Object)enabled, 
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.ICodablockFDecoder codablockFDecoder))
            {
                codablockFDecoder.MinimumLength.SetIfHasValue(val => properties["DEC_CODABLOCK_F_MIN_LENGTH"] = (Java.Lang.Object)val);
                codablockFDecoder.MaximumLength.SetIfHasValue(val => properties["DEC_CODABLOCK_F_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // Code 11 has length limits plus an optional check digit mode.
            if (this.TrySetEnabled(settings, 5,
                enabled => properties["DEC_CODE11_ENABLED"] = (Java.Lang.Object)enabled, 
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.ICode11Decoder code11Decoder))
            {
                code11Decoder.MinimumLength.SetIfHasValue(val => properties["DEC_CODE11_MIN_LENGTH"] = (Java.Lang.Object)val);
                code11Decoder.MaximumLength.SetIfHasValue(val => properties["DEC_CODE11_MAX_LENGTH"] = (Java.Lang.Object)val);

                if (code11Decoder.CheckDigitMode.HasValue)
                {
                    // This mode is converted with ToSdkValue; Codabar and Code 39 use ToSdkType
                    // for theirs.
                    properties["DEC_CODE11_CHECK_DIGIT_MODE"] = (Java.Lang.Object)code11Decoder.CheckDigitMode.Value.ToSdkValue();
                }
            }

            // Code 128 sends only its enabled flag and optional length limits.
            if (this.TrySetEnabled(settings, 6,
                enabled => properties["DEC_CODE128_ENABLED"] = (Java.Lang.Object)enabled, 
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.ICode128Decoder code128Decoder))
            {
                code128Decoder.MinimumLength.SetIfHasValue(val => properties["DEC_CODE128_MIN_LENGTH"] = (Java.Lang.Object)val);
                code128Decoder.MaximumLength.SetIfHasValue(val => properties["DEC_CODE128_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // Code 39 has the widest option set of the length-based decoders: lengths, full ASCII,
            // start/stop transmission, Base32 and a check digit mode.
            if (this.TrySetEnabled(settings, 7,
                enabled => properties["DEC_CODE39_ENABLED"] = (Java.Lang.Object)enabled, 
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.ICode39Decoder code39Decoder))
            {
                code39Decoder.MinimumLength.SetIfHasValue(val => properties["DEC_CODE39_MIN_LENGTH"] = (Java.Lang.Object)val);
                code39Decoder.MaximumLength.SetIfHasValue(val => properties["DEC_CODE39_MAX_LENGTH"] = (Java.Lang.Object)val);
                code39Decoder.FullAsciiEnabled.SetIfHasValue(val => properties["DEC_CODE39_FULL_ASCII_ENABLED"] = (Java.Lang.Object)val);
                code39Decoder.StartStopTransmitEnabled.SetIfHasValue(val => properties["DEC_CODE39_START_STOP_TRANSMIT"] = (Java.Lang.Object)val);
                code39Decoder.Base32Enabled.SetIfHasValue(
                    val => properties["DEC_CODE39_BASE32_ENABLED"] = (Java.Lang.Object)val);

                // Same HasValue-then-convert pattern as Codabar, also using ToSdkType.
                if (code39Decoder.CheckDigitMode.HasValue)
                {
                    properties["DEC_CODE39_CHECK_DIGIT_MODE"] =
                        (Java.Lang.Object)code39Decoder.CheckDigitMode.Value.ToSdkType();
                }
            }

            // Only lengths beyond the enabled flag.
            if (this.TrySetEnabled(settings, 8,
                enabled => properties["DEC_CODE93_ENABLED"] = (Java.Lang.Object)enabled, 
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.ICode93Decoder code93Dcoder))
            {
                code93Dcoder.MinimumLength.SetIfHasValue(val => properties["DEC_CODE93_MIN_LENGTH"] = (Java.Lang.Object)val);
                code93Dcoder.MaximumLength.SetIfHasValue(val => properties["DEC_CODE93_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // Composite decoder: enabled flag and optional length limits.
            if (this.TrySetEnabled(settings, 9,
                enabled => properties["DEC_COMPOSITE_ENABLED"] = (Java.Lang.Object)enabled, 
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.ICompositeDecoder compositeDecoder))
            {
                compositeDecoder.MinimumLength.SetIfHasValue(val => properties["DEC_COMPOSITE_MIN_LENGTH"] = (Java.Lang.Object)val);
                compositeDecoder.MaximumLength.SetIfHasValue(val => properties["DEC_COMPOSITE_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // Data Matrix: enabled flag and optional length limits.
            if (this.TrySetEnabled(settings, 10,
                enabled => properties["DEC_DATAMATRIX_ENABLED"] = (Java.Lang.Object)enabled, 
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IDatamatrixDecoder dataMatrixDecoder))
            {
                dataMatrixDecoder.MinimumLength.SetIfHasValue(val => properties["DEC_DATAMATRIX_MIN_LENGTH"] = (Java.Lang.Object)val);
                dataMatrixDecoder.MaximumLength.SetIfHasValue(val => properties["DEC_DATAMATRIX_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // EAN-13 sends no length limits. Its options are about addenda and check digit
            // transmission, each written only when present.
            if (this.TrySetEnabled(settings, 11,
                enabled => properties["DEC_EAN13_ENABLED"] = (Java.Lang.Object)enabled, 
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IEan13Decoder eAN13Decoder))
            {
                eAN13Decoder.AddendaRequired.SetIfHasValue(
                    val => properties["DEC_EAN13_ADDENDA_REQUIRED"] = (Java.Lang.Object)val);
                eAN13Decoder.AddendaSeparatorEnabled.SetIfHasValue(
                    val => properties["DEC_EAN13_ADDENDA_SEPARATOR"] = (Java.Lang.Object)val);
                eAN13Decoder.CheckDigitTransmit.SetIfHasValue(
                    val => properties["DEC_EAN13_CHECK_DIGIT_TRANSMIT"] = (Java.Lang.Object)val);
                eAN13Decoder.FiveCharAddendaEnabled.SetIfHasValue(
                    val => properties["DEC_EAN13_5CHAR_ADDENDA_ENABLED"] = (Java.Lang.Object)val);
                eAN13Decoder.TwoCharAddendaEnabled.SetIfHasValue(
                    val => properties["DEC_EAN13_2CHAR_ADDENDA_ENABLED"] = (Java.Lang.Object)val);
            }

            // EAN-8 uses the same five option properties as EAN-13 under its own key prefix.
            if (this.TrySetEnabled(settings, 12,
                enabled => properties["DEC_EAN8_ENABLED"] = (Java.Lang.Object)enabled, 
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IEan8Decoder ean8Decoder))
            {
                ean8Decoder.AddendaRequired.SetIfHasValue(
                    val => properties["DEC_EAN8_ADDENDA_REQUIRED"] = (Java.Lang.Object)val);
                ean8Decoder.AddendaSeparatorEnabled.SetIfHasValue(
                    val => properties["DEC_EAN8_ADDENDA_SEPARATOR"] = (Java.Lang.Object)val);
                ean8Decoder.CheckDigitTransmit.SetIfHasValue(
                    val => properties["DEC_EAN8_CHECK_DIGIT_TRANSMIT"] = (Java.Lang.Object)val);
                ean8Decoder.FiveCharAddendaEnabled.SetIfHasValue(
                    val => properties["DEC_EAN8_5CHAR_ADDENDA_ENABLED"] = (Java.Lang.Object)val);
                ean8Decoder.TwoCharAddendaEnabled.SetIfHasValue(
                    val => properties["DEC_EAN8_2CHAR_ADDENDA_ENABLED"] = (Java.Lang.Object)val);
            }

            // GS1-128: enabled flag and optional length limits.
            if (this.TrySetEnabled(settings, 13,
                enabled => properties["DEC_GS1_128_ENABLED"] = (Java.Lang.Object)enabled, 
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IGS1128Decoder gS1128Decoder))
            {
                gS1128Decoder.MinimumLength.SetIfHasValue(val => properties["DEC_GS1_128_MIN_LENGTH"] = (Java.Lang.Object)val);
                gS1128Decoder.MaximumLength.SetIfHasValue(val => properties["DEC_GS1_128_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // The requested type must match what the settings store for id 14, or the cast inside
            // TrySetEnabled throws.
            if (this.TrySetEnabled(settings, 14,
                enabled => properties["DEC_HANXIN_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IHaxXinDecoder hdanXinDecoder))
            {
                hdanXinDecoder.MinimumLength.SetIfHasValue(
                    val => properties["DEC_HANXIN_MIN_LENGTH"] = (Java.Lang.Object)val);
                hdanXinDecoder.MaximumLength.SetIfHasValue(
                    val => properties["DEC_HANXIN_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // IATA 2 of 5: enabled flag and optional length limits.
            if (this.TrySetEnabled(settings, 15,
                enabled => properties["DEC_IATA25_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IIata25Decoder ata25Decoder))
            {
                ata25Decoder.MinimumLength.SetIfHasValue(
                    val => properties["DEC_IATA25_MIN_LENGTH"] = (Java.Lang.Object)val);
                ata25Decoder.MaximumLength.SetIfHasValue(
                    val => properties["DEC_IATA25_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // Interleaved 2 of 5: enabled flag and optional length limits.
            if (this.TrySetEnabled(settings, 16,
                enabled => properties["DEC_I25_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IInterleaved25Decoder interleaved25Decoder))
            {
                interleaved25Decoder.MinimumLength.SetIfHasValue(
                    val => properties["DEC_I25_MIN_LENGTH"] = (Java.Lang.Object)val);
                interleaved25Decoder.MaximumLength.SetIfHasValue(
                    val => properties["DEC_I25_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // Only the enabled flag is written for id 17. The decoder is dropped with an out
            // discard and the bool result with _ =, yet the callback still runs, so the key is
            // false when the decoder is absent and otherwise takes the decoder's Enabled value.
            _ = this.TrySetEnabled(settings, 17,
                enabled => properties["DEC_C128_ISBT_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IIsbt128Decoder _);

            // Matrix 2 of 5: enabled flag and optional length limits.
            if (this.TrySetEnabled(settings, 18,
                enabled => properties["DEC_M25_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IMatrix25Decoder matrix25Decoder))
            {
                matrix25Decoder.MinimumLength.SetIfHasValue(
                    val => properties["DEC_M25_MIN_LENGTH"] = (Java.Lang.Object)val);
                matrix25Decoder.MaximumLength.SetIfHasValue(
                    val => properties["DEC_M25_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // MaxiCode: enabled flag and optional length limits.
            if (this.TrySetEnabled(settings, 19,
                enabled => properties["DEC_MAXICODE_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IMaxicodeDecoder maxicodeDecoder))
            {
                maxicodeDecoder.MinimumLength.SetIfHasValue(val => properties["DEC_MAXICODE_MIN_LENGTH"] = (Java.Lang.Object)val);
                maxicodeDecoder.MaximumLength.SetIfHasValue(val => properties["DEC_MAXICODE_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // MicroPDF417: enabled flag and optional length limits.
            if (this.TrySetEnabled(settings, 20,
                enabled => properties["DEC_MICROPDF_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IMicroPdf417Decoder microPDFDecoder))
            {
                microPDFDecoder.MinimumLength.SetIfHasValue(val => properties["DEC_MICROPDF_MIN_LENGTH"] = (Java.Lang.Object)val);
                microPDFDecoder.MaximumLength.SetIfHasValue(val => properties["DEC_MICROPDF_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // MSI has length limits plus an optional check digit mode.
            if (this.TrySetEnabled(settings, 21,
                enabled => properties["DEC_MSI_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IMsiDecoder msiDecoder))
            {
                msiDecoder.MinimumLength.SetIfHasValue(val => properties["DEC_MSI_MIN_LENGTH"] = (Java.Lang.Object)val);
                msiDecoder.MaximumLength.SetIfHasValue(val => properties["DEC_MSI_MAX_LENGTH"] = (Java.Lang.Object)val);

                if (msiDecoder.CheckDigitMode.HasValue)
                {
                    // Converted with ToSdkValue, like the Code 11 mode.
                    properties["DEC_MSI_CHECK_DIGIT_MODE"] = (Java.Lang.Object)msiDecoder.CheckDigitMode.Value.ToSdkValue();
                }
            }

            // PDF417: enabled flag and optional length limits.
            if (this.TrySetEnabled(settings, 22,
                enabled => properties["DEC_PDF417_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IPdf417Decoder pdf417Decoder))
            {
                pdf417Decoder.MinimumLength.SetIfHasValue(val => properties["DEC_PDF417_MIN_LENGTH"] = (Java.Lang.Object)val);
                pdf417Decoder.MaximumLength.SetIfHasValue(val => properties["DEC_PDF417_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // Id 24 follows the pattern for id 23, with its own key prefix and interface.
            if (this.TrySetEnabled(settings, 24,
                enabled => properties["DEC_KOREA_POST_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IPostalKoreanDecoder postalDecoder))
            {
                postalDecoder.MinimumLength.SetIfHasValue(val => properties["DEC_KOREA_POST_MIN_LENGTH"] = (Java.Lang.Object)val);
                postalDecoder.MaximumLength.SetIfHasValue(val => properties["DEC_KOREA_POST_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // QR Code: enabled flag and optional length limits.
            if (this.TrySetEnabled(settings, 25,
                enabled => properties["DEC_QR_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IQRCodeDecoder qRcodeDecoder))
            {
                qRcodeDecoder.MinimumLength.SetIfHasValue(val => properties["DEC_QR_MIN_LENGTH"] = (Java.Lang.Object)val);
                qRcodeDecoder.MaximumLength.SetIfHasValue(val => properties["DEC_QR_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // Flag-only entry, as for id 17: no further options are read from the returned
            // decoder.
            _ = this.TrySetEnabled(settings, 26,
                enabled => properties["DEC_RSS_14_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IRssDecoder _);

            // RSS Expanded is the only one of the three RSS entries that also sends length limits.
            if (this.TrySetEnabled(settings, 27,
                enabled => properties["DEC_RSS_EXPANDED_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IRssExpandedDecoder rssExpandedDecoder))
            {
                rssExpandedDecoder.MinimumLength.SetIfHasValue(val => properties["DEC_RSS_EXPANDED_MIN_LENGTH"] = (Java.Lang.Object)val);
                rssExpandedDecoder.MaximumLength.SetIfHasValue(val => properties["DEC_RSS_EXPANDED_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // Flag-only entry for RSS Limited.
            _ = this.TrySetEnabled(settings, 28,
                enabled => properties["DEC_RSS_LIMITED_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IRssLimitedDecoder _);

            // Standard 2 of 5: enabled flag and optional length limits.
            if (this.TrySetEnabled(settings, 29,
                enabled => properties["DEC_S25_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IStandard25Decoder standard25Decoder))
            {
                standard25Decoder.MinimumLength.SetIfHasValue(val => properties["DEC_S25_MIN_LENGTH"] = (Java.Lang.Object)val);
                standard25Decoder.MaximumLength.SetIfHasValue(val => properties["DEC_S25_MAX_LENGTH"] = (Java.Lang.Object)val);
            }

            // Telepen adds an old-style option on top of its length limits.
            if (this.TrySetEnabled(settings, 30,
                enabled => properties["DEC_TELEPEN_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.ITelepenDecoder telepenDecoder))
            {
                telepenDecoder.MinimumLength.SetIfHasValue(val => properties["DEC_TELEPEN_MIN_LENGTH"] = (Java.Lang.Object)val);
                telepenDecoder.MaximumLength.SetIfHasValue(val => properties["DEC_TELEPEN_MAX_LENGTH"] = (Java.Lang.Object)val);
                telepenDecoder.OldStyleEnabled.SetIfHasValue(val => properties["DEC_TELEPEN_OLD_STYLE"] = (Java.Lang.Object)val);
            }

            // Flag-only entry for id 31.
            _ = this.TrySetEnabled(settings, 31,
                enabled => properties["DEC_TLC39_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.ITlc39Decoder _);

            // Flag-only entry for id 32.
            _ = this.TrySetEnabled(settings, 32,
                enabled => properties["DEC_TRIOPTIC_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.ITriopticDecoder _);

            // The UPC-A enabled key is spelled here as "DEC_UPCA_ENABLE", and that exact string is
            // what goes into the dictionary.
            if (this.TrySetEnabled(settings, 33,
                enabled => properties["DEC_UPCA_ENABLE"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IUpcaDecoder upcaDecoder))
            {
                upcaDecoder.AddendaRequired.SetIfHasValue(val => properties["DEC_UPCA_ADDENDA_REQUIRED"] = (Java.Lang.Object)val);
                upcaDecoder.AddendaSeparatorEnabled.SetIfHasValue(val => properties["DEC_UPCA_ADDENDA_SEPARATOR"] = (Java.Lang.Object)val);
                upcaDecoder.CheckDigitTransmitEnabled.SetIfHasValue(val => properties["DEC_UPCA_CHECK_DIGIT_TRANSMIT"] = (Java.Lang.Object)val);
                // The two coupon keys have no UPCA prefix, but they are set only inside this
                // block, so they appear only when decoder 33 exists in the settings.
                upcaDecoder.CombineCouponCodeModeEnabled.SetIfHasValue(val => properties["DEC_COMBINE_COUPON_CODES"] = (Java.Lang.Object)val);
                upcaDecoder.CouponCodeModeEnabled.SetIfHasValue(val => properties["DEC_COUPON_CODE_MODE"] = (Java.Lang.Object)val);
                upcaDecoder.FiveCharAddendaEnabled.SetIfHasValue(val => properties["DEC_UPCA_5CHAR_ADDENDA_ENABLED"] = (Java.Lang.Object)val);
                upcaDecoder.NumberSystemTransmitEnabled.SetIfHasValue(val => properties["DEC_UPCA_NUMBER_SYSTEM_TRANSMIT"] = (Java.Lang.Object)val);
            }

            if (this.TrySetEnabled(settings, 34,
                enabled => properties["DEC_UPCE0_ENABLED"] = (Java.Lang.Object)enabled,
                out Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.IUpceDecoder upceDecoder))
            {
                // UPC-E has no length limits; all eight options concern addenda, transmission and
                // expansion.
                upceDecoder.AddendaRequired.SetIfHasValue(val => properties["DEC_UPCE_ADDENDA_REQUIRED"] = (Java.Lang.Object)val);
                upceDecoder.AddendaSeparatorEnabled.SetIfHasValue(val => properties["DEC_UPCE_ADDENDA_SEPARATOR"] = (Java.Lang.Object)val);
                upceDecoder.CheckDigitTransmitEnabled.SetIfHasValue(val => properties["DEC_UPCE_CHECK_DIGIT_TRANSMIT"] = (Java.Lang.Object)val);
                upceDecoder.FiveCharAddendaEnabled.SetIfHasValue(val => properties["DEC_UPCE_5CHAR_ADDENDA_ENABLED"] = (Java.Lang.Object)val);
                upceDecoder.NumberSystemTransmitEnabled.SetIfHasValue(val => properties["DEC_UPCE_NUMBER_SYSTEM_TRANSMIT"] = (Java.Lang.Object)val);
                // The UPC-E1 flag is not driven by its own TrySetEnabled call. It is written only
                // when decoder 34 exists and E1Enabled has a value; otherwise the key is absent
                // rather than false.
                upceDecoder.E1Enabled.SetIfHasValue(val => properties["DEC_UPCE1_ENABLED"] = (Java.Lang.Object)val);
                upceDecoder.ExpandToUpcA.SetIfHasValue(val => properties["DEC_UPCE_EXPAND"] = (Java.Lang.Object)val);
                upceDecoder.TwoCharAddendaEnabled.SetIfHasValue(val => properties["DEC_UPCE_2CHAR_ADDENDA_ENABLED"] = (Java.Lang.Object)val);
            }

            // By this point all 34 TrySetEnabled calls have written an enabled key, so the map
            // always holds those 34 flags plus the 23 fixed entries from the initializer, which
            // makes 57 entries at minimum. Optional decoder options add to that count. Example:
            // settings holding only decoder 7 with Enabled true and no options give
            // DEC_CODE39_ENABLED true, the other 33 flags false, and 57 entries in all.
            reader.SetProperties(properties);
        }

        /// <summary>
        /// Bridges a generic decoder lookup to a typed result. It returns true with the decoder
        /// cast to T when the id is found, and false with null otherwise. In both cases it first
        /// calls setEnabledAction exactly once, so the caller's enabled key is always written. The
        /// class constraint on T is what allows result to be set to null.
        /// </summary>
        private bool TrySetEnabled<T>(
            Lanrabex.DeviceSupport.DeviceModel.DeviceConfigurationBase readerSettings,
            int id, System.Action<bool> setEnabledAction, out T result) where T : class
        {
            // The lookup goes through the settings object, so ConfigureReader and this method
            // share no state besides the callback that writes into its dictionary.
            if (readerSettings.TryGetDecoder(id, out Lanrabex.DeviceSupport.BarcodeModel.IBarcodeDecoder decoder))
            {
                // The flag comes from the decoder itself. A decoder that is present but disabled
                // still returns true below, which is why its options are written even though the
                // symbology is switched off.
                var enabled = decoder.Enabled;

                setEnabledAction(enabled);

                // A reference cast: if the decoder stored for this id is not a T, it throws
                // InvalidCastException rather than returning false. The enabled flag has already
                // been written by then, but ConfigureReader never reaches SetProperties.
                result = (T)decoder;

                return true;
            }

            // A missing decoder is written as an explicit false instead of leaving the key out.
            setEnabledAction(false);

            // Callers use result only when the method returns true, so this null is never
            // dereferenced in ConfigureReader.
            result = null;

            return false;
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are dropped at compile time
        /// unless DEBUG is defined, and their arguments are not evaluated. It passes the id, the
        /// current value and the setting's default straight through to configUtility.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private void RecordDefaultValue<T>(string id, T value, T settingDefault) =>
            this.configUtility.RecordDefaultValue(id, value, settingDefault);
    }
}
