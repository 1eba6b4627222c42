/*
 * Joins the TLC-39 symbology to the EMDK decoder base with no options of its own. Its constructors
 * supply memento, numeric id and name, and its explicit IBarcodeDecoder members pass each call to
 * the inherited members.
 */
using System.Reflection;
using System.Xml.Schema;

using Lanrabex.DeviceSupport.Sdks.Zebra.Emdk;
using Symbol.XamarinEMDK;
using Calcium;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]
    public class Tlc39Decoder : EmdkDecoderBase, ITlc39Decoder
    {
        #region Constructor

        /// <summary>
        /// Sends EmdkDecoderEnum.Tlc39 as an int and "Tlc39" as the name to the base.
        /// </summary>
        public Tlc39Decoder(BarcodeDecoderMemento memento)
            : base(memento, (int)EmdkDecoderEnum.Tlc39, "Tlc39") { }

        /// <summary>
        /// Delegates with a null memento.
        /// </summary>
        public Tlc39Decoder() : this(null) { }

        #endregion
        #region IBarcodeDecoder Members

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
            // Replaces the memento stored in the base.
            set { base.Memento = value; }
        }

        #endregion
    }
}
