/*
 * Gives the GS1 DataBar decoder a fixed number and name with no options of its own. Its explicit
 * IBarcodeDecoder members forward straight to the inherited members of the same name.
 */
using System.Reflection;
using Calcium.IO;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders {
  [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
  public class GS1DataBarDecoder: EmdkDecoderBase, IGS1DataBarDecoder {
    /// <summary>
    /// Passes the fixed number 19 and the name "GS1DataBar" to the base; the parameterless form
    /// passes null.
    /// </summary>
    public GS1DataBarDecoder(BarcodeDecoderMemento memento): base(memento, 19, "GS1DataBar") { }
    public GS1DataBarDecoder(): this(null) { }
    bool IBarcodeDecoder.Enabled { get { return Enabled; } set { Enabled = value; } }
    int IBarcodeDecoder.DeviceSdkId { get { return DeviceSdkId; } set { DeviceSdkId = value; } }
    int IBarcodeDecoder.DecoderId { get { return DecoderId; } }
    string IBarcodeDecoder.Name { get { return Name; } }
    BarcodeDecoderMemento IBarcodeDecoder.Memento { get { return Memento; } set { Memento = value; } }
  }
}
