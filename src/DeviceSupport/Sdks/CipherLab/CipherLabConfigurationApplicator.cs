/*
 * Applies a device configuration to a CipherLab ReaderManager. Configured barcode decoders are
 * turned into SDK symbology objects by SdkSymbologyCreators, filtered through FeatureAvailability
 * for the connected reader type, and written one at a time with Set_Symbology. ConfigureReader
 * then reads the reader's current user preferences, output configuration and notification
 * parameters, overwrites the fields that the connected reader type accepts, and writes each group
 * back in that order. A failure is detected either from a ClResult return code or by comparing the
 * reader's LastError text before and after a write. Depending on raiseExceptionOnError, failures
 * are only logged or are thrown as DeviceSupportException; SetDecoder does the same work for a
 * single decoder and throws on any failure.
 */
namespace Lanrabex.DeviceSupport.Sdks.CipherLab
{
    using System;
    using System.Linq;
    using System.Text;

    using Calcium;
    using Calcium.Logging;

    using Com.Cipherlab.Barcode;
    using Com.Cipherlab.Barcode.Decoder;
    using Com.Cipherlab.Barcode.Decoderparams;

    using Lanrabex.DeviceSupport.BarcodeModel;
    using Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders;

    /// <summary>
    /// Holds no state of its own: each method call creates its own SdkSymbologyCreators and works
    /// only on the ReaderManager it is given.
    /// </summary>
    internal class CipherLabConfigurationApplicator
    {
        /// <summary>
        /// Throws DeviceSupportException when the reader type lacks the decoder's symbology or when
        /// Set_Symbology returns anything other than SOk. Unlike ConfigureReader, it logs nothing
        /// and has no option to suppress the exception.
        /// </summary>
        public void SetDecoder(IBarcodeDecoder decoder, ReaderManager readerManager)
        {
            var generator = new SdkSymbologyCreators();
            // The single decoder is wrapped in an array because GenerateSymbologies takes a
            // sequence. First throws InvalidOperationException if the generator yields no
            // symbology for it.
            var symbology = generator.GenerateSymbologies(new[] { decoder }, readerManager).First();

            var readerType = readerManager.ReaderType;
            // The availability check runs before the reader is touched, so an unsupported
            // symbology is rejected without any Set_Symbology call.
            if (!FeatureAvailability.IsDecoderAvailable(symbology.SymbologyType, readerType))
            {
                throw new DeviceSupportException("Feature not supported.");
            }

            var result = readerManager.Set_Symbology(symbology);
            if (result != ClResult.SOk)
            {
                // ErrNotSupport gets a fixed message. Any other non-OK code uses the reader's
                // LastError text as the exception message.
                if (result == ClResult.ErrNotSupport)
                {
                    throw new DeviceSupportException("Not supported.");
                }

                throw new DeviceSupportException(readerManager.LastError);
            }
        }

        /// <summary>
        /// Steps run in a fixed order: symbologies, user preferences, output configuration, then
        /// notification parameters. With raiseExceptionOnError false, every failure is only logged
        /// and the method carries on to the next step. With true, symbology failures are thrown
        /// only after every symbology has been attempted, so the message lists all of them.
        /// </summary>
        public void ConfigureReader(CipherLabDeviceConfiguration c, ReaderManager readerManager, bool raiseExceptionOnError)
        {
            var generator = new SdkSymbologyCreators();
            var symbologies = generator.GenerateSymbologies(c.BarcodeDecoders, readerManager);
            var log = Dependency.Resolve<ILog>();
            // Baseline for the LastError comparisons below. A later step counts as possibly failed
            // only if it changes this text.
            var lastError = readerManager.LastError;
            var readerType = readerManager.ReaderType;
            // Stays null until the first failed symbology. Null later means "no failures" and
            // decides both the debug log suffix and whether an exception is thrown.
            StringBuilder errors = null;
            
            foreach (var symbology in symbologies)
            {
                // Symbologies the reader type cannot handle are skipped silently and are not
                // recorded as errors.
                if (FeatureAvailability.IsDecoderAvailable(symbology.SymbologyType, readerType))
                {
                    var result = readerManager.Set_Symbology(symbology);
                    if (result != ClResult.SOk)
                    {
                        // Breaks into an attached debugger only; in normal runs this has no
                        // effect.
                        if (System.Diagnostics.Debugger.IsAttached)
                        {
                            System.Diagnostics.Debugger.Break();
                        }

                        if (errors == null)
                        {
                            errors = new StringBuilder();
                        }

                        if (result == ClResult.ErrNotSupport)
                        {
                            log.Warn("Not supported. Unable to set symbology with ID " + symbology.SymbologyType);
                            // Each failure adds one line, formatted with the symbology's ToString,
                            // so the final message lists one failed symbology per line.
                            errors.AppendLine(string.Format("{0} Not Supported.", symbology));
                        }
                        else
                        {
                            log.Warn("Unable to set symbology with ID " + symbology.SymbologyType);
                            errors.AppendLine(string.Format("{0} {1}", symbology, readerManager.LastError));
                        }
                    }

                    // Moves the baseline forward after each symbology, so the preference check
                    // below reacts only to a LastError change caused by Set_UserPreferences and
                    // not to one left behind by the loop.
                    if (readerManager.LastError != lastError)
                    {
                        lastError = readerManager.LastError;
                    }
                }
            }

            log.Debug("Configured Symbologies." + (errors != null ? " With errors." : string.Empty));

            // The collected failures are logged at Error level together with the reader type.
            // Without raiseExceptionOnError, execution continues to the preferences step.
            if (errors != null)
            {
                log.Error(string.Format("CipherLab Set_Symbology Errors ({0}): {1}", readerType, errors));

                if (raiseExceptionOnError)
                {
                    if (System.Diagnostics.Debugger.IsAttached)
                    {
                        System.Diagnostics.Debugger.Break();
                    }

                    throw new DeviceSupportException("Unable to set decoder. " + errors);
                }
            }

            // Read-modify-write: Get_UserPreferences fills the object first, so any property
            // skipped below for this reader type is written back with the value the reader
            // returned.
            var preferences = new UserPreference();
            readerManager.Get_UserPreferences(preferences);
            // Each block below copies one setting only when the reader type is not in that
            // setting's exclusion list. The lists differ per setting, so supporting a new reader
            // type can mean editing several of them.
            if (readerType != BcReaderType.Intermec2DEX25)
            {
                preferences.AddonSecurityLevel = c.AddonSecurityLevel;
            }

            // AimerMode, CenterDecoding and CenterDecodingTolerance share the same eleven excluded
            // reader types. Intermec2DEX25 is not among them, so it does receive these three
            // settings.
            if (readerType != BcReaderType.Cl1dSm1
                && readerType != BcReaderType.Cl2dSm2
                && readerType != BcReaderType.Moto1DSE955
                && readerType != BcReaderType.Moto1DSE965E
                && readerType != BcReaderType.Moto1DSE1524
                && readerType != BcReaderType.Moto2D4500
                && readerType != BcReaderType.Se4750sr2d
                && readerType != BcReaderType.Se4750mr2d
                && readerType != BcReaderType.Se4850er2d
                && readerType != BcReaderType.Se47702d
                && readerType != BcReaderType.Sm4Sdc2d)
            {
                preferences.AimerMode = c.AimerMode.ToSdkType();
            }

            if (readerType != BcReaderType.Cl1dSm1
                && readerType != BcReaderType.Cl2dSm2
                && readerType != BcReaderType.Moto1DSE955
                && readerType != BcReaderType.Moto1DSE965E
                && readerType != BcReaderType.Moto1DSE1524
                && readerType != BcReaderType.Moto2D4500
                && readerType != BcReaderType.Se4750sr2d
                && readerType != BcReaderType.Se4750mr2d
                && readerType != BcReaderType.Se4850er2d
                && readerType != BcReaderType.Se47702d
                && readerType != BcReaderType.Sm4Sdc2d)
            {
                preferences.CenterDecoding = c.CenterDecoding.ToEnableState();
            }

            if (readerType != BcReaderType.Cl1dSm1
                && readerType != BcReaderType.Cl2dSm2
                && readerType != BcReaderType.Moto1DSE955
                && readerType != BcReaderType.Moto1DSE965E
                && readerType != BcReaderType.Moto1DSE1524
                && readerType != BcReaderType.Moto2D4500
                && readerType != BcReaderType.Se4750sr2d
                && readerType != BcReaderType.Se4750mr2d
                && readerType != BcReaderType.Se4850er2d
                && readerType != BcReaderType.Se47702d
                && readerType != BcReaderType.Sm4Sdc2d)
            {
                preferences.CenterDecodingTolerance = c.CenterDecodingTolerance;
            }

            if (readerType != BcReaderType.Cl1dSm1
                && readerType != BcReaderType.Moto1DSE955
                && readerType != BcReaderType.Moto1DSE965E
                && readerType != BcReaderType.Moto1DSE1524
                && readerType != BcReaderType.Intermec2DEX25
                && readerType != BcReaderType.Sm4Sdc2d)
            {
                preferences.DecodingAimingPattern = c.DecodingAimingPattern.ToEnableState();
            }

            if (readerType != BcReaderType.Cl1dSm1
                && readerType != BcReaderType.Cl2dSm2
                && readerType != BcReaderType.Moto1DSE955
                && readerType != BcReaderType.Moto1DSE965E
                && readerType != BcReaderType.Moto1DSE1524
                && readerType != BcReaderType.Sm4Sdc2d)
            {
                preferences.DecodingIllumination = c.DecodingIllumination.ToEnableState();
            }

            if (readerType != BcReaderType.Cl1dSm1
                && readerType != BcReaderType.Cl2dSm2
                && readerType != BcReaderType.Moto1DSE955
                && readerType != BcReaderType.Moto1DSE965E
                && readerType != BcReaderType.Moto1DSE1524
                && readerType != BcReaderType.Intermec2DEX25
                && readerType != BcReaderType.Se4850er2d
                && readerType != BcReaderType.Sm4Sdc2d)
            {
                // The exclusions here add Intermec2DEX25 and Se4850er2d to those of the
                // DecodingIllumination flag above. For example, an Se4850er2d gets its
                // illumination switched but keeps its current power level.
                preferences.DecodingIlluminationPowerLevel = IlluminationPowerLevelConverter.Convert(c.DecodingIlluminationPowerLevel);
            }

            if (readerType != BcReaderType.Cl1dSm1
                && readerType != BcReaderType.Moto1DSE955
                && readerType != BcReaderType.Moto1DSE965E
                && readerType != BcReaderType.Moto1DSE1524
                && readerType != BcReaderType.Intermec2DEX25
                && readerType != BcReaderType.Sm4Sdc2d)
            {
                preferences.DisplayMode = c.DisplayMode.ToEnableState();
            }

            if (readerType != BcReaderType.Cl1dSm1
                && readerType != BcReaderType.Cl2dSm2
                && readerType != BcReaderType.Moto1DSE955
                && readerType != BcReaderType.Moto1DSE965E
                && readerType != BcReaderType.Moto1DSE1524
                && readerType != BcReaderType.Intermec2DEX25)
            {
                preferences.InterCharGapSize = c.InterCharGapSize.ToSdkType();
            }

            if (readerType != BcReaderType.Intermec2DEX25
                && readerType != BcReaderType.Sm4Sdc2d)
            {
                preferences.LaserOnTime = c.LaserOnTime;
            }

            if (readerType != BcReaderType.Cl1dSm1
                && readerType != BcReaderType.Moto1DSE955
                && readerType != BcReaderType.Moto1DSE965E
                && readerType != BcReaderType.Moto1DSE1524
                && readerType != BcReaderType.Intermec2DEX25)
            {
                preferences.NegativeBarcodes = c.NegativeBarcodes.ToSdkType();
            }

            if (readerType != BcReaderType.Cl1dSm1
                && readerType != BcReaderType.Moto1DSE955
                && readerType != BcReaderType.Moto1DSE965E
                && readerType != BcReaderType.Moto1DSE1524
                && readerType != BcReaderType.Intermec2DEX25
                && readerType != BcReaderType.Sm4Sdc2d)
            {
                preferences.PickListMode = c.PickListMode.ToEnableState();
            }

            if (readerType != BcReaderType.Intermec2DEX25)
            {
                preferences.RedundancyLevel = c.RedundancyLevel.ToSdkType();
            }

            // Moto1DSE955 and Moto1DSE965E are absent from this list, so, unlike most of the
            // settings above, the scan angle is applied to them.
            if (readerType != BcReaderType.Cl1dSm1
                && readerType != BcReaderType.Cl2dSm2
                && readerType != BcReaderType.Moto1DSE1524
                && readerType != BcReaderType.Moto2D4500
                && readerType != BcReaderType.Se4750mr2d
                && readerType != BcReaderType.Se4750sr2d
                && readerType != BcReaderType.Se4850er2d
                && readerType != BcReaderType.Intermec2DEX25
                && readerType != BcReaderType.Se47702d
                && readerType != BcReaderType.Sm4Sdc2d)
            {
                preferences.ScanAngle = c.ScanAngle.ToSdkType();
            }

            if (readerType != BcReaderType.Cl1dSm1
                && readerType != BcReaderType.Cl2dSm2
                && readerType != BcReaderType.Intermec2DEX25)
            {
                preferences.SecurityLevel = c.SecurityLevel.ToSdkSecurityLevel();
            }

            // Only Intermec2DEX25 is capped: a configured 3000 becomes 2250, while 2000 passes
            // unchanged. Every other reader type receives the configured value as is, and no
            // reader type skips this setting.
            var timeout = c.TimeoutBetweenSameSymbology;
            if (readerType == BcReaderType.Intermec2DEX25 && timeout > 2250)
            {
                timeout = 2250;
            }

            preferences.TimeoutBetweenSameSymbol = timeout;

            if (readerType != BcReaderType.Cl1dSm1
                && readerType != BcReaderType.Cl2dSm2
                && readerType != BcReaderType.Moto1DSE955
                && readerType != BcReaderType.Moto1DSE965E
                && readerType != BcReaderType.Moto1DSE1524
                && readerType != BcReaderType.Sm4Sdc2d)
            {
                preferences.TimeoutPresentationMode = c.TimeoutPresentationMode;
            }

            // TransmitCodeIdChar and TriggerMode have no exclusion list and are set for every
            // reader type.
            preferences.TransmitCodeIdChar = c.TransmitCodeIdChar.ToSdkType();
            preferences.TriggerMode = c.TriggerMode.ToSdkType();
                
            if (readerType != BcReaderType.Cl1dSm1
                && readerType != BcReaderType.Cl2dSm2
                && readerType != BcReaderType.Moto1DSE955
                && readerType != BcReaderType.Moto1DSE965E
                && readerType != BcReaderType.Moto1DSE1524
                && readerType != BcReaderType.Sm4Sdc2d)
            {
                preferences.TriggerPresentationMode = c.TriggerPresentationMode.ToEnableState();
            }

            // The return value is not inspected; the outcome is judged afterwards by whether
            // LastError moved away from the baseline.
            readerManager.Set_UserPreferences(preferences);
            log.Debug("Configured CipherLab preferences.");
            if (readerManager.LastError != lastError)
            {
                lastError = readerManager.LastError;
                // A change to "Success" is accepted quietly, and an unchanged LastError is not
                // reported again, even if it already held a failure. Preference problems are
                // logged at Warn, while the two later steps log at Error.
                if (readerManager.LastError != "Success")
                {
                    log.Warn(string.Format("Configuring CipherLab preferences changed the CipherLab ReaderManager's LastError property. ({0}) {1}", readerType, lastError));
                    if (raiseExceptionOnError)
                    {
                        if (System.Diagnostics.Debugger.IsAttached)
                        {
                            System.Diagnostics.Debugger.Break();
                        }

                        // The LastError text is appended directly after the period, with no
                        // separating space.
                        throw new DeviceSupportException("Unable to set configuration." + lastError);
                    }
                }
            }

            // Also read-modify-write. Auto-enter and keyboard emulation are forced off regardless
            // of the configuration, and the remaining fields come from c.
            var outputConfiguration = new ReaderOutputConfiguration();
            readerManager.Get_ReaderOutputConfiguration(outputConfiguration);
            outputConfiguration.AutoEnterChar = OutputEnterChar.None;
            outputConfiguration.AutoEnterWay = OutputEnterWay.Disable;
            outputConfiguration.EnableKeyboardEmulation = KeyboardEmulationType.None;
            outputConfiguration.ClearPreviousData = c.ClearPreviousData.ToEnableState();
            outputConfiguration.ShowCodeType = c.ShowCodeType.ToEnableState();
            outputConfiguration.ShowCodeLen = c.ShowCodeLen.ToEnableState();
            outputConfiguration.SzCharsetName = c.SzCharsetName.ToName();
            outputConfiguration.SzPrefixCode = c.SzPrefixCode;
            outputConfiguration.SzSuffixCode = c.SzSuffixCode;
            // The configured delimiter is a string that StringToCharacterParser turns into the
            // single character the SDK field holds.
            outputConfiguration.UseDelim = StringToCharacterParser.GetCharFromString(c.UseDelim);
            readerManager.Set_ReaderOutputConfiguration(outputConfiguration);
            log.Debug("Configured CipherLab output configuration.");
            // Compares against the baseline updated after the preferences step, so only a change
            // introduced by Set_ReaderOutputConfiguration triggers this branch.
            if (readerManager.LastError != lastError)
            {
                lastError = readerManager.LastError;
                if (readerManager.LastError != "Success")
                {
                    log.Error(string.Format("Configuring CipherLab output configuration changed the CipherLab ReaderManager's LastError property. ({0}) {1}", readerType, lastError));
                    if (raiseExceptionOnError)
                    {
                        if (System.Diagnostics.Debugger.IsAttached)
                        {
                            System.Diagnostics.Debugger.Break();
                        }

                        throw new DeviceSupportException("Unable to set configuration." + lastError);
                    }
                }
            }

            // Read-modify-write again. The vibrator is always disabled, and the LED duration and
            // beep come from the configuration.
            var notificationParams = new NotificationParams();
            readerManager.Get_NotificationParams(notificationParams);
            notificationParams.EnableVibrator = Enable_State.False;
            notificationParams.LedDuration = c.LedDuration;
            notificationParams.ReaderBeep = c.ReaderBeep.ToSdkType();
            readerManager.Set_NotificationParams(notificationParams);
            log.Debug("Configured CipherLab notification configuration.");
            // Last check in the method. If raiseExceptionOnError is false, the method returns
            // normally even after logging an error here.
            if (readerManager.LastError != lastError)
            {
                lastError = readerManager.LastError;
                if (readerManager.LastError != "Success")
                {
                    log.Error(string.Format("Configuring CipherLab notification configuration changed the CipherLab ReaderManager's LastError property. ({0}) {1}", readerType, lastError));
                    if (raiseExceptionOnError)
                    {
                        if (System.Diagnostics.Debugger.IsAttached)
                        {
                            System.Diagnostics.Debugger.Break();
                        }

                        throw new DeviceSupportException("Unable to set configuration." + lastError);
                    }
                }
            }
        }
    }
}
