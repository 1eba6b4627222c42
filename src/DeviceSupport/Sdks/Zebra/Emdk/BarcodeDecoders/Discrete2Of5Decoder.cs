/*
 * Holds the Discrete 2 of 5 decoder settings, which are just a length range and redundancy stored
 * in the memento's dedicated slots through the inherited Set. The explicit IBarcodeDecoder members
 * forward to the inherited members.
 */
using System.Reflection;
using Calcium.IO;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders {
  [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
  public class Discrete2Of5Decoder: EmdkDecoderWithLengthBase, IDiscrete2Of5Decoder {
    /// <summary>
    /// These defaults differ from Code-39 and Code-93: Length 2 defaults to 14 instead of 55, and
    /// redundancy defaults to true.
    /// </summary>
    internal const int length1DefaultValue = 0;
    internal const int length2DefaultValue = 14;
    internal const bool redundancyDefaultValue = true;

    /// <summary>
    /// Passes the fixed number 13 and the name "Discrete2Of5" to the base; the parameterless form
    /// passes null.
    /// </summary>
    public Discrete2Of5Decoder(BarcodeDecoderMemento memento): base(memento, 13, "Discrete2Of5") { }
    public Discrete2Of5Decoder(): this(null) { }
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
