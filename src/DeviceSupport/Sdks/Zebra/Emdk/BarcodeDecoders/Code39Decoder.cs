/*
 * Holds the Code-39 decoder settings as nullable options, but keeps no values of its own: every
 * value lives in a shared BarcodeDecoderMemento. Each getter reads one memento slot. Each setter
 * passes the current slot value, the incoming value and a lambda that writes back into that slot
 * to the inherited Set. The Option attributes give each property a title and a default, and the
 * explicit IBarcodeDecoder members forward to the inherited members.
 */
using System;
using System.Reflection;
using Calcium.IO;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders {
  [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
  public class Code39Decoder: EmdkDecoderWithLengthBase, ICode39Decoder {
    /// <summary>
    /// These are const because Option attribute arguments must be compile-time constants; here they
    /// only feed those attributes, so editing one leaves values already stored in a memento
    /// untouched.
    /// </summary>
    internal const bool fullAsciiDefaultValue = false;
    internal const bool reducedQuietZoneDefaultValue = false;
    internal const bool reportCheckDigitDefaultValue = false;
    internal const bool reportCode32PrefixDefaultValue = false;
    /// <summary>
    /// The enum is fully qualified because a plain SecurityLevel here would find the class's own
    /// SecurityLevel property first.
    /// </summary>
    internal const SecurityLevel securityLevelDefaultValue = Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.SecurityLevel.Level1;
    internal const bool verifyCheckDigitDefaultValue = false;
    internal const bool convertToCode32DefaultValue = false;
    internal const int length1DefaultValue = 0;
    internal const int length2DefaultValue = 55;
    internal const bool redundancyDefaultValue = false;

    /// <summary>
    /// Hands the memento, the fixed number 8 and the display name "Code-39" to the base; the
    /// parameterless constructor chains here with a null memento.
    /// </summary>
    public Code39Decoder(BarcodeDecoderMemento memento): base(memento, 8, "Code-39") { }
    public Code39Decoder(): this(null) { }
    /// <summary>
    /// Bool01 to Bool06 and Int01 are generic memento slots whose meaning is set only by this
    /// class, so moving a property to another slot makes a stored value feed a different option.
    /// </summary>
    [Option(Title = "Full ASCII", DefaultValue = fullAsciiDefaultValue)]
    public bool? FullAscii { get { return Memento.Bool01; } set { Set(Memento.Bool01, value, (newValue) => Memento.Bool01 = newValue); } }

    [Option(Title = "Reduced Quiet Zone", DefaultValue = reducedQuietZoneDefaultValue)]
    public bool? ReducedQuietZone { get { return Memento.Bool02; } set { Set(Memento.Bool02, value, (newValue) => Memento.Bool02 = newValue); } }

    [Option(Title = "Report Check Digit", DefaultValue = reportCheckDigitDefaultValue)]
    public bool? ReportCheckDigit { get { return Memento.Bool03; } set { Set(Memento.Bool03, value, (newValue) => Memento.Bool03 = newValue); } }

    [Option(Title = "Report Code 32 Prefix", DefaultValue = reportCode32PrefixDefaultValue)]
    public bool? ReportCode32Prefix { get { return Memento.Bool04; } set { Set(Memento.Bool04, value, (newValue) => Memento.Bool04 = newValue); } }

    /// <summary>
    /// The enum is stored as its underlying int in Int01, and the nullable casts keep null as null
    /// in both directions, so an unset level reads back as null, not Level1.
    /// </summary>
    [Option(Title = "Security Level", DefaultValue = securityLevelDefaultValue)]
    public SecurityLevel? SecurityLevel { get { return (SecurityLevel?)Memento.Int01; } set { Set((SecurityLevel?)Memento.Int01, value, (newValue) => Memento.Int01 = (int?)newValue); } }

    [Option(Title = "Verify Check Digit", DefaultValue = verifyCheckDigitDefaultValue)]
    public bool? VerifyCheckDigit { get { return Memento.Bool05; } set { Set(Memento.Bool05, value, (newValue) => Memento.Bool05 = newValue); } }

    [Option(Title = "Convert to Code 32", DefaultValue = convertToCode32DefaultValue)]
    public bool? ConvertToCode32 { get { return Memento.Bool06; } set { Set(Memento.Bool06, value, (newValue) => Memento.Bool06 = newValue); } }

    /// <summary>
    /// Length1 and Length2 override base members and map onto MinimumLength and MaximumLength, with
    /// defaults of 0 and 55.
    /// </summary>
    [Option(Title = "Length 1", DefaultValue = length1DefaultValue)]
    public override int? Length1 { get { return Memento.MinimumLength; } set { Set(Memento.MinimumLength, value, (newValue) => Memento.MinimumLength = newValue); } }

    [Option(Title = "Length 2", DefaultValue = length2DefaultValue)]
    public override int? Length2 { get { return Memento.MaximumLength; } set { Set(Memento.MaximumLength, value, (newValue) => Memento.MaximumLength = newValue); } }

    [Option(Title = "Redundancy", DefaultValue = redundancyDefaultValue)]
    public override bool? Redundancy { get { return Memento.Redundancy; } set { Set(Memento.Redundancy, value, (newValue) => Memento.Redundancy = newValue); } }

    bool IBarcodeDecoder.Enabled { get { return Enabled; } set { Enabled = value; } }
    int IBarcodeDecoder.DeviceSdkId { get { return DeviceSdkId; } set { DeviceSdkId = value; } }
    int IBarcodeDecoder.DecoderId { get { return DecoderId; } }
    string IBarcodeDecoder.Name { get { return Name; } }
    BarcodeDecoderMemento IBarcodeDecoder.Memento { get { return Memento; } set { Memento = value; } }
  }
}
