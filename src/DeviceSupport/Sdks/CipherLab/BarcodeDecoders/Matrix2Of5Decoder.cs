/*
 * Holds the settings of the decoder registered with the number 75 and the name "Matrix2Of5": two
 * length bounds, check-digit verification and transmission, and redundancy. Each property reads a
 * nullable memento slot and falls back to its constant default when the slot is null. It writes
 * through the inherited Set with a lambda that stores into the same slot. The option attributes
 * repeat the same defaults and bounds, so they and the getters must change together.
 */
using System.Reflection;
using Calcium;
using Calcium.IO;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class Matrix2Of5Decoder : CipherLabDecoderBase, IMatrix2Of5Decoder
    {
        /// <summary>
        /// 55 is both the default for Length 2 and the upper bound that both length setters accept.
        /// </summary>
        private const int lengthMinDefaultValue = 4;
        private const int lengthMaxDefaultValue = 55;
        private const bool verifyCheckDigitDefaultValue = false;
        private const bool transmitCheckDigitDefaultValue = false;
        private const bool redundancyDefaultValue = false;

        /// <summary>
        /// Chains with a null memento so the decoder can be built without saved settings.
        /// </summary>
        public Matrix2Of5Decoder()
            : this(null)
        {
        }

        public Matrix2Of5Decoder(BarcodeDecoderMemento momento)
            : base(momento, 75, "Matrix2Of5")
        {
        }

        [OptionIntRange(Title = "Length 1", DefaultValue = lengthMinDefaultValue, MinValue = 0, MaxValue = lengthMaxDefaultValue)]
        public int Length1
        {
            // With a fresh memento, Length1 reads 4 and Length2 reads 55. Setting either one to 56
            // or -1 fails the inclusive 0..55 check.
            get { return Memento.Int01 ?? lengthMinDefaultValue; }
            set
            {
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

        [Option(Title = "Check Digit Verification", DefaultValue = verifyCheckDigitDefaultValue)]
        public bool CheckDigitVerification
        {
            // The three flags use Bool01, Bool02 and Bool03, and each reads as false when unset.
            get { return Memento.Bool01 ?? verifyCheckDigitDefaultValue; }
            set { Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue); }
        }

        [Option(Title = "Transmit Check Digit", DefaultValue = transmitCheckDigitDefaultValue)]
        public bool TransmitCheckDigit
        {
            get { return Memento.Bool02 ?? transmitCheckDigitDefaultValue; }
            set { Set(Memento.Bool02, value, newValue => Memento.Bool02 = newValue); }
        }

        [Option(Title = "Redundancy", DefaultValue = redundancyDefaultValue)]
        public bool Redundancy
        {
            get { return Memento.Bool03 ?? redundancyDefaultValue; }
            set { Set(Memento.Bool03, value, newValue => Memento.Bool03 = newValue); }
        }

        #region IMatrix2Of5Decoder Members

        /// <summary>
        /// These explicit implementations let callers holding an IBarcodeDecoder reach the
        /// inherited members.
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
