/*
 * Adds two UPC-A settings, the preamble and whether the check digit is reported, to the EMDK
 * decoder base. They are stored in the memento's Int01 and Bool01 slots. Each property reads its
 * slot directly and routes writes through the inherited Set helper with a lambda that writes the
 * slot back. The explicit IBarcodeDecoder members forward to the inherited members, so the
 * interface and this class share one memento.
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
    public class UpcaDecoder : EmdkDecoderBase, IUpcaDecoder
    {
        #region Constructor

        /// <summary>
        /// Passes EmdkDecoderEnum.Upca as an int and "Upca" as the name.
        /// </summary>
        public UpcaDecoder(BarcodeDecoderMemento memento)
            : base(memento, (int)EmdkDecoderEnum.Upca, "Upca") { }

        public UpcaDecoder() : this(null) { }

        #endregion

        /// <summary>
        /// The fully qualified enum name is needed because the Preamble property below hides the
        /// type name inside this class.
        /// </summary>
        internal const Preamble preambleDefaultValue = Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.Preamble.SysChar;

        [Option(Title = "Preamble", DefaultValue = preambleDefaultValue)]
        public Preamble? Preamble
        {
            // Int01 holds the preamble as its underlying int; null stays null, and an int with no
            // matching member still casts without error.
            get { return (Preamble?)Memento.Int01; }
            set
            {
                Set((Preamble?)Memento.Int01, value, newValue => Memento.Int01 = (int?)newValue, "Preamble");
            }
        }

        /// <summary>
        /// Unlike the Msi and PostalUK decoders, this default is true.
        /// </summary>
        internal const bool reportCheckDigitDefaultValue = true;

        [Option(Title = "Report Check Digit", DefaultValue = reportCheckDigitDefaultValue)]
        public bool? ReportCheckDigit
        {
            get { return Memento.Bool01; }
            // Bool01 has this meaning only while the memento sits in a UpcaDecoder.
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
            // Replacing the memento changes what Preamble and ReportCheckDigit read.
            set { base.Memento = value; }
        }

        #endregion
    }
}
