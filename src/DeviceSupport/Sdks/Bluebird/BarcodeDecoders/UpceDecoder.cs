/*
 * Defines the decoder that BluebirdDecoderBase registers under number 200 and the name "UPC-E",
 * adding a check-digit flag and a preamble mode. The flag is held in the memento's Bool02 slot,
 * and the mode is held in Int01 as an integer. Each getter substitutes its constant default for a
 * null slot. Each setter routes through the base Set method with a callback that performs the
 * write. The IBarcodeDecoder members forward to the base class.
 */
using System.Reflection;

using Calcium.UserOptionsModel;

using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation( Exclude = true, Feature = "renaming", ApplyToMembers = true )]
    public class UpceDecoder : BluebirdDecoderBase, IUpceDecoder
    {
        #region ' Constants '

        /// <summary>
        /// Const is required to use these values as Option attribute arguments, and the getters
        /// reuse them, so the shown default and the effective unset value are the same.
        /// </summary>
        const bool checkDigitTransmitDefaultValue = false;
        const UpcPreambleMode preambleDefaultValue = UpcPreambleMode.CharacterOnly;

        #endregion // ' Constants '

        #region ' Constructors '

        public UpceDecoder()
          : this( null )
        {
        }

        public UpceDecoder( BarcodeDecoderMemento momento )
          : base( momento, 200, "UPC-E" )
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
            // Returns Bool02 when it holds a value, and false when it is still null.
            get { return base.Memento.Bool02 ?? checkDigitTransmitDefaultValue; }
            set
            {
                // The write to Bool02 happens inside the lambda, so it takes effect only if Set
                // calls it.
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
            // A null Int01 gives CharacterOnly through the nullable cast and the null-coalescing
            // fallback. A stored integer is reinterpreted as the enum, even when it matches no
            // named member.
            get { return (UpcPreambleMode?)base.Memento.Int01 ?? preambleDefaultValue; }
            set
            {
                // The enum is widened to int? so that it is stored in Int01 as its integer value
                // and matches the type of the slot's current value passed beside it.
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
