/*
 * Base for Datalogic decoders with length limits, exposed as nullable Length1 and Length2 stored
 * in the decoder's memento. It implements IBarcodeDecoderWithLength, the interface the
 * configuration applicator casts to when it copies lengths to the SDK.
 */
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01
{
    public abstract class DatalogicDecoderWithLengthBase : BarcodeDecoderBase, IBarcodeDecoderWithLength
    {
        public int? Length1
        {
            // Length1 is backed by MaximumLength and Length2 by MinimumLength. The applicator
            // copies Length1 and Length2 unchanged into the SDK fields of the same names.
            get => Memento.MaximumLength;
            set => Set(Memento.MaximumLength, value, val => Memento.MaximumLength = val);
        }
        public int? Length2
        {
            get => Memento.MinimumLength;
            set => Set(Memento.MinimumLength, value, val => Memento.MinimumLength = val);
        }

        protected DatalogicDecoderWithLengthBase(BarcodeDecoderMemento memento, int decoderId, string name) : base(memento, decoderId, name, 20)
        {
        }

        //Explicit interface to avoid name ambiguity
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
        bool IBarcodeDecoder.Enabled { get => base.Enabled; set => base.Enabled = value; }
        int IBarcodeDecoder.DeviceSdkId { get => base.DeviceSdkId; set => base.DeviceSdkId = value; }
        int IBarcodeDecoder.DecoderId => base.DecoderId;
        string IBarcodeDecoder.Name => base.Name;
        BarcodeDecoderMemento IBarcodeDecoder.Memento { get => base.Memento; set => base.Memento = value; }
#pragma warning restore CS0108 // Member hides inherited member; missing new keyword
    }
}
