/*
 * Defines the decoder that BluebirdDecoderBase registers under number 210 and the name "UPC-E1",
 * with a check-digit option and a preamble option. The flag occupies the memento's Bool02 slot,
 * and the preamble mode occupies Int01 as an integer. While a slot is null, its getter returns the
 * matching constant. Both setters hand the old value, the new value and a callback that writes the
 * slot to the base Set method. The IBarcodeDecoder members forward to the base class.
 */
using System.Reflection;

using Calcium.UserOptionsModel;

using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation( Exclude = true, Feature = "renaming", ApplyToMembers = true )]
    public class Upce1Decoder : BluebirdDecoderBase, IUpce1Decoder
    {
        #region ' Constants '

        /// <summary>
        /// These constants feed both the Option attributes and the getter fallbacks, which is why
        /// they must be compile-time constants; changing one changes both uses.
        /// </summary>
        const bool checkDigitTransmitDefaultValue = false;
        const UpcPreambleMode preambleDefaultValue = UpcPreambleMode.CharacterOnly;

        #endregion // ' Constants '

        #region ' Constructors '

        public Upce1Decoder()
          : this( null )
        {
        }

        public Upce1Decoder( BarcodeDecoderMemento momento )
          : base( momento, 210, "UPC-E1" )
        {
        }

        #endregion // ' Constructors '

        #region ' Check Digit Transmit '

        /// <summary>
        /// Gets or sets a value indicating whether to transmit the check digit.
        /// </summary>
        [Option( Title = "Transmit Check Digit", DefaultValue = checkDigitTransmitDefaultValue )]
        public bool CheckDigitTransmit
        {
            // Null in Bool02 means not yet stored and reads as false; any stored value is returned
            // as is.
            get { return base.Memento.Bool02 ?? checkDigitTransmitDefaultValue; }
            set
            {
                // Only the callback assigns Bool02, so the slot is updated only when Set invokes
                // it.
                base.Set(
                  ( base.Memento.Bool02 ),
                  value,
                  ( newValue ) => base.Memento.Bool02 = newValue
                );
            }
        }

        #endregion // ' Check Digit Transmit '

        #region ' Preamble '

        /// <summary>
        /// Gets or sets the way the preamble is handled.
        /// </summary>
        [Option( Title = "Preamble", DefaultValue = preambleDefaultValue )]
        public UpcPreambleMode Preamble
        {
            // An unset Int01 stays null through the nullable cast and becomes CharacterOnly. A
            // stored number is converted to the enum without any check against the defined
            // members.
            get { return (UpcPreambleMode?)base.Memento.Int01 ?? preambleDefaultValue; }
            set
            {
                // Casting both sides to int? lets the enum travel to Set and into Int01 as a plain
                // nullable integer.
                base.Set(
                  ( (int?)base.Memento.Int01 ),
                  ( (int?)value ),
                  ( newValue ) => base.Memento.Int01 = newValue
                );
            }
        }

        #endregion // ' Preamble '

        #region ' Implementation of IBarcodeDecoder '

        bool IBarcodeDecoder.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        int IBarcodeDecoder.DeviceSdkId
        {
            get { return base.DeviceSdkId; }
            set { base.DeviceSdkId = value; }
        }

        int IBarcodeDecoder.DecoderId
        {
            get { return base.DecoderId; }
        }

        string IBarcodeDecoder.Name
        {
            get { return base.Name; }
        }

        BarcodeDecoderMemento IBarcodeDecoder.Memento
        {
            get { return base.Memento; }
            set { base.Memento = value; }
        }

        #endregion // ' Implementation of IBarcodeDecoder '

    }
}
