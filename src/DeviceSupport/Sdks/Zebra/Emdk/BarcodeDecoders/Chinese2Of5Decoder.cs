using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
    /// <summary>
    /// Chinese2Of5Decoder Control Barcode Decoder
    /// </summary>
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class Chinese2Of5Decoder : EmdkDecoderBase, IChinese2Of5Decoder
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="Chinese2Of5Decoder" /> class.
        /// </summary>
        // This constructor is needed for serializer.
        public Chinese2Of5Decoder()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="Chinese2Of5Decoder" /> class.
        /// </summary>
        /// <param name="memento">
        /// The memento.
        /// </param>
        public Chinese2Of5Decoder(BarcodeModel.BarcodeDecoderMemento memento)
            : base(memento, 3, "Chinese 2 of 5")
        {
        }
    }
}
