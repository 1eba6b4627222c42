/*
 * Presents a BarcodeDecoderMemento as GS1-Limited decoder settings. It derives from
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
  public class GS1LimitedDecoder : DatalogicDecoderBase, IGS1LimitedDecoder
  {
    /// <summary>
    /// Passes the memento, the fixed number 21 and the name "GS1-Limited" to the base constructor;
    /// the parameterless form chains here with null.
    /// </summary>
    public GS1LimitedDecoder(BarcodeDecoderMemento memento) : base(memento, 21, "GS1-Limited") { }
    public GS1LimitedDecoder() : this(null) { }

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
