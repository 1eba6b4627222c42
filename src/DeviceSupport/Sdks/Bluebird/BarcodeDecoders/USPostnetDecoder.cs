/*
 * Defines the decoder that BluebirdDecoderBase registers under number 220 and the name "US
 * Postnet", with one user option that controls transmitting the check digit. The option is stored
 * in the memento's Bool02 slot. Reading substitutes a constant default while that slot is null,
 * and writing is routed through the base Set method. The IBarcodeDecoder members pass through to
 * the base class.
 */
using System.Reflection;

using Calcium.UserOptionsModel;

using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation( Exclude = true, Feature = "renaming", ApplyToMembers = true )]
    public class USPostnetDecoder : BluebirdDecoderBase, IUSPostnetDecoder
    {
        #region ' Constants '

        /// <summary>
        /// Must be const to appear in the Option attribute; sharing it with the getter keeps the
        /// shown default and the default actually read identical.
        /// </summary>
        const bool checkDigitTransmitDefaultValue = false;

        #endregion // ' Constants '

        #region ' Constructors '

        public USPostnetDecoder()
          : this( null )
        {
        }

        public USPostnetDecoder( BarcodeDecoderMemento momento )
          : base( momento, 220, "US Postnet" )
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
            // Returns the stored Bool02 value when present; while the slot is still null, it
            // returns false.
            get { return base.Memento.Bool02 ?? checkDigitTransmitDefaultValue; }
            set
            {
                // The lambda is the only code here that writes Bool02, so whether the slot is
                // updated depends on Set calling it.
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
