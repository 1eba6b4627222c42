/*
 * Turns a bool into the CipherLab decoder's Enable_State flag: true gives Enable_State.True and
 * false gives Enable_State.False.
 */
using Com.Cipherlab.Barcode;
using Decoder = Com.Cipherlab.Barcode.Decoder;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab
{
    static class CipherLabExtensions
    {
        public static Decoder.Enable_State ToEnableState(this bool enable)
        {
            return enable
                ? Decoder.Enable_State.True
                : Decoder.Enable_State.False;
        }
    }
}
