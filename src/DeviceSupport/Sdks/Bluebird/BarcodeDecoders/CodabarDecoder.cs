/*
 * Stores four Codabar settings in a memento: the length bounds in integer slots Int01 and Int02
 * and the two editing flags in Bool01 and Bool02. Each getter reads its slot on every call and
 * substitutes the matching constant when the slot is null, and each setter hands the new value to
 * the inherited Set with a lambda that writes the same slot back. The explicit IBarcodeDecoder
 * members expose the inherited state unchanged.
 */
using Calcium;
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;
using UserOptionsModel = Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class CodabarDecoder : BluebirdDecoderBase, ICodabarDecoder
    {
        /// <summary>
        /// These constants serve both as getter fallbacks and as the DefaultValue in each Option
        /// attribute, so changing one changes both.
        /// </summary>
        private const int lengthMinDefaultValue = 3,
                          lengthMaxDefaultValue = 30;
        private const bool clsiEditingDefaultValue = true,
                           notisEditingDefaultValue = true;

        // Codabar
        // lengthMin
        // lengthMax
        // clsiEditing
        // notisEditing

        public CodabarDecoder() : this(null)
        {
        }

        public CodabarDecoder(BarcodeDecoderMemento momento) : base(momento, 40, "Codabar")
        {
        }

        [UserOptionsModel.Option(Title = "Minimum Length", DefaultValue = lengthMinDefaultValue)]
        public int LengthMin
        {
            // Example: with Int01 null the getter returns 3; once 8 has been written it returns 8
            // until the memento is replaced.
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
                Set(Memento.Int02, value, newValue => Memento.Int02 = newValue);
            }
        }

        [UserOptionsModel.Option(Title = "CLSI Editing", DefaultValue = clsiEditingDefaultValue)]
        public bool ClsiEditing
        {
            // Null-coalescing keeps the true default apart from a stored false: only a missing
            // value becomes true.
            get { return Memento.Bool01 ?? clsiEditingDefaultValue; }
            set
            {
                Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue);
            }
        }

        [UserOptionsModel.Option(Title = "NOTIS Editing", DefaultValue = notisEditingDefaultValue)]
        public bool NotisEditing
        {
            get { return Memento.Bool02 ?? notisEditingDefaultValue; }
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

        BarcodeDecoderMemento IBarcodeDecoder.Memento
        {
            get { return Memento; }
            set { Memento = value; }
        }
    }
}
