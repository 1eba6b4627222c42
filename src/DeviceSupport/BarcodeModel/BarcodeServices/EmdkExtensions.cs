/*
 * Translates the application's scanner setting enums into the matching nested enums of the EMDK
 * ScannerConfig class, with one ToEmdk extension method per enum. Each method switches on the
 * incoming value and returns the EMDK member of the same meaning, so the two enum types are joined
 * by member name and never by a cast of the underlying integer. A value with no case throws
 * ArgumentOutOfRangeException, so no unmapped setting reaches the scanner configuration. The
 * methods keep no state and can be called in any order, and because they share one name the
 * compiler picks the overload from the type of the value it is called on.
 */
using System;
using Lanrabex.DeviceSupport.Sdks.Zebra.Emdk;
using Symbol.XamarinEMDK.Barcode;
using SccType = Symbol.XamarinEMDK.Barcode.ScannerConfig.CodeIdType;
using SccDecodeAudioFeedbackMode = Symbol.XamarinEMDK.Barcode.ScannerConfig.DecodeAudioFeedbackMode;
using SccAudioStreamType = Symbol.XamarinEMDK.Barcode.ScannerConfig.AudioStreamType;
using SccDecodeLedFeedbackMode = Symbol.XamarinEMDK.Barcode.ScannerConfig.DecodeLEDFeedbackMode;
using SccAimType = Symbol.XamarinEMDK.Barcode.ScannerConfig.AimType;
using SccIlluminationMode = Symbol.XamarinEMDK.Barcode.ScannerConfig.IlluminationMode;
using SccScannerConfigInverse1DMode = Symbol.XamarinEMDK.Barcode.ScannerConfig.Inverse1DMode;
using SccLinearSecurityLevel = Symbol.XamarinEMDK.Barcode.ScannerConfig.LinearSecurityLevel;
using SccOneDQuietZoneLevel = Symbol.XamarinEMDK.Barcode.ScannerConfig.OneDQuietZoneLevel;
using SccPicklistEx = Symbol.XamarinEMDK.Barcode.ScannerConfig.PicklistEx;
using SccPoorQualityDecodeEffortLevel = Symbol.XamarinEMDK.Barcode.ScannerConfig.PoorQualityDecodeEffortLevel;
using SccViewFinderMode = Symbol.XamarinEMDK.Barcode.ScannerConfig.ViewFinderMode;
using SccAimingPattern = Symbol.XamarinEMDK.Barcode.ScannerConfig.AimingPattern;
using SccBeamWidth = Symbol.XamarinEMDK.Barcode.ScannerConfig.BeamWidth;
using SccPowerMode = Symbol.XamarinEMDK.Barcode.ScannerConfig.PowerMode;
using SccVerifyCheckDigit = Symbol.XamarinEMDK.Barcode.ScannerConfig.VerifyCheckDigit;
using SccIsbt128ConcatMode = Symbol.XamarinEMDK.Barcode.ScannerConfig.Isbt128ConcatMode;
using SccSecurityLevel = Symbol.XamarinEMDK.Barcode.ScannerConfig.SecurityLevel;
using SccUccLinkMode = Symbol.XamarinEMDK.Barcode.ScannerConfig.UccLinkMode;
using SccGS1LimitedSecurityLevel = Symbol.XamarinEMDK.Barcode.ScannerConfig.GS1LimitedSecurityLevel;
using SccHanXinInverse = Symbol.XamarinEMDK.Barcode.ScannerConfig.HanXinInverse;
using SccCheckDigitType = Symbol.XamarinEMDK.Barcode.ScannerConfig.CheckDigitType;
using SccCheckDigitScheme = Symbol.XamarinEMDK.Barcode.ScannerConfig.CheckDigitScheme;
using SccCheckDigit = Symbol.XamarinEMDK.Barcode.ScannerConfig.CheckDigit;
using SccPreamble = Symbol.XamarinEMDK.Barcode.ScannerConfig.Preamble;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
    /// <summary>
    /// Every method here is an extension named ToEmdk that differs only by parameter type, so a
    /// caller writes setting.ToEmdk() and gets the EMDK type back. The Scc-prefixed aliases above
    /// name the nested ScannerConfig enums, which lets them sit beside the unprefixed source enums
    /// of the same names without clashing.
    /// </summary>
    static class EmdkExtensions
    {
        /// <summary>
        /// Maps by name, not by number, so CodeIdType.AIM becomes SccType.Aim even if the two enums
        /// order or number their members differently. Only AIM, None and Symbol are handled; a
        /// value such as (CodeIdType)7 falls to the default branch and throws.
        /// </summary>
        internal static SccType ToEmdk(this CodeIdType codeIdType) {
            switch (codeIdType) {
                case CodeIdType.AIM:    return SccType.Aim;
                case CodeIdType.None:   return SccType.None;
                case CodeIdType.Symbol: return SccType.Symbol;
                default:
                    // The one-argument ArgumentOutOfRangeException constructor treats its string
                    // as the parameter name, so this text appears in ParamName. The methods
                    // further down use the three-argument form instead.
                    throw new ArgumentOutOfRangeException("Unknown CodeIdType " + codeIdType);
            }
        }

        /// <summary>
        /// Handles four modes: Both, Local, Disable and Remote. Any other value of
        /// DecodeAudioFeedbackMode throws rather than passing an unknown mode to the EMDK.
        /// </summary>
        internal static SccDecodeAudioFeedbackMode ToEmdk(this DecodeAudioFeedbackMode value) {
            switch (value) {
                case DecodeAudioFeedbackMode.Both:    return SccDecodeAudioFeedbackMode.Both;
                case DecodeAudioFeedbackMode.Local:   return SccDecodeAudioFeedbackMode.Local;
                case DecodeAudioFeedbackMode.Disable: return SccDecodeAudioFeedbackMode.Disable;
                case DecodeAudioFeedbackMode.Remote:  return SccDecodeAudioFeedbackMode.Remote;
                default:
                    throw new ArgumentOutOfRangeException("Unknown DecodeAudioFeedbackMode " + value);
            }
        }

        /// <summary>
        /// Picks which audio stream the EMDK is given, out of Alarms, Media and Ringer. Any other
        /// value throws.
        /// </summary>
        internal static SccAudioStreamType ToEmdk(this AudioStreamType value) {
            switch (value) {
                case AudioStreamType.Alarms:  return SccAudioStreamType.Alarms;
                case AudioStreamType.Media:   return SccAudioStreamType.Media;
                case AudioStreamType.Ringer:  return SccAudioStreamType.Ringer;
                default:
                    throw new ArgumentOutOfRangeException("Unknown AudioStreamType " + value);
            }
        }

        /// <summary>
        /// Mirrors the audio feedback mapping above with the same four members, but the source and
        /// target are the LED feedback enums.
        /// </summary>
        internal static SccDecodeLedFeedbackMode ToEmdk(this DecodeLedFeedbackMode value) {
            switch (value) {
                case DecodeLedFeedbackMode.Both:    return SccDecodeLedFeedbackMode.Both;
                case DecodeLedFeedbackMode.Local:   return SccDecodeLedFeedbackMode.Local;
                case DecodeLedFeedbackMode.Disable: return SccDecodeLedFeedbackMode.Disable;
                case DecodeLedFeedbackMode.Remote:  return SccDecodeLedFeedbackMode.Remote;
                default:
                    throw new ArgumentOutOfRangeException("Unknown DecodeLedFeedbackMode " + value);
            }
        }
        
        /// <summary>
        /// Translates the trigger and aim behaviour. Five members are mapped; an unlisted value
        /// throws, and the exception text is built from whatever value was passed in.
        /// </summary>
        internal static SccAimType ToEmdk(this AimType value) {
            switch (value) {
                case AimType.ContinuousRead:  return SccAimType.ContinuousRead;
                case AimType.PressAndRelease: return SccAimType.PressAndRelease;
                case AimType.TimedHold:       return SccAimType.TimedHold;
                case AimType.TimedRelease:    return SccAimType.TimedRelease;
                case AimType.Trigger:         return SccAimType.Trigger;
                default:
                    throw new ArgumentOutOfRangeException("Unknown DecodeLedFeedbackMode " + value);
            }
        }
        
        /// <summary>
        /// A two-way switch, On or Off. Any other numeric value cast to IlluminationMode is
        /// rejected with an exception, not turned into Off.
        /// </summary>
        internal static SccIlluminationMode ToEmdk(this IlluminationMode value) {
            switch (value) {
                case IlluminationMode.On:  return SccIlluminationMode.On;
                case IlluminationMode.Off: return SccIlluminationMode.Off;
                default:
                    throw new ArgumentOutOfRangeException("Unknown IlluminationMode " + value);
            }
        }
        
        /// <summary>
        /// The source enum is named ScannerConfigInverse1DMode but maps onto the EMDK's
        /// Inverse1DMode. Enabled, Auto and Disabled each pass through to the member of the same
        /// name.
        /// </summary>
        internal static SccScannerConfigInverse1DMode ToEmdk(this ScannerConfigInverse1DMode value) {
            switch (value) {
                case ScannerConfigInverse1DMode.Enabled:  return SccScannerConfigInverse1DMode.Enabled;
                case ScannerConfigInverse1DMode.Auto:     return SccScannerConfigInverse1DMode.Auto;
                case ScannerConfigInverse1DMode.Disabled: return SccScannerConfigInverse1DMode.Disabled;
                default:
                    throw new ArgumentOutOfRangeException("Unknown ScannerConfigInverse1DMode " + value);
            }
        }
        /// <summary>
        /// The source type ScannerConfigLinearSecurityLevel is converted to the EMDK
        /// LinearSecurityLevel. Each of the four named levels maps to its namesake, for example
        /// AllTwice becomes SccLinearSecurityLevel.AllTwice.
        /// </summary>
        internal static SccLinearSecurityLevel ToEmdk(this ScannerConfigLinearSecurityLevel value) {
            switch (value) {
                case ScannerConfigLinearSecurityLevel.AllThrice:      return SccLinearSecurityLevel.AllThrice;
                case ScannerConfigLinearSecurityLevel.AllTwice:       return SccLinearSecurityLevel.AllTwice;
                case ScannerConfigLinearSecurityLevel.LongAndShort:   return SccLinearSecurityLevel.LongAndShort;
                case ScannerConfigLinearSecurityLevel.ShortOrCodabar: return SccLinearSecurityLevel.ShortOrCodabar;
                default:
                    throw new ArgumentOutOfRangeException("Unknown ScannerConfigLinearSecurityLevel " + value);
            }
        }

        /// <summary>
        /// Level0 through Level3 map one to one. A value outside those four named members, such as
        /// (OneDQuietZoneLevel)4, throws instead of being clamped to Level3.
        /// </summary>
        internal static SccOneDQuietZoneLevel ToEmdk(this OneDQuietZoneLevel value) {
            switch (value) {
                case OneDQuietZoneLevel.Level0: return SccOneDQuietZoneLevel.Level0;
                case OneDQuietZoneLevel.Level1: return SccOneDQuietZoneLevel.Level1;
                case OneDQuietZoneLevel.Level2: return SccOneDQuietZoneLevel.Level2;
                case OneDQuietZoneLevel.Level3: return SccOneDQuietZoneLevel.Level3;
                default:
                    throw new ArgumentOutOfRangeException("Unknown OneDQuietZoneLevel " + value);
            }
        }
        
        /// <summary>
        /// Three picklist choices are mapped: Disabled, Hardware and Software.
        /// </summary>
        internal static SccPicklistEx ToEmdk(this PicklistEx value) {
            switch (value) {
                case PicklistEx.Disabled: return SccPicklistEx.Disabled;
                case PicklistEx.Hardware: return SccPicklistEx.Hardware;
                case PicklistEx.Software: return SccPicklistEx.Software;
                default:
                    throw new ArgumentOutOfRangeException("Unknown PicklistEx " + value);
            }
        }
        
        /// <summary>
        /// Same Level0 to Level3 pattern as the quiet zone mapping, applied to the decode effort
        /// level for poor-quality codes.
        /// </summary>
        internal static SccPoorQualityDecodeEffortLevel ToEmdk(this PoorQualityDecodeEffortLevel value) {
            switch (value) {
                case PoorQualityDecodeEffortLevel.Level0: return SccPoorQualityDecodeEffortLevel.Level0;
                case PoorQualityDecodeEffortLevel.Level1: return SccPoorQualityDecodeEffortLevel.Level1;
                case PoorQualityDecodeEffortLevel.Level2: return SccPoorQualityDecodeEffortLevel.Level2;
                case PoorQualityDecodeEffortLevel.Level3: return SccPoorQualityDecodeEffortLevel.Level3;
                default:
                    throw new ArgumentOutOfRangeException("Unknown PoorQualityDecodeEffortLevel " + value);
            }
        }
        
        /// <summary>
        /// Only Enabled and StaticReticle have cases, so any other ViewFinderMode value, including
        /// one cast from an integer, throws here.
        /// </summary>
        internal static SccViewFinderMode ToEmdk(this ViewFinderMode value) {
            switch (value) {
                case ViewFinderMode.Enabled:        return SccViewFinderMode.Enabled;
                case ViewFinderMode.StaticReticle:  return SccViewFinderMode.StaticReticle;
                default:
                    throw new ArgumentOutOfRangeException("Unknown ViewFinderMode " + value);
            }
        }
        
        /// <summary>
        /// On and Off pass through by name; anything else throws.
        /// </summary>
        internal static SccAimingPattern ToEmdk(this AimingPattern value) {
            switch (value) {
                case AimingPattern.On:  return SccAimingPattern.On;
                case AimingPattern.Off: return SccAimingPattern.Off;
                default:
                    throw new ArgumentOutOfRangeException("Unknown AimingPattern " + value);
            }
        }
        
        /// <summary>
        /// Normal, Narrow and Wide are each mapped to the EMDK beam width of the same name.
        /// </summary>
        internal static SccBeamWidth ToEmdk(this BeamWidth value) {
            switch (value) {
                case BeamWidth.Normal: return SccBeamWidth.Normal;
                case BeamWidth.Narrow: return SccBeamWidth.Narrow;
                case BeamWidth.Wide:   return SccBeamWidth.Wide;
                default:
                    throw new ArgumentOutOfRangeException("Unknown BeamWidth " + value);
            }
        }
        
        /// <summary>
        /// Four power modes are handled: High, Low, Optimized and AlwaysOn. Unlisted values throw.
        /// </summary>
        internal static SccPowerMode ToEmdk(this PowerMode value) {
            switch (value) {
                case PowerMode.High:      return SccPowerMode.High;
                case PowerMode.Low:       return SccPowerMode.Low;
                case PowerMode.Optimized: return SccPowerMode.Optimized;
                case PowerMode.AlwaysOn:  return SccPowerMode.AlwaysOn;
                default:
                    throw new ArgumentOutOfRangeException("Unknown PowerMode " + value);
            }
        }

        /// <summary>
        /// Maps No, One and Two by name, so the words are matched and no integer count is
        /// converted.
        /// </summary>
        internal static SccVerifyCheckDigit ToEmdk(this VerifyCheckDigit value) {
            switch (value) {
                case VerifyCheckDigit.No:   return SccVerifyCheckDigit.No;
                case VerifyCheckDigit.One:  return SccVerifyCheckDigit.One;
                case VerifyCheckDigit.Two:  return SccVerifyCheckDigit.Two;
                default:
                    throw new ArgumentOutOfRangeException("Unknown VerifyCheckDigit " + value);
            }
        }
        
        /// <summary>
        /// Always, Auto and Never each map to the EMDK concatenation mode of the same name.
        /// </summary>
        internal static SccIsbt128ConcatMode ToEmdk(this Isbt128ConcatMode value) {
            switch (value) {
                case Isbt128ConcatMode.Always: return SccIsbt128ConcatMode.Always;
                case Isbt128ConcatMode.Auto:   return SccIsbt128ConcatMode.Auto;
                case Isbt128ConcatMode.Never:  return SccIsbt128ConcatMode.Never;
                default:
                    throw new ArgumentOutOfRangeException("Unknown Isbt128ConcatMode " + value);
            }
        }
        
        /// <summary>
        /// Level0 through Level3 map one to one onto the general EMDK SecurityLevel. This is a
        /// separate type from the linear and GS1 limited security levels, which have their own
        /// overloads.
        /// </summary>
        internal static SccSecurityLevel ToEmdk(this SecurityLevel value) {
            switch (value) {
                case SecurityLevel.Level0: return SccSecurityLevel.Level0;
                case SecurityLevel.Level1: return SccSecurityLevel.Level1;
                case SecurityLevel.Level2: return SccSecurityLevel.Level2;
                case SecurityLevel.Level3: return SccSecurityLevel.Level3;
                default:
                    throw new ArgumentOutOfRangeException("Unknown SecurityLevel " + value);
            }
        }
        
        /// <summary>
        /// Three link modes are handled: AlwaysLinked, AutoDiscriminate and LinkFlagIgnored.
        /// </summary>
        internal static SccUccLinkMode ToEmdk(this UccLinkMode value) {
            switch (value) {
                case UccLinkMode.AlwaysLinked:    return SccUccLinkMode.AlwaysLinked;
                case UccLinkMode.AutoDiscriminate: return SccUccLinkMode.AutoDiscriminate;
                case UccLinkMode.LinkFlagIgnored:  return SccUccLinkMode.LinkFlagIgnored;
                default:
                    throw new ArgumentOutOfRangeException("Unknown UccLinkMode " + value);
            }
        }
        
        /// <summary>
        /// Here the named members run from Level1 to Level4 rather than starting at Level0. Each
        /// one maps to the EMDK member of the same name.
        /// </summary>
        internal static SccGS1LimitedSecurityLevel ToEmdk(this GS1LimitedSecurityLevel settingValue) {
            switch (settingValue) {
                case GS1LimitedSecurityLevel.Level1: return SccGS1LimitedSecurityLevel.Level1;
                case GS1LimitedSecurityLevel.Level2: return SccGS1LimitedSecurityLevel.Level2;
                case GS1LimitedSecurityLevel.Level3: return SccGS1LimitedSecurityLevel.Level3;
                case GS1LimitedSecurityLevel.Level4: return SccGS1LimitedSecurityLevel.Level4;
                // This three-argument constructor records the parameter name and also keeps the
                // rejected value in ActualValue, which helps when tracing where a bad setting came
                // from. The methods below use the same form.
                default: throw new ArgumentOutOfRangeException("settingValue", settingValue, "Can be 0, 1, 2, or 3.");
            }
        }

        /// <summary>
        /// Auto, Enabled and Disabled pass through by name. The exception message is just the
        /// enum's name.
        /// </summary>
        internal static SccHanXinInverse ToEmdk(this HanXinInverse settingValue) {
            switch (settingValue) {
                case HanXinInverse.Auto:       return SccHanXinInverse.Auto;
                case HanXinInverse.Enabled:    return SccHanXinInverse.Enabled;
                case HanXinInverse.Disabled: return SccHanXinInverse.Disabled;
                default: throw new ArgumentOutOfRangeException("settingValue", settingValue, "HanXinInverse");
            }
        }

        /// <summary>
        /// Three check digit types are mapped: No, Opcc and Uss.
        /// </summary>
        internal static SccCheckDigitType ToEmdk(this CheckDigitType settingValue) {
            switch (settingValue) {
                case CheckDigitType.No:          return SccCheckDigitType.No;
                case CheckDigitType.Opcc:     return SccCheckDigitType.Opcc;
                case CheckDigitType.Uss:    return SccCheckDigitType.Uss;
                default: throw new ArgumentOutOfRangeException("settingValue", settingValue, "CheckDigitType");
            }
        }
        
        /// <summary>
        /// The member names differ in case between the two enums, Mod_10_10 on the source side and
        /// MOD_10_10 on the EMDK side. The explicit cases are what join them, so renaming either
        /// side means editing this switch.
        /// </summary>
        internal static SccCheckDigitScheme ToEmdk(this CheckDigitScheme settingValue) {
            switch (settingValue) {
                case CheckDigitScheme.Mod_10_10:   return SccCheckDigitScheme.MOD_10_10;
                case CheckDigitScheme.Mod_11_10: return SccCheckDigitScheme.MOD_11_10;
                default: throw new ArgumentOutOfRangeException("settingValue", settingValue, "CheckDigitScheme");
            }
        }
        /// <summary>
        /// Only One and Two are handled. Unlike VerifyCheckDigit, this enum has no No member in the
        /// switch, so any other value throws.
        /// </summary>
        internal static SccCheckDigit ToEmdk(this CheckDigit settingValue) {
            switch (settingValue) {
                case CheckDigit.One:    return SccCheckDigit.One;
                case CheckDigit.Two:    return SccCheckDigit.Two;
                default: throw new ArgumentOutOfRangeException("settingValue", settingValue, "CheckDigit");
            }
        }
        
        /// <summary>
        /// Three preamble choices are mapped: CountryAndSysChar, None and SysChar. Any other value
        /// throws.
        /// </summary>
        internal static SccPreamble ToEmdk(this Preamble settingValue) {
            switch (settingValue) {
                case Preamble.CountryAndSysChar: return SccPreamble.CountryAndSysChar;
                case Preamble.None:              return SccPreamble.None;
                case Preamble.SysChar:           return SccPreamble.SysChar;
                default: throw new ArgumentOutOfRangeException("settingValue", settingValue, "Preamble");
            }
        }
    }
}
