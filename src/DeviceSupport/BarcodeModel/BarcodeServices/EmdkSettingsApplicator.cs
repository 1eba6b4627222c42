/*
 * Applies a stored barcode-reader configuration to a Zebra EMDK scanner by read-modify-write:
 * ConfigureReader fetches the scanner's current ScannerConfig, overwrites scan feedback
 * parameters, then the reader-specific block for a camera, laser or imager, then the enabled flag
 * and optional settings of a fixed list of decoders, and finally writes the whole object back with
 * SetConfig. Decoders are looked up in the settings by EmdkDecoderId through SetEnabled and
 * TrySetEnabled, which switch off any decoder the settings lack. Optional per-decoder values are
 * nullable, and null leaves the value read from the scanner in place. The static Convert methods
 * map integers or the application's enums onto ScannerConfig enums and throw
 * ArgumentOutOfRangeException for anything outside their listed cases.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using Android.Content.Res;
using Calcium;
using Lanrabex.Browser.Enterprise.DeviceModel;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.DeviceModel;
using Lanrabex.DeviceSupport.Sdks.Zebra.Emdk;
using Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders;
using Symbol.XamarinEMDK;
using Symbol.XamarinEMDK.Barcode;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
    /// <summary>
    /// Keeps no per-scanner state: ConfigureReader works only on its arguments and the
    /// ScannerConfig it reads, and the one field is read only by the debug recorder at the bottom
    /// of the class.
    /// </summary>
    class EmdkSettingsApplicator
    {
        /// <summary>
        /// Read only by RecordDefaultValue; nothing else in the class touches it.
        /// </summary>
        private readonly ConfigUtility configUtility = new ConfigUtility();

        /// <summary>
        /// Used for decoders that have no options beyond on/off. If the settings hold a decoder
        /// under this id, its Enabled flag is passed to the callback. Otherwise false is passed, so
        /// a decoder absent from the settings is turned off on the scanner rather than left as the
        /// device had it. For example, with no Ean13 entry, decoders.Ean13.Enabled becomes false.
        /// The return value is whatever TryGetDecoder wrote to its out argument.
        /// </summary>
        IBarcodeDecoder SetEnabled(DeviceConfigurationBase readerSettings, EmdkDecoderId id, Action<bool> setEnabledAction)
        {
            IBarcodeDecoder foundDecoder;
            // The enum is cast to int because TryGetDecoder is keyed by int; TrySetEnabled callers
            // do this cast themselves.
            if (readerSettings.TryGetDecoder((int)id, out foundDecoder))
            {
                var enabled = foundDecoder.Enabled;
                setEnabledAction.Invoke(enabled);
            }
            else
            {
                // Missing from the settings means disabled, never untouched.
                setEnabledAction.Invoke(false);
            }
            return foundDecoder;
        }

        /// <summary>
        /// Calls the setter only when a value is present. For example, a null Redundancy leaves
        /// codaBar.Redundancy at the value GetConfig returned, while true or false is written
        /// through.
        /// </summary>
        static void SetIfHasValue(bool? nullable, Action<bool> setAction)
        {
            if (nullable.HasValue)
                setAction.Invoke(nullable.Value);
        }

        /// <summary>
        /// Same rule for integer options such as Length1 and Length2. Zero is a value and is
        /// applied; only null skips the setter.
        /// </summary>
        static void SetIfHasValue(int? nullable, Action<int> setAction)
        {
            if (nullable.HasValue)
                setAction.Invoke(nullable.Value);
        }

        /// <summary>
        /// Zero-based mapping: 0 gives No, 1 gives One and 2 gives Two. Any other number, such as
        /// -1 or 3, throws ArgumentOutOfRangeException carrying the rejected value.
        /// </summary>
        internal static ScannerConfig.VerifyCheckDigit ConvertToVerifyCheckDigit(int settingValue)
        {
            switch (settingValue)
            {
                case 0: return ScannerConfig.VerifyCheckDigit.No;
                case 1: return ScannerConfig.VerifyCheckDigit.One;
                case 2: return ScannerConfig.VerifyCheckDigit.Two;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0, 1, or 2.");
            }
        }

        /// <summary>
        /// Enum overload, used for the Code 11 verify setting. An enum value outside the three
        /// named members, for example one produced by casting an arbitrary int, reaches the default
        /// case and throws.
        /// </summary>
        internal static ScannerConfig.VerifyCheckDigit ConvertToVerifyCheckDigit(VerifyCheckDigit settingValue)
        {
            switch (settingValue)
            {
                case VerifyCheckDigit.One: return ScannerConfig.VerifyCheckDigit.One;
                case VerifyCheckDigit.Two: return ScannerConfig.VerifyCheckDigit.Two;
                case VerifyCheckDigit.No: return ScannerConfig.VerifyCheckDigit.No;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0, 1, or 2.");
            }
        }


        /// <summary>
        /// The integer is one less than the member it selects: 0 gives One and 1 gives Two. So 2
        /// throws, even though it names the Two member.
        /// </summary>
        internal static ScannerConfig.CheckDigit ConvertToCheckDigit(int settingValue)
        {
            switch (settingValue)
            {
                case 0: return ScannerConfig.CheckDigit.One;
                case 1: return ScannerConfig.CheckDigit.Two;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0, or 1.");
            }
        }

        /// <summary>
        /// Enum overload, used for the MSI CheckDigits option; unnamed enum values throw.
        /// </summary>
        internal static ScannerConfig.CheckDigit ConvertToCheckDigit(CheckDigit settingValue)
        {
            switch (settingValue)
            {
                case CheckDigit.One: return ScannerConfig.CheckDigit.One;
                case CheckDigit.Two: return ScannerConfig.CheckDigit.Two;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0, or 1.");
            }
        }


        /// <summary>
        /// The order is Auto, Never, Always. So 1 means Never and 2 means Always, and any other
        /// integer throws.
        /// </summary>
        internal static ScannerConfig.Isbt128ConcatMode ConvertToIsbt128ConcatMode(int settingValue)
        {
            switch (settingValue)
            {
                case 0: return ScannerConfig.Isbt128ConcatMode.Auto;
                case 1: return ScannerConfig.Isbt128ConcatMode.Never;
                case 2: return ScannerConfig.Isbt128ConcatMode.Always;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0, 1, or 2.");
            }
        }

        /// <summary>
        /// Enum overload, used for the Code 128 ISBT concatenation option; members map by name, not
        /// by position.
        /// </summary>
        internal static ScannerConfig.Isbt128ConcatMode ConvertToIsbt128ConcatMode(Isbt128ConcatMode settingValue)
        {
            switch (settingValue)
            {
                case Isbt128ConcatMode.Auto: return ScannerConfig.Isbt128ConcatMode.Auto;
                case Isbt128ConcatMode.Never: return ScannerConfig.Isbt128ConcatMode.Never;
                case Isbt128ConcatMode.Always: return ScannerConfig.Isbt128ConcatMode.Always;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0, 1, or 2.");
            }
        }


        /// <summary>
        /// Direct index: 0 through 3 select Level0 through Level3, and anything else throws. For
        /// example, 2 gives Level2.
        /// </summary>
        internal static ScannerConfig.SecurityLevel ConvertToSecurityLevel(int settingValue)
        {
            switch (settingValue)
            {
                case 0: return ScannerConfig.SecurityLevel.Level0;
                case 1: return ScannerConfig.SecurityLevel.Level1;
                case 2: return ScannerConfig.SecurityLevel.Level2;
                case 3: return ScannerConfig.SecurityLevel.Level3;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0, 1, 2, or 3.");
            }
        }

        /// <summary>
        /// Enum overload, shared by Code 128, Code 39 and Interleaved 2 of 5. Each named level maps
        /// to the ScannerConfig level of the same name.
        /// </summary>
        internal static ScannerConfig.SecurityLevel ConvertToSecurityLevel(SecurityLevel settingValue)
        {
            switch (settingValue)
            {
                case SecurityLevel.Level0: return ScannerConfig.SecurityLevel.Level0;
                case SecurityLevel.Level1: return ScannerConfig.SecurityLevel.Level1;
                case SecurityLevel.Level2: return ScannerConfig.SecurityLevel.Level2;
                case SecurityLevel.Level3: return ScannerConfig.SecurityLevel.Level3;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0, 1, 2, or 3.");
            }
        }

        /// <summary>
        /// Offset by one: 0 gives Level1 and 3 gives Level4, so no integer reaches a level below
        /// Level1. The GS1 DataBar Limited block in ConfigureReader converts through ToEmdk instead
        /// of this method.
        /// </summary>
        internal static ScannerConfig.GS1LimitedSecurityLevel ConvertToGS1LimitedSecurityLevel(int settingValue)
        {
            switch (settingValue)
            {
                case 0: return ScannerConfig.GS1LimitedSecurityLevel.Level1;
                case 1: return ScannerConfig.GS1LimitedSecurityLevel.Level2;
                case 2: return ScannerConfig.GS1LimitedSecurityLevel.Level3;
                case 3: return ScannerConfig.GS1LimitedSecurityLevel.Level4;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0, 1, 2, or 3.");
            }
        }

        /// <summary>
        /// 0 gives AlwaysLinked, 1 gives AutoDiscriminate and 2 gives LinkFlagIgnored; other
        /// integers throw.
        /// </summary>
        internal static ScannerConfig.UccLinkMode ConvertToUccLinkMode(int settingValue)
        {
            switch (settingValue)
            {
                case 0: return ScannerConfig.UccLinkMode.AlwaysLinked;
                case 1: return ScannerConfig.UccLinkMode.AutoDiscriminate;
                case 2: return ScannerConfig.UccLinkMode.LinkFlagIgnored;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0, 1, or 2.");
            }
        }

        /// <summary>
        /// Enum overload, used for the Composite AB link mode.
        /// </summary>
        internal static ScannerConfig.UccLinkMode ConvertToUccLinkMode(UccLinkMode settingValue)
        {
            switch (settingValue)
            {
                case UccLinkMode.AlwaysLinked: return ScannerConfig.UccLinkMode.AlwaysLinked;
                case UccLinkMode.AutoDiscriminate: return ScannerConfig.UccLinkMode.AutoDiscriminate;
                case UccLinkMode.LinkFlagIgnored: return ScannerConfig.UccLinkMode.LinkFlagIgnored;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0, 1, or 2.");
            }
        }


        /// <summary>
        /// 0 gives Auto, 1 gives Enabled and 2 gives Disabled, so 1 turns inverse decoding on. The
        /// Han Xin block in ConfigureReader converts through ToEmdk instead of this method.
        /// </summary>
        internal static ScannerConfig.HanXinInverse ConvertToHaXinInverse(int settingValue)
        {
            switch (settingValue)
            {
                case 0: return ScannerConfig.HanXinInverse.Auto;
                case 1: return ScannerConfig.HanXinInverse.Enabled;
                case 2: return ScannerConfig.HanXinInverse.Disabled;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0, 1, or 2.");
            }
        }

        /// <summary>
        /// 0 gives No, 1 gives Opcc and 2 gives Uss; other integers throw.
        /// </summary>
        internal static ScannerConfig.CheckDigitType ConvertToCheckDigitType(int settingValue)
        {
            switch (settingValue)
            {
                case 0: return ScannerConfig.CheckDigitType.No;
                case 1: return ScannerConfig.CheckDigitType.Opcc;
                case 2: return ScannerConfig.CheckDigitType.Uss;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0, 1, or 2.");
            }
        }

        /// <summary>
        /// Enum overload, used for the Interleaved 2 of 5 verify option, which takes a check-digit
        /// type rather than the VerifyCheckDigit enum that Code 11 uses.
        /// </summary>
        internal static ScannerConfig.CheckDigitType ConvertToCheckDigitType(CheckDigitType settingValue)
        {
            switch (settingValue)
            {
                case CheckDigitType.No: return ScannerConfig.CheckDigitType.No;
                case CheckDigitType.Opcc: return ScannerConfig.CheckDigitType.Opcc;
                case CheckDigitType.Uss: return ScannerConfig.CheckDigitType.Uss;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0, 1, or 2.");
            }
        }




        /// <summary>
        /// 0 gives MOD_10_10 and 1 gives MOD_11_10; other integers throw.
        /// </summary>
        internal static ScannerConfig.CheckDigitScheme ConvertToCheckDigitScheme(int settingValue)
        {
            switch (settingValue)
            {
                case 0: return ScannerConfig.CheckDigitScheme.MOD_10_10;
                case 1: return ScannerConfig.CheckDigitScheme.MOD_11_10;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0 or 1.");
            }
        }

        /// <summary>
        /// Enum overload, used for the MSI check-digit scheme. The casing differs between the two
        /// enums (Mod_10_10 versus MOD_10_10), but the members pair by name.
        /// </summary>
        internal static ScannerConfig.CheckDigitScheme ConvertToCheckDigitScheme(CheckDigitScheme settingValue)
        {
            switch (settingValue)
            {
                case CheckDigitScheme.Mod_10_10: return ScannerConfig.CheckDigitScheme.MOD_10_10;
                case CheckDigitScheme.Mod_11_10: return ScannerConfig.CheckDigitScheme.MOD_11_10;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0 or 1.");
            }
        }


        /// <summary>
        /// 0 gives None, 1 gives SysChar and 2 gives CountryAndSysChar; other integers throw.
        /// </summary>
        internal static ScannerConfig.Preamble ConvertToPreamble(int settingValue)
        {
            switch (settingValue)
            {
                case 0: return ScannerConfig.Preamble.None;
                case 1: return ScannerConfig.Preamble.SysChar;
                case 2: return ScannerConfig.Preamble.CountryAndSysChar;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0, 1, or 2.");
            }
        }

        /// <summary>
        /// Enum overload, shared by the UPC-A, UPC-E0 and UPC-E1 preamble options.
        /// </summary>
        internal static ScannerConfig.Preamble ConvertToPreamble(Preamble settingValue)
        {
            switch (settingValue)
            {
                case Preamble.None: return ScannerConfig.Preamble.None;
                case Preamble.SysChar: return ScannerConfig.Preamble.SysChar;
                case Preamble.CountryAndSysChar: return ScannerConfig.Preamble.CountryAndSysChar;
                default:
                    throw new ArgumentOutOfRangeException(nameof(settingValue), settingValue, "Can be 0, 1, or 2.");
            }
        }


        /// <summary>
        /// Maps No to -1, One to 0 and Two to 1. There is no default case, so an unnamed enum value
        /// also returns -1.
        /// </summary>
        internal static int VerifyCheckDigitToInt(VerifyCheckDigit digit)
        {
            // This starting value is what the method returns when no case matches.
            int settingValue = -1;
            switch (digit)
            {
                case VerifyCheckDigit.No:
                    settingValue = -1;
                    break;
                case VerifyCheckDigit.One:
                    settingValue = 0;
                    break;
                case VerifyCheckDigit.Two:
                    settingValue = 1;
                    break;
            }
            return settingValue;
        }

        /// <summary>
        /// Builds the complete configuration in memory and writes it to the scanner once, at the
        /// end. GetConfig must come first so that every setting left null keeps the device's
        /// current value. If a converter or lookup throws anywhere before the final SetConfig, the
        /// call ends without writing the scanner's configuration.
        /// </summary>
        public void ConfigureReader(EmdkDeviceConfiguration settings, Scanner scanner, bool raiseExceptionOnError)
        {
            // Both arguments are dereferenced below, so they are checked before any scanner call.
            AssertArg.IsNotNull(settings, nameof(settings));
            AssertArg.IsNotNull(scanner, nameof(scanner));

            ScannerConfig config;
            try
            {
                // The scanner's current configuration is the base that every assignment below
                // edits. Any exception from this read reaches the caller unchanged.
                config = scanner.GetConfig();
            }
            catch (Exception)
            {
                throw;
            }
            // Set before any parameter is edited, so that SetConfig skips parameters this scanner
            // does not support. The decoder list below names many symbologies, and a given device
            // need not have all of them.
            config.SkipOnUnsupported = ScannerConfig.SkipOnUnSupported.All;

            var scanParams = config.ScanParams;

            // The ToEmdk extensions translate the application's enums into their EMDK
            // counterparts.
            scanParams.CodeIdType = settings.CodeIdType.ToEmdk();
            scanParams.DecodeAudioFeedbackMode = settings.DecodeAudioFeedbackMode.ToEmdk();

            var decodeAudioFeedbackUri = settings.DecodeAudioFeedbackUri;
            // The audio URI is applied only when it is non-blank and differs from this one
            // literal. In either skipped case the audio stream type is left as the scanner had it
            // as well. For example, an empty URI changes neither setting, while any other URI sets
            // both.
            if (!string.IsNullOrWhiteSpace(decodeAudioFeedbackUri) && decodeAudioFeedbackUri != "content://media/internal/audio/media/88")
            {
                scanParams.AudioStreamType = settings.AudioStreamType.ToEmdk();
                scanParams.DecodeAudioFeedbackUri = settings.DecodeAudioFeedbackUri;
            }

            // The vibrate setting drives haptic feedback on a successful decode.
            scanParams.DecodeHapticFeedback = settings.BarcodeVibrate;
            scanParams.DecodeLEDFeedback = settings.DecodeLedFeedback;
            scanParams.DecodeLEDFeedbackMode = settings.DecodeLedFeedbackMode.ToEmdk();
            // The LED-on time is taken in milliseconds, as the settings name states.
            scanParams.DecodeLEDTime = settings.DecodeLedTimeMS;



            var readerParams = config.ReaderParams;
            var specifics =  readerParams.ReaderSpecific;
            // The device type decides which reader-specific block is edited. A type other than
            // Camera, Laser or Imager gets none of these values but still receives the scan
            // parameters and the decoder settings below.
            var deviceType =  scanner.ScannerInfo.GetDeviceType();

            if (deviceType == ScannerInfo.DeviceType.Camera)
            {
                var cameraSpecifics = specifics.CameraSpecific;
                cameraSpecifics.AimTimer = settings.AimTimerMS;
                cameraSpecifics.AimType = settings.AimType.ToEmdk();
                cameraSpecifics.BeamTimer = settings.BeamTimerMS;

                var continuousRead = cameraSpecifics.ContinuousRead;
                // A new ContinuousRead object is built from the reader-specific block, filled in,
                // and assigned. It replaces the camera's continuous-read settings as a unit.
                var continuousReadSettings = new ScannerConfig.ReaderParameters.ReaderSpecifics.ContinuousRead(specifics);
                continuousReadSettings.DifferentSymbolTimeout = settings.ContinuousReadDifferentSymbolTimeoutMS;
                continuousReadSettings.IsContinuousScan = settings.ContinuousReadContinuousReadEnabled;
                continuousReadSettings.SameSymbolTimeout = settings.ContinuousReadSameSymbolTimeoutMS;
                cameraSpecifics.ContinuousRead = continuousReadSettings;

                var differentSymbolTimeout = cameraSpecifics.DifferentSymbolTimeout;
                // This is the non-continuous different-symbol timeout, separate from the
                // continuous-read timeout set just above.
                cameraSpecifics.DifferentSymbolTimeout = settings.DifferentSymbolTimeoutMS;
                cameraSpecifics.IlluminationMode = settings.IlluminationMode.ToEmdk();
                cameraSpecifics.Inverse1DMode = settings.Inverse1DMode.ToEmdk();
                cameraSpecifics.LinearSecurityLevel = settings.LinearSecurityLevel.ToEmdk();
                cameraSpecifics.OneDQuietZoneLevel = settings.OneDQuietZoneLevel.ToEmdk();
                cameraSpecifics.PicklistEx = settings.PicklistEx.ToEmdk();
                cameraSpecifics.PoorQualityDecodeEffortLevel = settings.PoorQualityDecodeEffortLevel.ToEmdk();
                cameraSpecifics.SameSymbolTimeout = settings.SameSymbolTimeoutMS;
                // The viewfinder mode, offsets and size are set only for camera scanners; the
                // laser and imager blocks have no viewfinder.
                cameraSpecifics.ViewfinderMode = settings.ViewFinderMode.ToEmdk();
                cameraSpecifics.ViewfinderOffsetX = settings.ViewfinderOffsetX;
                cameraSpecifics.ViewfinderOffsetY = settings.ViewfinderOffsetY;
                cameraSpecifics.ViewfinderSize = settings.ViewfinderSize;
            }
            else if (deviceType == ScannerInfo.DeviceType.Laser)
            {
                var laserSpecifics = specifics.LaserSpecific;
                // The settings hold a bool, and it is translated to the two-state EMDK enum here.
                laserSpecifics.AdaptiveScanning = settings.AdaptiveScanningEnabled ? ScannerConfig.AdaptiveScanning.Enable : ScannerConfig.AdaptiveScanning.Disable;
                laserSpecifics.AimTimer = settings.AimTimerMS;
                laserSpecifics.AimType = settings.AimType.ToEmdk();
                laserSpecifics.BeamTimer = settings.BeamTimerMS;
                laserSpecifics.BeamWidth = settings.BeamWidth.ToEmdk();

                // Built the same way as in the camera branch: a fresh ContinuousRead replaces the
                // laser's existing one.
                var continuousReadSettings = new ScannerConfig.ReaderParameters.ReaderSpecifics.ContinuousRead(specifics);
                continuousReadSettings.DifferentSymbolTimeout = settings.ContinuousReadDifferentSymbolTimeoutMS;
                continuousReadSettings.IsContinuousScan = settings.ContinuousReadContinuousReadEnabled;
                continuousReadSettings.SameSymbolTimeout = settings.ContinuousReadSameSymbolTimeoutMS;
                laserSpecifics.ContinuousRead = continuousReadSettings;

                laserSpecifics.DifferentSymbolTimeout = settings.DifferentSymbolTimeoutMS;
                laserSpecifics.Inverse1DMode = settings.Inverse1DMode.ToEmdk();
                laserSpecifics.LinearSecurityLevel = settings.LinearSecurityLevel.ToEmdk();
                laserSpecifics.OneDQuietZoneLevel = settings.OneDQuietZoneLevel.ToEmdk();
                laserSpecifics.PoorQualityDecodeEffortLevel = settings.PoorQualityDecodeEffortLevel.ToEmdk();
                laserSpecifics.SameSymbolTimeout = settings.SameSymbolTimeoutMS;
            }
            else if (deviceType == ScannerInfo.DeviceType.Imager)
            {
                // The imager branch is the only one that sets aiming pattern, connection idle
                // time, disconnect-on-exit, illumination brightness and LCD mode.
                var imagerSpecifics = specifics.ImagerSpecific;
                imagerSpecifics.AimTimer = settings.AimTimerMS;
                imagerSpecifics.AimType = settings.AimType.ToEmdk();
                imagerSpecifics.AimingPattern = settings.AimingPattern.ToEmdk();
                imagerSpecifics.BeamTimer = settings.BeamTimerMS;
                // This value is in seconds, unlike the millisecond timers around it.
                imagerSpecifics.ConnectionIdleTime = settings.ConnectionIdleTimeSeconds;

                // Here the imager's existing ContinuousRead is edited and then assigned back,
                // unlike the camera and laser branches, which build a new object.
                var continuousRead = imagerSpecifics.ContinuousRead;
                continuousRead.DifferentSymbolTimeout = settings.ContinuousReadDifferentSymbolTimeoutMS;
                continuousRead.IsContinuousScan = settings.ContinuousReadContinuousReadEnabled;
                continuousRead.SameSymbolTimeout = settings.ContinuousReadSameSymbolTimeoutMS;
                imagerSpecifics.ContinuousRead = continuousRead;

                imagerSpecifics.DifferentSymbolTimeout = settings.DifferentSymbolTimeoutMS;
                imagerSpecifics.DisconnectOnExit = settings.DisconnectOnExit;
                imagerSpecifics.IlluminationBrightness = settings.IlluminationBrightness;
                imagerSpecifics.IlluminationMode = settings.IlluminationMode.ToEmdk();
                imagerSpecifics.Inverse1DMode = settings.Inverse1DMode.ToEmdk();
                // A bool in the settings becomes the Enabled or Disabled LCD mode.
                imagerSpecifics.LcdMode = settings.EnableLcdMode ? ScannerConfig.LcdMode.Enabled : ScannerConfig.LcdMode.Disabled;
                imagerSpecifics.LinearSecurityLevel = settings.LinearSecurityLevel.ToEmdk();
                imagerSpecifics.OneDQuietZoneLevel = settings.OneDQuietZoneLevel.ToEmdk();
                imagerSpecifics.PicklistEx = settings.PicklistEx.ToEmdk();
                imagerSpecifics.PoorQualityDecodeEffortLevel = settings.PoorQualityDecodeEffortLevel.ToEmdk();
                imagerSpecifics.SameSymbolTimeout = settings.SameSymbolTimeoutMS;
            }

            // Decoders with only an on/off switch go through SetEnabled. Decoders with extra
            // options go through TrySetEnabled, and their options are applied only when the
            // settings actually hold that decoder.
            var decoders = config.DecoderParams;
            SetEnabled(settings, EmdkDecoderId.Ean13, enabled => decoders.Ean13.Enabled = enabled);
            SetEnabled(settings, EmdkDecoderId.PostalAustralia, enabled => decoders.AustralianPostal.Enabled = enabled);
            SetEnabled(settings, EmdkDecoderId.Aztec, enabled => decoders.Aztec.Enabled = enabled);
            SetEnabled(settings, EmdkDecoderId.PostalCanada, enabled => decoders.CanadianPostal.Enabled = enabled);
            SetEnabled(settings, EmdkDecoderId.Chinese2Of5, enabled => decoders.Chinese2of5.Enabled = enabled);
            
            {
                // Each braced block scopes its locals, so names like codaBar cannot leak into the
                // next decoder's block.
                var codaBar = decoders.CodaBar;
                // TrySetEnabled also hands back the settings entry cast to the Codabar interface;
                // the option lines run only when that entry exists.
                if (TrySetEnabled(settings, (int)EmdkDecoderId.CodaBar, enabled => codaBar.Enabled = enabled, out ICodaBarDecoder codaBarSettings))
                {
                    SetIfHasValue(codaBarSettings.ClsiEditing, val => codaBar.ClsiEditing = val);
                    SetIfHasValue(codaBarSettings.NotisEditing, val => codaBar.NotisEditing = val);
                    SetIfHasValue(codaBarSettings.Redundancy, val => codaBar.Redundancy = val);
                    SetIfHasValue(codaBarSettings.Length1, val => codaBar.Length1 = val);
                    SetIfHasValue(codaBarSettings.Length2, val => codaBar.Length2 = val);
                }
            }

            {
                var code11 = decoders.Code11;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.Code11, enabled => code11.Enabled = enabled, out ICode11Decoder code11Settings))
                {
                    SetIfHasValue(code11Settings.ReportCheckDigit, val => code11.ReportCheckDigit = val);
                    SetIfHasValue(code11Settings.Redundancy, val => code11.Redundancy = val);
                    SetIfHasValue(code11Settings.Length1, val => code11.Length1 = val);
                    SetIfHasValue(code11Settings.Length2, val => code11.Length2 = val);
                    // The Code 11 verify option is a three-way enum, converted through the enum
                    // overload of ConvertToVerifyCheckDigit.
                    if (code11Settings.VerifyCheckDigit.HasValue)
                        code11.VerifyCheckDigit = ConvertToVerifyCheckDigit(code11Settings.VerifyCheckDigit.Value);
                }
            }

            {
                var code128 = decoders.Code128;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.Code128, enabled => code128.Enabled = enabled, out ICode128Decoder code128Settings))
                {
                    SetIfHasValue(code128Settings.CheckIsbtTable, val => code128.CheckIsbtTable = val);
                    SetIfHasValue(code128Settings.EnableEan128, val => code128.EnableEan128 = val);
                    SetIfHasValue(code128Settings.EnableIsbt128, val => code128.EnableIsbt128 = val);
                    SetIfHasValue(code128Settings.EnablePlain, val => code128.EnablePlain = val);
                    SetIfHasValue(code128Settings.ReducedQuietZone, val => code128.ReducedQuietZone = val);
                    SetIfHasValue(code128Settings.Redundancy, val => code128.Redundancy = val);
                    SetIfHasValue(code128Settings.Length1, val => code128.Length1 = val);
                    SetIfHasValue(code128Settings.Length2, val => code128.Length2 = val);
                    // Comparing a nullable with null is the same test as HasValue; a null mode
                    // keeps the scanner's value.
                    if (code128Settings.Isbt128ConcatMode != null)
                        code128.Isbt128ConcatMode = ConvertToIsbt128ConcatMode(code128Settings.Isbt128ConcatMode.Value);
                    if (code128Settings.SecurityLevel != null)
                        code128.SecurityLevel = ConvertToSecurityLevel(code128Settings.SecurityLevel.Value);
                }
            }

            {
                var code39 = decoders.Code39;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.Code39, enabled => code39.Enabled = enabled, out ICode39Decoder code39Settings))
                {
                    SetIfHasValue(code39Settings.ConvertToCode32, val => code39.ConvertToCode32 = val);
                    SetIfHasValue(code39Settings.FullAscii, val => code39.FullAscii = val);
                    SetIfHasValue(code39Settings.ReportCheckDigit, val => code39.ReportCheckDigit = val);
                    // For Code 39 the verify option is a plain bool, so it goes through
                    // SetIfHasValue rather than a converter.
                    SetIfHasValue(code39Settings.VerifyCheckDigit, val => code39.VerifyCheckDigit = val);
                    SetIfHasValue(code39Settings.ReportCode32Prefix, val => code39.ReportCode32Prefix = val);
                    SetIfHasValue(code39Settings.ReducedQuietZone, val => code39.ReducedQuietZone = val);
                    SetIfHasValue(code39Settings.Redundancy, val => code39.Redundancy = val);
                    SetIfHasValue(code39Settings.Length1, val => code39.Length1 = val);
                    SetIfHasValue(code39Settings.Length2, val => code39.Length2 = val);
                    if (code39Settings.SecurityLevel != null)
                        code39.SecurityLevel = ConvertToSecurityLevel(code39Settings.SecurityLevel.Value);
                }
            }

            {
                var code93 = decoders.Code93;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.Code93, enabled => code93.Enabled = enabled, out ICode93Decoder code93Settings))
                {
                    SetIfHasValue(code93Settings.Redundancy, val => code93.Redundancy = val);
                    SetIfHasValue(code93Settings.Length1, val => code93.Length1 = val);
                    SetIfHasValue(code93Settings.Length2, val => code93.Length2 = val);
                }
            }

            {
                var compositeAB = decoders.CompositeAB;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.CompositeAB, enabled => compositeAB.Enabled = enabled, out ICompositeABDecoder compositeABSettings))
                {
                    if (compositeABSettings.UccLinkMode != null)
                        compositeAB.UccLinkMode = ConvertToUccLinkMode(compositeABSettings.UccLinkMode.Value);
                }
            }

            // Composite C has no options here, so only its enabled flag is set.
            SetEnabled(settings, EmdkDecoderId.CompositeC, enabled => decoders.CompositeC.Enabled = enabled);

            {
                var d2Of5 = decoders.D2of5;
                // The scanner's D2of5 decoder is paired with the Discrete2Of5 settings id.
                if (TrySetEnabled(settings, (int)EmdkDecoderId.Discrete2Of5, enabled => d2Of5.Enabled = enabled, out IDiscrete2Of5Decoder d2of5Settings))
                {
                    SetIfHasValue(d2of5Settings.Redundancy, val => d2Of5.Redundancy = val);
                    SetIfHasValue(d2of5Settings.Length1, val => d2Of5.Length1 = val);
                    SetIfHasValue(d2of5Settings.Length2, val => d2Of5.Length2 = val);
                }
            }

            SetEnabled(settings, EmdkDecoderId.DataMatrix, enabled => decoders.DataMatrix.Enabled = enabled);
            SetEnabled(settings, EmdkDecoderId.PostalDutch, enabled => decoders.DutchPostal.Enabled = enabled);

            {
                var ean8 = decoders.Ean8;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.Ean8, enabled => ean8.Enabled = enabled, out IEan8Decoder ean8Settings))
                {
                    // Ean8's only option is conversion to EAN-13, applied only when set.
                    SetIfHasValue(ean8Settings.ConvertToEan13, val => ean8.ConvertToEan13 = val);
                }
            }

            SetEnabled(settings, EmdkDecoderId.GS1DataBar, enabled => decoders.Gs1Databar.Enabled = enabled);
            SetEnabled(settings, EmdkDecoderId.GS1DataBarExpanded, enabled => decoders.Gs1DatabarExp.Enabled = enabled);

            {
                var gs1DatabarLim = decoders.Gs1DatabarLim;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.GS1DataBarLimited, enabled => gs1DatabarLim.Enabled = enabled, out IGS1DataBarLimitedDecoder gs1DatabarLimSettings))
                {
                    if (gs1DatabarLimSettings.SecurityLevel != null)
                        gs1DatabarLim.SecurityLevel = gs1DatabarLimSettings.SecurityLevel.Value.ToEmdk();
                }
            }

            {
                var hanXin = decoders.HanXin;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.HanXin, enabled => hanXin.Enabled = enabled, out IHanXinDecoder hanXinSettings))
                {
                    if (hanXinSettings.HanXinInverse != null)
                        hanXin.HanXinInverse = hanXinSettings.HanXinInverse.Value.ToEmdk();
                }
            }

            {
                var i2of5 = decoders.I2of5;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.Interleaved2Of5, enabled => i2of5.Enabled = enabled, out IInterleaved2Of5Decoder i2of5Settings))
                {
                    SetIfHasValue(i2of5Settings.ConvertToEan13, val => i2of5.ConvertToEan13 = val);
                    SetIfHasValue(i2of5Settings.ReducedQuietZone, val => i2of5.ReducedQuietZone = val);
                    SetIfHasValue(i2of5Settings.ReportCheckDigit, val => i2of5.ReportCheckDigit = val);
                    SetIfHasValue(i2of5Settings.Redundancy, val => i2of5.Redundancy = val);
                    SetIfHasValue(i2of5Settings.Length1, val => i2of5.Length1 = val);
                    SetIfHasValue(i2of5Settings.Length2, val => i2of5.Length2 = val);
                    // Interleaved 2 of 5 takes its security level through the shared SecurityLevel
                    // converter.
                    if (i2of5Settings.SecurityLevel != null)
                        i2of5.SecurityLevel = ConvertToSecurityLevel(i2of5Settings.SecurityLevel.Value);
                    if (i2of5Settings.VerifyCheckDigit != null)
                        i2of5.VerifyCheckDigit = ConvertToCheckDigitType(i2of5Settings.VerifyCheckDigit.Value);
                }
            }

            SetEnabled(settings, EmdkDecoderId.PostalJapan, enabled => decoders.JapanesePostal.Enabled = enabled);
            SetEnabled(settings, EmdkDecoderId.Korean3Of5, enabled => decoders.Korean3of5.Enabled = enabled);

            {
                var msi = decoders.Msi;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.Msi, enabled => msi.Enabled = enabled, out IMsiDecoder msiSettings))
                {
                    SetIfHasValue(msiSettings.ReportCheckDigit, val => msi.ReportCheckDigit = val);
                    SetIfHasValue(msiSettings.Redundancy, val => msi.Redundancy = val);
                    SetIfHasValue(msiSettings.Length1, val => msi.Length1 = val);
                    SetIfHasValue(msiSettings.Length2, val => msi.Length2 = val);
                    // The MSI scheme and the number of check digits are converted independently,
                    // and each is skipped when null.
                    if (msiSettings.CheckDigitScheme != null)
                        msi.CheckDigitScheme = ConvertToCheckDigitScheme(msiSettings.CheckDigitScheme.Value);
                    if (msiSettings.CheckDigits != null)
                        msi.CheckDigits = ConvertToCheckDigit(msiSettings.CheckDigits.Value);
                }
            }

            SetEnabled(settings, EmdkDecoderId.Mailmark, enabled => decoders.MailMark.Enabled = enabled);

            {
                var matrix2of5 = decoders.Matrix2of5;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.Matrix2Of5, enabled => matrix2of5.Enabled = enabled, out IMatrix2Of5Decoder matrix2of5Settings))
                {
                    SetIfHasValue(matrix2of5Settings.ReportCheckDigit, val => matrix2of5.ReportCheckDigit = val);
                    // As with Code 39, Matrix 2 of 5 holds its verify option as a bool.
                    SetIfHasValue(matrix2of5Settings.VerifyCheckDigit, val => matrix2of5.VerifyCheckDigit = val);
                    SetIfHasValue(matrix2of5Settings.Redundancy, val => matrix2of5.Redundancy = val);
                    SetIfHasValue(matrix2of5Settings.Length1, val => matrix2of5.Length1 = val);
                    SetIfHasValue(matrix2of5Settings.Length2, val => matrix2of5.Length2 = val);
                }
            }

            // The decoders from here to Tlc39 have only an enabled flag; each one is turned off
            // when the settings do not hold it.
            SetEnabled(settings, EmdkDecoderId.MaxiCode, enabled => decoders.MaxiCode.Enabled = enabled);
            SetEnabled(settings, EmdkDecoderId.MicroPdf, enabled => decoders.MicroPDF.Enabled = enabled);
            SetEnabled(settings, EmdkDecoderId.MicroQR, enabled => decoders.MicroQR.Enabled = enabled);
            SetEnabled(settings, EmdkDecoderId.Pdf417, enabled => decoders.Pdf417.Enabled = enabled);
            SetEnabled(settings, EmdkDecoderId.QRCode, enabled => decoders.QrCode.Enabled = enabled);
            SetEnabled(settings, EmdkDecoderId.Signature, enabled => decoders.Signature.Enabled = enabled);
            SetEnabled(settings, EmdkDecoderId.Tlc39, enabled => decoders.Tlc39.Enabled = enabled);

            {
                var triOptic39 = decoders.TriOptic39;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.Trioptic39, enabled => triOptic39.Enabled = enabled, out ITrioptic39Decoder triOptic39Settings))
                {
                    // Trioptic 39 exposes only redundancy beyond its enabled flag.
                    SetIfHasValue(triOptic39Settings.Redundancy, val => triOptic39.Redundancy = val);
                }
            }

            {
                var usPostNet = decoders.UsPostNet;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.USPostnet, enabled => usPostNet.Enabled = enabled, out IUSPostnetDecoder usPostnetSettings))
                {
                    SetIfHasValue(usPostnetSettings.ReportCheckDigit, val => usPostNet.ReportCheckDigit = val);
                }
            }

            {
                var ukPostal = decoders.UkPostal;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.PostalUK, enabled => ukPostal.Enabled = enabled, out IPostalUKDecoder ukPostalSettings))
                {
                    SetIfHasValue(ukPostalSettings.ReportCheckDigit, val => ukPostal.ReportCheckDigit = val);
                }
            }

            {
                var upca = decoders.Upca;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.Upca, enabled => upca.Enabled = enabled, out IUpcaDecoder upcaSettings))
                {
                    SetIfHasValue(upcaSettings.ReportCheckDigit, val => upca.ReportCheckDigit = val);
                    // For example, a SysChar preamble becomes ScannerConfig.Preamble.SysChar; a
                    // null keeps the device's preamble.
                    if (upcaSettings.Preamble != null)
                        upca.Preamble = ConvertToPreamble(upcaSettings.Preamble.Value);
                }
            }

            {
                var upcE0 = decoders.Upce0;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.Upce0, enabled => upcE0.Enabled = enabled, out IUpce0Decoder upce0Settings))
                {
                    // UPC-E0 can be converted to UPC-A and has its own preamble, handled the same
                    // way as UPC-E1 below.
                    SetIfHasValue(upce0Settings.ConvertToUpca, val => upcE0.ConvertToUpca = val);
                    SetIfHasValue(upce0Settings.ReportCheckDigit, val => upcE0.ReportCheckDigit = val);
                    if (upce0Settings.Preamble != null)
                        upcE0.Preamble = ConvertToPreamble(upce0Settings.Preamble.Value);
                }
            }

            {
                var upcE1 = decoders.Upce1;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.Upce1, enabled => upcE1.Enabled = enabled, out IUpce1Decoder upce1Settings))
                {
                    SetIfHasValue(upce1Settings.ConvertToUpca, val => upcE1.ConvertToUpca = val);
                    SetIfHasValue(upce1Settings.ReportCheckDigit, val => upcE1.ReportCheckDigit = val);
                    if (upce1Settings.Preamble != null)
                        upcE1.Preamble = ConvertToPreamble(upce1Settings.Preamble.Value);
                }
            }

            {
                var usPlanet = decoders.UsPlanet;
                if (TrySetEnabled(settings, (int)EmdkDecoderId.USPlanet, enabled => usPlanet.Enabled = enabled, out IUSPlanetDecoder usPlanetSettings))
                {
                    SetIfHasValue(usPlanetSettings.ReportCheckDigit, val => usPlanet.ReportCheckDigit = val);
                }
            }

            // The two US 4-State variants have separate ids and separate enabled flags.
            SetEnabled(settings, EmdkDecoderId.US4State, enabled => decoders.Us4State.Enabled = enabled);
            SetEnabled(settings, EmdkDecoderId.US4StateFics, enabled => decoders.Us4StateFics.Enabled = enabled);

            // This is the only call that changes the scanner's configuration; everything above
            // edits the object read at the start.
            scanner.SetConfig(config);
        }

        /// <summary>
        /// The Conditional attribute removes calls to this method, including the evaluation of
        /// their arguments, from builds where DEBUG is not defined. It forwards to the
        /// configUtility field.
        /// </summary>
        [Conditional("DEBUG")]
        void RecordDefaultValue<T>(string id, T value, T settingDefault)
        {
            configUtility.RecordDefaultValue<T>(id, value, settingDefault);
        }

        /// <summary>
        /// Same lookup as SetEnabled, with one addition: when the settings hold the decoder, the
        /// entry is cast to T and the method returns true, so the caller can apply that decoder's
        /// options. When the lookup fails, the decoder is disabled, result is null, and the method
        /// returns false. The cast is explicit, so an entry stored under this id that does not
        /// implement T throws InvalidCastException.
        /// </summary>
        bool TrySetEnabled<T>(DeviceConfigurationBase readerSettings, int id, Action<bool> setEnabledAction,  out T result)
            where T: class
        {
            IBarcodeDecoder foundDecoder;
            if (readerSettings.TryGetDecoder(id, out foundDecoder))
            {
                var enabled = foundDecoder.Enabled;
                setEnabledAction.Invoke(enabled);
                result = (T) foundDecoder;
                return true;
            }
            // An absent decoder is switched off, matching SetEnabled, so both paths treat a
            // missing entry the same way.
            setEnabledAction.Invoke(false);
            result = null;
            return false;
        }
    }
}
