/*
 * Represents the Aztec decoder, registered as decoder id 1 with the name "Aztec". Its enabled flag
 * and length limits live in the memento that DatalogicDecoderWithLengthBase reads and writes.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.InversionOfControl;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class AztecDecoder : DatalogicDecoderWithLengthBase, IAztecDecoder
    {
        /// <summary>
        /// Id 1 must match the id the configuration applicator looks up for Aztec, or this
        /// decoder's settings never reach the SDK properties.
        /// </summary>
        public AztecDecoder(BarcodeDecoderMemento memento) : base(memento, 1, "Aztec")
        {
        }

        public AztecDecoder() : this(null)
        {
        }

        //Explicit interfaces to avoid name ambiguity
#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
        bool IBarcodeDecoder.Enabled { get => base.Enabled; set => base.Enabled = value; }
        /// <summary>
        /// Each IBarcodeDecoder member forwards to the base member, so interface callers and class
        /// callers see one memento.
        /// </summary>
        int IBarcodeDecoder.DeviceSdkId { get => base.DeviceSdkId; set => base.DeviceSdkId = value; }
        int IBarcodeDecoder.DecoderId => base.DecoderId;
        string IBarcodeDecoder.Name => base.Name;
        BarcodeDecoderMemento IBarcodeDecoder.Memento { get => base.Memento; set => base.Memento = value; }
#pragma warning restore CS0108 // Member hides inherited member; missing new keyword
    }
}
