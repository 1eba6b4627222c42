/*
 * Holds the settings of the decoder that passes 107 and "PDF417" to its base. These are a transmit
 * mode kept as an int in memento slot Int01, plus escape-character and control-header flags in
 * Bool01 and Bool02. Each getter substitutes its constant default for a null slot, and each setter
 * writes through the inherited Set. The interface members forward to the inherited properties.
 */
using System.Reflection;
using Calcium;
using Calcium.IO;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class Pdf417Decoder : CipherLabDecoderBase, IPdf417Decoder
    {
        private const TransmitModePdf417 transmitModeDefaultValue = TransmitModePdf417.PassThroughAllSymbols;
        private const bool escapeCharacterEnabledDefaultValue = true;
        private const bool transmitControlHeaderDefaultValue = true;

        public Pdf417Decoder()
            : this(null)
        {
        }

        public Pdf417Decoder(BarcodeDecoderMemento momento)
            : base(momento, 107, "PDF417")
        {
        }

        /// <summary>
        /// The attribute names the enum member directly instead of transmitModeDefaultValue, so
        /// both must be kept equal when the default changes.
        /// </summary>
        [Option(Title = "Transmit Mode", DefaultValue = TransmitModePdf417.PassThroughAllSymbols)]
        public TransmitModePdf417 TransmitMode
        {
            // An unset Int01 reads as PassThroughAllSymbols, and the enum travels through the
            // memento as its int value.
            get { return (TransmitModePdf417)(Memento.Int01 ?? (int)transmitModeDefaultValue); }
            set { Set(Memento.Int01, (int)value, newValue => Memento.Int01 = newValue); }
        }

        [Option(Title = "Escape Character", DefaultValue = escapeCharacterEnabledDefaultValue)]
        public bool EscapeCharacter
        {
            // Both flags read as true when their slot is null.
            get { return Memento.Bool01 ?? escapeCharacterEnabledDefaultValue; }
            set { Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue); }
        }

        [Option(Title = "Transmit Control Header", DefaultValue = transmitControlHeaderDefaultValue)]
        public bool TransmitControlHeader
        {
            get { return Memento.Bool02 ?? transmitControlHeaderDefaultValue; }
            set { Set(Memento.Bool02, value, newValue => Memento.Bool02 = newValue); }
        }

        #region IPdf417Decoder Members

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

        #endregion
    }
}
