/*
 * Holds the settings of the decoder that passes 83 and "Msi" to its base: two length bounds, the
 * check-digit algorithm, a check-digit option, and whether the check digit is transmitted. The
 * enum settings are kept as ints in memento slots Int03 and Int04 and cast back on read. The
 * lengths use Int01 and Int02, and the flag uses Bool01. Any null slot reads as its constant
 * default, and every write goes through the inherited Set with a lambda naming the target slot.
 */
using System.Reflection;
using Calcium;
using Calcium.IO;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class MsiDecoder : CipherLabDecoderBase, IMsiDecoder
    {
        /// <summary>
        /// 55 is both the default for Length 2 and the upper bound accepted by both length setters.
        /// </summary>
        private const int lengthMinDefaultValue = 4;
        private const int lengthMaxDefaultValue = 55;
        private const CheckDigitAlgorithm checkDigitAlgorithmDefaultValue = CheckDigitAlgorithm.Modulo1011;
        private const CheckDigitOption checkDigitOptionDefaultValue = CheckDigitOption.OneDigit;
        private const bool transmitCheckDigitDefaultValue = false;

        public MsiDecoder()
            : this(null)
        {
        }

        public MsiDecoder(BarcodeDecoderMemento momento)
            : base(momento, 83, "Msi")
        {
        }

        [OptionIntRange(Title = "Length 1", DefaultValue = lengthMinDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
        public int Length1
        {
            get { return Memento.Int01 ?? lengthMinDefaultValue; }
            set
            {
                // Values 0 and 55 pass the inclusive 0..55 check, while 56 or -1 fail it.
                value.AssertIsBetweenInclusive(0, lengthMaxDefaultValue);
                Set(Memento.Int01, value, newValue => Memento.Int01 = newValue);
            }
        }

        [OptionIntRange(Title = "Length 2", DefaultValue = lengthMaxDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
        public int Length2
        {
            get { return Memento.Int02 ?? lengthMaxDefaultValue; }
            set
            {
                value.AssertIsBetweenInclusive(0, lengthMaxDefaultValue);
                Set(Memento.Int02, value, newValue => Memento.Int02 = newValue);
            }
        }

        [Option(Title = "Check Digit Algorithm", DefaultValue= checkDigitAlgorithmDefaultValue)]
        public CheckDigitAlgorithm CheckDigitAlgorithm
        {
            // An unset Int03 reads as Modulo1011. Because the enum is stored by its int value,
            // renumbering the enum would change what stored values mean.
            get { return (CheckDigitAlgorithm)(Memento.Int03 ?? (int)checkDigitAlgorithmDefaultValue); }
            set { Set(Memento.Int03, (int)value, newValue => Memento.Int03 = newValue); }
        }

        [Option(Title = "CheckDigitOption", DefaultValue = checkDigitOptionDefaultValue)]
        public CheckDigitOption CheckDigitOption
        {
            // An unset Int04 reads as OneDigit, again stored as the enum's int value.
            get { return (CheckDigitOption)(Memento.Int04 ?? (int)checkDigitOptionDefaultValue); }
            set { Set(Memento.Int04, (int)value, newValue => Memento.Int04 = newValue); }
        }

        [Option(Title = "Transmit Check Digit", DefaultValue = transmitCheckDigitDefaultValue)]
        public bool TransmitCheckDigit
        {
            // An unset Bool01 reads as false, so the check digit is not transmitted by default.
            get { return Memento.Bool01 ?? transmitCheckDigitDefaultValue; }
            set { Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue); }
        }

        #region IMsiDecoder Members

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
