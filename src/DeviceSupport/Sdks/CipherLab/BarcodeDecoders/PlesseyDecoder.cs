/*
 * Holds the settings of the decoder that passes 84 and "Plessey" to its base. Two length bounds
 * live in memento slots Int01 and Int02, and two flags live in Bool01 and Bool02: check-digit
 * transmission and unconventional stop. Getters return the constant default for a null slot.
 * Setters hand the current slot, the new value and a storing lambda to the inherited Set. The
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
    public class PlesseyDecoder : CipherLabDecoderBase, IPlesseyDecoder
    {
        /// <summary>
        /// 55 is both the default of Length 2 and the upper bound the option attributes declare.
        /// </summary>
        private const int lengthMinDefaultValue = 4;
        private const int lengthMaxDefaultValue = 55;
        private const bool transmitCheckDigitDefaultValue = true;
        private const bool unconventionalStopDefaultValue = true;

        public PlesseyDecoder()
            : this(null)
        {
        }

        public PlesseyDecoder(BarcodeDecoderMemento momento)
            : base(momento, 84, "Plessey")
        {
        }

        [OptionIntRange(Title = "Length 1", DefaultValue = lengthMinDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
        public int Length1
        {
            // A fresh memento reads Length1 as 4 and Length2 as 55.
            get { return Memento.Int01 ?? lengthMinDefaultValue; }
            set { Set(Memento.Int01, value, newValue => Memento.Int01 = newValue); }
        }

        [OptionIntRange(Title = "Length 2", DefaultValue = lengthMaxDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
        public int Length2
        {
            get { return Memento.Int02 ?? lengthMaxDefaultValue; }
            set { Set(Memento.Int02, value, newValue => Memento.Int02 = newValue); }
        }

        [Option(Title = "Transmit Check Digit", DefaultValue = transmitCheckDigitDefaultValue)]
        public bool TransmitCheckDigit
        {
            // Both flags default to true, so an unset memento reads as transmitting the check
            // digit with unconventional stop enabled.
            get { return Memento.Bool01 ?? transmitCheckDigitDefaultValue; }
            set { Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue); }
        }

        [Option(Title = "Unconventional Stop", DefaultValue = unconventionalStopDefaultValue)]
        public bool UnconventionalStop
        {
            get { return Memento.Bool02 ?? unconventionalStopDefaultValue; }
            set { Set(Memento.Bool02, value, newValue => Memento.Bool02 = newValue); }
        }

        #region IPlesseyDecoder Members

        /// <summary>
        /// These explicit implementations let IBarcodeDecoder callers reach the inherited members.
        /// </summary>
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
