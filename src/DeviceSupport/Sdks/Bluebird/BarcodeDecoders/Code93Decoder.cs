/*
 * Supplies minimum and maximum length options for a Code 93 decoder from memento slots Int01 and
 * Int02, defaulting to 3 and 30, and passes the IBarcodeDecoder members through to the base; the
 * base constructor receives 65 and a name.
 */
using Calcium;
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;
using UserOptionsModel = Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class Code93Decoder : BluebirdDecoderBase, ICode93Decoder
    {
        private const int lengthMinDefaultValue = 3,
                          lengthMaxDefaultValue = 30;

        // Code93
        // lengthMin
        // lengthMax

        public Code93Decoder() : this(null)
        {
        }

        public Code93Decoder(BarcodeDecoderMemento momento) : base(momento, 65, "Code93")
        {
        }

        [UserOptionsModel.Option(Title = "Minimum Length", DefaultValue = lengthMinDefaultValue)]
        public int LengthMin
        {
            // Each read goes back to the memento, so after a different memento is assigned the
            // value reflects that memento's Int01, or 3 if it is null.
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
                // Set receives Int02's current value and the new one, plus a lambda; the slot
                // changes only if Set invokes that lambda.
                Set(Memento.Int02, value, newValue => Memento.Int02 = newValue);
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
