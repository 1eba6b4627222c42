/*
 * Exposes the user-configurable settings of one barcode decoder, keeping each value in a nullable
 * slot of a memento and substituting a constant default whenever the slot is null. The constructor
 * passes the optional memento, the number 64 and the name "Isbt128" to the base class. The
 * explicit interface members forward to the inherited members.
 */
using System.Reflection;
using Calcium;
using Calcium.IO;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class Isbt128Decoder : CipherLabDecoderBase, IIsbt128Decoder
    {
        private const Concatenation concatenationDefaultValue = Concatenation.Auto;
        private const int concatenationRedundancyDefaultValue = 10;

        public Isbt128Decoder()
            : this(null)
        {
        }

        public Isbt128Decoder(BarcodeDecoderMemento momento)
            : base(momento, 64, "Isbt128")
        {
        }

        [Option(Title = "Concatenation", DefaultValue = concatenationDefaultValue)]
        public Concatenation Concatenation
        {
            // A null Int01 means the value was never set, so the getter yields Auto. The enum is
            // stored as its int value and cast back here.
            get { return (Concatenation)(Memento.Int01 ?? (int)concatenationDefaultValue); }
            set { Set(Memento.Int01, (int)value, newValue => Memento.Int01 = newValue); }
        }

        [OptionIntRange(Title = "Concatenation Redundancy", DefaultValue = concatenationRedundancyDefaultValue, MinValue = 2, MaxValue = 20)]
        public int ConcatenationRedundancy
        {
            get { return Memento.Int02 ?? concatenationRedundancyDefaultValue; }
            set
            {
                // The value must lie in 2..20 inclusive, matching the attribute bounds, before Set
                // writes Int02. An unset slot reads as 10.
                value.AssertIsBetweenInclusive(2, 20);
                Set(Memento.Int02, value, newValue => Memento.Int02 = newValue);
            }
        }

        #region IIsbt128Decoder Members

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
