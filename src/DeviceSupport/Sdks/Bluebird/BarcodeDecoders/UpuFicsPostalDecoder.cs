/*
 * Defines the decoder that BluebirdDecoderBase registers under number 215 and the name "UPU FICS
 * Postal". It declares no options, and its IBarcodeDecoder members simply expose the state it
 * inherits.
 */
using System.Reflection;

using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{

    [Obfuscation( Exclude = true, Feature = "renaming", ApplyToMembers = true )]
    public class UpuFicsPostalDecoder : BluebirdDecoderBase, IUpuFicsPostalDecoder
    {
        #region ' Constructors '

        /// <summary>
        /// Forwards a null memento to the other constructor, so both ways of constructing meet at
        /// one base call.
        /// </summary>
        public UpuFicsPostalDecoder()
          : this( null )
        {
        }

        public UpuFicsPostalDecoder( BarcodeDecoderMemento momento )
          : base( momento, 215, "UPU FICS Postal" )
        {
        }

        #endregion // ' Constructors '

        #region ' Implementation of IBarcodeDecoder '

        /// <summary>
        /// Every explicit IBarcodeDecoder member below is a straight pass-through to the base
        /// class, so interface callers and class callers see the same values.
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
