/*
 * Exposes the Code-128 decoder's user options as nullable properties that read and write fields of
 * the barcode decoder memento passed to the constructor. Five boolean options occupy memento slots
 * Bool01 through Bool05. Two enum options, ISBT 128 concatenation mode and security level, are
 * kept as integers in Int01 and Int02 and cast to and from their enums. The length and redundancy
 * options use the memento's dedicated MinimumLength, MaximumLength and Redundancy fields. Every
 * setter routes through Set from the base class, giving it the current value, the new value and a
 * lambda that writes the memento.
 */
using System.Reflection;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
    using Calcium.UserOptionsModel;

    /// <summary>
    /// Code128Decoder Control Barcode Decoder
    /// </summary>
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class Code128Decoder : EmdkDecoderWithLengthBase, ICode128Decoder
    {
        #region Option Defaults

        /// <summary>
        /// These constants exist so the Option attributes can name them as DefaultValue, which
        /// requires compile-time constants.
        /// </summary>
        internal const bool CheckIsbtTableDefaultValue = false;
        /// <summary>
        /// The EAN 128, ISBT 128 and plain Code-128 variants all default to enabled, while the ISBT
        /// table check and the reduced quiet zone default to off.
        /// </summary>
        internal const bool EnableEan128DefaultValue = true;
        internal const bool EnableIsbt128DefaultValue = true;
        internal const bool EnablePlainDefaultValue = true;
        internal const Isbt128ConcatMode Isbt128ConcatModeDefaultValue = Emdk.Isbt128ConcatMode.Never; 
        internal const bool ReducedQuietZoneDefaultValue = false;
        internal const SecurityLevel SecurityLevelDefaultValue = Emdk.SecurityLevel.Level1;
        /// <summary>
        /// A default minimum length of 0 with a maximum of 55 sets no lower bound; redundancy
        /// defaults to off here, unlike CodaBar and Code-11.
        /// </summary>
        internal const int Length1DefaultValue = 0;
        internal const int Length2DefaultValue = 55;
        internal const bool RedundancyDefaultValue = false;

        #endregion

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="Code128Decoder" /> class.
        /// </summary>
        // This constructor is needed for serializer.
        public Code128Decoder()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="Code128Decoder" /> class.
        /// </summary>
        /// <param name="memento">
        /// The memento.
        /// </param>
        public Code128Decoder(BarcodeModel.BarcodeDecoderMemento memento)
            : base(memento, 6, "Code-128")
        {
        }

        /// <summary>
        /// Check ISBT Table
        /// </summary>
        [Option(Title = "Check ISBT Table", DefaultValue = Code128Decoder.CheckIsbtTableDefaultValue)]
        public bool? CheckIsbtTable 
        { 
            get
            {
                // Bool01 is a generic slot whose meaning depends on the decoder class; for
                // Code-128 it holds the ISBT table check, and an unset slot reads as null.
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
        /// Enable EAN 128
        /// </summary>
        [Option(Title = "Enable EAN 128", DefaultValue = Code128Decoder.EnableEan128DefaultValue)]
        public bool? EnableEan128
        {
            get
            {
                // Bool02 through Bool05 follow the order of the properties: EAN 128, ISBT 128,
                // plain, then reduced quiet zone.
                return Memento.Bool02;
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
        /// Enable ISBT 128
        /// </summary>
        [Option(Title = "Enable ISBT 128", DefaultValue = Code128Decoder.EnableIsbt128DefaultValue)]
        public bool? EnableIsbt128
        {
            get
            {
                return Memento.Bool03;
            }

            set
            {
                Set(
                    Memento.Bool03,
                    value,
                    newValue => Memento.Bool03 = newValue);
            }
        }

        /// <summary>
        /// Enable Plain
        /// </summary>
        [Option(Title = "Enable Plain", DefaultValue = Code128Decoder. EnablePlainDefaultValue)]
        public bool? EnablePlain
        {
            get
            {
                return Memento.Bool04;
            }

            set
            {
                Set(
                    Memento.Bool04,
                    value,
                    newValue => Memento.Bool04 = newValue);
            }
        }

        /// <summary>
        /// Isbt128ConcatMode
        /// </summary>
        [Option(Title = "ISBT 128 Concat Mode", DefaultValue = Code128Decoder.Isbt128ConcatModeDefaultValue)]
        public Isbt128ConcatMode? Isbt128ConcatMode
        {
            get
            {
                // Int01 holds the concatenation mode as an integer. Null casts to null, and any
                // stored integer casts to the enum, whether or not a member defines it.
                return (Isbt128ConcatMode?)Memento.Int01;
            }

            set
            {
                // Both sides of the comparison are enum-typed, and the lambda turns the enum back
                // into an integer. For example, setting the mode to Never stores Never's
                // underlying integer in Int01.
                Set(
                    (Isbt128ConcatMode?)Memento.Int01,
                    value,
                    newValue => Memento.Int01 = (int?)newValue);
            }
        }

        /// <summary>
        /// ReducedQuietZone
        /// </summary>
        [Option(Title = "Reduced Quiet Zone", DefaultValue = Code128Decoder.ReducedQuietZoneDefaultValue)]
        public bool? ReducedQuietZone
        {
            get
            {
                return Memento.Bool05;
            }

            set
            {
                Set(
                    Memento.Bool05,
                    value,
                    newValue => Memento.Bool05= newValue);
            }
        }

        /// <summary>
        /// Security Level
        /// </summary>
        [Option(Title = "Security Level", DefaultValue = Code128Decoder.SecurityLevelDefaultValue)]
        public SecurityLevel? SecurityLevel
        {
            get
            {
                // Security level lives in Int02, kept separate from Int01 so that the two enum
                // options do not overwrite each other.
                return (SecurityLevel?)Memento.Int02;
            }

            set
            {
                // Same round trip as the concatenation mode: the enum is compared, then stored in
                // Int02 as an int?.
                Set(
                    (SecurityLevel?)Memento.Int02,
                    value,
                    newValue => Memento.Int02 = (int?)newValue);
            }
        }

        /// <summary>
        /// Length1
        /// </summary>
        [Option(Title = "Length 1", DefaultValue = Code128Decoder.Length1DefaultValue)]
        public override int? Length1 
        { 
            get
            {
                // An unset minimum length reads as null; the default of 0 comes only from the
                // Option attribute.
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
        [Option(Title = "Length 2", DefaultValue = Code128Decoder.Length2DefaultValue)]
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
        [Option(Title = "Redundancy", DefaultValue = Code128Decoder.RedundancyDefaultValue)]
        public override bool? Redundancy
        {
            get
            {
                // Redundancy has its own memento field rather than a numbered Bool slot, so it
                // does not collide with Bool01 to Bool05.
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

        /// <summary>
        /// Writes the concatenation mode to Int01 using the same conversion as that property's
        /// setter lambda, without going through Set.
        /// </summary>
        private void SetInt01(Isbt128ConcatMode? newValue)
        {
            Memento.Int01 = (int?)newValue;
        }

        /// <summary>
        /// Counterpart of SetInt01 for the security level, writing Int02 directly without going
        /// through Set.
        /// </summary>
        private void SetInt02(SecurityLevel? newValue)
        {
            Memento.Int02 = (int?)newValue;
        }
    }
}
