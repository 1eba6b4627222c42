/*
 * Gives the Composite-C decoder a fixed number and name and adds no options of its own. The
 * explicit IBarcodeDecoder members forward to the inherited members.
 */
using System.Reflection;
using Calcium.IO;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders {
  [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
  public class CompositeCDecoder: EmdkDecoderBase, ICompositeCDecoder {
    /// <summary>
    /// Passes the fixed number 11 and the name "Composite-C" with the memento; the parameterless
    /// form passes null.
    /// </summary>
    public CompositeCDecoder(BarcodeDecoderMemento memento): base(memento, 11, "Composite-C") { }
    public CompositeCDecoder(): this(null) { }
    bool IBarcodeDecoder.Enabled { get { return Enabled; } set { Enabled = value; } }
    int IBarcodeDecoder.DeviceSdkId { get { return DeviceSdkId; } set { DeviceSdkId = value; } }
    int IBarcodeDecoder.DecoderId { get { return DecoderId; } }
    string IBarcodeDecoder.Name { get { return Name; } }
    BarcodeDecoderMemento IBarcodeDecoder.Memento { get { return Memento; } set { Memento = value; } }
  }
}
