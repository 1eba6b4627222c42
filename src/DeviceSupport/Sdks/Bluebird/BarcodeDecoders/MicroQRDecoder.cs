/*
 * Defines the decoder that BluebirdDecoderBase registers under number 148 and the name "Micro QR".
 * The decoder declares no options of its own, and its IBarcodeDecoder members simply expose the
 * state it inherits.
 */
using System.Reflection;

using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{

    [Obfuscation( Exclude = true, Feature = "renaming", ApplyToMembers = true )]
    public class MicroQRDecoder : BluebirdDecoderBase, IMicroQRDecoder
    {
        #region ' Constructors '

        /// <summary>
        /// Chains with a null memento, so both constructors reach the base class through the single
        /// constructor below.
        /// </summary>
        public MicroQRDecoder()
          : this( null )
        {
        }

        public MicroQRDecoder( BarcodeDecoderMemento momento )
          : base( momento, 148, "Micro QR" )
        {
        }

        #endregion // ' Constructors '

        #region ' Implementation of IBarcodeDecoder '

        /// <summary>
        /// Each explicit IBarcodeDecoder member here forwards to the base member of the same name,
        /// so callers using the interface and callers using the class share one state.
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
