/*
 * Holds the Composite-AB decoder settings. Its one option, the UCC link mode, is stored as an int
 * in the memento's Int01 slot. The explicit IBarcodeDecoder members only forward to the inherited
 * members.
 */
using System.Reflection;
using Calcium.IO;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders {
  [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
  public class CompositeABDecoder: EmdkDecoderBase, ICompositeABDecoder {
    /// <summary>
    /// The enum is qualified because the class's own UccLinkMode property would otherwise be found
    /// first by the simple name.
    /// </summary>
    internal const UccLinkMode uccLinkModeDefaultValue = Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.UccLinkMode.AutoDiscriminate;

    public CompositeABDecoder(BarcodeDecoderMemento memento): base(memento, 10, "Composite-AB") { }
    public CompositeABDecoder(): this(null) { }
    /// <summary>
    /// The casts keep null as null, so an unset mode reads back as null rather than
    /// AutoDiscriminate.
    /// </summary>
    [Option(Title = "UCC Link Mode", DefaultValue = uccLinkModeDefaultValue)]
    public UccLinkMode? UccLinkMode { get { return (UccLinkMode?)Memento.Int01; } set { Set((UccLinkMode?)Memento.Int01, value, (newValue) => Memento.Int01 = (int?)newValue); } }

    bool IBarcodeDecoder.Enabled { get { return Enabled; } set { Enabled = value; } }
    int IBarcodeDecoder.DeviceSdkId { get { return DeviceSdkId; } set { DeviceSdkId = value; } }
    int IBarcodeDecoder.DecoderId { get { return DecoderId; } }
    string IBarcodeDecoder.Name { get { return Name; } }
    BarcodeDecoderMemento IBarcodeDecoder.Memento { get { return Memento; } set { Memento = value; } }
  }
}
