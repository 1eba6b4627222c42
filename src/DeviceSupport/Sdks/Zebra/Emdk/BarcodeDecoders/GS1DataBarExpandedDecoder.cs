/*
 * Gives the GS1 DataBar Expanded decoder a fixed number and name with no options of its own. Its
 * explicit IBarcodeDecoder members forward straight to the inherited members of the same name.
 */
using System.Reflection;
using Calcium.IO;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders {
  [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
  public class GS1DataBarExpandedDecoder: EmdkDecoderBase, IGS1DataBarExpandedDecoder {
    /// <summary>
    /// Passes the fixed number 20 and the name "GS1DataBarExpanded" to the base; the parameterless
    /// form chains here with a null memento.
    /// </summary>
    public GS1DataBarExpandedDecoder(BarcodeDecoderMemento memento): base(memento, 20, "GS1DataBarExpanded") { }
    public GS1DataBarExpandedDecoder(): this(null) { }
    bool IBarcodeDecoder.Enabled { get { return Enabled; } set { Enabled = value; } }
    int IBarcodeDecoder.DeviceSdkId { get { return DeviceSdkId; } set { DeviceSdkId = value; } }
    int IBarcodeDecoder.DecoderId { get { return DecoderId; } }
    string IBarcodeDecoder.Name { get { return Name; } }
    BarcodeDecoderMemento IBarcodeDecoder.Memento { get { return Memento; } set { Memento = value; } }
  }
}
