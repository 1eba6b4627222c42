/*
 * Maps this app's check-digit, symbology-prefix, exposure and sampling enums to fixed camel-case
 * string tokens for the Honeywell settings layer. Each method is a stateless switch, so the
 * methods can be called in any order. The two Convert…CheckDigitMode helpers fall back to
 * "noCheck" for an unmatched value. The ToSdkType and ToSdkValue extension methods throw
 * ArgumentOutOfRangeException instead, so an enum member added later fails loudly through them but
 * is quietly treated as no check through the helpers.
 */
using Lanrabex.DeviceSupport.Honeywell;
using System;

namespace Lanrabex.DeviceSupport.BarcodeModel.BarcodeServices
{
    static class HoneywellExtensions
    {
        /// <summary>
        /// For the three named modes this returns the same tokens as ToSdkType; any other value,
        /// such as (CheckDigitMode)99, becomes "noCheck" rather than an exception.
        /// </summary>
        internal static string ConvertCodabarCheckDigitMode(CheckDigitMode mode)
        {
            switch (mode)
            {
                case CheckDigitMode.CheckAndStripDigit:
                    return "checkAndStrip";
                case CheckDigitMode.CheckDigit:
                    return "check";
                case CheckDigitMode.NoCheck:
                    return "noCheck";
                default:
                    return "noCheck";
            }
        }

        /// <summary>
        /// Gives exactly the Codabar helper's results, but as a separate method, so keeping the two
        /// symbologies aligned means editing both.
        /// </summary>
        internal static string ConvertCode39CheckDigitMode(CheckDigitMode mode)
        {
            switch (mode)
            {
                case CheckDigitMode.CheckAndStripDigit:
                    return "checkAndStrip";
                case CheckDigitMode.CheckDigit:
                    return "check";
                case CheckDigitMode.NoCheck:
                    return "noCheck";
                default:
                    return "noCheck";
            }
        }

        internal static string ToSdkType(this CheckDigitMode value)
        {
            switch (value)
            {
                case CheckDigitMode.CheckAndStripDigit:
                    return "checkAndStrip";
                case CheckDigitMode.CheckDigit:
                    return "check";
                case CheckDigitMode.NoCheck:
                    return "noCheck";
                default:
                    // The exception message carries the numeric value, so (CheckDigitMode)99
                    // reports "Unknown CheckDigitMode 99".
                    throw new ArgumentOutOfRangeException("Unknown CheckDigitMode " + value);
            }
        }

        /// <summary>
        /// Code 11 has no no-check member in this mapping, so only the four single and double check
        /// variants produce a token and every other value throws.
        /// </summary>
        internal static string ToSdkValue(this Code11CheckDigitMode value)
        {
            switch (value)
            {
                case Code11CheckDigitMode.DoubleCheck:
                    return "doubleDigitCheck";
                case Code11CheckDigitMode.SingleCheck:
                    return "singleDigitCheck";
                case Code11CheckDigitMode.DoubleCheckAndStripDigits:
                    return "doubleDigitCheckAndStrip";
                case Code11CheckDigitMode.SingleCheckAndStripDigits:
                    return "singleDigitCheckAndStrip";
                default:
                    throw new ArgumentOutOfRangeException("Unknown Code11CheckDigitMode " + value);
            }
        }

        /// <summary>
        /// The modulo 11 plus 10 scheme exists only as a single check, while modulo 10 has single
        /// and double forms, each with a strip variant, giving seven tokens in all.
        /// </summary>
        internal static string ToSdkValue(this MsiCheckDigitMode value)
        {
            switch (value)
            {
                case MsiCheckDigitMode.NoCheck:
                    return "noCheck";
                case MsiCheckDigitMode.CheckModulo10:
                    return "singleMod10Check";
                case MsiCheckDigitMode.CheckModulo11Plus10:
                    return "singleMod11PlusMod10Check";
                case MsiCheckDigitMode.DoubleCheckModulo10:
                    return "doubleMod10Check";
                case MsiCheckDigitMode.CheckAndStripModulo10:
                    return "singleMod10CheckAndStrip";
                case MsiCheckDigitMode.CheckAndStripModulo11Plus10:
                    return "singleMod11PlusMod10CheckAndStrip";
                case MsiCheckDigitMode.DoubleCheckAndStripModulo10:
                    return "doubleMod10CheckAndStrip";
                default:
                    throw new ArgumentOutOfRangeException("Unknown MsiCheckDigitMode " + value);
            }
        }

        /// <summary>
        /// Selects which prefix style, none, honeywell or aim, is requested; an unlisted value
        /// throws rather than defaulting to none.
        /// </summary>
        internal static string ToSdkValue(this SymbologyPrefix value)
        {
            switch (value)
            {
                case SymbologyPrefix.None:
                    return "none";
                case SymbologyPrefix.Honeywell:
                    return "honeywell";
                case SymbologyPrefix.Aim:
                    return "aim";
                default:
                    throw new ArgumentOutOfRangeException("Unknown SymbologyPrefix " + value);
            }
        }

        /// <summary>
        /// Unlike the check-digit helpers, there is no fallback exposure, so a bad value stops
        /// configuration with an exception.
        /// </summary>
        internal static string ToSdkValue(this ExposureMode value)
        {
            switch (value)
            {
                case ExposureMode.Fixed:
                    return "fixed";
                case ExposureMode.AutoSensor:
                    return "autoSensor";
                case ExposureMode.AutoExposure:
                    return "autoExposure";
                case ExposureMode.ContextSensitive:
                    return "contextSensitive";
                default:
                    throw new ArgumentOutOfRangeException("Unknown ExposureMode " + value);
            }
        }

        /// <summary>
        /// Maps the sampling region choice to its token; the same throw-on-unknown rule as the
        /// other extensions applies.
        /// </summary>
        internal static string ToSdkValue(this SamplingMethod value)
        {
            switch (value)
            {
                case SamplingMethod.Uniform:
                    return "uniform";
                case SamplingMethod.Center:
                    return "center";
                case SamplingMethod.CenterWeighted:
                    return "centerWeighted";
                default:
                    throw new ArgumentOutOfRangeException("Unknown SamplingMethod " + value);
            }
        }
    }
}
