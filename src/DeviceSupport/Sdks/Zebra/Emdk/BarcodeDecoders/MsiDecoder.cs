/*
 * Exposes the MSI decoder's adjustable settings as nullable properties whose values live in a
 * BarcodeDecoderMemento, not in the decoder itself. Each property reads a memento slot on get. On
 * set it hands the inherited Set helper the current value, the new value, a lambda that writes the
 * slot, and the property name. Option attributes pair each setting with a title and a default
 * constant. The explicit IBarcodeDecoder members pass straight through to the inherited base
 * members.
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
    public class MsiDecoder : EmdkDecoderWithLengthBase, IMsiDecoder
    {
        #region Constructor

        /// <summary>
        /// Passes the Msi entry of EmdkDecoderEnum, as an int, and the name "Msi" to the base
        /// class; this class overrides that base's Length1, Length2 and Redundancy.
        /// </summary>
        public MsiDecoder(BarcodeDecoderMemento memento)
            : base(memento, (int)EmdkDecoderEnum.Msi, "Msi") { }

        /// <summary>
        /// Chains to the memento constructor with null, so what the base does with a null memento
        /// decides what the properties read.
        /// </summary>
        public MsiDecoder() : this(null) { }

        #endregion

        /// <summary>
        /// Declared const because attribute arguments such as DefaultValue must be compile-time
        /// constants.
        /// </summary>
        internal const CheckDigit checkDigitsDefaultValue = CheckDigit.One;

        [Option(Title = "Check Digits", DefaultValue = checkDigitsDefaultValue)]
        public CheckDigit? CheckDigits
        {
            // A null Int01 reads back as null. Any stored int converts to the enum without a range
            // check, so 7 comes back as (CheckDigit)7 even if no member has that value.
            get { return (CheckDigit?)Memento.Int01; }
            set
            {
                Set((CheckDigit?)Memento.Int01, value, newValue => Memento.Int01 = (int?)newValue, "CheckDigits");
            }
        }

        internal const CheckDigitScheme checkDigitSchemeDefaultValue = Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.CheckDigitScheme.Mod_11_10;

        [Option(Title = "Check Digit Scheme", DefaultValue = checkDigitSchemeDefaultValue)]
        public CheckDigitScheme? CheckDigitScheme
        {
            get { return (CheckDigitScheme?)Memento.Int02; }
            set
            {
                Set((CheckDigitScheme?)Memento.Int02, value, newValue => Memento.Int02 = (int?)newValue, "CheckDigitScheme");
            }
        }

        internal const bool reportCheckDigitDefaultValue = false;

        [Option(Title = "Report Check Digit", DefaultValue = reportCheckDigitDefaultValue)]
        public bool? ReportCheckDigit
        {
            get { return Memento.Bool01; }
            set { Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue, "ReportCheckDigit"); }
        }


        internal const int length1DefaultValue = 4;

        [Option(Title = "Length 1", DefaultValue = length1DefaultValue)]
        public override int? Length1
        {
            // Length1 and Length2 use the memento's own MinimumLength and MaximumLength fields
            // rather than generic slots; the defaults are 4 and 55.
            get { return Memento.MinimumLength; }
            set { Set(Memento.MinimumLength, value, newValue => Memento.MinimumLength = newValue, "Length1"); }
        }

        internal const int length2DefaultValue = 55;
        
        [Option(Title = "Length 2", DefaultValue = length2DefaultValue)]
        public override int? Length2
        {
            get { return Memento.MaximumLength; }
            set { Set(Memento.MaximumLength, value, newValue => Memento.MaximumLength = newValue, "Length2"); }
        }

        internal const bool redundancyDefaultValue = true;

        [Option(Title = "Redundancy", DefaultValue = redundancyDefaultValue)]
        public override bool? Redundancy
        {
            get { return Memento.Redundancy; }
            set { Set(Memento.Redundancy, value, newValue => Memento.Redundancy = newValue, "Redundancy"); }
        }

        #region IBarcodeDecoder Members

        /// <summary>
        /// Forwards to the inherited member, so access through an IBarcodeDecoder reference reaches
        /// the same state.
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
            // Replacing the memento swaps the store every option property reads; its Int01, Int02
            // and Bool01 are then read with this class's meanings.
            set { base.Memento = value; }
        }

        #endregion
    }
}
