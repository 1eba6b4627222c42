/*
 * Exposes a single user-editable format choice for a postal barcode decoder, keeping its value in
 * the first integer slot of a memento and forwarding the IBarcodeDecoder members to the base
 * class. The parameterless constructor chains to the memento constructor with null.
 */
using Calcium;
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;
using UserOptionsModel = Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class AusPostDecoder : BluebirdDecoderBase, IAusPostDecoder
    {
        private const AusPostFormat ausPostFormatDefaultValue = AusPostFormat.Autodiscriminate;

        public AusPostDecoder() : this(null)
        {
        }

        public AusPostDecoder(BarcodeDecoderMemento momento) : base(momento, 10, "AusPost")
        {
        }

        [UserOptionsModel.Option(Title = "Format", DefaultValue = AusPostFormat.Autodiscriminate)]
        public AusPostFormat Format
        {
            // A null slot stays null through the nullable enum cast, so the getter falls back to
            // default(AusPostFormat), the enum's zero value; any stored integer is cast as is.
            get { return (AusPostFormat?)Memento.Int01 ?? default(AusPostFormat); }
            set
            {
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
