/*
 * Represents the Codabar decoder as decoder id 2. It adds four nullable Codabar options to the
 * enabled flag and length limits of the length-aware base, and stores each option in its own
 * generic boolean slot of the shared memento.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.InversionOfControl;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class CodabarDecoder : DatalogicDecoderWithLengthBase, ICodabarDecoder
    {
        /// <summary>
        /// Id 2 is the id the configuration applicator uses to find this decoder and copy its
        /// options into the SDK's Codabar properties.
        /// </summary>
        public CodabarDecoder(BarcodeDecoderMemento memento) : base(memento, 2, "Codabar")
        {
        }

        public CodabarDecoder() : this(null)
        {
        }

        /// <summary>
        /// The options map to memento slots Bool01 through Bool04 in declaration order. Two options
        /// that shared a slot would overwrite each other.
        /// </summary>
        public bool? ConvertToClsi
        {
            get => Memento.Bool01;
            set => Set(Memento.Bool01, value, val => Memento.Bool01 = val);
        }

        public bool? EnableChecksum
        {
            get => Memento.Bool02;
            set => Set(Memento.Bool02, value, val => Memento.Bool02 = val);
        }

        public bool? SendChecksum
        {
            get => Memento.Bool03;
            set => Set(Memento.Bool03, value, val => Memento.Bool03 = val);
        }

        public bool? SendStartStop
        {
            get => Memento.Bool04;
            set => Set(Memento.Bool04, value, val => Memento.Bool04 = val);
        }

        //Explicit interfaces to avoid name ambiguity
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
        bool IBarcodeDecoder.Enabled { get => base.Enabled; set => base.Enabled = value; }
        int IBarcodeDecoder.DeviceSdkId { get => base.DeviceSdkId; set => base.DeviceSdkId = value; }
        int IBarcodeDecoder.DecoderId => base.DecoderId;
        string IBarcodeDecoder.Name => base.Name;
        BarcodeDecoderMemento IBarcodeDecoder.Memento { get => base.Memento; set => base.Memento = value; }
#pragma warning restore CS0108 // Member hides inherited member; missing new keyword
    }
}
