/*
 * Defines the decoder that BluebirdDecoderBase registers under number 350 and the name "USPS 4
 * State". It adds no options, and its IBarcodeDecoder members only relay the state it inherits.
 */
using System.Reflection;

using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{

    [Obfuscation( Exclude = true, Feature = "renaming", ApplyToMembers = true )]
    public class Usps4StateDecoder : BluebirdDecoderBase, IUsps4StateDecoder
    {
        #region ' Constructors '

        /// <summary>
        /// Supplies a null memento to the other constructor, so every instance passes through one
        /// base-calling path.
        /// </summary>
        public Usps4StateDecoder()
          : this( null )
        {
        }

        public Usps4StateDecoder( BarcodeDecoderMemento momento )
          : base( momento, 350, "USPS 4 State" )
        {
        }

        #endregion // ' Constructors '

        #region ' Implementation of IBarcodeDecoder '

        /// <summary>
        /// The explicit IBarcodeDecoder members here delegate to base members of the same names, so
        /// one underlying state serves both views of the object.
        /// </summary>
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
