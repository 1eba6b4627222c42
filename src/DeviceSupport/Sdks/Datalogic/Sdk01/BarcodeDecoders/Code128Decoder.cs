/*
 * Presents a BarcodeDecoderMemento as Code-128 decoder settings. GS1128 and GS1128UserId map onto
 * the memento's generic Bool01 and String01 slots. The explicit IBarcodeDecoder members forward to
 * the base class, so the typed view and the interface view read and write the same memento.
 */
namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01.BarcodeDecoders
{
  using Calcium;
  using Lanrabex.DeviceSupport.BarcodeModel;

  [System.Reflection.Obfuscation(
  Exclude = true,
  Feature = "renaming",
  ApplyToMembers = true)]
  public class Code128Decoder : DatalogicDecoderWithLengthBase, ICode128Decoder
  {
    /// <summary>
    /// Passes the memento, the fixed number 3 and the name "Code-128" to the base constructor; the
    /// parameterless constructor chains here with a null memento.
    /// </summary>
    public Code128Decoder(BarcodeDecoderMemento memento) : base(memento, 3, "Code-128") { }
    public Code128Decoder() : this(null) { }

    public bool? GS1128
    {
      get
      {
        return Memento.Bool01;
      }
      set
      {
        // Set receives the current slot value, the new value, a callback that performs the write
        // and the property name; the slot is only assigned inside that callback.
        Set(Memento.Bool01, value, newValue =>
        {
          Memento.Bool01 = newValue;
        }, nameof(GS1128));
      }
    }

    public string GS1128UserId
    {
      get
      {
        return Memento.String01;
      }
      set
      {
        Set(Memento.String01, value, newValue =>
        {
          Memento.String01 = newValue;
        }, nameof(GS1128UserId));
      }
    }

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
