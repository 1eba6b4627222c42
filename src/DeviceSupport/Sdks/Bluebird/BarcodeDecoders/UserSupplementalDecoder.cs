/*
 * Defines the decoder that BluebirdDecoderBase registers under number 216 and the name "User
 * Supplemental", with two independent on/off options. Supplementals 1 is stored in the memento's
 * Bool01 slot and Supplementals 2 in Bool02. Each getter returns its constant default while its
 * slot is null. Each setter passes the old value, the new value and a write-back callback to the
 * base Set method. The IBarcodeDecoder members forward to the base class.
 */
using System.Reflection;

using Calcium.UserOptionsModel;

using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation( Exclude = true, Feature = "renaming", ApplyToMembers = true )]
    public class UserSupplementalDecoder : BluebirdDecoderBase, IUserSupplementalDecoder
    {
        #region ' Constants '

        /// <summary>
        /// These defaults are const so the Option attributes can use them, and the getters fall
        /// back to the same constants; both are false.
        /// </summary>
        const bool supplementals1DefaultValue = false;
        const bool supplementals2DefaultValue = false;

        #endregion // ' Constants '

        #region ' Constructors '

        public UserSupplementalDecoder()
          : this( null )
        {
        }

        public UserSupplementalDecoder( BarcodeDecoderMemento momento )
          : base( momento, 216, "User Supplemental" )
        {
        }

        #endregion // ' Constructors '

        #region ' Supplementals 1 '

        /// <summary>
        /// Gets or sets a value indicating whether to enable supplementals 1.
        /// </summary>
        [Option( Title = "Supplementals 1", DefaultValue = supplementals1DefaultValue )]
        public bool Supplementals1
        {
            // Reads Bool01, which is a separate slot from the one used by Supplementals2, so the
            // two options never overwrite each other. An unset slot reads as false.
            get { return base.Memento.Bool01 ?? supplementals1DefaultValue; }
            set
            {
                // The memento changes only through this callback, so whether Bool01 is written is
                // up to Set.
                base.Set(
                  ( base.Memento.Bool01 ),
                  value,
                  ( newValue ) => base.Memento.Bool01 = newValue
                );
            }
        }

        #endregion // ' Supplementals 1 '

        #region ' Supplementals 2 '

        /// <summary>
        /// Gets or sets a value indicating whether to enable supplementals 2.
        /// </summary>
        [Option( Title = "Supplementals 2", DefaultValue = supplementals2DefaultValue )]
        public bool Supplementals2
        {
            // Uses Bool02, distinct from the Bool01 slot of Supplementals1, and returns false
            // until a value has been stored.
            get { return base.Memento.Bool02 ?? supplementals2DefaultValue; }
            set
            {
                // Set receives the current Bool02 value and the new one, and the lambda is the
                // only place that assigns the slot.
                base.Set(
                  ( base.Memento.Bool02 ),
                  value,
                  ( newValue ) => base.Memento.Bool02 = newValue
                );
            }
        }

        #endregion // ' Supplementals 2 '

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
