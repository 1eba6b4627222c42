/*
 * Represents a decoder with no options of its own: apart from construction with the number 35 and
 * a name, every member just forwards an IBarcodeDecoder property to the base class.
 */
using Calcium;
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class ChinesePostDecoder : BluebirdDecoderBase, IChinesePostDecoder
    {
        public ChinesePostDecoder() : this(null)
        {
        }

        public ChinesePostDecoder(BarcodeDecoderMemento momento) : base(momento, 35, "Chinese Post")
        {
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
        /// Assigning a memento here goes to the inherited Memento property, which the option
        /// properties of the other decoders read on every access.
        /// </summary>
        BarcodeDecoderMemento IBarcodeDecoder.Memento
        {
            get { return Memento; }
            set { Memento = value; }
        }
    }
}
