/*
 * Describes a decoder with no settings beyond those the base class supplies. The constructor hands
 * the optional memento, the number 56 and the name "Korean3Of5" to the base, and the explicit
 * interface members expose the inherited Enabled, DeviceSdkId, DecoderId, Name and Memento
 * unchanged.
 */
using System.Reflection;
using Calcium;
using Calcium.IO;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class Korean3Of5Decoder : CipherLabDecoderBase, IKorean3Of5Decoder
    {
        /// <summary>
        /// Chains with a null memento, so how a missing memento is handled is left to the base
        /// constructor.
        /// </summary>
        public Korean3Of5Decoder()
            : this(null)
        {
        }

        public Korean3Of5Decoder(BarcodeDecoderMemento momento)
            : base(momento, 56, "Korean3Of5")
        {
        }

        #region IKorean3Of5Decoder Members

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
