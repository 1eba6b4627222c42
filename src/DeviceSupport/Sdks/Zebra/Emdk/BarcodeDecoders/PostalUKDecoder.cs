/*
 * Adds one setting, whether the check digit is reported, to the UK postal decoder built on the
 * EMDK decoder base. The setting lives in the memento's Bool01 slot. The explicit IBarcodeDecoder
 * members forward to the inherited members, so interface callers and this class share one memento.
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
    public class PostalUKDecoder : EmdkDecoderBase, IPostalUKDecoder
    {
        #region Constructor

        /// <summary>
        /// Passes EmdkDecoderEnum.PostalUK as an int and "PostalUK" as the name.
        /// </summary>
        public PostalUKDecoder(BarcodeDecoderMemento memento)
            : base(memento, (int)EmdkDecoderEnum.PostalUK, "PostalUK") { }

        public PostalUKDecoder() : this(null) { }

        #endregion

        /// <summary>
        /// A const, because attribute arguments must be compile-time constants; the default here is
        /// false.
        /// </summary>
        internal const bool reportCheckDigitDefaultValue = false;

        [Option(Title = "Report Check Digit", DefaultValue = reportCheckDigitDefaultValue)]
        public bool? ReportCheckDigit
        {
            // Bool01 holds this flag only for this decoder type; other decoders use the same slot
            // for other settings. A null slot means nothing has been stored yet.
            get { return Memento.Bool01; }
            set { Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue, "ReportCheckDigit"); }
        }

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
            // After replacing the memento, ReportCheckDigit reads the new memento's Bool01.
            set { base.Memento = value; }
        }

        #endregion
    }
}
