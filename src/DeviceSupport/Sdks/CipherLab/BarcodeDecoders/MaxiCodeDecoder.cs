/*
 * Describes a decoder with no settings beyond those of its base class. The constructor passes the
 * optional memento, the number 110 and the name "MaxiCode" to the base, and the explicit interface
 * members expose the inherited Enabled, DeviceSdkId, DecoderId, Name and Memento unchanged.
 */
using System.Reflection;
using Calcium;
using Calcium.IO;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class MaxiCodeDecoder : CipherLabDecoderBase, IMaxiCodeDecoder
    {
        /// <summary>
        /// Chains with a null memento, so how a missing memento is handled is left to the base
        /// constructor.
        /// </summary>
        public MaxiCodeDecoder()
            : this(null)
        {
        }

        public MaxiCodeDecoder(BarcodeDecoderMemento momento)
            : base(momento, 110, "MaxiCode")
        {
        }

        #region IMaxiCodeDecoder Members

        bool IBarcodeDecoder.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        int IBarcodeDecoder.DeviceSdkId
        {
            get { return DeviceSdkId; }
            set { DeviceSdkId = value; }
        }

        int IBarcodeDecoder.DecoderId
        {
            get { return DecoderId; }
        }

        string IBarcodeDecoder.Name
        {
            get { return Name; }
        }

        BarcodeDecoderMemento IBarcodeDecoder.Memento
        {
            get { return Memento; }
            set { Memento = value; }
        }

        #endregion
    }
}
