/*
 * Declares a decoder with no options of its own. It only exposes the base class's enabled flag,
 * SDK id, decoder id, name and memento through IBarcodeDecoder.
 */
using System.Reflection;
using JetBrains.Annotations;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders
{
  // CTIXBWSDK.COD_NEDERLAND_POSTAL = 117L
  [Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
  public class DutchPostalDecoder : CipherLabDecoderBase, IDutchPostalDecoder
  {
    #region C# Wrappers

    #endregion

    #region IBarcodeDecoder
    bool IBarcodeDecoder.Enabled
    {
      get { return Enabled; }
      set { Enabled = value; }
    }

    int IBarcodeDecoder.DeviceSdkId
    {
      get { return DeviceSdkId; }
      set { DeviceSdkId = value; }
    }

    int IBarcodeDecoder.DecoderId { get { return DecoderId; } }

    string IBarcodeDecoder.Name { get { return Name; } }

    BarcodeDecoderMemento IBarcodeDecoder.Memento
    {
      get { return Memento; }
      set { Memento = value; }
    }
    #endregion

    #region Constructors
    public DutchPostalDecoder() : this(null) { }
    /// <summary>
    /// Passes id 117 and the name "DutchPostal" to the base, along with the memento, which may be
    /// null.
    /// </summary>
    public DutchPostalDecoder([CanBeNull] BarcodeDecoderMemento momento) : base(momento, 117, "DutchPostal") { }
    #endregion
  }
}
