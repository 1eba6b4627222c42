/*
 * Exposes the CodaBar decoder's user options as nullable properties that keep no state in the
 * class itself: each one reads or writes a field of the barcode decoder memento passed to the
 * constructor. Getters return a memento field, and setters pass the field's current value, the
 * requested value and a lambda that writes the field to the base class's Set method. The Option
 * attributes give every property a title, and most also name a default from the constants below.
 * Length1, Length2 and Redundancy override members of the length-aware base class.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
    using Calcium.UserOptionsModel;

    /// <summary>
    /// CodaBarDecoder Control Barcode Decoder
    /// </summary>
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class CodaBarDecoder : EmdkDecoderWithLengthBase, ICodaBarDecoder
    {
        #region Option Defaults

        /// <summary>
        /// Defaults are declared const because attribute arguments such as Option's DefaultValue
        /// must be compile-time constants.
        /// </summary>
        internal const bool ClsiEditingDefaultValue = false;
        internal const bool NotisEditingDefaultValue = false;
        /// <summary>
        /// Length 1 defaults to 6 and Length 2 to 55, stored in the memento's MinimumLength and
        /// MaximumLength fields.
        /// </summary>
        internal const int  Length1DefaultValue = 6;
        internal const int  Length2DefaultValue = 55;
        internal const bool RedundancyDefaultValue = true;

        #endregion

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="CodaBarDecoder" /> class.
        /// </summary>
        // This constructor is needed for serializer.
        public CodaBarDecoder()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="CodaBarDecoder" /> class.
        /// </summary>
        /// <param name="memento">
        /// The memento.
        /// </param>
        public CodaBarDecoder(BarcodeModel.BarcodeDecoderMemento memento)
            : base(memento, 4, "CodaBar")
        {
        }

        /// <summary>
        /// CLSI Editing
        /// </summary>
        [Option(Title = "CLSI Editing")]
        public bool? ClsiEditing
        {
            get
            {
                // An unset Bool01 reads as false, so this getter never returns null, although the
                // setter can still store null.
                return Memento.Bool01 ?? false;
            }

            set
            {
                // The lambda writes into the generic Bool01 slot, so CLSI editing means "Bool01"
                // only for this decoder type.
                Set(
                    Memento.Bool01,
                    value,
                    newValue => Memento.Bool01 = newValue); 
            }
        }

        /// <summary>
        /// NOTIS Editing
        /// </summary>
        [Option(Title = "NOTIS Editing")]
        public bool? NotisEditing
        {
            get
            {
                return Memento.Bool02 ?? false;
            }

            set
            {
                Set(
                    Memento.Bool02,
                    value,
                    newValue => Memento.Bool02 = newValue);
            }
        }

        /// <summary>
        /// Length1
        /// </summary>
        [Option(Title = "Length 1", DefaultValue = CodaBarDecoder.Length1DefaultValue)]
        public override int? Length1 
        { 
            get
            {
                // No fallback is applied here, so an unset minimum length reads as null rather
                // than 6.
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
        [Option(Title = "Length 2", DefaultValue = CodaBarDecoder.Length2DefaultValue)]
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
        [Option(Title = "Redundancy", DefaultValue = CodaBarDecoder.RedundancyDefaultValue)]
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
    }
}
