/*
 * Abstract base for barcode decoders that carry two length settings and a redundancy flag: it
 * passes memento, id and name to BarcodeDecoderBase along with a fixed 30, leaves the three
 * settings to subclasses, and maps IBarcodeDecoder members onto the base class.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public abstract class EmdkDecoderWithLengthBase
        : BarcodeDecoderBase,
          IBarcodeDecoderWithLength,
          IBarcodeDecoder
    {
        protected EmdkDecoderWithLengthBase(BarcodeDecoderMemento memento,
                                            int                   decoderId,
                                            string                name)
            : base(
                   memento,
                   decoderId,
                   name,
                   30
              ) { }

        /// <summary>
        /// Nullable, so null stays distinct from every number; each subclass decides how Length1
        /// and Length2 are read and stored.
        /// </summary>
        public abstract int? Length2 {
            get;
            set;
        }

        public abstract int? Length1 {
            get;
            set;
        }

        public abstract bool? Redundancy {
            get;
            set;
        }

        /// <summary>
        /// Explicit interface members forward to base members, so callers through IBarcodeDecoder
        /// share state with callers through BarcodeDecoderBase.
        /// </summary>
        bool IBarcodeDecoder.Enabled {
            get => base.Enabled;
            set => base.Enabled = value;
        }

        int IBarcodeDecoder.DeviceSdkId {
            get => base.DeviceSdkId;
            set => base.DeviceSdkId = value;
        }

        /// <summary>
        /// Getter only, so the interface offers no way to change the id or name.
        /// </summary>
        int IBarcodeDecoder.DecoderId => base.DecoderId;

        string IBarcodeDecoder.Name => base.Name;

        BarcodeDecoderMemento IBarcodeDecoder.Memento {
            get => base.Memento;
            set => base.Memento = value;
        }
    }
}
