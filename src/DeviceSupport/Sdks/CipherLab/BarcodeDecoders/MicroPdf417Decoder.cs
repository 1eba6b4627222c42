/*
 * Holds the one extra setting of the decoder that passes the number 108 and the name "MicroPDF417"
 * to its base: a Code128 emulation flag kept in the memento's Bool01 slot. The getter falls back
 * to true when the slot is null, and the setter writes through the inherited Set. The explicit
 * interface members forward to the inherited properties.
 */
using System.Reflection;
using Calcium;
using Calcium.IO;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class MicroPdf417Decoder : CipherLabDecoderBase, IMicroPdf417Decoder
    {
        private const bool code128EmulationDefaultValue = true;

        public MicroPdf417Decoder()
            : this(null)
        {
        }

        public MicroPdf417Decoder(BarcodeDecoderMemento momento)
            : base(momento, 108, "MicroPDF417")
        {
        }

        [Option(Title = "Code128 Emulation", DefaultValue = code128EmulationDefaultValue)]
        public bool Code128Emulation
        {
            // An unset Bool01 reads as true, so a new memento starts with emulation enabled.
            get { return Memento.Bool01 ?? code128EmulationDefaultValue; }
            set { Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue); }
        }

        #region IMicroPdf417Decoder Members

        bool IBarcodeDecoder.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        int IBarcodeDecoder.DeviceSdkId
        {
            get { return DeviceSdkId; }
            set { DeviceSdkId = value; }
        }

        int IBarcodeDecoder.DecoderId
        {
            get { return DecoderId; }
        }

        string IBarcodeDecoder.Name
        {
            get { return Name; }
        }

        BarcodeDecoderMemento IBarcodeDecoder.Memento
        {
            get { return Memento; }
            set { Memento = value; }
        }

        #endregion
    }
}
