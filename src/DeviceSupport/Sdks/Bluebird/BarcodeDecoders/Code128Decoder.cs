/*
 * Gives a Code 128 decoder a minimum and maximum length, read from memento slots Int01 and Int02
 * with fallbacks of 3 and 30, and relays the IBarcodeDecoder members to the base class; both
 * constructors end in the base constructor with the number 67.
 */
using Calcium;
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;
using UserOptionsModel = Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class Code128Decoder : BluebirdDecoderBase, ICode128Decoder
    {
        private const int lengthMinDefaultValue = 3,
                          lengthMaxDefaultValue = 30;

        // Code128
        // lengthMin
        // lengthMax


        public Code128Decoder() : this(null)
        {
        }

        public Code128Decoder(BarcodeDecoderMemento momento) : base(momento, 67, "Code128")
        {
        }

        [UserOptionsModel.Option(Title = "Minimum Length", DefaultValue = lengthMinDefaultValue)]
        public int LengthMin
        {
            // Only a null slot yields 3; a stored 0 is returned as 0, because ?? tests for null,
            // not for zero.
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
                // The write goes through the lambda because Memento.Int02 is a property and cannot
                // be handed to Set by reference; Set sees the old value in its first argument.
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
