/*
 * Defines the decoder that BluebirdDecoderBase registers under number 190 and the name "UPC-A",
 * with two user options. The check-digit flag is kept in the memento's Bool02 slot, and the
 * preamble mode is kept as an integer in Int01. Each getter returns its constant default while its
 * slot is null. Each setter passes the old value, the new value and a write-back callback to the
 * base Set method. The IBarcodeDecoder members forward to the base class.
 */
using System.Reflection;

using Calcium.UserOptionsModel;

using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation( Exclude = true, Feature = "renaming", ApplyToMembers = true )]
    public class UpcaDecoder : BluebirdDecoderBase, IUpcaDecoder
    {
        #region ' Constants '

        /// <summary>
        /// Each default is const so the Option attribute can use it, and each getter falls back to
        /// the same constant, so the default that is shown matches what is read.
        /// </summary>
        const bool checkDigitTransmitDefaultValue = false;
        const UpcPreambleMode preambleDefaultValue = UpcPreambleMode.CharacterOnly;

        #endregion // ' Constants '

        #region ' Constructors '

        public UpcaDecoder()
          : this( null )
        {
        }

        public UpcaDecoder( BarcodeDecoderMemento momento )
          : base( momento, 190, "UPC-A" )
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
            // With Bool02 unset (null), this yields false; with a stored value, that value is
            // returned.
            get { return base.Memento.Bool02 ?? checkDigitTransmitDefaultValue; }
            set
            {
                // The memento is written only inside the callback, so Set decides whether the
                // write happens.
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
            // The nullable cast keeps null as null, so an unset Int01 gives CharacterOnly. A
            // stored integer is cast directly to the enum, and C# does not check that it names a
            // defined member.
            get { return (UpcPreambleMode?)base.Memento.Int01 ?? preambleDefaultValue; }
            set
            {
                // Both values are widened to int?, so the enum is stored as its integer value and
                // Set receives the current and new values in the slot's own type.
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
