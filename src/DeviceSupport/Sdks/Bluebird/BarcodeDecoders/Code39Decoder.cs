/*
 * Describes five Code 39 options stored in a memento: length bounds in Int01 and Int02 and three
 * flags in Bool01 to Bool03. Each getter reads its slot on every access and falls back to the
 * constant declared at the top of the class when the slot is null, and each setter passes the old
 * slot value, the new value and a writing lambda to the inherited Set. Callers holding the decoder
 * as IBarcodeDecoder reach the inherited Enabled, DeviceSdkId, DecoderId, Name and Memento through
 * the explicit members.
 */
using Calcium;
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;
using UserOptionsModel = Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class Code39Decoder : BluebirdDecoderBase, ICode39Decoder
    {
        private const int lengthMinDefaultValue = 3,
                          lengthMaxDefaultValue = 30;
        /// <summary>
        /// FullAscii is the one flag here that defaults to true; the two check-digit flags default
        /// to false.
        /// </summary>
        private const bool
            checkDigitEnabledDefaultValue = false,
            checkDigitTransmitDefaultValue = false,
            fullAsciiDefaultValue = true;

        // Code39
        // lengthMin
        // lengthMax
        // checkDigitEnabled
        // checkDigitTransmit
        // fullAscii

        public Code39Decoder() : this(null)
        {
        }

        public Code39Decoder(BarcodeDecoderMemento momento) : base(momento, 60, "Code39")
        {
        }

        [UserOptionsModel.Option(Title = "Minimum Length", DefaultValue = lengthMinDefaultValue)]
        public int LengthMin
        {
            // With nothing stored, LengthMin and LengthMax give 3 and 30, the same fallbacks as
            // the other length-bounded decoders here.
            get { return Memento.Int01 ?? lengthMinDefaultValue; }
            set
            {
                Set(Memento.Int01, value, newValue => Memento.Int01 = newValue);
            }
        }

        [UserOptionsModel.Option(Title = "Maximum Length", DefaultValue = lengthMaxDefaultValue)]
        public int LengthMax
        {
            get { return Memento.Int02 ?? lengthMaxDefaultValue; }
            set
            {
                Set(Memento.Int02, value, newValue => Memento.Int02 = newValue);
            }
        }

        [UserOptionsModel.Option(Title = "Check Digit Enabled", DefaultValue = checkDigitEnabledDefaultValue)]
        public bool CheckDigitEnabled
        {
            get { return Memento.Bool01 ?? checkDigitEnabledDefaultValue; }
            set
            {
                Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue);
            }
        }

        [UserOptionsModel.Option(Title = "Transmit Check Digit", DefaultValue = checkDigitTransmitDefaultValue)]
        public bool CheckDigitTransmit
        {
            get { return Memento.Bool02 ?? checkDigitTransmitDefaultValue; }
            set
            {
                Set(Memento.Bool02, value, newValue => Memento.Bool02 = newValue);
            }
        }

        [UserOptionsModel.Option(Title = "Full ASCII", DefaultValue = fullAsciiDefaultValue)]
        public bool FullAscii
        {
            // When Bool03 is null, as in a memento where it was never written, the getter reports
            // true.
            get { return Memento.Bool03 ?? fullAsciiDefaultValue; }
            set
            {
                Set(Memento.Bool03, value, newValue => Memento.Bool03 = newValue);
            }
        }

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
    }
}
