using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
    /// <summary>
    /// AZTEC Control Barcode Decoder
    /// </summary>
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class AztecDecoder : EmdkDecoderBase, IAztecDecoder
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="AztecDecoder" /> class.
        /// </summary>
        // This constructor is needed for serializer.
        public AztecDecoder()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="AztecDecoder" /> class.
        /// </summary>
        /// <param name="memento">
        /// The memento.
        /// </param>
        public AztecDecoder(BarcodeModel.BarcodeDecoderMemento memento)
            : base(memento, 1, "Aztec")
        {
        }
    }
}
