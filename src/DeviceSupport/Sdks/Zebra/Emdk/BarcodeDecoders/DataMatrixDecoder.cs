/*
 * Gives the DataMatrix decoder a fixed number and name with no extra options. Its explicit
 * IBarcodeDecoder members forward straight to the inherited members of the same name.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders {
  [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
  public class DataMatrixDecoder: EmdkDecoderBase, IDataMatrixDecoder {
    /// <summary>
    /// Passes the fixed number 15 and the name "DataMatrix" to the base; the parameterless form
    /// passes null.
    /// </summary>
    public DataMatrixDecoder(BarcodeDecoderMemento memento): base(memento, 15, "DataMatrix") { }
    public DataMatrixDecoder(): this(null) { }
    bool IBarcodeDecoder.Enabled { get { return Enabled; } set { Enabled = value; } }
    int IBarcodeDecoder.DeviceSdkId { get { return DeviceSdkId; } set { DeviceSdkId = value; } }
    int IBarcodeDecoder.DecoderId { get { return DecoderId; } }
    string IBarcodeDecoder.Name { get { return Name; } }
    BarcodeDecoderMemento IBarcodeDecoder.Memento { get { return Memento; } set { Memento = value; } }
  }
}
