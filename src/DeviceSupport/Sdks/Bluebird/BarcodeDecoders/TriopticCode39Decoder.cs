/*
 * Defines the decoder that BluebirdDecoderBase registers under number 175 and the name "Trioptic
 * Code 39". It has no options of its own, and every IBarcodeDecoder member just passes through to
 * the inherited member.
 */
using System.Reflection;

using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{

    [Obfuscation( Exclude = true, Feature = "renaming", ApplyToMembers = true )]
    public class TriopticCode39Decoder : BluebirdDecoderBase, ITriopticCode39Decoder
    {
        #region ' Constructors '

        /// <summary>
        /// Passes a null memento to the other constructor, so construction has only one route into
        /// the base class.
        /// </summary>
        public TriopticCode39Decoder()
          : this( null )
        {
        }

        public TriopticCode39Decoder( BarcodeDecoderMemento momento )
          : base( momento, 175, "Trioptic Code 39" )
        {
        }

        #endregion // ' Constructors '

        #region ' Implementation of IBarcodeDecoder '

        /// <summary>
        /// These explicit interface members hold no state; reads and writes land on the base class,
        /// so both views of the object stay in step.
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
