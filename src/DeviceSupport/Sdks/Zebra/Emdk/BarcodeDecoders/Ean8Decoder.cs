/*
 * Holds the EAN-8 decoder settings. Its one option, conversion to EAN-13, is kept in the memento's
 * Bool01 slot through the inherited Set. The explicit IBarcodeDecoder members forward to the
 * inherited members.
 */
using System;
using System.Reflection;
using Calcium.IO;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders {
  [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
  public class Ean8Decoder: EmdkDecoderBase, IEan8Decoder {
    internal const bool convertToEan13DefaultValue = false;

    public Ean8Decoder(BarcodeDecoderMemento memento): base(memento, 18, "Ean8") { }
    public Ean8Decoder(): this(null) { }
    /// <summary>
    /// Bool01 means ConvertToEan13 only for this class; Code39Decoder uses the same slot for
    /// FullAscii, so a memento's value is read according to the decoder class that wraps it.
    /// </summary>
    [Option(Title = "Convert to EAN 13", DefaultValue = convertToEan13DefaultValue)]
    public bool? ConvertToEan13 { get { return Memento.Bool01; } set { Set(Memento.Bool01, value, (newValue) => Memento.Bool01 = newValue); } }

    bool IBarcodeDecoder.Enabled { get { return Enabled; } set { Enabled = value; } }
    int IBarcodeDecoder.DeviceSdkId { get { return DeviceSdkId; } set { DeviceSdkId = value; } }
    int IBarcodeDecoder.DecoderId { get { return DecoderId; } }
    string IBarcodeDecoder.Name { get { return Name; } }
    BarcodeDecoderMemento IBarcodeDecoder.Memento { get { return Memento; } set { Memento = value; } }
  }
}
