/*
 * Defines the decoder that BluebirdDecoderBase registers under number 218 and the name "USPlanet".
 * It adds no options, and its IBarcodeDecoder members only expose the inherited state.
 */
using System.Reflection;

using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{

    [Obfuscation( Exclude = true, Feature = "renaming", ApplyToMembers = true )]
    public class USPlanetDecoder : BluebirdDecoderBase, IUSPlanetDecoder
    {
        #region ' Constructors '

        /// <summary>
        /// Delegates with a null memento, so every instance is built by the one base-calling
        /// constructor.
        /// </summary>
        public USPlanetDecoder()
          : this( null )
        {
        }

        public USPlanetDecoder( BarcodeDecoderMemento momento )
          : base( momento, 218, "USPlanet" )
        {
        }

        #endregion // ' Constructors '

        #region ' Implementation of IBarcodeDecoder '

        /// <summary>
        /// The explicit IBarcodeDecoder members below read and write the base members of the same
        /// name, so there is only one copy of each value.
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
