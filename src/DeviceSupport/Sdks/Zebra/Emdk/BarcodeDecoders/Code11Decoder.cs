/*
 * Exposes the Code-11 decoder's user options as nullable properties backed entirely by the barcode
 * decoder memento given to the constructor. Boolean and length options map straight onto memento
 * fields. The check-digit verification enum is stored in the integer slot Int01 and cast back to
 * the enum on every read. Each setter hands Set from the base class the current value, the
 * requested value and a lambda that performs the memento write. Option attributes supply the
 * titles and defaults shown for each property.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
    using Calcium;
    using Calcium.IO;
    using Calcium.UserOptionsModel;

    /// <summary>
    /// Code11Decoder Control Barcode Decoder
    /// </summary>
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class Code11Decoder : EmdkDecoderWithLengthBase, ICode11Decoder
    {
        #region Option Defaults

        /// <summary>
        /// These constants feed the Option attributes' DefaultValue, which only accepts
        /// compile-time constants, so they cannot be computed at run time.
        /// </summary>
        internal const bool ReportCheckDigitDefaultValue = false;
        /// <summary>
        /// Enum defaults are stored as enum constants here even though the memento keeps the live
        /// value as an integer.
        /// </summary>
        internal const VerifyCheckDigit VerifyCheckDigitDefaultValue = Emdk.VerifyCheckDigit.One;
        internal const int Length1DefaultValue = 4;
        internal const int Length2DefaultValue = 55;
        internal const bool RedundancyDefaultValue = true;

        #endregion

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="Code11Decoder" /> class.
        /// </summary>
        // This constructor is needed for serializer.
        public Code11Decoder()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="Code11Decoder" /> class.
        /// </summary>
        /// <param name="memento">
        /// The memento.
        /// </param>
        public Code11Decoder(BarcodeModel.BarcodeDecoderMemento memento)
            : base(memento, 5, "Code-11")
        {
        }

        /// <summary>
        /// Report Check Digit
        /// </summary>
        [Option(Title = "Report Check Digit", DefaultValue = Code11Decoder.ReportCheckDigitDefaultValue)]
        public bool? ReportCheckDigit 
        { 
            get
            {
                // Bool01 holds a different option in other decoder classes; for Code-11 it means
                // report check digit, and an unset slot reads as null.
                return Memento.Bool01;
            }

            set
            {
                Set(
                    Memento.Bool01, 
                    value, 
                    newValue => Memento.Bool01 = newValue);
            }

        }

        /// <summary>
        /// Verify Check Digit
        /// </summary>
        [Option(Title = "Verify Check Digit", DefaultValue = Code11Decoder.VerifyCheckDigitDefaultValue)]
        public VerifyCheckDigit? VerifyCheckDigit
        {
            get
            {
                // The cast maps null to null and any integer to the enum, including integers that
                // no VerifyCheckDigit member defines.
                return (VerifyCheckDigit?)Memento.Int01;
            }

            set
            {
                // The current value is cast to the enum so Set receives two values of the same
                // type. The lambda converts back, so storing VerifyCheckDigit.One puts One's
                // underlying integer into Int01.
                Set(
                    (VerifyCheckDigit?)Memento.Int01,
                    value,
                    newValue => Memento.Int01 = (int?)newValue);
            }
        }

        /// <summary>
        /// Length1
        /// </summary>
        [Option(Title = "Length 1", DefaultValue = Code11Decoder.Length1DefaultValue)]
        public override int? Length1 
        { 
            get
            {
                // An unset minimum length reads as null, not the default 4.
                return Memento.MinimumLength;
            }

            set
            {
                Set(
                    Memento.MinimumLength,
                    value,
                    newValue => Memento.MinimumLength = newValue);
            }
        }
        
        /// <summary>
        /// Length2
        /// </summary>
        [Option(Title = "Length 2", DefaultValue = Code11Decoder.Length2DefaultValue)]
        public override int? Length2
        {
            get
            {
                return Memento.MaximumLength;
            }

            set
            {
                Set(
                    Memento.MaximumLength,
                    value,
                    newValue => Memento.MaximumLength = newValue);
            }
        }

        /// <summary>
        /// Redundancy
        /// </summary>
        [Option(Title = "Redundancy", DefaultValue = Code11Decoder.RedundancyDefaultValue)]
        public override bool? Redundancy
        {
            get
            {
                return Memento.Redundancy;
            }

            set
            {
                Set(
                    Memento.Redundancy,
                    value,
                    newValue => Memento.Redundancy = newValue);
            }
        }

        private void SetInt01(VerifyCheckDigit? newValue)
        {
            // Performs the same enum-to-integer conversion as the VerifyCheckDigit setter's
            // lambda, but writes Int01 directly without passing through Set.
            Memento.Int01 = (int?)newValue;
        }
    }
}
