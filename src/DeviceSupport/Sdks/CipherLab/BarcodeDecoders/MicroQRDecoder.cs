/*
 * Describes a decoder with no settings beyond those of its base class. The constructor passes the
 * optional memento, the number 123 and the name "MicroQR" to the base, and the explicit interface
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
    public class MicroQRDecoder : CipherLabDecoderBase, IMicroQRDecoder
    {
        /// <summary>
        /// Chains with a null memento, so how a missing memento is handled is left to the base
        /// constructor.
        /// </summary>
        public MicroQRDecoder()
            : this(null)
        {
        }

        public MicroQRDecoder(BarcodeDecoderMemento momento)
            : base(momento, 123, "MicroQR")
        {
        }

        #region IMicroQRDecoder Members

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
