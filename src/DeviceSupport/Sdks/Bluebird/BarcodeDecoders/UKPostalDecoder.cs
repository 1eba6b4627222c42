/*
 * Defines the decoder that BluebirdDecoderBase registers under number 180 and the name "UK
 * Postal", with one user option: whether to transmit the check digit. The option lives in the
 * memento's Bool02 slot. Reads fall back to a constant while that slot is null, and writes go
 * through the base Set method. The IBarcodeDecoder members forward to the base class.
 */
using System.Reflection;

using Calcium.UserOptionsModel;

using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation( Exclude = true, Feature = "renaming", ApplyToMembers = true )]
    public class UKPostalDecoder : BluebirdDecoderBase, IUKPostalDecoder
    {
        #region ' Constants '

        /// <summary>
        /// Declared const because attribute arguments must be compile-time constants. Both the
        /// Option attribute and the getter fallback use it, so the default that is shown and the
        /// value read while unset can't drift apart.
        /// </summary>
        const bool checkDigitTransmitDefaultValue = false;

        #endregion // ' Constants '

        #region ' Constructors '

        public UKPostalDecoder()
          : this( null )
        {
        }

        public UKPostalDecoder( BarcodeDecoderMemento momento )
          : base( momento, 180, "UK Postal" )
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
            // A null Bool02 means the option was never stored, so the getter returns false; once a
            // value is stored, that value wins.
            get { return base.Memento.Bool02 ?? checkDigitTransmitDefaultValue; }
            set
            {
                // Set receives the current slot value, the new value and a callback that writes
                // the slot, so the memento changes only if Set invokes the callback.
                base.Set(
                  ( base.Memento.Bool02 ),
                  value,
                  ( newValue ) => base.Memento.Bool02 = newValue
                );
            }
        }

        #endregion // ' Check Digit Transmit '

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
