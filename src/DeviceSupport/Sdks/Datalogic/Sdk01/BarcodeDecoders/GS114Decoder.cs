/*
 * Presents a BarcodeDecoderMemento as GS1-14 decoder settings. It derives from
 * DatalogicDecoderBase, adds no properties of its own, and forwards its explicit IBarcodeDecoder
 * members to the base.
 */
namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
  using Calcium;
  using Lanrabex.DeviceSupport.BarcodeModel;

  [System.Reflection.Obfuscation(
  Exclude = true,
  Feature = "renaming",
  ApplyToMembers = true)]
  public class GS114Decoder : DatalogicDecoderBase, IGS114Decoder
  {
    /// <summary>
    /// Passes the memento, the fixed number 19 and the name "GS1-14" to the base constructor; the
    /// parameterless form chains here with null.
    /// </summary>
    public GS114Decoder(BarcodeDecoderMemento memento) : base(memento, 19, "GS1-14") { }
    public GS114Decoder() : this(null) { }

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
    /// <summary>
    /// The interface exposes only a getter for DecoderId, so the value comes from the base and
    /// cannot be reassigned through IBarcodeDecoder.
    /// </summary>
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
