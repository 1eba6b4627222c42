/*
 * Holds the Code-93 decoder settings. Only the length range and redundancy are stored, each in the
 * memento's dedicated MinimumLength, MaximumLength and Redundancy slots through the inherited Set.
 * The explicit IBarcodeDecoder members forward to the inherited members.
 */
using System.Reflection;
using Calcium.IO;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders {
  [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
  public class Code93Decoder: EmdkDecoderWithLengthBase, ICode93Decoder {
    /// <summary>
    /// These defaults match Code-39's (0, 55, false), but each class declares its own copy, so
    /// changing one leaves the other as it is.
    /// </summary>
    internal const int length1DefaultValue = 0;
    internal const int length2DefaultValue = 55;
    internal const bool redundancyDefaultValue = false;

    /// <summary>
    /// Hands the memento, the fixed number 9 and the name "Code-93" to the base; the parameterless
    /// form passes null.
    /// </summary>
    public Code93Decoder(BarcodeDecoderMemento memento): base(memento, 9, "Code-93") { }
    public Code93Decoder(): this(null) { }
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
