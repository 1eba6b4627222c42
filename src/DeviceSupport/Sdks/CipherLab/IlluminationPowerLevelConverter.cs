/*
 * Turns an integer illumination level into the CipherLab decoder's IlluminationPowerLevel value.
 * Only 0 through 10 are accepted, each mapped to the member with the matching name, such as 4 to
 * Four.
 */
using System;
using CipherLabIlluminationPowerLevel = Com.Cipherlab.Barcode.Decoder.IlluminationPowerLevel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab
{
    static class IlluminationPowerLevelConverter
    {
        /// <summary>
        /// Any value outside 0 to 10, for example -1 or 11, throws ArgumentOutOfRangeException, so
        /// callers must check or clamp first.
        /// </summary>
        internal static CipherLabIlluminationPowerLevel Convert(int value)
            => value switch
            {
                0 => CipherLabIlluminationPowerLevel.Zero
                , 1 => CipherLabIlluminationPowerLevel.One
                , 2 => CipherLabIlluminationPowerLevel.Two
                , 3 => CipherLabIlluminationPowerLevel.Three
                , 4 => CipherLabIlluminationPowerLevel.Four
                , 5 => CipherLabIlluminationPowerLevel.Five
                , 6 => CipherLabIlluminationPowerLevel.Six
                , 7 => CipherLabIlluminationPowerLevel.Seven
                , 8 => CipherLabIlluminationPowerLevel.Eight
                , 9 => CipherLabIlluminationPowerLevel.Nine
                , 10 => CipherLabIlluminationPowerLevel.Ten
                , _ => throw new ArgumentOutOfRangeException()
            };
    }
}
