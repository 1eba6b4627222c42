/*
 * Maps four Code 11 options onto memento slots, two length bounds in Int01 and Int02 and two
 * check-digit flags in Bool01 and Bool02, each falling back to its constant when the slot holds
 * nothing. The memento carries all the state; the class adds only constants, and the explicit
 * interface members relay to the inherited ones.
 */
using Calcium;
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;
using UserOptionsModel = Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class Code11Decoder : BluebirdDecoderBase, ICode11Decoder
    {
        private const int lengthMinDefaultValue = 3,
                          lengthMaxDefaultValue = 30;
        /// <summary>
        /// Both check-digit defaults are false, so a fresh memento reports CheckDigitEnabled and
        /// CheckDigitTransmit as false.
        /// </summary>
        private const bool
            checkDigitEnabledDefaultValue = false,
            checkDigitTransmitDefaultValue = false;

        // Code11
        // lengthMin
        // lengthMax
        // checkDigitEnabled
        // checkDigitTransmit

        public Code11Decoder() : this(null)
        {
        }

        public Code11Decoder(BarcodeDecoderMemento momento) : base(momento, 50, "Code11")
        {
        }

        [UserOptionsModel.Option(Title = "Minimum Length", DefaultValue = lengthMinDefaultValue)]
        public int LengthMin
        {
            get { return Memento.Int01 ?? lengthMinDefaultValue; }
            set
            {
                Set(Memento.Int01, value, newValue => Memento.Int01 = newValue);
            }
        }

        [UserOptionsModel.Option(Title = "Maximum Length", DefaultValue = lengthMaxDefaultValue)]
        public int LengthMax
        {
            // Example: with Int02 null the getter returns 30, and with Int02 holding 12 it returns
            // 12.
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
                // Bool01 here holds the check-digit switch, whereas Codabar uses the same slot for
                // CLSI editing, so the slot's meaning depends on which decoder class reads it.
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

        /// <summary>
        /// The interface setter lets a caller install a different memento; from then on every
        /// option getter reads that memento's slots.
        /// </summary>
        BarcodeDecoderMemento IBarcodeDecoder.Memento
        {
            get { return Memento; }
            set { Memento = value; }
        }
    }
}
