/*
 * Holds one inverse-mode option for an Aztec decoder in memento slot Int01, with the interface
 * members passing straight to the base class.
 */
using Calcium;
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;
using UserOptionsModel = Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class AztecDecoder : BluebirdDecoderBase, IAztecDecoder
    {
        private const InverseMode inverseDefaultValue = InverseMode.RegularOnly;

        public AztecDecoder() : this(null)
        {
        }

        public AztecDecoder(BarcodeDecoderMemento momento) : base(momento, 20, "Aztec")
        {
        }

        [UserOptionsModel.Option(Title = "Inverse", DefaultValue = InverseMode.RegularOnly)]
        public InverseMode Inverse
        {
            // Int01 has no type of its own: here it means InverseMode, while Codabar and the
            // length-bounded decoders use the same slot for a minimum length, so a memento's slots
            // only make sense to the decoder class that filled them.
            get { return (InverseMode?)Memento.Int01 ?? default(InverseMode); }
            set
            {
                // A property can't be passed by reference, so Set receives the slot's current
                // value and a lambda that performs the write.
                Set(Memento.Int01, (int)value, newValue => Memento.Int01 = newValue);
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
