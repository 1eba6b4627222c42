/*
 * Presents a BarcodeDecoderMemento as GS1-Expanded decoder settings. It derives from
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
  public class GS1ExpandedDecoder : DatalogicDecoderWithLengthBase, IGS1ExpandedDecoder
  {
    /// <summary>
    /// Passes the memento, the fixed number 20 and the name "GS1-Expanded" to the base constructor;
    /// the parameterless form chains here with null.
    /// </summary>
    public GS1ExpandedDecoder(BarcodeDecoderMemento memento) : base(memento, 20, "GS1-Expanded") { }
    public GS1ExpandedDecoder() : this(null) { }

    #region IBarcodeDecoder members

    /// <summary>
    /// Both accessors forward to base.Enabled, so the interface and the class always agree on the
    /// value.
    /// </summary>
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
