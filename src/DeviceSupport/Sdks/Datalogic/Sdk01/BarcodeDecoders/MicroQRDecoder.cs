/*
 * Presents a BarcodeDecoderMemento as Micro QR decoder settings. It derives from
 * DatalogicDecoderWithLengthBase, adds no properties of its own, and forwards its explicit
 * IBarcodeDecoder members to the base.
 */
namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
  using Calcium;
  using Lanrabex.DeviceSupport.BarcodeModel;

  [System.Reflection.Obfuscation(
  Exclude = true,
  Feature = "renaming",
  ApplyToMembers = true)]
  public class MicroQRDecoder : DatalogicDecoderWithLengthBase, IMicroQRDecoder
  {
    /// <summary>
    /// Passes the memento, the fixed number 26 and the name "Micro QR" to the base constructor;
    /// every decoder class in this set passes a different number.
    /// </summary>
    public MicroQRDecoder(BarcodeDecoderMemento memento) : base(memento, 26, "Micro QR") { }
    public MicroQRDecoder() : this(null) { }

    #region IBarcodeDecoder members

    bool IBarcodeDecoder.Enabled
    {
      get
      {
        return base.Enabled;
      }
      set
      {
        base.Enabled = value;
      }
    }
    int IBarcodeDecoder.DeviceSdkId
    {
      get
      {
        return base.DeviceSdkId;
      }
      set
      {
        base.DeviceSdkId = value;
      }
    }
    int IBarcodeDecoder.DecoderId
    {
      get
      {
        return base.DecoderId;
      }
    }
    string IBarcodeDecoder.Name
    {
      get
      {
        return base.Name;
      }
    }
    /// <summary>
    /// Both accessors forward to base.Memento, so the interface view and the class view share one
    /// memento.
    /// </summary>
    BarcodeDecoderMemento IBarcodeDecoder.Memento
    {
      get
      {
        return base.Memento;
      }
      set
      {
        base.Memento = value;
      }
    }

    #endregion

  }
}
